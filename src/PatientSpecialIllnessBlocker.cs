/// <summary>
/// Blocker for special-illness patients: it never reports itself as clearable, gives an empty
/// reason and returns true whenever Unblock is called.
/// </summary>
public class PatientSpecialIllnessBlocker : PatientBlocker
{
    public override bool CanUnblock(Patient patient)
    {
        return false;
    }

    public override string GetReason(Patient patient)
    {
        return string.Empty;
    }

    public override bool Unblock(Patient patient)
    {
        return true;
    }

    public override BlockerType GetBlockerType()
    {
        return BlockerType.SpecialIllness;
    }
}
