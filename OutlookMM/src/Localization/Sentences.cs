/*
 * Holds one string for each user-interface text in the current language. LocalizationManager.Load
 * makes a new instance on every load. It walks every public property by reflection and sets each
 * one to DataManager.GetLocalizedStringFromDB(property name, language id), then swaps the whole
 * object in. A language change therefore replaces the instance rather than its properties, so code
 * that kept the old instance still shows the old texts. Adding a property here is enough for it to
 * be filled on the next load.
 */
namespace OutlookMM.Localization
{
    /// <summary>
    /// The user interface's texts in the current language. Each property is filled from the
    /// global store's sentence of the same name (see LocalizationManager).
    /// </summary>
    public class Sentences
    {
        /// <summary>
        /// The property name, with its exact spelling and case, is the key sent to the store, so
        /// renaming any property here changes which stored sentence fills it.
        /// </summary>
        public string AboutGroup { get; set; }
        public string ActionsGroup { get; set; }
        public string BalanceGroup { get; set; }
        public string BalanceMMS { get; set; }
        public string BalanceSMS { get; set; }
        public string BalanceTotal { get; set; }
        public string ButtonSave { get; set; }
        /// <summary>
        /// Every property needs a public setter. Load calls PropertyInfo.SetValue on each one, and
        /// that throws for a property without a set accessor, so a read-only or computed property
        /// added here would stop every language from loading.
        /// </summary>
        public string ChangePasswordConfirmPasswordLabel { get; set; }
        public string ChangePasswordNewPasswordLabel { get; set; }
        public string ChangePasswordOldPasswordLabel { get; set; }
        public string ChangePasswordSuccess { get; set; }
        public string ChangePasswordWindowName { get; set; }
        public string ConfirmButton { get; set; }
        public string CustomerIDLabel { get; set; }
        public string DeferredLabel { get; set; }
        public string DeleteButton { get; set; }
        /// <summary>
        /// The loader uses property.Name unchanged, so the underscore in the Error_ names is part
        /// of the stored key, not a separator.
        /// </summary>
        public string Error { get; set; }
        public string Error_BadResponse { get; set; }
        public string Error_ChangePassword_Empty { get; set; }
        public string Error_ChangePassword_NotMatch { get; set; }
        public string Error_EmptyField { get; set; }
        public string Error_HasNoRecipients { get; set; }
        public string Error_HasRejectedNumbers { get; set; }
        public string Error_IncorrectPassword { get; set; }
        public string Error_InvalidCustomerID { get; set; }
        public string Error_MessageEmpty { get; set; }
        public string Error_NoInternet { get; set; }
        public string Error_NonLoginSending { get; set; }
        /// <summary>
        /// Error_OutlookUnregiser is a key as it stands; changing its spelling here alone stops it
        /// from matching its stored sentence.
        /// </summary>
        public string Error_OutlookUnregiser { get; set; }
        public string Help { get; set; }
        public string InformationMessage { get; set; }
        public string LoginButton { get; set; }
        public string LoginWindowAccountDetailsPanelTitle { get; set; }
        public string LoginWindowChangePasswordLink { get; set; }
        public string LoginWindowCustomerID { get; set; }
        public string LoginWindowKeepMeLoginFlag { get; set; }
        public string LoginWindowLoginButton { get; set; }
        public string LoginWindowName { get; set; }
        public string LoginWindowPassword { get; set; }
        public string LoginWindowUserName { get; set; }
        public string LogoutButton { get; set; }
        public string NewGroup { get; set; }
        public string NewMMSButton { get; set; }
        public string NewMMSTitle { get; set; }
        public string NewSMSButton { get; set; }
        public string NewSMSTitle { get; set; }
        /// <summary>
        /// As with the other keys, the spelling of the NotifyReciever names must match the store
        /// exactly.
        /// </summary>
        public string NotifyRecieverButton { get; set; }
        public string NotifyRecieverCopyButton { get; set; }
        public string NotifyRecieverGroup { get; set; }
        public string NotifyRecieverNotifyOthersButton { get; set; }
        public string OriginatorLabel { get; set; }
        public string ReminderSendSuccess { get; set; }
        public string RibbonTabName { get; set; }
        public string SMSReminderGroup { get; set; }
        public string SMSReminderNotifyButton { get; set; }
        public string SMSReminderScheduleReminderButton { get; set; }
        public string ScheduleReminderWindowName { get; set; }
        /// <summary>
        /// SchedulereminderWindowRemindAt and SchedulereminderWindowRemindBefore differ in case
        /// from ScheduleReminderWindowName, and each case is kept as a separate key.
        /// </summary>
        public string SchedulereminderWindowRemindAt { get; set; }
        public string SchedulereminderWindowRemindBefore { get; set; }
        public string SendButton { get; set; }
        public string SettingsGeneralButton { get; set; }
        public string SettingsGroup { get; set; }
        public string SettingsNotificationsButton { get; set; }
        public string TemplateManagerWindowAddButton { get; set; }
        public string TemplateManagerWindowClearAllButton { get; set; }
        public string TemplateManagerWindowName { get; set; }
        public string TemplateManagerWindowRemoveButton { get; set; }
        public string TemplateManagerWindowTitleLabel { get; set; }
        public string TemplatesGroup { get; set; }
        public string TemplatesInsertNewTemplateItem { get; set; }
        public string TemplatesManageTemplates { get; set; }
        public string TemplatesSaveAsButton { get; set; }
        public string ToButton { get; set; }
        public string UserInformationGroup { get; set; }
        /// <summary>
        /// The order of these properties does not matter, because each one is matched by name only.
        /// </summary>
        public string UserNameLabel { get; set; }
    }
}
