/// <summary>
/// The data we're going to use for each cell
/// </summary>
public class BeautyLevelListData
{
	/// <summary>
	/// Index into AestheticsDefinition.BeautyQualityLevels, set from the list controller's loop
	/// counter.
	/// </summary>
	public int LevelIndex;

	public BeautyLevelListData(int levelIndex)
	{
		LevelIndex = levelIndex;
	}
}
