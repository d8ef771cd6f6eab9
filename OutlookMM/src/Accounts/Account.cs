using System.Collections.Generic;

namespace OutlookMM.Accounts
{
    /// <summary>
    /// The CYSAVAN account in use: credentials, login state and the allowed originators.
    /// </summary>
    public class Account
    {
        public Account()
        {
            Originators = new List<Originator>();
        }

        public bool IsLogin { get; set; }
        public int CustomerID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public List<Originator> Originators { get; set; }
        public int SelectedOriginatorsIndex { get; set; }

        /// <summary>
        /// The name of the selected originator, or empty when the account has none.
        /// </summary>
        public string CurrentOriginator
        {
            get
            {
                if (SelectedOriginatorsIndex >= 0 && SelectedOriginatorsIndex < Originators.Count)
                    return Originators[SelectedOriginatorsIndex].Name;
                return string.Empty;
            }
        }
    }

    public class Originator
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
