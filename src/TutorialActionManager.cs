using System.Collections.Generic;
using AlleTro.Analytics;
using UnityEngine;

public class TutorialActionManager
{
	private static string LastLoggedEventLabel = string.Empty;

	public static void Reset()
	{
		TutorialActionManager.LastLoggedEventLabel = string.Empty;
	}

	public static void FrameTargetTapped()
	{
		if (!TutorialManager.Instance.IsGuidedTutorialActive)
		{
			Debug.Log("Tutorial isn't active!!");
			return;
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 1)
		{
			TutorialActionManager.TrackPatientTutorialTargetTapped();
		}
		TutorialActionManager.LogCurrentFrameEventAction(true);
		TutorialManager.Instance.NextFrame();
	}

	public static void FrameTimerExpired()
	{
		TutorialActionManager.LogCurrentFrameEventAction(false);
		TutorialManager.Instance.NextFrame();
	}

	private static void LogCurrentFrameEventAction(bool userActed)
	{
		TutorialActionManager.LogFrameEventAction(TutorialManager.Instance.CurrentTutorialIndex, TutorialManager.Instance.CurrentTutorialFrame, userActed);
	}

	private static void LogFrameEventAction(int tutorial, int frame, bool userActed)
	{
		EventDefinitions.TutorialEventDefinition tutorialEventDef = EventDefinitions.GetTutorialEventDef(tutorial, frame);
		if (tutorialEventDef == null)
		{
			Debug.Log("No event data.");
			return;
		}
		string label = tutorialEventDef.Label;
		string arg = (!userActed) ? "Wait" : "Free";
		string text = string.Format(label, arg);
		if (TutorialActionManager.LastLoggedEventLabel != text)
		{
			TutorialActionManager.LastLoggedEventLabel = text;
			AnalyticsManager.SendAlleTroTutorialEvent(tutorialEventDef.Action, text, tutorialEventDef.Tutorial.ToString());
		}
	}

	public static void ListItemTapped()
	{
		if (TutorialManager.Instance.CurrentTutorialIndex == 4)
		{
			return;
		}
		TutorialActionManager.FrameTargetTapped();
	}

	public static void TutorialTargetChildTapped()
	{
		int currentTutorialFrame = TutorialManager.Instance.CurrentTutorialFrame;
		if (TutorialManager.Instance.CurrentTutorialIndex == 0)
		{
			if (currentTutorialFrame == 9)
			{
				TutorialActionManager.FrameTargetTapped();
			}
			if (currentTutorialFrame == 11)
			{
				TutorialActionManager.FrameTargetTapped();
			}
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 3)
		{
			if (currentTutorialFrame == 8)
			{
				TutorialActionManager.FrameTargetTapped();
			}
			if (currentTutorialFrame == 10)
			{
				TutorialActionManager.FrameTargetTapped();
			}
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 4 && currentTutorialFrame == 2)
		{
			TutorialActionManager.FrameTargetTapped();
		}
	}

	public static void RoomDetailsSelected(Room room)
	{
		if (room == null)
		{
			return;
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 0 && TutorialManager.Instance.CurrentTutorialFrame == 7 && room.RoomType == RoomType.Pharmacy)
		{
			TutorialActionManager.FrameTargetTapped();
		}
	}

	public static void RoomPlacementStarted(Room room)
	{
		if (room == null)
		{
			return;
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 3 && room.RoomType == RoomType.HandymanCloset && TutorialManager.Instance.IsGuidedTutorialActive)
		{
			Vector2 gridPosition = new Vector2(7f, 29f);
			room.SetRoomRotation(ItemRotation.DOWN);
			room.MoveToCell(GridManager.Instance.GetGridCell(gridPosition), true);
			CameraManager.Instance.AnimateCameraOverTarget(room.Position, false);
			TutorialActionManager.FrameTargetTapped();
		}
	}

