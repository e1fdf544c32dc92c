/// <summary>
/// City event art kinds numbered 0 to 3, with None first.
/// </summary>
public enum CityEventArtType { None = 0, Accident, Crowd, Epidemic }
