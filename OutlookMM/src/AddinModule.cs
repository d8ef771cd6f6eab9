/*
 * Runs an Outlook add-in that adds a Mobile folder tree, an SMS and MMS ribbon tab, compose form
 * regions and SMS notifications. AddinInitialize creates the managers in dependency order and
 * captures the UI dispatcher, and AddinStartupComplete finds the Mobile folders by name, hooks
 * Drafts, tries automatic login and refreshes the ribbon. SendShadowSMS builds an item in the SMS
 * outbox and passes it to SendingManager, whose SendComplete event queues MoveMessageToSent to
 * rebuild it in Sent. New mail waits on a one-shot timer, moves to the dispatcher and is filtered
 * before it calls SendShadowSMS. Folder fields, dispatcher, timers and the watched item are shared
 * state.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using Microsoft.Office.Interop.Outlook;
using AddinExpress.MSO;
using AddinExpress.OL;
using System.Threading;
using OutlookMessageWrapper;
using System.IO.Packaging;
using OutlookMM.Log;
using OutlookMM.Errors;
using OutlookMM.Data;
using OutlookMM.Factories;
using OutlookMM.Accounts;
using OutlookMM.Localization;
using OutlookMM.Sending;
using OutlookMM.UserData.Templates;
using OutlookMM.Forms;
using OutlookMM.ServiceClient;
using OutlookMM.Settings;
using OutlookMM.UserData.Notifications;
using OutlookMM.Helpers;
using OutlookMM.Macros;
using OutlookMM.Branding;

using Microsoft.Win32;
using System.Runtime.InteropServices;



namespace OutlookMM
{
    /// <summary>
    /// Класс Аддина
    /// </summary>
    [ProgId("OutlookMM.AddinModule")]
    [System.Runtime.InteropServices.Guid("FA2D6350-BE8F-4D78-A0AC-30198B008D52")]
    public class AddinModule : AddinExpress.MSO.ADXAddinModule
    {
        /// <summary>
        /// менеджер наборов данных (конфигурации пользователя, шаблоны и notifications)
        /// </summary>
        public IDataManager DataManager;
        /// <summary>
        /// объект для работы с веб-сервисом
        /// </summary>
        public IServiceClient ServiceClient;
        /// <summary>
        /// Менеджер локализации
        /// </summary>
        public LocalizationManager LocalizationManager;
        /// <summary>
        /// Менеджер шаблонов
        /// </summary>
        public TemplateManager TemplateManager;
        /// <summary>
        /// Менеджер оповещений
        /// </summary>
        public NotificationManager NotificationManager;
        /// <summary>
        /// Менеджер учетных записей
        /// </summary>
        public AccountManager AccountManager;
        /// <summary>
        /// Менеджер настроек
        /// </summary>
        public ISettingsManager SettingsManager;
        /// <summary>
        /// Менеджер посылки
        /// </summary>
        public Sending.SendingManager SendingManager;

        /// <summary>
        /// Журнал событий
        /// </summary>
        public System.Diagnostics.TraceSource Logger;
        
        /// <summary>
        /// Design-time descriptors for the Outlook solution module. InitializeComponent nests them
        /// as Mobile, then SMS and MMS, then Drafts, Sent and Outbox under each, and the module
        /// shows that tree at the bottom of the navigation pane.
        /// </summary>
        private AddinExpress.MSO.ADXOLSolutionModule SolutionModule;
        private AddinExpress.MSO.ADXOLSolutionFolder rootFolder;
        private AddinExpress.MSO.ADXOLSolutionFolder smsRootFolder;
        private AddinExpress.MSO.ADXOLSolutionFolder smsDraftFolder;
        /// <summary>
        /// Created and named "SMS Inbox" in InitializeComponent. At runtime AssociateFolder looks
        /// up a live folder with this same name.
        /// </summary>
        private AddinExpress.MSO.ADXOLSolutionFolder smsInboxFolder;
        private AddinExpress.MSO.ADXOLSolutionFolder smsSentFolder;
        private AddinExpress.MSO.ADXOLSolutionFolder smsOutboxFolder;
        private AddinExpress.MSO.ADXOLSolutionFolder mmsRootFolder;
        private AddinExpress.MSO.ADXOLSolutionFolder mmsInboxFolder;
        private AddinExpress.MSO.ADXOLSolutionFolder mmsDraftFolder;
        private AddinExpress.MSO.ADXOLSolutionFolder mmsSentFolder;
        private AddinExpress.MSO.ADXOLSolutionFolder mmsOutboxFolder;
        /// <summary>
        /// Sink for item-collection events. ConnectToFolder attaches it to the default Drafts
        /// folder at startup, which is where the New SMS and New MMS buttons add their items.
        /// </summary>
        private OutlookItemsEventsClass outItemsEventsObj = null;
        /// <summary>
        /// Sink for a single item's events. ConnectToSelectedItem and ConnectToActiveItem remove
        /// its previous connection before attaching it to a new item, so it follows one item at a
        /// time.
        /// </summary>
        private OutlookItemEventsClass outItemEventsObj = null;

        /// <summary>
        /// Live MAPI folders matched by display name in AssociateFolder. Each one stays null until
        /// startup completes, and stays null if no folder has its exact name. SendShadowSMS and
        /// MoveMessageToSent hand the outbox and Sent fields to Redemption.
        /// </summary>
        public MAPIFolder _rootFolder;
        public MAPIFolder _smsRootFolder;
        public MAPIFolder _smsDraftFolder;
        public MAPIFolder _smsInboxFolder;
        public MAPIFolder _smsSentFolder;
        public MAPIFolder _smsOutboxFolder;
        public MAPIFolder _mmsRootFolder;
        public MAPIFolder _mmsDraftFolder;
        public MAPIFolder _mmsInboxFolder;
        public MAPIFolder _mmsSentFolder;
        public MAPIFolder _mmsOutboxFolder;
        

        /// <summary>
        /// Form regions: InitializeComponent registers SMSCompose for IPM.Note.Mobile.SMS and
        /// MMSComposeForm for IPM.Note.Mobile.MMS, both in compose inspectors. The message class
        /// given when an item is added therefore decides which form appears.
        /// </summary>
        private AddinExpress.OL.ADXOlFormsManager FormsManager;
        private AddinExpress.MSO.ADXRibbonTab RibbonMain;
        private AddinExpress.MSO.ADXRibbonGroup ribgrUser;
        private AddinExpress.MSO.ADXRibbonButton ribbtnLogIN;
        private AddinExpress.MSO.ADXRibbonDropDown ribdropOriginators;
        private AddinExpress.MSO.ADXRibbonGroup ribgrSettings;
        private AddinExpress.MSO.ADXRibbonButton ribbtnNotificationSettings;
        private AddinExpress.MSO.ADXRibbonButton ribbtnGeneralSettings;
        private AddinExpress.MSO.ADXRibbonGroup ribgrpAbout;
        private AddinExpress.MSO.ADXRibbonButton ribbtnAbout;
        private AddinExpress.OL.ADXOlFormsCollectionItem FormsCollectionItem_SMSCompose;
        private AddinExpress.MSO.ADXRibbonDialogBoxLauncher riblauncherLogin;
        private System.Windows.Forms.ImageList imageListBig;
        private AddinExpress.MSO.ADXRibbonSeparator ribSeparator1;
        private AddinExpress.MSO.ADXRibbonLabel riblCustomerIDTitle;
        private AddinExpress.MSO.ADXRibbonLabel riblUserNameTitle;
        private AddinExpress.MSO.ADXRibbonBox ribboxCustID;
        private AddinExpress.MSO.ADXRibbonBox ribboxUserName;
        private AddinExpress.MSO.ADXRibbonLabel riblCustomerID;
        private AddinExpress.MSO.ADXRibbonLabel riblUserName;
        private AddinExpress.MSO.ADXRibbonBox ribboxBalanceSMS;
        private AddinExpress.MSO.ADXRibbonLabel riblSMSBalanceTitle;
        private AddinExpress.MSO.ADXRibbonLabel riblSMSBalance;
        private AddinExpress.MSO.ADXRibbonBox ribboxBalanceMMS;
        private AddinExpress.MSO.ADXRibbonLabel riblMMSBalanceTitle;
        private AddinExpress.MSO.ADXRibbonLabel riblMMSBalance;
        private AddinExpress.MSO.ADXRibbonGroup ribgrpNewItem;
        private AddinExpress.MSO.ADXRibbonButton ribbtnNewSMS;
        private AddinExpress.MSO.ADXRibbonButton ribbtnNewMMS;
        private AddinExpress.MSO.ADXOutlookAppEvents adxOutlookEvents;
        private AddinExpress.MSO.ADXRibbonGroup ribgrpReminder;
        private AddinExpress.MSO.ADXRibbonButton ribbtnSheduleReminder;
        private AddinExpress.MSO.ADXRibbonButton ribbtnNotifyNowMeeting;
        private AddinExpress.MSO.ADXRibbonGroup ribgrpTemplate;
        private AddinExpress.MSO.ADXRibbonButton ribbtnSaveAsTemplate;
        private AddinExpress.MSO.ADXRibbonButton ribbtnManageTemplates;
        private AddinExpress.MSO.ADXRibbonDialogBoxLauncher riblaunchManageTemplates;
        /// <summary>
        /// Dispatcher
        /// </summary>
        private System.Windows.Threading.Dispatcher _dispatcher;
        /// <summary>
        /// Template drop-down. RefreshTemplateRibbonMenu clears and refills it, so items put into
        /// it elsewhere are lost on the next refresh.
        /// </summary>
        public AddinExpress.MSO.ADXRibbonDropDown ribddTemplates;
        private AddinExpress.MSO.ADXRibbonButton ribbtnShowManageTemplates;
        /// <summary>
        /// Pending new-mail timers, keyed by the comma-separated entry-ID string from NewMailEx.
        /// NewMailEx adds entries and the pool-thread callback removes them, so each access locks
        /// the dictionary itself. A repeated key replaces the earlier timer in the table.
        /// </summary>
        private readonly Dictionary<string, System.Threading.Timer> _timers = new Dictionary<string, System.Threading.Timer>();
        private AddinExpress.OL.ADXOlFormsCollectionItem FormsCollection_MMSCompose;
        private AddinExpress.MSO.ADXRibbonGroup ribgrpNotifyReciever;
        /// <summary>
        /// Notify-receiver toggles. Their Pressed states are read together when Notify others opens
        /// the reminder form.
        /// </summary>
        public AddinExpress.MSO.ADXRibbonButton ribbtnNotifyNowMail;
        public AddinExpress.MSO.ADXRibbonButton ribbtnNotifyByCopyMail;
        public AddinExpress.MSO.ADXRibbonButton ribbtnNotifyOthersMail;
        private AddinExpress.MSO.ADXRibbonGroup ribgrpBalance;
        private AddinExpress.MSO.ADXRibbonLabel adxRibbonLabel1;
        private AddinExpress.MSO.ADXRibbonBox ribboxBalanceTotal;
        private AddinExpress.MSO.ADXRibbonLabel riblBalanceTotalTitle;
        public bool isMovingSemaphore = false;
        private AddinExpress.MSO.ADXRibbonLabel riblBalanceTotal;
        private AddinExpress.MSO.ADXRibbonBox adxRibbonBox1;
        private AddinExpress.MSO.ADXRibbonLabel riblOriginatorRight;
        private AddinExpress.MSO.ADXRibbonLabel riblCustomerIDTitleRight;
        private AddinExpress.MSO.ADXRibbonLabel riblUserNameTitleRight;
        private AddinExpress.MSO.ADXRibbonLabel riblSMSBalanceTitleRight;
        private AddinExpress.MSO.ADXRibbonLabel riblMMSBalanceTitleRight;
        private AddinExpress.MSO.ADXRibbonLabel riblBalanceTotalTitleRight;
        private AddinExpress.MSO.ADXRibbonBox adxRibbonBox2;
        /// <summary>
        /// The Deferred toggle and its edit box hold a one-shot deferral.
        /// ribbtnDeferredDate_OnClick fills the text from the picker, and
        /// ribbtnNotifyOthersMail_OnClick reads, parses and then clears both.
        /// </summary>
        public AddinExpress.MSO.ADXRibbonButton ribbtnDeferredDate;
        public AddinExpress.MSO.ADXRibbonEditBox ribtbDeferredDate;
        public Dictionary<string, bool> openComposerLog = new Dictionary<string, bool>();
        private AddinExpress.MSO.ADXRibbonGroup ribgrpActions;
        private AddinExpress.MSO.ADXRibbonButton ribbtnSave;
        private AddinExpress.MSO.ADXRibbonButton ribbtnDelete;
        private AddinExpress.MSO.ADXRibbonLabel adxRibbonLabel2;
        /// <summary>
        /// Owns the designer components. GetContainer creates it on demand if it is asked for
        /// before InitializeComponent runs.
        /// </summary>
        private System.ComponentModel.IContainer components;



        #region Component Designer

        /// <summary>
        /// Add-in Express constructs the module, and only logging and the design-time components
        /// are set up here. The managers, ServiceClient and the dispatcher stay null until
        /// AddinModule_AddinInitialize runs.
        /// </summary>
        public AddinModule()
            : base()
        {
            // Visual styles are enabled before any form is built. The logger is created before
            // InitializeComponent so the start entry is written first.
            System.Windows.Forms.Application.EnableVisualStyles();
            Logger = LogManager.GetLogger("OutlookMM");
            // The FFFFFFF part prints the fraction of a second without trailing zeros. For
            // example, 3.1200000 seconds past a minute prints as 03:12 in the time part.
            Logger.TraceEvent(System.Diagnostics.TraceEventType.Start, 0, "" + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss:FFFFFFF") + "\t OutlookMM is running.");
            // Wires the ribbon and Outlook event handlers. Those handlers read managers that exist
            // only after AddinInitialize has run.
            InitializeComponent();
            
        }

        /// <summary>
        /// Designer-generated. Every component is created with the shared container first, then
        /// configured and nested, and then its events are wired. Each ribbon control appears only
        /// on the Outlook ribbons named in its Ribbons flags.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlookMM.AddinModule));
            this.SolutionModule = new AddinExpress.MSO.ADXOLSolutionModule(this.components);
            this.rootFolder = new AddinExpress.MSO.ADXOLSolutionFolder(this.components);
            this.smsRootFolder = new AddinExpress.MSO.ADXOLSolutionFolder(this.components);
            this.smsDraftFolder = new AddinExpress.MSO.ADXOLSolutionFolder(this.components);
            this.smsSentFolder = new AddinExpress.MSO.ADXOLSolutionFolder(this.components);
            this.smsOutboxFolder = new AddinExpress.MSO.ADXOLSolutionFolder(this.components);
            this.mmsRootFolder = new AddinExpress.MSO.ADXOLSolutionFolder(this.components);
            this.mmsDraftFolder = new AddinExpress.MSO.ADXOLSolutionFolder(this.components);
            this.mmsSentFolder = new AddinExpress.MSO.ADXOLSolutionFolder(this.components);
            this.mmsOutboxFolder = new AddinExpress.MSO.ADXOLSolutionFolder(this.components);
            this.imageListBig = new System.Windows.Forms.ImageList(this.components);
            this.smsInboxFolder = new AddinExpress.MSO.ADXOLSolutionFolder(this.components);
            this.mmsInboxFolder = new AddinExpress.MSO.ADXOLSolutionFolder(this.components);
            this.FormsManager = new AddinExpress.OL.ADXOlFormsManager(this.components);
            this.FormsCollectionItem_SMSCompose = new AddinExpress.OL.ADXOlFormsCollectionItem(this.components);
            this.FormsCollection_MMSCompose = new AddinExpress.OL.ADXOlFormsCollectionItem(this.components);
            this.RibbonMain = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.ribgrpActions = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.ribbtnSave = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonLabel2 = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.ribbtnDelete = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribgrUser = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.ribbtnLogIN = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribSeparator1 = new AddinExpress.MSO.ADXRibbonSeparator(this.components);
            this.adxRibbonBox1 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.ribdropOriginators = new AddinExpress.MSO.ADXRibbonDropDown(this.components);
            this.riblOriginatorRight = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.ribboxCustID = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.riblCustomerIDTitle = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.riblCustomerID = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.riblCustomerIDTitleRight = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.ribboxUserName = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.riblUserNameTitle = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.riblUserName = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.riblUserNameTitleRight = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.riblauncherLogin = new AddinExpress.MSO.ADXRibbonDialogBoxLauncher(this.components);
            this.ribgrpBalance = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonLabel1 = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.ribboxBalanceSMS = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.riblSMSBalanceTitle = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.riblSMSBalance = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.riblSMSBalanceTitleRight = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.ribboxBalanceMMS = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.riblMMSBalanceTitle = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.riblMMSBalance = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.riblMMSBalanceTitleRight = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.ribboxBalanceTotal = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.riblBalanceTotalTitle = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.riblBalanceTotal = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.riblBalanceTotalTitleRight = new AddinExpress.MSO.ADXRibbonLabel(this.components);
            this.ribgrpNotifyReciever = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.ribbtnNotifyNowMail = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbtnNotifyByCopyMail = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbtnNotifyOthersMail = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonBox2 = new AddinExpress.MSO.ADXRibbonBox(this.components);
            this.ribbtnDeferredDate = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribtbDeferredDate = new AddinExpress.MSO.ADXRibbonEditBox(this.components);
            this.ribgrpReminder = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.ribbtnNotifyNowMeeting = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbtnSheduleReminder = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribgrpTemplate = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.ribddTemplates = new AddinExpress.MSO.ADXRibbonDropDown(this.components);
            this.ribbtnShowManageTemplates = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbtnSaveAsTemplate = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbtnManageTemplates = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.riblaunchManageTemplates = new AddinExpress.MSO.ADXRibbonDialogBoxLauncher(this.components);
            this.ribgrpNewItem = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.ribbtnNewSMS = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbtnNewMMS = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribgrSettings = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.ribbtnNotificationSettings = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribbtnGeneralSettings = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.ribgrpAbout = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.ribbtnAbout = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxOutlookEvents = new AddinExpress.MSO.ADXOutlookAppEvents(this.components);
            // 
            // SolutionModule
            // 
            this.SolutionModule.Folders.Add(this.rootFolder);
            this.SolutionModule.FoldersScope = AddinExpress.MSO.ADXOLSolutionFoldersScope.adxFSFolders;
            this.SolutionModule.NavigationPaneDisplayedModuleCount = 5;
            this.SolutionModule.NavigationPanePosition = AddinExpress.MSO.ADXOLNavigationPanePosition.adxNPPbottom;
            // 
            // rootFolder
            // 
            this.rootFolder.FolderName = "Mobile";
            this.rootFolder.Folders.Add(this.smsRootFolder);
            this.rootFolder.Folders.Add(this.mmsRootFolder);
            this.rootFolder.Image = 12;
            this.rootFolder.ImageList = this.imageListBig;
            // 
            // smsRootFolder
            // 
            this.smsRootFolder.FolderName = "SMS";
            this.smsRootFolder.Folders.Add(this.smsDraftFolder);
            this.smsRootFolder.Folders.Add(this.smsSentFolder);
            this.smsRootFolder.Folders.Add(this.smsOutboxFolder);
            // 
            // smsDraftFolder
            // 
            this.smsDraftFolder.FolderName = "SMS Drafts";
            // 
            // smsSentFolder
            // 
            this.smsSentFolder.FolderName = "SMS Sent";
            // 
            // smsOutboxFolder
            // 
            this.smsOutboxFolder.FolderName = "SMS Outbox";
            // 
            // mmsRootFolder
            // 
            this.mmsRootFolder.FolderName = "MMS";
            this.mmsRootFolder.Folders.Add(this.mmsDraftFolder);
            this.mmsRootFolder.Folders.Add(this.mmsSentFolder);
            this.mmsRootFolder.Folders.Add(this.mmsOutboxFolder);
            // 
            // mmsDraftFolder
            // 
            this.mmsDraftFolder.FolderName = "MMS Drafts";
            // 
            // mmsSentFolder
            // 
            this.mmsSentFolder.FolderName = "MMS Sent";
            // 
            // mmsOutboxFolder
            // 
            this.mmsOutboxFolder.FolderName = "MMS Outbox";
            // 
            // imageListBig
            // 
            this.imageListBig.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBig.ImageStream")));
            this.imageListBig.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListBig.Images.SetKeyName(0, "New-MMS.png");
            this.imageListBig.Images.SetKeyName(1, "General-Settings.png");
            this.imageListBig.Images.SetKeyName(2, "login.png");
            this.imageListBig.Images.SetKeyName(3, "Log-out-2.png");
            this.imageListBig.Images.SetKeyName(4, "Notifications-Settings.png");
            this.imageListBig.Images.SetKeyName(5, "NewSMS.png");
            this.imageListBig.Images.SetKeyName(6, "Notify-Receiver.png");
            this.imageListBig.Images.SetKeyName(7, "copy.png");
            this.imageListBig.Images.SetKeyName(8, "Schedule-reminde-16x16.png");
            this.imageListBig.Images.SetKeyName(9, "Schedule-reminde-32x32.png");
            this.imageListBig.Images.SetKeyName(10, "Manage-Template.png");
            this.imageListBig.Images.SetKeyName(11, "Save-as-Template.png");
            this.imageListBig.Images.SetKeyName(12, "smsmms3.png");
            this.imageListBig.Images.SetKeyName(13, "Send.png");
            this.imageListBig.Images.SetKeyName(14, "Send2.png");
            this.imageListBig.Images.SetKeyName(15, "alridor_32.png");
            // 
            // smsInboxFolder
            // 
            this.smsInboxFolder.FolderName = "SMS Inbox";
            // 
            // mmsInboxFolder
            // 
            this.mmsInboxFolder.FolderName = "MMS Inbox";
            // 
            // FormsManager
            // 
            this.FormsManager.Items.Add(this.FormsCollectionItem_SMSCompose);
            this.FormsManager.Items.Add(this.FormsCollection_MMSCompose);
            this.FormsManager.SetOwner((object) this);
            // 
            // FormsCollectionItem_SMSCompose
            // 
            this.FormsCollectionItem_SMSCompose.AlwaysShowHeader = true;
            this.FormsCollectionItem_SMSCompose.CloseButton = true;
            this.FormsCollectionItem_SMSCompose.FormClassName = "OutlookMM.Forms.SMSCompose";
            this.FormsCollectionItem_SMSCompose.InspectorLayout = AddinExpress.OL.ADXOlInspectorLayout.ilBusinessContact;
            this.FormsCollectionItem_SMSCompose.InspectorMessageClass = "IPM.Note.Mobile.SMS";
            this.FormsCollectionItem_SMSCompose.InspectorMode = AddinExpress.OL.ADXOlInspectorMode.compose;
            this.FormsCollectionItem_SMSCompose.UseOfficeThemeForBackground = true;
            // 
            // FormsCollection_MMSCompose
            // 
            this.FormsCollection_MMSCompose.AlwaysShowHeader = true;
            this.FormsCollection_MMSCompose.FormClassName = "OutlookMM.Forms.MMSComposeForm";
            this.FormsCollection_MMSCompose.InspectorLayout = AddinExpress.OL.ADXOlInspectorLayout.ilBusinessContact;
            this.FormsCollection_MMSCompose.InspectorMessageClass = "IPM.Note.Mobile.MMS";
            this.FormsCollection_MMSCompose.InspectorMode = AddinExpress.OL.ADXOlInspectorMode.compose;
            this.FormsCollection_MMSCompose.UseOfficeThemeForBackground = true;
            // 
            // RibbonMain
            // 
            this.RibbonMain.Caption = "OutlookMM";
            this.RibbonMain.Controls.Add(this.ribgrpActions);
            this.RibbonMain.Controls.Add(this.ribgrUser);
            this.RibbonMain.Controls.Add(this.ribgrpBalance);
            this.RibbonMain.Controls.Add(this.ribgrpNotifyReciever);
            this.RibbonMain.Controls.Add(this.ribgrpReminder);
            this.RibbonMain.Controls.Add(this.ribgrpTemplate);
            this.RibbonMain.Controls.Add(this.ribgrpNewItem);
            this.RibbonMain.Controls.Add(this.ribgrSettings);
            this.RibbonMain.Controls.Add(this.ribgrpAbout);
            this.RibbonMain.Id = "adxRibbonTab_dc18e2837cb642ffbfa903ae6edf009a";
            this.RibbonMain.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // ribgrpActions
            // 
            this.ribgrpActions.Caption = "Actions";
            this.ribgrpActions.Controls.Add(this.ribbtnSave);
            this.ribgrpActions.Controls.Add(this.adxRibbonLabel2);
            this.ribgrpActions.Controls.Add(this.ribbtnDelete);
            this.ribgrpActions.Id = "adxRibbonGroup_bb479415b0994a299fd269679d90ee71";
            this.ribgrpActions.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribgrpActions.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // ribbtnSave
            // 
            this.ribbtnSave.Caption = "Save";
            this.ribbtnSave.Id = "adxRibbonButton_293051e4e6fb42df99ea86ed011ac456";
            this.ribbtnSave.IdMso = "FileSave";
            this.ribbtnSave.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnSave.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // adxRibbonLabel2
            // 
            this.adxRibbonLabel2.Caption = "adxRibbonLabel2";
            this.adxRibbonLabel2.Id = "adxRibbonLabel_36a0b0028d3a44088ad81cabb6e327e0";
            this.adxRibbonLabel2.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            this.adxRibbonLabel2.ShowCaption = false;
            // 
            // ribbtnDelete
            // 
            this.ribbtnDelete.Caption = "Delete";
            this.ribbtnDelete.Id = "adxRibbonButton_4d40e17802bb402d8a4d1fc994c6fc79";
            this.ribbtnDelete.IdMso = "Delete";
            this.ribbtnDelete.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnDelete.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // ribgrUser
            // 
            this.ribgrUser.Caption = "User Information";
            this.ribgrUser.Controls.Add(this.ribbtnLogIN);
            this.ribgrUser.Controls.Add(this.ribSeparator1);
            this.ribgrUser.Controls.Add(this.adxRibbonBox1);
            this.ribgrUser.Controls.Add(this.ribboxCustID);
            this.ribgrUser.Controls.Add(this.ribboxUserName);
            this.ribgrUser.Controls.Add(this.riblauncherLogin);
            this.ribgrUser.Id = "adxRibbonGroup_fdbe554b1c27480d8e61b327c9718543";
            this.ribgrUser.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribgrUser.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // ribbtnLogIN
            // 
            this.ribbtnLogIN.Caption = "Login";
            this.ribbtnLogIN.Id = "adxRibbonButton_62b33ad6f9df4e97a87a84ae051d86d7";
            this.ribbtnLogIN.Image = 2;
            this.ribbtnLogIN.ImageList = this.imageListBig;
            this.ribbtnLogIN.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnLogIN.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.ribbtnLogIN.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.ribbtnLogIN.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnLogIN_OnClick);
            // 
            // ribSeparator1
            // 
            this.ribSeparator1.Id = "adxRibbonSeparator_3cc014ba0035415ab9437e10ff050db0";
            this.ribSeparator1.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonBox1
            // 
            this.adxRibbonBox1.Controls.Add(this.ribdropOriginators);
            this.adxRibbonBox1.Controls.Add(this.riblOriginatorRight);
            this.adxRibbonBox1.Id = "adxRibbonBox_e908e226bd62417cb1edfffaf8131946";
            this.adxRibbonBox1.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // ribdropOriginators
            // 
            this.ribdropOriginators.Caption = "  Originator :  ";
            this.ribdropOriginators.Enabled = false;
            this.ribdropOriginators.Id = "adxRibbonDropDown_0314fedc5caf49b6928083b5dce48638";
            this.ribdropOriginators.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribdropOriginators.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            this.ribdropOriginators.SelectedItemIndex = 0;
            this.ribdropOriginators.OnAction += new AddinExpress.MSO.ADXRibbonOnActionSelected_EventHandler(this.ribdropOriginators_OnAction);
            // 
            // riblOriginatorRight
            // 
            this.riblOriginatorRight.Id = "adxRibbonLabel_8db22859a6a04814a50e029934bd846d";
            this.riblOriginatorRight.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            this.riblOriginatorRight.Visible = false;
            // 
            // ribboxCustID
            // 
            this.ribboxCustID.Controls.Add(this.riblCustomerIDTitle);
            this.ribboxCustID.Controls.Add(this.riblCustomerID);
            this.ribboxCustID.Controls.Add(this.riblCustomerIDTitleRight);
            this.ribboxCustID.Id = "adxRibbonBox_8261a8cf67ba49cbb065f36b21c9f140";
            this.ribboxCustID.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // riblCustomerIDTitle
            // 
            this.riblCustomerIDTitle.Caption = "  Customer ID: ";
            this.riblCustomerIDTitle.Enabled = false;
            this.riblCustomerIDTitle.Id = "adxRibbonLabel_3cb72c1966c94fa8acdb84782a838753";
            this.riblCustomerIDTitle.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // riblCustomerID
            // 
            this.riblCustomerID.Enabled = false;
            this.riblCustomerID.Id = "adxRibbonLabel_ef1e9090f2354a7f8438ea38981fb370";
            this.riblCustomerID.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // riblCustomerIDTitleRight
            // 
            this.riblCustomerIDTitleRight.Id = "adxRibbonLabel_777062ddfc174f6c8197da43cf461de6";
            this.riblCustomerIDTitleRight.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            this.riblCustomerIDTitleRight.Visible = false;
            // 
            // ribboxUserName
            // 
            this.ribboxUserName.Controls.Add(this.riblUserNameTitle);
            this.ribboxUserName.Controls.Add(this.riblUserName);
            this.ribboxUserName.Controls.Add(this.riblUserNameTitleRight);
            this.ribboxUserName.Id = "adxRibbonBox_ce62cf8222cc4e07b744c0006bf8b0f9";
            this.ribboxUserName.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // riblUserNameTitle
            // 
            this.riblUserNameTitle.Caption = "  User Name:    ";
            this.riblUserNameTitle.Enabled = false;
            this.riblUserNameTitle.Id = "adxRibbonLabel_3dc5131827824187bdcc8057179d71c3";
            this.riblUserNameTitle.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // riblUserName
            // 
            this.riblUserName.Enabled = false;
            this.riblUserName.Id = "adxRibbonLabel_977634e160ef4f3aa1b2f47835beee1c";
            this.riblUserName.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // riblUserNameTitleRight
            // 
            this.riblUserNameTitleRight.Id = "adxRibbonLabel_3394544e20eb4d08856243e8bcb9c55e";
            this.riblUserNameTitleRight.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            this.riblUserNameTitleRight.Visible = false;
            // 
            // riblauncherLogin
            // 
            this.riblauncherLogin.Id = "adxRibbonDialogBoxLauncher_128b66defb644513a2bd1eef244ed074";
            this.riblauncherLogin.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            this.riblauncherLogin.OnAction += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.riblauncherLogin_OnAction);
            // 
            // ribgrpBalance
            // 
            this.ribgrpBalance.Caption = "Balance";
            this.ribgrpBalance.Controls.Add(this.adxRibbonLabel1);
            this.ribgrpBalance.Controls.Add(this.ribboxBalanceSMS);
            this.ribgrpBalance.Controls.Add(this.ribboxBalanceMMS);
            this.ribgrpBalance.Controls.Add(this.ribboxBalanceTotal);
            this.ribgrpBalance.Id = "adxRibbonGroup_19f6f32c97104b5a87f725ebe0dc9510";
            this.ribgrpBalance.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribgrpBalance.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // adxRibbonLabel1
            // 
            this.adxRibbonLabel1.Caption = "                    ";
            this.adxRibbonLabel1.Id = "adxRibbonLabel_dc15e9fb161e4bfa815374527612ec2a";
            this.adxRibbonLabel1.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // ribboxBalanceSMS
            // 
            this.ribboxBalanceSMS.Controls.Add(this.riblSMSBalanceTitle);
            this.ribboxBalanceSMS.Controls.Add(this.riblSMSBalance);
            this.ribboxBalanceSMS.Controls.Add(this.riblSMSBalanceTitleRight);
            this.ribboxBalanceSMS.Id = "adxRibbonBox_7ae0338b8ca549408b18dcc84d1de4b4";
            this.ribboxBalanceSMS.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // riblSMSBalanceTitle
            // 
            this.riblSMSBalanceTitle.Caption = "SMS:   ";
            this.riblSMSBalanceTitle.Id = "adxRibbonLabel_2f80ad3f07ce4891b4f6fbb5db353a85";
            this.riblSMSBalanceTitle.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // riblSMSBalance
            // 
            this.riblSMSBalance.Caption = "10";
            this.riblSMSBalance.Id = "adxRibbonLabel_43807ca382da42dc903727e4af0287a7";
            this.riblSMSBalance.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // riblSMSBalanceTitleRight
            // 
            this.riblSMSBalanceTitleRight.Id = "adxRibbonLabel_191f14fd83864cca9067d8e223f387bd";
            this.riblSMSBalanceTitleRight.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            this.riblSMSBalanceTitleRight.Visible = false;
            // 
            // ribboxBalanceMMS
            // 
            this.ribboxBalanceMMS.Controls.Add(this.riblMMSBalanceTitle);
            this.ribboxBalanceMMS.Controls.Add(this.riblMMSBalance);
            this.ribboxBalanceMMS.Controls.Add(this.riblMMSBalanceTitleRight);
            this.ribboxBalanceMMS.Id = "adxRibbonBox_6de0af64eb4c47a3948d0d6a5f65fc56";
            this.ribboxBalanceMMS.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // riblMMSBalanceTitle
            // 
            this.riblMMSBalanceTitle.Caption = "MMS: ";
            this.riblMMSBalanceTitle.Id = "adxRibbonLabel_35f6eb9c9f774474a66c2615e3aa0ce1";
            this.riblMMSBalanceTitle.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // riblMMSBalance
            // 
            this.riblMMSBalance.Caption = "20";
            this.riblMMSBalance.Id = "adxRibbonLabel_fec8916b77954daa91a5018a3062027d";
            this.riblMMSBalance.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // riblMMSBalanceTitleRight
            // 
            this.riblMMSBalanceTitleRight.Id = "adxRibbonLabel_2bcbda64ea9347be88314058cac47b8b";
            this.riblMMSBalanceTitleRight.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            this.riblMMSBalanceTitleRight.Visible = false;
            // 
            // ribboxBalanceTotal
            // 
            this.ribboxBalanceTotal.Controls.Add(this.riblBalanceTotalTitle);
            this.ribboxBalanceTotal.Controls.Add(this.riblBalanceTotal);
            this.ribboxBalanceTotal.Controls.Add(this.riblBalanceTotalTitleRight);
            this.ribboxBalanceTotal.Id = "adxRibbonBox_e2333673886243a8b42095b2c9dd81a4";
            this.ribboxBalanceTotal.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // riblBalanceTotalTitle
            // 
            this.riblBalanceTotalTitle.Caption = "Total: ";
            this.riblBalanceTotalTitle.Id = "adxRibbonLabel_22f05ec8ba374619ab106ca1537031ad";
            this.riblBalanceTotalTitle.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // riblBalanceTotal
            // 
            this.riblBalanceTotal.Caption = "30";
            this.riblBalanceTotal.Id = "adxRibbonLabel_79348ba271bc409cb16e80238caa998a";
            this.riblBalanceTotal.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // riblBalanceTotalTitleRight
            // 
            this.riblBalanceTotalTitleRight.Id = "adxRibbonLabel_f0ba0bdd0c0d4ee4b0c372a626af6bfd";
            this.riblBalanceTotalTitleRight.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            this.riblBalanceTotalTitleRight.Visible = false;
            // 
            // ribgrpNotifyReciever
            // 
            this.ribgrpNotifyReciever.Caption = "Notify Receiver";
            this.ribgrpNotifyReciever.Controls.Add(this.ribbtnNotifyNowMail);
            this.ribgrpNotifyReciever.Controls.Add(this.ribbtnNotifyByCopyMail);
            this.ribgrpNotifyReciever.Controls.Add(this.ribbtnNotifyOthersMail);
            this.ribgrpNotifyReciever.Controls.Add(this.adxRibbonBox2);
            this.ribgrpNotifyReciever.Id = "adxRibbonGroup_acb29b8b51814cea84a68387e1361d6a";
            this.ribgrpNotifyReciever.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribgrpNotifyReciever.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead;
            // 
            // ribbtnNotifyNowMail
            // 
            this.ribbtnNotifyNowMail.Caption = "Notify";
            this.ribbtnNotifyNowMail.Id = "adxRibbonButton_addcd1d249144254a8e01764c46f11e5";
            this.ribbtnNotifyNowMail.Image = 13;
            this.ribbtnNotifyNowMail.ImageList = this.imageListBig;
            this.ribbtnNotifyNowMail.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnNotifyNowMail.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead;
            this.ribbtnNotifyNowMail.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.ribbtnNotifyNowMail.ToggleButton = true;
            this.ribbtnNotifyNowMail.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnNotifyNowMail_OnClick);
            // 
            // ribbtnNotifyByCopyMail
            // 
            this.ribbtnNotifyByCopyMail.Caption = "Copy";
            this.ribbtnNotifyByCopyMail.Id = "adxRibbonButton_be480b4907a1467e9b9a21e9e724904d";
            this.ribbtnNotifyByCopyMail.Image = 7;
            this.ribbtnNotifyByCopyMail.ImageList = this.imageListBig;
            this.ribbtnNotifyByCopyMail.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnNotifyByCopyMail.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead;
            this.ribbtnNotifyByCopyMail.ToggleButton = true;
            this.ribbtnNotifyByCopyMail.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnNotifyByCopyMail_OnClick);
            // 
            // ribbtnNotifyOthersMail
            // 
            this.ribbtnNotifyOthersMail.Caption = "Notify others";
            this.ribbtnNotifyOthersMail.Id = "adxRibbonButton_8493bea88cab4e4c889b0f5e79b57c29";
            this.ribbtnNotifyOthersMail.Image = 14;
            this.ribbtnNotifyOthersMail.ImageList = this.imageListBig;
            this.ribbtnNotifyOthersMail.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnNotifyOthersMail.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead;
            this.ribbtnNotifyOthersMail.ToggleButton = true;
            this.ribbtnNotifyOthersMail.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnNotifyOthersMail_OnClick);
            // 
            // adxRibbonBox2
            // 
            this.adxRibbonBox2.Controls.Add(this.ribbtnDeferredDate);
            this.adxRibbonBox2.Controls.Add(this.ribtbDeferredDate);
            this.adxRibbonBox2.Id = "adxRibbonBox_e4f06f1a87d543f6a4b817e04337c518";
            this.adxRibbonBox2.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead;
            // 
            // ribbtnDeferredDate
            // 
            this.ribbtnDeferredDate.Caption = "Deferred";
            this.ribbtnDeferredDate.Id = "adxRibbonButton_c51e7fd2bb88412ab0722fa44d461d6d";
            this.ribbtnDeferredDate.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnDeferredDate.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead;
            this.ribbtnDeferredDate.ToggleButton = true;
            this.ribbtnDeferredDate.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnDeferredDate_OnClick);
            // 
            // ribtbDeferredDate
            // 
            this.ribtbDeferredDate.Id = "adxRibbonEditBox_1aeb72f095714c67a3314fe4533141d3";
            this.ribtbDeferredDate.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribtbDeferredDate.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead;
            this.ribtbDeferredDate.ShowCaption = false;
            // 
            // ribgrpReminder
            // 
            this.ribgrpReminder.Caption = "SMS Reminder";
            this.ribgrpReminder.Controls.Add(this.ribbtnNotifyNowMeeting);
            this.ribgrpReminder.Controls.Add(this.ribbtnSheduleReminder);
            this.ribgrpReminder.Id = "adxRibbonGroup_86a9305e895149b5acf4deac05008e22";
            this.ribgrpReminder.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribgrpReminder.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookAppointment;
            // 
            // ribbtnNotifyNowMeeting
            // 
            this.ribbtnNotifyNowMeeting.Caption = "Notify by SMS";
            this.ribbtnNotifyNowMeeting.Id = "adxRibbonButton_8075e44ad23d415da8eb5c2cf0a29317";
            this.ribbtnNotifyNowMeeting.Image = 6;
            this.ribbtnNotifyNowMeeting.ImageList = this.imageListBig;
            this.ribbtnNotifyNowMeeting.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnNotifyNowMeeting.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookAppointment;
            this.ribbtnNotifyNowMeeting.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnNotifyNowMeeting_OnClick);
            // 
            // ribbtnSheduleReminder
            // 
            this.ribbtnSheduleReminder.Caption = "Shedule Reminder";
            this.ribbtnSheduleReminder.Id = "adxRibbonButton_fe585c13da4f4a638b18ab642d15896c";
            this.ribbtnSheduleReminder.Image = 9;
            this.ribbtnSheduleReminder.ImageList = this.imageListBig;
            this.ribbtnSheduleReminder.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnSheduleReminder.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookAppointment;
            this.ribbtnSheduleReminder.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnSheduleReminder_OnClick);
            // 
            // ribgrpTemplate
            // 
            this.ribgrpTemplate.Caption = "Templates";
            this.ribgrpTemplate.Controls.Add(this.ribddTemplates);
            this.ribgrpTemplate.Controls.Add(this.ribbtnSaveAsTemplate);
            this.ribgrpTemplate.Controls.Add(this.ribbtnManageTemplates);
            this.ribgrpTemplate.Controls.Add(this.riblaunchManageTemplates);
            this.ribgrpTemplate.Id = "adxRibbonGroup_400e2189f77d4538ab2609e12fda1555";
            this.ribgrpTemplate.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribgrpTemplate.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose;
            // 
            // ribddTemplates
            // 
            this.ribddTemplates.Controls.Add(this.ribbtnShowManageTemplates);
            this.ribddTemplates.Id = "adxRibbonDropDown_9baf19ed6dd04c60b1a60e354943723d";
            this.ribddTemplates.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribddTemplates.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose;
            this.ribddTemplates.SelectedItemIndex = 0;
            this.ribddTemplates.ShowCaption = false;
            // 
            // ribbtnShowManageTemplates
            // 
            this.ribbtnShowManageTemplates.Caption = "Manage Templates";
            this.ribbtnShowManageTemplates.Id = "adxRibbonButton_1cfbac3b9a8f47378c61618c04602082";
            this.ribbtnShowManageTemplates.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnShowManageTemplates.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose;
            this.ribbtnShowManageTemplates.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnShowManageTemplates_OnClick);
            // 
            // ribbtnSaveAsTemplate
            // 
            this.ribbtnSaveAsTemplate.Caption = "Save as Template";
            this.ribbtnSaveAsTemplate.Id = "adxRibbonButton_b503e722fa7347e8af24bea1360eb616";
            this.ribbtnSaveAsTemplate.Image = 11;
            this.ribbtnSaveAsTemplate.ImageList = this.imageListBig;
            this.ribbtnSaveAsTemplate.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnSaveAsTemplate.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose;
            this.ribbtnSaveAsTemplate.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnSaveAsTemplate_OnClick);
            // 
            // ribbtnManageTemplates
            // 
            this.ribbtnManageTemplates.Caption = "Manage Templates";
            this.ribbtnManageTemplates.Id = "adxRibbonButton_02fd8f4d4859470c97e0686aeefff2de";
            this.ribbtnManageTemplates.Image = 10;
            this.ribbtnManageTemplates.ImageList = this.imageListBig;
            this.ribbtnManageTemplates.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnManageTemplates.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose;
            this.ribbtnManageTemplates.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnManageTemplates_OnClick);
            // 
            // riblaunchManageTemplates
            // 
            this.riblaunchManageTemplates.Id = "adxRibbonDialogBoxLauncher_6f4c852bf52549babce4e3414530e653";
            this.riblaunchManageTemplates.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose;
            this.riblaunchManageTemplates.OnAction += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.riblaunchManageTemplates_OnAction);
            // 
            // ribgrpNewItem
            // 
            this.ribgrpNewItem.Caption = "New";
            this.ribgrpNewItem.Controls.Add(this.ribbtnNewSMS);
            this.ribgrpNewItem.Controls.Add(this.ribbtnNewMMS);
            this.ribgrpNewItem.Id = "adxRibbonGroup_6c587775cf4b49d5ac248059ee95bd74";
            this.ribgrpNewItem.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribgrpNewItem.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // ribbtnNewSMS
            // 
            this.ribbtnNewSMS.Caption = "\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0SMS\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0";
            this.ribbtnNewSMS.Id = "adxRibbonButton_b1600b8a819f4f0d806daa9b51aeedca";
            this.ribbtnNewSMS.Image = 5;
            this.ribbtnNewSMS.ImageList = this.imageListBig;
            this.ribbtnNewSMS.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnNewSMS.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.ribbtnNewSMS.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.ribbtnNewSMS.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnNewSMS_OnClick);
            // 
            // ribbtnNewMMS
            // 
            this.ribbtnNewMMS.Caption = "\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0MMS\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0\u00A0";
            this.ribbtnNewMMS.Id = "adxRibbonButton_b1f99d6c92124cba939bad3882bb6780";
            this.ribbtnNewMMS.Image = 0;
            this.ribbtnNewMMS.ImageList = this.imageListBig;
            this.ribbtnNewMMS.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnNewMMS.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.ribbtnNewMMS.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.ribbtnNewMMS.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnNewMMS_OnClick);
            // 
            // ribgrSettings
            // 
            this.ribgrSettings.Caption = "Settings";
            this.ribgrSettings.Controls.Add(this.ribbtnNotificationSettings);
            this.ribgrSettings.Controls.Add(this.ribbtnGeneralSettings);
            this.ribgrSettings.Id = "adxRibbonGroup_78af245060054ffcb2fa1aa9a736fbee";
            this.ribgrSettings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribgrSettings.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // ribbtnNotificationSettings
            // 
            this.ribbtnNotificationSettings.Caption = "Notification Settings";
            this.ribbtnNotificationSettings.Id = "adxRibbonButton_0391e3710c6d4c9fa029343c97314670";
            this.ribbtnNotificationSettings.Image = 4;
            this.ribbtnNotificationSettings.ImageList = this.imageListBig;
            this.ribbtnNotificationSettings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnNotificationSettings.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.ribbtnNotificationSettings.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.ribbtnNotificationSettings.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnNotificationSettings_OnClick);
            // 
            // ribbtnGeneralSettings
            // 
            this.ribbtnGeneralSettings.Caption = "General Settings";
            this.ribbtnGeneralSettings.Id = "adxRibbonButton_05660cfcf3b447d7a128ee851dd69663";
            this.ribbtnGeneralSettings.Image = 1;
            this.ribbtnGeneralSettings.ImageList = this.imageListBig;
            this.ribbtnGeneralSettings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnGeneralSettings.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.ribbtnGeneralSettings.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.ribbtnGeneralSettings.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnGeneralSettings_OnClick);
            // 
            // ribgrpAbout
            // 
            this.ribgrpAbout.Caption = "About";
            this.ribgrpAbout.Controls.Add(this.ribbtnAbout);
            this.ribgrpAbout.Id = "adxRibbonGroup_61cf5a7681fa47dc97044700cc203243";
            this.ribgrpAbout.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribgrpAbout.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // 
            // ribbtnAbout
            // 
            this.ribbtnAbout.Id = "adxRibbonButton_b9f62a5c266e4ce5a9a93b53ed1edd52";
            this.ribbtnAbout.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.ribbtnAbout.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailRead | AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookExplorer | AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            this.ribbtnAbout.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            this.ribbtnAbout.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.ribbtnAbout_OnClick);
            // 
            // adxOutlookEvents
            // 
            this.adxOutlookEvents.Quit += new System.EventHandler(this.adxOutlookEvents_Quit);
            this.adxOutlookEvents.NewInspector += new AddinExpress.MSO.ADXOlInspector_EventHandler(this.adxOutlookEvents_NewInspector);
            this.adxOutlookEvents.InspectorActivate += new AddinExpress.MSO.ADXOlInspector_EventHandler(this.adxOutlookEvents_InspectorActivate);
            this.adxOutlookEvents.ExplorerFolderSwitch += new AddinExpress.MSO.ADXOlExplorer_EventHandler(this.adxOutlookEvents_ExplorerFolderSwitch);
            this.adxOutlookEvents.ExplorerSelectionChange += new AddinExpress.MSO.ADXOlExplorer_EventHandler(this.adxOutlookEvents_ExplorerSelectionChange);
            this.adxOutlookEvents.NewMailEx += new AddinExpress.MSO.ADXOlNewMailEx_EventHandler(this.adxOutlookEvents_NewMailEx);
            // 
            // AddinModule
            // 
            this.AddinName = "OutlookMM";
            this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);
            this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);

        }

        #endregion

        #region Add-in Express automatic code

        /// <summary>
        /// Creates the container on demand, because Add-in Express can call this before
        /// InitializeComponent runs.
        /// </summary>
        public override System.ComponentModel.IContainer GetContainer()
        {
            if (components == null)
                components = new System.ComponentModel.Container();
            return components;
        }

        /// <summary>
        /// COM registration and unregistration are delegated to Add-in Express, which writes the
        /// Outlook add-in keys for this type.
        /// </summary>
        [ComRegisterFunctionAttribute]
        public static void AddinRegister(Type t)
        {
            AddinExpress.MSO.ADXAddinModule.ADXRegister(t);
        }

        /// <summary>
        /// Reverse of AddinRegister, run when the assembly is unregistered from COM. Add-in Express
        /// removes the Outlook add-in registration it made for this type.
        /// </summary>
        [ComUnregisterFunctionAttribute]
        public static void AddinUnregister(Type t)
        {
            AddinExpress.MSO.ADXAddinModule.ADXUnregister(t);
        }

        public override void UninstallControls()
        {
            base.UninstallControls();
        }

        #endregion

       /// <summary>
       /// Return current Instance(singleton) 
       /// </summary>
        public static AddinModule CurrentInstance
        {
            get
            {
                // Returns null when the running module is not an AddinModule.
                return AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            }
        }
        
        /// <summary>
        /// Получить ссылку на объект Outlook.Application
        /// </summary>
        public Microsoft.Office.Interop.Outlook._Application OutlookApp
        {
            // Null when the host is not Outlook.
            get { return this.HostApplication as Microsoft.Office.Interop.Outlook._Application; }
        }
        /// <summary>
        /// инициализация
        /// </summary>
        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
            // The order matters. LocalizationManager must exist before the service client, which
            // takes its language id, and AccountManager needs DataManager, ServiceClient and
            // SettingsManager.
            this.DataManager = Factory.GetDataManager();
            this.SettingsManager = Factory.GetSettingsManager();
            // LocalizationManager is built from DataManager, so DataManager must be assigned
            // before it.
            this.LocalizationManager = new LocalizationManager(DataManager);
            // The service client starts with the current language id. Later language changes reach
            // it through LocalizationManager_Changed.
            this.ServiceClient = Factory.GetServiceClient(LocalizationManager.LanguageID);
            // Subscribed only after ServiceClient exists, because the handler writes
            // ServiceClient.Language.
            this.LocalizationManager.Changed += new ChangedEventHandler(LocalizationManager_Changed);
            Logger.TraceEvent(System.Diagnostics.TraceEventType.Resume, 0, "" + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss:FFFFFFF") + "\t initialization was sucsess."); 
            // The template and notification managers both read from the shared DataManager.
            this.TemplateManager = new TemplateManager(DataManager);
            this.NotificationManager = new NotificationManager(DataManager);
            // The Login and Logout handlers marshal through _dispatcher, which is assigned further
            // down, so no login may run before that assignment. The first login attempt comes
            // later, in AddinStartupComplete.
            this.AccountManager = new Accounts.AccountManager(DataManager, ServiceClient, SettingsManager);
            this.AccountManager.Login += new AccountStatusChangedEventHandler(AccountManager_Login);
            this.AccountManager.Logout += new AccountStatusChangedEventHandler(AccountManager_Logout);
            // Item event sinks are created here but attached later: drafts at startup, single
            // items on selection or inspector change.
            this.outItemsEventsObj = new OutlookItemsEventsClass(this);
            this.outItemEventsObj = new OutlookItemEventsClass(this);
            // SendingManager shares this ServiceClient and AccountManager instance with the ribbon
            // code.
            this.SendingManager = new Sending.SendingManager(ServiceClient, AccountManager);
            // Send failures arrive as additions to the Exceptions collection. Each addition raises
            // Exceptions_CollectionChanged, which shows a message box.
            this.SendingManager.Exceptions.CollectionChanged += new NotifyCollectionChangedEventHandler(Exceptions_CollectionChanged);
            // SendComplete carries the sent item's id and its transaction id to
            // SendingManager_Send.
            this.SendingManager.SendComplete += new SendEventHandler(SendingManager_Send);
            // Captures the dispatcher of the thread Outlook raises initialization on. Every later
            // Invoke and BeginInvoke marshals back to it.
            this._dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

            // Compose ribbons for text and multimedia items are built from scratch, so only this
            // add-in's controls appear there.
            this.StartFromScratch = AddinExpress.MSO.ADXRibbons.msrOutlookMobileTextCompose | AddinExpress.MSO.ADXRibbons.msrOutlookMobileMultimediaCompose;
            // Settings changes redraw the ribbon. Any GlobalSettings property triggers a redraw,
            // but among UserSettings only MMSEnable does.
            GlobalSettings.Instance.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(GlobalSettings_PropertyChanged);
            UserSettings.Instance.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(UserSettings_PropertyChanged);
            // Localization is applied after AccountManager is set, because it reads the current
            // login state for the login button caption.
            ApplyLocalizationToRibbon();
            // Replaces the About button's image list with the branding icon.
            ApplyBranding();
            Logger.TraceEvent(System.Diagnostics.TraceEventType.Resume, 0, "" + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss:FFFFFFF") + "\t creating AddinModule completed.");
        }
        /// <summary>
        /// Refrresh компоненты когда происходит разлогаин
        /// </summary>
        void AccountManager_Logout(object sender, EventArgs args)
        {
            // Invoke waits until the ribbon has been refreshed on the UI thread before the logout
            // handler returns.
            this._dispatcher.Invoke(new System.Action(RefreshRibbonControls));
        }
        /// <summary>
        /// Refresh компоненты когда происходит логин
        /// </summary>
        void AccountManager_Login(object sender, EventArgs args)
        {
            // The ribbon is refreshed synchronously first, then settings are pulled from the
            // service for the new login.
            this._dispatcher.Invoke(new System.Action(RefreshRibbonControls));
            // Only the ribbon refresh is marshalled. This settings update runs on whichever thread
            // raised Login.
            this.SettingsManager.Update(ServiceClient);
        }
        /// <summary>
        /// Реакци на событие SendingManager
        /// </summary>
        void SendingManager_Send(object sender, SendEventArgs args)
        {
            // The SendComplete event can arrive off the UI thread. Both ribbon and item work are
            // queued to the dispatcher captured at initialization.
            Action<string, string> moveMessageToSent = (id, tid) => MoveMessageToSent(id, tid);
            // The typed delegates let BeginInvoke pass arguments by position. For example, an
            // event with ID "a1" and TransactionID "t9" becomes MoveMessageToSent("a1", "t9").
            Action<bool> refreshBalance = (b) => RefreshBalanceControl(b);
            
            // BeginInvoke does not block the sender. The balance refresh is queued before the move
            // and so runs first.
            this._dispatcher.BeginInvoke(refreshBalance, true);
            this._dispatcher.BeginInvoke(moveMessageToSent, args.ID, args.TransactionID);
        }

        /// <summary>
        /// Moves a sent message from an outbox to the matching Sent folder by rebuilding it there,
        /// because the outbox item itself is only deleted, never moved. The SMS outbox is searched
        /// first and the MMS outbox only when no SMS matched. If neither holds an item whose "id"
        /// property equals the given id, nothing changes.
        /// </summary>
        private void MoveMessageToSent(string id, string transactionID)
        {

            // Set once an SMS outbox item has matched, which skips the MMS search.
            bool isDone = false;
            // A Redemption session shares the MAPI session Outlook already has open, so folders
            // and items resolve to the same store without a second logon.
            Redemption.RDOSession mapiSession = new Redemption.RDOSessionClass();
            // MAPIOBJECT is read late-bound from Outlook's Session through the helper and then
            // handed to Redemption.
            mapiSession.MAPIOBJECT = OutlookMM.Helpers.Utils.OLLateBoundPropertyGetHelper(OutlookApp.Session, "MAPIOBJECT");
            // Both conversions need AssociateFolder to have found "SMS Outbox" and "SMS Sent".
            Redemption.RDOFolder outboxFolder = (Redemption.RDOFolder)mapiSession.GetRDOObjectFromOutlookObject(_smsOutboxFolder);
            Redemption.RDOFolder sentFolder = (Redemption.RDOFolder)mapiSession.GetRDOObjectFromOutlookObject(_smsSentFolder);

            // The loop stops at the first match, so a second outbox item with the same id stays
            // where it is.
            foreach (object item in ((Redemption.IRDOFolder)outboxFolder).Items)
            {

                // Outbox entries that are not RDOMail objects are skipped.
                Redemption.RDOMail msg = item as Redemption.RDOMail;
                if (msg != null)
                {
                    // Items are matched on the "id" user property set when the message was queued,
                    // not on EntryID.
                    if (((Redemption.IRDOUserProperty)((Redemption.IRDOMail)msg).UserProperties["id"]).Value.ToString() == id)
                    {

                        // The Sent copy is a new item built field by field. Sent, SentOn and
                        // ReceivedTime are set before the first Save so it shows as already sent.
                        Redemption.RDOMail Item = ((Redemption.IRDOItems)sentFolder.Items).Add("IPM.Note.Mobile.SMS");

                        ((Redemption.IRDOMail)Item).Sent = true;
                        ((Redemption.IRDOMail)Item).SentOn = DateTime.Now;
                        ((Redemption.IRDOMail)Item).ReceivedTime = DateTime.Now;
                        ((Redemption.IRDOMail)Item).Recipients = ((Redemption.IRDOMail)msg).Recipients;
                        ((Redemption.IRDOMail)Item).Body = ((Redemption.IRDOMail)msg).Body;
                        ((Redemption.IRDOMail)Item).Subject = ((Redemption.IRDOMail)msg).Subject;
                        ((Redemption.IRDOMail)Item).SenderName = AccountManager.Current.UserName;
                        ((Redemption.IRDOMail)Item).Save();

                        // The saved item is reopened through the Outlook object model by EntryID,
                        // because CustomProperties and UserProperties here work on MobileItem and
                        // not on the Redemption object.
                        MobileItem createdItem = OutlookApp.Session.GetItemFromID(((Redemption.IRDOMail)Item).EntryID, System.Type.Missing) as MobileItem;
                        // The custom properties must be added before they are assigned below. The
                        // indexers only reach properties that already exist on the item.
                        CustomProperties.AddCustomPropertiesToSMSItem(createdItem);
                        // The transaction id from the completed send is written onto the Sent
                        // copy.
                        createdItem.UserProperties["transactionID"].Value = transactionID;
                        // The id, deferral and reminder flags are copied from the outbox item so
                        // the Sent copy can still be traced to the same send and transaction.
                        createdItem.UserProperties["id"].Value = ((Redemption.IRDOUserProperty)((Redemption.IRDOUserProperties)((Redemption.IRDOMail)msg).UserProperties).Find("id", System.Type.Missing)).Value;
                        createdItem.UserProperties["Deferred at"].Value = ((Redemption.IRDOUserProperty)((Redemption.IRDOUserProperties)((Redemption.IRDOMail)msg).UserProperties).Find("Deferred at", System.Type.Missing)).Value;
                        createdItem.UserProperties["Deferred"].Value = ((Redemption.IRDOUserProperty)((Redemption.IRDOUserProperties)((Redemption.IRDOMail)msg).UserProperties).Find("Deferred", System.Type.Missing)).Value;
                        createdItem.UserProperties["is reminder"].Value = ((Redemption.IRDOUserProperty)((Redemption.IRDOUserProperties)((Redemption.IRDOMail)msg).UserProperties).Find("is reminder", System.Type.Missing)).Value;

                        // This second Save stores the custom and user properties set through the
                        // Outlook object model. The earlier Redemption Save stored the core
                        // fields.
                        createdItem.Save();



                        // Only reminder SMS show a success box. Ordinary sends finish silently.
                        if ((bool)((Redemption.IRDOUserProperty)((Redemption.IRDOUserProperties)((Redemption.IRDOMail)msg).UserProperties)["is reminder"]).Value)
                            System.Windows.Forms.MessageBox.Show(LocalizationManager.Sentences.ReminderSendSuccess, LocalizationManager.Sentences.InformationMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        ((Redemption.IRDOMail)msg).Delete(0);

                        // The source is deleted only after the copy is saved, so a failure above
                        // leaves the original in the outbox.
                        isDone = true;
                        // Leaving the loop right after Delete means the enumeration does not go on
                        // over the changed outbox collection.
                        break;
                    }
                }
            }
            // Runs only when no SMS matched, so an id found in the SMS outbox never touches the
            // MMS folders.
            if (!isDone)
            {
                // Needs AssociateFolder to have found "MMS Outbox" and "MMS Sent".
                outboxFolder = (Redemption.RDOFolder)mapiSession.GetRDOObjectFromOutlookObject(_mmsOutboxFolder);
                sentFolder = (Redemption.RDOFolder)mapiSession.GetRDOObjectFromOutlookObject(_mmsSentFolder);

                // Uses the same first-match rule as the SMS loop.
                foreach (object item in ((Redemption.IRDOFolder)outboxFolder).Items)
                {

                    Redemption.RDOMail msg = item as Redemption.RDOMail;
                    if (msg != null)
                    {
                        // An id matched here ends up in the MMS Sent folder with the MMS message
                        // class.
                        if (((Redemption.IRDOUserProperty)((Redemption.IRDOMail)msg).UserProperties["id"]).Value.ToString() == id)
                        {

                            // The MMS copy follows the same steps as the SMS branch, plus
                            // attachments and "temp id", and without the reminder box.
                            Redemption.RDOMail Item = ((Redemption.IRDOItems)sentFolder.Items).Add("IPM.Note.Mobile.MMS");

                            ((Redemption.IRDOMail)Item).Sent = true;
                            ((Redemption.IRDOMail)Item).SentOn = DateTime.Now;
                            ((Redemption.IRDOMail)Item).ReceivedTime = DateTime.Now;
                            ((Redemption.IRDOMail)Item).Recipients = ((Redemption.IRDOMail)msg).Recipients;
                            ((Redemption.IRDOMail)Item).Body = ((Redemption.IRDOMail)msg).Body;
                            ((Redemption.IRDOMail)Item).Subject = ((Redemption.IRDOMail)msg).Subject;
                            ((Redemption.IRDOMail)Item).SenderName = AccountManager.Current.UserName;


                            // Attachments are copied one by one onto the new item before its first
                            // Save, so the Sent copy carries the same media.
                            foreach (Redemption.RDOAttachment att in ((Redemption.IRDOAttachments)((Redemption.IRDOMail)msg).Attachments))
                            {
                                ((Redemption.IRDOAttachments)((Redemption.IRDOMail)Item).Attachments).Add(att, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                            }





                            ((Redemption.IRDOMail)Item).Save();

                            // Reopened through Outlook by EntryID for the same reason as in the
                            // SMS branch. The MMS property set is added here instead of the SMS
                            // one.
                            MobileItem createdItem = OutlookApp.Session.GetItemFromID(((Redemption.IRDOMail)Item).EntryID, System.Type.Missing) as MobileItem;
                            CustomProperties.AddCustomPropertiesToMMSItem(createdItem);
                            createdItem.UserProperties["transactionID"].Value = transactionID;
                            createdItem.UserProperties["id"].Value = ((Redemption.IRDOUserProperty)((Redemption.IRDOUserProperties)((Redemption.IRDOMail)msg).UserProperties).Find("id", System.Type.Missing)).Value;
                            createdItem.UserProperties["Deferred at"].Value = ((Redemption.IRDOUserProperty)((Redemption.IRDOUserProperties)((Redemption.IRDOMail)msg).UserProperties).Find("Deferred at", System.Type.Missing)).Value;
                            createdItem.UserProperties["Deferred"].Value = ((Redemption.IRDOUserProperty)((Redemption.IRDOUserProperties)((Redemption.IRDOMail)msg).UserProperties).Find("Deferred", System.Type.Missing)).Value;
                            // Only the MMS copy carries "temp id". "is reminder" is not copied
                            // here, and no success box is shown for MMS.
                            createdItem.UserProperties["temp id"].Value = ((Redemption.IRDOUserProperty)((Redemption.IRDOUserProperties)((Redemption.IRDOMail)msg).UserProperties).Find("temp id", System.Type.Missing)).Value;
                            // Saves the Outlook-side properties before the outbox original is
                            // deleted.
                            createdItem.Save();

                            ((Redemption.IRDOMail)msg).Delete(0);
                            isDone = true;
                            break;
                        }
                    }
                }
            }



        }

        /// <summary>
        /// Реакцияна событие exceptionManager
        /// </summary>
        private void Exceptions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only the first new entry of each change is reported. Any other item added in the
            // same notification is not shown.
            System.Exception exception = (System.Exception)e.NewItems[0];

            // The chain is tested top to bottom and the first matching type wins. For example, a
            // TimeoutException passes the first three checks and gets Error_NoInternet. For a
            // HasRejectedNumberException, Converter joins the rejected numbers into one string
            // that fills the sentence's format placeholder.
            string messageBody;
            // Known send failures get a localized message. Timeouts and web errors both read as a
            // lost connection, and anything else shows its raw Message.
            if (exception is HasRejectedNumberException)
                messageBody = string.Format(LocalizationManager.Sentences.Error_HasRejectedNumbers, Converter.FromRecipientsListToString(((HasRejectedNumberException)exception).RejectedNumbers));
            else if (exception is MessageEmptyException)
                messageBody = LocalizationManager.Sentences.Error_MessageEmpty;
            else if (exception is NonLoginException)
                messageBody = LocalizationManager.Sentences.Error_NonLoginSending;
            else if (exception is System.TimeoutException || exception is System.Net.WebException)
                messageBody = LocalizationManager.Sentences.Error_NoInternet;
            else if (exception is NoRecipientsException)
                messageBody = LocalizationManager.Sentences.Error_HasNoRecipients;
            else if (exception is IncorrectResponse)
                messageBody = LocalizationManager.Sentences.Error_BadResponse;
            else
                messageBody = exception.Message;

            // The chosen text goes to the add-in's own error box.
            ErrorMessageBox.Show(messageBody, false);
        }

        /// <summary>
        /// Any GlobalSettings property redraws the whole ribbon, because MMS and OneBalance feed
        /// button and balance visibility.
        /// </summary>
        private void GlobalSettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RefreshRibbonControls();
        }

        /// <summary>
        /// MMSEnable is the only user setting that RefreshRibbonControls and RefreshBalanceControl
        /// read, so other property names are ignored here.
        /// </summary>
        private void UserSettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MMSEnable")
                RefreshRibbonControls();
            
        }


        /// <summary>
        /// Called from AddinStartupComplete after the folders are resolved and Drafts is hooked.
        /// </summary>
        private void TryLogin()
        {
            // Automatic login runs only when KeepMeLogin is set and an account is stored. Failures
            // are shown to the user and never propagate out of startup.
            if (UserSettings.Instance.KeepMeLogin)
            {
                // GetAccount gives null when no account is stored, and then the attempt ends
                // silently.
                OutlookMM.Accounts.Account account = AccountManager.GetAccount();
                if (account != null)
                {
                    try
                    {
                        // A failure shows the raw exception message. Unlike send errors, it is not
                        // mapped to a localized sentence.
                        AccountManager.LogIn(account.UserName, account.CustomerID, account.Password);
                    }
                    catch (System.Exception e)
                    {
                        ErrorMessageBox.Show(e.Message, false);
                    }
                }
            }
        }

        /// <summary>
        /// Raised by LocalizationManager when the language changes, including the "en" fallback
        /// below.
        /// </summary>
        void LocalizationManager_Changed(object sender, EventArgs e)
        {
            try
            {
                // Rewrites every ribbon caption, sets the login caption from the current state and
                // redoes the right-to-left label swap.
                ApplyLocalizationToRibbon();
                // The service language is updated after the ribbon. If either step throws, the
                // language falls back to "en", which raises Changed again.
                ServiceClient.Language = LocalizationManager.LanguageID;
            }
            catch (System.Exception ex)
            {
                // The full exception text is logged as Critical before the fallback.
                Logger.TraceEvent(System.Diagnostics.TraceEventType.Critical, 0, ex.ToString());
                LocalizationManager.ChangeLanguage("en");
            }
        }


        /// <summary>
        /// действия в момент загрузки стартуп сериварованных параметров
        /// </summary>
        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            // Folder references must be resolved before login, because sends and later moves rely
            // on the _sms and _mms MAPI fields.
            AssociateFolder();
            // Hooks Drafts item events. This does not depend on the Mobile folders having been
            // found.
            ConnectToFolder();
            Logger.TraceEvent(System.Diagnostics.TraceEventType.Resume, 0, "" + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss:FFFFFFF") + "\t Connected to folder.");
            TryLogin();
            // The ribbon is refreshed whatever the login result, so a failed or skipped login
            // still gives the logged-out layout and a filled template menu.
            RefreshRibbonControls();
            Logger.TraceEvent(System.Diagnostics.TraceEventType.Resume, 0, "" + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss:FFFFFFF") + "\t  Saved data was loaded.");
        }
        /// <summary>
        /// Ассоциация папок с системными
        /// </summary>
        private void AssociateFolder()
        {
            // Looks for a "Mobile" folder beside the Inbox, at the top of the default store. If it
            // is not found, every _root, _sms and _mms field stays null.
            NameSpace ns = OutlookApp.GetNamespace("MAPI");
            // The Inbox's parent is the store's root folder, so "Mobile" is searched for among the
            // top-level folders of the default store.
            var inboxFolder = ns.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
            var allFolders = inboxFolder.Parent as MAPIFolder;
            // Only the direct children of the root are searched. A Mobile folder nested deeper is
            // not found.
            var folders = allFolders.Folders;
            // Outlook collections are 1-based, so the loops run from 1 to Count inclusive.
            for (int i = 1; i <= folders.Count; i++)
            {
                var folder = folders[i];
                // An exact, case-sensitive match on the display name.
                if (folder.Name == "Mobile")
                {
                    _rootFolder = folder;
                    // The children of Mobile are matched by name, and folders other than "SMS" and
                    // "MMS" are ignored.
                    for (int ii = 1; ii <= _rootFolder.Folders.Count; ii++)
                    {
                        switch (_rootFolder.Folders[ii].Name)
                        {
                            case "SMS":
                                {
                                    // If "SMS" appears more than once under Mobile, the last one
                                    // found wins, because each match overwrites the field.
                                    _smsRootFolder = _rootFolder.Folders[ii];
                                    for (int n = 1; n <= _smsRootFolder.Folders.Count; n++)
                                    {
                                        switch (_smsRootFolder.Folders[n].Name)
                                        {
                                            // Fields are matched by display name, so each MAPI
                                            // field gets the folder with that exact name. Names
                                            // are case-sensitive here, and a renamed folder leaves
                                            // its field null.
                                            case "SMS Inbox":
                                                {
                                                    _smsInboxFolder = _smsRootFolder.Folders[n];
                                                    break;
                                                }
                                            case "SMS Drafts":
                                                {
                                                    _smsDraftFolder = _smsRootFolder.Folders[n];
                                                    break;

                                                }
                                            case "SMS Sent":
                                                {
                                                    _smsSentFolder = _smsRootFolder.Folders[n];
                                                    break;
                                                }
                                            case "SMS Outbox":
                                                {
                                                    _smsOutboxFolder = _smsRootFolder.Folders[n];
                                                    break;
                                                }
                                        }
                                    }
                                    // This break leaves only the switch. The ii loop goes on, so
                                    // MMS is still found after SMS.
                                    break;
                                }
                            case "MMS":
                                {
                                    // Same lookup as the SMS branch, using the MMS names.
                                    _mmsRootFolder = _rootFolder.Folders[ii];

                                    for (int n = 1; n <= _mmsRootFolder.Folders.Count; n++)
                                    {
                                        switch (_mmsRootFolder.Folders[n].Name)
                                        {
                                            case "MMS Inbox":
                                                {
                                                    _mmsInboxFolder = _mmsRootFolder.Folders[n];
                                                    break;
                                                }
                                            case "MMS Drafts":
                                                {
                                                    _mmsDraftFolder = _mmsRootFolder.Folders[n];
                                                    break;

                                                }
                                            case "MMS Sent":
                                                {
                                                    _mmsSentFolder = _mmsRootFolder.Folders[n];
                                                    break;
                                                }
                                            case "MMS Outbox":
                                                {
                                                    _mmsOutboxFolder = _mmsRootFolder.Folders[n];
                                                    break;
                                                }
                                        }
                                    }


                                    // Leaves the MMS case of the switch, not the loop.
                                    break;

                                }
                        }
                    }
                    // Stops at the first "Mobile" folder, so any later folder with the same name
                    // is ignored.
                    break;
                }
            }

            // Releases only the intermediate COM objects. The matched folders stay referenced in
            // the public fields for the add-in's lifetime.
            Marshal.ReleaseComObject(folders);
            Marshal.ReleaseComObject(allFolders);
            Marshal.ReleaseComObject(inboxFolder);
            Marshal.ReleaseComObject(ns);
            // This entry is logged even when no Mobile folder was found, so it does not show that
            // the fields were set.
            Logger.TraceEvent(System.Diagnostics.TraceEventType.Resume, 1, "Folders Associating was successfully.");
        }
        /// <summary>
        /// Подключение к событиям папки черновиков
        /// </summary>
        private void ConnectToFolder()
        {
            // Item events are hooked on the default Drafts folder, where new SMS and MMS items are
            // created.
            ADXOlDefaultFolders defFolder = ADXOlDefaultFolders.olFolderDrafts;
            // Drafts is hooked through a default-folder identifier and does not depend on the
            // Mobile tree.
            outItemsEventsObj.ConnectTo(defFolder, true);
        }
        /// <summary>
        /// Логин пользователя
        /// </summary>
        private void ResetAccount()
        {
            // One button toggles the login state. Logged out, it opens the login dialog. Logged
            // in, it logs out and turns off automatic login so the next start does not sign in
            // again.
            if (!AccountManager.Current.IsLogin)
                ShowAccountSettings();
            else
            {
                AccountManager.LogOut();
                UserSettings.Instance.KeepMeLogin = false;
            }
            // Refreshes after either branch. After the login dialog closes, this shows whatever
            // login state the dialog left.
            RefreshRibbonControls();
        }
        /// <summary>
        /// методод обновления состояния и видимости
        /// компонентов
        /// </summary>
        private void RefreshRibbonControls()
        {
            // Every login-dependent control is set from the single IsLogin value, so the user
            // fields and originator list are never half enabled.
            ribbtnSave.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            // Everything below reads AccountManager.Current, so that value must not be null when
            // this runs.
            riblCustomerID.Enabled = AccountManager.Current.IsLogin;
            riblUserName.Enabled = AccountManager.Current.IsLogin;
            riblCustomerIDTitle.Enabled = AccountManager.Current.IsLogin;
            riblUserNameTitle.Enabled = AccountManager.Current.IsLogin;
            ribdropOriginators.Enabled = AccountManager.Current.IsLogin;
            // The New MMS button needs both the global MMS switch and the user's MMSEnable
            // setting.
            ribbtnNewMMS.Visible = GlobalSettings.Instance.MMS && UserSettings.Instance.MMSEnable;
            
            // The balance boxes follow the same login flag.
            RefreshBalanceControl(AccountManager.Current.IsLogin);
            if (AccountManager.Current.IsLogin)
            {
                ribbtnLogIN.Caption = LocalizationManager.Sentences.LogoutButton;
                // CustomerID is shown as its ToString text.
                riblCustomerID.Caption = AccountManager.Current.CustomerID.ToString();
                // Index 3 in imageListBig is Log-out-2.png, and the index 2 used after logout is
                // login.png.
                ribbtnLogIN.Image = 3;
                riblUserName.Caption = AccountManager.Current.UserName;
                var originators = Converter.FromOriginatorsToRibbonItem(AccountManager.Current.Originators);
                // The originator list is replaced only when the converter returns a list. A null
                // keeps the previous items. The selected index comes from the account, so it must
                // stay within the new list.
                if (originators != null)
                {
                    ribdropOriginators.Items.Clear();
                    foreach (var originator in originators)
                        ribdropOriginators.Items.Add(originator);
                    ribdropOriginators.SelectedItemIndex = AccountManager.Current.SelectedOriginatorsIndex;
                }
            }
            else
            {
                // The logged-out state gets the Login caption and the login.png image.
                ribbtnLogIN.Caption = LocalizationManager.Sentences.LoginButton;
                ribbtnLogIN.Image = 2;
                // The captions are set to empty text, so the labels stay in place but show
                // nothing.
                riblCustomerID.Caption = string.Empty;
                riblUserName.Caption = string.Empty;
                // On logout the originator list is emptied so no stale sender can be chosen.
                ribdropOriginators.Items.Clear();
            }
            // The template menu is rebuilt on every refresh so it matches TemplateManager.
            RefreshTemplateRibbonMenu();
        }



        /// <summary>
        /// Открытие настроек учетной записи
        /// </summary>
        private void ShowAccountSettings()
        {
            // Modal. The ribbon is refreshed by the caller after it closes, whatever the result.
            LoginForm accountSettings = new LoginForm(LocalizationManager);
            // The dialog result is not checked. Callers read the login state from AccountManager
            // after the dialog closes.
            accountSettings.ShowDialog();
        }

        /// <summary>
        /// New SMS
        /// </summary>
        private void ribbtnNewSMS_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                Logger.TraceInformation("Creating new SMS..");
                // The default Drafts folder is looked up through the MAPI namespace each time the
                // button is used.
                var ns = OutlookApp.GetNamespace("MAPI");
                // Items are created in Drafts, whose folder events were hooked at startup.
                Microsoft.Office.Interop.Outlook.MAPIFolder draftsFolder = ns.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderDrafts);
                if (draftsFolder != null)
                    Logger.TraceInformation(draftsFolder.Name);
                // This message class selects the SMSCompose form region registered in
                // InitializeComponent. If Add does not give a MobileItem, the next line throws
                // into the catch.
                var item = draftsFolder.Items.Add("IPM.Note.Mobile.SMS") as MobileItem;
                Logger.TraceInformation("Display new SMS");
                // The default subject comes from the localized sentences.
                item.Subject = LocalizationManager.Sentences.NewSMSTitle;

                // Display opens an inspector. That raises NewInspector, which connects the
                // item-event sink to the new item.
                item.Display();

            }
            catch (System.Exception ex)
            {
                // Each failure here is logged with its stack trace, but the user sees the same
                // Error_OutlookUnregiser sentence whatever the cause.
                Logger.TraceEvent(System.Diagnostics.TraceEventType.Critical, 0, ex.Message + System.Environment.NewLine + ex.StackTrace);
                ErrorMessageBox.Show(LocalizationManager.Sentences.Error_OutlookUnregiser, false);
            }
        }
        /// <summary>
        /// назажатие кнопки login
        /// </summary>
        private void ribbtnLogIN_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            // Toggles the login state through ResetAccount.
            ResetAccount();

        }
        /// <summary>
        /// login вызов окна login
        /// </summary>
        private void riblauncherLogin_OnAction(object sender, IRibbonControl control, bool pressed)
        {
            // The dialog launcher opens the login dialog in either state and does not call LogOut,
            // unlike the Login button.
            ShowAccountSettings();
            // Refreshes after the modal dialog closes.
            RefreshRibbonControls();

        }
        /// <summary>
        /// originator  выбор и set
        /// </summary>
        private void ribdropOriginators_OnAction(object sender, IRibbonControl Control, string selectedId, int selectedIndex)
        {
            // The ribbon index is stored as-is, so list order must match the account's originator
            // order.
            AccountManager.Current.SelectedOriginatorsIndex = selectedIndex;
        }
        /// <summary>
        /// нажатие кнопки about
        /// </summary>
        private void ribbtnAbout_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            // Show is modeless, so Outlook stays usable while the box is open.
            AboutBox about = new AboutBox();
            about.Show();
        }


        /// <summary>
        ///  Activate RibbonTabs in Explorer
        /// </summary>
        private void adxOutlookEvents_ExplorerFolderSwitch(object sender, object explorer)
        {
            // Runs on every folder switch in an explorer.
            Microsoft.Office.Interop.Outlook._Explorer currentExplorer = explorer as Microsoft.Office.Interop.Outlook._Explorer;
            // The tab is activated only when the navigation pane shows the "Solutions" module,
            // which holds the Mobile folders.
            if (currentExplorer.NavigationPane.CurrentModule.Name == "Solutions")
                RibbonMain.Activate();
        }
        /// <summary>
        /// Копирование Recievera Click
        /// </summary>
        private void ribbtnNotifyByCopyMail_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            // Notify and Copy act as a radio pair. Pressing one releases the other and Notify
            // others. Releasing a button changes nothing else.
            if (pressed)
            {
                this.ribbtnNotifyNowMail.Pressed = false;
                this.ribbtnNotifyOthersMail.Pressed = false;
            }
        }
        /// <summary>
        /// Оповещение получателя
        /// </summary>
        private void ribbtnNotifyNowMail_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (pressed)
            {
                this.ribbtnNotifyByCopyMail.Pressed = false;
                this.ribbtnNotifyOthersMail.Pressed = false;
            }
        }
        /// <summary>
        /// Уведомление других
        /// </summary>
        private void ribbtnNotifyOthersMail_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            // Notify others always releases Notify, even when it is being unpressed.
            this.ribbtnNotifyNowMail.Pressed = false;

            // The form opens only on a press. Releasing Notify others only clears Notify.
            if (pressed)
            {
                // The source is the item in the active inspector. This group is shown on the
                // mail-read ribbon.
                object co = OutlookApp.ActiveInspector().CurrentItem;

                // The wrapper is disposed only after the form closes, because ShowDialog blocks
                // inside the using block.
                using (OutlookMessageItemWrapper o = OutlookMessageItemFactory.GetMailItem(co))
                {
                    if (o != null)
                    {
                        System.Nullable<System.DateTime> datetime = null;
                        
                        // A deferral is used only when the Deferred button is pressed and its text
                        // parses. Unparsable text falls back to null, which means send now.
                        if (ribbtnDeferredDate.Pressed)
                        {
                            DateTime parsed;
                            // Parsed with the current culture. The text is either the "yyyy.MM.dd
                            // HH:mm" form written by ribbtnDeferredDate_OnClick or whatever the
                            // user typed into the edit box.
                            if (DateTime.TryParse(ribtbDeferredDate.Text, out parsed))
                                datetime = parsed;
                        }
                        // The deferral is used once. It is cleared before the form opens, so the
                        // next notification starts without one.
                        ribbtnDeferredDate.Pressed = false;
                        ribtbDeferredDate.Text = string.Empty;
                        // Copy being pressed turns the reminder into an e-mail copy notification.
                        // Otherwise the type is None.
                        NotificationType type = NotificationType.None;
                        // Pressing Copy and then Notify others leaves Copy pressed, because Notify
                        // others clears only Notify. That path gives EmailCopy here.
                        if (ribbtnNotifyByCopyMail.Pressed)
                            type = NotificationType.EmailCopy;

                        // The deferral goes in the third argument and the fourth is null. This is
                        // the reverse of the call in ribbtnSheduleReminder_OnClick.
                        OutlookMM.Forms.ScheduleReminderForm form = new OutlookMM.Forms.ScheduleReminderForm(o, this.LocalizationManager, datetime, null, type);
                        form.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Create deferred sms
        /// </summary>
        private void ribbtnDeferredDate_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            // Deferred cannot be toggled while Notify others is pressed. The click is reverted
            // instead.
            if (!this.ribbtnNotifyOthersMail.Pressed)
            {
                if (pressed)
                {
                    // The picker starts from the text already in the box, which may be empty.
                    OutlookMM.Forms.DeferredDateTimeForm datetimeForm = new OutlookMM.Forms.DeferredDateTimeForm(LocalizationManager, ribtbDeferredDate.Text);
                    // Written as "yyyy.MM.dd  HH:mm", which DateTime.TryParse reads back above.
                    // For example, 2 March 2024 at 14:05 becomes "2024.03.02  14:05".
                    ribtbDeferredDate.Text = datetimeForm.Show().ToString("yyyy.MM.dd  HH:mm");
                }
                else
                    ribtbDeferredDate.Text = string.Empty;
            }
            else
                ribbtnDeferredDate.Pressed = false;
        }

        /// <summary>
        /// оповещение o встрече
        /// </summary>
        private void ribbtnNotifyNowMeeting_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            // With isMail false, SendShadowSMS takes the appointment from the active inspector and
            // addresses the SMS to the appointment's recipients.
            this.SendShadowSMS(NotificationType.MeetingRequest, isMail: false);
        }


        /// <summary>
        /// отправка уведомлений оповещения
        /// </summary>
        public void SendShadowSMS(NotificationType type, Microsoft.Office.Interop.Outlook.MailItem mail = null, bool isMail = true, System.Nullable<System.DateTime> deferred = null)
        {
            Microsoft.Office.Interop.Outlook.AppointmentItem Appointment = null;
            // The active inspector supplies the item when the caller passes none. With no
            // inspector open, a mail passed in is still used, but an appointment request does
            // nothing.
            Microsoft.Office.Interop.Outlook.Inspector activeInspector = OutlookApp.ActiveInspector();
            // Records whether the caller supplied the mail before the inspector fallback can fill
            // it in.
            bool predefinedMail = mail != null;
            if (activeInspector != null)
            {
                if (isMail)
                {
                    if (mail == null)
                        mail = (Microsoft.Office.Interop.Outlook.MailItem)activeInspector.CurrentItem;
                }
                if (!isMail)
                    Appointment = (Microsoft.Office.Interop.Outlook.AppointmentItem)activeInspector.CurrentItem;
            }

            // Nothing happens when no item of the requested kind is available, for example when no
            // inspector is open for an appointment.
            if ((mail != null && isMail) || (Appointment != null && !isMail))
            {
                try
                {
                    // Opens a fresh Redemption session on Outlook's MAPI session, as
                    // MoveMessageToSent does.
                    Redemption.RDOSession mapiSession = new Redemption.RDOSessionClass();
                    mapiSession.MAPIOBJECT = OutlookMM.Helpers.Utils.OLLateBoundPropertyGetHelper(OutlookApp.Session, "MAPIOBJECT");
                    // The SMS outbox field must have been set by AssociateFolder.
                    Redemption.RDOFolder outboxFolder = (Redemption.RDOFolder)mapiSession.GetRDOObjectFromOutlookObject(_smsOutboxFolder);


                    // Created through Redemption directly in the SMS outbox, the folder
                    // MoveMessageToSent later searches.
                    Redemption.RDOMail Item = ((Redemption.IRDOItems)outboxFolder.Items).Add("IPM.Note.Mobile.SMS");
                    // How recipients are chosen: an incoming-mail alert passes its mail, so the
                    // SMS goes to NotificationManager.DefaultPhoneNumber. A mail taken from the
                    // inspector gives that mail's recipients, and an appointment gives the
                    // appointment's recipients.
                    if (!predefinedMail)
                    {
                        if (isMail)
                        {
                            foreach (Microsoft.Office.Interop.Outlook.Recipient recipient in mail.Recipients)
                            {
                                ((Redemption.IRDOMail)Item).Recipients.Add(recipient);
                            }
                        }
                    }
                    else
                    {
                        ((Redemption.IRDOMail)Item).Recipients.Add(this.NotificationManager.DefaultPhoneNumber);
                    }
                    if (!isMail)
                    {
                        foreach (Microsoft.Office.Interop.Outlook.Recipient recipient in Appointment.Recipients)
                        {
                            ((Redemption.IRDOMail)Item).Recipients.Add(recipient);
                        }
                    }

                    // Find returns null when no notification of this type is configured. The
                    // resulting exception lands in the general catch and its message is shown.
                    string text = this.NotificationManager.Notifications.Find(n => n.Type == type).Text;
                    // o is the source handed to the macro wrapper, either the mail or the
                    // appointment.
                    object o = null;
                    if (isMail)
                        o = mail;
                    if (!isMail)
                        o = Appointment;

                    string body;
                    using (OutlookMessageItemWrapper wrapper = OutlookMessageItemFactory.GetMailItem(o))
                    {
                        // Macros in the notification text are filled from the source mail or
                        // appointment.
                        body = MacrosManager.ProcessItem(text, wrapper);
                    }

                    ((Redemption.IRDOMail)Item).SenderName = AccountManager.Current.UserName;
                    ((Redemption.IRDOMail)Item).Save();

                    // Reopened through Outlook by EntryID so the custom properties can be
                    // attached, the same as in MoveMessageToSent.
                    MobileItem createdItem = OutlookApp.Session.GetItemFromID(((Redemption.IRDOMail)Item).EntryID, System.Type.Missing) as MobileItem;

                    // The SMS property set is added first, so the indexers below can reach "id",
                    // "Deferred at", "Deferred" and "is reminder".
                    CustomProperties.AddCustomPropertiesToSMSItem(createdItem);
                    // A fresh GUID becomes the "id" that MoveMessageToSent matches when the send
                    // completes.
                    createdItem.UserProperties["id"].Value = Guid.NewGuid().ToString();
                    // Without a deferral, "Deferred at" holds the current time and "Deferred" is
                    // false.
                    createdItem.UserProperties["Deferred at"].Value = (deferred == null ? DateTime.Now : deferred.Value);
                    // For example, a chosen deferral time stores that time and true, and null
                    // stores the current time and false.
                    createdItem.UserProperties["Deferred"].Value = deferred != null;

                    // Marks the item as a reminder, which gives the success box after it moves to
                    // Sent.
                    createdItem.UserProperties["is reminder"].Value = true;

                    // The body is written through the Outlook item after the Redemption Save, and
                    // the next call saves it.
                    createdItem.Body = body;
                    createdItem.Save();

                    // The login check comes after the item is saved, so an item created while
                    // logged out stays in the outbox unsent.
                    if (!AccountManager.Current.IsLogin)
                        throw new NonLoginException();

                    // SMSMapper fills the SMS object from the saved Outlook item before the
                    // originator is set.
                    SMS sms = new SMS();
                    SMSMapper smsMapper = new SMSMapper();
                    smsMapper.MapOutlookMobileItem(createdItem, sms);
                    // The originator is taken from the current account at send time, not from the
                    // source item.
                    sms.Originator = AccountManager.Current.CurrentOriginator;
                    ((OutlookMM.AddinModule)ADXAddinModule.CurrentInstance).SendingManager.SendMessage(sms);
                }
                catch (OutlookMM.Errors.NonLoginException)
                {
                    // Catch order matters here. The two known exceptions get localized text, and
                    // everything else falls to the general catch.
                    ErrorMessageBox.Show(LocalizationManager.Sentences.Error_NonLoginSending, false);
                }
                catch (OutlookMM.Errors.MessageEmptyException)
                {
                    ErrorMessageBox.Show(LocalizationManager.Sentences.Error_MessageEmpty, false);
                }
                catch (System.Exception ex)
                {
                    // Any other failure inside the try shows its raw message. By then the outbox
                    // item may already be saved.
                    ErrorMessageBox.Show(ex.Message, false);
                }
            }
        }

        /// <summary>
        /// Вызов окна MAanageTemplate
        /// </summary>
        private void riblaunchManageTemplates_OnAction(object sender, IRibbonControl control, bool pressed)
        {
            ShowManageTemplatesForm();
        }
        /// <summary>
        /// вызоыв окна ManageTemplates
        /// </summary>
        private void ribbtnManageTemplates_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            ShowManageTemplatesForm();
        }
        /// <summary>
        /// Shared by the template launcher and the Manage Templates buttons below.
        /// </summary>
        private void ShowManageTemplatesForm()
        {
            Logger.TraceInformation("Open ManageTemplates form");
            OutlookMM.Forms.ManageTemplates manageTemplatesForm = new OutlookMM.Forms.ManageTemplates(LocalizationManager);
            manageTemplatesForm.ShowDialog();
            // The menu is rebuilt after the modal form closes, so changes made there appear in the
            // drop-down.
            RefreshTemplateRibbonMenu();
        }

        private void RefreshTemplateRibbonMenu()
        {
            // Item 0 is always the "insert new template" entry. Saved templates follow from index
            // 1.
            this.ribddTemplates.Items.Clear();
            // A new ADXRibbonItem is made on each rebuild, so its caption follows the current
            // language.
            AddinExpress.MSO.ADXRibbonItem insertNewTemplateItem = new ADXRibbonItem();
            insertNewTemplateItem.Caption = LocalizationManager.Sentences.TemplatesInsertNewTemplateItem;
            this.ribddTemplates.Items.Add(insertNewTemplateItem);
            // Templates are appended in the order TemplateManager holds them.
            foreach (var template in Converter.FromTemplatesToRibbonItem(this.TemplateManager.Templates))
                this.ribddTemplates.Items.Add(template);
            // The selection is reset to the insert-new entry after each rebuild.
            this.ribddTemplates.SelectedItemIndex = 0;
        }

        private void manageButton_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            ShowManageTemplatesForm();
        }
        /// <summary>
        /// вспомогательный метод вызова окна ManageTemplates
        /// </summary>
        private void ribbtnShowManageTemplates_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            ShowManageTemplatesForm();
        }
        /// <summary>
        ///  метод сохранения созданного шаблона
        /// </summary>
        private void ribbtnSaveAsTemplate_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            Logger.TraceInformation("SMS will save as template");
            // Reads the body of the compose item in the active inspector. This button is on the
            // text compose ribbon.
            string text = (OutlookApp.ActiveInspector().CurrentItem as Microsoft.Office.Interop.Outlook.MobileItem).Body;
                
                
            // Bodies that are null, empty or only whitespace are not saved as templates.
            if (text != null && !string.IsNullOrEmpty(text.Trim()))
            {
                // The body is stored untrimmed. Trimming is used only for the empty check.
                TemplateManager.AddTemplate(text);
                RefreshTemplateRibbonMenu();
            }

        }

        /// <summary>
        /// открытие диалогового окна настроек Notification 
        /// </summary>
        private void ribbtnNotificationSettings_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            Logger.TraceInformation("Notification configurations menu has been opened");
            OutlookMM.Forms.NotificationConfiguration notificationConfiguration = new OutlookMM.Forms.NotificationConfiguration(LocalizationManager);
            notificationConfiguration.ShowDialog();
        }

        /// <summary>
        /// Создание SMS События Reminder
        /// </summary>
        private void ribbtnSheduleReminder_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            // Assumes an inspector is open. The ribbon group is shown only on appointment ribbons.
            object co = OutlookApp.ActiveInspector().CurrentItem;

            System.Nullable<System.DateTime> datetime = null;
            // For appointments the meeting start is passed as the reminder time, and the deferral
            // argument is null.
            if (co is Microsoft.Office.Interop.Outlook.AppointmentItem)
                datetime = (co as Microsoft.Office.Interop.Outlook.AppointmentItem).Start;
            // For an item that is not an appointment, datetime stays null and the form gets no
            // reminder time.
            using (OutlookMessageItemWrapper o = OutlookMessageItemFactory.GetMailItem(co))
            {
                if (o != null)
                {
                    OutlookMM.Forms.ScheduleReminderForm form = new OutlookMM.Forms.ScheduleReminderForm(o, this.LocalizationManager, null, datetime, NotificationType.None);
                    form.ShowDialog();
                }
            }
            // The current item is released after the form closes, because it was only borrowed
            // from the inspector.
            if (co != null)
                Marshal.ReleaseComObject(co);
        }

        /// <summary>
        /// открытие нового инспектора
        /// </summary>
        private void adxOutlookEvents_NewInspector(object sender, object inspector, string folderName)
        {
            // Both inspector handlers update the meeting buttons first and then move the
            // item-event sink to the inspector's item.
            RefreshAppointmentControls(inspector);
            ConnectToActiveItem(inspector);
        }
        /// <summary>
        /// инспектор в состлянии актив
        /// </summary>
        private void adxOutlookEvents_InspectorActivate(object sender, object inspector, string folderName)
        {
            RefreshAppointmentControls(inspector);
            ConnectToActiveItem(inspector);
        }

        private void RefreshAppointmentControls(object inspector)
        {
            Microsoft.Office.Interop.Outlook.Inspector activeInspector = inspector as Microsoft.Office.Interop.Outlook.Inspector;

            // When the factory cannot wrap the item, it gives null and the buttons stay as they
            // are.
            using (OutlookMessageItemWrapper o = OutlookMessageItemFactory.GetMailItem(activeInspector.CurrentItem))
            {
                if (o != null)
                {
                    // Any status other than olNonMeeting counts as a meeting. It shows Notify by
                    // SMS and shrinks Schedule Reminder to Regular size to make room.
                    bool isMeeting = o.MeetingStatus != Microsoft.Office.Interop.Outlook.OlMeetingStatus.olNonMeeting;
                    // Example: a meeting, whose status is not olNonMeeting, gets Regular size and
                    // a visible Notify by SMS. A plain appointment gets Large size and a hidden
                    // Notify by SMS.
                    this.ribbtnSheduleReminder.Size = (isMeeting ? AddinExpress.MSO.ADXRibbonXControlSize.Regular : AddinExpress.MSO.ADXRibbonXControlSize.Large);
                    this.ribbtnNotifyNowMeeting.Visible = isMeeting;
                }
            }
        }

        /// <summary>
        /// создание новой MMS
        /// </summary>
        private void ribbtnNewMMS_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            // Same as New SMS, but the folder and item COM references are released in finally,
            // even after Display or a failure.
            Microsoft.Office.Interop.Outlook.MAPIFolder draftsFolder = null;
            Microsoft.Office.Interop.Outlook.MobileItem item = null;
            try
            {
                Logger.TraceInformation("Creating new MMS...");
                var ns = OutlookApp.GetNamespace("MAPI");
                draftsFolder = ns.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderDrafts);
                // IPM.Note.Mobile.MMS matches the MMSComposeForm region registered in
                // InitializeComponent.
                item = draftsFolder.Items.Add("IPM.Note.Mobile.MMS") as MobileItem;
                Logger.TraceInformation("Display new MMS");
                item.Subject = LocalizationManager.Sentences.NewMMSTitle;
                item.Display();
            }
            catch (System.Exception ex)
            {
                Logger.TraceEvent(System.Diagnostics.TraceEventType.Critical, 0, ex.Message + System.Environment.NewLine + ex.StackTrace);
                ErrorMessageBox.Show(LocalizationManager.Sentences.Error_OutlookUnregiser, false);
            }
            finally
            {
                if (draftsFolder != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(draftsFolder);
                if (item != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(item);
            }
        }

        /// <summary>
        /// обновление компонентов баланс концы
        /// </summary>
        private void RefreshBalanceControl(bool isLogin)
        {
            // Visibility rules: OneBalance shows only Total. Otherwise SMS is shown, and MMS only
            // when MMS is enabled both globally and for the user. Everything is hidden when logged
            // out.
            this.ribboxBalanceMMS.Visible = (isLogin && !GlobalSettings.Instance.OneBalance && GlobalSettings.Instance.MMS && UserSettings.Instance.MMSEnable);
            // Example: logged in, with OneBalance false, MMS on globally and MMSEnable off, only
            // the SMS box shows. With OneBalance true, only Total shows.
            this.ribboxBalanceSMS.Visible = (isLogin && !GlobalSettings.Instance.OneBalance);
            this.ribboxBalanceTotal.Visible = isLogin && GlobalSettings.Instance.OneBalance;
            // A missing balance shows as empty text instead of a stale value.
            this.riblMMSBalance.Caption = this.ServiceClient.MMSBalance ?? "";
            this.riblSMSBalance.Caption = this.ServiceClient.SMSBalance ?? "";
            this.riblBalanceTotal.Caption = this.ServiceClient.TotalBalance ?? "";
            // Postpaid accounts never see the balance group, whatever the login state.
            this.ribgrpBalance.Visible = this.ServiceClient.IsPostpaid ? false : isLogin;

        }
        /// <summary>
        /// Завершение работы аддина
        /// </summary>
        private void adxOutlookEvents_Quit(object sender, EventArgs e)
        {
            // Only logs the stop. The timestamp here uses the default DateTime text, not the
            // custom format used elsewhere.
            Logger.TraceEvent(System.Diagnostics.TraceEventType.Stop, 0, DateTime.Now + "\t OutlookMM stoped");
        }
        /// <summary>
        /// общие настройки
        /// </summary>
        private void ribbtnGeneralSettings_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            GeneralSettingsForm generalSettingsForm = new GeneralSettingsForm();
            generalSettingsForm.ShowDialog();
        }
        /// <summary>
        /// применение иконки
        /// </summary>
        private void ApplyBranding()
        {
            // The About icon gets its own 32x32, 32-bit list, so branding replaces it without
            // touching imageListBig indexes.
            ImageList imgList = new ImageList();
            // 32-bit depth keeps the icon's alpha channel.
            imgList.ColorDepth = ColorDepth.Depth32Bit;
            imgList.ImageSize = new System.Drawing.Size(32, 32);
            imgList.Images.Add(BrandingManager.GetIcon());
            this.ribbtnAbout.ImageList = imgList;
            // Index 0 is the only image in the new list.
            this.ribbtnAbout.Image = 0;

        }
        /// <summary>
        /// применения локализации
        /// </summary>
        private void ApplyLocalizationToRibbon()
        {
            // Each caption is read again from LocalizationManager.Sentences. A control left out of
            // this list keeps its design-time English caption.
            ribgrpAbout.Caption = LocalizationManager.Sentences.AboutGroup;
            ribgrpActions.Caption = LocalizationManager.Sentences.ActionsGroup;
            ribbtnSave.Caption = LocalizationManager.Sentences.ButtonSave;
            ribbtnDelete.Caption = LocalizationManager.Sentences.DeleteButton;
            ribgrpNewItem.Caption = LocalizationManager.Sentences.NewGroup;
            ribbtnNewSMS.Caption = LocalizationManager.Sentences.NewSMSButton;
            ribbtnNewMMS.Caption = LocalizationManager.Sentences.NewMMSButton;
            ribgrSettings.Caption = LocalizationManager.Sentences.SettingsGroup;
            ribbtnNotificationSettings.Caption = LocalizationManager.Sentences.SettingsNotificationsButton;
            ribbtnGeneralSettings.Caption = LocalizationManager.Sentences.SettingsGeneralButton;
            ribgrpBalance.Caption = LocalizationManager.Sentences.BalanceGroup;
            riblBalanceTotalTitle.Caption = LocalizationManager.Sentences.BalanceTotal;
            // Each title label has a right-hand twin with the same caption, and the visibility
            // settings below pick one of the pair.
            riblBalanceTotalTitleRight.Caption = LocalizationManager.Sentences.BalanceTotal;
            riblMMSBalanceTitle.Caption = LocalizationManager.Sentences.BalanceMMS;
            riblMMSBalanceTitleRight.Caption = LocalizationManager.Sentences.BalanceMMS;
            riblSMSBalanceTitle.Caption = LocalizationManager.Sentences.BalanceSMS;
            riblSMSBalanceTitleRight.Caption = LocalizationManager.Sentences.BalanceSMS;
            ribgrUser.Caption = LocalizationManager.Sentences.UserInformationGroup;
            riblCustomerIDTitle.Caption = LocalizationManager.Sentences.CustomerIDLabel;
            riblCustomerIDTitleRight.Caption = LocalizationManager.Sentences.CustomerIDLabel;
            riblUserNameTitle.Caption = LocalizationManager.Sentences.UserNameLabel;
            riblUserNameTitleRight.Caption = LocalizationManager.Sentences.UserNameLabel;
            ribdropOriginators.Caption = LocalizationManager.Sentences.OriginatorLabel;
            riblOriginatorRight.Caption = LocalizationManager.Sentences.OriginatorLabel;
            // The login caption depends on the current state, because a language change can happen
            // while logged in.
            ribbtnLogIN.Caption = (AccountManager.Current.IsLogin) ? LocalizationManager.Sentences.LogoutButton : LocalizationManager.Sentences.LoginButton;
            RibbonMain.Caption = this.LocalizationManager.Sentences.RibbonTabName;

            ribbtnNotifyByCopyMail.Caption = this.LocalizationManager.Sentences.NotifyRecieverCopyButton;
            ribbtnNotifyNowMail.Caption = this.LocalizationManager.Sentences.NotifyRecieverButton;
            ribbtnNotifyOthersMail.Caption = this.LocalizationManager.Sentences.NotifyRecieverNotifyOthersButton;
            ribgrpNotifyReciever.Caption = this.LocalizationManager.Sentences.NotifyRecieverGroup;
            ribbtnDeferredDate.Caption = this.LocalizationManager.Sentences.DeferredLabel;
            ribgrpReminder.Caption = this.LocalizationManager.Sentences.SMSReminderGroup;
            ribbtnSheduleReminder.Caption = this.LocalizationManager.Sentences.SMSReminderScheduleReminderButton;
            ribbtnNotifyNowMeeting.Caption = this.LocalizationManager.Sentences.SMSReminderNotifyButton;
            ribgrpTemplate.Caption = this.LocalizationManager.Sentences.TemplatesGroup;
            ribbtnSaveAsTemplate.Caption = this.LocalizationManager.Sentences.TemplatesSaveAsButton;
            ribbtnManageTemplates.Caption = this.LocalizationManager.Sentences.TemplatesManageTemplates;
            ribbtnShowManageTemplates.Caption = this.LocalizationManager.Sentences.TemplatesManageTemplates;

            // Rebuilt so that the insert-new entry's caption follows the new language.
            this.RefreshTemplateRibbonMenu();
            // Right-to-left languages swap each left title label for its "Right" twin. Exactly one
            // of each pair is visible.
            bool isRTL = LocalizationManager.IsRTL;
            riblMMSBalanceTitle.Visible = !isRTL;
            riblMMSBalanceTitleRight.Visible = isRTL;
            riblSMSBalanceTitle.Visible = !isRTL;
            riblSMSBalanceTitleRight.Visible = isRTL;
            riblBalanceTotalTitle.Visible = !isRTL;
            riblBalanceTotalTitleRight.Visible = isRTL;

            // The originator drop-down hides its own caption instead of a separate left label.
            ribdropOriginators.ShowCaption = !isRTL;
            riblOriginatorRight.Visible = isRTL;

            riblCustomerIDTitle.Visible = !isRTL;
            riblCustomerIDTitleRight.Visible = isRTL;

            riblUserNameTitle.Visible = !isRTL;
            riblUserNameTitleRight.Visible = isRTL;
        }
        /// <summary>
        /// Пришло новое письмо
        /// </summary>
        private void adxOutlookEvents_NewMailEx(object sender, string entryIDCollection)
        {
            try
            {
                // The setting is checked when mail arrives, so turning it off stops later alerts.
                if (UserSettings.Instance.NotifyAboutIncoming)
                {
                    // A one-shot timer with period 0 fires once after 500 ms. The field keeps each
                    // pending timer, by its mails' entry IDs, from being collected before it fires.
                    lock (_timers)
                        _timers[entryIDCollection] = new System.Threading.Timer(new TimerCallback(SendSMSByIncomingMailWrap), entryIDCollection, 500, 0);
                }
            }
            catch (System.Exception ex)
            {
                // Failures are logged as two entries and are not rethrown.
                Logger.TraceInformation("Error: ");
                Logger.TraceEvent(System.Diagnostics.TraceEventType.Error, 1, ex.ToString());
            }
        }

        private void SendSMSByIncomingMailWrap(object entryIDCollection)
        {
            // The entry is removed before the work runs, so the table holds only timers that have
            // not yet fired.
            lock (_timers)
                _timers.Remove((string)entryIDCollection);
            Action<string> sendingAct = (s) => SendSMSByIncomingMail(s);
            // The timer callback runs on a pool thread. Invoke moves the Outlook work onto the
            // captured UI dispatcher and blocks until it finishes.
            this._dispatcher.Invoke(sendingAct, (string)entryIDCollection);
            
        }

        private void SendSMSByIncomingMail(string entryIDCollection)
        {
            // NewMailEx passes several entry IDs separated by commas. Each one is handled on its
            // own, so one failure is logged and the rest still go through.
            string[] mailsEIDs = entryIDCollection.Split(',');
            for (int i = 0; i < mailsEIDs.Length; i++)
            {
                string EID = mailsEIDs[i];
                try
                {
                    // Filter example: with Containt set to "invoice", the subject check is
                    // case-sensitive, so a subject "Invoice 7" fails unless Containt is empty. A
                    // From entry matches when it contains the whole sender address as a substring.
                    Microsoft.Office.Interop.Outlook.MailItem mail = OutlookApp.Session.GetItemFromID(EID, System.Type.Missing) as Microsoft.Office.Interop.Outlook.MailItem;

                    // Non-mail items such as meeting requests fail this cast and are skipped.
                    if (mail != null)
                    {
                        // All three filters must pass. An empty text filter or an empty From list
                        // matches everything, and importance must match the configured priority.
                        if (mail.Subject.Contains(this.NotificationManager.IncomingFilter.Containt) || this.NotificationManager.IncomingFilter.Containt == "")
                            if (Helpers.Converter.EqualsImportanse(mail.Importance, this.NotificationManager.IncomingFilter.Priority))
                                if (this.NotificationManager.IncomingFilter.From.Any(f => f.Contains(mail.SenderEmailAddress)) || this.NotificationManager.IncomingFilter.From.Count == 0)
                                {
                                    // The mail is passed in, so the alert goes to the default
                                    // phone number rather than to the mail's recipients.
                                    this.SendShadowSMS(NotificationType.EmailIncoming, mail);
                                }
                    }
                }
                catch (System.Exception ex)
                {
                    // A failure on one entry ID is logged and the loop moves on to the next.
                    Logger.TraceInformation("Error: ");
                    Logger.TraceEvent(System.Diagnostics.TraceEventType.Error, 1, ex.ToString());
                }
            }

        }


        /// <summary>
        /// Смена выделения в проводнике
        /// </summary>
        private void adxOutlookEvents_ExplorerSelectionChange(object sender, object explorer)
        {
            ConnectToSelectedItem(explorer);
        }

        private void ConnectToSelectedItem(object explorer)
        {
            // An argument that is not an Explorer gives null and nothing happens.
            Microsoft.Office.Interop.Outlook.Explorer currentExplorer = explorer as Microsoft.Office.Interop.Outlook.Explorer;
            if (currentExplorer != null)
            {

                Microsoft.Office.Interop.Outlook.Selection selectedItems = null;
                // Reading Selection can throw. In that case the handler skips the selection.
                try
                {
                    selectedItems = currentExplorer.Selection;
                }
                catch
                {
                    //ignore (bug in outlook object model, InvalidCastException when drag & drop an image into the explorer)
                }

                if (selectedItems != null)
                {
                    // Only a single selected SMS, MMS or mail item is connected. Other items are
                    // released at once. Multiple selections connect nothing.
                    if (selectedItems.Count == 1)
                    {
                        // Selection is 1-based, so index 1 is the single selected item.
                        object item = selectedItems[1];
                        if (item is Microsoft.Office.Interop.Outlook.MobileItem || item is Microsoft.Office.Interop.Outlook.MailItem)
                        {
                            // Only one item is watched at a time. The previous connection is
                            // removed before the new one is made.
                            if (outItemEventsObj.IsConnected)
                                outItemEventsObj.RemoveConnection();

                            // The connected item is kept by the sink, so it is not released here.
                            this.outItemEventsObj.ConnectTo(item, true);
                        }
                        else
                            Marshal.ReleaseComObject(item);
                    }
                    // The Selection object itself is released after the single item has been
                    // handled.
                    Marshal.ReleaseComObject(selectedItems);
                }
            }
        }
        private void ConnectToActiveItem(object inspector)
        {
            // CurrentItem is read from the inspector passed in by the event, not from
            // ActiveInspector.
            object item = (inspector as Microsoft.Office.Interop.Outlook.Inspector).CurrentItem;
            // && binds before ||, so this reads (item != null && MobileItem) || MailItem. A null
            // item goes to the else branch.
            if (item != null && item is Microsoft.Office.Interop.Outlook.MobileItem || item is Microsoft.Office.Interop.Outlook.MailItem)
            {
                if (outItemEventsObj.IsConnected)
                    outItemEventsObj.RemoveConnection();

                // As in ConnectToSelectedItem, the sink holds the connected item, so it is not
                // released.
                this.outItemEventsObj.ConnectTo(item, true);
            }
            else
                Marshal.ReleaseComObject(item);
        }
    }
}
