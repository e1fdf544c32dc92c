/// <summary>
/// Blocker kinds whose numbers are pinned explicitly: 0, 1, 3, 10 and 500.
/// </summary>
public enum BlockerType {
	None,
	SpecificRoom,
	SpecialIllness = 3,
	RandomItemDialog = 10,
	TutorialDialog = 500
}
