/*
 * Base controller for the UI above a grid item, which manages three child indicators found by
 * name: an unreachable marker, a money notification whose button collects money, and a range
 * indicator. Awake looks up the children and wires the money button. Init binds the grid item and
 * hides all three, loading the children first if they were not yet loaded. Every frame the money
 * icon follows the grid item's request, but only while the game loop runs and no UI display mode
 * is active. While visiting a hospital, all three indicators are forced hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace WorldUI {
    public abstract class GridItemUIController : MonoBehaviour, IGridItemUIController {

        public GameObject UnreachableIndicatorImage;
        public GameObject MoneyNotificationIcon;
        public GameObject RangeNotificationImage;

        protected GridItem GridItem;
        private bool elementsLoaded;
        /// <summary>
        /// Added to the subclass's range size before the size becomes the indicator scale.
        /// </summary>
        private static readonly int RangeIndicatorModifier = -2;

        public virtual void Init(GridItem gridItem) {
            GridItem = gridItem;
            InitUIElements();
        }

        protected virtual void InitUIElements() {
            if (!elementsLoaded)
                LoadUIElements();

            UnreachableIndicatorImage.gameObject.SetActive(false);
            MoneyNotificationIcon.gameObject.SetActive(false);
            RangeNotificationImage.gameObject.SetActive(false);
        }

        private void Awake() {
            LoadUIElements();
        }

        protected virtual void LoadUIElements() {
            // The children must be named ErrorImage, MoneyImage and Range somewhere below this
            // object.
            UnreachableIndicatorImage = TransformExtensions.FindDeepChild(this.transform, "ErrorImage").gameObject;
            MoneyNotificationIcon = TransformExtensions.FindDeepChild(this.transform, "MoneyImage").gameObject;
            RangeNotificationImage = TransformExtensions.FindDeepChild(this.transform, "Range").gameObject;
            AddMoneyButtonListener();
            elementsLoaded = true;
        }

        public void Update() {
            UpdateStep(Time.deltaTime);
        }

        protected virtual void UpdateStep(float deltaTime) {
            // Skips the update, leaving the money icon as it is, whenever GameLoopController says
            // updates should not run.
            if (!GameLoopController.ShouldRunUpdate()) {
                return;
            }

            // update notification icon
            var showMoneyNotification = GridItem.ShouldDisplayMoneyNotification() &&
                                        UIStateManager.DisplayMode == UIDisplayMode.None;
            ToggleMoneyImage(showMoneyNotification);
        }

        private void AddMoneyButtonListener() {
            if (MoneyNotificationIcon != null) {
                var btn = MoneyNotificationIcon.GetComponentInChildren<Button>();
                if (btn != null) {
                    btn.onClick.AddListener(MoneyButtonClicked);
                }
            }
        }

        public void ToggleUnreachableImage(bool flag) {
            if (GameStateManager.IsVisitingHospital) {
                UnreachableIndicatorImage.SetActive(false);
                return;
            }

            if (UnreachableIndicatorImage != null) {
                UnreachableIndicatorImage.SetActive(flag);
            }
        }

        public void ToggleMoneyImage(bool flag) {
            if (GameStateManager.IsVisitingHospital) {
                MoneyNotificationIcon.SetActive(false);
                return;
            }

            // SetActive is called only when the state changes, since this runs every frame.
            if (MoneyNotificationIcon != null && MoneyNotificationIcon.activeSelf != flag) {
                MoneyNotificationIcon.SetActive(flag);
            }
        }

        public void ToggleRangeImage(bool flag) {
            if (RangeNotificationImage == null) {
                return;
            }

            Vector3 scale = GetRangeIndicatorScale();

            // Also hidden when the computed scale is zero, which is the case for the base size of
            // -1.
            if (GameStateManager.IsVisitingHospital || scale == Vector3.zero) {
                RangeNotificationImage.SetActive(false);
                return;
            }

            if (RangeNotificationImage != null) {
                RangeNotificationImage.SetActive(flag);
                if (flag)
                    RangeNotificationImage.GetComponent<RectTransform>().localScale = scale;
            }
        }

        /// <summary>
        /// Turns a positive size into a uniform scale after adding the modifier of -2: size 5 gives
        /// (3, 3, 3), size 2 gives zero and so no indicator, and sizes of zero or less give zero.
        /// </summary>
        public virtual Vector3 GetRangeIndicatorScale() {
            var size = GetRangeIndicatorSize();

            var scale = Vector3.zero;
            if (size > 0) {
                size += RangeIndicatorModifier;
                scale = new Vector3(size, size, size);
            }

            return scale;
        }

        protected virtual int GetRangeIndicatorSize() {
            return -1;
        }

        private void MoneyButtonClicked() {
            if (GridItem != null) {
                GridItem.CollectMoney(true);
            }
        }

        /// <summary>
        /// Money claim effects start at the notification icon when it exists, otherwise at the grid
        /// item's position.
        /// </summary>
        public Vector3 GetClaimMoneyMarkerPosition() {
            if (MoneyNotificationIcon != null) {
                return MoneyNotificationIcon.transform.position;
            }

            return GridItem.Position;
        }
    }
}
