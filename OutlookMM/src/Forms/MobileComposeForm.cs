/*
 * A base form region for composing mobile messages in an Outlook inspector: a To box with an
 * address-book button above a content panel for the subclass, and a Send button below. The To box
 * and the item's recipients are kept in step both ways: the text is read into the item when the
 * box loses focus and before sending, and written back after loading or picking names. Send checks
 * login and recipients, saves the item, lets the subclass map it to a message, moves it to the
 * subclass's outbox, hands the message to the SendingManager and closes the item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AddinExpress.OL;
using Microsoft.Office.Interop.Outlook;
using OutlookMM.Errors;
using OutlookMM.Helpers;
using OutlookMM.Localization;
using OutlookMM.Sending;

namespace OutlookMM.Forms
{
    /// <summary>
    /// What the SMS and MMS form regions share: the recipients with a "To" picker, and the send
    /// that moves the item to its outbox and hands the message to the SendingManager.
    /// </summary>
    public abstract class MobileComposeForm : ADXOlForm
    {
        protected readonly LocalizationManager Localization;
        protected readonly TextBox tbTo;
        protected readonly Button bTo, bSend;
        protected readonly Panel pContent;

        public MobileComposeForm()
        {
            Localization = AddinModule.CurrentInstance.LocalizationManager;
            RightToLeft = Localization.IsRTL ? RightToLeft.Yes : RightToLeft.No;
            var top = new Panel { Dock = DockStyle.Top, Height = 30 };
            bTo = new Button { Name = "bTo", Text = Localization.Sentences.ToButton, Dock = DockStyle.Left, Width = 80 };
            tbTo = new TextBox { Name = "tbTo", Dock = DockStyle.Fill };
            bSend = new Button { Name = "bSend", Text = Localization.Sentences.SendButton, Dock = DockStyle.Bottom, Height = 30 };
            pContent = new Panel { Dock = DockStyle.Fill };
            top.Controls.Add(tbTo);
            top.Controls.Add(bTo);
            // pContent is added before the docked top bar and Send button, so its Fill docking
            // takes only the space they leave.
            Controls.Add(pContent);
            Controls.Add(top);
            Controls.Add(bSend);
            bTo.Click += (s, e) =>
            {
                // The address book dialog works on the item's own recipient collection, so names
                // picked land on the item, and the box is refreshed from it once the modal dialog
                // closes.
                SelectNamesDialog dialog = AddinModule.CurrentInstance.OutlookApp.Session.GetSelectNamesDialog();
                dialog.Recipients = Item.Recipients;
                dialog.Display();
                ShowRecipients();
            };
            tbTo.Leave += (s, e) => ReadRecipients();
            bSend.Click += (s, e) => Send();
            Load += (s, e) => ShowRecipients();
        }

        /// <summary>The item of the inspector the region is shown in.</summary>
        protected MobileItem Item
        {
            // The as cast gives null when the inspector's current item is not a MobileItem.
            get { return ((Inspector)InspectorObj).CurrentItem as MobileItem; }
        }

        protected void ShowRecipients()
        {
            tbTo.Text = Converter.FromRecipientsToStringWithPhoneNumber(Item.Recipients);
        }

        /// <summary>The typed names, addresses and numbers become the item's recipients.</summary>
        protected void ReadRecipients()
        {
            // Outlook collections are 1-based, so removing index 1 until the count reaches zero
            // clears them all.
            while (Item.Recipients.Count > 0)
                Item.Recipients.Remove(1);
            foreach (string recipient in Converter.FromTextToRecipientsNameList(tbTo.Text))
                Item.Recipients.Add(recipient.Trim());
        }

        /// <summary>The custom properties of the item's kind, when it has none yet.</summary>
        protected void AddProperties()
        {
            // The ID property marks an item that already has its custom properties, so they are
            // never added twice.
            if (Item.UserProperties[CustomProperties.ID] != null)
                return;
            // Only the MMS message class gets the MMS set; every other class is treated as SMS.
            if (Item.MessageClass == "IPM.Note.Mobile.MMS")
                CustomProperties.AddCustomPropertiesToMMSItem(Item);
            else
                CustomProperties.AddCustomPropertiesToSMSItem(Item);
        }

        /// <summary>The message of the item; null when it has nothing to send.</summary>
        protected abstract MobileBase Map(MobileItem item);

        /// <summary>The outbox of the item's kind under Mobile.</summary>
        protected abstract MAPIFolder Outbox { get; }

        private void Send()
        {
            AddinModule module = AddinModule.CurrentInstance;
            try
            {
                // The login and recipient checks come before the item is saved, so a send refused
                // there does not save it.
                if (!module.AccountManager.Current.IsLogin)
                    throw new NonLoginException();
                // Read again here because the text box may still have focus, in which case Leave
                // has not yet copied the typed text.
                ReadRecipients();
                MobileItem item = Item;
                if (item.Recipients.Count == 0)
                    throw new NoRecipientsException();
                AddProperties();
                // Saved before mapping and moving, so the properties just added are stored with
                // the item.
                item.Save();
                MobileBase message = Map(item);
                if (message == null)
                    throw new MessageEmptyException();
                // The message goes out under the account's selected originator, which is empty
                // when the account lists none.
                message.Originator = module.AccountManager.Current.CurrentOriginator;
                module.isMovingSemaphore = true;
                // The move comes before SendMessage, so when the send throws its message is shown
                // while the item already sits in the outbox, still open.
                item.Move(Outbox);
                module.SendingManager.SendMessage(message);
                item.Close();
            }
            catch (NonLoginException)
            {
                // Each known failure shows its localized text; any other exception shows its own
                // message.
                ErrorMessageBox.Show(Localization.Sentences.Error_NonLoginSending, false);
            }
            catch (MessageEmptyException)
            {
                ErrorMessageBox.Show(Localization.Sentences.Error_MessageEmpty, false);
            }
            catch (NoRecipientsException)
            {
                ErrorMessageBox.Show(Localization.Sentences.Error_HasNoRecipients, false);
            }
            catch (System.Exception ex)
            {
                ErrorMessageBox.Show(ex.Message, false);
            }
        }
    }
}
