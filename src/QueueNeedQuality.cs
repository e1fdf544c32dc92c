/// <summary>
/// Seating quality for queueing patients; the int values are compared as need qualities.
/// </summary>
public enum QueueNeedQuality {
	None = 0,
	BasicSeating = 1
}
