/// <summary>
/// None is 0, and the seven groups after it take values 1 through 7.
/// </summary>
public enum SpecialSymptomGroup {
	None = 0,
	Head,
	Lab,
	Chest,
	General,
	Abdomen,
	Temperature,
	Throat
}
