using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using OutlookMM.Helpers;

namespace OutlookMM
{
    /// <summary>
    /// Watches the Drafts folder, where new SMS and MMS items are made: a new mobile item gets its
    /// custom properties and moves to the Drafts folder of its kind under Mobile.
    /// </summary>
    public class OutlookItemsEventsClass : ADXOutlookItemsEvents
    {
        private readonly AddinModule _module;

        public OutlookItemsEventsClass(ADXAddinModule module)
            : base(module)
        {
            _module = (AddinModule)module;
        }

        public override void ProcessItemAdd(object item)
        {
            MobileItem mobile = item as MobileItem;
            if (mobile == null)
                return;
            bool isMMS = mobile.MessageClass == "IPM.Note.Mobile.MMS";
            if (mobile.UserProperties[CustomProperties.ID] == null)
            {
                if (isMMS)
                    CustomProperties.AddCustomPropertiesToMMSItem(mobile);
                else
                    CustomProperties.AddCustomPropertiesToSMSItem(mobile);
            }
            MAPIFolder target = isMMS ? _module._mmsDraftFolder : _module._smsDraftFolder;
            if (target != null)
            {
                _module.isMovingSemaphore = true;
                mobile.Move(target);
            }
        }

        public override void ProcessItemChange(object item)
        {
        }

        public override void ProcessItemRemove()
        {
        }
    }
}
