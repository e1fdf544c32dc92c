/*
 * Holds the player's identity, currencies, experience, level and reputation, with one shared
 * instance reached through CurrentPlayer. That instance is created lazily as a zero-balance
 * placeholder, replaced by InitPlayerFromServer, and reset for new users by
 * InitNewlyRegisteredUser. Experience drives level: each write through the Experience setter
 * recomputes the level against HossimSettings.PlayerLevels and runs the level-up side effects when
 * the level changes. Spending goes through Pay, which checks the balance first. The Receive
 * methods do nothing while GameStateManager.IsVisitingHospital is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerProfile {

	public static string RandomNameBase = "医院";
	/// <summary>
	/// Setting this to null makes the next read of CurrentPlayer build a fresh placeholder.
	/// </summary>
	private static PlayerProfile currentPlayer;

	public string Name;
	public string Id;
	public string HospitalID;
	public string FriendlyId;
	public string DeviceId;
	public bool IsPayer;
	public bool IsCheater;
	public bool IsNewlyRegistered;
	public bool HasResetData;

	private SafeLong money;
	private SafeLong premiumMoney;
	private SafeLong experience;
	private int level;
	private SafeInt reputation;
	
	public PlayerProfile (string name, long money, long experience, long premiumMoney, int reputation, string id = "-1", string hospitalId = "-1", string friendlyId = "", string deviceId = "", bool isPayer = false, bool isCheater = false) 
	{
		Name = name;
		Money = money;
		PremiumMoney = premiumMoney;
		// Writes the field and level directly instead of going through the Experience setter. The
		// UpdateLevel call at the end then finds no change, so building a profile fires no
		// level-up callbacks or analytics.
		this.experience = new SafeLong (experience);
		this.level = GetPlayerLevelForExp (experience);
		Reputation = reputation;
		Id = id;
	    HospitalID = hospitalId;
		DeviceId = deviceId;
		FriendlyId = friendlyId;
		// A null or empty id gets a random one such as dh_1234567. The int overload of
		// Random.Range excludes its upper bound, so the number runs from 1000000 to 2999999.
		if (FriendlyId == null || FriendlyId.Length == 0)
        {
            FriendlyId = string.Format("dh_{0}", UnityEngine.Random.Range(1000000, 3000000));
        }
		IsPayer = isPayer;
		IsCheater = isCheater;
		UpdateLevel ();
	}
	
	public static PlayerProfile CurrentPlayer {
		get {
			// The placeholder has zero balances, ids of "-1", a random name and this device's id,
			// and it is marked as newly registered.
			if (currentPlayer == null)
			{
				string name = GetRandomPlayerName();
				long starterMoney = 0;
				long starterExp = 0;
				long starterPremiumMoney = 0;
				int starterReputation = 0;
				string deviceId = ServerSettings.GetDeviceId();

				currentPlayer = new PlayerProfile(name, starterMoney, starterExp, starterPremiumMoney, starterReputation, id:"-1", hospitalId:"-1", friendlyId:string.Empty, deviceId:deviceId, isPayer:false, isCheater:false);
				currentPlayer.IsNewlyRegistered = true;
			}
			return currentPlayer;
		}
		set {
			currentPlayer = value as PlayerProfile;
		}
	}
	
	public long Money {
		get {
			return money.GetValue();
		}
		set {
			money = new SafeLong(value);
		}
	}
	
	public long PremiumMoney {
		get {
			return premiumMoney.GetValue();
		}
		set {
			premiumMoney = new SafeLong(value);
		}
	}
	
	public long Experience {
		get {
			return experience.GetValue();
		}
		set {
			experience = new SafeLong (value);
			UpdateLevel ();
		}
	}
	
	public int Level {
		get {
			return this.level;
		}
		// Setting Level leaves Experience unchanged; the next UpdateLevel recomputes the level
		// from experience.
		set {
			this.level = value;
		}
	}
	
	public int Reputation {
		get {
			return reputation.GetValue();
		}
		set {
			int toSet = Mathf.Clamp (value, HossimSettings.MinReputation, HossimSettings.MaxReputation);
			reputation = new SafeInt(toSet);
		}
	}
	
	/// <summary>
	/// Levels are stored from 0 and shown one higher, so internal level 0 displays as 1.
	/// </summary>
	public static int GetUserDisplayLevel(int level)
	{
		return level + 1;	
	}
	
	/// <summary>
	/// Runs PlayerLeveledUp whenever the computed level differs from the stored one, a drop
	/// included; the analytics event inside it is limited to rises.
	/// </summary>
	public void UpdateLevel()
	{
		bool playerLeveledUp = false;
		int newLevel = GetPlayerLevelForExp(Experience);
		int oldLevel = Level;
		if(newLevel != Level)
		{
			Level = newLevel;
			playerLeveledUp = true;
		}
		
		if(playerLeveledUp) PlayerLeveledUp (oldLevel, newLevel);
	}

	private void PlayerLeveledUp (int oldLevel, int newLevel)
	{
		if (UIController.Instance != null) UIController.Instance.PlayerLeveledUp ();
		// The store unlock runs when the new internal level is exactly 5, which displays as 6.
		if (BlueprintStore.Instance != null && this.Level == 5) BlueprintStore.Instance.BlueprintStoreBecameUnlocked ();
		
		// Only send an analytics event if the player levelled up to a genuinely new level 
		// - that is, don't send player level up events for level 1 -> 1 (tutorial)
		if(newLevel > oldLevel)
		{
			AnalyticsManager.SendAlleTroPlayerLevelUpEvent(GetUserDisplayLevel(this.Level));
		}
		
		QuestTrigger.CheckQuestTriggers();
	}
	
	/// <summary>
	/// Counts how many thresholds the experience has reached and stops at the first one it has not.
	/// With thresholds 100, 300 and 600, exp 350 passes 100 and 300 and stops at 600, giving level
	/// 2.
	/// </summary>
	public static int GetPlayerLevelForExp (long exp)
	{
		if (exp <= 0) {
			return 0;
		}
		
		int playerLevel = 0;
		for (int i = 0; i < HossimSettings.PlayerLevels.Length; i++)
		{
			long requiredExp = HossimSettings.PlayerLevels[i];
			if(exp < requiredExp)
			{
				break;
			}

			playerLevel++;
		}
		return playerLevel;
	}

	public long ExpRequiredForNextLevel () {
		return GetExpRequiredForNextLevel (Level);
	}

	public bool IsMaxLevel () {
		return IsMaxLevel(Level);
	}
	
	/// <summary>
	/// For a non-max level L, PlayerLevels[L] is the total experience that reaches L+1; with 100,
	/// 300 and 600, level 1 needs 300.
	/// </summary>
	public static long GetExpRequiredForNextLevel (int playerLevel)
	{
		if(playerLevel < 0)
		{
			return 0;
		}
		
		if (IsMaxLevel(playerLevel))
		{
			return HossimSettings.PlayerLevels[HossimSettings.PlayerLevels.Length - 1];
		}
		
		return HossimSettings.PlayerLevels[playerLevel];
	}
	
	/// <summary>
	/// With three thresholds, max level is level 2, and from then on CanReceiveExp refuses further
	/// experience.
	/// </summary>
	public static bool IsMaxLevel (int playerLevel) {
		return (playerLevel >= HossimSettings.PlayerLevels.Length - 1);
	}
	
	/// <summary>
	/// Returns the threshold that reached the current level, so level 1 gives 100; level 0 and max
	/// level give 0.
	/// </summary>
	public long ExpRequiredForCurrentLevel ()
	{
		if(this.Level >= HossimSettings.PlayerLevels.Length - 1 || this.Level <= 0)
		{
			return 0;
		}
		
		return HossimSettings.PlayerLevels [Level - 1];
	}

	/// <summary>
	/// This is the experience still needed: level 1 with 250 exp gives 300 - 250 = 50.
	/// </summary>
	public long Exp_UpgradeCount(){

		return this.ExpRequiredForNextLevel() - this.Experience;
		
	}
	
	public static void InitPlayerFromServer (PlayerContainer container, bool newlyRegistered = false)
	{
		if (container == null) return;
		
		string name = container.PlayerName != null ? StringUtil.DecodeEncodedNonAsciiCharacters(container.PlayerName) : null;
		// Going through the constructor clamps reputation and fills in an empty friendly id.
		PlayerProfile.CurrentPlayer = new PlayerProfile(name, container.Money, container.Exp, container.PremiumMoney, container.Reputation, container.PlayerId, container.HospitalId, container.FriendlyId, container.DeviceId, container.IsPayer, container.IsCheater);
		PlayerProfile.CurrentPlayer.IsNewlyRegistered = newlyRegistered;
	    CrashManager.SetPlayerId(container.FriendlyId);
	}

	public bool CanPay (long amount, Currency currency)
	{
		if (currency == Currency.Regular) {
			return CanRegularPay (amount);
		} else {
			return CanPremiumPay (amount);
		}
	}
	
	/// <summary>
	/// Any currency other than Regular is charged as premium.
	/// </summary>
	public bool Pay (long amount, Currency currency)
	{
		bool success;
		if (currency == Currency.Regular) {
			success = Pay (amount);
		} else {
			success = PremiumPay (amount);
		}
		return success;
	}
	
	private bool CanRegularPay (long amount)
	{
		return amount <= this.Money;
	}
	
	/// <summary>
	/// Deducts only after the balance check passes. On failure nothing changes, and outside testing
	/// the missing-currency dialog is shown.
	/// </summary>
	private bool Pay (long amount)
	{
		if (!CanRegularPay(amount)) {
			if (!HossimSettings.IsTesting) GenericAdvisorDialog.Instance.ShowMissingCurrencyDialog (Currency.Regular);
			return false;
		}
		this.Money -= amount;
		return true;
	}
	
	private bool CanPremiumPay (long amount)
	{
		return amount <= this.PremiumMoney;
	}
	
	private bool PremiumPay (long amount)
	{
		if (!CanPremiumPay(amount)) {
			if (!HossimSettings.IsTesting) GenericAdvisorDialog.Instance.ShowMissingCurrencyDialog (Currency.Premium);
			return false;
		}
	
		this.PremiumMoney -= amount;
		return true;
	}
	
	public void ReceiveMoney (long amount)
	{
		if (GameStateManager.IsVisitingHospital) return;
		this.Money += amount;
	}
	
	public void ReceivePremiumMoney (long amount)
	{
		if (GameStateManager.IsVisitingHospital) return;
		this.PremiumMoney += amount;
	}

	/// <summary>
	/// Below max level, the Experience setter recomputes the level, so one large gain can jump
	/// several levels with a single level-up call.
	/// </summary>
	public void ReceiveExp (long exp)
	{
		if (GameStateManager.IsVisitingHospital) return;
		if (!CanReceiveExp()) return;
		this.Experience += exp;
	}

	public bool CanReceiveExp () {
		return !this.IsMaxLevel();
	}
	
	/// <summary>
	/// The reputation setter clamps, so the change passed on can be smaller than amount.
	/// </summary>
	public void ReceiveReputation (int amount)
	{
		if (GameStateManager.IsVisitingHospital) return;
		if (!PlayerReputationManager.CanGainReputation (this.Reputation, amount)) return;
		
		int oldRep = this.Reputation;
		this.Reputation += amount;
		int newRep = this.Reputation;

		PlayerReputationManager.PlayerGainedReputation (oldRep, newRep);
	}

	/// <summary>
	/// A profile flagged HasResetData keeps its name. Because experience goes through its setter, a
	/// reset can change the level and run level-up callbacks.
	/// </summary>
	public void ResetProfile () {
		if (!HasResetData) {
			Name = GetRandomPlayerName ();
		}
		
		PremiumMoney = HossimSettings.StartingPremiumMoney;
		Money = HossimSettings.StartingMoney;
		Experience = HossimSettings.StartingExp;
		Reputation = HossimSettings.StartingReputation;
	}
	
	public void InitNewlyRegisteredUser ()
	{
		ResetProfile ();
		
		// The local-play flag is written after this wipe so that it survives it.
		if (HossimSettings.IsDebug) PlayerPrefsManager.ClearPlayerPrefs ();
		
		PlayerPrefsManager.SetLocalPlayFlag (GameStateManager.LocalPlay);
		
		AnalyticsManager.SendAlleTroPlayerLevelUpEvent(GetUserDisplayLevel(this.Level));
	}
	
	public static string GetRandomPlayerName ()
	{
		// The upper bound is excluded, so the suffix runs from 100000 to 999998.
		int randomNumber = UnityEngine.Random.Range (100000, 999999);
		return PlayerProfile.RandomNameBase + randomNumber;
	}
	
	public bool IsNameRandom ()
	{
		// Only the prefix is checked, so any name that starts with RandomNameBase counts as
		// random.
		return Name.StartsWith (PlayerProfile.RandomNameBase);
	}
	
}
