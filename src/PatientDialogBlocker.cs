using System;
using System.Collections.Generic;
using UnityEngine;

public class PatientDialogBlocker : PatientBlocker
{
	// different mathematical identifiers used to calculate patient dialog rewards
	public const int MINIMUM_DIALOG_MONEY_REWARD = 200;
	public const int MONEY_DEDUCTED_FOR_DIAMOND = 200;

	private string reasonKey;
	public RewardItem Rewards;

	// options that the player has to choose from
	private List<DialogOption> DialogOptions;

	// the blocker type for the dialog blocker
	private BlockerType blockerType;

	// all of the defined dialog patient blockers
	private static Dictionary<BlockerType, PatientDialogBlocker> DefinedDialogs;
	private static bool initialized = false;

	// all defined dialog blockers
	private static PatientItemsDialogBlocker tutorialBlocker = new PatientItemsDialogBlocker(reason: "PATIENT_DIALOG_REQUIRES_CURES_TEXT", rewards: new RewardItem(money: 150, exp: 150, premiumMoney: 1, reputation: 2),  requiredItems: new Dictionary<WarehouseItemType, int>{{WarehouseItemType.Booster_HerbalTea, 2}});

	public PatientDialogBlocker(string reason, RewardItem rewards)
	{
		reasonKey = reason;
		Rewards = rewards;
		InitDialogOptions();
	}

	// we can't have dialog blockers unblock -- next level style blockers singificantly alter gameplay for the player in a way that dialog blockers don't
	public override bool CanUnblock(Patient patient)
	{
		return false;
	}

	// the dialog requires that the player completes some other operations before they can proceed -- we will have to add logic if we want to unblock patients during a dialog window
	public override bool Unblock(Patient patient)
	{
		return false;
	}

	// the reason the patient is blocked
	public override string GetReason(Patient patient)
	{
		return LocalizationManager.GetText(key : reasonKey);
	}

	public override BlockerType GetBlockerType()
	{
		return blockerType;
	}

	protected virtual void InitDialogOptions()
	{
		DialogOptions = new List<DialogOption>();

		var sendHomeOption = new DialogOption(
			optionTextKey: "PATIENT_DIALOG_SENDHOME_TEXT",
			resultText: "PATIENT_DIALOG_SENDHOME_RESULT",
			isPositive: false,
			optionCondition: (patient) => {
				return true;
			},
			optionAction: (patient) => {
				var yesAction = new Action(delegate()
				{
					SendPatientHomeSelected(patient : patient);
				});
				var noAction = new Action(delegate()
				{
					GameController.Instance.DetailsTapped(person: patient);
					UIController.Instance.UpdateUIState();
				});
				var confirm = LocalizationManager.GetText(key : "PATIENT_DIALOG_SENDHOME_CONFIRM");
				GenericOptionDialog.ShowDialog(header: LocalizationManager.GetText(key: "PATIENT_DIALOG_SENDHOME_TEXT"), bodyText: confirm, confirmAction: yesAction,  cancelAction: noAction, closeOnChoice: true);
				return true;
			}
		);
		AddDialogOption(option: sendHomeOption);
	}

	public List<DialogOption> GetDialogOptions()
	{
		return DialogOptions;
	}

	protected void AddDialogOption(DialogOption option)
	{
		if (option == null || DialogOptions.Contains(item: option)){ return; }
		DialogOptions.Add(item: option);
		option.TargetDialog = this;
	}

	public void SuccessfulOptionSelected(Patient patient)
	{
		if (patient == null) { return; }
		GrantRewards(patient : patient);

		// make sure the patient won't show as having died instead of being cured
		patient.SpecialPatientFinished = true;
		patient.IsCuredSuccessfully = true;

		DialogCompleted(patient : patient);

		// and then finally command the patient to leave as planned
		patient.LeaveHospital();

		// if the patient is one of the player's special patients, add to the track on their Cure Special Patient achievement
		if (!patient.IsIllnessSpecial && patient.PatientClass != PatientClass.Vip)
		{
			AchievementsManager.Instance.AddProgress (achievementId: AchievementType.CureSpecialRequestPatients, amount: 1);
		}
	}

	public void GrantRewards(Patient patient)
	{
		RewardItem rewards;
		if (patient.VipData != null)
		{
			rewards = patient.VipData.GetReceivedRewards();
		}
		else
		{
			rewards = Rewards;
		}

		if (rewards != null)
		{
			rewards.GrantRewards();
			rewards.CreateRewardParticles(); // create the money / xp particles
		}
	}

	public void SendPatientHomeSelected(Patient patient)
	{
		if (patient == null) { return; }

		//drop their meters to zero
		patient.Health = 0;
		patient.Happiness = 0;

		DialogCompleted(patient : patient);
		patient.LeaveHospital();

		// make the patient not show as cured instead of angrily leaving
		patient.IsAngrilyLeaving = true;
	}

