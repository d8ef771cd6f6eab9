// Client proxy of the CYSAVAN MMService web service, in the form Mono's wsdl.exe writes from the
// service's WSDL (SOAP document/literal; the asynchronous members left out).
namespace OutlookMM.ServiceClient.CYSAVAN
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [WebServiceBinding(Name = "MMServiceSoap", Namespace = MMService.Namespace)]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class MMService : SoapHttpClientProtocol
    {
        /// <summary>
        /// This value is the XML namespace of every element and type here and also the prefix of
        /// each SOAPAction, as in urn:cysavan:mmservice/SendSMS. Changing it changes both the
        /// action and the element names on the wire.
        /// </summary>
        public const string Namespace = "urn:cysavan:mmservice";

        /// <summary>
        /// In wrapped literal style, the request is one element named after the method, holding
        /// userInfo and clientInfo as child elements. The response's wrapped return value is read
        /// back as an AuthenticationInfoResult.
        /// </summary>
        [SoapDocumentMethod(Namespace + "/CheckUserInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AuthenticationInfoResult CheckUserInfo(UserInfo userInfo, ClientInfo clientInfo)
        {
            // Invoke serializes the arguments in array order, which must match the parameter list.
            // It returns the return value as the array's first item. A SOAP fault arrives as a
            // SoapException, not as a result.
            object[] results = this.Invoke("CheckUserInfo", new object[] { userInfo, clientInfo });
            return (AuthenticationInfoResult)results[0];
        }

        [SoapDocumentMethod(Namespace + "/ChangePassword", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ActionResult ChangePassword(UserInfo userInfo, ClientInfo clientInfo, string newPassword)
        {
            // newPassword travels as one more string element after the two info elements.
            object[] results = this.Invoke("ChangePassword", new object[] { userInfo, clientInfo, newPassword });
            return (ActionResult)results[0];
        }

        [SoapDocumentMethod(Namespace + "/GetOriginatorsWithStatuses", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public OriginatorsGetWithStatusesResult GetOriginatorsWithStatuses(UserInfo userInfo, ClientInfo clientInfo)
        {
            object[] results = this.Invoke("GetOriginatorsWithStatuses", new object[] { userInfo, clientInfo });
            return (OriginatorsGetWithStatusesResult)results[0];
        }

        [SoapDocumentMethod(Namespace + "/SendSMS", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SendingResult SendSMS(UserInfo userInfo, ClientInfo clientInfo, ServiceTypes serviceType, SendData data)
        {
            // serviceType is written by member name, Operational or Promotional, because
            // XmlSerializer writes enums as their names.
            object[] results = this.Invoke("SendSMS", new object[] { userInfo, clientInfo, serviceType, data });
            return (SendingResult)results[0];
        }

        [SoapDocumentMethod(Namespace + "/SendMMS", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SendingResult SendMMS(UserInfo userInfo, ClientInfo clientInfo, ServiceTypes serviceType, SendData data, [XmlElement(DataType = "base64Binary")] byte[] zip, string[] encodedFileNames)
        {
            // The zip bytes go as one base64Binary element, and encodedFileNames becomes an array
            // element with one child per name.
            object[] results = this.Invoke("SendMMS", new object[] { userInfo, clientInfo, serviceType, data, zip, encodedFileNames });
            return (SendingResult)results[0];
        }
    }

    [XmlType(Namespace = MMService.Namespace)]
    public partial class ClientInfo
    {
        /// <summary>
        /// XmlSerializer writes these as child elements named after the properties, and a null
        /// string is left out of the request.
        /// </summary>
        public bool EncryptsParameters { get; set; }
        public string EnvironmentInfo { get; set; }
        public string Language { get; set; }
        public string ServiceID { get; set; }
        public string UniqueMMDataKey { get; set; }
        /// <summary>
        /// Version and EncryptsParameters are value types, so they are always sent, as 0 and false
        /// when unset.
        /// </summary>
        public int Version { get; set; }
    }

    [XmlType(Namespace = MMService.Namespace)]
    public partial class UserInfo
    {
        public int AffiliateID { get; set; }
        public int CustomerID { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
    }

    [XmlType(Namespace = MMService.Namespace)]
    [XmlInclude(typeof(AuthenticationInfoResult))]
    [XmlInclude(typeof(OriginatorsGetWithStatusesResult))]
    [XmlInclude(typeof(SendingResult))]
    public partial class ActionResult
    {
        /// <summary>
        /// The three result types derive from this one, so they carry these two fields as well. The
        /// XmlInclude attributes above let the serializer handle those derived types.
        /// </summary>
        public bool ProcessedSuccessfully { get; set; }
        public string ProcessingError { get; set; }
    }

    [XmlType(Namespace = MMService.Namespace)]
    public partial class AuthenticationInfoResult : ActionResult
    {
        public bool OneBalance { get; set; }
        public bool GlobalMMS { get; set; }
        public bool UserMMS { get; set; }
        public int MaxASCIILetters { get; set; }
        public int MaxUnicodLetters { get; set; }
        public int MaxMmsSizeInKb { get; set; }
        /// <summary>
        /// Balances arrive as strings, so any formatting the service applies is kept as sent.
        /// </summary>
        public string TotalBalance { get; set; }
        public string MMSBalance { get; set; }
        public string SMSBalance { get; set; }
    }

    /// <summary>
    /// Enum values travel by name, so renaming a member changes what is sent or accepted. An
    /// unknown name in a response makes deserialization throw.
    /// </summary>
    [XmlType(Namespace = MMService.Namespace)]
    public enum OriginatorStatuses { Approved, Pending, Rejected }

    [XmlType(Namespace = MMService.Namespace)]
    public partial class OriginatorInfo
    {
        public string Originator { get; set; }
        public OriginatorStatuses Status { get; set; }
    }

    [XmlType(Namespace = MMService.Namespace)]
    public partial class OriginatorsGetWithStatusesResult : ActionResult
    {
        /// <summary>
        /// If the response has no OriginatorsInfo element, this array stays null rather than empty.
        /// </summary>
        public OriginatorInfo[] OriginatorsInfo { get; set; }
    }

    [XmlType(Namespace = MMService.Namespace)]
    public enum ServiceTypes { Operational, Promotional }

    /// <summary>
    /// MessageType tells the service whether the text is ASCII or Unicode.
    /// </summary>
    [XmlType(Namespace = MMService.Namespace)]
    public enum MessageType { ASCII, Unicode }

    [XmlType(Namespace = MMService.Namespace)]
    public partial class SenderUser
    {
        public int CustomerID { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
    }

    [XmlType(Namespace = MMService.Namespace)]
    public partial class SenderMMSData
    {
        public string MMSSubject { get; set; }
    }

    [XmlType(Namespace = MMService.Namespace)]
    public partial class SendData
    {
        /// <summary>
        /// Property names are the element names as they stand, including the lower-case first
        /// letter of recipientPhone, so their spelling and case must stay unchanged.
        /// </summary>
        public SenderUser User { get; set; }
        public string Originator { get; set; }
        public string SmsText { get; set; }
        public string recipientPhone { get; set; }
        /// <summary>
        /// DefDate is a string, so the deferral date is sent in whatever text form the caller
        /// writes.
        /// </summary>
        public string DefDate { get; set; }
        public MessageType MessageType { get; set; }
        public bool Blink { get; set; }
        public bool Flash { get; set; }
        public bool Private { get; set; }
        public string Binary { get; set; }
        public string EnvInfo { get; set; }
        public string MMUID { get; set; }
        /// <summary>
        /// The bool fields here are value types and are always sent, as false when unset.
        /// </summary>
        public bool MMS { get; set; }
        public SenderMMSData MMSData { get; set; }
    }

    [XmlType(Namespace = MMService.Namespace)]
    public partial class SendingResult : ActionResult
    {
        public string TransactionID { get; set; }
        /// <summary>
        /// RejectedNumbers stays null when the response leaves the element out.
        /// </summary>
        public string[] RejectedNumbers { get; set; }
    }
}
