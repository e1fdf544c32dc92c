/*
 * Moves a vehicle's Animator through one "Leaving" bool: SendVehicle sets it, VehicleArriving
 * clears it, and VehicleArrived stops child animations once the arrival ends. Each call does
 * nothing when the flag already has the wanted value, so a repeated send or arrival does not
 * restart child animations.
 */
using UnityEngine;

public class VehicleAnimation : MonoBehaviour
{
	[SerializeField]
	private Animator animator;

	[SerializeField]
	private AnimationClip arrivingVehicleAnimation;

	private const string LeavingBoolParameterName = "Leaving";

	public void SendVehicle()
	{
		if (animator.GetBool(LeavingBoolParameterName))
		{
			return;
		}
		animator.SetBool(LeavingBoolParameterName, true);
		ToggleChildAnimations( true );
	}

	public void VehicleArriving()
	{
		if (!animator.GetBool(LeavingBoolParameterName))
		{
			return;
		}
		animator.SetBool(LeavingBoolParameterName, false);
        ToggleChildAnimations( true );
	}

	public void VehicleArrived()
	{
	    ToggleChildAnimations( false );
	}

    /// <summary>
    /// Empty hook that subclasses can override to turn their own child animations on while the
    /// vehicle moves and off once it has arrived.
    /// </summary>
    protected virtual void ToggleChildAnimations( bool flag )
    {
    }

    public float GetArrivingAnimationLength()
	{
		return arrivingVehicleAnimation.length;
	}
}
