/*
 * Maintains the overlay above a room: a construction bar with a tools icon and remaining time, an
 * upgrade progress bar, open-room, missing-staff and repair icons, and a selection glow scaled to
 * the room's width. FixedUpdate calls UpdateUI on each physics step, and UpdateUI chooses between
 * the construction path and the open-room path from the room's flags. The glow is switched by
 * RoomSelected and RoomDeselected. Only a handyman closet reports a range-indicator size.
 */
using TMPro;
using UnityEngine;

namespace WorldUI
{
	public class RoomUIController : GridItemUIController, IRoomUIController
	{
		// Room loader bar
		public LoaderBarWithIcon roomLoaderBar;
		// Upgrade loader bar
		private LoaderBar upgradeLoaderBar;
		// icons to be displayed by the loader
		public GameObject OpenRoomIcon;

		public GameObject RepairIcon;

		public GameObject MissingStaffIcon;

		public GameObject RoomSelectionGlow;

		//UI elements
		private Room room;

		/// <summary>
		/// Exposes the text element of the room loader bar.
		/// </summary>
		public TextMeshProUGUI LoaderInstantButtonLabel => this.roomLoaderBar.BarText;

		/// <summary>
		/// All elements are looked up by child name; the four icons are assigned straight from the
		/// lookups.
		/// </summary>
		protected override void LoadUIElements()
		{
			base.LoadUIElements();

			GameObject roomBar = this.transform.FindDeepChild("room_loader_bar").gameObject;
			if (roomBar != null)
			{
				this.roomLoaderBar = roomBar.GetComponent<LoaderBarWithIcon>();
			}
		
			GameObject upgradeBar = this.transform.FindDeepChild("upgrade_loader_bar").gameObject;
			if (upgradeBar != null)
			{
				this.upgradeLoaderBar = upgradeBar.GetComponent<LoaderBar>();
			}
		
			this.RepairIcon = transform.FindDeepChild("RepairImage").gameObject;
			this.OpenRoomIcon = transform.FindDeepChild("OpenRoomImage").gameObject;
			this.MissingStaffIcon = transform.FindDeepChild("MissingStaffImage").gameObject;
			this.RoomSelectionGlow = transform.FindDeepChild("glow_parent").gameObject;
		}

		/// <summary>
		/// The room is stored before base.Init so that ScaleSelectionGlow, called during
		/// InitUIElements, has a room to measure.
		/// </summary>
		public override void Init(GridItem gridItem)
		{
			this.room = gridItem as Room;
			base.Init(gridItem);
		}

		/// <summary>
		/// Hides both bars at start and logs an error when the upgrade bar is missing.
		/// </summary>
		protected override void InitUIElements()
		{ 
			base.InitUIElements();
		
			if (this.roomLoaderBar != null)
			{
				this.roomLoaderBar.gameObject.SetActive(false);
			}
			
			if (this.upgradeLoaderBar != null)
			{
				this.upgradeLoaderBar.gameObject.SetActive(false);
			}
			else
			{
                Debug.LogError("No upgrade bar attached to room!");
			}

			ScaleSelectionGlow();
		}

		public void FixedUpdate()
		{
			UpdateUI();
		}

