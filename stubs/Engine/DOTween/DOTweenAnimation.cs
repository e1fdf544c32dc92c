// Stands in for DOTween Pro's DOTweenAnimation component (namespace DG.Tweening), written from the game's calls:
// an animation set up on a UI object and driven by DORewind/DORestart/DOPlay/DOPause. Nothing moves here: playing
// the animation finishes it at the next frame and then invokes onComplete, so listeners added right after DOPlay
// are called; a rewound or paused animation does not finish until it is played again.
using UnityEngine;
using UnityEngine.Events;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public float duration = 1f;
        public float delay;
        public int loops = 1;
        public LoopType loopType = LoopType.Restart;
        public Ease easeType = Ease.OutQuad;
        public string id = "";
        public bool autoKill = true;

        public UnityEvent onStart = new UnityEvent();
        public UnityEvent onComplete = new UnityEvent();

        Tween m_tween;

        Tween Current
        {
            get
            {
                if (m_tween == null || m_tween.killed)
                {
                    Tweener t = new Tweener();
                    t.target = this;
                    t.id = id;
                    t.loops = loops == 0 ? 1 : loops;
                    t.loopType = loopType;
                    t.autoKill = false;
                    t.onStart = () => { if (this != null) onStart.Invoke(); };
                    t.onComplete = () => { if (this != null) onComplete.Invoke(); };
                    t.playing = false;
                    t.Schedule();
                    m_tween = t;
                }
                return m_tween;
            }
        }

        /// <summary>Plays the animation from where it is; it finishes at the next frame.</summary>
        public void DOPlay() { Current.Play(); }

        public void DOPlayForward() { DOPlay(); }

        public void DOPlayBackwards() { DOPlay(); }

        /// <summary>Plays the animation again from its start; it finishes at the next frame.</summary>
        public void DORestart(bool fromHere = false) { Current.Restart(); }

        /// <summary>Back to the start, paused.</summary>
        public void DORewind() { Current.Rewind(); }

        public void DOPause() { Current.Pause(); }

        public void DOTogglePause()
        {
            if (Current.playing) DOPause(); else DOPlay();
        }

        public void DOComplete() { Current.Complete(); }

        public void DOKill()
        {
            if (m_tween != null) m_tween.Kill(false);
            m_tween = null;
        }

        void OnDestroy() { DOKill(); }
    }
}
