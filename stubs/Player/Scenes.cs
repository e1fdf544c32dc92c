// Stand-in for the game's Unity scene files: what each scene that SceneController loads holds. No
// scene file exists; each builder creates the scene's root objects with their components, and the
// engine stand-in fills their serialized fields with blank objects as Unity would from the scene.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    public static class Scenes
    {
        /// <summary>Registers the game's scenes and loads the first one, as the Unity player does.</summary>
        public static void Start()
        {
            Register();
            SceneManager.LoadScene(SceneController.StartSceneName);
        }

        public static void Register()
        {
            EngineHost.RegisterScene(SceneController.StartSceneName, BuildStart);
            EngineHost.RegisterScene(SceneController.LoginSceneName, BuildLogin);
            EngineHost.RegisterScene(SceneController.GameSceneName, BuildGame);
        }

        static void BuildStart()
        {
            Root("StartSceneManager", typeof(StartSceneManager));
        }

        static void BuildLogin()
        {
            Root("LoginUIController", typeof(LoginUIController));
            Dialogs();
        }

        static void BuildGame()
        {
            GridBlockPrefab();
            GameObject camera = Root("Main Camera", typeof(Camera), typeof(CameraManager));
            camera.tag = "MainCamera";
            camera.GetComponent<Camera>().orthographic = true;
            PlaceCamera(camera.GetComponent<CameraManager>());
            Root("GameLoopController", typeof(GameLoopController));
            Root("GameController", typeof(GameController));
            Root("Hospital", typeof(Hospital));
            Root("InputManager", typeof(InputManager));
            Root("AudioManager", typeof(AudioManager));
            Root("VFXManager", typeof(VFXManager));
            Root("HospitalEnvironmentManager", typeof(HospitalEnvironmentManager));
            Root("IAPValidator", typeof(IAPValidator));
            Root("CheaterVideoPlayer", typeof(CheaterVideoPlayer));
            Root("TutorialMaster", typeof(TutorialMasterScript), typeof(TutorialMasterEventsSystem));
            Root("UIUpdateManager", typeof(UIUpdateManager));
            Root("UIPopup", typeof(UIPopup));
            UIController ui = Root("UIController", typeof(UIController)).GetComponent<UIController>();
            // the text of the info message, which UIController finds under the message element
            Child(ui.GeneralInfoMessage, typeof(TMPro.TextMeshProUGUI));
            ui.AmbulanceUIController.GeneratorType = PatientClass.Special;
            ui.HelicopterUIController.GeneratorType = PatientClass.Vip;
            Tutorials(GameObject.Find("TutorialMaster"), ui.TutorialUIController);
            Root("UISingletonManager", typeof(UISingletonManager));
            // the world button over each region of the hospital, shown while the region is not bought
            foreach (int regionId in GridDefinition.GetCurrentGridDefinition().BlockRegions.Keys)
            {
                Root("BlockInfoButton", typeof(BlockInfoButton), typeof(UnityEngine.UI.Button)).GetComponent<BlockInfoButton>().RegionId = regionId;
            }
            Dialogs();
            LobbyDeskModels();
            DialogOptionButtons(ui.PatientDialogPanel);
            DialogOptionButtons(ui.VipPatientDialogPanel);
            PatientGroupPins(ui.CityUIController);
            SpecialPatientPins(ui.CityUIController);
            PatientScreens(ui);
            NamedPanels(ui.ManualCureUIController, null, null);
            // the window's show runs once its opening animation has finished
            ui.ManualCureUIController.transform.Find("manual_cure_panel").GetComponent<DoozyUI.UIElement>().onInAnimationsFinish.AddListener(ui.ManualCureUIController.OnShow);
            RewardSlots(ui.ManualCureUIController.PatientInfoPanel.RewardsPanel);
            SymptomNodes(ui.ManualCureUIController);
            IllnessStatsList(UnityEngine.Object.FindObjectOfType<UISingletonManager>().PatientLibraryPanelPrefab.IllnessStatsList);
            ShopCardPrefabs(ui.ShopUIController);
            SaleBonusBadges(UnityEngine.Object.FindObjectOfType<UISingletonManager>().PremiumSaleDialogPrefab);
            SaleButton(ui);
            PaintShopCards(ui.PaintShopUIPanel);
            NamedWindows(ui, UnityEngine.Object.FindObjectOfType<UISingletonManager>());
            StaffPanels(ui, UnityEngine.Object.FindObjectOfType<UISingletonManager>());
            WarehouseScreens(ui, UnityEngine.Object.FindObjectOfType<UISingletonManager>());
            RewardVideoParts(ui);
            PanelButtons(ui, UnityEngine.Object.FindObjectOfType<UISingletonManager>());
            OnlineLists(ui);
            ProgressPanels(ui, UnityEngine.Object.FindObjectOfType<UISingletonManager>());
            LevelDialogCards(UnityEngine.Object.FindObjectOfType<UISingletonManager>());
            RoomPanelButtons(ui);
            EquipmentPanels(ui);
            LanguageButtons(UnityEngine.Object.FindObjectOfType<UISingletonManager>().SettingsUIPrefab);
            ListsAndTabs(ui);
            TreeRowsAndQuestTabs(ui);
            GatheredItems(ui);
            SpeedUpVideoButtons(ui);
            NoBlankCells(ui, UnityEngine.Object.FindObjectOfType<UISingletonManager>());
            PanelEvents(ui, UnityEngine.Object.FindObjectOfType<UISingletonManager>());
            Root("ProtocolController", typeof(ProtocolController)).GetComponent<ProtocolController>().Dialog.SetActive(false);
            StartHidden(ui.MainUIController);
        }

        /// <summary>Scene data of the main screen and the panels: the main screen's two button groups, which UIController
        /// shows and hides by name; every other element starts hidden (DoozyUI's hide at start). The UI singletons whose own
        /// element hides them are the scene's instances, registered while active, as the singleton asks of one added in the
        /// editor.</summary>
        static void StartHidden(MainUIController main)
        {
            _ = UISingleton<StaffInfoUIController>.Instance;
            _ = UISingleton<BeautyLevelDialog>.Instance;
            _ = UISingleton<BeautyLevelsListPanel>.Instance;
            foreach (DoozyUI.UIElement element in UnityEngine.Object.FindObjectsOfType<DoozyUI.UIElement>())
            {
                element.startHidden = true;
            }
            foreach (string name in new[] { "main_left_buttons", "main_right_buttons" })
            {
                Child(main, name, typeof(DoozyUI.UIElement)).GetComponent<DoozyUI.UIElement>().elementName = name;
            }
        }

        /// <summary>Scene data of the panels' DoozyUI events: each panel's show handler on the element it shows, and its
        /// hide handler on the end of that element's hide (the named panels of those that show their elements by name,
        /// the medical store's among them: medical_store_contents). The inbox's messages panel, which its tab shows
        /// without an element, runs its show from the tab.</summary>
        static void PanelEvents(UIController ui, UISingletonManager singletons)
        {
            const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.NonPublic;
            ui.WelcomeUIController.WelcomePanelElement.onOutAnimationsFinish.AddListener(ui.WelcomeUIController.OnHide);
            ui.AdvisorUIController.AdvisorListDrawer.onShow.AddListener(ui.AdvisorUIController.OnShow);
            ShownPanel(singletons.BeautyLevelsListPanelPrefab, singletons.BeautyLevelsListPanelPrefab.OnShow, null);
            CraftingUIController crafting = ui.CraftingUIController;
            crafting.ContentsPanel.onShow.AddListener(crafting.OnShow);
            crafting.ContentsPanel.onOutAnimationsFinish.AddListener(crafting.OnHide);
            ShownPanel(ui.LeaguePanel.RewardOpeningPanel, ui.LeaguePanel.RewardOpeningPanel.OnShow, null);
            ui.PlayerNameDialog.NamePanel.onShow.AddListener(ui.PlayerNameDialog.OnShow);
            NamedPanels(singletons.PlayerLevelDialog, null, null).onOutAnimationsFinish.AddListener(singletons.PlayerLevelDialog.OnHide);
            singletons.ReputationDialogPrefab.DialogElement.onOutAnimationsFinish.AddListener(singletons.ReputationDialogPrefab.OnHide);
            ui.QuestUIController.QuestPanel.onOutAnimationsFinish.AddListener(ui.QuestUIController.OnHide);
            ResearchUIController research = ui.ResearchUIController;
            ShownPanel(research, research.OnShow, null).onOutAnimationsFinish.AddListener(research.OnHide);
            NamedPanels(research.ResearchTreePanel, research.ResearchTreePanel.OnShow, null).onOutAnimationsFinish.AddListener(research.ResearchTreePanel.OnHide);
            ResearchItemInfoPanel researchInfo = (ResearchItemInfoPanel)typeof(ResearchTreePanel).GetField("ResearchInfoPanel", fieldFlags).GetValue(research.ResearchTreePanel);
            NamedPanels(researchInfo, null, null).onOutAnimationsFinish.AddListener(researchInfo.OnHide);
            RoomUpgradeUIController upgrade = ui.RoomUpgradeUIController;
            NamedPanels(upgrade, upgrade.OnShow, null).onOutAnimationsFinish.AddListener(upgrade.OnHide);
            NamedPanels(ui.StaffHiringUIController, ui.StaffHiringUIController.OnShow, null);
            NamedPanels(ui.WarehouseShopController, null, null).onOutAnimationsFinish.AddListener(ui.WarehouseShopController.OnHide);
            NamedPanels(singletons.WarehouseUIPrefab, null, null).onOutAnimationsFinish.AddListener(singletons.WarehouseUIPrefab.OnHide);
            ShownPanel(ui.CityEventsPanel, null, null).onOutAnimationsFinish.AddListener(ui.CityEventsPanel.OnHide);
            ShownPanel(ui.CityUIController.GlobalLeaderboard, null, null).onOutAnimationsFinish.AddListener(ui.CityUIController.GlobalLeaderboard.OnHide);
            foreach (PatientDialogPanel dialog in new[] { ui.PatientDialogPanel, ui.VipPatientDialogPanel })
            {
                NamedPanels(dialog, dialog.OnShow, null).onOutAnimationsFinish.AddListener(dialog.OnHide);
            }
            foreach (PatientInfoController info in new[] { ui.PatientInfoController, ui.VipPatientInfoController })
            {
                ShownPanel(info, null, null).onOutAnimationsFinish.AddListener(info.OnHide);
            }
            NamedPanels(singletons.StaffInfoPrefab, null, null).onOutAnimationsFinish.AddListener(singletons.StaffInfoPrefab.OnHide);
            // the staff info panel's root element: its GameObject is inactive while the panel is hidden, so that it runs no FixedUpdate then
            ShownPanel(singletons.StaffInfoPrefab, null, null).elementName = "staff_info_ui";
            NamedPanels(singletons.PurchaseBlockPanelPrefab, null, null).onOutAnimationsFinish.AddListener(singletons.PurchaseBlockPanelPrefab.OnHide);
        }

        /// <summary>Scene data of the rewarded-video buttons and offer panels: where each sits and the
        /// video type each button is set to, and the inbox's offer tabs.</summary>
        static void RewardVideoParts(UIController ui)
        {
            const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.NonPublic;
            Component offers = (Component)typeof(InboxUIController).GetField("OffersPanel", fieldFlags).GetValue(ui.InboxUIController);
            Child(offers, typeof(ClaimAllVideoPanel));
            Child(offers, typeof(MedicineOfferVideoPanel));
            FieldInfo rewardType = typeof(RewardVideoActionButton).GetField("RewardType", fieldFlags);
            rewardType.SetValue(Child(offers, typeof(DiamondRewardVideoActionButton)), RewardVideoType.DiamondReward);
            rewardType.SetValue(ui.WarehouseShopController.DailyStorePanel.BlueprintRVStoreItem, RewardVideoType.BlueprintReward);
            rewardType.SetValue(Child(ui.RoomUIController.ConstructionButtonsPanel, typeof(RoomConstructionVideoActionButton)), RewardVideoType.RoomConstructionTime);
            // the offer tabs, one per offer panel (the blueprint store first, which the offers panel refreshes as it
            // selects the first tab), each with its sender and title labels, its tap showing its panel
            GameObject[] offerPanels = { offers.GetComponentInChildren<BlueprintStoreUIPanel>(true).gameObject, offers.GetComponentInChildren<DiamondRewardVideoActionButton>(true).gameObject,
                offers.GetComponentInChildren<ClaimAllVideoPanel>(true).gameObject, offers.GetComponentInChildren<MedicineOfferVideoPanel>(true).gameObject };
            RewardVideoType[] offerTypes = { RewardVideoType.BlueprintReward, RewardVideoType.DiamondReward, RewardVideoType.ClaimAll, RewardVideoType.MedicineOffer };
            typeof(InboxOffersPanel).GetField("VideoOfferPanels", fieldFlags).SetValue(offers, offerPanels);
            Component tabGroup = (Component)typeof(InboxOffersPanel).GetField("OfferTabGroup", fieldFlags).GetValue(offers);
            for (int i = 0; i < offerTypes.Length; i++)
            {
                int tabIndex = i;
                VideoOfferListButton tab = Child(tabGroup, offerTypes[i] + "OfferTab", typeof(VideoOfferListButton)).GetComponent<VideoOfferListButton>();
                typeof(VideoOfferListButton).GetField("OfferType", fieldFlags).SetValue(tab, offerTypes[i]);
                typeof(VideoOfferListButton).GetField("OfferSenderLabels", fieldFlags).SetValue(tab, new[] { Child(tab, "Sender", typeof(TMPro.TextMeshProUGUI)).GetComponent<TMPro.TextMeshProUGUI>() });
                typeof(VideoOfferListButton).GetField("OfferTitleLabels", fieldFlags).SetValue(tab, new[] { Child(tab, "Title", typeof(TMPro.TextMeshProUGUI)).GetComponent<TMPro.TextMeshProUGUI>() });
                tab.gameObject.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(() => ui.InboxUIController.VideoOfferTabClicked(tabIndex));
            }
        }

        /// <summary>Scene data of the panels' buttons that the code shows, hides or greys: a Button on each whose tap
        /// calls its handler (on the panel that holds it, or where the handler lives: the return home on the main
        /// screen, the diamond video on the shop, the event's leaderboard on the event panel, a staff card's rest and
        /// fire on its staff panel, the main screen's store button on the shop). The give-booster, send-home and queue
        /// buttons sit on their grayout panels, which make them not interactable while grey; the VIP's apply button
        /// sits in its booster display. The research building's button stands in the hospital, and the research's locked
        /// notice beside the research window, which hides while the notice shows. The room staff panel has no fire
        /// handler, so its card holds no fire button; the instant booster slot's description button gets its listener
        /// from the slot's Awake; the leaderboard rows' visit buttons are wired where OnlineLists makes the rows.</summary>
        static void PanelButtons(UIController ui, UISingletonManager singletons)
        {
            const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.NonPublic;
            ui.ReturnToHospitalButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(ui.MainUIController.ReturnToOwnHospitalClicked);
            ui.MainUIController.DiamondRVButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(ui.ShopUIController.WatchDiamondRVButtonClicked);
            foreach (PatientInfoController info in new[] { ui.PatientInfoController, ui.VipPatientInfoController })
            {
                SpecialPatientInfoController special = info.SpecialPatientPanel;
                special.DiagnoseButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(special.OnDiagnoseButtonClick);
                special.InstantTreatmentButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(special.OnInstantTreatmentButtonClick);
                special.SendHomeButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(special.OnSendHomeButtonClick);
                info.GiveBoosterButtonGrayout.gameObject.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(info.BoostItemsButtonClicked);
                info.SendHomeButtonGrayout.gameObject.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(info.SendPatientHomeButtonClicked);
                info.QueueButtonGrayout.gameObject.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(info.QueueButtonClicked);
            }
            VipPatientInfoController vip = ui.VipPatientInfoController;
            GrayoutPanel applyBoost = (GrayoutPanel)typeof(VipPatientInfoController).GetField("ApplyBoostButtonGrayout", fieldFlags).GetValue(vip);
            applyBoost.gameObject.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(vip.OnGiveVipBoostButtonClick);
            applyBoost.transform.SetParent(((Component)typeof(VipPatientInfoController).GetField("VipBoosterEffectsPanel", fieldFlags).GetValue(vip)).transform, false);
            ui.MainUIController.MainStoreButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(ui.ShopUIController.OpenShopButtonClicked);
            GlobalInstantBoosterSlotUIItem instantSlot = ui.PatientMassCureController.PatientOverviewUIController.GetComponentInChildren<GlobalInstantBoosterSlotUIItem>(true);
            instantSlot.ActivateBoostButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(instantSlot.ActivateBoostButtonClicked);
            instantSlot.ProduceBoostButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(instantSlot.ProduceBoosterButtonClicked);
            instantSlot.ResearchBoostButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(instantSlot.ResearchButtonClicked);
            StaffSelectionUIController roomStaff = ui.RoomStaffUIController;
            roomStaff.StaffSelectionPanel.BackToWorkButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(roomStaff.RestButtonClicked);
            roomStaff.StaffSelectionPanel.RestButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(roomStaff.RestButtonClicked);
            UnityEngine.Object.DestroyImmediate(roomStaff.StaffSelectionPanel.FireButton);
            roomStaff.StaffSelectionPanel.FireButton = null;
            StaffPanelController staffList = singletons.StaffPanelController;
            staffList.SelectedStaffInfoPanel.BackToWorkButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(staffList.RestButtonClicked);
            staffList.SelectedStaffInfoPanel.RestButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(staffList.RestButtonClicked);
            staffList.SelectedStaffInfoPanel.FireButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(staffList.FireButtonClicked);
            StaffInfoUIController staffInfo = singletons.StaffInfoPrefab;
            staffInfo.StaffSelectionPanel.BackToWorkButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(staffInfo.RestButtonClicked);
            staffInfo.StaffSelectionPanel.RestButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(staffInfo.RestButtonClicked);
            staffInfo.StaffSelectionPanel.FireButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(staffInfo.FireButtonClicked);
            ui.QuestUIController.ClaimDailyChallengeButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(ui.QuestUIController.ClaimDailyChallengeButtonClicked);
            ManualCureAdvisorsPanel advisors = ui.ManualCureUIController.AdvisorsPanel;
            advisors.SpecialistButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(advisors.SpecialistButtonClicked);
            Component offers = (Component)typeof(InboxUIController).GetField("OffersPanel", fieldFlags).GetValue(ui.InboxUIController);
            foreach (ClaimAllVideoPanel claimAll in new[] { offers.GetComponentInChildren<ClaimAllVideoPanel>(true), ui.WelcomeUIController.ClaimAllPanel })
            {
                claimAll.WatchVideoButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(claimAll.WatchVideoButtonClicked);
            }
            MedicineOfferVideoPanel medicineOffer = offers.GetComponentInChildren<MedicineOfferVideoPanel>(true);
            medicineOffer.WatchVideoButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(medicineOffer.WatchVideoButtonClicked);
            WarehouseShopUIController shop = ui.WarehouseShopController;
            shop.UnlockNewSlotButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(shop.OnUnlockSlotButtonClick);
            shop.BoosterLabButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(shop.ShowBoosterLab);
            shop.PharmaFactoryButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(shop.ShowPharmaFactory);
            shop.CraftingUIController.UnlockNewSlotButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(shop.CraftingUIController.UnlockNewSlotClicked);
            ResearchItemInfoPanel researchInfo = (ResearchItemInfoPanel)typeof(ResearchTreePanel).GetField("ResearchInfoPanel", fieldFlags).GetValue(ui.ResearchUIController.ResearchTreePanel);
            ((GameObject)typeof(ResearchItemInfoPanel).GetField("ResearchButton", fieldFlags).GetValue(researchInfo)).AddComponent<UnityEngine.UI.Button>().onClick.AddListener(researchInfo.BeginResearchClicked);
            ((GameObject)typeof(ResearchItemInfoPanel).GetField("UpgradeButton", fieldFlags).GetValue(researchInfo)).AddComponent<UnityEngine.UI.Button>().onClick.AddListener(researchInfo.BeginUpgradeClicked);
            ((GameObject)typeof(ResearchItemInfoPanel).GetField("InstantButton", fieldFlags).GetValue(researchInfo)).AddComponent<UnityEngine.UI.Button>().onClick.AddListener(researchInfo.InstantButtonClicked);
            ResearchUIController research = ui.ResearchUIController;
            research.WorldResearchButton.transform.SetParent(null, false);
            research.WorldResearchButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(research.ResearchWorldButtonClicked);
            research.LockedPanel.transform.SetParent(research.transform.parent, false);
            CityEventGoalsPanel goals = (CityEventGoalsPanel)typeof(CityEventPanel).GetField("EventGoalsPanel", fieldFlags).GetValue(ui.CityEventsPanel);
            ((GameObject)typeof(CityEventGoalsPanel).GetField("LeaderboardButton", fieldFlags).GetValue(goals)).AddComponent<UnityEngine.UI.Button>().onClick.AddListener(ui.CityEventsPanel.LeaderboardButtonClicked);
            CityEventRegistrationPanel registration = (CityEventRegistrationPanel)typeof(CityEventGoalsPanel).GetField("EventRegistrationPanel", fieldFlags).GetValue(goals);
            registration.ParticipateButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(registration.ParticipateButtonClicked);
            singletons.ConnectionLossDialogPrefab.RestartButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(singletons.ConnectionLossDialogPrefab.RestartButtonClicked);
            PurchaseBlockPanel purchaseBlock = singletons.PurchaseBlockPanelPrefab;
            purchaseBlock.RegularBuyButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(purchaseBlock.PurchaseButtonClicked);
            purchaseBlock.BuyWithDiamondsButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(purchaseBlock.InstantBlockPurchaseButtonClicked);
            purchaseBlock.GetMoreBlueprintsButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(purchaseBlock.GetMoreBlueprintsButtonClicked);
            WarehouseUIController warehouse = singletons.WarehouseUIPrefab;
            warehouse.UnlockSlotButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(warehouse.UnlockStorageSlotButtonClicked);
            warehouse.DeleteItemButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(warehouse.DeleteItemButtonClicked);
        }

        /// <summary>Prefab data of a grid block: its collider on the Grid layer, where the finger finds the cell
        /// under it, a box (a unit high) whose top is the floor.</summary>
        static void GridBlockPrefab()
        {
            GridBlockObject block = Resources.Load<GameObject>("Prefabs/Grid/Block").GetComponent<GridBlockObject>();
            block.BlockCollider.gameObject.layer = LayerMask.NameToLayer(LayerManager.GridLayerName);
            block.BlockCollider.transform.localPosition = new Vector3(0, -0.5f, 0);
        }

        /// <summary>Scene data of the room panel: its Upgrade button opens the upgrade panel (whose own Upgrade
        /// button upgrades the room), its staff button opens the room's staff panel, its queue button the room's
        /// queue (whose instant button treats the patient in treatment at once), and its mask takes a tap outside
        /// it, which runs the panel's hide handler and hides the panel. The room's level sits in its badge, which the
        /// panel hides for a utility room.</summary>
        static void RoomPanelButtons(UIController ui)
        {
            GameObject levelBadge = new GameObject("RoomLevelBadge");
            levelBadge.transform.SetParent(ui.RoomUIController.transform, false);
            ui.RoomUIController.RoomLevel.transform.SetParent(levelBadge.transform, false);
            RoomUpgradeUIController upgrade = ui.RoomUpgradeUIController;
            ui.RoomUIController.UpgradeButton.onClick.AddListener(() => upgrade.ToggleVisibility(true));
            upgrade.UpgradeButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(upgrade.UpgradeButtonClicked);
            ui.RoomUIController.StaffButtonPanel.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(() => ui.RoomStaffUIController.Refresh(0));
            RoomQueueController queue = ui.RoomUIController.QueueController;
            ui.RoomUIController.QueueButton.onClick.AddListener(() => queue.ToggleVisibility(true));
            queue.InstantTreatmentButton.onClick.AddListener(queue.InstantTreatmentButtonClicked);
            ui.RoomUIController.RoomUIMask.gameObject.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
            {
                ui.RoomUIController.OnHide();
                ui.RoomUIController.ToggleVisibility(false);
            });
        }

        /// <summary>Scene data of the patient info panels' boosters and the room panel's equipment: the card the
        /// boosters lists and the room's item list make their cells from, and under the room's slots panel a slot (with
        /// the Button that taps it) for each of a room's two permanent equipment slots, set before the panel's Start
        /// wires them.</summary>
        static void EquipmentPanels(UIController ui)
        {
            FieldInfo cellPrefab = typeof(EnhancedListController).GetField("CellPrefab", BindingFlags.Instance | BindingFlags.NonPublic);
            CanvasUI.RoomUIController room = ui.RoomUIController;
            foreach (EquippableItemsListPanel items in new[] { ui.PatientInfoController.BoostersPanel, ui.VipPatientInfoController.BoostersPanel, room.EquippableItemsList })
            {
                cellPrefab.SetValue(items.EquipmentList, CardPrefab(typeof(EquipmentUIItem)));
            }
            room.EquipmentSlots = new EquipmentSlotUIItem[2];
            for (int i = 0; i < room.EquipmentSlots.Length; i++)
            {
                GameObject slot = Child(room.RoomEquipmentSlotsPanel, "EquipmentSlot" + i, typeof(EquipmentSlotUIItem));
                room.EquipmentSlots[i] = slot.GetComponent<EquipmentSlotUIItem>();
                slot.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(room.EquipmentSlots[i].OnButtonClick);
            }
        }

        /// <summary>Prefab data of the level and reputation dialogs: the cards that show what the next level unlocks
        /// and what patients will expect from the next reputation level, as many as the most that any level brings
        /// (counted from the level data: the rooms and props a player level unlocks, the needs a reputation level
        /// changes).</summary>
        static void LevelDialogCards(UISingletonManager singletons)
        {
            int unlocks = 0;
            for (int level = 1; level < HossimSettings.PlayerLevels.Length; level++)
            {
                unlocks = Math.Max(unlocks, RoomDefinition.GetRoomsWhichUnlockAtLevel(level).Count + PropDefinition.GetPropsWhichUnlockAtLevel(level, false).Count);
            }
            for (int i = 0; i < unlocks; i++)
            {
                Child(singletons.PlayerLevelDialog.NextLevelUnlocksPanel.transform, "UnlockCard" + i, typeof(SimpleItemDisplayCard));
            }
            int expectations = 0;
            PlayerReputationLevel current = PlayerReputationManager.GetPlayerReputationLevel(0), next;
            while ((next = PlayerReputationManager.GetPlayerNextReputationLevel(current.RequiredReputation)) != current)
            {
                expectations = Math.Max(expectations, PlayerReputationManager.GetNewPatientExpectations(current, next).Count);
                current = next;
            }
            for (int i = 0; i < expectations; i++)
            {
                Child(singletons.ReputationDialogPrefab.NextLevelExpectationsPanel.transform, "ExpectationCard" + i, typeof(PatientNeedCard));
            }
        }

        /// <summary>Scene data of the settings screen: its named panels, the first calling its show, and a language
        /// button for each language, with its label.</summary>
        static void LanguageButtons(SettingsUIController settings)
        {
            NamedPanels(settings, settings.OnShow, null);
            foreach (LanguageType language in Enum.GetValues(typeof(LanguageType)))
            {
                GameObject button = Child(settings, language.ToString(), typeof(UnityEngine.UI.Button));
                button.AddComponent<LanguageSelectButton>().ButtonLanguage = language;
                Child(button.transform, "Label", typeof(TMPro.TextMeshProUGUI));
            }
        }

        /// <summary>Scene and prefab data of the blueprint offer, the advisor and the inbox: the slots of the items
        /// the offer asks for (a price has up to three), the cards the advisor's general and patient alert lists
        /// make their rows from, and the inbox's messages tab, which shows the messages panel and its first
        /// message, with the title on each message's row.</summary>
        static void ListsAndTabs(UIController ui)
        {
            BlueprintStoreUIPanel offer = ui.InboxUIController.GetComponentInChildren<BlueprintStoreUIPanel>(true);
            for (int i = 0; i < 3; i++)
            {
                offer.RequiredItems.Add(Child(offer, "RequiredItem" + i, typeof(WarehouseUIItemWithCount)).GetComponent<WarehouseUIItemWithCount>());
            }
            const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.NonPublic;
            FieldInfo cellPrefab = typeof(EnhancedListController).GetField("CellPrefab", fieldFlags);
            cellPrefab.SetValue(typeof(AdvisorUIController).GetField("GeneralAlertsList", fieldFlags).GetValue(ui.AdvisorUIController), CardPrefab(typeof(PatientThoughtListItem)));
            cellPrefab.SetValue(typeof(AdvisorUIController).GetField("PatientAlertsList", fieldFlags).GetValue(ui.AdvisorUIController), CardPrefab(typeof(PatientListItem)));
            InboxMessagesPanel messages = (InboxMessagesPanel)typeof(InboxUIController).GetField("MessagesPanel", fieldFlags).GetValue(ui.InboxUIController);
            UnityEngine.UI.Button messagesTab = Child(ui.InboxUIController, "MessagesTab", typeof(UnityEngine.UI.Button)).GetComponent<UnityEngine.UI.Button>();
            messagesTab.onClick.AddListener(ui.InboxUIController.ShowMessagesPanel);
            messagesTab.onClick.AddListener(messages.OnShow);
            // the title of a message's row (the row is a prefab asset, which outlives a reload of the scene)
            InboxMessagesListItem messageRow = Resources.Load<GameObject>("Prefabs/Online/" + nameof(InboxMessagesListItem)).GetComponent<InboxMessagesListItem>();
            FieldInfo titles = typeof(InboxMessagesListItem).GetField("MessageTitleTexts", fieldFlags);
            if (((Array)titles.GetValue(messageRow)).Length == 0)
            {
                titles.SetValue(messageRow, new[] { Child(messageRow, "Title", typeof(TMPro.TextMeshProUGUI)).GetComponent<TMPro.TextMeshProUGUI>() });
            }
        }

        /// <summary>Scene data of the research tree and the quest window: a row of the research tree for each research
        /// type that the research data holds (named by its type, with the Button that its Start wires), and over the quest
        /// list a category tab for each quest chain category (named by its category, with the Button that its Awake wires
        /// and the selected and unselected looks that the tab finds by name).</summary>
        static void TreeRowsAndQuestTabs(UIController ui)
        {
            const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.NonPublic;
            GameObject treeRows = (GameObject)typeof(ResearchTreePanel).GetField("researchTreeParent", fieldFlags).GetValue(ui.ResearchUIController.ResearchTreePanel);
            FieldInfo researchType = typeof(ResearchTreeListItem).GetField("ResearchType", fieldFlags);
            foreach (ResearchCraftType type in CraftingDefinition.ResearchCraftDefinitions.Keys)
            {
                GameObject row = Child(treeRows.transform, type.ToString(), typeof(UnityEngine.UI.Button));
                researchType.SetValue(row.AddComponent<ResearchTreeListItem>(), type);
            }
            FieldInfo category = typeof(QuestCategoryButton).GetField("category", fieldFlags);
            foreach (QuestChainCategoryType type in Enum.GetValues(typeof(QuestChainCategoryType)))
            {
                if (QuestChainCategory.GetQuestChains(type) == null) continue;
                GameObject tab = Child(ui.QuestUIController.CategoryButtonsParent.transform, type.ToString(), typeof(UnityEngine.UI.Button));
                new GameObject("selected").transform.SetParent(tab.transform, false);
                new GameObject("unselected").transform.SetParent(tab.transform, false);
                category.SetValue(tab.AddComponent<QuestCategoryButton>(), type);
            }
        }

        /// <summary>Scene and prefab data of the items that panels gather under a parent, as many as the game's data
        /// can ask for: the research info panel's upgrade prerequisites (the most techs a recipe level asks for, each
        /// item with the Button that shows its name) and its ingredient cards (the most items a recipe level takes, each
        /// with the Button that shows its name), the reward items on the VIP panels' progress bars (the rewards a
        /// VIP's progressive rewards hold), the crafting recipe panel's ingredient cards (the most ingredients a recipe
        /// takes, each greyed through its GrayoutPanel); the bar of the finger-hold prefab.</summary>
        static void GatheredItems(UIController ui)
        {
            const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.NonPublic;
            int prerequisites = 0, ingredients = 0, researchIngredients = 0;
            foreach (CraftingRecipe recipe in CraftingDefinition.ResearchCraftDefinitions.Values)
            {
                ingredients = Math.Max(ingredients, recipe.Ingredients.Count);
                foreach (CraftingRecipeLevelDefinition level in recipe.RecipeLevelDefinitions)
                {
                    prerequisites = Math.Max(prerequisites, level.UpgradeRequiredTechLevels.Count);
                    researchIngredients = Math.Max(researchIngredients, level.UpgradeIngredients.Count);
                }
            }
            ResearchItemInfoPanel researchInfo = (ResearchItemInfoPanel)typeof(ResearchTreePanel).GetField("ResearchInfoPanel", fieldFlags).GetValue(ui.ResearchUIController.ResearchTreePanel);
            GameObject prerequisiteItems = (GameObject)typeof(ResearchItemInfoPanel).GetField("UpgradePrerequisites", fieldFlags).GetValue(researchInfo);
            for (int i = 0; i < prerequisites; i++)
            {
                Child(prerequisiteItems.transform, "Prerequisite" + i, typeof(UnityEngine.UI.Button)).AddComponent<ResearchPrerequisiteItem>();
            }
            GameObject researchIngredientCards = (GameObject)typeof(ResearchItemInfoPanel).GetField("researchIngredientsList", fieldFlags).GetValue(researchInfo);
            for (int i = 0; i < researchIngredients; i++)
            {
                Child(researchIngredientCards.transform, "ResearchIngredient" + i, typeof(UnityEngine.UI.Button)).AddComponent<WarehouseUIItemWithCount>();
            }
            int rewards = PatientVipReward.CreateProgressiveRewards(new RewardItem(), false).Rewards.Count;
            VipPatientRewardsPanel infoRewards = (VipPatientRewardsPanel)typeof(VipPatientInfoController).GetField("progressiveRewardsPanel", fieldFlags).GetValue(ui.VipPatientInfoController);
            foreach (VipPatientRewardsPanel panel in new[] { infoRewards, ui.VipPatientDialogPanel.VipPatientRewards })
            {
                GameObject rewardItems = (GameObject)typeof(VipPatientRewardsPanel).GetField("ListParent", fieldFlags).GetValue(panel);
                for (int i = 0; i < rewards; i++)
                {
                    new GameObject("VipReward" + i, typeof(RectTransform), typeof(VipRewardDisplayItem)).transform.SetParent(rewardItems.transform, false);
                }
            }
            GameObject ingredientCards = ui.CraftingUIController.RecipeUI.IngredientsListParent;
            for (int i = 0; i < ingredients; i++)
            {
                Child(ingredientCards.transform, "Ingredient" + i, typeof(WarehouseUIItemRecipeIngredient)).AddComponent<GrayoutPanel>();
            }
            // the finger-hold bar's prefab outlives a reload of the scene: its bar is made once
            GameObject holdBar = Resources.Load<GameObject>("Prefabs/World/FingerDownBar");
            if (holdBar.GetComponentsInChildren<FingerHeldDownBar>(true).Length == 0)
            {
                holdBar.AddComponent<FingerHeldDownBar>();
            }
        }

        /// <summary>Scene and prefab data of the speed-up videos: a video button in each production slot of the
        /// medical store and of the crafting labs, shown while the slot produces, and one in the upgrade panel's
        /// progress part, each set to its video type.</summary>
        static void SpeedUpVideoButtons(UIController ui)
        {
            FieldInfo rewardType = typeof(RewardVideoActionButton).GetField("RewardType", BindingFlags.Instance | BindingFlags.NonPublic);
            // the slot's prefab outlives a reload of the scene: its button is made once
            WarehouseProductionSlotUIItem slot = Resources.Load<GameObject>("Prefabs/UI/Warehouse/items/medical_store_production_slot").GetComponent<WarehouseProductionSlotUIItem>();
            if (slot.GetComponentsInChildren<ProductionSlotVideoActionButton>(true).Length == 0)
            {
                rewardType.SetValue(Child(slot.InProductionPanel.transform, typeof(ProductionSlotVideoActionButton)), RewardVideoType.MedicalProductionTime);
            }
            foreach (CraftingProductionSlotUIItem craftingSlot in ui.WarehouseShopController.CraftingUIController.GetComponentsInChildren<CraftingProductionSlotUIItem>(true))
            {
                rewardType.SetValue(Child(craftingSlot.InProductionPanel.transform, typeof(CraftingSlotVideoActionButton)), RewardVideoType.MedicalProductionTime);
            }
            rewardType.SetValue(Child(ui.RoomUpgradeUIController.UpgradeProgressPanel, typeof(RoomUpgradeVideoActionButton)), RewardVideoType.RoomUpgrade);
        }

        /// <summary>Scene and prefab data of the online screens: the rows of the local leaderboard and of the city
        /// event's goals, and the cells the global leaderboard, the league lists, the inbox messages and the city
        /// event leaderboard make their rows from (a row's visit button visits its hospital).</summary>
        static void OnlineLists(UIController ui)
        {
            const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.NonPublic;
            FieldInfo cellPrefab = typeof(EnhancedListController).GetField("CellPrefab", fieldFlags);
            var localRows = (System.Collections.Generic.List<PlayerLeaderboardListItem>)typeof(LocalLeaderboardPanel).GetField("leaderboardItems", fieldFlags).GetValue(ui.CityUIController.LocalLeaderboard);
            for (int i = 0; i < 10; i++)
            {
                localRows.Add(Child(ui.CityUIController.LocalLeaderboard, "LocalLeaderboardRow" + i, typeof(PlayerLeaderboardListItem)).GetComponent<PlayerLeaderboardListItem>());
                localRows[i].VisitButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(localRows[i].VisitButtonClicked);
            }
            PlayerLeaderboardListItem leaderboardRow = (PlayerLeaderboardListItem)ListCell(typeof(PlayerLeaderboardListItem));
            cellPrefab.SetValue(ui.CityUIController.GlobalLeaderboard.GlobalLeaderboard, leaderboardRow);
            cellPrefab.SetValue(ui.LeaguePanel.GroupList, ListCell(typeof(LeaguePlayerListItem)));
            typeof(LeagueGroupListController).GetField("PromotionCellPrefab", fieldFlags).SetValue(ui.LeaguePanel.GroupList, ListCell(typeof(RelegationPromotionListItem)));
            typeof(LeagueGroupListController).GetField("RelegationCellPrefab", fieldFlags).SetValue(ui.LeaguePanel.GroupList, ListCell(typeof(RelegationPromotionListItem)));
            cellPrefab.SetValue(ui.LeaguePanel.AllLeaguesList, ListCell(typeof(LeagueListItem)));
            Component inboxMessages = (Component)typeof(InboxUIController).GetField("MessagesPanel", fieldFlags).GetValue(ui.InboxUIController);
            cellPrefab.SetValue(typeof(InboxMessagesPanel).GetField("MessagesListController", fieldFlags).GetValue(inboxMessages), ListCell(typeof(InboxMessagesListItem)));
            object eventLeaderboard = typeof(CityEventLeaderboardPanel).GetField("LeaderboardList", fieldFlags).GetValue(ui.CityEventsPanel.EventLeaderboardPanel);
            cellPrefab.SetValue(eventLeaderboard, leaderboardRow);
            // the visit button of the global and event leaderboards' rows: the row card's visit button gets its Button (a
            // prefab asset adds the component it is asked for), wired on each row the list shows (the engine copies no
            // listener into a copy)
            leaderboardRow.VisitButton.GetComponent<UnityEngine.UI.Button>();
            foreach (object list in new[] { ui.CityUIController.GlobalLeaderboard.GlobalLeaderboard, eventLeaderboard })
            {
                ((EnhancedUI.EnhancedScroller.EnhancedScroller)typeof(EnhancedListController).GetField("ScrollView", fieldFlags).GetValue(list)).cellViewVisibilityChanged += cell =>
                {
                    if (!cell.active) return;
                    PlayerLeaderboardListItem row = (PlayerLeaderboardListItem)cell;
                    row.VisitButton.GetComponent<UnityEngine.UI.Button>().onClick.RemoveListener(row.VisitButtonClicked);
                    row.VisitButton.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(row.VisitButtonClicked);
                };
            }
            // the city event's goal rows, which the goals panel finds under its list parent as it wakes (a panel
            // that woke before its rows were built here gets them handed), each with its give and go-to buttons
            CityEventGoalsPanel goals = (CityEventGoalsPanel)typeof(CityEventPanel).GetField("EventGoalsPanel", fieldFlags).GetValue(ui.CityEventsPanel);
            GameObject goalRows = (GameObject)typeof(CityEventGoalsPanel).GetField("EventGoalsListParent", fieldFlags).GetValue(goals);
            var goalList = (System.Collections.Generic.List<CityEventGoalListItem>)typeof(CityEventGoalsPanel).GetField("eventGoalsList", fieldFlags).GetValue(goals);
            for (int i = 0; i < 4; i++)
            {
                CityEventGoalListItem row = Child(goalRows.transform, "CityEventGoal" + i, typeof(CityEventGoalListItem)).GetComponent<CityEventGoalListItem>();
                ((UnityEngine.UI.Button)typeof(CityEventGoalListItem).GetField("GiveItemButton", fieldFlags).GetValue(row)).onClick.AddListener(row.OnGiveItemButtonClick);
                ((UnityEngine.UI.Button)typeof(CityEventGoalListItem).GetField("GoToButton", fieldFlags).GetValue(row)).onClick.AddListener(row.OnGoToButtonClick);
                if (goalList != null) goalList.Add(row);
            }
        }

        static EnhancedUI.EnhancedScroller.EnhancedScrollerCellView ListCell(Type cell)
        {
            // a prefab asset (outside the scene); asked for the component it lacks, it adds it. The player rows
            // keep their texts' colours (no colour-switching panel).
            var view = (EnhancedUI.EnhancedScroller.EnhancedScrollerCellView)Resources.Load<GameObject>("Prefabs/Online/" + cell.Name).GetComponent(cell);
            if (view is PlayerLeaderboardListItem row) row.PlayerTextsPanel = null;
            return view;
        }

        static Component Child(Component parent, Type component)
        {
            GameObject child = new GameObject(component.Name);
            child.transform.SetParent(parent.transform, false);
            return child.AddComponent(component);
        }

        /// <summary>Prefab data of the shop lists: the card each list makes its cells from (a card with
        /// its Button, which ShopCard.Start wires to the card's click).</summary>
        static void ShopCardPrefabs(ShopUIController shop)
        {
            PremiumShopListController premium = shop.premiumListController;
            premium.CoinPackageListPrefab = CardPrefab(typeof(ShopCardMoneyPackage));
            ShopCardDiamondPackage diamonds = (ShopCardDiamondPackage)CardPrefab(typeof(ShopCardDiamondPackage));
            if (diamonds.SaleBonusLabel.transform.parent == diamonds.transform)
            {
                // the sale label sits in the badge that the card shows during a sale, the sale title in its sale overlay
                Transform badge = Resources.Load<GameObject>("Prefabs/Shop/SaleBadge").transform;
                badge.SetParent(diamonds.transform, false);
                diamonds.SaleBonusLabel.transform.SetParent(badge, false);
                diamonds.SaleTitleLabel.transform.SetParent(diamonds.SaleCardOverlay.transform, false);
            }
            premium.DiamondPackageListPrefab = diamonds;
            premium.GiftBoxListPrefab = CardPrefab(typeof(ShopCardGiftBox));
            premium.DiamondRVListPrefab = CardPrefab(typeof(ShopCardDiamondRewardVideo));
            premium.PremiumSubListPrefab = CardPrefab(typeof(ShopCardPremiumSub));
            premium.CellSize = 300; // a card's width, by which the list scrolls
            const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.NonPublic;
            FieldInfo cellPrefab = typeof(EnhancedListController).GetField("CellPrefab", fieldFlags);
            cellPrefab.SetValue(premium, null); // the list makes its cells from these cards alone
            foreach (string listName in new[] { "roomListController", "propListController" })
            {
                EnhancedListController list = (EnhancedListController)typeof(ShopUIController).GetField(listName, fieldFlags).GetValue(shop);
                cellPrefab.SetValue(list, CardPrefab(list is RoomListController ? typeof(ShopCardRoom) : typeof(ShopCardProp)));
            }
        }

        /// <summary>Prefab data of the premium sale popup: each bonus label sits in its own badge, which the popup hides
        /// while the sale has no such bonus.</summary>
        static void SaleBonusBadges(PremiumSaleUIDialog popup)
        {
            foreach (string label in new[] { "BonusBlueprintsText", "BonusBoxesText", "BonusPaintsText" })
            {
                Component text = (Component)typeof(PremiumSaleUIDialog).GetField(label, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(popup);
                GameObject badge = new GameObject(label.Replace("Text", "Badge"));
                badge.transform.SetParent(popup.transform, false);
                text.transform.SetParent(badge.transform, false);
            }
        }

        /// <summary>Scene data of the main screen's sale button: shown while a premium sale runs, its tap opens the sale popup.</summary>
        static void SaleButton(UIController ui)
        {
            PremiumSaleUIController sale = (PremiumSaleUIController)Child(ui, typeof(PremiumSaleUIController));
            GameObject button = (GameObject)typeof(PremiumSaleUIController).GetField("SaleDialogButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sale);
            button.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(sale.PremiumSaleButtonClicked);
        }

        /// <summary>Scene data of the lists: a list holds no blank cell of its own (the one the engine made for each
        /// cell prefab field that the scene then set to a prefab, or to none).</summary>
        static void NoBlankCells(params Component[] roots)
        {
            foreach (Component root in roots)
            {
                foreach (EnhancedListController list in root.GetComponentsInChildren<EnhancedListController>(true))
                {
                    foreach (Transform child in list.transform)
                    {
                        FieldInfo field = list.GetType().GetField(child.name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        if (field != null && typeof(EnhancedUI.EnhancedScroller.EnhancedScrollerCellView).IsAssignableFrom(field.FieldType)
                            && (!(field.GetValue(list) is Component prefab) || prefab.transform.parent != list.transform)) UnityEngine.Object.DestroyImmediate(child.gameObject);
                    }
                }
            }
        }

        /// <summary>Prefab data of the paint shop list: the card its cells are made from.</summary>
        static void PaintShopCards(PaintShopUIPanel paintShop)
        {
            const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.NonPublic;
            EnhancedListController list = (EnhancedListController)typeof(PaintShopUIPanel).GetField("paintShopListController", fieldFlags).GetValue(paintShop);
            typeof(EnhancedListController).GetField("CellPrefab", fieldFlags).SetValue(list, CardPrefab(typeof(PaintShopCard)));
        }

        /// <summary>Scene data of the windows that the shop, the paint shop, the patient library, the staff list and the
        /// info popup show and hide by name: each one's named panels, a card list's element on that list (the shop's
        /// premium, prop and room lists, the paint shop's cards), the library's selected card on its card element and
        /// the info popup's on its popup. The shop's lists stay active while hidden (DoozyUI's disableWhenHidden off),
        /// as the shop reloads all three, hidden ones too, and a card made in an inactive list is filled before its
        /// Awake. None wires show or hide handlers: the library and the staff list run theirs from their own toggles.</summary>
        static void NamedWindows(UIController ui, UISingletonManager singletons)
        {
            const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.NonPublic;
            ShopUIController shop = ui.ShopUIController;
            Component[] cardLists = { shop.premiumListController, (Component)typeof(ShopUIController).GetField("propListController", fieldFlags).GetValue(shop),
                (Component)typeof(ShopUIController).GetField("roomListController", fieldFlags).GetValue(shop) };
            string[] cardListNames = { "shop_cards_premium", "shop_cards_prop", "shop_cards_room" };
            for (int i = 0; i < cardLists.Length; i++)
            {
                DoozyUI.UIElement element = ShownPanel(cardLists[i], null, null);
                element.elementName = cardListNames[i];
                element.disableWhenHidden = false;
            }
            NamedPanels(shop, null, null, "shopDoozyElements");
            NamedPanels(shop, null, null, "shopCardLists");
            PaintShopUIPanel paintShop = ui.PaintShopUIPanel;
            ShownPanel((Component)typeof(PaintShopUIPanel).GetField("paintShopListController", fieldFlags).GetValue(paintShop), null, null).elementName = "paint_shop_cards";
            NamedPanels(paintShop, null, null, "paintShopDoozyElements");
            NamedPanels(paintShop, null, null, "paintShopLockedDoozyElements");
            singletons.PatientLibraryPanelPrefab.SelectedCardElement.elementName = "patient_library_selected_card";
            NamedPanels(singletons.PatientLibraryPanelPrefab, null, null);
            NamedPanels(singletons.StaffPanelController, null, null);
            GameObject popup = (GameObject)typeof(UIPopup).GetField("Popup", fieldFlags).GetValue(UnityEngine.Object.FindObjectOfType<UIPopup>());
            popup.AddComponent<DoozyUI.UIElement>().elementName = "popup_info";
        }

        /// <summary>Prefab data of the staff panels (a room's staff, the staff list, a staff member's info): the
        /// named panels that show the room's staff panel, the cards their staff and gear lists make their cells
        /// from, and on each staff card one gear slot (with the Button that taps it) a gear slot of a staff member;
        /// the room staff list's hire-more card.</summary>
        static void StaffPanels(UIController ui, UISingletonManager singletons)
        {
            FieldInfo cellPrefab = typeof(EnhancedListController).GetField("CellPrefab", BindingFlags.Instance | BindingFlags.NonPublic);
            StaffSelectionUIController roomStaff = ui.RoomStaffUIController;
            StaffPanelController staffList = singletons.StaffPanelController;
            StaffInfoUIController staffInfo = singletons.StaffInfoPrefab;
            NamedPanels(roomStaff, roomStaff.OnShow, roomStaff.OnHide);
            cellPrefab.SetValue(roomStaff.StaffListController, CardPrefab(typeof(StaffSelectionListItem)));
            cellPrefab.SetValue(staffList.StaffListController, CardPrefab(typeof(StaffListItem)));
            foreach (EquippableItemsListPanel items in new[] { roomStaff.EquippableItemsList, staffList.EquippableItemsPanel, staffInfo.EquippableItemsList })
            {
                cellPrefab.SetValue(items.EquipmentList, CardPrefab(typeof(EquipmentUIItem)));
            }
            foreach (StaffListSelectionPanel card in new[] { roomStaff.StaffSelectionPanel, staffList.SelectedStaffInfoPanel, staffInfo.StaffSelectionPanel })
            {
                for (int i = 0; i < HossimSettings.StaffEquipmentSlots; i++)
                {
                    GameObject slot = new GameObject("EquipmentSlot" + i, typeof(EquipmentSlotUIItem), typeof(UnityEngine.UI.Button));
                    slot.transform.SetParent(card.transform, false);
                    EquipmentSlotUIItem slotItem = slot.GetComponent<EquipmentSlotUIItem>();
                    slot.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(slotItem.OnButtonClick);
                    card.EquipmentSlots.Add(slotItem);
                }
            }
            // the room staff list's hire-more card, whose tap opens the hiring list (wired on each cell made from it,
            // as the engine copies no listener into a copy)
            typeof(RoomAssignmentStaffListController).GetField("HireStaffPrefab", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(roomStaff.StaffListController, CardPrefab(typeof(EnhancedUI.EnhancedScroller.EnhancedScrollerCellView)));
            var scroller = (EnhancedUI.EnhancedScroller.EnhancedScroller)typeof(EnhancedListController).GetField("ScrollView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(roomStaff.StaffListController);
            scroller.cellViewVisibilityChanged += cell =>
            {
                if (!cell.active || cell is StaffSelectionListItem) return;
                cell.GetComponent<UnityEngine.UI.Button>().onClick.RemoveListener(roomStaff.GoToHiringListButtonClicked);
                cell.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(roomStaff.GoToHiringListButtonClicked);
            };
        }

        /// <summary>Scene data of the warehouse screens: a card for each of the six items the daily store sells, a
        /// slot item for each production slot of the crafting labs, the blueprint offer on the inbox's offers tab, and
        /// the three effect lines of the warehouse screen's item card.</summary>
        static void WarehouseScreens(UIController ui, UISingletonManager singletons)
        {
            DailyStoreUIPanel store = ui.WarehouseShopController.DailyStorePanel;
            for (int i = 0; i < 6; i++)
            {
                store.ItemCards.Add(Child(store, "DailyStoreItemCard" + i, typeof(DailyStoreItemCard)).GetComponent<DailyStoreItemCard>());
            }
            const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.NonPublic;
            GameObject craftingSlots = (GameObject)typeof(CraftingUIController).GetField("productionSlotsList", fieldFlags).GetValue(ui.WarehouseShopController.CraftingUIController);
            for (int i = 0; i < HossimSettings.MaxCraftingProductionSlots; i++)
            {
                Child(craftingSlots.transform, "CraftingProductionSlot" + i, typeof(CraftingProductionSlotUIItem));
            }
            Component offers = (Component)typeof(InboxUIController).GetField("OffersPanel", fieldFlags).GetValue(ui.InboxUIController);
            Child(offers, "BlueprintStore", typeof(BlueprintStoreUIPanel));
            WarehouseItemEffectsPanel effects = singletons.WarehouseUIPrefab.SelectedItemCard.EffectsPanel;
            GameObject effectLines = (GameObject)typeof(WarehouseItemEffectsPanel).GetField("effectItemsParent", fieldFlags).GetValue(effects);
            for (int i = 0; i < 3; i++)
            {
                Child(effectLines.transform, "EffectLine" + i, typeof(WarehouseItemEffectsUIItem));
            }
        }

        static GameObject Child(Component parent, string name, Type component)
        {
            GameObject child = new GameObject(name, component);
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        static EnhancedUI.EnhancedScroller.EnhancedScrollerCellView CardPrefab(Type card)
        {
            // a prefab asset (outside the scene); asked for the components it lacks, it adds them
            GameObject prefab = Resources.Load<GameObject>("Prefabs/Shop/" + card.Name);
            prefab.GetComponent(typeof(UnityEngine.UI.Button));
            return (EnhancedUI.EnhancedScroller.EnhancedScrollerCellView)prefab.GetComponent(card);
        }

        /// <summary>Scene and prefab data of the progress screens: the cells of the quest and beauty level lists, the
        /// reward cards of the gift box dialog (with their card animation) and its confirm button (among the rewards),
        /// its ticket items (red, green and white: the Basic, Super and Epic box) with their open and more buttons,
        /// and the named panels that the level-up, reputation-up and daily streak popups show by name, their show and
        /// hide wired to the popup.</summary>
        static void ProgressPanels(UIController ui, UISingletonManager singletons)
        {
            FieldInfo cellPrefab = typeof(EnhancedListController).GetField("CellPrefab", BindingFlags.Instance | BindingFlags.NonPublic);
            QuestListController quests = ui.QuestUIController.QuestList;
            QuestListItem questCell = (QuestListItem)CardPrefab(typeof(QuestListItem));
            cellPrefab.SetValue(quests, questCell);
            RewardSlots(questCell.rewards);
            RewardSlots(ui.QuestUIController.DailyChallengeRewards);
            BeautyLevelsListController beauty = (BeautyLevelsListController)typeof(BeautyLevelsListPanel)
                .GetField("beautyLevelsList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(singletons.BeautyLevelsListPanelPrefab);
            cellPrefab.SetValue(beauty, CardPrefab(typeof(BeautyLevelListItem)));
            GiftBoxUIController gifts = singletons.GiftBoxUIController;
            for (int i = 0; i < 4; i++)
            {
                GameObject card = Child(gifts, "RewardItem" + i, typeof(GiftRewardDisplayItem));
                card.AddComponent<DG.Tweening.DOTweenAnimation>();
                gifts.RewardItems.Add(card.GetComponent<GiftRewardDisplayItem>());
            }
            gifts.ConfirmRewardButton.onClick.AddListener(gifts.ConfirmRewardsButtonClicked);
            gifts.ConfirmRewardButton.transform.SetParent(gifts.GiftRewardsPanel.transform, false);
            gifts.RedTicketsItem.Ticket = GiftBoxType.Basic;
            gifts.GreenTicketsItem.Ticket = GiftBoxType.Super;
            gifts.WhiteTicketsItem.Ticket = GiftBoxType.Epic;
            foreach (GiftBoxListItem ticket in new[] { gifts.RedTicketsItem, gifts.GreenTicketsItem, gifts.WhiteTicketsItem })
            {
                ticket.ButtonOpen.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(ticket.OnClickOpen);
                ticket.ButtonMore.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(ticket.OnClickMore);
            }
            const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.NonPublic;
            var alerts = (EnhancedListController)typeof(AdvisorUIController).GetField("InfoAlertsList", fieldFlags).GetValue(ui.AdvisorUIController);
            cellPrefab.SetValue(alerts, CardPrefab(typeof(HospitalAlertListItem)));
            Component inboxTutorials = (Component)typeof(InboxUIController).GetField("TutorialPanel", fieldFlags).GetValue(ui.InboxUIController);
            var tutorialTabs = (EnhancedListController)typeof(InboxTutorialPanel).GetField("TutorialsListController", fieldFlags).GetValue(inboxTutorials);
            cellPrefab.SetValue(tutorialTabs, CardPrefab(typeof(InboxTutorialTabButton)));
            BeautyLevelDialog beautyDialog = singletons.BeautyLevelDialogPrefab;
            ShownPanel(beautyDialog, beautyDialog.OnShow, beautyDialog.OnHide).elementName = "beauty_level_dialog";
            ShownPanel(ui.InboxUIController, ui.InboxUIController.OnShow, ui.InboxUIController.OnHide);
            NamedPanels(ui.LevelUpUIController, ui.LevelUpUIController.OnShow, ui.LevelUpUIController.OnHide);
            NamedPanels(ui.ReputationLevelUpUIController, ui.ReputationLevelUpUIController.OnShow, ui.ReputationLevelUpUIController.OnHide);
            NamedPanels(ui.DailyStreakUIPanel, ui.DailyStreakUIPanel.OnShow, ui.DailyStreakUIPanel.OnHide);
        }

        /// <summary>A rewards panel's display slots: one for each kind of reward it shows (coins, diamonds,
        /// reputation, experience, an item or gift box).</summary>
        static void RewardSlots(RewardsPanel panel)
        {
            for (int i = panel.DisplayItems.Count; i < 5; i++)
            {
                panel.DisplayItems.Add(Child(panel, "RewardSlot" + i, typeof(RewardsListItem)).GetComponent<RewardsListItem>());
            }
        }

        /// <summary>The UIElement that shows and hides the panel, its show and hide wired to the panel.</summary>
        static DoozyUI.UIElement ShownPanel(Component panel, UnityEngine.Events.UnityAction onShow, UnityEngine.Events.UnityAction onHide)
        {
            DoozyUI.UIElement element = panel.gameObject.AddComponent<DoozyUI.UIElement>();
            element.onShow.AddListener(onShow);
            element.onHide.AddListener(onHide);
            return element;
        }

        /// <summary>One UIElement under the popup for each name in its static doozy element list (the list of that
        /// field name, for a popup with more than one), but for a name that a part of the popup already bears; the
        /// first one (returned) calls the popup's show and hide handlers.</summary>
        static DoozyUI.UIElement NamedPanels(Component popup, UnityEngine.Events.UnityAction onShow, UnityEngine.Events.UnityAction onHide, string list = null)
        {
            FieldInfo namesField = null;
            foreach (FieldInfo f in popup.GetType().GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (f.FieldType == typeof(string[]) && (list == null || f.Name == list)) namesField = f;
            }
            string[] names = (string[])namesField.GetValue(null);
            DoozyUI.UIElement first = null;
            for (int i = 0; i < names.Length; i++)
            {
                DoozyUI.UIElement element = Array.Find(popup.GetComponentsInChildren<DoozyUI.UIElement>(true), e => e.elementName == names[i]);
                if (element == null)
                {
                    element = Child(popup, names[i], typeof(DoozyUI.UIElement)).GetComponent<DoozyUI.UIElement>();
                    element.elementName = names[i];
                    element.gameObject.SetActive(false);
                }
                if (i == 0 && onShow != null)
                {
                    element.onShow.AddListener(onShow);
                    element.onHide.AddListener(onHide);
                }
                first = first ?? element;
            }
            return first;
        }

        /// <summary>The Tutorial Master set-up of the hospital scene: the game's tutorials, each with one frame per
        /// text of LocalizationKeys.TutorialKeys, pointing at the tutorial card (whose click moves the frame on, the
        /// card's "next" button clicks the card); the plug-in's events wired to the TutorialUIController.</summary>
        static void Tutorials(GameObject master, TutorialUIController tutorialUI)
        {
            TutorialMasterScript script = master.GetComponent<TutorialMasterScript>();
            for (int t = 0; LocalizationKeys.TutorialKeys.ContainsKey(t); t++)
            {
                var tutorial = new TutorialMasterScript.tutorialClass { name = "Tutorial " + t };
                for (int f = 0; f < LocalizationKeys.TutorialKeys[t].Count; f++)
                {
                    tutorial.myFrames.Add(new TutorialMasterScript.frameClass { name = "Frame " + f, targetObject = tutorialUI.TutorialCard });
                }
                script.myTutorials.Add(tutorial);
            }
            tutorialUI.TutorialCard.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(TutorialActionManager.FrameTargetTapped);
            tutorialUI.NextFrameCardButton.AddComponent<UnityEngine.UI.Button>();
            TutorialMasterEventsSystem events = master.GetComponent<TutorialMasterEventsSystem>();
            (events.OnTutorialStart = events.OnTutorialStart ?? new UnityEngine.Events.UnityEvent()).AddListener(tutorialUI.TutorialStarted);
            (events.OnTutorialEnd = events.OnTutorialEnd ?? new UnityEngine.Events.UnityEvent()).AddListener(tutorialUI.TutorialFinished);
            (events.OnFrameEnter = events.OnFrameEnter ?? new UnityEngine.Events.UnityEvent()).AddListener(tutorialUI.FrameStarted);
        }

        /// <summary>Prefab data of the lobby desk models: the helper points where the patient and the
        /// receptionist stand (one staff helper per rotation value), which LobbyDeskController turns.</summary>
        /// <summary>Prefab data of the library's statistics list: the cell each illness row is made from.</summary>
        static void IllnessStatsList(IllnessStatsListController list)
        {
            FieldInfo cellPrefab = typeof(EnhancedListController).GetField("CellPrefab", BindingFlags.Instance | BindingFlags.NonPublic);
            cellPrefab.SetValue(list, CardPrefab(typeof(IllnessStatsListItem)));
        }

        /// <summary>Scene data of the city map: a pin for each patient group the city holds; each pin
        /// shows the group of its sibling index.</summary>
        static void PatientGroupPins(CityUIController city)
        {
            GameObject pins = new GameObject("PatientGroupPins");
            pins.transform.SetParent(city.CityMapPanel.transform, false);
            for (int i = 0; i < HossimSettings.CityGroupsCount; i++)
            {
                GameObject pin = new GameObject("PatientGroup" + i);
                pin.transform.SetParent(pins.transform, false);
                pin.AddComponent<MapPatientGroupItem>();
            }
        }

        /// <summary>Scene data of the city map: a pin for each patient the ambulance and the helicopter can
        /// fetch; each pin shows the waiting patient of its sibling index.</summary>
        static void SpecialPatientPins(CityUIController city)
        {
            foreach (PatientClass vehicle in new[] { PatientClass.Special, PatientClass.Vip })
            {
                GameObject pins = new GameObject(vehicle + "PatientPins");
                pins.transform.SetParent(city.CityMapPanel.transform, false);
                for (int i = 0; i < 4; i++) // the city holds up to four waiting patients of each
                {
                    Child(pins.transform, vehicle + "Patient" + i, typeof(MapSpecialPatientItem)).GetComponent<MapSpecialPatientItem>().GeneratorType = vehicle;
                }
            }
        }

        /// <summary>Scene data of the patient screens: the slot rows of the ambulance and helicopter panels (an
        /// instant button each), the room queue's rows in their drag group, the patient overview's named panels (its
        /// instant boosters' panel one of them) and the timed boosters' screen with its slot rows, the list templates
        /// of both, the new-illness popup's named panels, and the diagnosis panel's examination buttons.</summary>
        static void PatientScreens(UIController ui)
        {
            const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.NonPublic;
            foreach (AmbulancePanelController panel in new[] { ui.AmbulanceUIController, ui.HelicopterUIController })
            {
                panel.ContentsPanel.onShow.AddListener(panel.OnShow);
                panel.ContentsPanel.onHide.AddListener(panel.OnHide);
                for (int i = 0; i < 3; i++)
                {
                    AmbulanceSlotUIItem row = Child(panel.AmbulanceSlotsParent.transform, "AmbulanceSlot" + i, typeof(AmbulanceSlotUIItem)).GetComponent<AmbulanceSlotUIItem>();
                    RewardSlots((RewardsPanel)typeof(AmbulanceSlotUIItem).GetField("PatientRewardsPanel", fieldFlags).GetValue(row));
                    row.InstantButtonPanel.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(row.InstantButtonClicked);
                    row.GoToButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(row.GoToButtonClicked);
                }
            }
            // the queue rows sit one under another in the view of the UI camera (orthographic, looking straight at
            // the UI); a row dropped within half a row of another swaps their patients
            Camera uiCamera = UnityEngine.Object.FindObjectOfType<CameraManager>().UICamera;
            uiCamera.transform.rotation = Quaternion.identity;
            uiCamera.orthographic = true;
            RoomQueueController queue = ui.RoomUIController.QueueController;
            queue.RoomQueuePanel.onShow.AddListener(queue.OnShow);
            queue.RoomQueuePanel.onHide.AddListener(queue.OnHide);
            GameObject queueRows = Child(queue, "QueueRows", typeof(DragDropGroup));
            typeof(DragDropGroup).GetField("maxDropDistance", fieldFlags).SetValue(queueRows.GetComponent<DragDropGroup>(), 0.25f);
            for (int i = 0; i <= HossimSettings.MaxQueuePositionForMedicalRooms; i++)
            {
                GameObject row = Child(queueRows.transform, "PersonQueueItem" + i, typeof(PersonQueueItem));
                row.transform.localPosition = new Vector3(0f, -i, 0f);
                queue.RoomQueueItems.Add(row.GetComponent<PersonQueueItem>());
            }
            FieldInfo cellPrefab = typeof(EnhancedListController).GetField("CellPrefab", fieldFlags);
            PatientOverviewUIController overview = ui.PatientMassCureController.PatientOverviewUIController;
            NamedPanels(overview, overview.OnShow, overview.OnHide);
            cellPrefab.SetValue(typeof(PatientOverviewUIController).GetField("patientList", fieldFlags).GetValue(overview), CardPrefab(typeof(PatientDetailedListItem)));
            GlobalInstantBoostUIPanel instant = (GlobalInstantBoostUIPanel)typeof(PatientOverviewUIController).GetField("instantBoostPanel", fieldFlags).GetValue(overview);
            // the instant boosters' panel is part of the overview's window: hidden with it until it shows
            DoozyUI.UIElement instantPanel = instant.gameObject.AddComponent<DoozyUI.UIElement>();
            instantPanel.elementName = "patient_overview_window";
            instantPanel.Hide(true);
            instantPanel.onShow.AddListener(instant.OnShow);
            instantPanel.onHide.AddListener(instant.OnHide);
            cellPrefab.SetValue(instant.boosterSelectionList.EquipmentList, CardPrefab(typeof(GlobalBoosterUIItem)));
            GlobalEffectsUIController effects = ui.GlobalEffectsController;
            ShownPanel(effects, effects.OnShow, effects.OnHide);
            GlobalTimedBoostUIPanel timed = (GlobalTimedBoostUIPanel)typeof(GlobalEffectsUIController).GetField("TimedBoostPanel", fieldFlags).GetValue(effects);
            ShownPanel(timed, timed.OnShow, timed.OnHide);
            cellPrefab.SetValue(timed.boosterSelectionList.EquipmentList, CardPrefab(typeof(GlobalTimedBoosterUIItem)));
            GameObject timedSlots = (GameObject)typeof(GlobalTimedBoostUIPanel).GetField("boosterSlotList", fieldFlags).GetValue(timed);
            for (int i = 0; i < GlobalBoosterSlotComponent.MaxBoosterSlots; i++)
            {
                GameObject slot = Child(timedSlots.transform, "TimedBoosterSlot" + i, typeof(GlobalTimedBoosterSlotUIItem));
                slot.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(slot.GetComponent<GlobalTimedBoosterSlotUIItem>().OnButtonClick);
            }
            NamedPanels(ui.PatientUnlockedPopup, null, null);
            ManualCureDiagnosisPanel diagnosis = ui.ManualCureUIController.DiagnosisPanel;
            for (int i = 0; i < 3; i++)
            {
                GameObject button = Child(diagnosis.TreatmentButtonsParent.transform, "TreatmentButton" + i, typeof(ManualCureTreatmentButton));
                button.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(button.GetComponent<ManualCureTreatmentButton>().OnButtonClick);
            }
        }

        /// <summary>Scene data of the manual cure window: on the body a node for each symptom of the patient's illness
        /// (each special illness has four), whose tap shows that symptom's examinations, and the decide button; on the
        /// patient card a node for each symptom found; the examination results panel, shown by name, with a result card
        /// for each special illness (as many as the results can list), each with its illness's four symptom nodes; the
        /// decision's result panel, shown by name, with its button on the panel.</summary>
        static void SymptomNodes(ManualCureUIController manualCure)
        {
            ManualCureBodyPanel body = manualCure.BodyPanel;
            ManualCurePatientInfoPanel card = manualCure.PatientInfoPanel;
            for (int i = 0; i < 4; i++)
            {
                int index = i;
                Child(body.SymptomNodesParent.transform, "SymptomNode" + i, typeof(SpecialSymptomNode)).AddComponent<UnityEngine.UI.Button>().onClick.AddListener(() => body.SymptomNodeClicked(index));
                Child(card.FoundSymptomNodesParent.transform, "FoundSymptomNode" + i, typeof(SpecialSymptomNode));
            }
            body.DecideButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(body.DecideButtonClicked);
            ManualCureFinishPanel finish = manualCure.DecisionPanel.FinishPanel;
            Child(NamedPanels(finish, null, null), "FinishButton", typeof(UnityEngine.UI.Button)).GetComponent<UnityEngine.UI.Button>().onClick.AddListener(finish.OnButtonClick);
            ManualCureDiagnosisResultsPanel results = manualCure.DiagnosisResultsPanel;
            NamedPanels(results, results.OnShow, null);
            foreach (IllnessType illness in Enum.GetValues(typeof(IllnessType)))
            {
                if (!IllnessManager.IsIllnessTypeSpecial(illness)) continue;
                GameObject resultCard = Child(results.ResultCardsParent.transform, "ResultCard", typeof(ManualCureDiagnosisResultCard));
                for (int i = 0; i < 4; i++) Child(resultCard.GetComponent<ManualCureDiagnosisResultCard>().SymptomNodesParent.transform, "SymptomNode" + i, typeof(SpecialSymptomNode));
            }
        }

        /// <summary>Scene data of a patient dialog panel: its option buttons (a dialog offers up to three
        /// options) and the slots of its reward displays.</summary>
        static void DialogOptionButtons(PatientDialogPanel panel)
        {
            RewardSlots(panel.RewardsPanel);
            RewardSlots(panel.DialogResultPanel.ResultRewardsPanel);
            if (panel.optionButtons.Count > 0) return;
            for (int i = 0; i < 3; i++)
            {
                panel.optionButtons.Add((PatientDialogOptionItem)Child(panel, typeof(PatientDialogOptionItem)));
            }
        }

        static void LobbyDeskModels()
        {
            for (int v = 0; v < PropDefinition.GetPropVariationsCount(PropType.LobbyDesk); v++)
            {
                GameObject model = Resources.Load<GameObject>(PropDefinition.GetPropModelName(PropType.LobbyDesk, v));
                if (model == null) continue;
                string path = PropDefinition.GetPropModelName(PropType.LobbyDesk, v);
                Helpers(model, path, "PatientHelpers", 1);
                Helpers(model, path, "StaffHelpers", 5);
            }
        }

        /// <summary>The helper points are parts of the prefab asset (loaded under the prefab's path), so
        /// they last as long as the prefab does.</summary>
        static void Helpers(GameObject model, string path, string name, int count)
        {
            for (int i = 0; i < model.transform.childCount; i++)
            {
                if (model.transform.GetChild(i).name == name) return;
            }
            GameObject parent = Resources.Load<GameObject>(path + "/" + name);
            parent.transform.SetParent(model.transform, false);
            for (int i = 0; i < count; i++)
            {
                Resources.Load<GameObject>(path + "/" + name + "/" + name + i).transform.SetParent(parent.transform, false);
            }
        }

        /// <summary>The camera looks down on the hospital at an angle, far enough back to see it all; a marker past
        /// each side of the hospital stops the panning there.</summary>
        static void PlaceCamera(CameraManager cameraManager)
        {
            GridDefinition grid = GridDefinition.GetCurrentGridDefinition();
            Vector3 centre = GridManager.GetGridCellPhysicalCoordinates(grid.GridWidth / 2, grid.GridHeight / 2);
            float reach = Mathf.Max(grid.GridWidth, grid.GridHeight) / 2f;
            Transform camera = cameraManager.transform;
            camera.rotation = Quaternion.Euler(30f, 45f, 0f);
            camera.position = centre - camera.forward * 100f;
            cameraManager.LeftCameraBoundary = Marker("LeftCameraBoundary", centre - camera.right * reach);
            cameraManager.RightCameraBoundary = Marker("RightCameraBoundary", centre + camera.right * reach);
            cameraManager.TopCameraBoundary = Marker("TopCameraBoundary", centre + camera.up * reach);
            cameraManager.BottomCameraBoundary = Marker("BottomCameraBoundary", centre - camera.up * reach);
        }

        static GameObject Marker(string name, Vector3 position)
        {
            GameObject marker = new GameObject(name);
            marker.transform.position = position;
            return marker;
        }

        /// <summary>The UI singletons that no UISingletonManager prefab makes: in the scene itself.</summary>
        static void Dialogs()
        {
            Root("GenericAdvisorDialog", typeof(GenericAdvisorDialog));
            Root("GenericOptionDialog", typeof(GenericOptionDialog));
            Root("GenericInputDialog", typeof(GenericInputDialog));
            Root("RateGameUIController", typeof(RateGameUIController));
        }

        static GameObject Root(string name, params Type[] components)
        {
            return new GameObject(name, components);
        }
    }
}
