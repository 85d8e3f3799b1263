/*
 * Passes the credit title data from ReadXml.ReadCreditData straight back to callers.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreditModel : CommonModel {

	public CreditModel()
	{
	}

	public Dictionary<string,string> GetCreditTitleData()
	{
		return ReadXml.ReadCreditData ();
	}
}