	protected virtual void DialogCompleted(Patient patient)
	{
		if (patient == null) { return; }
		patient.CurrentPatientState = Patient.PatientState.Waiting;
		patient.CurrentBlocker = null;
		PatientBlockerManager.Instance.BlockedPatients.Remove(item: patient);

		// reset the timer until the next time a patient appears with a dialog popup
		PatientGenerator.Instance.NextDialogTime.InitTimer(startTime: TimeManager.Now, endTime: TimeManager.GetFutureDateTime(HossimSettings.TimeBetweenDialogPatients));
		patient.AllRoomsVisited();
	}

	private static void Init()
	{
		DefinedDialogs = new Dictionary<BlockerType, PatientDialogBlocker>();
		DefinedDialogs[BlockerType.TutorialDialog] = tutorialBlocker;

		// we need to set up the blocker type after registering with the dictionary since the dictionary is static ;(
		foreach (var type in DefinedDialogs.Keys)
		{
			DefinedDialogs[type].blockerType = type;
		}

		initialized = true;
	}

	public static PatientDialogBlocker GetDialogForType(BlockerType type)
	{
		if (!initialized) { Init(); }

		if (DefinedDialogs.ContainsKey(key : type))
		{
			return DefinedDialogs[key : type];
		}
		return null;
	}

	public static PatientDialogBlocker GetRandomDialog(Patient patient)
	{
		if (patient == null) { return null; }

		var dialogSeed = PatientManager.GetDialogSeedFromPatient(patientName : patient.Name);
		var playerLevel = patient.LevelAdmitted;
		var difficulty = patient.Difficulty;

		return GetRandomDialog(playerLevel: playerLevel, randSeed: dialogSeed, difficulty: difficulty);
	}

	public static PatientDialogBlocker GetRandomDialog(PatientContainer container)
	{
		if (container == null) { return null; }

		var dialogSeed = PatientManager.GetDialogSeedFromPatient(patientName : container.Name);
		var playerLevel = container.LevelAdmitted;
		var difficulty = container.Difficulty;
		return GetRandomDialog(playerLevel: playerLevel, randSeed: dialogSeed, difficulty: difficulty);
	}

	public static PatientDialogBlocker GetRandomDialog(int playerLevel, int randSeed, int difficulty)
	{
		if (!initialized) { Init(); }

		return GenerateBlocker(playerLevel : playerLevel, randSeed : randSeed, difficulty : difficulty);
	}

	// Generates a new required cure items-type dialog blocker
	private static PatientItemsDialogBlocker GenerateBlocker(int playerLevel, int randSeed, int difficulty)
	{
		var rnd = new System.Random(Seed :randSeed);

		//generate the boosters that must be used to unblock the patient
		var requiredItems = GetRandomCureSelection(rnd : rnd, playerLevel : playerLevel, difficulty : difficulty);

		//make the reward from the given difficulty
		var reward = CreateRandomRewardItem(requiredItems : requiredItems, rnd : rnd, difficulty : difficulty);

		return new PatientItemsDialogBlocker(reason: "PATIENT_DIALOG_REQUIRES_CURES_TEXT", rewards: reward, requiredItems: requiredItems){blockerType = BlockerType.RandomItemDialog};
	}

	public static Dictionary<WarehouseItemType, int> GetRandomCureSelection(System.Random rnd, int playerLevel, int difficulty)
	{
		var specialRequired = GetRandomSpecialCure(playerLevel : playerLevel, difficulty : difficulty, rnd : rnd);

		var quantitySelected = rnd.Next(minValue:2, maxValue: 3 + difficulty);
		quantitySelected = Mathf.Min(quantitySelected, 5); //at most ask for 5 items

		// the max amount of different items -- will always generate at least one of every other item on average anyway because there are only so many different booster types
		var maxDifferentItemsRequested = 3;

		// leave one spot in the list for the special requisition (if present) if we can fit one without increasing the length of the list
		if (specialRequired != WarehouseItemType.NONE)
		{
			quantitySelected--;
			maxDifferentItemsRequested--;
		}

		// generate a random selection of boosters, weighted based off of the player's level
		var requisitionSelection = WarehouseItemDefinition.GetRandomStoreItemsSelection(availableQuantity: quantitySelected, maxDifferentTypes: maxDifferentItemsRequested, playerLevel: playerLevel, rnd: rnd);

		// add the special requisition if it was present
		if (specialRequired != WarehouseItemType.NONE)
		{
			requisitionSelection[specialRequired] = 1;
		}

		return requisitionSelection;
	}

