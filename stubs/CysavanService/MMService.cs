// Stand-in for the CYSAVAN MMService web service (the messaging operator's server, which can't be
// had here). An .asmx service for Mono's xsp4 on 127.0.0.1 that does the work on its own data
// file: accounts with MD5 passwords, balances that go down per message part and recipient,
// originators with statuses, rejected numbers, transaction IDs and a log of what was sent.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Hosting;
using System.Web.Services;
using System.Xml.Linq;

namespace Cysavan
{
    public class ClientInfo
    {
        public bool EncryptsParameters;
        public string EnvironmentInfo;
        public string Language;
        public string ServiceID;
        public string UniqueMMDataKey;
        public int Version;
    }

    public class UserInfo
    {
        public int AffiliateID;
        public int CustomerID;
        public string UserName;
        public string UserPassword;
    }

    public class ActionResult
    {
        public bool ProcessedSuccessfully;
        public string ProcessingError;
    }

    public class AuthenticationInfoResult : ActionResult
    {
        public bool OneBalance;
        public bool GlobalMMS;
        public bool UserMMS;
        public int MaxASCIILetters;
        public int MaxUnicodLetters;
        public int MaxMmsSizeInKb;
        public string TotalBalance;
        public string MMSBalance;
        public string SMSBalance;
    }

    public enum OriginatorStatuses { Approved, Pending, Rejected }

    public class OriginatorInfo
    {
        public string Originator;
        public OriginatorStatuses Status;
    }

    public class OriginatorsGetWithStatusesResult : ActionResult
    {
        public OriginatorInfo[] OriginatorsInfo;
    }

    public enum ServiceTypes { Operational, Promotional }

    public enum MessageType { ASCII, Unicode }

    public class SenderUser
    {
        public int CustomerID;
        public string Name;
        public string Password;
    }

    public class SenderMMSData
    {
        public string MMSSubject;
    }

    public class SendData
    {
        public SenderUser User;
        public string Originator;
        public string SmsText;
        public string recipientPhone;
        public string DefDate;
        public MessageType MessageType;
        public bool Blink;
        public bool Flash;
        public bool Private;
        public string Binary;
        public string EnvInfo;
        public string MMUID;
        public bool MMS;
        public SenderMMSData MMSData;
    }

    public class SendingResult : ActionResult
    {
        public string TransactionID;
        public string[] RejectedNumbers;
    }

    [WebService(Namespace = "urn:cysavan:mmservice")]
    public class MMService : WebService
    {
        private static readonly object Sync = new object();
        private static readonly Regex PhoneNumber = new Regex(@"^\+?\d{7,15}$");

        private static string AppPath(string key)
        {
            return Path.Combine(HostingEnvironment.ApplicationPhysicalPath, ConfigurationManager.AppSettings[key]);
        }

