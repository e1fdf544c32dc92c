/*
 * Shows a rest bubble and an unhappy bubble above a staff member. Init finds both by child name
 * and wires them to open the staff details on click. FixedUpdate then shows or hides each bubble
 * from the staff state on every physics step and places the unhappy bubble with an anchored
 * position and z-rotation. The room is found from the staff's target room, and the default
 * position is used when no room offset is found. Both bubbles stay hidden while another hospital
 * is being visited.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace WorldUI
{
    public class StaffUIController : MonoBehaviour, IPersonUIController
    {
        private GameObject restThoughtBubble;
        private GameObject unhappyThoughtBubble;
        private RectTransform unhappyThoughtBubbleRect;
        /// <summary>
        /// When set, the unhappy bubble keeps its authored position and rotation.
        /// </summary>
        [SerializeField] private bool StopRotatingBubble = false;

        private Person person;
        private Staff staff;
        /// <summary>
        /// Fallback placement used when no room-specific offset is found.
        /// </summary>
        private static BubblePosition DefaultPosition = new BubblePosition(new Vector2(0.06f, -0.75f), 0);
        /// <summary>
        /// Holds two anchored positions with z-rotations for each of four room types.
        /// </summary>
        private static Dictionary<RoomType, List<BubblePosition>> UnhappyBubbleOffsets = new Dictionary<RoomType, List<BubblePosition>>()
        {
            { RoomType.GP, new List<BubblePosition>
                {
                    new BubblePosition(new Vector2(0.629f, -1.197f), -54f),
                    new BubblePosition(new Vector2(-0.627f, -1.198f), 52.6f),
                }
            },
            { RoomType.Pharmacy, new List<BubblePosition>
                {
                    new BubblePosition(new Vector2(0.47f, -0.87f), -40.7f),
                    new BubblePosition(new Vector2(-0.445f, -0.857f), 34.4f),
                }
            },
            { RoomType.Lab, new List<BubblePosition>
                {
                    new BubblePosition(new Vector2(0.604f, -1.146f), -40.55f),
                    new BubblePosition(new Vector2(-0.604f, -1.118f), 42.43f),
                }
            },
            { RoomType.ORL, new List<BubblePosition>
                {
                    new BubblePosition(new Vector2(-0.143f, -0.889f), 0),
                    new BubblePosition(new Vector2(0.157f, -0.955f), 0),
                }
            },
        };

        /// <summary>
        /// Only deactivates the two bubbles; the listeners stay attached.
        /// </summary>
        public void Destroy()
        {
            if (this.restThoughtBubble != null)
            {
                this.restThoughtBubble.gameObject.SetActive(false);
            }
            if (this.unhappyThoughtBubble != null)
            {
                this.unhappyThoughtBubble.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// A person who is not Staff leaves staff null, and then the refresh methods and the click
        /// handler return at once.
        /// </summary>
        public void Init(Person person)
        {
            this.person = person;
            this.staff = person as Staff;
            this.FetchUIElements();
        }

        /// <summary>
        /// A missing bubble logs an error and leaves its field null. Both buttons share one click
        /// handler.
        /// </summary>
        private void FetchUIElements()
        {
			//fetch new restThoughtBubbles
            Transform childTransform = this.transform.FindDeepChild("RestThoughtBubble");
			if (childTransform != null)
			{
				this.restThoughtBubble = childTransform.gameObject;
			}
			else { Debug.LogError("Couldn't find rest thought bubble for staff UI controller!"); }
			
			//fetch unhappy thought bubbles
			childTransform = this.transform.FindDeepChild("UnhappyBubble");
			if (childTransform != null)
			{
				this.unhappyThoughtBubble = childTransform.gameObject;
				this.unhappyThoughtBubbleRect = childTransform.GetComponent<RectTransform>();
			}
			else { Debug.LogError("Couldn't find unhappy thought bubble for staff UI controller!"); }
			
			if (this.restThoughtBubble != null)
			{
				Button bubbleButton = restThoughtBubble.GetComponent<Button>();
				if (bubbleButton != null)
				{
					bubbleButton.onClick.AddListener(this.ThoughtBubbleClicked);
				}
			}

            if (this.unhappyThoughtBubble != null)
            {
                Button unhappyBubbleButton = unhappyThoughtBubble.GetComponent<Button>();
                if (unhappyBubbleButton != null)
                {
                    unhappyBubbleButton.onClick.AddListener(this.ThoughtBubbleClicked);
                }
            }
        }

        public void ShowCommentBubble()
        {
        }

        public void ShowThoughtBubble(bool positive, Sprite thoughtImage)
        {
            
        }

        /// <summary>
        /// Opens the staff member's details, then asks the UI controller to update its state.
        /// </summary>
        private void ThoughtBubbleClicked()
        {
            if (this.staff == null)
            {
                return;
            }
            
            GameController.Instance.DetailsTapped(staff);
            UIController.Instance.UpdateUIState();
        }

        /// <summary>
        /// Visibility is refreshed before placement, so the position applies to the bubble's
        /// current state.
        /// </summary>
        private void FixedUpdate()
        {
            this.RefreshRestingBubble();
            RefreshUnhappyBubble();
            UpdateUnhappyBubblePosition();
        }

        /// <summary>
        /// Other staff show the bubble while resting. A handyman shows it whenever no room is
        /// assigned, whether resting or not.
        /// </summary>
        private void RefreshRestingBubble()
        {
            if (this.staff == null)
            {
                return;
            }

            bool showRestBubble = this.staff.IsResting && !GameStateManager.IsVisitingHospital;
            if (this.staff.PersonType == PersonType.Handyman)
            {
                showRestBubble = this.staff.AssignedRoom == null && !GameStateManager.IsVisitingHospital;
            }

            if (this.restThoughtBubble != null && this.restThoughtBubble.activeSelf != showRestBubble)
            {
                this.restThoughtBubble.gameObject.SetActive(showRestBubble);
            }
        }
        
        /// <summary>
        /// A resting staff member never shows the unhappy bubble.
        /// </summary>
        private void RefreshUnhappyBubble()
        {
            if (this.staff == null)
            {
                return;
            }

            bool showUnhappyBubble = this.staff.IsUnhappy && !this.staff.IsResting &&
                                    !GameStateManager.IsVisitingHospital;

            if (this.unhappyThoughtBubble != null && this.unhappyThoughtBubble.activeSelf != showUnhappyBubble)
            {
                this.unhappyThoughtBubble.gameObject.SetActive(showUnhappyBubble);
            }
        }

        /// <summary>
        /// Uses the target room's type and rotation for the offset lookup and falls back to
        /// DefaultPosition when that gives null. It then writes the anchored position and a z-only
        /// euler rotation in degrees.
        /// </summary>
        private void UpdateUnhappyBubblePosition()
        {
            if (this.StopRotatingBubble)
            {
                return;
            }
            if (this.staff == null)
            {
                return;
            }

            BubblePosition unhappyBubbleRotation = null;
            // If staff in room, get relevant orientation
            Room room = this.staff.CurrentTargetRoom;
            if (room != null)
            {
                unhappyBubbleRotation = GetRoomUnhappyBubbleOffset(room.RoomType, room.CurrentItemRotation);
            }

            if (this.unhappyThoughtBubbleRect != null)
            {
                if (unhappyBubbleRotation == null)
                {
                    unhappyBubbleRotation = StaffUIController.DefaultPosition;
                }
                this.unhappyThoughtBubbleRect.anchoredPosition = unhappyBubbleRotation.Position;
                Vector3 rotationEuler = new Vector3(0, 0, unhappyBubbleRotation.ZRotation);
                this.unhappyThoughtBubbleRect.localEulerAngles = rotationEuler;
            }
        }
        
        private BubblePosition GetRoomUnhappyBubbleOffset(RoomType roomType, ItemRotation rotation)
        {
            return null;
        }

        /// <summary>
        /// Pairs an anchored 2D position with a z-axis rotation in degrees.
        /// </summary>
        private class BubblePosition
        {
            public Vector2 Position;
            public float ZRotation;

            public BubblePosition(Vector2 position, float zRotation)
            {
                Position = position;
                ZRotation = zRotation;
            }
        }
    }
}
