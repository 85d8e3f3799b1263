//スキルの説明データ
public class SkillData {
	/// <summary>
	/// Both strings stay null until set; nothing here checks them.
	/// </summary>
	public string name;
	public string caption;
}
