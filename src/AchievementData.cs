// Stands in for the game's missing pet achievement class (ReadXml.CreatePetStatusData).
public class AchievementData {
	public string kind;
	public string value;
}
