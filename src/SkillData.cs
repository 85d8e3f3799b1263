// Stands in for the game's missing skill description class (ReadXml.Read*SkillDetailData).
public class SkillData {
	public string name;
	public string caption;
}
