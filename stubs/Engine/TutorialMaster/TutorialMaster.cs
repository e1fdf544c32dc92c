// Stands in for the Tutorial Master plug-in (HardCodeLab.TutorialMaster and the TutorialMasterScript component),
// written from the game's calls. TutorialMasterScript holds the tutorials and their frames (what a scene would have
// set up in the editor); HardCodeLab.TutorialMaster keeps which tutorial and frame play, starts, stops and advances
// them, saves which tutorials are complete or in progress in PlayerPrefs, and raises the events that a
// TutorialMasterEventsSystem on the same GameObject exposes (its public UnityEvent fields OnTutorialStart,
// OnTutorialEnd and OnFrameEnter): OnTutorialStart when a tutorial starts (its first frame is entered with it),
// OnFrameEnter when Next/Goto enter another frame, OnTutorialEnd when the last frame is passed (the tutorial is then
// complete) or Stop ends it (not complete). Nothing is drawn: the pointer arrow, when one is set, is only placed
// at the frame's target.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;

/// <summary>The tutorials of a scene.</summary>
public class TutorialMasterScript : MonoBehaviour
{
    [Serializable]
    public class frameClass
    {
        public string name = "";
        /// <summary>The object the frame points at (its click moves the tutorial on in the game).</summary>
        public GameObject targetObject;
        public bool detectClicksFromChildren;
        /// <summary>Anchored position of the frame's text panel.</summary>
        public Vector2 tutorialFramePosition;
        public float arrowOffset_x;
        public float arrowOffset_y;
        /// <summary>0: no advisor picture; n: the n-th advisor picture.</summary>
        public int advisorType;
        public Vector2 advisorOffset;
        public Sprite extraImage;
        public bool delaySmallGreenArrow;
    }

    [Serializable]
    public class tutorialClass
    {
        public string name = "";
        public bool isComplete;
        public bool inProgress;
        public List<frameClass> myFrames = new List<frameClass>();
    }

    public List<tutorialClass> myTutorials = new List<tutorialClass>();

    /// <summary>Optional object placed at the current frame's target by PointArrowAtTarget.</summary>
    public GameObject pointerArrow;

    static readonly frameClass s_noFrame = new frameClass();

    /// <summary>The frame now playing (an empty frame when no tutorial plays).</summary>
    public frameClass frame_data
    {
        get
        {
            int t = HardCodeLab.TutorialMaster.tutorial.id, f = HardCodeLab.TutorialMaster.frame.id;
            if (!HardCodeLab.TutorialMaster.tutorial.isPlaying || t < 0 || t >= myTutorials.Count) return s_noFrame;
            List<frameClass> frames = myTutorials[t].myFrames;
            return f >= 0 && f < frames.Count ? frames[f] : s_noFrame;
        }
    }

    /// <summary>Shows the pointer arrow when the current frame has a target, and places it there.</summary>
    public void ConfigurePointerArrow()
    {
        if (pointerArrow == null) return;
        bool show = HardCodeLab.TutorialMaster.tutorial.isPlaying && frame_data.targetObject != null;
        pointerArrow.SetActive(show);
        if (show) PointArrowAtTarget();
    }

    /// <summary>Places the pointer arrow at the current frame's target, moved by the frame's arrow offsets.</summary>
    public void PointArrowAtTarget()
    {
        frameClass frame = frame_data;
        if (pointerArrow == null || frame.targetObject == null) return;
        pointerArrow.transform.position = frame.targetObject.transform.position + new Vector3(frame.arrowOffset_x, frame.arrowOffset_y, 0f);
    }

    // Registers the script and reads the saved progress into the tutorials it holds (call
    // TutorialMaster.data.AssignData again after adding tutorials later).
    void Awake()
    {
        HardCodeLab.TutorialMaster.Register(this);
        HardCodeLab.TutorialMaster.data.AssignData();
    }
}

namespace HardCodeLab
{
    public static class TutorialMaster
    {
        const string KeyPrefix = "TutorialMaster.";
        static TutorialMasterScript s_script;

        // A new scene's script starts with no tutorial playing.
        internal static void Register(TutorialMasterScript script)
        {
            if (s_script == null)
            {
                tutorial.isPlaying = false;
                tutorial.id = 0;
                frame.id = 0;
            }
            s_script = script;
        }

        /// <summary>The tutorial that plays.</summary>
        public static readonly TutorialState tutorial = new TutorialState();
        /// <summary>The frame that plays.</summary>
        public static readonly FrameState frame = new FrameState();
        /// <summary>The saved progress.</summary>
        public static readonly DataState data = new DataState();

        public sealed class TutorialState
        {
            /// <summary>The tutorial playing (or the last one played).</summary>
            public int id;
            public bool isPlaying;

            /// <summary>The scene's TutorialMasterScript.</summary>
            public TutorialMasterScript tmObject
            {
                get
                {
                    if (s_script == null) s_script = UnityEngine.Object.FindObjectOfType<TutorialMasterScript>();
                    return s_script;
                }
            }

