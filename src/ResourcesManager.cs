/*
 * Loads the game's art and prefabs through Unity's Resources folder and hands them out from a
 * single lazily created instance. The first access to Instance builds the object and runs
 * LoadAssets, which fills most fields at once: grid and people assets, UI prefabs, icons from a
 * shared atlas, room icons, layouts, particles and paint. Premium package icons, beauty icons,
 * league medals, tutorial panels and icons, and event splash images are instead loaded on the
 * first call to their getter. Patient subclass and illness assets are loaded one key at a time, on
 * a cache miss. Most getters check a cache, load on a miss where they can, and return null (often
 * logging an error) when the asset is still absent. Index-based getters clamp or wrap the index so
 * out-of-range values still land on an existing entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using WorldUI;

public class ResourcesManager
{
    /// <summary>
    /// Backing field for Instance; it stays null until the first access and is not reset by Clear.
    /// </summary>
    private static ResourcesManager instance = null;

    public GameObject BlockObjectPrefab;
    
    /// <summary>
    /// Per-subclass caches filled by LoadPatientSubclassResources; a failed load stores null, so
    /// the key exists and later lookups return null without reloading.
    /// </summary>
    private Dictionary<PatientSubClass, Material> patientMaterials;
    private Dictionary<PatientSubClass, Sprite> patientPortraits;
    /// <summary>
    /// Per-illness caches; materials are filled one illness at a time by LoadIllnessMaterial, while
    /// portraits for every illness are filled together by LoadPatientPortraits.
    /// </summary>
    private Dictionary<IllnessType, Material> patientMaterialsByIllness;
    private Dictionary<IllnessType, Sprite> patientPortraitsByIllness;
    /// <summary>
    /// Staff assets keyed by person type; only Doctor, Nurse and Handyman are filled, and female
    /// doctors read the Nurse entries.
    /// </summary>
    private Dictionary<PersonType, Material[]> staffMaterials;
    private Dictionary<PersonType, Sprite[]> staffPortraits;

    /// <summary>
    /// Filled together by LoadRoomIcons: sprites whose name matches a room key go to RoomIcons, and
    /// every other sprite in the same atlases goes to PropIcons under its own name.
    /// </summary>
    public Dictionary<RoomType,Sprite> RoomIcons;
    public Dictionary<string,Sprite> PropIcons;
    
    /// <summary>
    /// Stays null until the first package icon getter runs outside a hospital load or save.
    /// </summary>
    public Dictionary<CoinPackageType,Sprite> coinPackageIcons;
    public Dictionary<DiamondPackageType, Sprite> diamondPackageIcons;

    public Dictionary<WarehouseItemType, Sprite> WarehouseItemIcons;
    public Dictionary<string,Sprite> BeautyLevelIcons;

    public Dictionary<OuterWallPaintType, Material> OuterWallPaintMaterials;
    public Dictionary<InnerWallPaintType, Material> InnerWallPaintMaterials;
    public Dictionary<FloorPaintType, Material> FloorPaintMaterials;
    
    public Dictionary<OuterWallPaintType, Sprite> OuterWallPaintSprites;
    public Dictionary<InnerWallPaintType, Sprite> InnerWallPaintSprites;
    public Dictionary<FloorPaintType, Sprite> FloorPaintSprites;
    
    /// <summary>
    /// Each art type maps to a list of alternative images; GetCityEventSplashImage wraps its index
    /// over the list length.
    /// </summary>
    public Dictionary<CityEventArtType, List<Sprite>> CityEventSplashImages;

    /// <summary>
    /// Stored in the reverse of the order Resources.LoadAll returned them; GetLeagueMedal clamps
    /// into this list.
    /// </summary>
    public List<Sprite> LeagueMedals;
    /// <summary>
    /// Keyed by load order: the first prefab found is stored under enum value 1, the second under
    /// value 2, and so on.
    /// </summary>
    public Dictionary<DetailedTutorialType, GameObject> DetailedTutorialPanels;
    /// <summary>
    /// Entry i holds the icon for tutorial enum value i + 1, so value 0 has no icon of its own.
    /// </summary>
    public List<Sprite> DetailedTutorialIcons;

    public GridCellFilth CellFilthPrefab;
    /// <summary>
    /// Holds every sprite of the dirt atlas; GetCellFilthSprite clamps negatives to 0 and wraps
    /// large indices over its length.
    /// </summary>
    private Sprite[] cellFilthSprites;

    public Material ValidPlacementMaterial;
    public Material InvalidPlacementMaterial;
    public Material InfoPlacementMaterial;

    public Sprite CheckmarkSprite;
    public Sprite ExclamationMarkSprite;
    public Sprite RedXMarkSprite;
    public Sprite CoinSprite;
    public Sprite DiamondSprite;
    public Sprite TimerSprite;
    public Sprite MagnifyingGlassSprite;
    public Sprite CoffeeCupSprite;
    public Sprite ToolsSprite;
    public Sprite CapsuleSprite;
    public Sprite ReceptionClipboardSprite;
    public Sprite ToiletPaperSprite;
    public Sprite BinEmptyingSprite;

    public Sprite CommonBoxSprite, UncommonBoxSprite, RareBoxSprite;

    public Sprite DrinksMachineSprite, SnacksMachineSprite, CoffeeMachineSprite, CafeSprite;
    public Sprite BenchSprite, ToiletSprite, PlantSprite, LongQueueSprite, DirtSprite;
    public Sprite HappyFaceSprite, SadFaceSprite;
    public Sprite CafeNeedSprite, DrinksNeedSprite, SeatingNeedSprite, ToiletNeedSprite,AestheticsNeedSprite;
    public Sprite ExpStarSprite,HeartSprite, RedCrossSprite,ThoughtBlueBgSprite, ThoughtRedBgSprite;

    public Sprite PatientHappySprite, PatientAngrySprite, PatientSadAngrySprite, PatientDyingSprite;
    
    public Sprite StaminaIcon, CharismaIcon, SkillIcon;

    public GameObject ManualCureDecisionButtonPrefab;

    public Dictionary<SpecialSymptomGroup,Sprite[]> SpecialSymptomIcons;
    
    public ThoughtBubble ThoughtBubblePrefab;

    public GameObject PatientNeedCard;
    public GameObject SimpleDisplayCardPrefab;
    public GameObject StaffSelectionItemPrefab;
    public GameObject SpecialPatientListItemPrefab;
    public GameObject BlockedPatientListItemPrefab;
    public GameObject PatientThoughtListItemPrefab;
    public GameObject HospitalAlertListItemPrefab;
    public GameObject StaffListItemPrefab;
    public GameObject HiringListItemPrefab;
    public GameObject PatientLibraryListItemPrefab;
    
    public GameObject ProducableWhItemPrefab;
    public GameObject StoredWhItemPrefab;
    public GameObject OverflowWhItemPrefab;
    public GameObject DiscoveredRecipeWhItemPrefab;
    public GameObject WarehouseProductionSlotPrefab;
    
    public GameObject ResearchChoiceItemPrefab;
    public GameObject StreakRewardCardPrefab;
    
    public GameObject HorizontalMovementBarPrefab;
    public GameObject FingerHeldBarPrefab;

    public RewardClaimParticle ClaimParticlePrefab;
    public WorldParticleText WorldTextUpParticlePrefab;

    public Dictionary<WorldVFXType, WorldParticle> WorldVFXPrefabs;
    public Material GrayscaleMat;
    public TextAsset StartingLayoutAsset;
    public TextAsset FullLayoutAsset;
    
    /// <summary>
    /// Lazy access point: the first read constructs the manager and runs LoadAssets before
    /// returning it. Later reads return the same object. Nothing here guards against concurrent
    /// first access.
    /// </summary>
    public static ResourcesManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ResourcesManager();
                instance.LoadAssets();
            }

            return instance;
        }
    }

    /// <summary>
    /// Only clears the pooled resource manager; the singleton, its dictionaries and the loaded
    /// asset fields all remain as they are.
    /// </summary>
    public void Clear()
    {
        PooledResourceManager.Instance.Clear();
    }

    /// <summary>
    /// Cache first, then a single load attempt for this subclass, then a second lookup. Because
    /// LoadPatientSubclassResources stores null on a failed load, a missing portrait is looked up
    /// only once. PatientSubClass.None and subclasses with no folder name store nothing, so every
    /// call for them repeats the (quick) load attempt and returns null.
    /// </summary>
    public Sprite GetSubclassPortrait(PatientSubClass subclass)
    {
        if (patientPortraits.ContainsKey(subclass))
        {
            return patientPortraits[subclass];
        }
        LoadPatientSubclassResources(subclass);

        if (patientPortraits.ContainsKey(subclass))
        {
            return patientPortraits[subclass];
        }

        return null;
    }
    
    /// <summary>
    /// Same cache-then-load pattern as GetSubclassPortrait, sharing its loader, so one miss fills
    /// both the material and the portrait caches.
    /// </summary>
    public Material GetSubclassMaterial(PatientSubClass subclass)
    {
        if (patientMaterials.ContainsKey(subclass))
        {
            return patientMaterials[subclass];
        }
        LoadPatientSubclassResources(subclass);
        
        if (patientMaterials.ContainsKey(subclass))
        {
            return patientMaterials[subclass];
        }

        return null;
    }
    
    /// <summary>
    /// Female doctors are redirected to the Nurse assets, so both request types return the same
    /// cached array. The array itself is returned, not a copy, so changes by the caller affect
    /// later callers.
    /// </summary>
    public Material[] GetStaffMaterials(PersonType personType, PersonGender gender)
    {
        if (gender == PersonGender.Female && personType == PersonType.Doctor)
        {
            personType = PersonType.Nurse;
        }

        if (staffMaterials.ContainsKey(personType))
        {
            return staffMaterials[personType];
        }
        
        Debug.LogError($"No materials loaded for person type {personType}");
        return null;
    }
    
    /// <summary>
    /// Applies the female-doctor to Nurse redirect, then clamps the index into the portrait list.
    /// For example, Doctor has 12 named portraits, so index 15 becomes 11 and index -2 becomes 0.
    /// Entries can be null if the atlas lacked a listed name.
    /// </summary>
    public Sprite GetStaffPortrait(PersonType personType, PersonGender gender, int portraitIndex)
    {
        if (gender == PersonGender.Female && personType == PersonType.Doctor)
        {
            personType = PersonType.Nurse;
        }
        
        if (staffPortraits.ContainsKey(personType))
        {
            Sprite[] availablePortraits = staffPortraits[personType];
            portraitIndex = Mathf.Clamp(portraitIndex, 0, availablePortraits.Length - 1);
            
            return availablePortraits[portraitIndex];
        }
        
        Debug.LogError($"No portrait loaded for person type {personType}");
        return null;
    }

    /// <summary>
    /// Triggers the package loader only while the dictionary is null. During a hospital load or
    /// save the loader returns without creating it, so this returns null and the next call tries
    /// again. Only CoinSmall and CoinMedium have entries; other coin types return null.
    /// </summary>
    public Sprite GetCoinPackageIcon(CoinPackageType packageType)
    {
        if (coinPackageIcons == null)
        {
            LoadPremiumPackageIcons();
        }

        if (coinPackageIcons != null && coinPackageIcons.ContainsKey(packageType))
        {
            return coinPackageIcons[packageType];
        }
        
        return null;
    }

    /// <summary>
    /// Shares LoadPremiumPackageIcons with the coin getter, so whichever is called first fills both
    /// dictionaries.
    /// </summary>
    public Sprite GetDiamondPackageIcon(DiamondPackageType packageType)
    {
        if (diamondPackageIcons == null)
        {
            LoadPremiumPackageIcons();
        }

        if (diamondPackageIcons != null && diamondPackageIcons.ContainsKey(packageType))
        {
            return diamondPackageIcons[packageType];
        }
        
        return null;
    }

    /// <summary>
    /// Wraps the index over the group's icon count. For example, Head has five icons, so index 7
    /// gives 7 % 5 = 2. A group whose name list failed the count check in LoadSpecialSymptomFolder
    /// has no key and yields null.
    /// </summary>
    public Sprite GetSpecialSymptomGroupSprite(SpecialSymptomGroup group, int index)
    {
        if (SpecialSymptomIcons.ContainsKey(group))
        {
            int count = SpecialSymptomIcons[group].Length;
            return SpecialSymptomIcons[group][index % count];
        }
        
        return null;
    }

    /// <summary>
    /// Returns null when the dirt atlas gave no sprites. Otherwise negatives go to 0 and large
    /// values wrap: with 10 sprites, index 13 gives 3 and index -4 gives 0.
    /// </summary>
    public Sprite GetCellFilthSprite(int index)
    {
        if (cellFilthSprites == null || cellFilthSprites.Length == 0)
        {
            return null;
        }
        if (index < 0)
        {
            index = 0;
        }

        if (index >= cellFilthSprites.Length)
        {
            index = index % cellFilthSprites.Length;
        }

        return cellFilthSprites[index];
    }
    
    /// <summary>
    /// No lazy load here; RoomIcons must already have been filled by LoadAssets through
    /// LoadRoomIcons.
    /// </summary>
    public Sprite GetRoomIcon(RoomType roomType)
    {
        if (RoomIcons.ContainsKey(roomType))
        {
            return RoomIcons[roomType];
        }
        
        Debug.LogError("No icon loaded for room type" + roomType);
        return null;
    }
    
    /// <summary>
    /// Null names return null up front because Dictionary.ContainsKey throws on a null key.
    /// </summary>
    public Sprite GetPropIcon(string iconName)
    {
        if (iconName == null)
        {
            return null;
        }
        if (PropIcons.ContainsKey(iconName))
        {
            return PropIcons[iconName];
        }

        return null;
    }
    
    /// <summary>
    /// Loads the beauty icons on first use. The load runs before the null-name check, so even a
    /// null request fills the cache. Keys are the icon names from AestheticsDefinition, not level
    /// numbers.
    /// </summary>
    public Sprite GetBeautyLevelIcon(string iconName)
    {
        if (BeautyLevelIcons == null)
        {
            LoadBeautyIcons();
        }
        
        if (iconName == null)
        {
            return null;
        }
        if (BeautyLevelIcons.ContainsKey(iconName))
        {
            return BeautyLevelIcons[iconName];
        }

        return null;
    }

    /// <summary>
    /// Loads medals on first use, then clamps the id into the list. For example, with five medals
    /// id 7 gives 4 and id -1 gives 0. Because the list is reversed at load, id 0 is the last
    /// sprite that LoadAll returned.
    /// </summary>
    public Sprite GetLeagueMedal(int leagueId)
    {
        if (LeagueMedals == null)
        {
            LoadLeagueMedals();
        }

        leagueId = Mathf.Clamp(leagueId, 0, LeagueMedals.Count - 1);
        return LeagueMedals[leagueId];
    }

    /// <summary>
    /// Panels are keyed by the order in which LoadAll returned them, so a type maps to whichever
    /// prefab came at position value - 1.
    /// </summary>
    public GameObject GetDetailedTutorialPanel(DetailedTutorialType tutType)
    {
        if (DetailedTutorialPanels == null)
        {
            LoadDetailedTutorialPanels();
        }

        if (DetailedTutorialPanels.ContainsKey(tutType))
        {
            return DetailedTutorialPanels[tutType];
        }

        return null;
    }

    /// <summary>
    /// Subtracts one because icon list entry i was loaded for tutorial value i + 1. For example,
    /// value 3 gives index 2, which was loaded as "inbox_tut_icon_003". Value 0 gives -1, which the
    /// clamp turns into 0.
    /// </summary>
    public Sprite GetDetailedTutorialIcon(DetailedTutorialType tutType)
    {
        int iconIndex = ((int) tutType)-1;
        
        if (DetailedTutorialIcons == null)
        {
            LoadDetailedTutorialIcons();
        }

        iconIndex = Mathf.Clamp(iconIndex, 0, DetailedTutorialIcons.Count-1);

        return DetailedTutorialIcons[iconIndex];
    }
    
    /// <summary>
    /// A miss reloads the whole patient portrait atlas and walks every illness, not just the one
    /// requested. Illnesses whose sprite is missing are never stored, so each request for them
    /// repeats that full pass.
    /// </summary>
    public Sprite GetIllnessPortrait(IllnessType illness)
    {
        if (patientPortraitsByIllness.ContainsKey(illness))
        {
            return patientPortraitsByIllness[illness];
        }
        LoadPatientPortraits();

        if (patientPortraitsByIllness.ContainsKey(illness))
        {
            return patientPortraitsByIllness[illness];
        }

        return null;
    }
    
    /// <summary>
    /// LoadIllnessMaterial stores null for a missing material, so the second lookup finds the key
    /// and later calls skip the load. None and special illnesses are never stored, so they return
    /// null after an early exit each time.
    /// </summary>
    public Material GetIllnessMaterial(IllnessType illness)
    {
        if (patientMaterialsByIllness.ContainsKey(illness))
        {
            return patientMaterialsByIllness[illness];
        }

        LoadIllnessMaterial(illness);

        if (patientMaterialsByIllness.ContainsKey(illness))
        {
            return patientMaterialsByIllness[illness];
        }

        return null;
    }

    /// <summary>
    /// Each of the three material overloads rebuilds all six paint dictionaries when its own
    /// dictionary is null, replacing any that were already there.
    /// </summary>
    public Material GetPaintMaterial(OuterWallPaintType paintType)
    {
        if (OuterWallPaintMaterials == null)
        {
            LoadPaintResources();
        }

        if (OuterWallPaintMaterials.ContainsKey(paintType))
        {
            return OuterWallPaintMaterials[paintType];
        }
        
        Debug.LogError($"No material loaded for paint type {paintType}");
        return null;
    }
    
    public Material GetPaintMaterial(InnerWallPaintType paintType)
    {
        if (InnerWallPaintMaterials == null)
        {
            LoadPaintResources();
        }

        if (InnerWallPaintMaterials.ContainsKey(paintType))
        {
            return InnerWallPaintMaterials[paintType];
        }
        
        Debug.LogError($"No material loaded for paint type {paintType}");
        return null;
    }
    
    public Material GetPaintMaterial(FloorPaintType paintType)
    {
        if (FloorPaintMaterials == null)
        {
            LoadPaintResources();
        }

        if (FloorPaintMaterials.ContainsKey(paintType))
        {
            return FloorPaintMaterials[paintType];
        }
        
        Debug.LogError($"No material loaded for paint type {paintType}");
        return null;
    }

    /// <summary>
    /// Unlike the material getters, the sprite getters do not load on demand. They rely on
    /// LoadPaintResources having already run, through LoadAssets or a material getter.
    /// </summary>
    public Sprite GetPaintSprite(FloorPaintType paintType)
    {
        if (FloorPaintSprites.ContainsKey(paintType))
        {
            return FloorPaintSprites[paintType];
        }
        
        Debug.LogError($"No sprite loaded for paint type {paintType}");
        return null;
    }
    
    public Sprite GetPaintSprite(InnerWallPaintType paintType)
    {
        if (InnerWallPaintSprites.ContainsKey(paintType))
        {
            return InnerWallPaintSprites[paintType];
        }
        
        Debug.LogError($"No sprite loaded for paint type {paintType}");
        return null;
    }
    
    public Sprite GetPaintSprite(OuterWallPaintType paintType)
    {
        if (OuterWallPaintSprites.ContainsKey(paintType))
        {
            return OuterWallPaintSprites[paintType];
        }
        
        Debug.LogError($"No sprite loaded for paint type {paintType}");
        return null;
    }

    /// <summary>
    /// Loads every art type on first use. An empty list yields null, and an index at or past the
    /// end wraps: Accident has eight images, so index 10 gives 2.
    /// </summary>
    public Sprite GetCityEventSplashImage(CityEventArtType artType, int index)
    {
        if (CityEventSplashImages == null)
        {
            LoadEventSplashImages();
        }

        if (!CityEventSplashImages.ContainsKey(artType))
        {
            return null;
        }

        List<Sprite> images = CityEventSplashImages[artType];
        if (images.IsEmpty())
        {
            return null;
        }

        if (index >= images.Count)
        {
            index = index % images.Count;
        }
        
        return images[index];
    }

    #region Loaders
    
    /// <summary>
    /// Builds a fixed list of atlas sprite names per art type. A sprite missing from the atlas is
    /// kept as a null entry in its list and only logged, so the list length and the wrap in
    /// GetCityEventSplashImage are unaffected.
    /// </summary>
    private void LoadEventSplashImages()
    {
        CityEventSplashImages = new Dictionary<CityEventArtType, List<Sprite>>();

        string spriteAtlasPath = "Icons/events_images";
        SpriteAtlas atlas = Resources.Load<SpriteAtlas>(spriteAtlasPath);
        CityEventSplashImages[CityEventArtType.Crowd] = new List<Sprite>()
        {
            atlas.GetSprite("soccer_match"),
            atlas.GetSprite("black_friday"),
            atlas.GetSprite("music_festival"),
            atlas.GetSprite("cake_festival")
        };
        
        CityEventSplashImages[CityEventArtType.Epidemic] = new List<Sprite>()
        {
            atlas.GetSprite("freezing_weather"),
            atlas.GetSprite("seasonal_allergies"),
            atlas.GetSprite("seasonal_epidemic")
        };
        
        CityEventSplashImages[CityEventArtType.Accident] = new List<Sprite>()
        {
            atlas.GetSprite("earthquake"),
            atlas.GetSprite("floods"),
            atlas.GetSprite("heavy_fog"),
            atlas.GetSprite("plane_crash"),
            atlas.GetSprite("ship_crash"),
            atlas.GetSprite("tornado_and_hail"),
            atlas.GetSprite("highway_accident"),
            atlas.GetSprite("toxic_waste_accident"),
        };

        // A check-only pass: it reports missing sprites by type but does not remove them.
        foreach (CityEventArtType type in CityEventSplashImages.Keys)
        {
            List<Sprite> images = CityEventSplashImages[type];
            foreach (Sprite image in CityEventSplashImages[type])
            {
                if (image == null)
                {
                    Debug.LogError($"Found null event art type for key {type}");
                }
            }
        }
    }
    
    /// <summary>
    /// Under HossimSettings.IsTesting it returns before loading anything, so every field keeps its
    /// default. The order below gives each loader its inputs before it runs: LoadPeopleResources
    /// creates the patient caches that the lazy getters fill later, the shared UI atlas is loaded
    /// once and handed to four loaders, and the pooled resource manager is initialised last, after
    /// every field here is set.
    /// </summary>
    public void LoadAssets()
    {
        if (HossimSettings.IsTesting)
        {
            return;
        }
        LoadGridPrefabs();
        LoadPeopleResources();
        LoadWorldUIPrefabs();
        LoadScreenUIPrefabs();
        
        SpriteAtlas atlas = Resources.Load<SpriteAtlas>("Icons/icons_ui");
        LoadSatisfactionIcons(atlas);
        LoadMiscIcons(atlas);
        LoadItemIcons(atlas);
        LoadSpecialSymptomIcons(atlas);
        LoadRoomIcons();
        LoadLayoutAssets();
        
        LoadParticles();
        
        LoadMaterials();
        LoadPaintResources();
        
        PooledResourceManager.Instance.InitResources();
    }

    /// <summary>
    /// The filth sprite array is sized to the atlas sprite count before GetSprites fills it, so
    /// GetCellFilthSprite can wrap over the full set.
    /// </summary>
    private void LoadGridPrefabs()
    {
        BlockObjectPrefab = Resources.Load("Prefabs/Grid/Block") as GameObject;
        CellFilthPrefab = Resources.Load<GridCellFilth>("Prefabs/Grid/CellFilth");
        
        SpriteAtlas dirtAtlas = Resources.Load<SpriteAtlas>("Icons/dirt_atlas");
        cellFilthSprites = new Sprite[dirtAtlas.spriteCount];
        dirtAtlas.GetSprites(cellFilthSprites);
    }

    /// <summary>
    /// Recreates every person cache, so calling it again drops previously loaded subclass and
    /// illness entries. Staff portraits are chosen by fixed atlas names per type. The array order
    /// is the portrait index used by GetStaffPortrait: 12 for Doctor, 10 for Nurse (including the
    /// female doctor art), and 8 for Handyman.
    /// </summary>
    private void LoadPeopleResources()
    {
        patientMaterials = new Dictionary<PatientSubClass, Material>();
        patientPortraits = new Dictionary<PatientSubClass, Sprite>();
        
        patientMaterialsByIllness = new Dictionary<IllnessType, Material>();
        patientPortraitsByIllness = new Dictionary<IllnessType, Sprite>();

        staffMaterials = new Dictionary<PersonType, Material[]>();
        staffPortraits = new Dictionary<PersonType, Sprite[]>();

        Dictionary<PersonType, string[]> staffPortraitsNames = new Dictionary<PersonType, string[]>();
        
        staffPortraitsNames[PersonType.Doctor] = new [] {
            "portrait_00",
            "portrait_01",
            "portrait_02",
            "portrait_23",
            "portrait_24",
            "portrait_25",
            "portrait_36",
            "portrait_37",
            "portrait_38",
            "portrait_40",
            "portrait_41",
            "portrait_49",
        };
        staffPortraitsNames[PersonType.Nurse] = new [] {
            "0_nurse_00",
            "0_nurse_10",
            "0_nurse_30",
            "0_nurse_40",
            "1_doctor female_02",
            "1_doctor female_03",
            "1_doctor female_10",
            "1_doctor female_11",
            "1_doctor female_20",
            "1_doctor female_21",
        };
        staffPortraitsNames[PersonType.Handyman] = new [] {
            "handy brown 0",
            "handy brown 1",
            "handy ginger 0",
            "handy ginger 1",
            "portrait_30",
            "portrait_31",
            "handy portrait_40",
            "handy portrait_41",
        };

        // One portrait atlas is shared by all three staff types; each type's sprite names pick its
        // entries from it.
        SpriteAtlas portraitAtlas = Resources.Load<SpriteAtlas>("sprite_atlases/staff_portraits");
        
        LoadStaffFolder(PersonType.Doctor, "Prefabs/People/Staff/Doctor", portraitAtlas, staffPortraitsNames[PersonType.Doctor]);
        LoadStaffFolder(PersonType.Nurse, "Prefabs/People/Staff/Nurse", portraitAtlas, staffPortraitsNames[PersonType.Nurse]);
        LoadStaffFolder(PersonType.Handyman, "Prefabs/People/Staff/Handyman", portraitAtlas, staffPortraitsNames[PersonType.Handyman]);
    }
    
    /// <summary>
    /// Builds the path from the illness folder name, for example folder "X" gives
    /// "Prefabs/People/Patients/Illnesses/X/Material". The result is stored even when it is null,
    /// which is what stops GetIllnessMaterial from retrying.
    /// </summary>
    private void LoadIllnessMaterial(IllnessType illness)
    {
        if (illness == IllnessType.None || IllnessManager.IsIllnessTypeSpecial(illness))
        {
            return;
        }

        string folderPathRoot = "Prefabs/People/Patients/Illnesses/";
        string folderPath = folderPathRoot + ResourceOptions.GetIllnessResourcesFolderName(illness);
        string materialPath = folderPath + "/Material";
        
        Material mat = Resources.Load<Material>(materialPath);

        patientMaterialsByIllness[illness] = mat;

        if (mat == null)
        {
            Debug.LogError($"Could not find mat {materialPath} for illness {illness}");
        }
    }
    
    /// <summary>
    /// Portrait sprites are named exactly like the illness resource folders, so the same name
    /// helper serves both materials and portraits. Only found sprites are stored.
    /// </summary>
    private void LoadPatientPortraits()
    {
        string portraitAtlasPath = "sprite_atlases/patient_portraits";
        SpriteAtlas atlas = Resources.Load<SpriteAtlas>(portraitAtlasPath);
        
        foreach (IllnessType illness in EnumUtil.GetValues<IllnessType>())
        {
            if (illness == IllnessType.None || IllnessManager.IsIllnessTypeSpecial(illness))
            {
                continue;
            }
            
            string folderName = ResourceOptions.GetIllnessResourcesFolderName(illness);
            Sprite sprite = atlas.GetSprite(folderName);
            if (sprite != null)
            {
                patientPortraitsByIllness[illness] = sprite;
            }
            else
            {
                Debug.LogError($"could not find art with name {folderName} for code {illness}");
            }
        }
    }
    
    /// <summary>
    /// Resolves the folder and sprite name for the subclass, then loads the material from
    /// "Prefabs/People/Patients/&lt;folder&gt;/Material" and the portrait from the shared patient
    /// atlas. Both results are stored even when null, so a failure is cached. An empty sprite name
    /// is only logged and the lookup still goes ahead with it.
    /// </summary>
    private void LoadPatientSubclassResources(PatientSubClass subclass)
    {
        if (subclass == PatientSubClass.None)
        {
            return;
        }

        string folderPathRoot = ResourceOptions.GetPatientResourcesFolderName(subclass);
        if (folderPathRoot == null || folderPathRoot.Length == 0)
        {
            Debug.LogError($"Cannot load folder for subclass : {subclass}");
            return;
        }

        string portraitName = ResourceOptions.GetPatientSpriteName(subclass);
        if (portraitName == null || portraitName.Length == 0)
        {
            Debug.LogError($"Cannot load portrait for subclass : {subclass}");
        }

        string portraitAtlasPath = "sprite_atlases/patient_portraits";
        SpriteAtlas atlas = Resources.Load<SpriteAtlas>(portraitAtlasPath);
        
        if (atlas == null)
        {
            Debug.LogError($"Cannot load sprite atlas: {portraitAtlasPath}");
        }

        string folderPath = "Prefabs/People/Patients/" + folderPathRoot;
        string materialPath = folderPath + "/Material";
        
        Material mat = Resources.Load<Material>(materialPath);
        patientMaterials[subclass] = mat;

        Sprite portrait = atlas.GetSprite(portraitName);
        patientPortraits[subclass] = portrait;

        if (mat == null || portrait == null)
        {
            Debug.LogError($"Could not find portrait/mat {materialPath} / {portraitName}");
        }
    }

    /// <summary>
    /// Loads every material in "&lt;folder&gt;/Materials" as one array, in the order
    /// Resources.LoadAll returns them. Portraits are then built by name from the atlas, one slot
    /// per name, with null where a name is missing. Patients are rejected because their assets come
    /// from the subclass and illness loaders.
    /// </summary>
    private void LoadStaffFolder(PersonType personType, string folderPath, SpriteAtlas portraitsAtlas, string[] spriteNames)
    {
        if (folderPath == null || folderPath.Length == 0)
        {
            Debug.LogError($"Cannot load null staff folder!");
            return;
        }

        if (personType == PersonType.Patient)
        {
            Debug.LogError($"Cannot load staff folder for person type patient!");
            return;
        }
        
        string materialsPath = folderPath + "/Materials";
        string portraitsPath = folderPath + "/Portraits";
        string roundIconPath = folderPath + "/RoundIcon";
        
        Material[] materials = Resources.LoadAll<Material>(materialsPath);
        staffMaterials[personType] = materials;

        Sprite[] portraits = new Sprite[spriteNames.Length];
        for (int i = 0; i < portraits.Length; i++)
        {
            portraits[i] = portraitsAtlas.GetSprite(spriteNames[i]);
        }
        staffPortraits[personType] = portraits;

        // Only reports the failure; the empty or partly null arrays are still the ones stored
        // above.
        if (materials.Length == 0 || portraits.Length == 0)
        {
            Debug.LogError($"BAD LOADING FOR {personType}!!! materials: {materials.Length}, portrait count: {portraits.Length}");
        }
    }
    
    /// <summary>
    /// For each paint type except None, the definition supplies the material and sprite asset names
    /// under a per-category prefix. For example, an inner wall named "M" is loaded from
    /// "Paint/Wall/M". Missing assets are logged and stored as null, so every non-None type ends up
    /// with a key and later getters do not log a missing-key error for it.
    /// </summary>
    private void LoadPaintResources()
    {
        OuterWallPaintMaterials = new Dictionary<OuterWallPaintType, Material>();
        InnerWallPaintMaterials = new Dictionary<InnerWallPaintType, Material>();
        FloorPaintMaterials = new Dictionary<FloorPaintType, Material>();

        OuterWallPaintSprites = new Dictionary<OuterWallPaintType, Sprite>();
        InnerWallPaintSprites = new Dictionary<InnerWallPaintType, Sprite>();
        FloorPaintSprites = new Dictionary<FloorPaintType, Sprite>();
        
        string prefixOuter = "Paint/Outer/";
        string prefixInner = "Paint/Wall/";
        string prefixFloor = "Paint/Floor/";

        foreach (OuterWallPaintType paint in (OuterWallPaintType[])EnumUtil.GetValues<OuterWallPaintType>())
        {
            if (paint == OuterWallPaintType.None)
            {
                continue;
            }
            OuterPaintDefinition outerWallDefinition = PaintDefinition.GetOuterWallDefinition(paint);
            
            Material mat = LoadPaintMaterial(prefixOuter + outerWallDefinition.MaterialName);
            if (mat == null)
            {
                Debug.LogError($"Could not load material for outer wall {paint}");
            }
            OuterWallPaintMaterials[paint] = mat;
            
            Sprite sprite = LoadPaintSprite(prefixOuter + outerWallDefinition.SpriteName);
            if (sprite == null)
            {
                Debug.LogError($"Could not load sprite for outer wall {paint}");
            }
            OuterWallPaintSprites[paint] = sprite;
        }
        
        foreach (InnerWallPaintType paint in (InnerWallPaintType[])EnumUtil.GetValues<InnerWallPaintType>())
        {
            if (paint == InnerWallPaintType.None)
            {
                continue;
            }
            WallPaintDefinition innerWallDefinition = PaintDefinition.GetInnerWallDefinition(paint);
            
            Material mat = LoadPaintMaterial(prefixInner + innerWallDefinition.MaterialName);
            if (mat == null)
            {
                Debug.LogError($"Could not load material for wall {paint}. File {innerWallDefinition.MaterialName} not found.");
            }
            InnerWallPaintMaterials[paint] = mat;
            
            Sprite sprite = LoadPaintSprite(prefixInner + innerWallDefinition.SpriteName);
            if (sprite == null)
            {
                Debug.LogError($"Could not load sprite for wall {paint}. File {innerWallDefinition.SpriteName} not found.");
            }
            InnerWallPaintSprites[paint] = sprite;
        }
        
        foreach (FloorPaintType paint in (FloorPaintType[])EnumUtil.GetValues<FloorPaintType>())
        {
            if (paint == FloorPaintType.None)
            {
                continue;
            }
            
            FloorPaintDefinition floorDefinition = PaintDefinition.GetFloorDefinition(paint);
            
            Material mat = LoadPaintMaterial(prefixFloor + floorDefinition.MaterialName);
            if (mat == null)
            {
                Debug.LogError($"Could not load material for floor {paint}");
            }
            FloorPaintMaterials[paint] = mat;
            
            Sprite sprite = LoadPaintSprite(prefixFloor + floorDefinition.SpriteName);
            if (sprite == null)
            {
                Debug.LogError($"Could not load sprite for floor {paint}");
            }
            FloorPaintSprites[paint] = sprite;
        }
    }
    
    /// <summary>
    /// Non-generic load with an as-cast, so a missing asset and an asset of another type both give
    /// null.
    /// </summary>
    private Material LoadPaintMaterial(string folderPath)
    {
        if (folderPath == null || folderPath.Length == 0)
        {
            Debug.LogError($"Cannot load null staff folder!");
            return null;
        }
        
        return Resources.Load(folderPath) as Material;
    }
    private Sprite LoadPaintSprite(string folderPath)
    {
        if (folderPath == null || folderPath.Length == 0)
        {
            Debug.LogError($"Cannot load null staff folder!");
            return null;
        }
        
        return Resources.Load<Sprite>(folderPath);
    }

    /// <summary>
    /// Loads every sprite from both room atlases and sorts each by name: known room keys fill
    /// RoomIcons, and all other names fill PropIcons. A name found in both atlases keeps the sprite
    /// from the later atlas.
    /// </summary>
    private void LoadRoomIcons()
    {
        RoomIcons = new Dictionary<RoomType, Sprite>();
        PropIcons = new Dictionary<string, Sprite>();
        
        Dictionary<string,RoomType> roomTypes = new Dictionary<string, RoomType>();
        string[] spriteResources = new[] {"Icons/UI_Atlas/rooms_ui" , "Icons/UI_Atlas/rooms_ui_001", };
        
        roomTypes["gp_ui"] = RoomType.GP;
        roomTypes["pha_ui"] = RoomType.Pharmacy;
        roomTypes["orl_ui"] = RoomType.ORL;
        roomTypes["lab_ui"] = RoomType.Lab;
        roomTypes["reception_ui"] = RoomType.Reception;
        roomTypes["wc_ui"] = RoomType.Toilet;
        roomTypes["wrd_ui"] = RoomType.Ward;
        roomTypes["inf_ui"] = RoomType.TreatmentRoom;
        roomTypes["or_ui"] = RoomType.OperatingRoom;
        roomTypes["plm_ui"] = RoomType.Pulmo;
        roomTypes["gst_ui"] = RoomType.Gastro;
        roomTypes["srr_ui"] = RoomType.StaffRoom;
        roomTypes["psy_ui"] = RoomType.Psychologist;
        roomTypes["wc_ui"] = RoomType.Toilet;
        roomTypes["closet"] = RoomType.HandymanCloset;
        roomTypes["cfe_ui"] = RoomType.Cafe;
        roomTypes["crd_ui"] = RoomType.Cardiologist;
        roomTypes["xry_ui"] = RoomType.XRay;
        roomTypes["mri_ui"] = RoomType.MRI;
        roomTypes["cts_ui"] = RoomType.CT;
        roomTypes["dmt_ui"] = RoomType.Dermatology;
        roomTypes["oph_ui"] = RoomType.Ophtamology;
        roomTypes["uts_ui"] = RoomType.Ultrasound;
        roomTypes["lsr_ui"] = RoomType.Laser;

        foreach (string spriteResource in spriteResources)
        {
            Sprite[] sprites = Resources.LoadAll<Sprite>(spriteResource);

            foreach (Sprite sprite in sprites)
            {
                if (roomTypes.ContainsKey(sprite.name))
                {
                    RoomType type = roomTypes[sprite.name];
                    RoomIcons[type] = sprite;
                }
                else
                {
                    PropIcons[sprite.name] = sprite;
                }
            }
        }
    }
    
    /// <summary>
    /// Both package dictionaries are created together. Returning early here leaves them null, which
    /// is what makes the getters try again later.
    /// </summary>
    private void LoadPremiumPackageIcons()
    {
        // Don't want to load these at load game time...
        if (GameStateManager.IsLoadingSavingHospital)
        {
            return;
        }
        
        coinPackageIcons = new Dictionary<CoinPackageType, Sprite>();

        SpriteAtlas uiAtlas = Resources.Load<SpriteAtlas>("Icons/icons_ui");
        coinPackageIcons[CoinPackageType.CoinSmall] = uiAtlas.GetSprite("gold_small");
        coinPackageIcons[CoinPackageType.CoinMedium] = uiAtlas.GetSprite("gold_mid");

        diamondPackageIcons = new Dictionary<DiamondPackageType, Sprite>();
        diamondPackageIcons[DiamondPackageType.DiamondSmall] = uiAtlas.GetSprite("diamond_bag_01");
        diamondPackageIcons[DiamondPackageType.DiamondMedium] = uiAtlas.GetSprite("diamond_bag_02");
        diamondPackageIcons[DiamondPackageType.DiamondLarge] = uiAtlas.GetSprite("diamond_bag_03");
        diamondPackageIcons[DiamondPackageType.DiamondVeryLarge] = uiAtlas.GetSprite("diamond_bag_04");
        diamondPackageIcons[DiamondPackageType.DiamondXL] = uiAtlas.GetSprite("diamond_bag_05");
        diamondPackageIcons[DiamondPackageType.DiamondXXXL] = uiAtlas.GetSprite("diamond_bag_06");
    }
    
    /// <summary>
    /// All of these come from the shared UI atlas passed in by LoadAssets; a name the atlas lacks
    /// leaves that field null without any log.
    /// </summary>
    private void LoadSatisfactionIcons(SpriteAtlas iconsAtlas)
    {
        BenchSprite = iconsAtlas.GetSprite("satisfaction_chair_outline");
        DrinksMachineSprite = iconsAtlas.GetSprite("satisfaction_drink_outline");
        SnacksMachineSprite = iconsAtlas.GetSprite("satisfaction_snacks_outline");
        CoffeeMachineSprite = iconsAtlas.GetSprite("satisfaction_coffee_outline");
        CafeSprite = iconsAtlas.GetSprite("satisfaction_cafe_outline");
        
        ToiletSprite = iconsAtlas.GetSprite("satisfaction_toilet_outline");
        LongQueueSprite = iconsAtlas.GetSprite("satisfaction_long_queue");
        
        DirtSprite = iconsAtlas.GetSprite("satisfaction_dirt_outline");
        PlantSprite = iconsAtlas.GetSprite("satisfaction_plant_outline");

        SadFaceSprite = iconsAtlas.GetSprite("sad_face");
        HappyFaceSprite = iconsAtlas.GetSprite("happy_face");

        CafeNeedSprite = iconsAtlas.GetSprite("req_cafe");
        ToiletNeedSprite = iconsAtlas.GetSprite("req_toilet");
        DrinksNeedSprite = iconsAtlas.GetSprite("req_vending");
        SeatingNeedSprite = iconsAtlas.GetSprite("req_seating");
        AestheticsNeedSprite = iconsAtlas.GetSprite("req_beauty");
        
        CheckmarkSprite = iconsAtlas.GetSprite("checkmark");
        ExclamationMarkSprite = iconsAtlas.GetSprite("exclamation");
        RedXMarkSprite = iconsAtlas.GetSprite("xmark");

        PatientHappySprite = iconsAtlas.GetSprite("Cured");
        PatientAngrySprite = iconsAtlas.GetSprite("Angry");
        PatientSadAngrySprite = iconsAtlas.GetSprite("Not-cured");
        PatientDyingSprite = iconsAtlas.GetSprite("Critical-2");
        
        ThoughtBlueBgSprite = iconsAtlas.GetSprite("thought_bg_blue");
        ThoughtRedBgSprite = iconsAtlas.GetSprite("thought_bg_red");
    }

    /// <summary>
    /// Same shared atlas as the satisfaction icons; missing names silently give null fields.
    /// </summary>
    private void LoadMiscIcons(SpriteAtlas iconsAtlas)
    {
        CoinSprite = iconsAtlas.GetSprite("coin");
        DiamondSprite = iconsAtlas.GetSprite("diamond");
        ExpStarSprite = iconsAtlas.GetSprite("exp_star");
        HeartSprite = iconsAtlas.GetSprite("heart");
        RedCrossSprite = iconsAtlas.GetSprite("red_cross");
        
        TimerSprite = iconsAtlas.GetSprite("timer");
        ToolsSprite = iconsAtlas.GetSprite("tools");
        MagnifyingGlassSprite = iconsAtlas.GetSprite("mag_glass");
        
        CoffeeCupSprite = iconsAtlas.GetSprite("coffee_cup");
        CapsuleSprite = iconsAtlas.GetSprite("capsule");
        ReceptionClipboardSprite = iconsAtlas.GetSprite("clipboard_reception");
        ToiletPaperSprite = iconsAtlas.GetSprite("toilet_paper");
        BinEmptyingSprite = iconsAtlas.GetSprite("trash_bag");

        SkillIcon = iconsAtlas.GetSprite("skill_icon");
        StaminaIcon = iconsAtlas.GetSprite("stamina_icon");
        CharismaIcon = iconsAtlas.GetSprite("charisma_icon");
    }
    
    /// <summary>
    /// NONE gets the generic unknown-item icon, so a lookup for it returns a sprite rather than
    /// missing. The crafting icons are added to the same dictionary afterwards.
    /// </summary>
    private void LoadItemIcons(SpriteAtlas iconsAtlas)
    {
        WarehouseItemIcons = new Dictionary<WarehouseItemType, Sprite>();
        WarehouseItemIcons[WarehouseItemType.NONE] = iconsAtlas.GetSprite("items_unknown");

        WarehouseItemIcons[WarehouseItemType.Booster_Antibiotics] = iconsAtlas.GetSprite("antibiotics");
        WarehouseItemIcons[WarehouseItemType.Misc_Blueprint] = iconsAtlas.GetSprite("blueprint");
        WarehouseItemIcons[WarehouseItemType.Booster_Bandages] = iconsAtlas.GetSprite("bandages");
        WarehouseItemIcons[WarehouseItemType.Booster_Vitamins] = iconsAtlas.GetSprite("vitamins");
        WarehouseItemIcons[WarehouseItemType.Booster_Syringe] = iconsAtlas.GetSprite("syringe");
        WarehouseItemIcons[WarehouseItemType.Booster_Painkillers] = iconsAtlas.GetSprite("painkiller");
        WarehouseItemIcons[WarehouseItemType.Booster_BloodBag] = iconsAtlas.GetSprite("bloodbag");
        WarehouseItemIcons[WarehouseItemType.Booster_HerbalTea] = iconsAtlas.GetSprite("herbal_tea");
        WarehouseItemIcons[WarehouseItemType.Booster_Antidepressants] = iconsAtlas.GetSprite("antidepressant");
        WarehouseItemIcons[WarehouseItemType.Booster_Infusion] = iconsAtlas.GetSprite("infusion");

        WarehouseItemIcons[WarehouseItemType.Room_AirFreshener] = iconsAtlas.GetSprite("airpurifier");
        WarehouseItemIcons[WarehouseItemType.Room_AntibacterialSoap] = iconsAtlas.GetSprite("soap");
        WarehouseItemIcons[WarehouseItemType.Room_SteriliserLamp] = iconsAtlas.GetSprite("steriliser");
        WarehouseItemIcons[WarehouseItemType.Room_Aquarium] = iconsAtlas.GetSprite("aquarium");
        WarehouseItemIcons[WarehouseItemType.Room_SoundSystem] = iconsAtlas.GetSprite("sound");
        WarehouseItemIcons[WarehouseItemType.Room_FlowerPot] = iconsAtlas.GetSprite("flower");
        WarehouseItemIcons[WarehouseItemType.Room_Clock] = iconsAtlas.GetSprite("clock");
        WarehouseItemIcons[WarehouseItemType.Room_CuckooClock] = iconsAtlas.GetSprite("cuckoo");
        WarehouseItemIcons[WarehouseItemType.Room_AlarmClock] = iconsAtlas.GetSprite("alarm");
        WarehouseItemIcons[WarehouseItemType.Room_TimeDevice] = iconsAtlas.GetSprite("timemachine");
        WarehouseItemIcons[WarehouseItemType.Room_Bioresonator] = iconsAtlas.GetSprite("bioresonator");
        WarehouseItemIcons[WarehouseItemType.Room_DiplomaDisplay] = iconsAtlas.GetSprite("diploma");
        
        WarehouseItemIcons[WarehouseItemType.Doctor_Stethoscope] = iconsAtlas.GetSprite("stethoscope");
        WarehouseItemIcons[WarehouseItemType.Doctor_Thermometer] = iconsAtlas.GetSprite("thermometer");
        WarehouseItemIcons[WarehouseItemType.Doctor_Headlamp] = iconsAtlas.GetSprite("headmirror");

        WarehouseItemIcons[WarehouseItemType.Nurse_Needle] = iconsAtlas.GetSprite("needle");
        WarehouseItemIcons[WarehouseItemType.Nurse_Plaster] = iconsAtlas.GetSprite("plaster");
        WarehouseItemIcons[WarehouseItemType.Nurse_Syringe] = iconsAtlas.GetSprite("syringe_kit");

        WarehouseItemIcons[WarehouseItemType.Handy_Broom] = iconsAtlas.GetSprite("broom");
        WarehouseItemIcons[WarehouseItemType.Handy_Flask] = iconsAtlas.GetSprite("flask");
        WarehouseItemIcons[WarehouseItemType.Handy_Screwdriver] = iconsAtlas.GetSprite("screwdriver");
        WarehouseItemIcons[WarehouseItemType.Handy_WD40] = iconsAtlas.GetSprite("wd40");

        WarehouseItemIcons[WarehouseItemType.Staff_Glasses] = iconsAtlas.GetSprite("glasses");
        WarehouseItemIcons[WarehouseItemType.Staff_NameTag] = iconsAtlas.GetSprite("nametag");
        WarehouseItemIcons[WarehouseItemType.Staff_PortalGun] = iconsAtlas.GetSprite("portalgun");
        WarehouseItemIcons[WarehouseItemType.Staff_Shoes] = iconsAtlas.GetSprite("shoes");
        WarehouseItemIcons[WarehouseItemType.Staff_Tablet] = iconsAtlas.GetSprite("tablet");
        WarehouseItemIcons[WarehouseItemType.Staff_Watch] = iconsAtlas.GetSprite("watch");
        
        CommonBoxSprite = iconsAtlas.GetSprite("00_regular_box");
        UncommonBoxSprite = iconsAtlas.GetSprite("01_super_box");
        RareBoxSprite = iconsAtlas.GetSprite("02_epic_box");

        LoadCraftingItemAtlas(iconsAtlas);
    }
    
    /// <summary>
    /// Maps atlas sprite names, spelled exactly as they appear in the atlas, to crafting item
    /// types, then copies each found (or null) sprite into WarehouseItemIcons.
    /// </summary>
    private void LoadCraftingItemAtlas(SpriteAtlas iconsAtlas)
    {
        Dictionary<string, WarehouseItemType> atlasKeyToCraftableType =
            new Dictionary<string, WarehouseItemType>();
        
        atlasKeyToCraftableType["Advanced_Antibiotics"] = WarehouseItemType.Craft_AdvancedAntibiotics;
        atlasKeyToCraftableType["Anaesthetic"] = WarehouseItemType.Craft_Anaesthetic;
        atlasKeyToCraftableType["Aminoacid_Booster"] = WarehouseItemType.Craft_AminoAcids;
        atlasKeyToCraftableType["Beta_Blocker"] = WarehouseItemType.Craft_BetaBlocker;
        atlasKeyToCraftableType["Boster_Tea"] = WarehouseItemType.Craft_BoosterTea;
        atlasKeyToCraftableType["Calcium_Blockers"] = WarehouseItemType.Craft_CalciumBlockers;
        atlasKeyToCraftableType["Coffeine_Extract"] = WarehouseItemType.Craft_CaffeineExtract;
        atlasKeyToCraftableType["Corticosteroids"] = WarehouseItemType.Craft_Corticosteroids;
        atlasKeyToCraftableType["Diazepam"] = WarehouseItemType.Craft_Diazepam;
        atlasKeyToCraftableType["Immuno_Booster"] = WarehouseItemType.Craft_Immunobooster;
        atlasKeyToCraftableType["Neurostimmulatn"] = WarehouseItemType.Craft_Neurostimulant;
        atlasKeyToCraftableType["Omega_3"] = WarehouseItemType.Craft_Omega3;
        atlasKeyToCraftableType["Rehydration_Elyxir"] = WarehouseItemType.Craft_RehydrationElixir;
        atlasKeyToCraftableType["Reinvigorating_Elixir"] = WarehouseItemType.Craft_ReinvigoratingElixir;
        atlasKeyToCraftableType["Rem_Booster"] = WarehouseItemType.Craft_REMBooster;
        atlasKeyToCraftableType["Super_Antibiotics"] = WarehouseItemType.Craft_SuperAntibiotics;
        atlasKeyToCraftableType["Vitamin_Complex"] = WarehouseItemType.Craft_VitaminComplex;

        foreach (KeyValuePair<string, WarehouseItemType> kvp in atlasKeyToCraftableType)
        {
            WarehouseItemIcons[kvp.Value] = iconsAtlas.GetSprite(kvp.Key);
        }
    }
    
    /// <summary>
    /// Walks the quality levels from AestheticsDefinition and loads "Icons/medals/&lt;IconName&gt;"
    /// for each non-empty name. Keys are icon names, so two levels sharing a name share one entry,
    /// and a missing file stores null under its name.
    /// </summary>
    private void LoadBeautyIcons()
    {
        string root = "Icons/medals/";
        BeautyLevelIcons = new Dictionary<string, Sprite>();

        int count = AestheticsDefinition.BeautyQualityLevels.Count;
        for (int i = 0; i < count; i++)
        {
            BeautyQualityLevel level = AestheticsDefinition.BeautyQualityLevels[i];
            string iconName = level.IconName;
            if (iconName != null && iconName.Length > 0)
            {
                string path = root + iconName;
                BeautyLevelIcons[iconName] = Resources.Load<Sprite>(path);
            }
        }
    }
    
    /// <summary>
    /// Reversing the list makes medal 0 the last sprite that LoadAll returned; the league ids in
    /// GetLeagueMedal index this reversed order.
    /// </summary>
    private void LoadLeagueMedals()
    {
        string path = "Icons/leagues/medals_atlas";
        
        Sprite[] sprites = Resources.LoadAll<Sprite>(path);
        LeagueMedals = new List<Sprite>();
        LeagueMedals.AddRange(sprites);
        LeagueMedals.Reverse();
    }
    
    /// <summary>
    /// Enum values are assigned from load order starting at 1. For example, the third prefab
    /// returned is stored under value 3. The mapping therefore depends on the order
    /// Resources.LoadAll yields the prefabs.
    /// </summary>
    private void LoadDetailedTutorialPanels()
    {
        DetailedTutorialPanels = new Dictionary<DetailedTutorialType, GameObject>();

        string path = "Prefabs/UI/Inbox/Tutorials";
        GameObject[] panels = Resources.LoadAll<GameObject>(path);
        
        Debug.Log($"Loaded {panels.Length} tutorial panels");
        
        for (int i = 0; i < panels.Length; i++)
        {
            DetailedTutorialType tutType = (DetailedTutorialType) (i+1);
            DetailedTutorialPanels[tutType] = panels[i];
        }
    }
    
    /// <summary>
    /// Loads one icon for each enum value except the first. The name is built with a three-digit
    /// counter, so i = 0 gives "inbox_tut_icon_001", and that icon serves value 1. Missing sprites
    /// are added as null so the positions stay aligned.
    /// </summary>
    private void LoadDetailedTutorialIcons()
    {
        string path = "Icons/tutorial_images";
        SpriteAtlas atlas = Resources.Load<SpriteAtlas>(path);
        
        DetailedTutorialIcons = new List<Sprite>();
        int tutCount = EnumUtil.GetLength<DetailedTutorialType>();
        for (int i = 0; i < tutCount-1; i++)
        {
            string name = $"inbox_tut_icon_{(i+1):D3}";
            Sprite sprite = atlas.GetSprite(name);
            DetailedTutorialIcons.Add(sprite);
        }
    }

    /// <summary>
    /// Placement materials and world bars use as-casts, so a missing asset gives a null field
    /// rather than an exception.
    /// </summary>
    private void LoadWorldUIPrefabs()
    {
        ValidPlacementMaterial = Resources.Load("Materials/floor/valid_placement") as Material;
        InvalidPlacementMaterial = Resources.Load("Materials/floor/invalid_placement") as Material;
        InfoPlacementMaterial = Resources.Load("Materials/floor/info_placement") as Material;

        HorizontalMovementBarPrefab = Resources.Load("Prefabs/World/HorizontalMovementBar") as GameObject;
        FingerHeldBarPrefab = Resources.Load("Prefabs/World/FingerDownBar") as GameObject;

        ThoughtBubblePrefab = Resources.Load<ThoughtBubble>("Prefabs/World/ThoughtBubble");
    }
    
    /// <summary>
    /// Screen UI prefabs are loaded eagerly, with the warehouse item prefabs loaded last through
    /// LoadWhItemPrefabs.
    /// </summary>
    private void LoadScreenUIPrefabs()
    {
        StaffSelectionItemPrefab = Resources.Load("Prefabs/UI/People/Staff/staff_selection_list_item") as GameObject;
        SimpleDisplayCardPrefab = Resources.Load("Prefabs/UI/Hospital/leveup_unlocked_item_card") as GameObject;
        
        PatientNeedCard = Resources.Load("Prefabs/UI/People/patient_need_card") as GameObject;
        
        ResearchChoiceItemPrefab = Resources.Load("Prefabs/UI/research_choice_list_item") as GameObject;
        
        ManualCureDecisionButtonPrefab = Resources.Load("Prefabs/UI/Manual cure/manual_cure_decision_card") as GameObject;
        
        SpecialPatientListItemPrefab = Resources.Load("Prefabs/UI/Advisor/SpecialPatientListItem") as GameObject;
        BlockedPatientListItemPrefab = Resources.Load("Prefabs/UI/Advisor/BlockedPatientListItem") as GameObject;
        PatientThoughtListItemPrefab = Resources.Load("Prefabs/UI/Advisor/ThoughtBubbleListItem") as GameObject;
        HospitalAlertListItemPrefab = Resources.Load("Prefabs/UI/Advisor/HospitalAlertListItem") as GameObject;
        
        StaffListItemPrefab = Resources.Load("Prefabs/UI/staff_info_list_item") as GameObject;
        HiringListItemPrefab = Resources.Load("Prefabs/UI/People/Staff/hiring_list_item") as GameObject;
        PatientLibraryListItemPrefab = Resources.Load("Prefabs/UI/People/patient_card_list_item") as GameObject;
        StreakRewardCardPrefab = Resources.Load("Prefabs/UI/Hospital/streak_reward_card_item") as GameObject;
        
        LoadWhItemPrefabs();
    }

    /// <summary>
    /// All warehouse item prefabs share one folder prefix, and each is loaded by file name under
    /// it.
    /// </summary>
    private void LoadWhItemPrefabs()
    {
        string whPath = "Prefabs/UI/Warehouse/items/";
        ProducableWhItemPrefab = Resources.Load(whPath + "producable_wh_item") as GameObject;
        StoredWhItemPrefab = Resources.Load(whPath + "wh_stored_item") as GameObject;
        OverflowWhItemPrefab = Resources.Load(whPath + "wh_overflow_item") as GameObject;
        DiscoveredRecipeWhItemPrefab = Resources.Load(whPath + "small_crafting_item") as GameObject;
        WarehouseProductionSlotPrefab = Resources.Load(whPath + "medical_store_production_slot") as GameObject;
    }

    /// <summary>
    /// Each group's name list also fixes the order of its icons, so a symptom index passed to
    /// GetSpecialSymptomGroupSprite selects by this position.
    /// </summary>
    private void LoadSpecialSymptomIcons(SpriteAtlas spriteAtlas)
    {
        SpecialSymptomIcons = new Dictionary<SpecialSymptomGroup, Sprite[]>();

        LoadSpecialSymptomFolder(spriteAtlas,
            SpecialSymptomGroup.Head,
            new[]
            {
                "001_Runny_Nose",
                "002_Headache",
                "003_Dizziness",
                "004_Panic",
                "005_Confusion",
            });
        
        LoadSpecialSymptomFolder(spriteAtlas,
            SpecialSymptomGroup.General,
            new[]
            {
                "001_Vomiting",
                "002_Muscle_Pain",
                "003_Skin_Rash",
                "004_Nausea",
                "005_Fatigue",
                "006_Restlessnes",
            });

        LoadSpecialSymptomFolder(spriteAtlas,
            SpecialSymptomGroup.Chest,
            new[]
            {
                "001_Shortness_of_Breath",
                "002_Difficulty_Breathing",
                "003_Wheezing",
                "004_Rapid_Heartbeat",
                "005_Chest_Thightness",
                "006_Irregular_Heartbeat",
                "007_Chest_Cloud",
                "008_Chest_Pain",
            });
        
        LoadSpecialSymptomFolder(spriteAtlas,
            SpecialSymptomGroup.Abdomen,
            new[]
            {
                "001_Abdomen_Cloud",
                "002_Abdominal_Pain",
                "003_Diahrea",
                "004_Loss_of_Apetite",
            });
        
        LoadSpecialSymptomFolder(spriteAtlas,
            SpecialSymptomGroup.Lab,
            new[]
            {
                "001_Virus",
                "002_Bacteria",
                "003_Iron_Deficiency",
                "004_Parasite",
                "005_Fungal_Infection",
                "006_High_Blood_Pressure",
            });
        
        LoadSpecialSymptomFolder(spriteAtlas,
            SpecialSymptomGroup.Throat,
            new[]
            {
                "001_Cough",
                "002_Swollen_Glands",
                "003_Sore_Throat",
                "004_Difficulty_Swallowing",
                "005_Hoaresness",
                "006_Throat_cloud",
            });
        
        LoadSpecialSymptomFolder(spriteAtlas,
            SpecialSymptomGroup.Temperature,
            new[]
            {
                "001_Fever",
                "002_Chills",
                "003_Sweating",
                "004_Febrile_Seizure",
                "005_Hypothermia",
            });
    }
    
    /// <summary>
    /// The list length must equal the symptom count that SpecialSymptomManager gives for the group.
    /// If it does not, the group is left out entirely and its lookups return null. Within a group,
    /// missing sprites are logged and kept as null at their position.
    /// </summary>
    private void LoadSpecialSymptomFolder(SpriteAtlas atlas, SpecialSymptomGroup group, string[] names)
    {
        int expectedCount = SpecialSymptomManager.GetNumberOfSymptomsInGroup(group);
        
        if (names.Length != expectedCount)
        {
            Debug.LogError($"Error loading special symptom group {group}. Expected {expectedCount}, got {names.Length}");
            return;
        }
        
        if (names == null || names.Length == 0)
        {
            return;
        }
        
        Sprite[] sprites = new Sprite[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            Sprite sprite = atlas.GetSprite(names[i]);
            if (sprite == null)
            {
                Debug.LogError($"Could not find sprite {names[i]}");
            }

            sprites[i] = sprite;
        }

        SpecialSymptomIcons[group] = sprites;
    }

    /// <summary>
    /// The full layout is loaded only in debug builds; otherwise FullLayoutAsset stays null.
    /// </summary>
    private void LoadLayoutAssets()
    {
        StartingLayoutAsset = Resources.Load("starting_layout") as TextAsset;

        if (HossimSettings.IsDebug)
        {
            FullLayoutAsset = Resources.Load("full_layout") as TextAsset;
        }
    }

    /// <summary>
    /// Each effect type maps to one particle prefab. Missing prefabs are kept as null values and
    /// reported by the pass below.
    /// </summary>
    private void LoadParticles()
    {
        WorldVFXPrefabs = new Dictionary<WorldVFXType, WorldParticle>();
        
        WorldVFXPrefabs[WorldVFXType.PatientHeal] = Resources.Load<WorldParticle>("Particles/World/HealMobile");
        
        WorldVFXPrefabs[WorldVFXType.SmokePoof] = Resources.Load<WorldParticle>("Particles/World/Poof_01");
        WorldVFXPrefabs[WorldVFXType.StarPoof] = Resources.Load<WorldParticle>("Particles/World/StarPoof_01");
        WorldVFXPrefabs[WorldVFXType.StarBurstGreen] = Resources.Load<WorldParticle>("Particles/World/StarBlastGreen_Mobile");
        WorldVFXPrefabs[WorldVFXType.StarBlueBlast] = Resources.Load<WorldParticle>("Particles/World/StarPoof_Blue");
        WorldVFXPrefabs[WorldVFXType.DeathSmokePoof] = Resources.Load<WorldParticle>("Particles/World/Patient_death");
        WorldVFXPrefabs[WorldVFXType.PatientBoosterPositive] = Resources.Load<WorldParticle>("Particles/World/PatientBoosterPositive");
        WorldVFXPrefabs[WorldVFXType.PatientBoosterNegative] = Resources.Load<WorldParticle>("Particles/World/PatientBoosterNegative");
        WorldVFXPrefabs[WorldVFXType.WorldSpriteUp] = Resources.Load<WorldParticle>("Particles/World/SpriteParticlesUp");
        WorldVFXPrefabs[WorldVFXType.FireworksLarge] = Resources.Load<WorldParticle>("Particles/World/FireworksLarge");

        foreach (WorldVFXType type in WorldVFXPrefabs.Keys)
        {
            if (WorldVFXPrefabs[type] == null)
            {
                Debug.LogError($"Failed to load particle for key {type}");
            }
        }
        
        // These two prefabs are outside the dictionary check, so a missing one gives a null field
        // with no log.
        WorldTextUpParticlePrefab = Resources.Load<WorldParticleText>("Particles/World/TextParticlesUp");
        ClaimParticlePrefab = Resources.Load<RewardClaimParticle>("Particles/Claim/ClaimFlyParticle");
    }
    
    /// <summary>
    /// Loaded once during LoadAssets; GrayscaleMat stays null if the material is missing.
    /// </summary>
    private void LoadMaterials()
    {
        GrayscaleMat = Resources.Load<Material>("Materials/Grayscale");
    }
    
    #endregion
}
