using UnityEngine;

/// <summary>
/// A component whose GameObject is kept in a MonoPoolWrapper and reused instead of destroyed.
/// The pool calls its awake action when it hands the object out and its sleep action when the
/// object comes back; the default actions activate or deactivate the object and call OnAwake or
/// OnSleep.
/// </summary>
public class MonoPoolObject : MonoBehaviour
{
    private IMonoPool pool;
    private bool isInPool;

    public IMonoPool Pool
    {
        get { return pool; }
        set { pool = value; }
    }

    public bool IsInPool
    {
        get { return isInPool; }
        set { isInPool = value; }
    }

    public static void DefaultAwakeAction(MonoPoolObject target)
    {
        if (target == null)
        {
            return;
        }

        target.gameObject.SetActive(true);
        target.OnAwake();
    }

    public static void DefaultSleepAction(MonoPoolObject target)
    {
        if (target == null)
        {
            return;
        }

        target.OnSleep();
        target.gameObject.SetActive(false);
    }

    /// <summary>
    /// Called by the default awake action when the object is taken from the pool.
    /// </summary>
    protected virtual void OnAwake()
    {
    }

    /// <summary>
    /// Called by the default sleep action when the object goes back to the pool.
    /// </summary>
    protected virtual void OnSleep()
    {
    }

    /// <summary>
    /// Gives the object back to its pool. An object that came from no pool is destroyed.
    /// </summary>
    public void ReturnToPool()
    {
        if (pool != null)
        {
            pool.ReturnObject(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