            /// <summary>Starts tutorial tutorialId at its first frame. The second argument (the game passes false) has
            /// nothing to change here.</summary>
            public void Start(int tutorialId, bool option)
            {
                TutorialMasterScript tm = tmObject;
                if (tm == null || tutorialId < 0 || tutorialId >= tm.myTutorials.Count)
                {
                    Debug.LogError("Tutorial Master: cannot start tutorial " + tutorialId);
                    return;
                }
                if (isPlaying) Stop();
                id = tutorialId;
                frame.id = 0;
                isPlaying = true;
                tm.myTutorials[tutorialId].inProgress = true;
                data.UpdatePlayerPrefs();
                tm.ConfigurePointerArrow();
                Raise("OnTutorialStart");
                if (isPlaying && id == tutorialId && tm.myTutorials[tutorialId].myFrames.Count == 0) Finish(true);
            }

            /// <summary>Ends the tutorial playing without completing it.</summary>
            public void Stop()
            {
                if (!isPlaying) return;
                Finish(false);
            }

            internal void Finish(bool completed)
            {
                TutorialMasterScript tm = tmObject;
                isPlaying = false;
                if (tm != null && id >= 0 && id < tm.myTutorials.Count)
                {
                    tm.myTutorials[id].inProgress = false;
                    if (completed) tm.myTutorials[id].isComplete = true;
                }
                data.UpdatePlayerPrefs();
                if (tm != null) tm.ConfigurePointerArrow();
                Raise("OnTutorialEnd");
            }
        }

        public sealed class FrameState
        {
            /// <summary>The frame playing, from 0.</summary>
            public int id;

            /// <summary>Enters the next frame; past the last frame the tutorial completes.</summary>
            public void Next()
            {
                if (!tutorial.isPlaying) return;
                Goto(id + 1);
            }

            /// <summary>Enters frame frameId; past the last frame the tutorial completes.</summary>
            public void Goto(int frameId)
            {
                TutorialMasterScript tm = tutorial.tmObject;
                if (!tutorial.isPlaying || tm == null || frameId < 0) return;
                if (frameId >= tm.myTutorials[tutorial.id].myFrames.Count)
                {
                    tutorial.Finish(true);
                    return;
                }
                id = frameId;
                tm.ConfigurePointerArrow();
                Raise("OnFrameEnter");
            }
        }

        public sealed class DataState
        {
            /// <summary>How many tutorials are complete.</summary>
            public int tutorialsCompleted;

            /// <summary>Saves each tutorial's complete and in-progress flags in PlayerPrefs.</summary>
            public void UpdatePlayerPrefs()
            {
                TutorialMasterScript tm = tutorial.tmObject;
                if (tm == null) return;
                int done = 0;
                for (int i = 0; i < tm.myTutorials.Count; i++)
                {
                    PlayerPrefs.SetInt(KeyPrefix + i + ".complete", tm.myTutorials[i].isComplete ? 1 : 0);
                    PlayerPrefs.SetInt(KeyPrefix + i + ".inProgress", tm.myTutorials[i].inProgress ? 1 : 0);
                    if (tm.myTutorials[i].isComplete) done++;
                }
                tutorialsCompleted = done;
                PlayerPrefs.Save();
            }

            /// <summary>Reads the saved flags back into the tutorials.</summary>
            public void AssignData()
            {
                TutorialMasterScript tm = tutorial.tmObject;
                if (tm == null) return;
                int done = 0;
                for (int i = 0; i < tm.myTutorials.Count; i++)
                {
                    tm.myTutorials[i].isComplete = PlayerPrefs.GetInt(KeyPrefix + i + ".complete", 0) == 1;
                    tm.myTutorials[i].inProgress = PlayerPrefs.GetInt(KeyPrefix + i + ".inProgress", 0) == 1;
                    if (tm.myTutorials[i].isComplete) done++;
                }
                tutorialsCompleted = done;
            }

            /// <summary>Forgets every tutorial's progress, saved and in game.</summary>
            public void Reset()
            {
                TutorialMasterScript tm = tutorial.tmObject;
                if (tm != null)
                {
                    foreach (TutorialMasterScript.tutorialClass t in tm.myTutorials)
                    {
                        t.isComplete = false;
                        t.inProgress = false;
                    }
                    UpdatePlayerPrefs();
                }
                tutorialsCompleted = 0;
            }
        }

        // Invokes the UnityEvent field of that name on the components beside the TutorialMasterScript.
        static void Raise(string eventName)
        {
            TutorialMasterScript tm = tutorial.tmObject;
            if (tm == null) return;
            foreach (Component c in tm.GetComponents<Component>())
            {
                if (c == null || c is TutorialMasterScript) continue;
                FieldInfo f = c.GetType().GetField(eventName, BindingFlags.Public | BindingFlags.Instance);
                if (f != null && f.GetValue(c) is UnityEvent e) e.Invoke();
            }
        }
    }
}
