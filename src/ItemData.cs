// Stands in for the game's missing item base class (fields as ReadXml and the item views use them).
public class ItemData {
	public string Name;
	public string contents;
	public string field;
	public int rank;
	public int rate;
	public int Ex;
}
