/// <summary>
/// Prop UI controller with empty members, which PropManager assigns to props under test settings.
/// </summary>
public class PropUIControllerDummy : GridItemUIControllerDummy, IPropUIController
{
    public void Init(Prop prop) { }

    public void UpdateBinReachability(bool unreachable) { }
}
