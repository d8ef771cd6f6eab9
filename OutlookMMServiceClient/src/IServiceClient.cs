namespace OutlookMM.ServiceClient
{
    using System.Collections.Generic;

    /// <summary>
    /// The messaging web service as the add-in uses it: the user's login, originators, sends and
    /// the account values that LoadUser fills.
    /// </summary>
    public interface IServiceClient
    {
        string Language { get; set; }

        bool LoadUser(int customerID, string username, string password);
        bool ChangePassword(string newPassword);
        List<string> GetAllowedOriginators();
        string SendSMS(SendData sms);
        string SendMMS(SendData mms, byte[] zip, string[] encodedFileNames);

        bool GlobalMMS { get; }
        bool UserMMS { get; }
        bool OneBalance { get; }
        string MMSBalance { get; }
        string SMSBalance { get; }
        string TotalBalance { get; }
        bool IsPostpaid { get; }
        int MaxUnicodLetters { get; }
        int MaxASCIILetters { get; }
        int MaxMmsSizeInKb { get; }
    }
}
