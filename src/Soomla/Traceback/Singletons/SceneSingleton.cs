using UnityEngine;

namespace Soomla.Traceback.Singletons
{
    /// <summary>
    /// Scene singletons will be locally instantiated in each scene.
    /// If declared as a public prefab, we will attempt to find it and clone it.
    /// If not, we will search the scene for an existing instance.
    /// If no instance is found, a new instance will be created.
    /// </summary>
    public abstract class SceneSingleton : UnitySingleton
    {
        
    }
}
