/// <summary>
/// Gender values for a person; NONE is zero, the enum's default value.
/// </summary>
public enum PersonGender {
	NONE = 0,
	Male = 1,
	Female = 2
}
