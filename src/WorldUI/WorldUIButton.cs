/*
 * Base class for buttons in the game world. The label is set once at Start from an overridable
 * GetButtonLabel. Visibility is polled on the fixed step, every 0.25 s by default, while the game
 * loop runs. The button shows only when no other hospital is visited, the game state is Idle and
 * the display mode is None; subclasses override the label, the visibility rule or the interval.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace WorldUI
{
    public class WorldUIButton : MonoBehaviour
    {
        public GameObject DisplayObject;
        public TMP_Text ButtonLabel;
        /// <summary>
        /// Builds up Time.deltaTime, which is the fixed step inside FixedUpdate. With a 0.02 s
        /// step, 13 steps reach 0.26 and trigger a check. Resetting to 0 discards the overshoot.
        /// </summary>
        private float visibilityUpdateTimer = 0;

        protected virtual float VisibilityUpdateInterval => 0.25f;

        private void Start()
        {
            this.Init();
        }

        protected virtual void Init()
        {
            this.UpdateButtonLabel();
        }

        private void UpdateButtonLabel()
        {
            if (this.ButtonLabel != null)
            {
                string label = this.GetButtonLabel();
                this.ButtonLabel.text = label;
            }
        }

        protected virtual string GetButtonLabel()
        {
            return string.Empty;
        }

        public void FixedUpdate()
        {
            if (!GameLoopController.ShouldRunUpdate())
            {
                return;
            }
            this.visibilityUpdateTimer += Time.deltaTime;
            if (this.visibilityUpdateTimer >= this.VisibilityUpdateInterval)
            {
                this.ToggleButtonVisibility();
                this.visibilityUpdateTimer = 0;
            }
        }

        private void ToggleButtonVisibility()
        {
            bool displayButton = this.GetButtonVisibility();
            this.DisplayObject.SetActive(displayButton);
        }

        /// <summary>
        /// Checks run in order: visiting, then a non-Idle game state, then any display mode other
        /// than None.
        /// </summary>
        public virtual bool GetButtonVisibility()
        {
            // If we are visiting a hospital, no UI should be shown
            if (GameStateManager.IsVisitingHospital)
            {
                return false;
            }
        
            GameState state = GameStateManager.Instance.CurrentGameState;
            if (state != GameState.Idle)
            {
                return false;
            }

            UIDisplayMode displayMode = UIStateManager.DisplayMode;
            return displayMode == UIDisplayMode.None;
        }
    }
}
