// Stand-in for Outlook's object model: the enumerations the project uses.
namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Only some of Outlook's members are here; Outlook also has olFolderTasks and olFolderJunk.
    /// </summary>
    public enum OlDefaultFolders
    {
        olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6,
        olFolderCalendar = 9, olFolderContacts = 10, olFolderDrafts = 16
    }

    public enum OlImportance { olImportanceLow = 0, olImportanceNormal = 1, olImportanceHigh = 2 }

    public enum OlMeetingStatus { olNonMeeting = 0, olMeeting = 1, olMeetingReceived = 3, olMeetingCanceled = 5 }

    public enum OlUserPropertyType { olText = 1, olNumber = 3, olDateTime = 5, olYesNo = 6 }

    public enum OlFormatYesNo { olFormatYesNoYesNo = 1, olFormatYesNoOnOff = 2, olFormatYesNoTrueFalse = 3 }

    public enum OlFormatDateTime { olFormatDateTime = 1 }

    public enum OlAttachmentType { olByValue = 1 }

    public enum OlDefaultSelectNamesDisplayMode { olDefaultMail = 1, olDefaultMeeting = 2, olDefaultSharingRequest = 3 }
}
