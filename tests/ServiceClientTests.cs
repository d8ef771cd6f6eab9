/*
 * Calls the service client directly against the local service at Url. It checks login,
 * originators, SMS and MMS sends, rejected numbers and an unreachable address. Each test logs in
 * afresh through Login, which fails the test if LoadUser returns false. A send is confirmed two
 * ways: by the balance the client reports after the call, and by a line in the service's send log
 * that holds the transaction ID. Account 1001 is prepaid with MMS, 1002 is postpaid without MMS,
 * and 1003 is charged through its total balance.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using OutlookMM.ServiceClient;
using MessageType = OutlookMM.ServiceClient.CYSAVAN.MessageType;
using Xunit;

namespace OutlookMM.Tests
{
    /// <summary>
    /// Runs against the CYSAVAN service stand-in that run-tests.sh starts on this machine, one test
    /// at a time with the add-in's tests, which use the same accounts.
    /// </summary>
    [Collection("Addin")]
    public class ServiceClientTests
    {
        public const string Url = "http://127.0.0.1:8089/MMService.asmx";
        /// <summary>
        /// Four levels up from the test output folder is the solution root. The service's App_Data
        /// folder there holds the log it writes sends to.
        /// </summary>
        public static readonly string SendLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "CysavanService", "App_Data", "sent.log");

        private static CYSAVANServiceClient Login(int customer, string user, string password)
        {
            // The second argument is the client's language code.
            var client = new CYSAVANServiceClient(Url, "en");
            Assert.True(client.LoadUser(customer, user, password));
            return client;
        }

        [Fact]
        public void LoadUserReadsTheAccountOrFails()
        {
            CYSAVANServiceClient client = Login(1001, "demo", "demo123");
            // Account 1001 is prepaid, with separate balances and MMS enabled.
            Assert.False(client.IsPostpaid);
            Assert.False(client.OneBalance);
            Assert.True(client.UserMMS);
            Assert.Equal(160, client.MaxASCIILetters);
            Assert.Equal(70, client.MaxUnicodLetters);
            Assert.Equal(300, client.MaxMmsSizeInKb);
            Assert.True(int.Parse(client.SMSBalance) > 0);

            // Login failures arrive as plain Exceptions carrying the service's message. A wrong
            // password gives a different message from an unknown customer or user.
            Assert.Equal("Wrong password.", Assert.Throws<Exception>(() => new CYSAVANServiceClient(Url, "en").LoadUser(1001, "demo", "bad")).Message);
            Assert.Equal("Unknown customer ID or user name.", Assert.Throws<Exception>(() => new CYSAVANServiceClient(Url, "en").LoadUser(9, "demo", "demo123")).Message);
            Assert.True(Login(1002, "post", "post123").IsPostpaid);
        }

        [Fact]
        public void OnlyApprovedOriginatorsInOrder()
        {
            // A client that has not logged in gets null, not an empty list.
            Assert.Null(new CYSAVANServiceClient(Url, "en").GetAllowedOriginators());
            // Only approved originators are returned, sorted. 'Waiting' is refused further down
            // because it is not approved.
            Assert.Equal(new[] { "Alpha", "Zeta" }, Login(1001, "demo", "demo123").GetAllowedOriginators());
        }

        [Fact]
        public void SendSmsLowersTheBalancePerPartAndRecipient()
        {
            CYSAVANServiceClient client = Login(1001, "demo", "demo123");
            int before = int.Parse(client.SMSBalance);
            string text = new string('a', 200);
            string transaction = client.SendSMS(new SendData { SMSBody = text, Recipients = "447700900123,79123456789", Originator = "Alpha", MessageType = MessageType.ASCII });
            Assert.StartsWith("TX", transaction);
            // 200 ASCII letters exceed the 160-letter limit, so they need two parts, and two
            // recipients make 2 × 2 = 4.
            Assert.Equal(before - 4, int.Parse(client.SMSBalance));
            Assert.Contains(File.ReadAllLines(SendLog), l => l.Contains(transaction) && l.Contains("text=" + text));

            CYSAVANServiceClient one = Login(1003, "one", "one123");
            int total = int.Parse(one.TotalBalance);
            one.SendSMS(new SendData { SMSBody = "Привет", Recipients = "97336001234", MessageType = MessageType.Unicode });
            // Six Unicode letters fit one part under the 70-letter limit, so one recipient costs
            // one from the total balance.
            Assert.Equal(total - 1, int.Parse(one.TotalBalance));
        }

        [Fact]
        public void RejectedNumbersAreReportedWithTheTransaction()
        {
            CYSAVANServiceClient client = Login(1001, "demo", "demo123");
            var e = Assert.Throws<HasRejectedNumberException>(() =>
                client.SendSMS(new SendData { SMSBody = "Hi", Recipients = "447700900123,John,12", Originator = "Zeta" }));
            Assert.Equal(new[] { "John", "12" }, e.RejectedNumbers);
            Assert.StartsWith("TX", e.TransactionID);
            // An originator that isn't approved fails the whole send with a plain Exception.
            Assert.Equal("Originator is not approved: Waiting", Assert.Throws<Exception>(() =>
                client.SendSMS(new SendData { SMSBody = "Hi", Recipients = "447700900123", Originator = "Waiting" })).Message);
        }

        [Fact]
        public void SendMmsWithAZip()
        {
            CYSAVANServiceClient client = Login(1001, "demo", "demo123");
            int before = int.Parse(client.MMSBalance);
            byte[] zip;
            using (var memory = new MemoryStream())
            {
                // The archive is disposed before ToArray so its closing directory is written to
                // the stream. Reading the bytes any earlier would give an incomplete zip.
                using (var archive = new ZipArchive(memory, ZipArchiveMode.Create))
                using (var writer = new StreamWriter(archive.CreateEntry("text.txt").Open()))
                    writer.Write("Hello");
                zip = memory.ToArray();
            }
            // The third argument names the files inside the zip, and the log lists them both as
            // the files and as the encoded ones.
            string transaction = client.SendMMS(new SendData { MMSSubject = "Photo", Recipients = "447700900123", Originator = "Alpha" }, zip, new[] { "text.txt" });
            Assert.Equal(before - 1, int.Parse(client.MMSBalance));
            Assert.Contains(File.ReadAllLines(SendLog), l => l.Contains(transaction) && l.Contains("subject=Photo files=text.txt encoded=text.txt"));
            // Account 1002 has no MMS, so the send fails with the service's message even with null
            // file names.
            Assert.Equal("MMS is not allowed for this account.", Assert.Throws<Exception>(() =>
                Login(1002, "post", "post123").SendMMS(new SendData { Recipients = "447700900123" }, zip, null)).Message);
        }

        [Fact]
        public void DeadUrlGivesIncorrectResponse()
        {
            // Nothing listens on port 1, so the failed request surfaces as IncorrectResponse.
            Assert.Throws<IncorrectResponse>(() => new CYSAVANServiceClient("http://127.0.0.1:1/MMService.asmx", "en").LoadUser(1001, "demo", "demo123"));
        }
    }
}