	public static void PropPlacementStarted(Prop prop)
	{
		if (prop == null)
		{
			return;
		}
		if (prop.PropType == PropType.Plant && !PlayerPrefsManager.GetIsInfoDialogShown(PlayerPrefsManager.DecorPropsInfoDialogShownKey) && !TutorialManager.Instance.IsGuidedTutorialActive)
		{
			GenericAdvisorDialog.Instance.ShowDecorPropsInfoDialog();
			PlayerPrefsManager.SetIsInfoDialogShown(PlayerPrefsManager.DecorPropsInfoDialogShownKey, true);
		}
		if (prop.IsBin && !PlayerPrefsManager.GetIsInfoDialogShown(PlayerPrefsManager.BinPropsInfoDialogShownKey) && !TutorialManager.Instance.IsGuidedTutorialActive)
		{
			GenericAdvisorDialog.Instance.ShowBinPropsInfoDialog();
			PlayerPrefsManager.SetIsInfoDialogShown(PlayerPrefsManager.BinPropsInfoDialogShownKey, true);
		}
	}

	public static void RoomPlaced(Room room)
	{
		if (room == null)
		{
			return;
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 3 && room.RoomType == RoomType.HandymanCloset && TutorialManager.Instance.IsGuidedTutorialActive)
		{
			TutorialActionManager.LogCurrentFrameEventAction(true);
			TutorialManager.Instance.SelectRoomAnimateCamera(room, true, true);
			TutorialManager.Instance.NextFrame();
		}
	}

	public static void RoomConstructed(Room room)
	{
		if (room == null)
		{
			return;
		}
		if (!TutorialManager.Instance.IsGuidedTutorialActive)
		{
			return;
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 3 && room.RoomType == RoomType.HandymanCloset)
		{
			TutorialManager.Instance.SelectRoomAnimateCamera(room, true, false);
		}
	}

	public static void StaffAssigned()
	{
		if (TutorialManager.Instance.CurrentTutorialIndex == 0)
		{
			GameController.Instance.RevertToIdle();
			UIController.Instance.UpdateUIState();
			UIController.Instance.RoomStaffUIController.ToggleVisibility(false);
		}
		else if (TutorialManager.Instance.CurrentTutorialIndex == 3)
		{
			GameController.Instance.RevertToIdle();
			UIController.Instance.UpdateUIState();
			UIController.Instance.RoomStaffUIController.ToggleVisibility(false);
		}
	}

	public static void RoomTreatmentStarted(Room room)
	{
		if (room == null)
		{
			return;
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 1)
		{
			TutorialManager.Instance.NextFrame();
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 3 && room.RoomType == RoomType.Reception)
		{
			room.RoomExit.Filth = HossimSettings.HighCellFilth;
		}
	}

	public static void TreatmentFinished(Room room, Person person, float timeSkipped)
	{
		if (room == null || person == null)
		{
			return;
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 1)
		{
			bool userActed = timeSkipped > 0f;
			TutorialActionManager.LogCurrentFrameEventAction(userActed);
			if (TutorialManager.Instance.CurrentTutorialFrame == 4 || TutorialManager.Instance.CurrentTutorialFrame == 8 || TutorialManager.Instance.CurrentTutorialFrame == 11)
			{
				TutorialManager.Instance.NextFrame();
			}
		}
		else if (TutorialManager.Instance.CurrentTutorialIndex == 5)
		{
			Patient patient = person as Patient;
			if (patient == null || !patient.IsIllnessSpecial)
			{
				return;
			}
			if (TutorialManager.Instance.CurrentTutorialFrame == 10)
			{
				TutorialManager.Instance.NextFrame();
				UIController.Instance.ManualCureUIController.Refresh();
			}
		}
	}

	public static void PatientCured(Patient patient)
	{
		if (patient == null)
		{
			return;
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 1)
		{
			if (!TutorialManager.Instance.IsGuidedTutorialActive)
			{
				TutorialManager.Instance.StartTutorial(1);
			}
			TutorialManager.Instance.StopTutorial();
			TutorialManager.Instance.StartTutorial(2);
		}
	}

	public static void ManualCureDecisionMade(Patient patient)
	{
		if (!TutorialManager.Instance.IsGuidedTutorialActive)
		{
			return;
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 5 && TutorialManager.Instance.CurrentTutorialFrame == 14)
		{
			TutorialManager.Instance.NextFrame();
		}
	}

	public static void PersonSelected(Person person)
	{
		if (person == null)
		{
			return;
		}
	}

