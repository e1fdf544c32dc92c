/// <summary>
/// One method that lets an environment object react to a tap.
/// </summary>
public interface IEnvironmentInteract {
	void Tap();
}
