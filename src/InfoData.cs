//お知らせ・プレゼントのデータ
public class InfoData {
	/// <summary>
	/// Unchecked public fields; unset strings stay null and ints zero.
	/// </summary>
	public string title;
	public string text;
	public string regist_data;
	public string present_text;
	public int present_type;
	public int present_cnt;
}