	public static void QuestCompleted(Quest quest)
	{
		if (quest == null)
		{
			return;
		}
		if (HossimSettings.IsTesting)
		{
			return;
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 0)
		{
			TutorialActionManager.FrameTargetTapped();
		}
		else if (TutorialManager.Instance.CurrentTutorialIndex == 2)
		{
			TutorialActionManager.FrameTargetTapped();
		}
		else if (TutorialManager.Instance.CurrentTutorialIndex == 3)
		{
			TutorialActionManager.FrameTargetTapped();
		}
	}

	public static void PatientEnteredHospital(Patient patient)
	{
		if (!TutorialManager.Instance.IsGuidedTutorialActive)
		{
			return;
		}
		if (TutorialManager.Instance.CurrentTutorialIndex != 1)
		{
			return;
		}
		patient.MovementSpeed *= 1.5f;
	}

	public static void PatientMoved(Patient patient, Vector3 position)
	{
		if (patient == null || !TutorialManager.Instance.IsGuidedTutorialActive)
		{
			return;
		}
		bool followPatient = false;
		if (TutorialManager.Instance.CurrentTutorialIndex == 1)
		{
			followPatient = true;
		}
		else if (TutorialManager.Instance.CurrentTutorialIndex == 5)
		{
			followPatient = patient.IsIllnessSpecial;
		}
		if (followPatient)
		{
			CameraManager.Instance.AnimateCameraOverTarget(position, true);
		}
	}

	public static void PatientWalkedOverFilth(Patient patient)
	{
		if (patient == null)
		{
			return;
		}
	}

	public static void WarehouseItemClaimed(WarehouseItemType itemType)
	{
		if (TutorialManager.Instance.CurrentTutorialIndex == 4 && TutorialManager.Instance.IsGuidedTutorialActive)
		{
			PatientItemsDialogBlocker patientItemsDialogBlocker = PatientDialogBlocker.GetDialogForType(BlockerType.TutorialDialog) as PatientItemsDialogBlocker;
			if (patientItemsDialogBlocker != null && patientItemsDialogBlocker.RequiredItemsCheck() && PatientBlockerManager.Instance.BlockedPatientCount > 0)
			{
				TutorialActionManager.LogCurrentFrameEventAction(true);
				UIController.Instance.WarehouseShopController.ToggleVisibility(false);
				Patient patient = PatientBlockerManager.Instance.BlockedPatients.Find((Patient p) => p.CurrentBlocker is PatientItemsDialogBlocker);
				GameController.Instance.DetailsTapped(patient);
				UIController.Instance.UpdateUIState();
				if (patient != null)
				{
					CameraManager.Instance.AnimateCameraOverTarget(patient.Position, false);
					TutorialManager.Instance.NextFrame();
				}
				else
				{
					Debug.LogError("Couldn't continue with Give cures tutorial: no patient with items dialog blocker found!");
					TutorialManager.Instance.StopTutorial();
				}
			}
		}
	}

	public static void WarehouseItemProductionBegun(WarehouseItemType itemType)
	{
		if (TutorialManager.Instance.CurrentTutorialIndex == 4 && TutorialManager.Instance.IsGuidedTutorialActive)
		{
			int currentTutorialFrame = TutorialManager.Instance.CurrentTutorialFrame;
			if (currentTutorialFrame == 8 || currentTutorialFrame == 9)
			{
				if (currentTutorialFrame == 9)
				{
					TutorialActionManager.LogCurrentFrameEventAction(true);
				}
				TutorialManager.Instance.NextFrame();
			}
		}
	}

	public static bool CheckResearchTutorialStart()
	{
		if (GameStateManager.IsVisitingHospital)
		{
			return false;
		}
		if (TutorialManager.Instance.IsResearchTutorialCompleted() || PlayerProfile.CurrentPlayer.Level < 12 || TutorialManager.Instance.IsGuidedTutorialActive)
		{
			return false;
		}
		TutorialActionManager.GrantPlayerResearchTutorialMoney();
		TutorialManager.Instance.StartTutorial(6);
		return true;
	}

