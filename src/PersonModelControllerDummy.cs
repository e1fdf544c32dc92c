/*
 * Implements IPersonModelController without any scene model. Init only stores the Person, which
 * GetPerson returns, while the other members do nothing or return fixed values: null, false, NONE,
 * or a speed modifier of 1.
 */
using UnityEngine;

public class PersonModelControllerDummy : IPersonModelController
{
    public Person Person;

    #region Required Functions

    public void Destroy() { }

    public void Hold() { }

    public void Init(Person person)
    {
        Person = person;
    }

    public void SetName(string name) { }

    public Person GetPerson()
    {
        return Person;
    }

    public GameObject GetGameObj()
    {
        // No scene object exists for this controller, so this returns null.
        return null;
    }

    #endregion

    #region IPersonModelController Unused Functions

    public bool IsPlayingAnimation() { return false; }

    public bool ShouldPlayAnimation() { return false; }

    public void PushButton() { }

    public void ResetModelPosition() { }

    public void RotateModelTowards(Vector3 direction) { }

    public void SetModelPosition(Vector3 position) { }

    public void SetModelRotation(Vector3 rotation) { }

    public void SetRootPosition(Vector3 position) { }

    public void SetColliderLayer(int layer) { }

    public void SitDown() { }

    public void SitDownIdle() { }

    public void StandUp() { }

    public void Walk() { }

    public void PersonStateChanged() { }

    /// <summary>
    /// NONE, not IDLE, since no animation is ever applied.
    /// </summary>
    public PersonAnimState GetAnimationState()
    {
        return PersonAnimState.NONE;
    }


    public void ReplaceModelMaterial() { }
    public void SetModelRotation(Quaternion rotation) { }

    /// <summary>
    /// 1 keeps movement speed unscaled, the same as the base controller's default.
    /// </summary>
    public float GetMovementSpeedModifier() { return 1; }
    #endregion
}
