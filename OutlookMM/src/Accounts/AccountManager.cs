using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using OutlookMM.Data;
using OutlookMM.Log;
using OutlookMM.ServiceClient;
using OutlookMM.Settings;

namespace OutlookMM.Accounts
{
    /// <summary>
    /// Logs the user in and out of the CYSAVAN service and keeps the current account.
    /// </summary>
    public class AccountManager
    {
        private readonly TraceSource Logger;
        private readonly IDataManager DataManager;
        private readonly IServiceClient ServiceClient;

        public AccountManager(IDataManager dataManager, IServiceClient serviceClient, ISettingsManager settingsManager)
        {
            DataManager = dataManager;
            ServiceClient = serviceClient;
            Logger = LogManager.GetLogger("AccountManager");
            Current = new Account();
        }

        public event AccountStatusChangedEventHandler Login;
        public event AccountStatusChangedEventHandler Logout;
        public event EventHandler<ExceptionEventArgs> LoginError;

        /// <summary>The account in use; not logged in until a login succeeds.</summary>
        public Account Current { get; private set; }

        public bool IsInLoginProcess { get; private set; }

        /// <summary>The account saved by "keep me logged in", or null.</summary>
        public Account GetAccount()
        {
            return DataManager.ReadSavedAccountFromDataSource();
        }

        /// <summary>
        /// Checks the credentials with the service off the calling thread, then loads the allowed
        /// originators and raises Login, or LoginError with what went wrong. The account is saved
        /// when the user keeps the login.
        /// </summary>
        public void LogIn(string userName, int customerId, string password)
        {
            IsInLoginProcess = true;
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    ServiceClient.LoadUser(customerId, userName, password);
                    var account = new Account { IsLogin = true, CustomerID = customerId, UserName = userName, Password = password };
                    List<string> originators = ServiceClient.GetAllowedOriginators() ?? new List<string>();
                    for (int i = 0; i < originators.Count; i++)
                        account.Originators.Add(new Originator { ID = i, Name = originators[i] });
                    Current = account;
                    if (UserSettings.Instance.KeepMeLogin)
                        DataManager.SaveAccountToDataSource(customerId.ToString(), userName, password);
                    Logger.TraceInformation("Logged in as {0} ({1})", userName, customerId);
                    if (Login != null)
                        Login(this, EventArgs.Empty);
                }
                catch (Exception e)
                {
                    Logger.TraceEvent(TraceEventType.Error, 0, e.ToString());
                    if (LoginError != null)
                        LoginError(this, new ExceptionEventArgs(e));
                }
                finally
                {
                    IsInLoginProcess = false;
                }
            });
        }

        /// <summary>
        /// Ends the session and forgets the saved account; Logout is raised only when a user was
        /// logged in.
        /// </summary>
        public void LogOut()
        {
            bool wasLogin = Current.IsLogin;
            Current = new Account();
            DataManager.LogOutCurrentAccountFromDataSource();
            if (wasLogin && Logout != null)
                Logout(this, EventArgs.Empty);
        }

        /// <summary>
        /// Changes the password at the service and keeps it in the account (and in the saved account
        /// when the login is kept).
        /// </summary>
        public bool ChangePassword(string newPassword)
        {
            if (!ServiceClient.ChangePassword(newPassword))
                return false;
            Current.Password = newPassword;
            if (UserSettings.Instance.KeepMeLogin)
                DataManager.SaveAccountToDataSource(Current.CustomerID.ToString(), Current.UserName, newPassword);
            return true;
        }
    }
}