	public static void GrantPlayerResearchTutorialMoney()
	{
		ResearchCraftType craftType = ResearchCraftType.Research_BoosterTea;
		int boosterUpgradeLevel = ResearchCraftManager.Instance.GetBoosterUpgradeLevel(craftType);
		int researchUnlockPrice = CraftingDefinition.GetResearchUnlockPrice(craftType, boosterUpgradeLevel);
		PlayerProfile.CurrentPlayer.ReceiveMoney(researchUnlockPrice);
		UIController.Instance.PlayerReceivedMoney(researchUnlockPrice);
	}

	public static bool CheckVIPTutorialStart()
	{
		if (TutorialManager.Instance.IsVipTutorialCompleted() || PlayerProfile.CurrentPlayer.Level < HossimSettings.HelicopterUnlockLevel)
		{
			return false;
		}
		SpecialPatientGenerator.HelicopterBecameUnlocked();
		return true;
	}

	public static bool CheckBeautyTutorialStart()
	{
		if (TutorialManager.Instance.IsBeautyTutorialCompleted() || TutorialManager.Instance.IsGuidedTutorialActive)
		{
			return false;
		}
		TutorialManager.Instance.StartTutorial(8);
		return true;
	}

	public static void TrackPatientTutorialTargetTapped()
	{
		if (TutorialManager.Instance.CurrentTutorialIndex != 1)
		{
			return;
		}
		int currentTutorialFrame = TutorialManager.Instance.CurrentTutorialFrame;
		if (currentTutorialFrame < 4)
		{
			bool timerReset = TutorialActionManager.ResetTreatmentTimerOfRoom(RoomType.Reception);
			if (timerReset && currentTutorialFrame < 2)
			{
				TutorialManager.Instance.GoToFrame(2);
			}
		}
		else if (currentTutorialFrame < 8)
		{
			bool timerReset = TutorialActionManager.ResetTreatmentTimerOfRoom(RoomType.GP);
			if (timerReset && currentTutorialFrame < 6)
			{
				TutorialManager.Instance.GoToFrame(6);
			}
		}
		else if (currentTutorialFrame < 11)
		{
			bool timerReset = TutorialActionManager.ResetTreatmentTimerOfRoom(RoomType.Pharmacy);
			if (timerReset && currentTutorialFrame < 10)
			{
				TutorialManager.Instance.GoToFrame(10);
			}
		}
	}

	private static bool ResetTreatmentTimerOfRoom(RoomType roomType)
	{
		List<Room> placedRoomsOfType = RoomManager.GetPlacedRoomsOfType(roomType);
		if (placedRoomsOfType.Count == 0)
		{
			return false;
		}
		Room room = placedRoomsOfType[0];
		if (room.TreatmentSlots == null || room.TreatmentSlots.Count == 0)
		{
			return false;
		}
		RoomTreatmentSlot roomTreatmentSlot = room.TreatmentSlots[0];
		if (!roomTreatmentSlot.IsActive)
		{
			return false;
		}
		roomTreatmentSlot.ResetSlotTimer();
		return true;
	}

	public static bool ArePatientsEnabled()
	{
		return TutorialManager.Instance.CurrentTutorialIndex != 0 && TutorialManager.Instance.CurrentTutorialIndex != 2 && TutorialManager.Instance.CurrentTutorialIndex != 1;
	}

	public static bool CanPatientsMove()
	{
		return !TutorialManager.Instance.IsGuidedTutorialActive || TutorialManager.Instance.CurrentTutorialIndex != 1 || TutorialManager.Instance.CurrentTutorialFrame != 0;
	}

	public static bool CanMoveCamera()
	{
		return !TutorialManager.Instance.IsGuidedTutorialActive || (TutorialManager.Instance.CurrentTutorialIndex != 0 && TutorialManager.Instance.CurrentTutorialIndex != 1 && TutorialManager.Instance.CurrentTutorialIndex != 4);
	}

	public static bool CanCancelItemPlacement()
	{
		return TutorialManager.Instance.CurrentTutorialIndex != 3 || !TutorialManager.Instance.IsGuidedTutorialActive;
	}

	public static bool CanCancelItemMovement()
	{
		return true;
	}

	public static bool CanSelectItem(IInfoObject infoItem)
	{
		if (infoItem == null)
		{
			return false;
		}
		GridItem gridItem = infoItem.GetGridItem();
		Room room = gridItem as Room;
		if (room != null)
		{
			return TutorialActionManager.CanSelectRoom(room);
		}
		Person person = infoItem.GetPerson();
		return person == null || TutorialActionManager.CanSelectPerson(person);
	}

