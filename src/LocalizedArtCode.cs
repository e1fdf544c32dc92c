/// <summary>
/// Localized art codes: NONE is 0, and the other three follow as 1 to 3.
/// </summary>
public enum LocalizedArtCode {
	NONE = 0,
	LevelUp,
	GreatJob,
	QuestComplete
}
