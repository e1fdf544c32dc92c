/*
 * Holds the fixed catalogue of room types: each type's price, build time, treatment figures,
 * allowed count per player level and upgrade levels, plus the category sets the rest of the game
 * checks membership against. The definitions live in static fields and are put into a lookup
 * dictionary the first time a method that checks for it runs. Every getter goes through
 * GetRoomDefinition and returns a fallback (0, empty string, null, or 5 for size) when a type has
 * no entry. Upgrade levels link back to this table because RoomLevelDefinition.GetRequiredLevel
 * calls GetRoomUnlockLevel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One instance describes one room type; the instances are built once in the static fields below
/// and read through the static getters.
/// </summary>
public class RoomDefinition
{
	/// <summary>
	/// Membership sets behind the IsRoom... checks; they all compare with RoomTypeComparer, and a
	/// type may sit in more than one set (Cafe and Toilet are in both UtilityRooms and
	/// PatientNeedsRooms).
	/// </summary>
	public static HashSet<RoomType> DiagnosisRooms = new HashSet<RoomType>(new List<RoomType> { RoomType.GP, RoomType.MRI, RoomType.Pulmo, RoomType.XRay, RoomType.Cardiologist, RoomType.Psychologist, RoomType.ORL, RoomType.Gastro, RoomType.Lab, RoomType.Ophtamology, RoomType.CT }, new RoomTypeComparer());
	public static HashSet<RoomType> UtilityRooms = new HashSet<RoomType>(new List<RoomType> { RoomType.Cafe, RoomType.Toilet, RoomType.HandymanCloset, RoomType.StaffRoom }, new RoomTypeComparer());
	public static HashSet<RoomType> TreatmentRooms = new HashSet<RoomType>(new List<RoomType> { RoomType.Pharmacy, RoomType.Ward, RoomType.TreatmentRoom, RoomType.OperatingRoom, RoomType.Ultrasound, RoomType.Laser, RoomType.Dermatology }, new RoomTypeComparer());
	public static HashSet<RoomType> PatientNeedsRooms = new HashSet<RoomType>(new List<RoomType> { RoomType.Cafe, RoomType.Toilet }, new RoomTypeComparer());
	/// <summary>
	/// Reception appears here but in none of the other category sets, so IsRoomReception is its
	/// only category check.
	/// </summary>
	public static HashSet<RoomType> UnupgradeableRooms = new HashSet<RoomType>(new List<RoomType> { RoomType.Cafe, RoomType.Toilet, RoomType.StaffRoom, RoomType.Reception, RoomType.HandymanCloset }, new RoomTypeComparer());

	/// <summary>
	/// Name, ShortName and Description hold localization keys, not display text; the getters pass
	/// them through LocalizationManager.GetText.
	/// </summary>
	public string Name;
	public string ShortName;
	public string Description;
	public int Price;
	public int InitialConstructionTime;
	public int TreatmentCost;
	public int TreatmentTimeInSeconds;
	/// <summary>
	/// Upper limit of money a room holds, default 100; read back only through
	/// GetRoomMaxStoredMoney.
	/// </summary>
	public int MaxStoredMoney;

	public List<PropType> Props;

	public Dictionary<int, int> AllowedRoomsPerLevel; // Map<Playerlevel, AllowedRooms>
 
	public bool RequiresDoctor;
	public bool DoctorIsNurse;

	/// <summary>
	/// Several definitions pass the same list object here (GpPharmaLevels serves GP, Pharmacy,
	/// Toilet, StaffRoom and Cafe), so changing one list changes every room that shares it.
	/// </summary>
	public List<RoomLevelDefinition> RoomLevels;

	public int AllowedPeople;
	/// <summary>
	/// Defaults to 5, the same value GetRoomSize returns for an unknown type.
	/// </summary>
	public int Size;

	/// <summary>
	/// One upgrade step; a room's list is indexed by its current level, so entry 0 is the first
	/// upgrade.
	/// </summary>
	public class RoomLevelDefinition
	{
		/// <summary>
		/// Static counter for Id, so ids follow construction order: the level lists are created in
		/// textual order, giving GpPharmaLevels ids 1 to 4, LabLevels 5 to 8 and so on up to
		/// LaserLevels 33 to 36; moving or adding a list renumbers every list after it.
		/// </summary>
		private static int IdGen = 1;

		public int Id;
		public int UpgradeCost;
		public int BlueprintCost;
		public int AllowedPatients;
		/// <summary>
		/// Offset in player levels added to the room's unlock level; private, read only by
		/// GetRequiredLevel.
		/// </summary>
		private int levelAfterConstruction;
		public int TimeReduction;
		public int IncomeBonus;
		public int StorageIncrease;
		public int RangeIncrease;

		/// <summary>
		/// Argument order differs from field order: the last three positional values are
		/// storageIncrease, rangeIncrease, timeReduction, so in (700, 1, 4, 1, 0, 50, 0, -2) 50 is
		/// storage and -2 is the time reduction.
		/// </summary>
		public RoomLevelDefinition(int upgradeCost, int blueprintCost, int levelAfterConstruction = 0, int allowedPatients = 1, int incomeBonus = 0, int storageIncrease = 0, int rangeIncrease = 0, int timeReduction = 0)
		{
			Id = IdGen++;
			UpgradeCost = upgradeCost;
			BlueprintCost = blueprintCost;
			this.levelAfterConstruction = levelAfterConstruction;
			AllowedPatients = allowedPatients;
			IncomeBonus = incomeBonus;
			StorageIncrease = storageIncrease;
			TimeReduction = timeReduction;
			RangeIncrease = rangeIncrease;
		}

		/// <summary>
		/// The required player level is relative to when the room type unlocks. Example: Lab
		/// unlocks at level 2 and its first entry has offset 4, so that upgrade needs level 6; GP
		/// unlocks at 0 with offset 4, so it needs level 4.
		/// </summary>
		public int GetRequiredLevel(RoomType roomType)
		{
			int roomUnlockLevel = GetRoomUnlockLevel(roomType);

			return roomUnlockLevel + levelAfterConstruction;
		}
	}

	/// <summary>
	/// Parameters are positional in the definitions below: after the three text keys come price,
	/// construction time, treatment cost, treatment time, max stored money, props, allowed-count
	/// map, the two doctor flags, levels, allowed people and size.
	/// </summary>
	public RoomDefinition(string Name = "", string ShortName = "", string Description = "", int Price = 0, int InitialConstructionTime = 1, int TreatmentCost = 0, int TreatmentTimeInSeconds = 0, int maxStoredMoney = 100, List<PropType> Props = null, Dictionary<int, int> AllowedRoomsPerLevel = null, bool RequiresDoctor = false, bool DoctorIsNurse = false, List<RoomLevelDefinition> RoomLevels = null, int AllowedPeople = 1, int Size = 5)
	{
		this.Name = Name;
		this.ShortName = ShortName;
		this.Description = Description;
		this.Price = Price;
		MaxStoredMoney = maxStoredMoney;
		this.InitialConstructionTime = InitialConstructionTime;
		this.TreatmentCost = TreatmentCost;
		this.TreatmentTimeInSeconds = TreatmentTimeInSeconds;
		this.Props = Props;
		this.AllowedRoomsPerLevel = AllowedRoomsPerLevel;
		this.RequiresDoctor = RequiresDoctor;
		this.DoctorIsNurse = DoctorIsNurse;
		this.RoomLevels = RoomLevels;
		this.AllowedPeople = AllowedPeople;
		this.Size = Size;
	}

	/// <summary>
	/// These lists must stay above the RoomDefinition fields that use them: static initializers run
	/// in textual order, so a definition placed earlier would capture a null list.
	/// </summary>
	static List<RoomLevelDefinition> GpPharmaLevels = new List<RoomLevelDefinition>() {
		new RoomLevelDefinition(700, 1, 4, 1, 0, 50, 0, -2),
		new RoomLevelDefinition(3000, 2, 8, 1, 5, 0, 0, -2),
		new RoomLevelDefinition(9000, 4, 12, 1, 5, 50, 0, 0),
		new RoomLevelDefinition(27000, 8, 17, 1, 6, 60, 0, -2)
	};

	/// <summary>
	/// Each entry reads (upgradeCost, blueprintCost, levelAfterConstruction, allowedPatients,
	/// incomeBonus, storageIncrease, rangeIncrease, timeReduction); blueprint costs double per
	/// step, 1, 2, 4, 8.
	/// </summary>
	static List<RoomLevelDefinition> LabLevels = new List<RoomLevelDefinition>() {
		new RoomLevelDefinition(900, 1, 4, 1, 0, 60, 0, -3),
		new RoomLevelDefinition(3500, 2, 8, 1, 6, 0, 0, -3),
		new RoomLevelDefinition(10000, 4, 12, 1, 6, 60, 0, 0),
		new RoomLevelDefinition(30000, 8, 17, 1, 7, 70, 0, -4)
	};

	static List<RoomLevelDefinition> TreatmentEntLevels = new List<RoomLevelDefinition>() {
		new RoomLevelDefinition(1500, 1, 2, 1, 0, 90, 0, -5),
		new RoomLevelDefinition(6000, 2, 5, 1, 10, 0, 0, -5),
		new RoomLevelDefinition(18000, 4, 8, 1, 10, 90, 0, 0),
		new RoomLevelDefinition(45000, 8, 12, 1, 12, 120, 0, -5)
	};

	static List<RoomLevelDefinition> XrayPulmoLevels = new List<RoomLevelDefinition>() {
		new RoomLevelDefinition(3000, 1, 2, 1, 0, 120, 0, -4),
		new RoomLevelDefinition(11000, 2, 5, 1, 12, 0, 0, -4),
		new RoomLevelDefinition(35000, 4, 8, 1, 12, 120, 0, 0),
		new RoomLevelDefinition(90000, 8, 12, 1, 15, 150, 0, -5)
	};

	// ward, cardio
	static List<RoomLevelDefinition> WardCardioLevels = new List<RoomLevelDefinition>() {
		new RoomLevelDefinition(6000, 1, 2, 1, 0, 150, 0, -5),
		new RoomLevelDefinition(23000, 2, 5, 1, 15, 0, 0, -5),
		new RoomLevelDefinition(70000, 4, 8, 1, 15, 150, 0, 0),
		new RoomLevelDefinition(180000, 8, 12, 1, 18, 180, 0, -5)
	};

	static List<RoomLevelDefinition> GastroORPsyLevels = new List<RoomLevelDefinition>() {
		new RoomLevelDefinition(18000, 1, 2, 1, 0, 280, 0, -6),
		new RoomLevelDefinition(60000, 2, 5, 1, 30, 0, 0, -6),
		new RoomLevelDefinition(150000, 4, 8, 1, 30, 280, 0, 0),
		new RoomLevelDefinition(350000, 8, 12, 1, 40, 400, 0, -6)
	};

	static List<RoomLevelDefinition> UltraMriOphtaLevels = new List<RoomLevelDefinition>() {
		new RoomLevelDefinition(60000, 1, 3, 1, 0, 400, 0, -8),
		new RoomLevelDefinition(120000, 2, 5, 1, 50, 0, 0, -8),
		new RoomLevelDefinition(250000, 4, 7, 1, 50, 400, 0, 0),
		new RoomLevelDefinition(600000, 8, 9, 1, 65, 500, 0, -8)
	};

	static List<RoomLevelDefinition> DermaCTLevels = new List<RoomLevelDefinition>() {
		new RoomLevelDefinition(100000, 1, 2, 1, 0, 600, 0, -8),
		new RoomLevelDefinition(200000, 2, 4, 1, 70, 0, 0, -8),
		new RoomLevelDefinition(400000, 4, 6, 1, 70, 600, 0, 0),
		new RoomLevelDefinition(1000000, 8, 8, 1, 90, 800, 0, -8)
	};

	/// <summary>
	/// All four entries use offset 2, so every Laser upgrade needs player level 35 + 2 = 37.
	/// </summary>
	static List<RoomLevelDefinition> LaserLevels = new List<RoomLevelDefinition>() {
		new RoomLevelDefinition(150000, 1, 2, 1, 0, 700, 0, -9),
		new RoomLevelDefinition(300000, 2, 2, 1, 90, 0, 0, -9),
		new RoomLevelDefinition(600000, 4, 2, 1, 90, 800, 0, 0),
		new RoomLevelDefinition(1500000, 8, 2, 1, 120, 900, 0, -9)
	};

	/// <summary>
	/// Empty list, so HandymanCloset reports max level 0 and GetNextRoomLevel returns null for it.
	/// </summary>
	static List<RoomLevelDefinition> HandymanClosetLevelHolders = new List<RoomLevelDefinition>() {
	};
		 
	/// <summary>
	/// Example of the positional values: price 1500, construction time 300, treatment cost 15,
	/// treatment time 25 seconds, stored money 100; allowed count 1 from level 0, 2 from level 3, 3
	/// from level 9.
	/// </summary>
	static RoomDefinition GPDefinition = new RoomDefinition(
		"ROOM_DEF_GP_NAME",
		"ROOM_DEF_GP_SHORTNAME",
		"ROOM_DEF_GP_DESCRIPTION",
		1500, 300, 15, 25, 100,
		new List<PropType>{ PropType.GPCenterProp },
		new Dictionary<int, int>{ { 0, 1 }, { 3, 2 }, { 9, 3 } },
		true,
		false,
		GpPharmaLevels, 1, 5
	);

	static RoomDefinition PharmacyDefinition = new RoomDefinition(
		"ROOM_DEF_PHARMACY_NAME",
		"ROOM_DEF_PHARMACY_SHORTNAME",
		"ROOM_DEF_PHARMACY_DESCRIPTION",
		2000, 420, 20, 30, 100,
		new List<PropType>{ PropType.PharmacyCenterProp },
		new Dictionary<int, int>{ { 0, 1 }, { 4, 2 }, { 8, 3 } },
		true,
		true,
		GpPharmaLevels, 1, 5
	);


	static RoomDefinition LabDefinition = new RoomDefinition(
		"ROOM_DEF_LAB_NAME",
		"ROOM_DEF_LAB_SHORTNAME",
		"ROOM_DEF_LAB_DESCRIPTION",
		1800, 300, 30, 40, 100,
		new List<PropType>{ PropType.LabCenterProp },
		new Dictionary<int, int>{ { 2, 1 }, { 7, 2 }, { 14, 3 } },
		true,
		false,
		LabLevels, 1, 5
	);

	static RoomDefinition TreatmentRoomDefinition = new RoomDefinition(
		"ROOM_DEF_TREATMENT_NAME",
		"ROOM_DEF_TREATMENT_SHORTNAME",
		"ROOM_DEF_TREATMENT_DESCRIPTION",
		3500, 900, 35, 50, 200,
		new List<PropType>{ PropType.InfirmaryCenterProp },
		new Dictionary<int, int>{ { 6, 1 }, { 11, 2 } },
		true,
		true,
		TreatmentEntLevels, 1, 5
	);

	static RoomDefinition ORLDefinition = new RoomDefinition(
		"ROOM_DEF_ENT_NAME",
		"ROOM_DEF_ENT_SHORTNAME",
		"ROOM_DEF_ENT_DESCRIPTION",
		5000, 1500, 40, 50, 200,
		new List<PropType>{ PropType.ORLCenterProp },
		new Dictionary<int, int>{ { 7, 1 } },
		true,
		false,
		TreatmentEntLevels, 1, 5
	);

	static RoomDefinition XRayDefinition = new RoomDefinition(
		"ROOM_DEF_XRAY_NAME",
		"ROOM_DEF_XRAY_SHORTNAME",
		"ROOM_DEF_XRAY_DESCRIPTION",
		15000, 2700, 45, 45, 400,
		new List<PropType>{ PropType.XRayCenterProp },
		new Dictionary<int, int>{ { 9, 1 }, { 15, 2 } },
		true,
		false,
		XrayPulmoLevels, 1, 7
	);

	static RoomDefinition PulmoDefinition = new RoomDefinition(
		"ROOM_DEF_PULMO_NAME",
		"ROOM_DEF_PULMO_SHORTNAME",
		"ROOM_DEF_PULMO_DESCRIPTION",
		22000, 3600, 50, 45, 350,
		new List<PropType>{ PropType.PulmoCenterProp },
		new Dictionary<int, int>{ { 11, 1 } },
		true,
		false,
		XrayPulmoLevels, 1, 5
	);

	static RoomDefinition WardDefinition = new RoomDefinition(
		"ROOM_DEF_WARD_NAME",
		"ROOM_DEF_WARD_SHORTNAME",
		"ROOM_DEF_WARD_DESCRIPTION",
		30000, 7200, 50, 45, 600,
		new List<PropType>{ PropType.WardCenterProp },
		new Dictionary<int, int>{ { 13, 1 }, { 20, 2 } },
		true,
		true,
		WardCardioLevels, 1, 5
	);

	static RoomDefinition CardiologistDefinition = new RoomDefinition(
		"ROOM_DEF_CARDIO_NAME",
		"ROOM_DEF_CARDIO_SHORTNAME",
		"ROOM_DEF_CARDIO_DESCRIPTION",
		55000, 10800, 60, 55, 600,
		new List<PropType>{ PropType.CardioCenterProp },
		new Dictionary<int, int>{ { 14, 1 } }  ,
		true,
		false,
		WardCardioLevels, 1, 5
	);

	static RoomDefinition PsychiatristDefinition = new RoomDefinition(
		"ROOM_DEF_PSY_NAME",
		"ROOM_DEF_PSY_SHORTNAME",
		"ROOM_DEF_PSY_DESCRIPTION",
		90000, 14400, 90, 55, 900,
		new List<PropType>{ PropType.PsychiatristCenterProp },
		new Dictionary<int, int>{ { 16, 1 } }  ,
		true,
		false,
		GastroORPsyLevels, 1, 5
	);

	static RoomDefinition OperatingRoomDefinition = new RoomDefinition(
		"ROOM_DEF_OPERATING_NAME",
		"ROOM_DEF_OPERATING_SHORTNAME",
		"ROOM_DEF_OPERATING_DESCRIPTION",
		200000, 21600, 75, 55, 1000,
		new List<PropType>{ PropType.ORCenterProp },
		new Dictionary<int, int>{ { 18, 1 } }  ,
		true,
		false,
		GastroORPsyLevels, 1, 7
	);

	static RoomDefinition GastroDefinition = new RoomDefinition(
		"ROOM_DEF_GASTRO_NAME",
		"ROOM_DEF_GASTRO_SHORTNAME",
		"ROOM_DEF_GASTRO_DESCRIPTION",
		270000, 28800, 120, 55, 1200,
		new List<PropType>{ PropType.GastrologistCenterProp },
		new Dictionary<int, int>{ { 19, 1 } }  ,
		true,
		false,
		GastroORPsyLevels, 1, 5
	);

	static RoomDefinition MRIDefinition = new RoomDefinition(
		"ROOM_DEF_MRI_NAME",
		"ROOM_DEF_MRI_SHORTNAME",
		"ROOM_DEF_MRI_DESCRIPTION",
		450000, 57600, 300, 80, 1800,
		new List<PropType>{ PropType.MRICenterProp },
		new Dictionary<int, int>{ { 23, 1 } }  ,
		true,
		false,
		UltraMriOphtaLevels, 1, 7
	);

	static RoomDefinition UltrasoundDefinition = new RoomDefinition(
		"ROOM_DEF_ULTRASOUND_NAME",
		"ROOM_DEF_ULTRASOUND_SHORTNAME",
		"ROOM_DEF_ULTRASOUND_DESCRIPTION",
		350000, 50400, 150, 80, 1500,
		new List<PropType>{ PropType.UltrasoundCenterProp },
		new Dictionary<int, int>{ { 21, 1 } }  ,
		true,
		true,
		UltraMriOphtaLevels, 1, 5
	);

	static RoomDefinition OphtamologyDefinition = new RoomDefinition(
		"ROOM_DEF_OPHTAMOLOGY_NAME",
		"ROOM_DEF_OPHTAMOLOGY_SHORTNAME",
		"ROOM_DEF_OPHTAMOLOGY_DESCRIPTION",
		600000, 86400, 300, 80, 2500,
		new List<PropType>{ PropType.OphtamologyCenterProp },
		new Dictionary<int, int>{ { 26, 1 } } ,
		true,
		false,
		UltraMriOphtaLevels, 1, 5
	);

	static RoomDefinition DermatologyDefinition = new RoomDefinition(
		"ROOM_DEF_DERMATOLOGY_NAME",
		"ROOM_DEF_DERMATOLOGY_SHORTNAME",
		"ROOM_DEF_DERMATOLOGY_DESCRIPTION",
		780000, 129600, 350, 80, 2000,
		new List<PropType>{ PropType.DermatologyCenterProp },
		new Dictionary<int, int>{ { 29, 1 } } ,
		true,
		false,
		DermaCTLevels, 1, 5
	);

	static RoomDefinition CTDefinition = new RoomDefinition(
		"ROOM_DEF_CTSCAN_NAME",
		"ROOM_DEF_CTSCAN_SHORTNAME",
		"ROOM_DEF_CTSCAN_DESCRIPTION",
		1000000, 172800, 350, 80, 3000,
		new List<PropType>{ PropType.CTCenterProp },
		new Dictionary<int, int>{ { 32, 1 } } ,
		true,
		true,
		DermaCTLevels, 1, 7
	);

	static RoomDefinition LaserDefinition = new RoomDefinition(
		"ROOM_DEF_LASER_NAME",
		"ROOM_DEF_LASER_SHORTNAME",
		"ROOM_DEF_LASER_DESCRIPTION",
		2000000, 259200, 500, 90, 5000,
		new List<PropType>{ PropType.LaserCenterProp },
		new Dictionary<int, int>{ { 35, 1 } } ,
		true,
		false,
		LaserLevels, 1, 7
	);


	/// <summary>
	/// Toilet has treatment cost 0 and no doctor, yet shares GpPharmaLevels, so GetRoomMaxLevel
	/// reports 4 for it even though it is in UnupgradeableRooms.
	/// </summary>
	static RoomDefinition ToiletDefinition = new RoomDefinition(
		"ROOM_DEF_TOILET_NAME",
		"ROOM_DEF_TOILET_SHORTNAME",
		"ROOM_DEF_TOILET_DESCRIPTION",
		1500, 180, 0, 15, 100,
		new List<PropType> { PropType.ToiletCenterProp },
		new Dictionary<int, int>{ { 3, 1 }, { 8, 2 }, { 12, 3 }, { 17, 4 }, { 21, 5 }, { 31, 6 }, { 36, 7 } } ,
		false,
		false,
		GpPharmaLevels, 1, 3
	);

	/// <summary>
	/// AllowedPeople is 0 here; its map already grants 2 closets at level 0.
	/// </summary>
	static RoomDefinition HandymanClosetDefinition = new RoomDefinition(
		"ROOM_DEF_HANDYCLOSET_NAME",
		"ROOM_DEF_HANDYCLOSET_SHORTNAME",
		"ROOM_DEF_HANDYCLOSET_DESCRIPTION",
		800, 120, 0, 0, 100,
		new List<PropType> { PropType.HandyCenterProp },
		new Dictionary<int, int>{ { 0, 2 }, { 5, 3 }, { 9, 4 }, { 11, 5 }, { 14, 6 }, { 16, 7 }, { 20, 8 }, { 22, 9 }, { 34, 10 }, { 38, 11 } } ,
		false,
		false,
		HandymanClosetLevelHolders, 0, 3
	);

	/// <summary>
	/// Rest time comes from HossimSettings.StaffRoomRestTime, read once when this static field is
	/// initialized; later changes to that setting are not picked up.
	/// </summary>
	static RoomDefinition StaffRoomDefinition = new RoomDefinition(
		"ROOM_DEF_STAFFROOM_NAME",
		"ROOM_DEF_STAFFROOM_SHORTNAME",
		"ROOM_DEF_STAFFROOM_DESCRIPTION",
		3000, 450, 0, HossimSettings.StaffRoomRestTime, 100,
		new List<PropType> { PropType.StaffRoomCenterProp },
		new Dictionary<int, int>{ { 3, 1 }, { 10, 2 } } ,
		false,
		false,
		GpPharmaLevels, 2, 5
	);

	static RoomDefinition CafeDefinition = new RoomDefinition(
		"ROOM_DEF_CAFE_NAME",
		"ROOM_DEF_CAFE_SHORTNAME",
		"ROOM_DEF_CAFE_DESCRIPTION",
		10000, 5400, 10, 20, 100,
		new List<PropType> { PropType.CafeCenterProp },
		new Dictionary<int, int>{ { 10, 1 }, { 17, 2 } },
		false,
		false,
		GpPharmaLevels, 2, 7
	);

	/// <summary>
	/// Construction time 0 and an empty level list; the map starts at 2 allowed at level 0.
	/// </summary>
	static RoomDefinition ReceptionDefinition = new RoomDefinition(
		"ROOM_DEF_RECEPTION_NAME",
		"ROOM_DEF_RECEPTION_SHORTNAME",
		"ROOM_DEF_RECEPTION_DESCRIPTION",
		500, 0, 0, 10, 100,
		new List<PropType> { PropType.LobbyDesk },
		new Dictionary<int, int>{ { 0, 2 }, { 4, 3 }, { 8, 4 } } ,
		true,
		true,
		new List<RoomLevelDefinition>(),
		1, 3
	);

	/// <summary>
	/// Null means not yet built; GetRoomDefinition, GetAllowedRoomsForType,
	/// GetRoomsWhichUnlockAtLevel and GetRoomUnlockLevel each build it on first use.
	/// </summary>
	static Dictionary<RoomType, RoomDefinition> RoomDefinitions = null;
	/// <summary>
	/// Maps each room type to its definition with RoomTypeComparer; Dictionary.Add throws on a
	/// repeated key, so registering a type twice fails the first lookup. A type left out here makes
	/// every getter return its fallback for it.
	/// </summary>
	private static void InitRoomInventory()
	{
		RoomDefinitions = new Dictionary<RoomType, RoomDefinition>(new RoomTypeComparer());
		RoomDefinitions.Add(RoomType.GP, GPDefinition);
		RoomDefinitions.Add(RoomType.ORL, ORLDefinition);
		RoomDefinitions.Add(RoomType.MRI, MRIDefinition);
		RoomDefinitions.Add(RoomType.Pharmacy, PharmacyDefinition);
		RoomDefinitions.Add(RoomType.Lab, LabDefinition);
		RoomDefinitions.Add(RoomType.Pulmo, PulmoDefinition);
		RoomDefinitions.Add(RoomType.XRay, XRayDefinition);
		RoomDefinitions.Add(RoomType.Toilet, ToiletDefinition);
		RoomDefinitions.Add(RoomType.HandymanCloset, HandymanClosetDefinition);
		RoomDefinitions.Add(RoomType.Cafe, CafeDefinition);
		RoomDefinitions.Add(RoomType.StaffRoom, StaffRoomDefinition);
		RoomDefinitions.Add(RoomType.OperatingRoom, OperatingRoomDefinition);
		RoomDefinitions.Add(RoomType.TreatmentRoom, TreatmentRoomDefinition);
		RoomDefinitions.Add(RoomType.Cardiologist, CardiologistDefinition);
		RoomDefinitions.Add(RoomType.Ward, WardDefinition);
		RoomDefinitions.Add(RoomType.Psychologist, PsychiatristDefinition);
		RoomDefinitions.Add(RoomType.Gastro, GastroDefinition);
		RoomDefinitions.Add(RoomType.Reception, ReceptionDefinition);
		RoomDefinitions.Add(RoomType.Laser, LaserDefinition);
		RoomDefinitions.Add(RoomType.CT, CTDefinition);
		RoomDefinitions.Add(RoomType.Ophtamology, OphtamologyDefinition);
		RoomDefinitions.Add(RoomType.Dermatology, DermatologyDefinition);
		RoomDefinitions.Add(RoomType.Ultrasound, UltrasoundDefinition);
	}

	/// <summary>
	/// The map is sparse: a key's count holds from that level until the next key, so the loop walks
	/// down from playerLevel to the nearest key at or below it.
	/// </summary>
	public static int GetAllowedRoomsForType(RoomType roomType, int playerLevel)
	{
        if (RoomDefinitions == null)
        {
            InitRoomInventory();
        }
		// Example for GP with map {0:1, 3:2, 9:3}: level 5 checks 5 and 4, finds 3 and returns 2;
		// level 12 returns 3.
		int possiblePlayerLevel = playerLevel;
		Dictionary<int, int> allowedRoomUnlocksPerLevels = GetRoomAllowedCountsPerLevel(roomType);
		if(allowedRoomUnlocksPerLevels == null)
			return 0;
		// A negative playerLevel skips the loop and returns 0; so does a level below the type's
		// first key, such as Lab at level 1.
		for(; possiblePlayerLevel >= 0; possiblePlayerLevel--)
		{
			if(allowedRoomUnlocksPerLevels.ContainsKey(possiblePlayerLevel))
			{
				return allowedRoomUnlocksPerLevels[possiblePlayerLevel];
			}
		}
		return 0;
	}

	/// <summary>
	/// Returns the types whose allowed count appears or grows at exactly this level; types with no
	/// definition or an empty map are skipped.
	/// </summary>
	public static List<RoomType> GetRoomsWhichUnlockAtLevel(int playerLevel)
	{
        if (RoomDefinitions == null)
        {
            InitRoomInventory();
        }
		// Level 0 and below give null rather than an empty list, so callers must check for null;
		// this also leaves out rooms available from level 0 such as GP.
		if (playerLevel <= 0)
		{
			return null;
		}
		// First find all roomtypes which might be unlocked this level
		List<RoomType> possibleRoomTypes = new List<RoomType>();
		// Every value of RoomType is checked, not only the registered ones, so types outside the
		// dictionary take the null branch and are skipped.
		RoomType[] roomTypes = EnumUtil.GetValues<RoomType>();
		foreach (RoomType roomType in roomTypes)
		{
			Dictionary<int, int> allowedRoomUnlocksPerLevels = GetRoomAllowedCountsPerLevel(roomType);
			if (allowedRoomUnlocksPerLevels == null || allowedRoomUnlocksPerLevels.Count == 0)
			{
				continue;
			}
			// true if this level is allowing a room to unlock.
			bool unlocksNewRoomAtThisLevel = allowedRoomUnlocksPerLevels.ContainsKey(playerLevel) &&
				// If the previous level has no entry
				(!allowedRoomUnlocksPerLevels.ContainsKey(playerLevel - 1)
				// The room isn't just for this level and allows for more unlocks
					|| allowedRoomUnlocksPerLevels[playerLevel] > allowedRoomUnlocksPerLevels[playerLevel - 1]);
			// Example at level 3: GP has key 3 and no key 2, so it is added; Toilet and StaffRoom
			// also start at 3 and are added. When the previous level is also a key, the type is
			// added only if the count rose.
			if (unlocksNewRoomAtThisLevel)
			{
				possibleRoomTypes.Add(roomType);
			}
		}
		return possibleRoomTypes;
	}

	/// <summary>
	/// Returns the lowest level with a positive count. Example: Lab gives 2, Laser gives 35; GP
	/// gives 0, the same as a type with no definition, so the two cases cannot be told apart.
	/// </summary>
	public static int GetRoomUnlockLevel(RoomType roomType)
	{
        if (RoomDefinitions == null)
        {
            InitRoomInventory();
        }
		Dictionary<int, int> allowedRoomUnlocksPerLevels = GetRoomAllowedCountsPerLevel(roomType);
		if (allowedRoomUnlocksPerLevels == null)
			return 0;
		int playerLevel = HossimSettings.PlayerLevels.Length;
		// The bound is inclusive of HossimSettings.PlayerLevels.Length; a first key above that
		// bound is not found and the method falls through to 0.
		for(int i = 0; i <= playerLevel; i ++)
		{
			if(allowedRoomUnlocksPerLevels.ContainsKey(i) && allowedRoomUnlocksPerLevels[i] > 0)
			{
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// Returns the definition's own list object, so callers that edit it change the shared
	/// definition.
	/// </summary>
	public static List<PropType> GetRoomProps(RoomType roomType)
	{
		RoomDefinition definition = GetRoomDefinition(roomType);
		if (definition == null)
		{
			return null;
		}
		return definition.Props;
	}

	// GETTERS

	public static string GetRoomName(RoomType roomType)
	{
		// Unknown types give an empty string without calling LocalizationManager; the same pattern
		// holds for the short name and description below.
		RoomDefinition definition = GetRoomDefinition(roomType);
		if (definition == null)
		{
			return string.Empty;
		}
		return LocalizationManager.GetText(definition.Name);
	}

	public static string GetRoomShortName(RoomType roomType)
	{
		RoomDefinition definition = GetRoomDefinition(roomType);
		if (definition == null)
		{
			return string.Empty;
		}
		return LocalizationManager.GetText(definition.ShortName);
	}

	public static string GetRoomDescription(RoomType roomType)
	{
		RoomDefinition definition = GetRoomDefinition(roomType);
		if (definition == null)
		{
			return string.Empty;
		}
		return LocalizationManager.GetText(definition.Description);
	}

	/// <summary>
	/// Unlike the other getters this does not consult the definitions; any type except None is
	/// passed to ResourcesManager.Instance.
	/// </summary>
	public static Sprite GetRoomIcon(RoomType roomType)
	{
		if (roomType == RoomType.None)
		{
			return null;
		}
		Sprite icon = ResourcesManager.Instance.GetRoomIcon(roomType);
		return icon;
	}

	public static int GetRoomPrice(RoomType roomType)
	{
		RoomDefinition definition = GetRoomDefinition(roomType);
		if (definition == null)
		{
			return 0;
		}
		return definition.Price;
	}

	/// <summary>
	/// The fallback of 5 matches the constructor default, so unknown types are sized like most
	/// rooms.
	/// </summary>
	public static int GetRoomSize(RoomType roomType)
	{
		RoomDefinition definition = GetRoomDefinition(roomType);
		if (definition == null)
		{
			return 5;
		}
		return definition.Size;
	}

	public static int GetRoomInitialConstructionTime(RoomType roomType)
	{
		RoomDefinition definition = GetRoomDefinition(roomType);
		if (definition == null)
		{
			return 0;
		}
		return definition.InitialConstructionTime;
	}

	public static int GetRoomTreatmentCost(RoomType roomType)
	{
		RoomDefinition definition = GetRoomDefinition(roomType);
		if (definition == null)
		{
			return 0;
		}
		return definition.TreatmentCost;
	}

	public static int GetRoomMaxStoredMoney(RoomType roomType)
	{
		RoomDefinition definition = GetRoomDefinition(roomType);
		if (definition == null)
		{
			return 0;
		}
		return definition.MaxStoredMoney;
	}

	public static int GetRoomTreatmentSpeed(RoomType roomType)
	{
		RoomDefinition definition = GetRoomDefinition(roomType);
		if (definition == null)
		{
			return 0;
		}
		return definition.TreatmentTimeInSeconds;
	}

	public static int GetRoomAllowedPeople(RoomType roomType)
	{
		RoomDefinition definition = GetRoomDefinition(roomType);
		if (definition == null)
		{
			return 0;
		}
		return definition.AllowedPeople;
	}


	

	/// <summary>
	/// False both for rooms that need no doctor and for types with no definition.
	/// </summary>
	public static bool GetDoesRoomRequireDoctor(RoomType roomType)
	{
		RoomDefinition definition = GetRoomDefinition(roomType);
		return definition != null && definition.RequiresDoctor;
	}

	/// <summary>
	/// DoctorIsNurse is set for Pharmacy, TreatmentRoom, Ward, Ultrasound, CT and Reception.
	/// </summary>
	public static bool GetIsRoomDoctorNurse(RoomType roomType)
	{
		RoomDefinition definition = GetRoomDefinition(roomType);
		return definition != null && definition.DoctorIsNurse;
	}

	public static List<RoomLevelDefinition> GetRoomLevels(RoomType roomType)
	{
		RoomDefinition definition = GetRoomDefinition(roomType);
		if(definition == null)
		{
			return null;
		}
		return definition.RoomLevels;
	}

	/// <summary>
	/// level is the room's current level used as an index: level 0 returns the first entry, and
	/// level 4 on a four-entry list returns null, meaning fully upgraded.
	/// </summary>
	public static RoomLevelDefinition GetNextRoomLevel(RoomType roomType, int level)
	{
		List<RoomLevelDefinition> levels = GetRoomLevels(roomType);

		// Also null for empty lists (HandymanCloset, Reception) and for types without a
		// definition; a negative level is not checked here.
		if (levels == null || levels.Count == 0 || level >= levels.Count)
		{
			return null;
		}
		return levels[level];
	}

	/// <summary>
	/// Count of upgrade entries, 4 for most rooms and 0 for HandymanCloset and Reception.
	/// </summary>
	public static int GetRoomMaxLevel(RoomType roomType)
	{
		List<RoomLevelDefinition> levels = GetRoomLevels(roomType);
		if(levels == null)
		{
			return 0;
		}
		return levels.Count;
	}

	/// <summary>
	/// Returns the stored map itself, shared with the definition, not a copy.
	/// </summary>
	public static Dictionary<int, int> GetRoomAllowedCountsPerLevel(RoomType roomType)
	{
		RoomDefinition definition = GetRoomDefinition(roomType);
		if(definition == null)
		{
			return null;
		}
		return definition.AllowedRoomsPerLevel;
	}

	/// <summary>
	/// Exact-key lookup, unlike GetAllowedRoomsForType: for GP, level 5 gives 0 here but 2 there,
	/// because only levels 0, 3 and 9 are keys.
	/// </summary>
	public static int AllowedRoomsForLevel(RoomType roomType, int playerLevel)
	{
		RoomDefinition definition = GetRoomDefinition(roomType);
		if(definition == null)
		{
			return 0;
		}
		int allowedRoomsForLevel;
		if(definition.AllowedRoomsPerLevel.TryGetValue(playerLevel, out allowedRoomsForLevel))
		{
			return allowedRoomsForLevel;
		}
		return 0;
	}

	/// <summary>
	/// Central lookup used by every per-type getter; builds the dictionary on first call and
	/// returns null for unregistered types such as None.
	/// </summary>
	public static RoomDefinition GetRoomDefinition(RoomType roomType)
	{
        if (RoomDefinitions == null)
        {
            InitRoomInventory();
        }
		if(RoomDefinitions.ContainsKey(roomType))
		{
			return RoomDefinitions[roomType];
		}
		return null;
	}

	/// <summary>
	/// The set checks below depend only on the static sets, not on the dictionary, so they work
	/// before any definition lookup.
	/// </summary>
	public static bool IsRoomTreatmentRoom(RoomType roomType)
	{
		return TreatmentRooms.Contains(roomType);
	}

	public static bool IsRoomDiagnosisRoom(RoomType roomType)
	{
		return DiagnosisRooms.Contains(roomType);
	}

	public static bool IsRoomUtilityRoom(RoomType roomType)
	{
		return UtilityRooms.Contains(roomType);
	}

	public static bool IsRoomPatientNeedsRelated(RoomType roomType)
	{
		return PatientNeedsRooms.Contains(roomType);
	}

	/// <summary>
	/// Membership here does not empty a type's level list; Toilet, Cafe and StaffRoom still have
	/// four levels through GpPharmaLevels.
	/// </summary>
	public static bool IsRoomUnupgradeable(RoomType roomType)
	{
		return UnupgradeableRooms.Contains(roomType);
	}

	/// <summary>
	/// Direct enum comparison, with no set or definition lookup.
	/// </summary>
	public static bool IsRoomReception(RoomType roomType)
	{
		return roomType == RoomType.Reception;
	}

}
