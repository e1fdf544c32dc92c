/*
 * Drives registered UI elements from one scene object on each physics step, passing them the
 * step's time. It also keeps at most one governing LockedUIElement per GameObject and refreshes
 * its toggle after the elements update. Elements and lockers register through the Add methods on
 * Instance, which must run after Awake has created the collections.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIUpdateManager : MonoBehaviour
{
    private static UIUpdateManager instance;
    private List<IUpdateableUIElement> updateElements;
    private Dictionary<GameObject, LockedUIElement> objectsCurrentLocker;

    private bool initialized;

    public static UIUpdateManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<UIUpdateManager>();
            }

            return instance;
        }
    }

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// The guard keeps a second call from discarding elements that are already registered.
    /// </summary>
    void Init()
    {
        if (initialized) return;
        updateElements = new List<IUpdateableUIElement>();
        objectsCurrentLocker = new Dictionary<GameObject, LockedUIElement>();
        initialized = true;
    }

    void FixedUpdate()
    {
        if (!GameLoopController.ShouldRunUpdate())
            return;

        // Inside FixedUpdate, Time.deltaTime returns the fixed step length.
        var deltaTime = Time.deltaTime;

        // Null entries are skipped but stay in the list until OnDestroy clears it.
        for (int i = 0; i < updateElements.Count; i++)
        {
            if (updateElements[i] != null)
            {
                updateElements[i].UpdateStep(deltaTime);
            }
        }

        foreach (var lockedUIElementKvp in objectsCurrentLocker)
        {
            lockedUIElementKvp.Value.RefreshToggle();
        }
    }

    public void AddUpdateableElement(IUpdateableUIElement element)
    {
        if (element == null)
        {
            return;
        }
        updateElements.Add(element);
    }

    public void AddLocker(LockedUIElement locker)
    {
        if (!objectsCurrentLocker.ContainsKey(locker.gameObject))
        {
            objectsCurrentLocker.Add(locker.gameObject, locker);
        }
        else
        {
            var currentLocker = objectsCurrentLocker[locker.gameObject];
            // A lower Priority number wins, so a current 2 is replaced by a new 1. Otherwise a
            // still-locked locker displaces an unlocked one, so a current unlocked 1 gives way to
            // a new locked 3.
            if (currentLocker.Priority > locker.Priority)
            {
                objectsCurrentLocker[locker.gameObject] = locker;
            }
            else if (currentLocker.IsUnlocked() && !locker.IsUnlocked())
            {
                objectsCurrentLocker[locker.gameObject] = locker;
            }
        }
    }
    void OnDestroy()
    {
        updateElements.Clear();
    }
}
