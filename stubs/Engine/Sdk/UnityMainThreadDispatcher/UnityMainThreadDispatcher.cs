// Stand-in for the open-source UnityMainThreadDispatcher helper (global namespace), written from
// the calls in src/ (HttpCommMethod, WebSocketCommMethod, LoginController, TutorialManager,
// AppUtil, PatientGenerator): Instance().Enqueue of a coroutine or an Action. Work queued from any
// thread runs in the dispatcher's Update on the next frame; a coroutine is started there.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnityMainThreadDispatcher : MonoBehaviour
{
    private readonly Queue<Action> executionQueue = new Queue<Action>();
    private static UnityMainThreadDispatcher instance;

    public static UnityMainThreadDispatcher Instance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType<UnityMainThreadDispatcher>();
            if (instance == null)
            {
                GameObject holder = new GameObject("UnityMainThreadDispatcher");
                instance = holder.AddComponent<UnityMainThreadDispatcher>();
                DontDestroyOnLoad(holder);
            }
        }
        return instance;
    }

    public void Enqueue(IEnumerator action)
    {
        lock (executionQueue)
        {
            executionQueue.Enqueue(() => { StartCoroutine(action); });
        }
    }

    public void Enqueue(Action action)
    {
        Enqueue(ActionWrapper(action));
    }

    private IEnumerator ActionWrapper(Action action)
    {
        action();
        yield return null;
    }

    void Update()
    {
        Action[] pending;
        lock (executionQueue)
        {
            pending = executionQueue.ToArray();
            executionQueue.Clear();
        }
        for (int i = 0; i < pending.Length; i++)
        {
            pending[i]();
        }
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
