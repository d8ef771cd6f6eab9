/*
 * Send errors carry a TransactionID; the rejected-number exception also lists the rejected
 * numbers.
 */
namespace OutlookMM.ServiceClient
{
	using System;
	using System.Collections.Generic;

	public class SoftException : Exception
	{
		public string TransactionID;
	}

	public class HasRejectedNumberException : SoftException
	{
		public List<string> RejectedNumbers = new List<string>();
	}

	public class IncorrectResponse : Exception
	{		
	}
}
