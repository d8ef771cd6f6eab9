/*
 * Checks, through a shared add-in fixture, that startup builds the Mobile folder tree with SMS and
 * MMS subfolders, that the module keeps those same folder objects, and that ribbon controls carry
 * the expected captions and image.
 */
using System.Linq;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace OutlookMM.Tests
{
    /// <summary>
    /// Tests in the "Addin" collection run one at a time, not in parallel with each other.
    /// </summary>
    [Collection("Addin")]
    public class StartupTests
    {
        private readonly AddinFixture addin;

        public StartupTests(AddinFixture addin)
        {
            this.addin = addin;
        }

        [Fact]
        public void StartupMakesTheMobileFoldersAndALocalizedRibbon()
        {
            // The Inbox's parent is the root folder of the default store.
            var root = (MAPIFolder)addin.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Parent;
            MAPIFolder mobile = root.Folders["Mobile"];
            // Sequence equality also checks order: Drafts, Sent, then Outbox.
            Assert.Equal(new[] { "SMS Drafts", "SMS Sent", "SMS Outbox" }, mobile.Folders["SMS"].Folders.Cast<MAPIFolder>().Select(f => f.Name));
            // Assert.Same needs the identical object reference, not just a folder with the same
            // name.
            Assert.Same(mobile.Folders["SMS"].Folders["SMS Outbox"], addin.Module._smsOutboxFolder);
            Assert.Same(mobile.Folders["MMS"].Folders["MMS Sent"], addin.Module._mmsSentFolder);
            Assert.Equal("OutlookMM", addin.Field<ADXRibbonTab>("RibbonMain").Caption);
            Assert.Equal("Notification Settings", addin.Field<ADXRibbonButton>("ribbtnNotificationSettings").Caption);
            // Fails unless exactly one image is present.
            Assert.Single(addin.Field<ADXRibbonButton>("ribbtnAbout").ImageList.Images);
            Assert.Equal("Insert a template", addin.Module.ribddTemplates.Items[0].Caption);
        }
    }
}
