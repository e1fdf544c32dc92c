/*
 * Lazily created singleton that shows world-space bubbles for every alerting thought of one
 * selected type and moves the camera through them. Init must run first to build the bubble pool
 * and the active list. In testing mode, all public methods except GoToNextThoughtBubble return
 * early. Selecting the type already selected cycles to the next bubble. Selecting another type
 * returns the old bubbles to the pool and spawns new ones. HideThoughtBubbles resets both the
 * selection and the cycle index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PatientThoughtDisplayManager
{
    private static PatientThoughtDisplayManager instance;

    public static PatientThoughtDisplayManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PatientThoughtDisplayManager();
            }

            return instance;
        }
    }

    private List<WorldUI.ThoughtBubble> activeBubbles;
    /// <summary>
    /// Index into activeBubbles of the bubble the camera last centred on.
    /// </summary>
    private int centeredBubble;
    private ThoughtType selectedThoughtType;
    MonoPoolWrapper<WorldUI.ThoughtBubble> ThoughtBubbles;

    public void Init()
    {
        if (HossimSettings.IsTesting)
        {
            return;
        }

        // Both pool callbacks move the bubble under the shared bubbles parent; they differ only in
        // the active state they set.
        Action<WorldUI.ThoughtBubble> OnDisable = delegate (WorldUI.ThoughtBubble target)
        {
            target.gameObject.SetActive(false);
            target.transform.SetParent(GameController.Instance.ThoughtBubblesParent.transform);
        };

        Action<WorldUI.ThoughtBubble> OnEnable = delegate (WorldUI.ThoughtBubble target)
        {
            target.gameObject.SetActive(true);
            target.transform.SetParent(GameController.Instance.ThoughtBubblesParent.transform);
        };
        ThoughtBubbles = new MonoPoolWrapper<WorldUI.ThoughtBubble>(ResourcesManager.Instance.ThoughtBubblePrefab, 15, OnDisable, OnEnable);
        activeBubbles = new List<WorldUI.ThoughtBubble>();
    }

    public void ShowThoughtBubbles(ThoughtType thoughtType)
    {
        if (thoughtType == ThoughtType.None)
        {
            return;
        }

        if (HossimSettings.IsTesting)
        {
            return;
        }

        // Repeating the current selection steps through the existing bubbles instead of rebuilding
        // them.
        if (thoughtType == selectedThoughtType)
        {
            GoToNextThoughtBubble();
            return;
        }

        HideThoughtBubbles();

        List<PatientThought> thoughts = PatientThoughtManager.Instance.GetPatientThoughtsOfType(thoughtType);
        if (thoughts == null)
        {
            return;
        }

        for (int i = 0; i < thoughts.Count; i++)
        {
            if (!thoughts[i].ShouldShowAlert())
            {
                continue;
            }

            WorldUI.ThoughtBubble bubble = ThoughtBubbles.GetObjectFromPool();
            bubble.Refresh(thoughts[i]);
            activeBubbles.Add(bubble);
        }

        // The selection is recorded even when no bubble was spawned, so a repeated request for
        // this type only tries to cycle.
        selectedThoughtType = thoughtType;
        // centeredBubble is 0 after HideThoughtBubbles. This first step therefore centres index 1
        // when there are two or more bubbles, and index 0 when there is only one.
        GoToNextThoughtBubble();
    }

    public void HideThoughtBubbles()
    {
        if (HossimSettings.IsTesting)
        {
            return;
        }

        if (activeBubbles == null)
        {
            return;
        }

        for (int i = 0; i < activeBubbles.Count; i++)
        {
            activeBubbles[i].ReturnToPool();
        }

        activeBubbles.Clear();
        selectedThoughtType = ThoughtType.None;
        centeredBubble = 0;
    }

    public void ClearThoughtBubbles()
    {
        if (HossimSettings.IsTesting)
        {
            return;
        }

        ThoughtBubbles.ClearPool();
    }

    public void GoToNextThoughtBubble()
    {
        if (activeBubbles == null || activeBubbles.Count == 0)
        {
            return;
        }

        centeredBubble++;
        // Wraps to the first bubble after the last, so repeated clicks loop through all of them.
        if (centeredBubble >= activeBubbles.Count)
        {
            centeredBubble = 0;
        }

        WorldUI.ThoughtBubble bubble = activeBubbles[centeredBubble];
        CameraManager.Instance.AnimateCameraOverTarget(bubble.transform.position, false);
        CameraManager.Instance.AnimateCameraZoom(HossimSettings.MinZoomLevel + 1f, 0.5f);
    }
}
