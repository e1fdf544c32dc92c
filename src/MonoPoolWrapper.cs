using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of instances of one prefab. GetObjectFromPool hands out a sleeping instance, or a new
/// clone of the prefab when none is left, and runs the awake action on it; ReturnObject runs the
/// sleep action and keeps the instance for the next request. Pooled instances are parented under
/// a GameObject with the given name when one is given.
/// </summary>
public class MonoPoolWrapper<T> : IMonoPool where T : MonoPoolObject
{
    private T prefab;
    private Action<T> sleepAction;
    private Action<T> awakeAction;
    private string parentName;
    private GameObject parentObject;

    private Stack<T> sleepingObjects = new Stack<T>();
    private List<T> createdObjects = new List<T>();

    public MonoPoolWrapper(T prefab, int initialCount, Action<T> sleepAction, Action<T> awakeAction, string parentName = null)
    {
        this.prefab = prefab;
        this.sleepAction = sleepAction;
        this.awakeAction = awakeAction;
        this.parentName = parentName;

        for (int i = 0; i < initialCount; i++)
        {
            T obj = CreateObject();
            if (obj == null)
            {
                break;
            }
            PutToSleep(obj);
        }
    }

    public T GetObjectFromPool()
    {
        T obj = null;
        while (obj == null && sleepingObjects.Count > 0)
        {
            // objects destroyed outside the pool (e.g. by a scene change) are dropped
            obj = sleepingObjects.Pop();
        }

        if (obj == null)
        {
            obj = CreateObject();
            if (obj == null)
            {
                return null;
            }
        }

        obj.IsInPool = false;
        if (awakeAction != null)
        {
            awakeAction(obj);
        }

        return obj;
    }

    public void ReturnObject(MonoPoolObject pooledObj)
    {
        T obj = pooledObj as T;
        if (obj == null || obj.IsInPool)
        {
            return;
        }

        PutToSleep(obj);
    }

    /// <summary>
    /// Destroys every instance this pool created and forgets them; later requests create new ones.
    /// </summary>
    public void ClearPool()
    {
        for (int i = 0; i < createdObjects.Count; i++)
        {
            if (createdObjects[i] != null)
            {
                createdObjects[i].Pool = null;
                UnityEngine.Object.Destroy(createdObjects[i].gameObject);
            }
        }

        createdObjects.Clear();
        sleepingObjects.Clear();

        if (parentObject != null)
        {
            UnityEngine.Object.Destroy(parentObject);
        }
        parentObject = null;
    }

    private void PutToSleep(T obj)
    {
        obj.IsInPool = true;
        if (sleepAction != null)
        {
            sleepAction(obj);
        }

        Transform parent = GetParent();
        if (parent != null && obj.transform.parent != parent)
        {
            obj.transform.SetParent(parent, true);
        }

        sleepingObjects.Push(obj);
    }

    private T CreateObject()
    {
        if (prefab == null)
        {
            Debug.LogError("Pool " + parentName + " has no prefab to create objects from!");
            return null;
        }

        T obj = UnityEngine.Object.Instantiate(prefab, GetParent());
        obj.Pool = this;
        obj.IsInPool = false;
        createdObjects.Add(obj);
        return obj;
    }

    private Transform GetParent()
    {
        if (string.IsNullOrEmpty(parentName))
        {
            return null;
        }

        if (parentObject == null)
        {
            parentObject = new GameObject(parentName);
        }

        return parentObject.transform;
    }
}
