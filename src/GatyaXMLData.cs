using UnityEngine;

/// Class of gatya XML data to deal with user. Only get and set, do not do reference.
public class GatyaXMLData {
	public int pay_mana;   // For payment that fits the gatya level mana.
	public System.Collections.Generic.Dictionary<int,int> pay_data; // For managing items that you need to pay at the time of gatya access <"key","value"> = <category kind value,number of required>
	public System.Collections.Generic.Dictionary<int,int> pet_data; // For managing future acquisition pet <"key","value"> = <kind,Rair value >
	public System.Collections.Generic.Dictionary<int,int> food_data; // For managing food that may be acquired <"key","value"> = <item_id,pool>
	
	/// <summary>
	/// All three maps start empty, so a section with no entries gives an empty map rather than
	/// null.
	/// </summary>
	public GatyaXMLData()
	{
		pay_data = new System.Collections.Generic.Dictionary<int, int>();
		pet_data = new System.Collections.Generic.Dictionary<int, int>();
		food_data = new System.Collections.Generic.Dictionary<int, int>();
	}
}
