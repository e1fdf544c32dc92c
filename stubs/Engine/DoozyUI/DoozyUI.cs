// Stands in for the DoozyUI plug-in (namespace DoozyUI), written from the game's calls: UIElement panels that are
// shown and hidden by name through UIManager, UIManager's sound switch, UIButton, UIAnimator and the small data
// types that the game's DoozyUI_Data asset lists. Showing or hiding plays no animation: it sets the element's
// visibility (isVisible and its GameObject's active state) at once and raises the element's onShow/onHide events,
// to which a scene builder can hook the panels' OnShow/OnHide handlers (onInAnimationsFinish follows a show a frame
// later, onOutAnimationsFinish a hide a frame later if the element is still hidden then).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace DoozyUI
{
    /// <summary>A panel or widget that UIManager shows and hides by its elementName (and elementCategory).</summary>
    public class UIElement : MonoBehaviour
    {
        [Serializable]
        public class ElementName
        {
            public string elementName;
            public string elementCategory;
        }

        public const string DefaultCategory = "Uncategorized";

        static readonly List<UIElement> s_elements = new List<UIElement>();

        /// <summary>A scene names each element; one that no scene named gets a name of its own, so that
        /// showing or hiding it by name touches no other element.</summary>
        public string elementName;
        public string elementCategory = DefaultCategory;
        /// <summary>Hidden elements are also deactivated (their GameObject's active state follows isVisible).</summary>
        public bool disableWhenHidden = true;
        /// <summary>Hidden at start: at its Start, unless shown or hidden before, the element hides without raising its events.</summary>
        public bool startHidden;
        /// <summary>Raised when the element is shown / hidden.</summary>
        public UnityEvent onShow = new UnityEvent();
        public UnityEvent onHide = new UnityEvent();
        /// <summary>Raised when the element's opening animation has finished: with no animation, at the frame after
        /// the show, if it is still shown.</summary>
        public UnityEvent onInAnimationsFinish = new UnityEvent();
        /// <summary>Raised when the element's closing animation has finished: with no animation, at the frame after
        /// the hide, if it is still hidden (one hidden and shown again in a frame was never closed).</summary>
        public UnityEvent onOutAnimationsFinish = new UnityEvent();

        bool m_visible = true;
        bool m_shownOrHidden;
        bool m_outPending;

        static int s_unnamed;

        public UIElement()
        {
            lock (s_elements)
            {
                s_elements.Add(this);
                elementName = "UIElement#" + (++s_unnamed);
            }
        }

        /// <summary>Shown, and its GameObject active.</summary>
        public bool isVisible { get { return m_visible && gameObject != null && gameObject.activeSelf; } }

        void Start()
        {
            if (!startHidden || m_shownOrHidden) return;
            m_visible = false;
            if (disableWhenHidden) gameObject.SetActive(false);
        }

        /// <summary>Shows the element at once (instant or not: there is no animation); onShow is raised
        /// only when the element was hidden.</summary>
        public void Show(bool instantAction)
        {
            bool wasVisible = isVisible;
            m_visible = m_shownOrHidden = true;
            if (!gameObject.activeSelf) gameObject.SetActive(true);
            if (wasVisible) return;
            onShow.Invoke();
            if (onInAnimationsFinish.m_listeners.Count > 0) StartCoroutine(InAnimationsFinish());
        }

        System.Collections.IEnumerator InAnimationsFinish()
        {
            yield return null;
            if (isVisible) onInAnimationsFinish.Invoke();
        }

        /// <summary>Hides the element at once (instant or not: there is no animation); onHide (and a frame later
        /// onOutAnimationsFinish) is raised only when the element was shown (isVisible).</summary>
        public void Hide(bool instantAction)
        {
            bool wasVisible = isVisible;
            m_visible = false;
            m_shownOrHidden = true;
            if (wasVisible) onHide.Invoke();
            if (disableWhenHidden && this != null && gameObject.activeSelf) gameObject.SetActive(false);
            if (wasVisible && !m_outPending && onOutAnimationsFinish.m_listeners.Count > 0)
            {
                // the hidden element's GameObject is inactive and runs no coroutine: the engine calls back at the
                // start of the next frame
                m_outPending = true;
                int frame = Time.frameCount;
                EngineHost.Poll(() => Time.frameCount > frame, OutAnimationsFinish);
            }
        }

        void OutAnimationsFinish()
        {
            m_outPending = false;
            if (this != null && !isVisible) onOutAnimationsFinish.Invoke();
        }

        /// <summary>The living elements of the scene (and DontDestroyOnLoad objects), not assets.</summary>
        internal static List<UIElement> Living()
        {
            List<UIElement> r = new List<UIElement>();
            lock (s_elements)
            {
                s_elements.RemoveAll(e => (object)e.gameObject != null && e == null);
                foreach (UIElement e in s_elements)
                    if (e != null && (object)e.gameObject != null && !e.gameObject.m_asset) r.Add(e);
            }
            return r;
        }
    }

    /// <summary>Shows and hides UIElements by name, and keeps the UI sound switch (saved in PlayerPrefs).</summary>
    public static class UIManager
    {
        const string SoundStateKey = "DoozyUI.SoundState";
        static bool s_soundOn = true;

        public static bool isSoundOn { get { return s_soundOn; } }

        /// <summary>Reads the saved sound switch (on unless saved off).</summary>
        public static void SoundCheck()
        {
            s_soundOn = PlayerPrefs.GetInt(SoundStateKey, 1) == 1;
        }

        /// <summary>Flips the sound switch and saves it.</summary>
        public static void ToggleSound()
        {
            s_soundOn = !s_soundOn;
            PlayerPrefs.SetInt(SoundStateKey, s_soundOn ? 1 : 0);
            PlayerPrefs.Save();
        }

        /// <summary>Shows every element called elementName, whatever its category.</summary>
        public static void ShowUiElement(string elementName, bool instantAction = false)
        {
            foreach (UIElement e in UIElement.Living())
                if (e.elementName == elementName) e.Show(instantAction);
        }

        public static void ShowUiElement(string elementName, string elementCategory, bool instantAction = false)
        {
            foreach (UIElement e in UIElement.Living())
                if (e.elementName == elementName && e.elementCategory == elementCategory) e.Show(instantAction);
        }

        /// <summary>
        /// Hides every element called elementName, whatever its category. The game passes true as the third
        /// argument; the stand-in has nothing for it to change.
        /// </summary>
        public static void HideUiElement(string elementName, bool instantAction = false, bool option = true)
        {
            foreach (UIElement e in UIElement.Living())
                if (e.elementName == elementName) e.Hide(instantAction);
        }

        public static void HideUiElement(string elementName, string elementCategory, bool instantAction = false)
        {
            foreach (UIElement e in UIElement.Living())
                if (e.elementName == elementName && e.elementCategory == elementCategory) e.Hide(instantAction);
        }
    }

    /// <summary>A button known by name, with its click sound; clicks themselves go through UnityEngine.UI.Button.</summary>
    public class UIButton : MonoBehaviour
    {
        [Serializable]
        public class ButtonName
        {
            public string buttonName;
            public string buttonCategory;
        }

        [Serializable]
        public class ButtonSound
        {
            public string onClickSound;
        }

        public string buttonName = "";
        public string buttonCategory = UIElement.DefaultCategory;
    }

    /// <summary>Animation settings holder; only its sound data type is used by the game.</summary>
    public static class UIAnimator
    {
        [Serializable]
        public class SoundDetails
        {
            public string soundName;
        }
    }
}
