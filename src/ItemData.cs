//アイテムの基底クラス
public class ItemData {
	/// <summary>
	/// Unchecked public fields; unset strings stay null and ints zero.
	/// </summary>
	public string Name;
	public string contents;
	public string field;
	public int rank;
	public int rate;
	public int Ex;
}
