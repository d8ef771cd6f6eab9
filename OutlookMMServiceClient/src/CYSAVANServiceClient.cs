/*
 * Wraps the CYSAVAN MMService proxy as an IServiceClient. LoadUser must succeed first: it checks
 * the credentials with the service, keeps them as UserInfo, and copies the balances and limits
 * into the read-only properties. Each later call passes UserInfo and the shared ClientInfo. The
 * send methods build a CYSAVAN.SendData, throw on a processing error, refresh the balances through
 * LoadUser, and then throw if any recipient was rejected.
 */
namespace OutlookMM.ServiceClient
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using OutlookMM.ServiceClient.CYSAVAN;

	using System.Xml.Serialization;
    using Crypt;

    public class CYSAVANServiceClient : IServiceClient
    {
        /// <summary>
        /// Sent with every service call. Language reads and writes its field directly, so a change
        /// applies from the next call.
        /// </summary>
        private CYSAVAN.ClientInfo ClientInfo;
        /// <summary>
        /// Null until LoadUser succeeds. GetAllowedOriginators and both send methods test it before
        /// calling the service. It holds the plain password, which the sends copy into SenderUser.
        /// </summary>
        private CYSAVAN.UserInfo UserInfo;

        private CYSAVAN.MMService service;

        public CYSAVANServiceClient(string url, string lang)
        {
            ClientInfo = new OutlookMM.ServiceClient.CYSAVAN.ClientInfo()
            {
                EncryptsParameters = false,
                EnvironmentInfo = "OS: " + Environment.OSVersion + "; Framerwork ver.: " + Environment.Version,
                Language = lang,
                ServiceID = "OUTLOOKMM",
                UniqueMMDataKey = "YOUR_UNIQUE_MM_DATA_KEY",
                Version = 0
            };
            service = new OutlookMM.ServiceClient.CYSAVAN.MMService { Url = url };
            // Both MMS flags start true and keep that value until a successful LoadUser replaces
            // them.
            UserMMS = true;
            GlobalMMS = true;
        }

        public string Language
        {
            get
            {
                return ClientInfo.Language;
            }
            set
            {
                ClientInfo.Language = value;
            }
        }

        public bool ChangePassword(string newPassword)
        {
            // Only the encoded form goes to the service. On success the plain newPassword is
            // stored, matching what LoadUser keeps, so later balance refreshes log in with the new
            // password. A failed result throws, so false is never returned.
            string encryptedNewPassword = Md5Crypto.Encode(newPassword);
        
            ActionResult changePasswordResult = this.service.ChangePassword(UserInfo, this.ClientInfo, encryptedNewPassword);
            if (changePasswordResult.ProcessedSuccessfully)
            {
                UserInfo.UserPassword = newPassword;
                return true;
            }
            throw new System.Exception(changePasswordResult.ProcessingError);
        }
        
        public bool LoadUser(int customerID, string username, string password)
        {
            CYSAVAN.UserInfo ui = new CYSAVAN.UserInfo()
            {
                AffiliateID = 0,
                CustomerID = customerID,
                UserName = username,
                UserPassword = password
            };

            CYSAVAN.AuthenticationInfoResult authenticationInfoResult = null;

			try
			{
				// Any exception from the call is replaced by IncorrectResponse and its details are
				// dropped. A failure reported inside the result throws a plain Exception carrying
				// ProcessingError instead.
				authenticationInfoResult = service.CheckUserInfo(ui, ClientInfo);
			}
			catch(Exception)
			{
				throw new IncorrectResponse();
			}

            if (authenticationInfoResult.ProcessedSuccessfully)
            {
                // UserInfo changes only after success, so a rejected login leaves the previous
                // user and balances in place.
                UserInfo = ui;

                OneBalance = authenticationInfoResult.OneBalance;
                GlobalMMS = authenticationInfoResult.GlobalMMS;
                UserMMS = authenticationInfoResult.UserMMS;
                MaxASCIILetters = authenticationInfoResult.MaxASCIILetters;
                MaxMmsSizeInKb = authenticationInfoResult.MaxMmsSizeInKb;
                MaxUnicodLetters = authenticationInfoResult.MaxUnicodLetters;
                TotalBalance = authenticationInfoResult.TotalBalance;
                MMSBalance = authenticationInfoResult.MMSBalance;
                SMSBalance = authenticationInfoResult.SMSBalance;
                // The SMS balance string doubles as a marker: exactly POSTPAID sets IsPostpaid,
                // and any other value clears it.
                IsPostpaid = authenticationInfoResult.SMSBalance == "POSTPAID";
                return true;
            }
            else
            {
                throw new System.Exception(authenticationInfoResult.ProcessingError);
            }
        }

        public List<string> GetAllowedOriginators()
        {
            if (UserInfo != null)
            {
                List<string> originatorsNames = new List<string>();
                CYSAVAN.OriginatorsGetWithStatusesResult originatorsWithStatuses = service.GetOriginatorsWithStatuses(UserInfo, ClientInfo);
                if (originatorsWithStatuses.ProcessedSuccessfully)
                {
                    // Keeps only Approved originators, sorted by the default string order. A
                    // failed result falls through to null, not to an empty list.
                    var approved = from info in originatorsWithStatuses.OriginatorsInfo where info.Status == OriginatorStatuses.Approved select info.Originator;
                    var ordered = approved.OrderBy(o => o);
                    if(ordered != null)
                        originatorsNames.AddRange(ordered);
                    return originatorsNames;
                }
            }
            return null;
        }

        public string SendSMS(SendData sms)
        {
			if (UserInfo != null)
			{
				// DefDate is the deferred time in UTC as 14 digits, from year down to second, or
				// empty to send at once. MMUID is Substring(18) of a new 36-character GUID string:
				// its last 18 characters, starting with the hyphen before the fourth group.
				CYSAVAN.SendingResult sendingResult = service.SendSMS(UserInfo, ClientInfo, ServiceTypes.Operational,
							new OutlookMM.ServiceClient.CYSAVAN.SendData()
							{
								User = new SenderUser()
								{
									CustomerID = this.UserInfo.CustomerID,
									Name = this.UserInfo.UserName,
									Password = this.UserInfo.UserPassword
								},
								Originator = sms.Originator,
								SmsText = sms.SMSBody,
								recipientPhone = sms.Recipients,
								DefDate = sms.IsDeferred ? sms.DeferredDateTime.ToUniversalTime().ToString("yyyyMMddHHmmss") : string.Empty,
								MessageType = sms.MessageType,
								Blink = false,
								Flash = false,
								Private = false,
								Binary = string.Empty,
								EnvInfo = ClientInfo.EnvironmentInfo,
								MMUID = Guid.NewGuid().ToString().Substring(18)
							});

				// A processing error throws here, before the refresh, so no transaction ID comes
				// back.
				CheckErrors(sendingResult);
				// The message is sent: a failed balance refresh keeps the old balances and does not
				// lose the transaction ID.
				try
				{
					// Logging in again with the same credentials is how the balances are
					// refreshed.
					LoadUser(UserInfo.CustomerID, UserInfo.UserName, UserInfo.UserPassword);
				}
				catch (Exception)
				{
				}
				// Rejection is checked last. Its exception carries the transaction ID because the
				// other recipients were still sent to.
				CheckRejected(sendingResult);
				return sendingResult.TransactionID;
			}
			else return string.Empty;
		}


		private void CheckErrors(CYSAVAN.SendingResult response)
		{
			if (!response.ProcessedSuccessfully)
				throw new Exception(response.ProcessingError);			
		}

		private static void CheckRejected(CYSAVAN.SendingResult response)
		{
			// A null list and an empty list both mean nothing was rejected.
			if (response.RejectedNumbers != null && response.RejectedNumbers.Count() != 0)
				throw new HasRejectedNumberException() { RejectedNumbers = response.RejectedNumbers.ToList(), TransactionID = response.TransactionID };
		}

		public string SendMMS(SendData mms, byte[] zip,string[] encodedFileNames)
        {
			if (UserInfo != null)
			{
				// No SmsText is set here. The content travels as the zip bytes and
				// encodedFileNames beside the SendData, with only the subject in MMSData.
				CYSAVAN.SendingResult sendingResult = service.SendMMS(UserInfo, ClientInfo, ServiceTypes.Operational,
							new OutlookMM.ServiceClient.CYSAVAN.SendData()
							{
								User = new SenderUser() 
								{
									CustomerID = this.UserInfo.CustomerID,
									Name = this.UserInfo.UserName,
									Password = this.UserInfo.UserPassword
								},
								Originator = mms.Originator,
								MMS = true,
								MMSData = new SenderMMSData
								{
									MMSSubject = mms.MMSSubject
								},
								recipientPhone = mms.Recipients,
								DefDate = mms.IsDeferred ? mms.DeferredDateTime.ToUniversalTime().ToString("yyyyMMddHHmmss") : string.Empty,
								MessageType = mms.MessageType,
								Blink = false,
								Flash = false,
								Private = false,
								Binary = string.Empty,
								EnvInfo = ClientInfo.EnvironmentInfo,
								MMUID = Guid.NewGuid().ToString().Substring(18)
							}, zip, encodedFileNames);

				CheckErrors(sendingResult);

				// The message is sent: a failed balance refresh keeps the old balances and does not
				// lose the transaction ID.
				try
				{
					LoadUser(UserInfo.CustomerID, UserInfo.UserName, UserInfo.UserPassword);
				}
				catch (Exception)
				{
				}

				CheckRejected(sendingResult);

				return sendingResult.TransactionID;
			}
			else return string.Empty;            
        }
        
		/// <summary>
		/// Only LoadUser sets these. Before the first success the strings are null, the counts are
		/// zero and IsPostpaid is false.
		/// </summary>
		public bool GlobalMMS { get; private set; }
		public bool UserMMS { get; private set; }
		public bool OneBalance { get; private set; }
		public string MMSBalance { get; private set; }
		public string SMSBalance { get; private set; }
		public string TotalBalance { get; private set; }
		public bool IsPostpaid { get; private set; }
		public int MaxUnicodLetters { get; private set; }
		public int MaxASCIILetters { get; private set; }
		public int MaxMmsSizeInKb { get; private set; }
    }
}