	private static bool CanSelectRoom(Room room)
	{
		if (room == null)
		{
			return false;
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 0)
		{
			return TutorialManager.Instance.CurrentTutorialFrame == 7 && room.RoomType == RoomType.Pharmacy;
		}
		return TutorialManager.Instance.CurrentTutorialIndex >= 4 && (TutorialManager.Instance.CurrentTutorialIndex != 4 || !TutorialManager.Instance.IsGuidedTutorialActive);
	}

	private static bool CanSelectPerson(Person person)
	{
		return person != null && TutorialManager.Instance.CurrentTutorialIndex >= 4 && (TutorialManager.Instance.CurrentTutorialIndex != 4 || !TutorialManager.Instance.IsGuidedTutorialActive);
	}

	public static bool CanProduceItem(WarehouseItemType itemType)
	{
		if (HossimSettings.IsTesting)
		{
			return true;
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 4 && TutorialManager.Instance.IsGuidedTutorialActive)
		{
			PatientItemsDialogBlocker patientItemsDialogBlocker = PatientDialogBlocker.GetDialogForType(BlockerType.TutorialDialog) as PatientItemsDialogBlocker;
			if (patientItemsDialogBlocker != null)
			{
				return patientItemsDialogBlocker.RequiredItems.ContainsKey(itemType);
			}
		}
		return true;
	}

	public static bool IsCellFilthEnabled()
	{
		return TutorialManager.Instance.CurrentTutorialIndex >= 3;
	}

	public static bool ArePatientDialogsEnabled()
	{
		return TutorialManager.Instance.CurrentTutorialIndex >= 4;
	}

	public static bool AreRoomTimersEnabled()
	{
		if (!TutorialManager.Instance.IsGuidedTutorialActive)
		{
			return true;
		}
		if (TutorialManager.Instance.CurrentTutorialIndex == 1)
		{
			int currentTutorialFrame = TutorialManager.Instance.CurrentTutorialFrame;
			if (currentTutorialFrame < 4 || currentTutorialFrame == 6 || currentTutorialFrame == 7 || currentTutorialFrame == 10)
			{
				return false;
			}
		}
		return true;
	}

	public static bool ShouldInstantTreatmentBeFree()
	{
		return TutorialManager.Instance.IsGuidedTutorialActive && (TutorialManager.Instance.CurrentTutorialIndex == 1 || TutorialManager.Instance.CurrentTutorialIndex == 5);
	}

	public static bool ShouldInstantConstructionBeFree()
	{
		return TutorialManager.Instance.IsGuidedTutorialActive && TutorialManager.Instance.CurrentTutorialIndex == 3;
	}

	public static bool ShouldInstantCuresBeFree()
	{
		return TutorialManager.Instance.IsGuidedTutorialActive && TutorialManager.Instance.CurrentTutorialIndex == 4;
	}

	public static bool ShouldInstantResearchBeFree()
	{
		return TutorialManager.Instance.IsGuidedTutorialActive && TutorialManager.Instance.CurrentTutorialIndex == 6;
	}

	public static bool CanSkipManualCureDiagnosis(TreatmentType treatmentType)
	{
		return TutorialManager.Instance.IsGuidedTutorialActive && TutorialManager.Instance.CurrentTutorialIndex == 5 && treatmentType == TreatmentType.Cough;
	}

	public static bool ShouldSpecialPatientLeaveHospital(Patient patient)
	{
		return !TutorialManager.Instance.IsGuidedTutorialActive && TutorialManager.Instance.CurrentTutorialIndex != 5;
	}

	public static bool ShouldSpecialPatientHandleNeeds(Patient patient)
	{
		return TutorialManager.Instance.IsGuidedTutorialActive && patient != null && TutorialManager.Instance.CurrentTutorialIndex != 5;
	}

	public static bool ShouldShowRvNotification()
	{
		return TutorialManager.Instance.CurrentTutorialIndex >= 5;
	}

	public static bool ShouldRunTimeSimulation()
	{
		return TutorialManager.Instance.CurrentTutorialIndex >= 5;
	}
}