        /// <summary>The working data; the first request starts it from the seed file.</summary>
        private static XDocument Load()
        {
            if (!File.Exists(AppPath("DataFile")))
                File.Copy(AppPath("SeedFile"), AppPath("DataFile"));
            return XDocument.Load(AppPath("DataFile"));
        }

        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.ASCII.GetBytes(text ?? "")).Select(b => b.ToString("x2")));
        }

        /// <summary>The account of the user, or null with the error text when the credentials are wrong.</summary>
        private static XElement Authenticate(XDocument data, UserInfo user, ActionResult result)
        {
            XElement account = user == null ? null : data.Root.Elements("account").FirstOrDefault(a =>
                (int)a.Attribute("customerId") == user.CustomerID && (string)a.Attribute("user") == user.UserName);
            if (account == null)
                result.ProcessingError = "Unknown customer ID or user name.";
            else if ((string)account.Attribute("passwordMd5") != Md5(user.UserPassword))
            {
                result.ProcessingError = "Wrong password.";
                account = null;
            }
            return account;
        }

        [WebMethod]
        public AuthenticationInfoResult CheckUserInfo(UserInfo userInfo, ClientInfo clientInfo)
        {
            lock (Sync)
            {
                var result = new AuthenticationInfoResult();
                XElement account = Authenticate(Load(), userInfo, result);
                if (account == null) return result;
                result.ProcessedSuccessfully = true;
                result.OneBalance = (bool)account.Attribute("oneBalance");
                result.GlobalMMS = (bool)account.Attribute("globalMms");
                result.UserMMS = (bool)account.Attribute("userMms");
                result.MaxASCIILetters = (int)account.Attribute("maxAscii");
                result.MaxUnicodLetters = (int)account.Attribute("maxUnicode");
                result.MaxMmsSizeInKb = (int)account.Attribute("maxMmsKb");
                result.SMSBalance = (string)account.Attribute("smsBalance");
                result.MMSBalance = (string)account.Attribute("mmsBalance");
                result.TotalBalance = (string)account.Attribute("totalBalance");
                return result;
            }
        }

        /// <summary>Keeps the new password, which arrives as its MD5.</summary>
        [WebMethod]
        public ActionResult ChangePassword(UserInfo userInfo, ClientInfo clientInfo, string newPassword)
        {
            lock (Sync)
            {
                var result = new ActionResult();
                XDocument data = Load();
                XElement account = Authenticate(data, userInfo, result);
                if (account == null) return result;
                if (!Regex.IsMatch(newPassword ?? "", "^[0-9a-f]{32}$"))
                {
                    result.ProcessingError = "The new password is not an MD5 hash.";
                    return result;
                }
                account.SetAttributeValue("passwordMd5", newPassword);
                data.Save(AppPath("DataFile"));
                result.ProcessedSuccessfully = true;
                return result;
            }
        }

        [WebMethod]
        public OriginatorsGetWithStatusesResult GetOriginatorsWithStatuses(UserInfo userInfo, ClientInfo clientInfo)
        {
            lock (Sync)
            {
                var result = new OriginatorsGetWithStatusesResult();
                XElement account = Authenticate(Load(), userInfo, result);
                if (account == null) return result;
                result.OriginatorsInfo = account.Elements("originator").Select(o => new OriginatorInfo
                {
                    Originator = (string)o.Attribute("name"),
                    Status = (OriginatorStatuses)Enum.Parse(typeof(OriginatorStatuses), (string)o.Attribute("status"))
                }).ToArray();
                result.ProcessedSuccessfully = true;
                return result;
            }
        }

        [WebMethod]
        public SendingResult SendSMS(UserInfo userInfo, ClientInfo clientInfo, ServiceTypes serviceType, SendData data)
        {
            return Send(userInfo, data, null, null);
        }

        [WebMethod]
        public SendingResult SendMMS(UserInfo userInfo, ClientInfo clientInfo, ServiceTypes serviceType, SendData data, byte[] zip, string[] encodedFileNames)
        {
            return Send(userInfo, data, zip ?? new byte[0], encodedFileNames);
        }

        /// <summary>
        /// Checks the sender, the originator, the recipients and the balance, takes the cost (parts of
        /// the text, or one per MMS, times the accepted recipients) and logs the send.
        /// </summary>
        private SendingResult Send(UserInfo userInfo, SendData send, byte[] zip, string[] encodedFileNames)
        {
            lock (Sync)
            {
                var result = new SendingResult();
                XDocument data = Load();
                XElement account = Authenticate(data, userInfo, result);
                if (account == null) return result;
                bool isMms = zip != null;
                if (isMms && !((bool)account.Attribute("globalMms") && (bool)account.Attribute("userMms")))
                    return Fail(result, "MMS is not allowed for this account.");
                if (!string.IsNullOrEmpty(send.Originator) && !account.Elements("originator").Any(o =>
                        (string)o.Attribute("name") == send.Originator && (string)o.Attribute("status") == "Approved"))
                    return Fail(result, "Originator is not approved: " + send.Originator);

                string[] numbers = (send.recipientPhone ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(n => n.Trim()).Where(n => n.Length > 0).ToArray();
                string[] accepted = numbers.Where(n => PhoneNumber.IsMatch(n)).ToArray();
                result.RejectedNumbers = numbers.Where(n => !PhoneNumber.IsMatch(n)).ToArray();
                if (accepted.Length == 0)
                    return Fail(result, "No valid recipient numbers.");

                string text = send.SmsText ?? "";
                List<string> files = new List<string>();
                int parts = 1;
                if (isMms)
                {
                    if (zip.Length > (int)account.Attribute("maxMmsKb") * 1024)
                        return Fail(result, "The MMS is larger than the account's limit.");
                    using (var archive = new ZipArchive(new MemoryStream(zip)))
                        files.AddRange(archive.Entries.Select(e => e.FullName));
                    if (files.Count == 0)
                        return Fail(result, "The MMS has no content.");
                }
                else
                {
                    int letters = send.MessageType == MessageType.Unicode ? (int)account.Attribute("maxUnicode") : (int)account.Attribute("maxAscii");
                    parts = Math.Max(1, (text.Length + letters - 1) / letters);
                }

                int cost = parts * accepted.Length;
                string balanceName = (bool)account.Attribute("oneBalance") ? "totalBalance" : isMms ? "mmsBalance" : "smsBalance";
                string balance = (string)account.Attribute(balanceName);
                if (balance != "POSTPAID")
                {
                    int left = int.Parse(balance) - cost;
                    if (left < 0)
                        return Fail(result, "Insufficient balance.");
                    account.SetAttributeValue(balanceName, left);
                    if (balanceName != "totalBalance")
                        account.SetAttributeValue("totalBalance", int.Parse((string)account.Attribute("totalBalance")) - cost);
                }

                int transaction = (int)data.Root.Attribute("nextTransaction");
                data.Root.SetAttributeValue("nextTransaction", transaction + 1);
                result.TransactionID = "TX" + transaction;
                data.Save(AppPath("DataFile"));
                File.AppendAllText(AppPath("LogFile"), string.Join("\t", new[]
                {
                    DateTime.Now.ToString("s"), result.TransactionID, isMms ? "MMS" : "SMS", userInfo.CustomerID.ToString(), userInfo.UserName,
                    send.Originator, string.Join(",", accepted), "parts=" + parts, "deferred=" + send.DefDate,
                    isMms ? "subject=" + (send.MMSData != null ? send.MMSData.MMSSubject : "") + " files=" + string.Join(",", files)
                          + " encoded=" + string.Join(",", encodedFileNames ?? new string[0]) : "text=" + text.Replace("\n", " ")
                }) + Environment.NewLine);
                result.ProcessedSuccessfully = true;
                return result;
            }
        }

        private static SendingResult Fail(SendingResult result, string error)
        {
            result.ProcessingError = error;
            result.RejectedNumbers = null;
            return result;
        }
    }
}
