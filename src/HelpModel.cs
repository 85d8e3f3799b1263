/*
 * Passes the help title data from ReadXml.ReadHelpData straight to callers.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelpModel : CommonModel {
	
	public HelpModel()
	{
	}
	
	// ヘルプタイトルごとのURLをゲット
	public Dictionary<string,string> GetHelpTitleData()
	{
		return ReadXml.ReadHelpData ();
	}
}