		/// <summary>
		/// Visiting hides the construction bar and the repair icon and skips everything else.
		/// Otherwise repair and upgrade UI update first. A room that is not open, or is under
		/// construction, takes the construction path. An open room hides the open icon and the
		/// loader, and shows missing staff when the room is inactive and not being relocated.
		/// </summary>
		public void UpdateUI()
		{
			// Disable room UI if set to visiting another hospital
			if (GameStateManager.IsVisitingHospital)
			{
				roomLoaderBar.gameObject.SetActive(false);
				ToggleRepairIcon(false);
				return;
			}

			this.UpdateRepairUI();
			this.UpdateUpgradeUI();

			if (!this.room.IsRoomOpen || this.room.IsUnderConstruction)
			{
				this.UpdateConstructionUI();
			}
			else
			{
				bool missingStaff = !this.room.IsRoomActive && !room.IsBeingRelocated;
				this.HideConstructionUIElements(openRoomVisible: false, missingStaffVisible: missingStaff);
				if (this.roomLoaderBar != null)
				{
					this.roomLoaderBar.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Scales uniformly by the room's cell width; a width of 3 gives a scale of (3, 3, 3).
		/// </summary>
		private void ScaleSelectionGlow()
		{
			if (this.room == null)
			{
				return;
			}
			int roomSize = this.room.CellWidth;
			Vector3 glowScale = new Vector3(roomSize, roomSize, roomSize);
			if (this.RoomSelectionGlow != null)
			{
				this.RoomSelectionGlow.transform.localScale = glowScale;
			}
		}

		public void RoomSelected()
		{
			this.ToggleSelectionGlow(true);
		}
		public void RoomDeselected()
		{
			this.ToggleSelectionGlow(false);
		}

		private void ToggleSelectionGlow(bool flag)
		{
			if (this.RoomSelectionGlow != null)
			{
				this.RoomSelectionGlow.gameObject.SetActive(flag);
			}
		}

		/// <summary>
		/// The else branch covers a room that is open but still under construction, or one being
		/// relocated, and it hides the loader and both icons. A closed room that has finished
		/// construction shows the open-room icon only until its props are placed.
		/// </summary>
		private void UpdateConstructionUI()
		{
			// Only show construction UI if not already open
			if (!this.room.IsRoomOpen && !this.room.IsBeingRelocated)
			{
				bool showOpenRoomIcon = false;

				// Room is still under construction, show loader bar
				if (this.room.IsUnderConstruction)
				{
					ShowConstructionTimerUI();
				}
				else
				{
					// No construction time, display open icon where appropriate
					if (this.roomLoaderBar != null)
					{
						this.roomLoaderBar.gameObject.SetActive(false);
					}
                
					// If props not yet placed, show open room icon
					if (!this.room.ArePropsPlaced)
					{
						showOpenRoomIcon = true;
					}
				}
            
				// Show/hide open room icon if required
				if (this.OpenRoomIcon != null)
				{
					this.OpenRoomIcon.SetActive(showOpenRoomIcon);
				}
			}
			else
			{
				if (this.roomLoaderBar != null && this.roomLoaderBar.gameObject.activeSelf)
				{
					this.roomLoaderBar.gameObject.SetActive(false);
				}
				this.HideConstructionUIElements(false, false);
			}
		}

		/// <summary>
		/// Refreshes the fill, the remaining-time text and the tools icon on every call while the
		/// room is being built.
		/// </summary>
		private void ShowConstructionTimerUI()
		{
			if (this.roomLoaderBar == null)
			{
				return;
			}

			this.roomLoaderBar.gameObject.SetActive(true);

			float elapsedRatio = this.room.ConstructionTimer.TimeElapsedRatio;
			this.roomLoaderBar.ChangeBarFill(elapsedRatio);
			this.roomLoaderBar.ChangeText(StringUtil.GetTimeString(this.room.ConstructionTimer.TimeRemaining, true));
			this.roomLoaderBar.ChangeIcon(ResourcesManager.Instance.ToolsSprite);
		}

		/// <summary>
		/// Despite the name, each icon is set to its given flag, and SetActive runs only on a
		/// change.
		/// </summary>
		private void HideConstructionUIElements(bool openRoomVisible, bool missingStaffVisible)
		{
			if (this.OpenRoomIcon != null && this.OpenRoomIcon.activeSelf != openRoomVisible)
			{
				this.OpenRoomIcon.SetActive(openRoomVisible);
			}

			if (this.MissingStaffIcon != null && this.MissingStaffIcon.activeSelf != missingStaffVisible)
			{
				this.MissingStaffIcon.gameObject.SetActive(missingStaffVisible);
			}
		}

		private void UpdateRepairUI()
		{
			bool repairVisible = false;
			this.ToggleRepairIcon(repairVisible);
		}
		/// <summary>
		/// Visiting another hospital forces the icon off, whatever the argument.
		/// </summary>
		public void ToggleRepairIcon(bool visible)
		{
			if (GameStateManager.IsVisitingHospital)
			{
				visible = false;
			}
			this.RepairIcon.SetActive(visible);
		}
	
		/// <summary>
		/// The fill is 1 - remaining/duration; with 30 of 120 seconds left, the bar is 0.75 full.
		/// </summary>
		public void UpdateUpgradeUI()
		{
			if (this.upgradeLoaderBar == null)
			{
				return;
			}

			bool isActive = this.upgradeLoaderBar.gameObject.activeSelf;
			bool shouldBeActive = this.room.IsBeingUpgraded;
			if (isActive != shouldBeActive)
			{
				this.upgradeLoaderBar.gameObject.SetActive(shouldBeActive);
			}
					
			if (shouldBeActive)
			{
				float timeRemaining = this.room.UpgradeTimer.TimeRemaining;
				float duration = this.room.UpgradeTimer.Duration;
				float elapsedRatio = 1.0f - (timeRemaining / duration);
				this.upgradeLoaderBar.ChangeBarFill(elapsedRatio);
			}
		}

		/// <summary>
		/// Returns 0 unless this is a handyman closet, and also 0 when handyman range is
		/// block-based; otherwise it returns the base handyman range.
		/// </summary>
		protected override int GetRangeIndicatorSize()
		{
			// Range indicator only applicable to Handyman room
			if (this.room == null || this.room.RoomType != RoomType.HandymanCloset)
			{
				return 0;
			}
			
			if (HossimSettings.HandymanRangeIsBlock)
			{
				return 0;
			}

			return HossimSettings.BaseHandymanRange;
		}
	}
}
