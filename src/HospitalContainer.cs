/*
 * Converts the whole hospital save to and from JSON. Saving copies state from the live managers
 * into this container. HospitalFieldsToContainer covers player-wide data, and
 * CompleteHospitalToContainer adds the layout, people, patient generators and player stats.
 * Loading deserializes a string, then InitHospital pushes the data back into the same managers. It
 * restores the shared layout first and skips player-owned data when visiting another hospital.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Newtonsoft.Json;

public class HospitalContainer
{

	[JsonProperty("save_version")]
	public int SaveVersion;

	/// <summary>
	/// Set from SaveVersion at the start of InitHospital, so it holds the version of the save most
	/// recently applied; only this class can set it.
	/// </summary>
	internal static int CurrentSaveVersion{ get; private set; }

	[JsonProperty("people")]
	public HospitalPeopleContainer People;

	[JsonProperty("static_items")]
	public HospitalStaticContainer StaticItems;

	[JsonProperty("patient_generator")]
	public PatientGeneratorContainer GeneratorContainer;

	[JsonProperty("special_patient_generator")]
	public SpecialPatientGeneratorContainer SpecialGeneratorContainer;

	[JsonProperty("vip_patient_generator")]
	public SpecialPatientGeneratorContainer VipGeneratorContainer;

	[JsonProperty("player_stats")]
	public PlayerStatsContainer PlayerStats;

	[JsonProperty("quests")]
	public QuestProgressContainer PlayerQuests;

	[JsonProperty("gacha_tickets")]
	public List<GiftBoxType> GachaTickets;

	[JsonProperty("happily_cured_patients")]
	public int HappilyCuredPatients;

	[JsonProperty("warehouse")]
	public WarehouseContainer WarehouseContainer;

	[JsonProperty("crafting")]
	public CraftingContainer CraftingContainer;

	[JsonProperty("global_effects")]
	public GlobalEffectsContainer GlobalEffectsContainer;

	[JsonProperty("daily_store")]
	public DailyStoreContainer DailyStoreContainer;

	[JsonProperty("blueprint_store")]
	public BlueprintStoreContainer BlueprintStoreContainer;

	[JsonProperty("daily_login_streak")]
	public DailyLoginStreakContainer DailyLoginStreakContainer;

	[JsonProperty("achievements_container")]
	public AchievementsContainer AchievementsContainer;

	[JsonProperty("paint_shop_container")]
	public PaintShopContainer PaintShopContainer;

	[JsonProperty("discovered_illnesses")]
	public List<IllnessType> DiscoveredIllnesses;

	/// <summary>
	/// Ignore leaves null values out of the written JSON, so with no subscription the premium_sub
	/// key is absent.
	/// </summary>
	[JsonProperty("premium_sub", NullValueHandling = NullValueHandling.Ignore)]
	public PremiumSubscriptionContainer PremiumSub;

	[JsonProperty("video_offers", NullValueHandling = NullValueHandling.Ignore)]
	public VideoOffersContainer VideoOffers;

	/// <summary>
	/// Private but serialized through the attribute; it is filled only by HospitalFieldsToContainer
	/// and applied first in InitOwnHospitalData.
	/// </summary>
	[JsonProperty("player_prefs")]
	private PlayerPrefsContainer playerPrefs;

	/// <summary>
	/// Null or empty input returns null. A parse failure logs the message and the throwing method
	/// to the crash log and also returns null, so callers see the same result for both cases.
	/// </summary>
	public static HospitalContainer LoadHospitalDataFromString(string serverData)
	{
		if (serverData == null || serverData.Length == 0) {
			return null;
		}

		HospitalContainer loadedHospital = null;

		try {
			loadedHospital = JsonConvert.DeserializeObject<HospitalContainer> (serverData,  GetSerializationSettings());
		}catch(Exception e){
			CrashManager.LogException("HospitalLoading", e.Message);
			CrashManager.LogException("HospitalLoading", e.TargetSite.ToString());
			return null; 
		}

		return loadedHospital;
	}

	public string ToJson()
	{
		return JsonConvert.SerializeObject (this, GetSerializationSettings ());
	}

	/// <summary>
	/// Shared by ToJson and LoadHospitalDataFromString, so writing and reading use matching
	/// options.
	/// </summary>
	public static JsonSerializerSettings GetSerializationSettings()
	{
		return new JsonSerializerSettings ();
	}

	public static HospitalContainer HospitalFieldsToContainer()
	{
		if (Hospital.Instance == null) {
			Debug.LogWarning ("Couldn't find hospital to serialize to container!");
			return null;
		}

		HospitalContainer hospitalContainer = new HospitalContainer ();
		// The save version is the app bundle code at the time of saving.
		hospitalContainer.SaveVersion = AppUtil.GetAppBundleCode ();
		hospitalContainer.PlayerQuests = QuestProgressContainer.SavePlayerQuests ();

		hospitalContainer.GachaTickets = new List<GiftBoxType> ();
		// Gift box counts are flattened into one entry per box: two boxes of one type and one of
		// another give three entries, which InitOwnHospitalData adds back one at a time.
		foreach (GiftBoxType gbType in EnumUtil.GetValues<GiftBoxType>()) {

			for (int i = GiftManager.Instance.GetGiftBoxCount (gbType); i > 0; i--) {
				hospitalContainer.GachaTickets.Add (gbType);
			}
		}
		hospitalContainer.HappilyCuredPatients = GiftManager.Instance.HappilyCuredPatients;

		hospitalContainer.WarehouseContainer = new WarehouseContainer (Warehouse.PlayerWarehouse);
		hospitalContainer.CraftingContainer = new CraftingContainer (ResearchCraftManager.Instance);
		hospitalContainer.GlobalEffectsContainer = new GlobalEffectsContainer (HospitalGlobalEffects.Instance);
		hospitalContainer.DailyStoreContainer = new DailyStoreContainer (WarehouseDailyStore.Instance);
		hospitalContainer.BlueprintStoreContainer = new BlueprintStoreContainer (BlueprintStore.Instance);
		hospitalContainer.DailyLoginStreakContainer = new DailyLoginStreakContainer (DailyLoginManager.Instance);
		hospitalContainer.AchievementsContainer = new AchievementsContainer (AchievementsManager.Instance);
		hospitalContainer.PaintShopContainer = new PaintShopContainer (PaintShop.Instance);

		if (PremiumSubManager.CurrentSubData != null) {
			hospitalContainer.PremiumSub = new PremiumSubscriptionContainer (PremiumSubManager.CurrentSubData);
		} else {
			hospitalContainer.PremiumSub = null;
		}

		hospitalContainer.VideoOffers = new VideoOffersContainer (RewardVideoMedicineOffer.Offers);

		hospitalContainer.DiscoveredIllnesses = new List<IllnessType> ();
		// Built as a new list, so later discoveries do not change this container.
		foreach (IllnessType illness in IllnessManager.DiscoveredIllnesses) {
			hospitalContainer.DiscoveredIllnesses.Add (illness);
		}

		hospitalContainer.playerPrefs = PlayerPrefsContainer.SavePlayerPrefs ();
		return hospitalContainer;
	}

	public static HospitalContainer CompleteHospitalToContainer()
	{
		if (Hospital.Instance == null) {
			Debug.LogWarning ("Couldn't find hospital to serialize to container!");
			return null;
		}

		// Reuses the player-wide fields and adds the data describing the hospital itself; the null
		// check above returns before HospitalFieldsToContainer would be called.
		HospitalContainer hospitalContainer = HospitalFieldsToContainer ();
		hospitalContainer.StaticItems = HospitalStaticContainer.GetHospitalStaticContainer ();
		hospitalContainer.People = HospitalPeopleContainer.GetPeopleContainer ();
		hospitalContainer.GeneratorContainer = new PatientGeneratorContainer (PatientGenerator.Instance);
		hospitalContainer.SpecialGeneratorContainer = new SpecialPatientGeneratorContainer(SpecialPatientGenerator.GetGenerator(PatientClass.Special));
		hospitalContainer.VipGeneratorContainer = new SpecialPatientGeneratorContainer(SpecialPatientGenerator.GetGenerator(PatientClass.Vip));
		hospitalContainer.PlayerStats = new PlayerStatsContainer (PlayerStatsManager.GetCurrentPlayerStats ());
		hospitalContainer.PlayerStats.SaveIllnessStats (PlayerStatsManager.GetAllStats ());
		return hospitalContainer;
	}

	public void InitHospital(Hospital hospital)
	{
		// The version is recorded before any data is applied; a visit restores only layout,
		// people, generators and paint shop.
		CurrentSaveVersion = SaveVersion;

		InitBaseHospitalData ();
		//skipp player specific data when visiting a hospital
		if (GameStateManager.IsVisitingHospital) {
			return;
		}

		InitOwnHospitalData ();
	}

	private void InitBaseHospitalData()
	{
		// Static items load first, then reachable cells are recomputed, then people load, so the
		// grid reflects the restored layout before people are placed.
		if (StaticItems != null) {
			StaticItems.LoadHospitalStatic ();
		}

		GridManager.Instance.FindAllReachableCells ();

		if (People != null) {
			People.LoadPeople ();
		}

		// Called even when GeneratorContainer is null, unlike the other sections here.
		PatientGenerator.Instance.Init (GeneratorContainer);
		if (SpecialGeneratorContainer != null) {
			SpecialGeneratorContainer.InitSpecialPatientGenerator (SpecialPatientGenerator.GetGenerator (PatientClass.Special));
		}
		if (VipGeneratorContainer != null) {
			VipGeneratorContainer.InitSpecialPatientGenerator (SpecialPatientGenerator.GetGenerator (PatientClass.Vip));
		}

		if (PaintShopContainer != null) {
			PaintShopContainer.InitPaintShop (PaintShop.Instance);
		}
	}

	private void InitOwnHospitalData()
	{

		//these things might be null as long as the player has not played the game long enough to unlock it or buy it
		if (playerPrefs != null) {
			playerPrefs.InitPlayerPrefs ();
		}

		if (WarehouseContainer != null) {
			WarehouseContainer.InitWarehouse (Warehouse.PlayerWarehouse);
		}

		if (CraftingContainer != null) {
			CraftingContainer.InitCraftingManager (ResearchCraftManager.Instance);
		}

		if (GlobalEffectsContainer != null) {
			GlobalEffectsContainer.InitGlobalEffects (HospitalGlobalEffects.Instance);
			// Active effects are recomputed right after the saved effects are restored.
			HospitalGlobalEffects.Instance.UpdateActiveGlobalEffects ();
		}

		if (DailyStoreContainer != null) {
			DailyStoreContainer.InitDailyStore (WarehouseDailyStore.Instance);
		}

		if (BlueprintStoreContainer != null) {
			BlueprintStoreContainer.InitBlueprintStore (BlueprintStore.Instance);
		}

		if (DailyLoginStreakContainer != null) {
			DailyLoginStreakContainer.InitDailyLoginStreakData (DailyLoginManager.Instance);
		}

		if (PlayerStats != null) {
			PlayerStats.InitStats(PlayerStatsManager.GetCurrentPlayerStats ());
		}

		if (AchievementsContainer != null) {
			AchievementsContainer.InitAchievementsManager (AchievementsManager.Instance);
		}

		// A saved subscription replaces the current one; if none was saved, the current data stays
		// as it was.
		if (PremiumSub != null) {
			var sub = PremiumSub.CreateSubscription();
			PremiumSubManager.CurrentSubData = sub;
		}

		if (VideoOffers != null) {
			VideoOffers.InitOffers ();
		}

		// Boxes are added to whatever the gift manager already holds, while the cured patient
		// count below is assigned outright.
		if (GachaTickets != null) {
			for (int i = 0; i < GachaTickets.Count; i++) {
				GiftManager.Instance.AddGiftBox(GachaTickets[i]);
			}
		}
		GiftManager.Instance.HappilyCuredPatients = HappilyCuredPatients;

		if (DiscoveredIllnesses != null) {
			for (int i = 0; i < DiscoveredIllnesses.Count; i++) {
				IllnessManager.DiscoverIllness (DiscoveredIllnesses [i]);
			}
		}

		if (PlayerQuests != null) {
			PlayerQuests.InitPlayerQuests ();
		}
	}

	public int GetRoomsCount()
	{
		int roomsCount = 0;
		// Counts placed and stored rooms together; returns 0 if static items or either list is
		// missing.
		if ((StaticItems != null) && (StaticItems.Rooms != null) && (StaticItems.StoredRooms != null)) {
			roomsCount = StaticItems.Rooms.Count + StaticItems.StoredRooms.Count;
		}
		return roomsCount;
	}

	public static bool IsFirstSaveMoreAdvanced(HospitalContainer first, HospitalContainer second)
	{

		// A null first save is never more advanced, even when the second is null. Example: 12
		// rooms against 12 gives false, so ties favour the second save.
		if(first == null){
			return false;
		}

		if (second == null) {
			return true;
		}

		int secondRoomCount = second.GetRoomsCount ();
		int firstRoomCount = first.GetRoomsCount ();

		return (secondRoomCount < firstRoomCount);
	}
}