	public static WarehouseItemType GetRandomSpecialCure(int playerLevel, int difficulty, System.Random rnd)
	{
		// only have a chance to go above diff 4
		if (difficulty < 4 || difficulty > 6) { return WarehouseItemType.NONE; }

		// get the boosters that the player can use
		var researchUnlockedItems = new List<WarehouseItemType>();
		foreach (var craftType in CraftingDefinition.ResearchCraftDefinitions)
		{
			var resultantItem = craftType.Value.Result;

			// they have to be an instant acting booster
			var isGlobalBooster = GlobalBoosterDefinition.IsItemInstantBooster(itemType : resultantItem);
			if (!isGlobalBooster) { continue; }

			// the player has to have unlocked that booster
			var isUnlocked = ResearchCraftManager.Instance.HasPlayerReachedUnlockLevel(recipeType : craftType.Key, playerLevel : playerLevel);
			if (!isUnlocked) { continue; }

			researchUnlockedItems.Add(item : resultantItem);
		}

		if (researchUnlockedItems.Count == 0) { return WarehouseItemType.NONE; }

		// pick 1 random item off the list
		var specialCureIndex = rnd.Next(maxValue :researchUnlockedItems.Count);
		return researchUnlockedItems[index : specialCureIndex];
	}

	public static RewardItem CreateRandomRewardItem(Dictionary<WarehouseItemType,int> requiredItems, System.Random rnd, int difficulty)
	{
		var money = 0;
		var xp = 0;
		var diamonds = 0;
		var stars = difficulty + 1; //min_diff_stars == 1, max_diff_stars == 5

		// get how much the products cost, and how long they take to make
		var priceFromItems = 0;
		var timeFromItems = 0;
		foreach (var item in requiredItems)
		{
			var itemDefinition = WarehouseItemDefinition.GetItemDefinition(itemType : item.Key);
			var itemCount = item.Value;
			priceFromItems += (int) (itemDefinition.Price * itemCount);
			timeFromItems += (int) (itemDefinition.ProductionTime * 1f/60f * itemCount);
		}

		// primary orders -- where 1 of each booster cost about the same amount as a gift box
		if (difficulty == 0)
		{
			xp =  20 * rnd.Next(9, 11) + priceFromItems + (timeFromItems / 2);
			money = 16 * rnd.Next(9, 11) + priceFromItems + (timeFromItems / 2);
			diamonds = 0;
		}
		else if (difficulty >= 1 && difficulty <= 3)
		{
			xp = priceFromItems + rnd.Next(23, 28) * 10 * difficulty + rnd.Next(0,11) * 10;
			money = priceFromItems / 2 + rnd.Next(30, 35) * 10 * difficulty + rnd.Next(0, 11) * 10;

			if (difficulty == 1)
			{
				diamonds = 0;
			}
			else if (difficulty == 2)
			{
				diamonds = rnd.Next(minValue: 2, maxValue: 5);
				diamonds = (diamonds/2) - 1;
			}
			else if (difficulty == 3)
			{
				diamonds = rnd.Next(minValue: 1, maxValue: 5);
				diamonds = (diamonds/2);
			}
			money = Math.Max(money - (diamonds*MONEY_DEDUCTED_FOR_DIAMOND), MINIMUM_DIALOG_MONEY_REWARD);
		}
		// harder patients
		else if (difficulty >= 4 && difficulty <= 6)
		{
			xp = (int)(priceFromItems*1.65f) + rnd.Next(20, 22) * 10 * difficulty + rnd.Next(65, 81) * 10;
			money = (int)(priceFromItems/1.65f) + rnd.Next(20, 23) * 10 * difficulty + rnd.Next(55, 61) * 10;
			stars = stars + rnd.Next(3, difficulty) + (difficulty / 2); // add on a bonus amount of stars if the player is being asked for a common power up
		}
		// round the money/xp rewards to the nearest 5
		xp -= xp % 5;
		money -= money % 5;

		var reward = new RewardItem(money: money, exp: xp, premiumMoney : diamonds, reputation : stars);
		AddItemRewards(rewards : reward, difficulty : difficulty, rnd : rnd);

		return reward;
	}

	private static void AddItemRewards(RewardItem rewards, int difficulty, System.Random rnd)
	{
		// add rare item rewards as the diff gets harder
		if (difficulty >= 4)
		{
			var superBoxChance = difficulty - 4; // chance to get a super box reduces as the difficulty gets harder
			superBoxChance = (superBoxChance + 1) * 3;
			if (rnd.Next(100) >= (100 - superBoxChance))
			{
				rewards.GiftBoxRewardType = GiftBoxType.Super;
			}
			else
			{
				rewards.GiftBoxRewardType = GiftBoxType.Basic;
			}
			rewards.GiftBoxRewardCount = 1;
		}
		// add gear rewards to medium difficulties
		else if (difficulty > 1)
		{
			rewards.ItemRewardType = WarehouseItemDefinition.GetRandomGearReward(availableQuantity: 0, rnd: rnd);
			rewards.ItemCount = 1;
		}
	}
}
