/// <summary>
/// Two modes for an assignment list: unassigned entries or assigned ones.
/// </summary>
public enum AssignmentListMode {
	Unassigned,
	Assigned
}
