using System;
using System.Collections.Generic;
using HardCodeLab;

public class TutorialManager
{
    private static TutorialManager instance;

    public static TutorialManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TutorialManager();
            }
            return instance;
        }
    }

    public static int LoadedTutId;
    public static int LoadedTutFrame;
    public static bool WasTutActive;

    public const int FirstTutorial = 0;
    public const int TrackPatientTutorial = 1;
    public const int ClaimCurePatientRewardsTutorial = 2;   
    public const int PlaceHandymanTutorial = 3;
    public const int GiveCuresTutorial = 4;
    public const int ManualCureTutorial = 5;
    public const int ResearchTutorial = 6;
    public const int VipTutorial = 7;
    public const int BeautyTutorial = 8;

    public const IllnessType FirstPatientIllnessType = IllnessType.CommonCold;
    public const WarehouseItemType PatientDialogCureType = WarehouseItemType.Booster_HerbalTea;
    public const TreatmentType ManualCureTutorialTreatmentType = TreatmentType.Cough;
    public const bool MoveCameraDuringTrackPatient = true;
    public const float FirstPatientSpeedMod = 1.5f;

    public const QuestChainType FirstQuestType = QuestChainType.TutorialStart;
    public const QuestChainType TrackPatientQuestType = QuestChainType.TutorialStart;
    public const int TrackPatientQuestIndex = 1;
    public const ResearchCraftType ResearchTutorialItem = ResearchCraftType.Research_BoosterTea;

    public int CurrentTutorialIndex
    { 
        get {
            if(IsGuidedTutorialActive)
            {
                return TutorialMaster.tutorial.id;
            }
            else
            {
                return TutorialMaster.data.tutorialsCompleted;//returns how many are completed
            }
        }
    }
    // FrameON starts from 0, ends at FrameCount - 1
    public int CurrentTutorialFrame
    {
        get
        {
            if(IsGuidedTutorialActive)
            {
                return TutorialMaster.frame.id;
            }
            return 0;
        }
    }
    public bool IsGuidedTutorialActive
    {
        get
        {
            return TutorialMaster.tutorial.isPlaying;
        }
    }

    public bool WasTutorialInProgress(int id)
    {
        List<TutorialMasterScript.tutorialClass> tutorials = TutorialMaster.tutorial.tmObject.myTutorials;
        if(id >= tutorials.Count)
        {
            throw new Exception("Attempted to access tutorial out of range: " + id);
        }
        return tutorials[id].inProgress;
    }

    public UnityEngine.GameObject GetCurrentTutorialTarget()
    {
        if(!IsGuidedTutorialActive)
        {
            return null;
        }
        return TutorialMaster.tutorial.tmObject.frame_data.targetObject;
    }

    public bool ShouldDetectChildClicks()
    {
        return !IsGuidedTutorialActive || TutorialMaster.tutorial.tmObject.frame_data.detectClicksFromChildren;
    }

    public string GetCurrentTutorialText()
    {
        if(!IsGuidedTutorialActive)
        {
            return null;
        }
        string translationKey = LocalizationManager.GetTutorialTextKey(CurrentTutorialIndex, CurrentTutorialFrame);
        if (translationKey != null)        
        {
            return LocalizationManager.GetText(translationKey);
        }
        return string.Empty;
    }

    public int GetTutorialLength(int tutorialIndex)
    {
        if (tutorialIndex < 0 || tutorialIndex >= TutorialMaster.tutorial.tmObject.myTutorials.Count)
        {
            return -1;
        }
        TutorialMasterScript.tutorialClass tut = TutorialMaster.tutorial.tmObject.myTutorials[tutorialIndex];
        return tut.myFrames.Count;
    }

    public void Init()
    {

    }

    public void Reset()
    {
        TutorialManager.LoadedTutId = 0;
        TutorialManager.WasTutActive = false;
        TutorialMaster.data.Reset();
        TutorialActionManager.Reset();
    }

    public void SkipAllTutorials ()
    {
        SkipTutorialUpTo(TutorialMaster.tutorial.tmObject.myTutorials.Count);
    }

    public void SkipFirstTutorial()
    {
        SkipTutorialUpTo(5);
        LevelPlayerForTutorialSkip();
        if (highlightedRoom != null)
        {
            highlightedRoom.RoomUIController.RoomDeselected();
        }
        CheckHireNurse();
        //after the user cancels the hire nurse window, the advisor might say he needs a nurse additional text depending on if he has a nurse
        //or not. but since, after the cancel, the uicontroller has returned back to this view.
        //he should show the regular text thats why after the skip tutorial, we show this and after the confirmation, we revert back to previous states
        //in tutorial manager check hirenurse function.
        GenericAdvisorDialog.Instance.ShowDialog(LocalizationManager.GetText("GENERIC_ALERT_DETAILED_TUTORIAL_INFO"), LocalizationManager.GetText("CONFIRMATION_OK"), null, 6, null, true);

    }

    public void SkipTutorialUpTo(int tutId)
    {
        //what ever we do while in tutorial skipping mode will not be remembered in restart game.
        //example: hiring a staff will be remembered in game. because he will be able to come back. after selecting pharmacy room and clicking the hireStaff button
        //game will show staff selection and after hiring someone user clicks back and game returns back to players own targetingRoomGroup
        //if hiring a staff was not defined in tutorial's targetting roomgrousp, user will be able to hire staff even when we skip, after hiring
        //game will return back to players own targetingroomgroup. this can be played with, by hiring someone, going back to main menu and then returning back
        //game will still set player's room group to the roomgroup we have skipped to, even if hiring staff was possible in reality in this case.
        //after returning to that roomgroup, player will see that the staff is still there, and can fire him if he wants it to. so this exception shouldn't break the playerprofile or anything.
        //this is the designed way as we are giving the player an exploit by resetting his playerpref and setting the rooms to a state that shouldn't be possible.
        HossimSettings.EditorSkipEnabled = true;

        if(!HossimSettings.IsTesting && UnityEngine.Application.isEditor)
        {
            UnityEngine.Debug.Log("Skipping tutorials up to " + tutId);
        }
        //update the data in local file.
        int i;
        for (i = 0; i < TutorialMaster.tutorial.tmObject.myTutorials.Count; i++)
        {
            TutorialMaster.tutorial.tmObject.myTutorials[i].isComplete = false;
            TutorialMaster.tutorial.tmObject.myTutorials[i].inProgress = false;
        }
        //if the tutorial is playing. stop it before skipping. stop cancels tutorial.isplaying
        if(TutorialMaster.tutorial.isPlaying)
        {
            TutorialMaster.tutorial.Stop();
        }
        for (i = 0; (i < TutorialMaster.tutorial.tmObject.myTutorials.Count && i < tutId); i++)
        {
            TutorialMaster.tutorial.tmObject.myTutorials[i].isComplete = true;
            TutorialMaster.tutorial.tmObject.myTutorials[i].inProgress = false;
        }

        //assing new data to playerpref
        TutorialMaster.data.UpdatePlayerPrefs();
        //assign playerprefs to in-game values.

        //this seems decrypted the data again and assign it to playerpref maybe. this updates tutorialmanager.instance.currenttutorialindex to after skip tut val which is tutId,
        //shouldn't harm anything since we already skip the tutorial.
        TutorialMaster.data.AssignData();//dont remove this. cause data state might get borked.

        if(!HossimSettings.IsTesting && UnityEngine.Application.isEditor)
        {
            UnityEngine.Debug.Log("After skipping tutorials, current tutorial is " + CurrentTutorialIndex + ", and is active: " + IsGuidedTutorialActive);
        }
        HossimSettings.EditorSkipEnabled = false;
    }


    public void StartTutorial(int id)
    {
        if (GameStateManager.IsVisitingHospital)
        {
            return;
        }
        TutorialMaster.tutorial.Start(id, false);
    }

    // end active tutorial
    public void StopTutorial()
    {
        if(GameStateManager.IsVisitingHospital)
        {
            return;
        }
        if (TutorialMaster.tutorial.isPlaying)
        {
            TutorialMaster.tutorial.Stop();
        }
    }
    // go to next frame.
    public void NextFrame()
    {
        if(GameStateManager.IsVisitingHospital || !IsGuidedTutorialActive)
        {
            return;
        }
        TutorialMaster.frame.Next();
    }

    public void GoToFrame(int id)
    {
        if(GameStateManager.IsVisitingHospital || !IsGuidedTutorialActive)
        {
            return;
        }
        TutorialMaster.frame.Goto(id);
    }

    public void StartFirstTutorial()
    {
        UIController.Instance.ToggleMainLeftRightButtons(false);
        StartTutorial(TutorialManager.FirstTutorial);
    }

    /// <summary>
    /// This method assumes pharmacy and nurse exists already in the scene.
    /// Makes player level 1 and rep 4
    /// </summary>
    public void LevelPlayerForTutorialSkip()
    {
        long minExpRequired = HossimSettings.PlayerLevels[0] + 1;
        if(PlayerProfile.CurrentPlayer.Experience< minExpRequired)
        {
            PlayerProfile.CurrentPlayer.Experience = minExpRequired;
            UIController.Instance.PlayerReceivedExp(minExpRequired);
        }

        int minRepRequired = 4;
        if(PlayerProfile.CurrentPlayer.Reputation < minRepRequired)
        {
            PlayerProfile.CurrentPlayer.Reputation =  minRepRequired;
            UIController.Instance.PlayerReceivedRep(minRepRequired);
        }
    }

    private void CheckHireNurse()
    {
        if (StaffManager.Instance.StaffMembers[PersonType.Nurse].Count == 1)//if user has only one nurse
        {
            if (StaffHiringManager.NurseSelection.Count <= 0)
            {
                return;
            }

            StaffContainer container = StaffHiringManager.NurseSelection[0];
            Staff staff = StaffHiringManager.HireStaff(container);
            List<Room> pharmacies = RoomManager.GetPlacedRoomsOfType(RoomType.Pharmacy); //we need to get placed rooms. since pharmacy was useda s a building place holder

            if (pharmacies.Count <= 0)
            {
                return;
            }
            
            staff.AssignToRoom(pharmacies[0], null);
            
            //for the sake of not getting confused in code, dont remove this
            if(PlayerProfile.CurrentPlayer.Pay(200L, Currency.Regular))
            {
                UIController.Instance.PlayerReceivedMoney(-200L, Currency.Regular);
            }
        }
    }

    public void InitTutorialState()
    {
        int id = TutorialManager.LoadedTutId;
        int frame = TutorialManager.LoadedTutFrame;
        bool wasActive = TutorialManager.WasTutActive;
        if(wasActive)
        {
            UnityEngine.Debug.Log("Initializing tutorial " + id + " state at frame " + frame);
        }
        else
        {
            UnityEngine.Debug.Log("tutorial " + id + " was inactive.");
        }
        SkipTutorialUpTo(id);
        if (id == TutorialManager.FirstTutorial) // first tut
        {
            InitFirstTutorial(wasActive, frame);
        }
        else if (id == TutorialManager.TrackPatientTutorial)
        {
            InitTrackPatientTutorial(wasActive, frame);
        }
        else if (id == TutorialManager.ClaimCurePatientRewardsTutorial)
        {
            InitClaimCurePatientRewardsTutorial(wasActive, frame);
        }
        else if (id == TutorialManager.PlaceHandymanTutorial)
        {
            InitHandymanTutorial(wasActive, frame);
        }
        else if (id == TutorialManager.GiveCuresTutorial)
        {
            InitGiveCuresTutorial(wasActive, frame);
        }
        else if (id == TutorialManager.ManualCureTutorial)
        {
            InitManualCureTutorial(wasActive, frame);
        }
        else if (id == TutorialManager.ResearchTutorial)
        {
            InitResearchTutorial(wasActive);
        }
        else if (id == TutorialManager.VipTutorial)
        {
            InitVipTutorial(wasActive);
        }
        else if (id == TutorialManager.BeautyTutorial)
        {
            InitBeautyTutorial(wasActive);
        }
    }

    private void InitVipTutorial(bool wasTutorialActive)
    {
        if (!wasTutorialActive)
        {
            return;
        }
        //the order of the tutorial matters. we can init this one earlier, currently since its last one, doesnt matter much. and this is 
        //event driven anyways.(detecting with OnEnter event on room) there is no tutorial frame associated with it. if you want to add a frame
        //and frame should start after room ui is refreshed, this vipTutorialInit method must be at the end of init
        if(!IsGuidedTutorialActive)
        {
            return;
        }
        StopTutorial();
    }

    private void InitBeautyTutorial(bool wasTutorialActive)
    {
        if (!wasTutorialActive)
        {
            return;
        }
        if(!IsGuidedTutorialActive)
        {
            return;
        }
        StopTutorial();
    }

    private void InitResearchTutorial(bool wasTutorialActive)
    {
        if (!wasTutorialActive)
        {
            return;
        }
        if (!IsGuidedTutorialActive)
        {
            StartTutorial(TutorialManager.ResearchTutorial);
        }
        if (!ResearchCraftManager.Instance.IsRecipeDiscovered(ResearchCraftType.Research_BoosterTea))
        {
            if (!ResearchCraftManager.Instance.CanAffordRecipe(ResearchCraftType.Research_BoosterTea))
            {
                TutorialActionManager.GrantPlayerResearchTutorialMoney();
            }
            UIController.Instance.ResearchUIController.ToggleVisibility(true);
            if (!ResearchCraftManager.Instance.IsResearchUnderway())
            {
                GoToFrame(2);
            }
        }
        else
        {
            if (Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Craft_BoosterTea) == 0)
            {
                StopTutorial();
            }
            else
            {
                UIController.Instance.WarehouseShopController.ToggleVisibility(true);
                UIController.Instance.WarehouseShopController.ShowPharmaFactory();
                GoToFrame(15);
            }
        }
    }

    private void InitFirstTutorial(bool wasActive, int lastFrame)
    {
        if (PlayerProfile.CurrentPlayer.Experience > 0 && 
            lastFrame <= 0)
        {
            //first tutorial should be skipped, since the user already has experience meaning a tutorial must have been played once.
            //tutorial will be marked as skipped
            SkipAllTutorials();
            LevelPlayerForTutorialSkip();
            CrashManager.LogException("FirstTutorial", "Player experience is not zero for first tutorial: skipping all tutorials and giving player exp!");
            return;
        }
        List<Room> pharmacies = RoomManager.GetPlacedRoomsOfType(RoomType.Pharmacy);
        if(pharmacies.Count == 0)
        {
            StopTutorial();
            //this may happen under various circumstances.
            CrashManager.LogException("FirstTutorial", "Player loaded first tutorial, but there is no pharmacy in the hospital!");
            return;
        }
        Room pharmacy = pharmacies[0];
        int frame = -1; // -1 means start from beginning.
        if (!IsGuidedTutorialActive)
        {
            StartTutorial(TutorialManager.FirstTutorial);
        }
        if (lastFrame == 16) // claimed reward for first cure
        {
            StopTutorial(); // end tut
            return; // return so gameupdatetutorialui doesnt init
        }
        if(pharmacy.CurrentDoctor != null) // nurse assigned to pharmacy, quest must be ongoing. Second main quest
        {

            // find hire nurse quest
            bool nurseHiringComplete = false;
            for(int i = 0; i < QuestManager.ActiveQuests.Count; i++)
            {
                Quest quest = QuestManager.ActiveQuests[i];
                if (quest.ChainType == QuestChainType.TutorialStart)
                {
                    frame = lastFrame;
                    if (quest.CanComplete())
                    {
                        nurseHiringComplete = true;
                    }
                    break;
                }
            }
            if(!nurseHiringComplete)
            {
                StopTutorial();
                string exceptionMessage = "Player loaded hire nurse tutorial, Nurse is assigned to pharmacy, but quest cannot be completed!";
                CrashManager.LogException("FirstTutorial", exceptionMessage);
                return; // return so no changes are made
            }
            //open quest ui
            if (frame >= 15)
            {
               UIController.Instance.QuestUIController.ToggleVisibility(true);
            }
            // quest is ongoing, it continues from "get first cure reward" , this is claim reward quest frame., which happens after staff assigned to room
        }
        else if (lastFrame < 0 && StaffManager.Instance.GetInactiveStaffMembersOfType(PersonType.Nurse).Count > 0) 
        {
            //if a nurse staff is hired, but not assigned to any room yet. starts from hire more staff step
            ZoomToFirstRoomOfType(RoomType.Pharmacy, true);
            UIController.Instance.RoomStaffUIController.Refresh(0);
            frame = 11;
        }
        else if(lastFrame < 0) // player just started the game
        {
            // set the room to pharmacy., since its the init of first time.
            frame = 7; // frame number that cures cold.
            ZoomToFirstRoomOfType(RoomType.Pharmacy, false, true);
        }
        else
        {
            frame = lastFrame;
            if(frame >= 8)
            {
                ZoomToFirstRoomOfType(RoomType.Pharmacy, true);
            }
            if(frame == 9)
            {
                UIController.Instance.RoomStaffUIController.Refresh(0);
            }
            if(frame == 10)
            {
                RoomStaffSlot emptyNursePlace = GameController.Instance.CurrentRoom.StaffSlots[0];                
                UIController.Instance.StaffHiringUIController.ToggleVisibility(true);
                UIController.Instance.StaffHiringUIController.ShowHiringListForSlot(emptyNursePlace);
            }

            if (frame >= 11)
            {
                UIController.Instance.RoomStaffUIController.Refresh(0);
            }

            if(frame != 15)
            {
                if (frame == 12 && StaffManager.Instance.GetInactiveStaffMembersOfType(PersonType.Nurse).Count > 0)
                {
                    Staff staff = StaffManager.Instance.GetInactiveStaffMembersOfType(PersonType.Nurse)[0];
                    UIController.Instance.RoomStaffUIController.StaffSelectionButtonClicked(staff);
                }
            }
        }

        if (frame == -1)
        {
            StopTutorial();
            return; // return so gameupdatetutorialui doesnt happen
        }
        GoToFrame(frame); // go to previous frame
        TutorialFrameStarted();
    }

    private void InitTrackPatientTutorial(bool wasActive, int lastFrame)
    {
        if (!IsGuidedTutorialActive)
        {
            StartTutorial(TrackPatientTutorial);
        }

        for(int i = 0; i < QuestManager.ActiveQuests.Count;i++)
        {
            Quest quest = QuestManager.ActiveQuests[i];
            if(quest.ChainType == TutorialManager.TrackPatientQuestType && 
                quest.ChainIndex== TutorialManager.TrackPatientQuestIndex 
                && quest.CanComplete())
            {
                StopTutorial();
                StartTutorial(2); // claim cure patient rewards tutorial, tracking done
                return;
            }
        }
        int frame = lastFrame;

        if(PersonManager.PatientCount > 0)
        {
            Patient patient = PersonManager.PatientsInHospital[0];
            if(patient.Illness.IllnessType != IllnessType.CommonCold)
            {
                patient.Illness = IllnessManager.GetIllnessByType(IllnessType.CommonCold);
            }
        }        

        if(lastFrame == 1)
        {
            List<Room> receptions = RoomManager.GetPlacedRoomsOfType(RoomType.Reception);
            if (receptions.Count > 0)
            {
                Room reception = receptions[0];
                if (reception.TreatmentSlots[0].IsActive)
                {
                    frame = 2;
                }
            }
            ZoomToFirstRoomOfType(RoomType.Reception, false);
        }
        if(lastFrame == 5)
        {
            List<Room> gps = RoomManager.GetPlacedRoomsOfType(RoomType.GP);
            if (gps.Count > 0)
            {
                Room gp = gps[0];
                if (gp.TreatmentSlots[0].IsActive)
                {
                    frame = 6;
                }
            }            
        }
        if (lastFrame == 9)
        {
            //frame9 text has details.
            List<Room> pharmacies = RoomManager.GetPlacedRoomsOfType(RoomType.Pharmacy);
            if (pharmacies.Count > 0)
            {
                Room pharmacy = pharmacies[0];
                if (pharmacy.TreatmentSlots[0].IsActive)
                {
                    frame = 10;
                }
            }
        }

        if(frame < 4)//reception section- doesnt include gps
        {
            ZoomToFirstRoomOfType(RoomType.Reception, false);
        }
        else if(frame < 8) // gp section
        {
            ZoomToFirstRoomOfType(RoomType.GP, false);
        }
        else // pharmacy
        {
            ZoomToFirstRoomOfType(RoomType.Pharmacy, false);
        }
        if (frame >= 0)
        {
            GoToFrame(frame);
        }
    }

    private void InitClaimCurePatientRewardsTutorial(bool wasActive, int lastFrame)
    {
        if(!IsGuidedTutorialActive)
        {
            StartTutorial(ClaimCurePatientRewardsTutorial);
        }
        if(lastFrame >= 3)
        {
            UIController.Instance.QuestUIController.ToggleVisibility(true);
        }
        if(lastFrame == 4)
        {
            UIController.Instance.QuestUIController.ShowQuestCompletePopup();
        }
        GoToFrame(lastFrame);
    }

    private void InitHandymanTutorial(bool wasTutorialActive, int lastFrame)
    {
        if (!wasTutorialActive)
        {
            return;
        }
        if (!IsGuidedTutorialActive)
        {
            StartTutorial(3);
        }
        if (lastFrame == -1)
        {
            bool hasHouse = RoomManager.GetPlacedRoomsCount(RoomType.HandymanCloset) > 0 || RoomManager.GetConstructionSitesOfType(RoomType.HandymanCloset).Count > 0;
            if(hasHouse)
            {
                StopTutorial(); // closet already exists or is under construction
            }
            else
            {
                GoToFrame(0);
            }
            return;
        }
        Room closet = null; // may be null at this point
        if (RoomManager.GetConstructionSitesCount(RoomType.HandymanCloset) > 0)
        {
            closet = RoomManager.GetConstructionSitesOfType(RoomType.HandymanCloset)[0];
        }
        else if (RoomManager.GetPlacedRoomsCount(RoomType.HandymanCloset) > 0)
        {
            closet = RoomManager.GetPlacedRoomsOfType(RoomType.HandymanCloset)[0];
        }
        int newFrame = lastFrame;

        if (newFrame == 3 || newFrame == 4)
        {
            UIController.Instance.ShopUIController.ToggleVisibility(true);
            UIController.Instance.ShopUIController.ChangeStoreMode(2);
            if (newFrame == 4)
            {
                UIController.Instance.ShopUIController.ChangeRoomStoreMode(0);
            }
        }
        if (newFrame == 5)
        {
            if (!GameController.Instance.BuyNewRoom(RoomType.HandymanCloset))
            {
                CrashManager.LogException("HandymanTutorial", "Could not begin placing handyman closet during frame " + newFrame + " of handyman tutorial!");
                StopTutorial();
                return;
            }
            else
            {
                UIController.Instance.UpdateUIState();
            }
        }

        if (newFrame >= 6 && newFrame < 12)
        {
            SelectRoomAnimateCamera(closet, true);
        }

        if(newFrame == 6)
        {
            if (closet == null)
            {
                CrashManager.LogException("HandymanTutorial", "Expected handyman closet under construction, but no construction site was found during frame" + newFrame + " of handyman tutorial!");
                StopTutorial();
                return;
            }
            // in case user already bought, but didnt finish construction.
            if (closet.ConstructionTimer == null || closet.ConstructionTimer.HasFinished)
            {
                closet.UpdateConstruction();
                newFrame = 7;
            }
        }
        if(newFrame == 8)
        {
            UIController.Instance.RoomStaffUIController.Refresh(0);
        }

        if (newFrame == 9)// player clicked hire staff in the tutorial
        {
            RoomStaffSlot emptyHouseMaidSlot = GameController.Instance.CurrentRoom.StaffSlots[0];
            UIController.Instance.StaffHiringUIController.ToggleVisibility(true);
            UIController.Instance.StaffHiringUIController.ShowHiringListForSlot(emptyHouseMaidSlot);
        }
        if(newFrame == 10 || newFrame == 11)
        {
            UIController.Instance.RoomStaffUIController.Refresh(0);
        }
        if(newFrame == 11 && StaffManager.Instance.GetInactiveStaffMembersOfType(PersonType.Handyman).Count > 0)
        {
            Staff handymanStaff = StaffManager.Instance.GetInactiveStaffMembersOfType(PersonType.Handyman)[0];
            UIController.Instance.RoomStaffUIController.StaffSelectionButtonClicked(handymanStaff);
        }
        //quest frame start
        if (newFrame == 14)
        {
            UIController.Instance.QuestUIController.ToggleVisibility(true);
        }
        //quest completed, tutorial should stop as well
        if (newFrame == 15) // final frame
        {
            newFrame = -1;
        }

        if (newFrame != -1)
        {
            GoToFrame(newFrame);
            TutorialFrameStarted();
        }
        else
        {
            StopTutorial();
        }
    }

    private void InitGiveCuresTutorial(bool wasTutorialActive, int lastFrame)
    {
        if (!wasTutorialActive)
        {
            return;
        }
        if (!IsGuidedTutorialActive)
        {
            StartTutorial(GiveCuresTutorial);
        }

        Patient blockedPatient = null;
        int i = 0;
        PatientItemsDialogBlocker currentItemBlocker = null;

        while(i < PatientBlockerManager.Instance.BlockedPatientCount)
        {
            Patient patient = PatientBlockerManager.Instance.BlockedPatients[i];
            if (patient != null)
            {
                if (patient.CurrentBlocker is PatientItemsDialogBlocker)
                {
                    blockedPatient = patient;
                    break;
                }
            }
            i++;
        }
        if (blockedPatient == null && lastFrame < 12)
        {
            blockedPatient = CreatePatientForDialogTutorial();
            if(blockedPatient == null)
            {
                CrashManager.LogException("GiveCuresTutorialExc", "Could not find nor generate blocked patient for tutorial!");
                return;
            }
            currentItemBlocker = blockedPatient.CurrentBlocker as PatientItemsDialogBlocker;
        }
        else if (blockedPatient != null)
        {
            currentItemBlocker = blockedPatient.CurrentBlocker as PatientItemsDialogBlocker;
        }


        if (lastFrame >= 12)
        {
            GoToFrame(13);
            TutorialFrameStarted();
            return;
        }
        else if(lastFrame != -1 && lastFrame <= 8)
        {           
            if (lastFrame == 2)// new patient alert appears
            {
                UIController.Instance.AdvisorUIController.ToggleVisibility(true);
                UIController.Instance.AdvisorUIController.ShowPatientAlerts();
            }
            if(lastFrame == 3 || lastFrame == 4 || lastFrame == 5) // player went to details of the patient
            {
                SelectPersonAnimateCamera(blockedPatient); // zoom in on the patient
            }
            if(lastFrame >= 7)
            {
                UIController.Instance.WarehouseShopController.ToggleVisibility(true);
                UIController.Instance.WarehouseShopController.ShowProduction();
            }
            
            if (lastFrame != -1)
            {
                GoToFrame(lastFrame);
                TutorialFrameStarted();
            }
        }
        else
        {
            if(currentItemBlocker.RequiredItemsCheck())
            {
                GameController.Instance.DetailsTapped(blockedPatient);
                UIController.Instance.UpdateUIState();
                GoToFrame(11); // claim rewards
            }
            else
            {
                int warehouseTeaCount = 0;
                List<WarehouseProductionSlot> slots = Warehouse.PlayerWarehouse.Production.ProductionSlots;
                for(int j = 0; j < slots.Count; j++)
                {
                    WarehouseProductionSlot slot = slots[j];
                    if(slot != null)
                    {
                        if(slot.ItemType == TutorialManager.PatientDialogCureType)
                        {
                            warehouseTeaCount++;
                        }
                    }
                }
                int stocks = Warehouse.PlayerWarehouse.GetItemStocks(TutorialManager.PatientDialogCureType);
                if (warehouseTeaCount + stocks == 2)
                {
                    UIController.Instance.WarehouseShopController.ToggleVisibility(true);
                    UIController.Instance.WarehouseShopController.ShowProduction();
                    GoToFrame(10); // wrong production
                }
                else if(warehouseTeaCount > 0)
                {
                    UIController.Instance.WarehouseShopController.ToggleVisibility(true);
                    UIController.Instance.WarehouseShopController.ShowProduction();
                    GoToFrame(9); // some tea exists at production slot
                }
                else
                {
                    GoToFrame(0); // no tea exists, all patient available
                }
            }
        }
    }

    private void InitManualCureTutorial(bool wasTutorialActive, int lastFrame)
    {
        if (PlayerStatsManager.GetCurrentPlayerStats().SpecialPatientsCured > 0)
        {
            if (!IsGuidedTutorialActive)
            {
                StartTutorial(TutorialManager.ManualCureTutorial);
            }
            StopTutorial();
            return;
        }
        //if it was not active just after first patient tutorial was over, 
        if (!wasTutorialActive)
        {
            return;
        }
        if (!IsGuidedTutorialActive)
        {
            StartTutorial(TutorialManager.ManualCureTutorial);
        }

        AmbulanceSlot slot = SpecialPatientGenerator.GetGenerator(PatientClass.Special).GetAmbulanceSlot(0);
        if (slot == null)
        {
            UnityEngine.Debug.LogError("No ambulance slot found for manual cure tutorial init!");
            StopTutorial();
            return;
        }
        Patient patient = slot.TrackedPatient;
        if (patient == null)
        {
            UnityEngine.Debug.LogError("No special patient found for manual cure tutorial init!");
            StopTutorial();
            return;
        }
        if (patient.IsSpecialCured())
        {
            StopTutorial();
            return;
        }

        int newFrame = lastFrame;
        GameController.Instance.DetailsTapped(patient); // zoom at the patient
        if (newFrame == 2)
        {
            UIController.Instance.UpdateUIState();
        }
        // patient went to a room. patient node body panel is opened
        if (newFrame >= 3)
        {
            UIController.Instance.ManualCureUIController.ToggleVisibility(true);
            UIController.Instance.ManualCureUIController.Refresh();
        }

        bool cough = patient.TreatmentsReceived.Contains(TutorialManager.ManualCureTutorialTreatmentType);

        // select the cough node if the patient has a target room or cough is not cured yet
        if (patient.CurrentTargetRoom != null || !cough)
        {
            UIController.Instance.ManualCureUIController.BodyPanel.SelectNodeWithSymptom(SpecialSymptomType.Cough);
        }

        if (cough) // cough is already cured
        {
            newFrame = 12;
        }
        GoToFrame(newFrame);
    }


    /// <summary>
    /// this method initiates the immediate-ui-interactions of this frame,
    /// things that doesnt make sense to be triggered by tutorial events.
    /// example: room select, requires room object to do its job.
    /// </summary>
    public void TutorialFrameStarted()
    {
        if (!IsGuidedTutorialActive)
        {
            return;
        }

        if(TutorialManager.Instance.CurrentTutorialIndex == TutorialManager.FirstTutorial)
        {
            if (CurrentTutorialFrame == 3)// panel tap is reception, or frame 3
            {
                highlightedRoom = ZoomToFirstRoomOfType(RoomType.Reception, false, true);
            }
            else if (CurrentTutorialFrame == 4)
            {
                highlightedRoom = ZoomToFirstRoomOfType(RoomType.GP, false, true);
            }
            else if (CurrentTutorialFrame == 5 || CurrentTutorialFrame == 6 || CurrentTutorialFrame == 7)
            {
                highlightedRoom = ZoomToFirstRoomOfType(RoomType.Pharmacy, false, true);
            }
        }
        else if (CurrentTutorialIndex == TutorialManager.GiveCuresTutorial)
        {
            if (CurrentTutorialFrame == 6)
            {
                UIController.Instance.PatientDialogPanel.ToggleVisibility(false);
                GameController.Instance.RevertToIdle(); // unselect the patient from details.
                UIController.Instance.UpdateUIState();
                UnityEngine.GameObject warehouseShopButton = UIController.Instance.WarehouseShopController.WarehouseShopWorldButton;
                if (warehouseShopButton != null)
                {
                    CameraManager.Instance.AnimateCameraOverTarget(warehouseShopButton.transform.position);
                }
                CameraManager.Instance.AnimateCameraZoom(HossimSettings.MinZoomLevel + 1f, 1f);
                List<WarehouseProductionSlot> slots = Warehouse.PlayerWarehouse.Production.ProductionSlots;
                for (int i = 0; i < slots.Count; i++)
                {
                    WarehouseProductionSlot slot = slots[i];
                    if (slot != null && !slot.IsAvailable)
                    {
                        slot.ClaimItem(true);
                    }
                }
            }
        }
        else if(CurrentTutorialIndex == TutorialManager.ManualCureTutorial)
        {
            if (CurrentTutorialFrame == 1)
            {
                if (PersonManager.SpecialPatientCount == 0)
                {
                    UnityEngine.Debug.LogError("Couldn't find special patient in hospital, ending tutorial immediately");
                    StopTutorial();
                }
                else
                {
                    Patient specialGuy = PersonManager.SpecialPatientsInHospital[0];
                    if (specialGuy != null)
                    {
                        GameController.Instance.DetailsTapped(specialGuy);
                        UIController.Instance.UpdateUIState();
                        CameraManager.Instance.AnimateCameraOverTarget(specialGuy.Position);
                    }
                }
            }
        }
        else if(CurrentTutorialIndex == TutorialManager.ResearchTutorial)
        {
            if (CurrentTutorialFrame == 1)
            {
                UnityEngine.Vector3 researchButtonPos = UIController.Instance.ResearchUIController.WorldResearchButton.transform.position;
                CameraManager.Instance.AnimateCameraOverTarget(researchButtonPos);
            }
            else if(CurrentTutorialFrame == 10)
            {
                UIController.Instance.ResearchUIController.ToggleVisibility(false);
                UnityEngine.Vector3 massCureButtonPos = UIController.Instance.PatientMassCureController.WorldButton.transform.position;
                CameraManager.Instance.AnimateCameraOverTarget(massCureButtonPos);
            }
            else if(CurrentTutorialFrame == 11)//wrong step cleanup
            {
                WarehouseItemType teaRecipe = WarehouseItemType.Craft_BoosterTea;
                bool hasCraftInStocks = Warehouse.PlayerWarehouse.GetItemStocks(teaRecipe) > 0;
                bool hasPatientWantsToGetCured = HospitalGlobalEffects.Instance.GetInstantBoosterTargetedPatients(teaRecipe).Count > 0;
                if(!hasCraftInStocks || !hasPatientWantsToGetCured)
                {
                    GoToFrame(13);
                }
            }
            else if(CurrentTutorialFrame == 13)
            {
                UIController.Instance.PatientMassCureController.ToggleVisibility(false);
                UnityEngine.Vector3 craftingButtonPos = UIController.Instance.CraftingUIController.WorldCraftingButton.transform.position;
                CameraManager.Instance.AnimateCameraOverTarget(craftingButtonPos);
            }
        }
        else if (CurrentTutorialIndex == TutorialManager.VipTutorial)
        {
            if (CurrentTutorialFrame == 1)
            {
                if (PersonManager.VipPatientCount == 0)
                {
                    CrashManager.LogException("VipTutorial", "Couldn't find VIP in hospital, ending tutorial immediately");
                    StopTutorial();
                }
                else
                {
                    Patient specialGuy = PersonManager.VipPatientsInHospital[0];
                    if (specialGuy != null)
                    {
                        GameController.Instance.DetailsTapped(specialGuy);
                        UIController.Instance.UpdateUIState();
                        CameraManager.Instance.AnimateCameraOverTarget(specialGuy.Position);
                    }
                }
            }
        }
        else if (CurrentTutorialIndex == TutorialManager.BeautyTutorial && CurrentTutorialFrame == 3)
        {
            bool isMaxBeauty = AestheticsNeedManager.Instance.IsMaxBeautyQuality();
            if (isMaxBeauty)
            {
                NextFrame();
            }
        }
    }

    public void TutorialStarted()
    {
        if (CurrentTutorialIndex == TutorialManager.VipTutorial)
        {
            PlayerPrefsManager.SetIsVipTutorialCompleted(true);
        }
        else if (CurrentTutorialIndex == TutorialManager.BeautyTutorial)
        {
            PlayerPrefsManager.SetIsBeautyTutorialCompleted(true);
        }

        string analyticsMessage = AnalyticsManager.GetTutorialStartedEvent(CurrentTutorialIndex);
        UnityEngine.Analytics.Analytics.CustomEvent(analyticsMessage);
        FabricAnswersManager.LogTutorialStartedEvent(CurrentTutorialIndex);
        if(CurrentTutorialIndex == FirstTutorial)
        {
            AnalyticsManager.SendAppsFlyerAnalytics("af_tutorial_start", null);
        }
         
    }

    public void TutorialFinished()
    {
        if (HossimSettings.EditorSkipEnabled)
        {
            return;
        }
        if (CurrentTutorialIndex == TutorialManager.TrackPatientTutorial)
        {
            UnityMainThreadDispatcher.Instance().Enqueue(delegate () { // give time for tutorial to finish ending
                StartTutorial(TutorialManager.TrackPatientTutorial);
                CreateFirstPatient();
            });
            CameraManager.Instance.AnimateCameraOverTarget(Hospital.Instance.HospitalEntrance.Position);
        }
        else if (CurrentTutorialIndex == TutorialManager.PlaceHandymanTutorial)
        {
            UnityMainThreadDispatcher.Instance().Enqueue(delegate () { 
                StartTutorial(TutorialManager.PlaceHandymanTutorial); // begin at frame 0
            });
        }
        else if(CurrentTutorialIndex == TutorialManager.GiveCuresTutorial)
        {
            Patient patient = CreatePatientForDialogTutorial(); // generates a new booster wants patient
            if(patient == null)
            {
                return;
            }
            StartTutorial(TutorialManager.GiveCuresTutorial);
        }

        string analyticsMessage = AnalyticsManager.GetTutorialFinishedEvent(CurrentTutorialIndex - 1);
        UnityEngine.Analytics.Analytics.CustomEvent(analyticsMessage);
        FabricAnswersManager.LogTutorialFinishedEvent(CurrentTutorialIndex - 1);
        if (CurrentTutorialIndex == 3)
        {
            AnalyticsManager.SendAppsFlyerAnalytics("af_tutorial_half", null);
        }
        if (CurrentTutorialIndex == TutorialManager.ManualCureTutorial)
        {
            AnalyticsManager.SendAppsFlyerAnalytics("af_tutorial_complete", null);
        }
    }

    /// <summary>
    /// should return 3d world pointer position, if it exists. else zero vector.
    /// its best to have this exist immediately when frame begins. else the indicator will stay where it was previously for one frame and move to new position for next frame.
    /// </summary>
    public UnityEngine.Vector3 GetWorldPointerPosition()
    {
        if (!IsGuidedTutorialActive)
        {
            return UnityEngine.Vector3.zero;
        }

        if (CurrentTutorialIndex == TutorialManager.FirstTutorial)
        {
            if (CurrentTutorialFrame == 7)
            {
                List<Room> pharmacy = RoomManager.GetPlacedRoomsOfType(RoomType.Pharmacy);
                if (pharmacy != null && pharmacy.Count > 0)
                {
                    return pharmacy[0].Position + new UnityEngine.Vector3(-1, 4, -1);
                }
            }
        }
        else if(CurrentTutorialIndex == TutorialManager.TrackPatientTutorial)
        {
            if(PersonManager.PatientCount > 0)
            {
                Patient patient = PersonManager.PatientsInHospital[0];
                if(CurrentTutorialFrame == 4 || CurrentTutorialFrame == 8 || CurrentTutorialFrame == 11)
                {
                    RoomTreatmentSlot slot = patient.CurrentRoomSlot;
                    if(slot != null)
                    {
                        return slot.SlotDisplayPosition + new UnityEngine.Vector3(0, 2, 0);
                    }
                }
            }
        }
        else if(CurrentTutorialIndex == TutorialManager.GiveCuresTutorial)
        {
            if(CurrentTutorialFrame == 6)
            {
                UnityEngine.GameObject warehouseShopButton = UIController.Instance.WarehouseShopController.WarehouseShopWorldButton;
                if(warehouseShopButton != null)
                {
                    return warehouseShopButton.transform.position + new UnityEngine.Vector3(0, 2, 0);
                }
            }
        }
        else if(CurrentTutorialIndex == TutorialManager.ResearchTutorial)
        {
            if(CurrentTutorialFrame == 1)
            {
                UnityEngine.Vector3 researchButtonPos = UIController.Instance.ResearchUIController.WorldResearchButton.transform.position;
                return researchButtonPos + new UnityEngine.Vector3(0, 2, 0);
            }
            else if(CurrentTutorialFrame == 23)
            {
                UnityEngine.Vector3 massCureButtonPos = UIController.Instance.PatientMassCureController.WorldButton.transform.position;
                return massCureButtonPos + new UnityEngine.Vector3(0, 2, 0);
            }
            else if(CurrentTutorialFrame == 28)
            {
                UnityEngine.Vector3 craftingButtonPos = UIController.Instance.CraftingUIController.WorldCraftingButton.transform.position;
                return craftingButtonPos + new UnityEngine.Vector3(0, 2, 0);
            }
        }
        return UnityEngine.Vector3.zero;
    }

    public bool IsResearchTutorialCompleted()
    {
        return ResearchCraftManager.Instance.DiscoveredRecipes != null && ResearchCraftManager.Instance.DiscoveredRecipes.ContainsKey(ResearchCraftType.Research_BoosterTea);
    }

    public bool IsVipTutorialCompleted()
    {
        return (PlayerStatsManager.GetCurrentPlayerStats().VipPatientsCured > 0) || (PersonManager.VipPatientCount > 0) || (PlayerPrefsManager.GetIsVipTutorialCompleted());
    }

    public bool IsBeautyTutorialCompleted()
    {
        return PlayerPrefsManager.GetIsBeautyTutorialCompleted();
    }
    #region util
    private Room highlightedRoom;

    public bool IsTutorialSkipEnabled = false;

    public bool CanSkipTutorial()
    {
        return IsTutorialSkipEnabled && CurrentTutorialIndex <= TutorialManager.GiveCuresTutorial;
    }

    /// <summary>
    /// returns the first room of the room type placed. does not check for construction sites or portal rooms.
    /// </summary>
    public Room ZoomToFirstRoomOfType(RoomType roomType, bool selectRoom, bool highlightRoom = false)
    {
        List<Room> rooms = RoomManager.GetPlacedRoomsOfType(roomType);
        if(rooms.Count == 0)
        {
            UnityEngine.Debug.LogError("Error: couldn't find " + roomType + "  in the scene!!");
            return null;
        }
        SelectRoomAnimateCamera(rooms[0], selectRoom, highlightRoom);

        return rooms[0];
    }

    public void SelectRoomAnimateCamera(Room room, bool selectRoom, bool highlightRoom = false)
    {
        if (room == null)
        {
            return;
        }

        // highlighted room is set to previous room or null , initially.

        if (highlightedRoom != null)
        {
            highlightedRoom.RoomUIController.RoomDeselected();
        }
        if (selectRoom) // selection is up to caller, since selecting causes some effects.
        {
            GameController.Instance.DetailsTapped(room);
            UIController.Instance.UpdateUIState();
        }
        else if(highlightRoom)//show red outline since we want indicator to show on a target for player.
        {
            highlightedRoom = room;
            highlightedRoom.RoomUIController.RoomSelected();
        }
        CameraManager.Instance.AnimateCameraOverTarget(room.Position);
    }

    public void SelectPersonAnimateCamera(Person person)
    {
        if (person == null)
        {
            UnityEngine.Debug.LogError("Error: cannot select null person in tutorial.");
            return;
        }
        GameController.Instance.DetailsTapped(person);
        UIController.Instance.UpdateUIState();
        CameraManager.Instance.AnimateCameraOverTarget(person.Position);
    }


    /// <summary>
    /// creates the first patient at appropriate time. currently outside tutorial, here is needed for patient tracking tutorial and still triggered manually
    /// should not be affected by player's level.
    /// </summary>
    public static Patient CreateFirstPatient()
    {
        PatientContainer fluPatient = PatientGenerator.CreatePatientContainer(TutorialManager.FirstPatientIllnessType, PatientClass.None, PatientSubClass.None);
        Patient patient = PatientGenerator.Instance.AdmitPatientIntoHospital(fluPatient);
        if (patient == null)
        {
            CrashManager.LogException("SecondTutorial", "Could not generate first patient!");
            return null;
        }
        return patient;
    }

    public static Patient CreatePatientForDialogTutorial()
    {
        PatientContainer boosterableTea = PatientGenerator.Instance.GenerateNextPatient();
        Patient patient = PatientGenerator.Instance.AdmitPatientIntoHospital(boosterableTea);
        if (patient == null)
        {
            CrashManager.LogException("GiveCuresTutorialExc", "Could not generate blocker patient!");
            return null;
        }
        PatientBlockerManager.Instance.BlockPatientFromBlockerType(patient, BlockerType.TutorialDialog);
        return patient;
    }
    #endregion
}
