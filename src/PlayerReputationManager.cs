/*
 * Defines the reputation ranks and answers three questions: which rank a reputation value falls
 * in, what patients expect at that rank, and what changes when the rank changes.
 * PlayerReputationLevel holds one rank's threshold, localized name, per-need expectations and
 * beauty figures. PlayerReputationManager keeps eleven fixed ranks. On the first lookup it sorts
 * them by threshold and carries unset expectations forward from the rank below.
 * PlayerProfile.ReceiveReputation calls CanGainReputation before it changes reputation and
 * PlayerGainedReputation after, which runs the rank-change check, the time simulator and the
 * curable-illness update in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections;

public class PlayerReputationLevel {

    private string name;
    public int RequiredReputation;
    public QueueNeedQuality ExpectedQueue;
    public DrinksNeedQuality ExpectedDrinks;
    public ToiletNeedQuality ExpectedToilet;
    public CafeNeedQuality ExpectedCafe;
    public AestheticsNeedQuality ExpectedAesthetics;
	public int StartingBeauty;
	public int BeautyRepIncrement;
	public int RequiredBeautyPerRepIncrement;

	/// <summary>
	/// Expectations left at their defaults can later be filled from the rank below by
	/// PlayerReputationManager.Init; the beauty figures are never filled this way.
	/// </summary>
	public PlayerReputationLevel (string name, int requiredReputation, QueueNeedQuality expectedQueue = QueueNeedQuality.None, 
        DrinksNeedQuality expectedDrinks = DrinksNeedQuality.None, ToiletNeedQuality expectedToilet = ToiletNeedQuality.None, 
        CafeNeedQuality expectedCafe = CafeNeedQuality.None, AestheticsNeedQuality expectedAesthetics = AestheticsNeedQuality.None,
        int startingBeauty = 0, int beautyRepIncrement = -1, int reqBeautyPerIncrement = -1) {
        Name = name;
        RequiredReputation = requiredReputation;
        StartingBeauty = startingBeauty;
		BeautyRepIncrement = beautyRepIncrement;
		RequiredBeautyPerRepIncrement = reqBeautyPerIncrement;
        ExpectedQueue = expectedQueue;
        ExpectedDrinks = expectedDrinks;
        ExpectedToilet = expectedToilet;
        ExpectedCafe = expectedCafe;
        ExpectedAesthetics = expectedAesthetics;
    }

    /// <summary>
    /// The stored value is a localization key, and each read returns the LocalizationManager text
    /// for it.
    /// </summary>
    public string Name {
        get {
            return LocalizationManager.GetText(this.name);
        }
        set {
            this.name = value;
        }
    }

    /// <summary>
    /// Returns the expectation as the integer value of its enum so that different need enums
    /// compare alike. A need type not listed here logs an error and returns 0.
    /// </summary>
    public int GetExpectedNeedQuality (PatientNeedType needType) {
        switch (needType)
        {
            case PatientNeedType.Drinks:
                return (int)this.ExpectedDrinks;
            case PatientNeedType.Toilet:
                return (int)this.ExpectedToilet;
            case PatientNeedType.Queue:
                return (int)this.ExpectedQueue;
            case PatientNeedType.Cafe:
                return (int)this.ExpectedCafe;
            case PatientNeedType.Aesthetics:
                return (int)this.ExpectedAesthetics;
            default:
                UnityEngine.Debug.LogError("Cannot return need quality for need type " + needType + " : not defined!");
                return 0;
        }
    }
}

public class PlayerReputationManager {

    /// <summary>
    /// Thresholds rise from 0 to 50000. Each rank sets only the expectations that change at that
    /// rank.
    /// </summary>
    private static PlayerReputationLevel Level1 = new PlayerReputationLevel("REPUTATION_LEVEL_STRANGER_NAME", 0);
    private static PlayerReputationLevel Level2 = new PlayerReputationLevel("REPUTATION_LEVEL_BARELYKNOWN_NAME", 5, QueueNeedQuality.BasicSeating);
    private static PlayerReputationLevel Level3 = new PlayerReputationLevel("REPUTATION_LEVEL_SLIGHTLYRECOGNIZABLE_NAME", 20, expectedToilet: ToiletNeedQuality.Toilet);
    private static PlayerReputationLevel Level4 = new PlayerReputationLevel("REPUTATION_LEVEL_RECOGNISABLE_NAME", 60, expectedDrinks: DrinksNeedQuality.Drinks);
    private static PlayerReputationLevel Level5 = new PlayerReputationLevel("REPUTATION_LEVEL_KNOWNBYFEW_NAME", 150);
    private static PlayerReputationLevel Level6 = new PlayerReputationLevel("REPUTATION_LEVEL_WELLKNOWN_NAME", 300, startingBeauty:100, beautyRepIncrement: 90, reqBeautyPerIncrement: 6);
    private static PlayerReputationLevel Level7 = new PlayerReputationLevel("REPUTATION_LEVEL_LOCALCELEBRITY_NAME", 700, expectedCafe: CafeNeedQuality.Cafe, startingBeauty: 150, beautyRepIncrement: 100, reqBeautyPerIncrement: 12);
    private static PlayerReputationLevel Level8 = new PlayerReputationLevel("REPUTATION_LEVEL_ESTEEMED_NAME", 1500, startingBeauty: 250, beautyRepIncrement: 140, reqBeautyPerIncrement: 15);
    private static PlayerReputationLevel Level9 = new PlayerReputationLevel("REPUTATION_LEVEL_FAMOUS_NAME", 5000, startingBeauty: 650, beautyRepIncrement: 275, reqBeautyPerIncrement: 15);
    private static PlayerReputationLevel Level10 = new PlayerReputationLevel("REPUTATION_LEVEL_WORLDFAMOUS_NAME", 15000, startingBeauty:1250, beautyRepIncrement: 500, reqBeautyPerIncrement: 12);
    private static PlayerReputationLevel Level11 = new PlayerReputationLevel("REPUTATION_LEVEL_LEGENDARY_NAME", 50000, startingBeauty: 2200, beautyRepIncrement: 500, reqBeautyPerIncrement: 25);

    /// <summary>
    /// Init fills and sorts this list once. It is reached only after the initialized check in
    /// GetPlayerReputationLevel.
    /// </summary>
    private static List<PlayerReputationLevel> DefinedReputationLevels;
    private static bool initialized = false;

    private static void Init()
    {
		DefinedReputationLevels = new List<PlayerReputationLevel>();
        DefinedReputationLevels.Add(Level1);
        DefinedReputationLevels.Add(Level2);
        DefinedReputationLevels.Add(Level3);
        DefinedReputationLevels.Add(Level4);
        DefinedReputationLevels.Add(Level5);
        DefinedReputationLevels.Add(Level6);
        DefinedReputationLevels.Add(Level7);
        DefinedReputationLevels.Add(Level8);
        DefinedReputationLevels.Add(Level9);
        DefinedReputationLevels.Add(Level10);
        DefinedReputationLevels.Add(Level11);

        // Sort defined levels by their required reputation
        DefinedReputationLevels.Sort((PlayerReputationLevel l1, PlayerReputationLevel l2) => {
            // Nulls sort first; none of the eleven entries is null, so these checks only guard the
            // comparer.
            if (l1 == null) return -1;
            if (l2 == null) return 1;
            return l1.RequiredReputation.CompareTo(l2.RequiredReputation);
        });

        // Loop through all reputation levels and backfill any player expectations that were not set
        // (for example, if not all reputation levels modify toilet/queue/drinks requirements)
        for (int i = 1; i < DefinedReputationLevels.Count; i++)
        {
            // The loop runs in sorted order, so each rank copies from a predecessor that was
            // already filled, and a value can carry across any number of ranks.
            PlayerReputationLevel currentRank = DefinedReputationLevels[i];
            PlayerReputationLevel previousRank = DefinedReputationLevels[i-1];
            if(currentRank != null && previousRank != null)
            {
                // A zero expectation is treated as unset. For example, the 20 rank sets only the
                // toilet, so a zero queue value there takes BasicSeating from the 5 rank.
                if(currentRank.ExpectedToilet == 0) currentRank.ExpectedToilet = previousRank.ExpectedToilet;
                if(currentRank.ExpectedQueue == 0) currentRank.ExpectedQueue = previousRank.ExpectedQueue;
                if(currentRank.ExpectedDrinks == 0) currentRank.ExpectedDrinks = previousRank.ExpectedDrinks;
                if(currentRank.ExpectedCafe == 0) currentRank.ExpectedCafe = previousRank.ExpectedCafe;
                if(currentRank.ExpectedAesthetics == 0) currentRank.ExpectedAesthetics = previousRank.ExpectedAesthetics;
            }
        }

        initialized = true;
    }

    /// <summary>
    /// Picks the last sorted rank whose threshold is at or below the reputation. A value of 65
    /// passes 0, 5, 20 and 60 and stops at 150, giving the 60 rank. Any value below 0 returns the
    /// first rank.
    /// </summary>
    public static PlayerReputationLevel GetPlayerReputationLevel(long reputation)
    {
        if (!initialized) Init();

        int rankIndex = 0;
        for (int i = 0; i < DefinedReputationLevels.Count; i++) {
            if (DefinedReputationLevels[i].RequiredReputation > reputation) break;
            rankIndex = i;
        }
		
        return DefinedReputationLevels[rankIndex];
    }
	
	public static PlayerReputationLevel GetPlayerNextReputationLevel (long reputation)
	{
		// Calling GetPlayerReputationLevel first also makes sure Init has run before the list is
		// used. At the top rank the same rank is returned.
		PlayerReputationLevel currentLevel = PlayerReputationManager.GetPlayerReputationLevel (reputation);
		int index = DefinedReputationLevels.IndexOf (currentLevel);
		if (index == DefinedReputationLevels.Count - 1) return currentLevel;
		return DefinedReputationLevels [index + 1];
	}
    
    /// <summary>
    /// At or below zero, only positive gains pass, so this check does not let reputation fall below
    /// zero. Above zero, a gain passes when the result stays at or above the current rank's
    /// threshold. At 65 in the 60 rank, -5 passes and -10 does not, so a loss never drops the rank.
    /// </summary>
    public static bool CanGainReputation (long currentRep, long gain)
    {
		if (currentRep <= 0) {
			return gain > 0;
		}
		
        PlayerReputationLevel level = PlayerReputationManager.GetPlayerReputationLevel(currentRep);
        if (level == null) return false;
		
		int levelReq = level.RequiredReputation;
		return (currentRep + gain >= levelReq);
    }
    
    public static void PlayerGainedReputation (long oldRep, long newRep)
    {
        PlayerReputationManager.CheckReputationLevelUp (oldRep, newRep);
		// Receives the actual difference, which is already clamped by the PlayerProfile setter.
		HospitalTimeSimulator.PlayerGainedReputation (newRep - oldRep);
		IllnessManager.UpdateHospitalCurableIllnesses ();
    }
	
	/// <summary>
	/// A change within the same rank returns early. On a change of rank in either direction, the
	/// rank-up dialog appears only outside testing, the guided tutorial and hospital visits, while
	/// the basic gift box and the beauty UI refresh happen whenever the rank changes.
	/// </summary>
	public static void CheckReputationLevelUp (long oldRep, long newRep)
	{
		PlayerReputationLevel oldLevel = PlayerReputationManager.GetPlayerReputationLevel (oldRep);
		PlayerReputationLevel newLevel = PlayerReputationManager.GetPlayerReputationLevel (newRep);
		
		if (oldLevel == null || newLevel == null) {
			return;
		}
		
		if (oldLevel == newLevel) {
			return;
		}
		
		Dictionary<PatientNeedType, int> repChanges = PlayerReputationManager.GetNewPatientExpectations (oldLevel, newLevel);
		if (!HossimSettings.IsTesting && !TutorialManager.Instance.IsGuidedTutorialActive && !GameStateManager.IsVisitingHospital)
		{
			UIController.Instance.ReputationLevelUpUIController.Refresh(newLevel, repChanges);
		}
		GiftManager.Instance.AddGiftBox(GiftBoxType.Basic);
		UIController.Instance.MainUIController.RefreshHospitalBeautyUI ();
	}
	
	/// <summary>
	/// Lists only the need types whose expectation differs between the two ranks, each mapped to
	/// the new rank's value. Moving from the 20 rank to the 60 rank yields an entry for drinks,
	/// since the other needs were carried forward. Types not listed in GetExpectedNeedQuality give
	/// 0 for both ranks and are left out after their errors are logged.
	/// </summary>
	public static Dictionary<PatientNeedType, int> GetNewPatientExpectations (PlayerReputationLevel oldLevel, PlayerReputationLevel newLevel)
	{
		if (oldLevel == null || newLevel == null) {
			return null;
		}
		
		Dictionary<PatientNeedType, int> patientExpectations = new Dictionary<PatientNeedType, int>();
		IEnumerable<PatientNeedType> needTypes = EnumUtil.GetValues<PatientNeedType>();
		foreach (PatientNeedType needType in needTypes) {
			int oldNeedQuality = oldLevel.GetExpectedNeedQuality (needType);
			int newNeedQuality = newLevel.GetExpectedNeedQuality (needType);
			if (oldNeedQuality != newNeedQuality) {
				patientExpectations [needType] = newNeedQuality;
			}
		}
		
		return patientExpectations;
	}
}
