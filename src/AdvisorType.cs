/// <summary>
/// Three advisor kinds, numbered 0 to 2 in declared order.
/// </summary>
public enum AdvisorType {
	Warning,
	Update,
	Session
}
