/*
 * Drives the world-space overlay above a patient. Init locates the child panels by name and hides
 * them, and FixedUpdate then recomputes on every physics step whether the blocker, cure-status and
 * selection panels should be visible, from the patient's state and the global UI display mode.
 * ShowThoughtBubble shows a thought bubble on demand, and a coroutine hides it about three seconds
 * later; a newer bubble restarts that timer. Clicking any of the bubble buttons opens the person's
 * details through the game and UI controllers. Any panel whose child is absent stays null, and
 * panel accesses are guarded for that.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace WorldUI
{
    public class PatientUIController : MonoBehaviour, IPersonUIController
    {
        //UI elements
        private GameObject uiCanvas;
        private GameObject thoughtPanel;
        private Image thoughtPanelImage;
        private Image thoughtPanelBgImage;
        private GameObject blockerPanel;
        private GameObject cureStatusPanel;
        private Image cureStatusImage;
        private GameObject selectionIndicatorPanel;
        /// <summary>
        /// Handle of the running hide coroutine, kept so a newer bubble can stop it before starting
        /// its own.
        /// </summary>
        private Coroutine hideThoughtRoutine;
        
        /// <summary>
        /// Set by Init; the blocker and cure-status refreshes do nothing unless this is a Patient.
        /// </summary>
        public Person Person;

        /// <summary>
        /// Fetches and resets the panels, then hides the whole canvas while a foreign hospital is
        /// being viewed. It must run before Start, because AddButtonListeners only wires panels
        /// that were already found here.
        /// </summary>
        public void Init(Person person)
        {
            this.Person = person;
            FetchUIElements();
            ToggleThoughtPanel(false);
            if (GameStateManager.IsVisitingHospital && this.uiCanvas != null)
            {
                this.uiCanvas.gameObject.SetActive(false);
            }
        }

        public void Start()
        {
            AddButtonListeners();
        }

        /// <summary>
        /// Each lookup searches the hierarchy by child name, and a missing child leaves its field
        /// null. The two images are looked up inside their own panels, and FaceIcon is only taken
        /// when thoughtPanelImage is not already set. The method ends by deactivating the thought,
        /// cure and blocker panels.
        /// </summary>
        private void FetchUIElements()
        {
            Transform uiPanelChild = this.transform.FindDeepChild("Canvas");
            if (uiPanelChild != null)
            {
                this.uiCanvas = uiPanelChild.gameObject;
            }
            
            uiPanelChild = transform.FindDeepChild("ThoughtPanel");
            if (uiPanelChild != null)
            {
                this.thoughtPanel = uiPanelChild.gameObject;
            }

            uiPanelChild = transform.FindDeepChild("SelectionIndicatorPanel");
            if (uiPanelChild != null)
            {
                this.selectionIndicatorPanel = uiPanelChild.gameObject;
            }
            
            uiPanelChild = transform.FindDeepChild("CureStatusPanel");
            if (uiPanelChild != null)
            {
                this.cureStatusPanel = uiPanelChild.gameObject;
            }
            
            if (this.cureStatusPanel != null)
            {
                uiPanelChild = cureStatusPanel.transform.FindDeepChild("CureStatusImage");
                if (uiPanelChild != null)
                {
                    cureStatusImage = uiPanelChild.GetComponent<Image>();
                }
            }
            
            uiPanelChild = transform.FindDeepChild("BlockedPanel");
            if (uiPanelChild != null)
            {
                this.blockerPanel = uiPanelChild.gameObject;
            }

            if (this.thoughtPanel != null)
            {
                uiPanelChild = thoughtPanel.transform.FindDeepChild("ThoughtBubbleBg");
                if (uiPanelChild != null)
                {
                    thoughtPanelBgImage = uiPanelChild.GetComponent<Image>();
                }

                uiPanelChild = thoughtPanel.transform.FindDeepChild("FaceIcon");
                if (uiPanelChild != null && thoughtPanelImage == null)
                {
                    thoughtPanelImage = uiPanelChild.GetComponent<Image>();
                }
            }

            ResetUIElements();
        }

        /// <summary>
        /// Hooks one BubbleClicked handler to all three panels. The blocker's button is searched
        /// among its children, while the other two must sit on the panel itself. Each call adds
        /// another listener, so it runs once, from Start.
        /// </summary>
        private void AddButtonListeners()
        {
            if (this.blockerPanel != null)
            {
                Button bubbleButton = blockerPanel.GetComponentInChildren<Button>();
                if (bubbleButton != null)
                {
                    bubbleButton.onClick.AddListener(this.BubbleClicked);
                }
            }
            
            if (this.thoughtPanel != null)
            {
                Button bubbleButton = thoughtPanel.GetComponent<Button>();
                if (bubbleButton != null)
                {
                    bubbleButton.onClick.AddListener(this.BubbleClicked);
                }
            }
            
            if (this.cureStatusPanel != null)
            {
                Button bubbleButton = cureStatusPanel.GetComponent<Button>();
                if (bubbleButton != null)
                {
                    bubbleButton.onClick.AddListener(this.BubbleClicked);
                }
            }
        }

        private void ResetUIElements()
        {
            if (this.thoughtPanel != null)
            {
                this.thoughtPanel.SetActive(false);
            }
            if (this.cureStatusPanel != null)
            {
                this.cureStatusPanel.SetActive(false);
            }
            if (this.blockerPanel != null)
            {
                this.blockerPanel.SetActive(false);
            }
        }

        /// <summary>
        /// Only deactivates the panels; the coroutine and the click listeners are left as they are.
        /// </summary>
        public void Destroy()
        {
            this.ResetUIElements();
        }

        /// <summary>
        /// Polls state on every physics step instead of reacting to events, so the indicators
        /// follow changes within one step.
        /// </summary>
        public void FixedUpdate()
        {
            this.RefreshBlockerPanel();

            this.ToggleCuredPanel();

            this.ToggleSelectionPanel();
        }

        /// <summary>
        /// A special illness shows the blocker only in the Blocked state, whatever the display
        /// mode. Otherwise the blocker shows only in Alerts mode with a non-null CurrentBlocker.
        /// Comparing with activeSelf skips redundant SetActive calls.
        /// </summary>
        private void RefreshBlockerPanel()
        {
            Patient patient = this.Person as Patient;
            if (patient == null)
            {
                return;
            }
            
            bool blocked = false;
            
            // Special illnesses override blocker indicators
            if (patient.IsIllnessSpecial)
            {
                blocked = patient.CurrentPatientState == Patient.PatientState.Blocked;
            }
            else if (UIStateManager.DisplayMode == UIDisplayMode.Alerts && patient.CurrentBlocker != null)
            {
                blocked = true;
            }

            if (blockerPanel != null && blockerPanel.activeSelf != blocked)
            {
                blockerPanel.SetActive(blocked);
            }
        }

        /// <summary>
        /// Visibility follows whether a status sprite exists. Any display mode other than None, or
        /// the RoomInteracting person state, forces the panel off. The sprite is assigned only when
        /// the panel is visible.
        /// </summary>
        private void ToggleCuredPanel()
        {
            Patient patient = this.Person as Patient;

            if (patient != null)
            {
                Sprite statusSprite = GetPatientStatusSprite(patient);
                bool statusVisible = statusSprite != null;
                // No status icon while interacting in a room + no icon while another display mode is active
                if (UIStateManager.DisplayMode != UIDisplayMode.None ||
                    patient.CurrentPersonState == Person.PersonState.RoomInteracting)
                {
                    statusVisible = false;
                }

                if (cureStatusPanel != null)
                {
                    cureStatusPanel.gameObject.SetActive(statusVisible);
                }

                if (statusVisible && cureStatusImage != null)
                {
                    cureStatusImage.sprite = statusSprite;
                }
            }
        }

        /// <summary>
        /// Checks run in priority order: angry leaving first, then cured and leaving (happy if
        /// cured successfully, sad-angry otherwise), then low health for non-special illnesses.
        /// With MaxHealth 100 and a setting of 0.25, for example, the dying icon appears at Health
        /// 25 or below. It returns null when no case matches, which hides the panel.
        /// </summary>
        private static Sprite GetPatientStatusSprite(Patient patient)
        {
            Sprite spriteToShow = null;
                
            if (patient.IsAngrilyLeaving)
            {
                spriteToShow = ResourcesManager.Instance.PatientAngrySprite;
            }
            else if (patient.IsCured() && patient.CurrentPatientState == Patient.PatientState.Leaving)
            {
                // show smiley or sad final reaction for cured patient
                if (patient.IsCuredSuccessfully)
                {
                    spriteToShow = ResourcesManager.Instance.PatientHappySprite;
                }
                else
                { 
                    spriteToShow = ResourcesManager.Instance.PatientSadAngrySprite;
                }
            }
            else if (patient.Health <= patient.MaxHealth * HossimSettings.PatientLowHealthIndicator &&
                     !patient.IsIllnessSpecial)
            {
                spriteToShow = ResourcesManager.Instance.PatientDyingSprite;
            }

            return spriteToShow;
        }

        /// <summary>
        /// Compares with the controller's current person through Equals, so Person must already be
        /// set by Init.
        /// </summary>
        private void ToggleSelectionPanel()
        {
            bool isSelected = this.Person.Equals(GameController.Instance.CurrentPerson);
            if (this.selectionIndicatorPanel != null)
            {
                this.selectionIndicatorPanel.SetActive(isSelected);
            }
        }

        /// <summary>
        /// Aborts when the UI gate is closed or when any bubble element or the sprite is missing.
        /// The background is tinted white for positive thoughts and red for negative ones. Any
        /// earlier hide coroutine is stopped first, so it cannot close the new bubble early.
        /// </summary>
        public void ShowThoughtBubble(bool positive, Sprite thoughtImage)
        {
            if (!this.ShouldShowUI())
            {
                return;
            }
            if (this.thoughtPanel == null || this.thoughtPanelImage == null || 
                this.thoughtPanelBgImage == null || thoughtImage == null)
            {
                return;
            }
            if (positive)
            {
                thoughtPanelBgImage.color = Color.white;
            }
            else
            {
                thoughtPanelBgImage.color = Color.red;
            }

            thoughtPanelImage.sprite = thoughtImage;
            ToggleThoughtPanel(true);
            if (hideThoughtRoutine != null)
            {
                StopCoroutine(hideThoughtRoutine);
            }
            hideThoughtRoutine = StartCoroutine(HideThoughtPanel(3f));
        }

        /// <summary>
        /// A non-positive time returns without hiding anything. The end time is polled every 0.25
        /// s, so with 3 s the bubble hides between 3 and about 3.25 s after the call. The single
        /// WaitForSeconds is reused across loop passes.
        /// </summary>
        private IEnumerator HideThoughtPanel(float time)
        {
            if (time <= 0 || thoughtPanel == null)
            {
                yield break;
            }
            float end = Time.time + time;
            WaitForSeconds wait = new WaitForSeconds(0.25f);

            while (Time.time < end)
            {
                yield return wait;
            }

            this.ToggleThoughtPanel(false);
        }

        private void ToggleThoughtPanel(bool flag)
        {
            if (this.thoughtPanel != null)
            {
                this.thoughtPanel.SetActive(flag);
            }
        }

        public void ShowCommentBubble()
        {
        }

        /// <summary>
        /// Returns false for a missing person, while the game loop should not update, or while
        /// visiting another hospital. Otherwise the UI is hidden only while the patient is Leaving
        /// or RoomInteracting.
        /// </summary>
        public bool ShouldShowUI()
        {
            // Don't show UI when viewing a foreign hospital
            if (this.Person == null || !GameLoopController.ShouldRunUpdate() ||
                GameStateManager.IsVisitingHospital)
            {
                return false;
            }

            Patient patient = (this.Person as Patient);

            return patient.CurrentPatientState != Patient.PatientState.Leaving &&
                   patient.CurrentPatientState != Patient.PatientState.RoomInteracting;
        }

        /// <summary>
        /// Reports the tap to the game controller, then asks the UI controller to update its state.
        /// </summary>
        public void BubbleClicked()
        {
            if (this.Person == null)
            {
                return;
            }
            
            GameController.Instance.DetailsTapped(Person);
            UIController.Instance.UpdateUIState();
        }
    }
}
