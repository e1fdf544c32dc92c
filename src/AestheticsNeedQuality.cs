/// <summary>
/// Marks whether an aesthetics need is present: None is 0, Aesthetics 1.
/// </summary>
public enum AestheticsNeedQuality {
	None = 0,
	Aesthetics = 1
}
