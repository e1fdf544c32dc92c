using UnityEngine;

/// <summary>
/// a dummy object which handles the initialization of displaying the instant costs
/// just in case we NEED to display things. as of now we do not need to display this
/// </summary>
public class InstantTimeDisplayDummy : IInstantTimeDisplay
{
	public void Init(IInstantTimeAction actionObject) { }

	public void SetDisplayIcon(Sprite icon) { }

	public void Delete() { }
}
