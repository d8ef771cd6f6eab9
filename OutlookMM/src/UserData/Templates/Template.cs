/*
 * Text template identified by a Guid. SimpleText gives a single-line form of the body.
 */
using System;

namespace OutlookMM.UserData.Templates
{
    public class Template
    {
        private Guid _id;

        private string _body;

        public Guid ID
        {
            get => _id;
            set => _id = value;
        }

        public string Body
        {
            get => _body;
            set => _body = value;
        }

        public string SimpleText
        {
            get
            {
                // Only Environment.NewLine sequences become spaces. A null Body makes this throw.
                return Body.Replace(Environment.NewLine, " ");
            }
        }


        /// <summary>
        /// Keeps the caller's id. The other constructor always generates a new Guid.
        /// </summary>
        public Template(string body, Guid id)
        {
            ID = id;
            Body = body;
        }

        public Template(string body)
        {
            ID = Guid.NewGuid();
            Body = body;
        }
    }
}
