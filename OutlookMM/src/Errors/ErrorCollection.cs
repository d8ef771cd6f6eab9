/*
 * Collects error texts for one report; IsEmpty tells whether any were added, and GetListOfErrors
 * joins them line by line, giving an empty string when none were.
 */
using System;
using System.Collections.Generic;

namespace OutlookMM.Errors
{
    /// <summary>The problems a form found, shown together in one message.</summary>
    public class ErrorCollection
    {
        public ErrorCollection()
        {
            Errors = new List<string>();
        }

        public List<string> Errors { get; private set; }

        public bool IsEmpty
        {
            get { return Errors.Count == 0; }
        }

        public string GetListOfErrors()
        {
            return string.Join(Environment.NewLine, Errors);
        }
    }
}
