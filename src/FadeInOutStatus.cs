/// <summary>
/// Seven fade modes numbered 0 to 6, four with an AfterCollision suffix.
/// </summary>
public enum FadeInOutStatus {
	In,
	Out,
	InOut,
	In_OutAfterCollision,
	InAfterCollision,
	OutAfterCollision,
	InOutAfterCollision
}
