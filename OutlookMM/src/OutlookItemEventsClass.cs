/*
 * Handles events raised for one Outlook item through the Add-in Express item event base class,
 * where only four handlers do any work. On forward, an SMS forward of a mobile item gets the
 * original subject as its body. On a mail send, it reads the current add-in instance's ribbon
 * buttons and may ask that instance to send a shadow SMS with an optional deferred date. On write,
 * it maps a composed MMS into the item and swaps its id properties, and it cancels auto-save for
 * mobile items.
 */
using System;
using System.Diagnostics;

using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using OutlookMM.Helpers;
using OutlookMM.Log;
using OutlookMM.MMSComposer;
namespace OutlookMM
{
    public class OutlookItemEventsClass : ADXOutlookItemEvents
    {
        private readonly TraceSource _logger;
        private readonly AddinModule _module;
        /// <summary>
        /// The module must be the add-in's own AddinModule, because its logger and
        /// isMovingSemaphore flag are used here; any other module type throws.
        /// </summary>
        public OutlookItemEventsClass(ADXAddinModule module)
          : base(module)
        {
            _module = module as AddinModule;
            if (_module == null)
                throw new Exception("AddinModule is null");
            _logger = _module.Logger;
        }

        public override void ProcessAttachmentAdd(object attachment)
        {
        }

        public override void ProcessAttachmentRead(object attachment)
        {
        }

        public override void ProcessBeforeAttachmentSave(object attachment, ADXCancelEventArgs e)
        {
        }

        public override void ProcessBeforeCheckNames(ADXCancelEventArgs e)
        {
        }

        public override void ProcessClose(ADXCancelEventArgs e)
        {
        }

        public override void ProcessCustomAction(object action, object response, ADXCancelEventArgs e)
        {
        }

        public override void ProcessCustomPropertyChange(string name)
        {
        }

        public override void ProcessForward(object forward, ADXCancelEventArgs e)
        {
            if (ItemObj is MobileItem)
            {
                MobileItem mi = ItemObj as MobileItem;
                MobileItem forwardMM = forward as MobileItem;
                // Only SMS forwards are changed, and they get the original item's subject as the
                // body; other forwards pass through untouched.
                if (forwardMM != null && forwardMM.MessageClass == "IPM.Note.Mobile.SMS")
                    forwardMM.Body = mi.Subject;
            }
        }


        public override void ProcessOpen(ADXCancelEventArgs e)
        {
        }

        public override void ProcessPropertyChange(string name)
        {
        }

        public override void ProcessRead()
        {
        }

        public override void ProcessReply(object response, ADXCancelEventArgs e)
        {
        }

        public override void ProcessReplyAll(object response, ADXCancelEventArgs e)
        {
        }

        public override void ProcessSend(ADXCancelEventArgs e)
        {
            if (ItemObj is MailItem)
            {
                DateTime? deferredDate = null;
                // A deferred date is taken only when the deferred button is pressed and its text
                // parses under the current culture; otherwise null is passed on.
                if (AddinModule.CurrentInstance.ribbtnDeferredDate.Pressed)
                {
                    string dateTimeString = AddinModule.CurrentInstance.ribtbDeferredDate.Text;

                    DateTime dateTimeValue;
                    if (DateTime.TryParse(dateTimeString, out dateTimeValue))
                    {
                        deferredDate = dateTimeValue;
                    }
                }
                // Copy notification wins only when "notify others" is not also pressed; otherwise
                // a pressed notify-now button picks the outgoing type. For example, copy and
                // others both pressed with notify-now unpressed falls through to the reset branch.
                if (AddinModule.CurrentInstance.ribbtnNotifyByCopyMail.Pressed &&
                !AddinModule.CurrentInstance.ribbtnNotifyOthersMail.Pressed)
                    AddinModule.CurrentInstance.SendShadowSMS(UserData.Notifications.NotificationType.EmailCopy, null, true, deferredDate);
                else if (AddinModule.CurrentInstance.ribbtnNotifyNowMail.Pressed)
                    AddinModule.CurrentInstance.SendShadowSMS(UserData.Notifications.NotificationType.EmailOutgoing, null, true, deferredDate);
                else
                {
                    // When no shadow SMS is sent, every notify and deferred control is reset and
                    // the date text is cleared; the two sending branches leave the ribbon state as
                    // it is.
                    AddinModule.CurrentInstance.ribbtnNotifyOthersMail.Pressed = false;
                    AddinModule.CurrentInstance.ribbtnNotifyNowMail.Pressed = false;
                    AddinModule.CurrentInstance.ribbtnNotifyByCopyMail.Pressed = false;
                    AddinModule.CurrentInstance.ribbtnDeferredDate.Pressed = false;

                    AddinModule.CurrentInstance.ribtbDeferredDate.Text = string.Empty;
                }

            }
        }

        public override void ProcessWrite(ADXCancelEventArgs e)
        {
            SaveMMS();
        }

        private void SaveMMS()
        {
            MobileItem item = ItemObj as MobileItem;
            if (item != null)
            {
                // A set isMovingSemaphore makes exactly one write skip MMS mapping and clears the
                // flag, so later writes map normally again.
                if (_module.isMovingSemaphore)
                {
                    _module.isMovingSemaphore = false;
                }
                else
                {
                    UserProperty pTempId = item.UserProperties[CustomProperties.TEMP_ID];
                    UserProperty pId = item.UserProperties[CustomProperties.ID];

                    // Both id properties must exist, and only AddCustomPropertiesToMMSItem adds
                    // the temp id, so items set up as SMS are never mapped here.
                    if (pId != null && pTempId != null)
                    {
                        // Mapping happens only when the open-composer log has an entry for this id
                        // and that entry is true.
                        if (AddinModule.CurrentInstance.openComposerLog.ContainsKey((string)pId.Value)
                            && AddinModule.CurrentInstance.openComposerLog[(string)pId.Value])
                        {
                            _logger.TraceInformation(string.Format("Save MMS from {0} to {1}", pTempId.Value, pId.Value));
                            if (!string.IsNullOrEmpty((string)pTempId.Value))
                            {
                                MMSComposer.MMSComposer mc = new MMSComposer.MMSComposer((string)pTempId.Value);
                                mc.MapMMS(item);

                                // The swap makes the old temp id the new id. For example, id A
                                // with temp B becomes id B with temp A, so the next save looks up
                                // the composer log under B.
                                object tmpVal = pId.Value;
                                pId.Value = pTempId.Value;
                                pTempId.Value = tmpVal;
                            }
                        }
                    }
                }
            }
        }

        public override void ProcessBeforeDelete(object item, ADXCancelEventArgs e)
        {
        }

        public override void ProcessAttachmentRemove(object attachment)
        {
        }

        public override void ProcessBeforeAttachmentAdd(object attachment, ADXCancelEventArgs e)
        {
        }
        public override void ProcessBeforeAttachmentPreview(object attachment, ADXCancelEventArgs e)
        {
        }

        public override void ProcessBeforeAttachmentRead(object attachment, ADXCancelEventArgs e)
        {
        }

        public override void ProcessBeforeAttachmentWriteToTempFile(object attachment, ADXCancelEventArgs e)
        {
        }

        public override void ProcessUnload()
        {
        }

        public override void ProcessBeforeAutoSave(ADXCancelEventArgs e)
        {
            if (ItemObj is MobileItem)
            {
                // Auto-save is cancelled for every mobile item, while other item types auto-save
                // as usual.
                e.Cancel = true;
            }
        }

        public override void ProcessBeforeRead()
        {
        }

        public override void ProcessAfterWrite()
        {
        }
    }
}
