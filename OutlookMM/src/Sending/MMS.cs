namespace OutlookMM.Sending
{
    /// <summary>
    /// A multimedia message: its subject and the zipped SMIL folder the composer wrote.
    /// </summary>
    public class MMS : MobileBase
    {
        public string Subject { get; set; }
        public byte[] Zip { get; set; }
        public string[] EncodedFileNames { get; set; }

        public bool IsEmpty
        {
            get { return Zip == null || Zip.Length == 0; }
        }
    }
}
