//ペットの実績データ
public class AchievementData {
	/// <summary>
	/// Both fields are plain strings, and nothing here parses them.
	/// </summary>
	public string kind;
	public string value;
}
