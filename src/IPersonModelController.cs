/*
 * Person view: bound by Init, it names, moves and rotates the model, sets the collider layer,
 * reports a speed modifier and animation state, swaps the material and is destroyed.
 */
using UnityEngine;

public interface IPersonModelController
{
    void Init(Person person);
    void SetName(string name);
    void Destroy();
    Person GetPerson();
    void SetRootPosition (Vector3 position);
    void RotateModelTowards (Vector3 direction);    
    void SetModelRotation (Vector3 rotation);
    void SetModelRotation(Quaternion rotation);
    void SetModelPosition (Vector3 position);
    void ResetModelPosition ();
    void SetColliderLayer(int layer);
    float GetMovementSpeedModifier();
    bool IsPlayingAnimation();
    bool ShouldPlayAnimation();
    void ReplaceModelMaterial();
    GameObject GetGameObj();
}
