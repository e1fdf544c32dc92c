/// <summary>
/// Base for a patient blocker: it supplies a reason text, decides whether and how to unblock, and
/// reports its BlockerType.
/// </summary>
public abstract class PatientBlocker
{
	public virtual string GetRichReason(Patient patient)
	{
		return GetReason(patient);
	}

	public abstract string GetReason(Patient patient);

	public abstract bool CanUnblock(Patient patient);

	public abstract bool Unblock(Patient patient);

	public abstract BlockerType GetBlockerType();
}
