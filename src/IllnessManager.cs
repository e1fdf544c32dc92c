/*
 * Central static registry of illnesses. Init builds the type-to-definition pool, the per-subclass
 * illness tables and the list of special types, and most getters run Init lazily when it has not
 * happened yet. UpdateHospitalCurableIllnesses later sorts regular illnesses into fully treatable
 * and blockable lists, using the player's reputation, the player's level and each illness's
 * missing rooms; VIP patients draw from the treatable list. Discovery state lives in a shared set
 * that PatientEnteredHospital fills and the illness list rows read. Clear drops discoveries and
 * marks the manager uninitialized, so the next lazy getter rebuilds everything.
 */
using UnityEngine;
using System.Collections.Generic;

public class IllnessManager
{
  #region VARIABLES

  /// <summary>
  /// Maps each illness type to the single definition object that GetIllnessByType returns; it is
  /// created and filled only by Init.
  /// </summary>
  private static Dictionary<IllnessType, Illness> illnessPool;
  /// <summary>
  /// Holds every enum value at or above the special threshold and is rebuilt on each Init; special
  /// patients draw from it.
  /// </summary>
  public static List<IllnessType> SpecialIllnesses;
  /// <summary>
  /// Lists the illness types each regular patient subclass can have; GetPatientSubClassForIllness
  /// searches it in reverse.
  /// </summary>
  public static Dictionary<PatientSubClass, List<IllnessType>> IllnessesBySubClass;
  /// <summary>
  /// Null until the first Init, so read it through IsIllnessDiscovered, which handles that case.
  /// </summary>
  public static HashSet<IllnessType> DiscoveredIllnesses;

  /// <summary>
  /// Left empty by Init and filled only by UpdateHospitalCurableIllnesses; VIP patients draw from
  /// it.
  /// </summary>
  private static List<IllnessType> FullyTreatableIllnesses;
  /// <summary>
  /// Illnesses whose missing rooms the player's level already unlocks; also filled only by
  /// UpdateHospitalCurableIllnesses.
  /// </summary>
  private static List<IllnessType> BlockableIllnesses;

  /// <summary>
  /// Set at the end of Init and reset by Clear; getters that check it call Init when it is false.
  /// </summary>
  private static bool initialized;

  #endregion

  #region INIT AND CLEAR

  /// <summary>
  /// Every collection is replaced with a new instance, so running Init again cannot hit
  /// duplicate-key errors. It also empties the discovered set, and the treatable and blockable
  /// lists stay empty until UpdateHospitalCurableIllnesses runs again.
  /// </summary>
  public static void Init()
  {
    // Both enum-keyed collections use IllnessTypeComparer, which compares by value and hashes by
    // integer value.
    illnessPool = new Dictionary<IllnessType, Illness>(new IllnessTypeComparer());
    IllnessesBySubClass = new Dictionary<PatientSubClass, List<IllnessType>>(new PatientSubClassComparer());
    FullyTreatableIllnesses = new List<IllnessType>();
    BlockableIllnesses = new List<IllnessType>();
    DiscoveredIllnesses = new HashSet<IllnessType>(new IllnessTypeComparer());

    // A type placed under two subclasses resolves to whichever key GetPatientSubClassForIllness
    // reaches first; a regular type placed under none makes that method log an error.
    IllnessesBySubClass.Add
    (
      PatientSubClass.RegularMale,
      new List<IllnessType>()
      {
        IllnessType.CommonCold,
        IllnessType.Flu,
        IllnessType.HighBloodSugar,
        IllnessType.SprainedAnkle,
        IllnessType.KeloidScar,
        IllnessType.SkinInfection
      }
    );

    IllnessesBySubClass.Add
    (
      PatientSubClass.RegularFemale,
      new List<IllnessType>()
      {
        IllnessType.Anemia,
        IllnessType.SkinRash,
        IllnessType.StrepThroat,
        IllnessType.EnlargedHeart,
        IllnessType.Dermatitis
      }
    );

    IllnessesBySubClass.Add
    (
      PatientSubClass.UpperMiddleFemale,
      new List<IllnessType>()
      {
        IllnessType.Laryngitis,
        IllnessType.FracturedRib,
        IllnessType.Paranoia,
        IllnessType.HeartValveProblem
      }
    );

    IllnessesBySubClass.Add
    (
      PatientSubClass.UpperMiddleMale,
      new List<IllnessType>()
      {
        IllnessType.Allergy,
        IllnessType.FracturedNose,
        IllnessType.Anxiety,
        IllnessType.Diarrhea,
        IllnessType.Prinzmetal,
        IllnessType.Astigmatism,
        IllnessType.PulmonaryFibrosis
      }
    );

    IllnessesBySubClass.Add
    (
      PatientSubClass.OldFemale,
      new List<IllnessType>()
      {
        IllnessType.SinusDisease,
        IllnessType.Tuberculosis,
        IllnessType.KidneyDisease
      }
    );

    IllnessesBySubClass.Add
    (
      PatientSubClass.OldMale,
      new List<IllnessType>()
      {
        IllnessType.LungDisease,
        IllnessType.Arrhythmia,
        IllnessType.SprainedWrist,
        IllnessType.Glaucoma,
        IllnessType.Cataract
      }
    );

    IllnessesBySubClass.Add
    (
      PatientSubClass.RichFemale,
      new List<IllnessType>()
      {
        IllnessType.Intoxication,
        IllnessType.Insomnia,
        IllnessType.Gallstones,
        IllnessType.Thyroiditis,
        IllnessType.Thrombus
      }
    );

    IllnessesBySubClass.Add
    (
      PatientSubClass.RichMale,
      new List<IllnessType>()
      {
        IllnessType.Pneumonia,
        IllnessType.Atherosclerosis,
        IllnessType.Appendicitis,
        IllnessType.CoronaryArtery
      }
    );

    // Dictionary.Add throws on a repeated key, so each illness type may be registered only once
    // here.
    illnessPool.Add(IllnessType.CommonCold, IllnessDefinition.commonCold);
    illnessPool.Add(IllnessType.Flu, IllnessDefinition.flu);
    illnessPool.Add(IllnessType.SkinRash, IllnessDefinition.skinRash);
    illnessPool.Add(IllnessType.HighBloodSugar, IllnessDefinition.highBloodSugar);
    illnessPool.Add(IllnessType.Anemia, IllnessDefinition.anemia);
    illnessPool.Add(IllnessType.StrepThroat, IllnessDefinition.strepThroat);
    illnessPool.Add(IllnessType.Laryngitis, IllnessDefinition.laryngitis);
    illnessPool.Add(IllnessType.Intoxication, IllnessDefinition.intoxication);
    illnessPool.Add(IllnessType.FracturedNose, IllnessDefinition.fracturedNose);
    illnessPool.Add(IllnessType.SinusDisease, IllnessDefinition.sinusDisease);
    illnessPool.Add(IllnessType.SprainedWrist, IllnessDefinition.sprainedWrist);
    illnessPool.Add(IllnessType.FracturedRib, IllnessDefinition.fracturedRib);
    illnessPool.Add(IllnessType.SprainedAnkle, IllnessDefinition.sprainedAnkle);
    illnessPool.Add(IllnessType.Allergy, IllnessDefinition.allergy);
    illnessPool.Add(IllnessType.Tuberculosis, IllnessDefinition.tuberculosis);
    illnessPool.Add(IllnessType.Pneumonia, IllnessDefinition.pneumonia);
    illnessPool.Add(IllnessType.LungDisease, IllnessDefinition.lungDisease);
    illnessPool.Add(IllnessType.Anxiety, IllnessDefinition.anxiety);
    illnessPool.Add(IllnessType.Insomnia, IllnessDefinition.insomnia);
    illnessPool.Add(IllnessType.Paranoia, IllnessDefinition.paranoia);
    illnessPool.Add(IllnessType.Arrhythmia, IllnessDefinition.arrhythmia);
    illnessPool.Add(IllnessType.EnlargedHeart, IllnessDefinition.enlargedHeart);
    illnessPool.Add(IllnessType.Atherosclerosis, IllnessDefinition.atherosclerosis);
    illnessPool.Add(IllnessType.HeartValveProblem, IllnessDefinition.heartValveProblem);
    illnessPool.Add(IllnessType.Diarrhea, IllnessDefinition.diarrhea);
    illnessPool.Add(IllnessType.Appendicitis, IllnessDefinition.appendicitis);
    illnessPool.Add(IllnessType.Gallstones, IllnessDefinition.gallstones);
    illnessPool.Add(IllnessType.Prinzmetal, IllnessDefinition.prinzmetal);
    illnessPool.Add(IllnessType.Glaucoma, IllnessDefinition.glaucoma);
    illnessPool.Add(IllnessType.Dermatitis, IllnessDefinition.dermatitis);
    illnessPool.Add(IllnessType.Astigmatism, IllnessDefinition.astigmatism);
    illnessPool.Add(IllnessType.SkinInfection, IllnessDefinition.skininfection);
    illnessPool.Add(IllnessType.KidneyDisease, IllnessDefinition.kidneydisease);
    illnessPool.Add(IllnessType.Thyroiditis, IllnessDefinition.thyroiditis);
    illnessPool.Add(IllnessType.Cataract, IllnessDefinition.cataract);
    illnessPool.Add(IllnessType.CoronaryArtery, IllnessDefinition.coronaryarterydisease);
    illnessPool.Add(IllnessType.PulmonaryFibrosis, IllnessDefinition.pulmonaryfibrosis);
    illnessPool.Add(IllnessType.KeloidScar, IllnessDefinition.keloidscar);
    illnessPool.Add(IllnessType.Thrombus, IllnessDefinition.thrombus);

    // SPECIAL

    illnessPool.Add(IllnessType.Special_Acid_Reflux, IllnessDefinition.Special_Acid_Reflux);
    illnessPool.Add(IllnessType.Special_Air_embolism, IllnessDefinition.Special_Air_embolism);
    illnessPool.Add(IllnessType.Special_Alergy, IllnessDefinition.Special_Alergy);
    illnessPool.Add(IllnessType.Special_Anemia, IllnessDefinition.Special_Anemia);
    illnessPool.Add(IllnessType.Special_Angina, IllnessDefinition.Special_Angina);
    illnessPool.Add(IllnessType.Special_Anthrax, IllnessDefinition.Special_Anthrax);
    illnessPool.Add(IllnessType.Special_Anxiety, IllnessDefinition.Special_Anxiety);
    illnessPool.Add(IllnessType.Special_Blastomycosis, IllnessDefinition.Special_Blastomycosis);
    illnessPool.Add(IllnessType.Special_Bronchitis, IllnessDefinition.Special_Bronchitis);
    illnessPool.Add(IllnessType.Special_Brucellosis, IllnessDefinition.Special_Brucellosis);
    illnessPool.Add(IllnessType.Special_Bubonic_plague, IllnessDefinition.Special_Bubonic_plague);
    illnessPool.Add(IllnessType.Special_Chagas_disease, IllnessDefinition.Special_Chagas_disease);
    illnessPool.Add(IllnessType.Special_Coeliac_disease, IllnessDefinition.Special_Coeliac_disease);
    illnessPool.Add(IllnessType.Special_Crohns_disease, IllnessDefinition.Special_Crohns_disease);
    illnessPool.Add(IllnessType.Special_Diphtheria, IllnessDefinition.Special_Diphtheria);
    illnessPool.Add(IllnessType.Special_Echovirus, IllnessDefinition.Special_Echovirus);
    illnessPool.Add(IllnessType.Special_Entamoeba, IllnessDefinition.Special_Entamoeba);
    illnessPool.Add(IllnessType.Special_Ergotism, IllnessDefinition.Special_Ergotism);
    illnessPool.Add(IllnessType.Special_Flu, IllnessDefinition.Special_Flu);
    illnessPool.Add(IllnessType.Special_Heart_failure, IllnessDefinition.Special_Heart_failure);
    illnessPool.Add(IllnessType.Special_Heat_stroke, IllnessDefinition.Special_Heat_stroke);
    illnessPool.Add(IllnessType.Special_Hepatitis, IllnessDefinition.Special_Hepatitis);
    illnessPool.Add(IllnessType.Special_Histoplasmosis, IllnessDefinition.Special_Histoplasmosis);
    illnessPool.Add(IllnessType.Special_Hypertension, IllnessDefinition.Special_Hypertension);
    illnessPool.Add(IllnessType.Special_Laryngitis, IllnessDefinition.Special_Laryngitis);
    illnessPool.Add(IllnessType.Special_Malaria, IllnessDefinition.Special_Malaria);
    illnessPool.Add(IllnessType.Special_Measles, IllnessDefinition.Special_Measles);
    illnessPool.Add(IllnessType.Special_Melioidosis, IllnessDefinition.Special_Melioidosis);
    illnessPool.Add(IllnessType.Special_Meningitis, IllnessDefinition.Special_Meningitis);
    illnessPool.Add(IllnessType.Special_Mononucleosis, IllnessDefinition.Special_Mononucleosis);
    illnessPool.Add(IllnessType.Special_Mucormycosis, IllnessDefinition.Special_Mucormycosis);
    illnessPool.Add(IllnessType.Special_Mycoplasma, IllnessDefinition.Special_Mycoplasma);
    illnessPool.Add(IllnessType.Special_Nephroptosis, IllnessDefinition.Special_Nephroptosis);
    illnessPool.Add(IllnessType.Special_Neurocysticercosis, IllnessDefinition.Special_Neurocysticercosis);
    illnessPool.Add(IllnessType.Special_Pneumonia, IllnessDefinition.Special_Pneumonia);
    illnessPool.Add(IllnessType.Special_Sarcoidosis, IllnessDefinition.Special_Sarcoidosis);
    illnessPool.Add(IllnessType.Special_Serotonin_syndrome, IllnessDefinition.Special_Serotonin_syndrome);
    illnessPool.Add(IllnessType.Special_Sporotrichosis, IllnessDefinition.Special_Sporotrichosis);
    illnessPool.Add(IllnessType.Special_Takayasus_arteritis, IllnessDefinition.Special_Takayasus_arteritis);
    illnessPool.Add(IllnessType.Special_Toxoplasmosis, IllnessDefinition.Special_Toxoplasmosis);
    illnessPool.Add(IllnessType.Special_Tuberculosis, IllnessDefinition.Special_Tuberculosis);
    illnessPool.Add(IllnessType.Special_Typhus, IllnessDefinition.Special_Typhus);
    illnessPool.Add(IllnessType.Special_Whooping_Cough, IllnessDefinition.Special_Whooping_Cough);
    illnessPool.Add(IllnessType.Special_Yellow_Fever, IllnessDefinition.Special_Yellow_Fever);

    // Built from the enum values rather than the pool keys, so a special enum value with no pool
    // entry can still be picked, and GetIllnessByType then logs an error and returns null for it.
    SpecialIllnesses = new List<IllnessType>();
    foreach (var illness in EnumUtil.GetValues<IllnessType>())
    {
      if (IsIllnessTypeSpecial(illness))
        SpecialIllnesses.Add(illness);
    }

    // Set only after all tables exist, so a getter that sees true can use them.
    initialized = true;

  }


  /// <summary>
  /// Only discoveries are cleared here; the other tables stay until the next Init, which the next
  /// lazy getter triggers because initialized is now false.
  /// </summary>
  public static void Clear()
  {
    if (DiscoveredIllnesses != null)
      DiscoveredIllnesses.Clear();

    initialized = false;
  }

  #endregion

  #region GETTERS

  /// <summary>
  /// Special patients get a random special illness, VIP patients get a random fully treatable one,
  /// and every other class gets None.
  /// </summary>
  public static IllnessType GetCustomIllnessForClass(PatientClass patientClass)
  {
    if (!initialized) Init();

    if (patientClass == PatientClass.Special)
      return GetRandomSpecialIllness();
    else if (patientClass == PatientClass.Vip)
      return GetRandomVipIllness();
    else
      return IllnessType.None;
  }

  private static IllnessType GetRandomSpecialIllness()
  {
    return SpecialIllnesses.Choose();
  }

  private static IllnessType GetRandomVipIllness()
  {
    // Falls back to CommonCold while nothing is fully treatable, for example before
    // UpdateHospitalCurableIllnesses has run or when the player lacks the reputation for every
    // illness.
    if (FullyTreatableIllnesses.Count == 0)
      return IllnessType.CommonCold;

    return FullyTreatableIllnesses.Choose();
  }

  /// <summary>
  /// Returns the stored list itself, so changes made by the caller change the table. An unknown
  /// subclass logs an error and gets a new one-element list holding CommonCold. Unlike the getters
  /// above, this does not run Init first.
  /// </summary>
  public static List<IllnessType> GetIllnessesForPatientSubClass(PatientSubClass subClass)
  {
    if (IllnessesBySubClass.ContainsKey(subClass))
      return IllnessesBySubClass[subClass];

    Debug.LogError("No illness defined for subclass " + subClass + "!");

    return new List<IllnessType>()
    {
      IllnessType.CommonCold
    };
  }

  /// <summary>
  /// Special types map to RegularMale without a search; other types are found by scanning each
  /// subclass list, and a type in none of them logs an error and returns None. Relies on Init
  /// having built IllnessesBySubClass, because it does not call Init itself.
  /// </summary>
  public static PatientSubClass GetPatientSubClassForIllness(IllnessType illnessType)
  {
    if (IsIllnessTypeSpecial(illnessType))
      return PatientSubClass.RegularMale;

    foreach (var subClass in IllnessesBySubClass.Keys)
    {
      if (IllnessesBySubClass[subClass].Contains(illnessType))
        return subClass;
    }

    Debug.LogError("Illness " + illnessType + " is not linked to any subclass!");

    return PatientSubClass.None;
  }

  /// <summary>
  /// Returns null with a logged error for any type that is not in the pool.
  /// </summary>
  public static Illness GetIllnessByType(IllnessType type)
  {
    if (!initialized) Init();

    if (illnessPool.ContainsKey(type))
      return illnessPool[type];

    Debug.LogError("Cannot find illness of type : " + type + " in illness pool!");

    return null;
  }

  /// <summary>
  /// Special types are the enum values numbered 100 and up; for example, 99 is regular and 100 is
  /// special.
  /// </summary>
  public static bool IsIllnessTypeSpecial(IllnessType type)
  {
    return ((int)type >= 100);
  }

  /// <summary>
  /// Speed is amount divided by interval, mapped to five localized bands whose upper bounds are
  /// inclusive; for example, 1 over 2 gives 0.5, which is moderate, and exactly 0.2 is very slow. A
  /// zero interval with a positive amount gives infinity, and a NaN result fails every test, so
  /// both land in very fast.
  /// </summary>
  public static string GetHealthLossSpeedDescription(float interval, float ammount)
  {
    float speed = ammount / interval;
    if (speed <= 0.2f)
      return LocalizationManager.GetText("LIBRARY_UI_VERYSLOW_TEXT");
    else if(speed <= 0.4f)
      return LocalizationManager.GetText("LIBRARY_UI_SLOW_TEXT");
    else if (speed <= 0.6f)
      return LocalizationManager.GetText("LIBRARY_UI_MODERATE_TEXT");
    else if (speed <= 0.8f)
      return LocalizationManager.GetText("LIBRARY_UI_FAST_TEXT");
    else
      return LocalizationManager.GetText("LIBRARY_UI_VERYFAST_TEXT");


  }

  /// <summary>
  /// Returns the live list, which the next UpdateHospitalCurableIllnesses call clears and refills
  /// in place.
  /// </summary>
  public static List<IllnessType> GetFullyTreatableIllnesses()
  {
    return FullyTreatableIllnesses;
  }

  /// <summary>
  /// Also returns the live list, which is rewritten in place by UpdateHospitalCurableIllnesses.
  /// </summary>
  public static List<IllnessType> GetBlockableIllnesses()
  {
    return BlockableIllnesses;
  }

  /// <summary>
  /// Recomputes both lists from scratch, using the current player's reputation and level and each
  /// illness's missing rooms; their contents stay unchanged until this runs again.
  /// </summary>
  public static void UpdateHospitalCurableIllnesses()
  {
    if (!initialized) Init();
    FullyTreatableIllnesses.Clear();
    BlockableIllnesses.Clear();
    foreach (var illnessType in illnessPool.Keys)
    {
      // Special illnesses and None are never sorted into either list.
      if (IsIllnessTypeSpecial(illnessType) || (int)illnessType == (int)IllnessType.None)
        continue;

      Illness illness = GetIllnessByType(illnessType);

      // Illnesses above the player's reputation, or absent from the pool, are left out of both
      // lists.
      if (!IllnessRepCheck(illness))
        continue;

      // With no missing rooms, the illness goes straight into the fully treatable list.
      List<RoomType> requiredRooms = illness.GetMissingRooms();
      if (requiredRooms == null || requiredRooms.IsEmpty())
        FullyTreatableIllnesses.Add(illnessType);
      else
      {
        // i ends as the highest unlock level among the missing rooms, starting from 0.
        int i = 0;
        for (int j = 0; j < requiredRooms.Count; j++) {
          int currUnlock = RoomDefinition.GetRoomUnlockLevel(requiredRooms[j]);
          if ( currUnlock > i ) {
            i = currUnlock;
          }
        }

        int playerLevel = PlayerProfile.CurrentPlayer.Level;

        // An illness is blockable only when the player's level reaches every missing room's unlock
        // level. For example, rooms unlocking at 3 and 5 with player level 4 give i = 5, so the
        // illness goes into neither list.
        if (i <= playerLevel) {
          BlockableIllnesses.Add(illnessType);
        }
      }
    }
  }

  /// <summary>
  /// Fails for a null illness or when reputation is below RequiredReputation; equal reputation
  /// passes.
  /// </summary>
  private static bool IllnessRepCheck(Illness illness)
  {
    if (illness == null)
      return false;

    if (PlayerProfile.CurrentPlayer.Reputation < illness.RequiredReputation)
      return false;

    return true;
  }

  

  #endregion

  #region DISCOVERED

  /// <summary>
  /// Returns false before the first Init, while the set is still null.
  /// </summary>
  public static bool IsIllnessDiscovered(IllnessType type)
  {
    return (DiscoveredIllnesses != null) && DiscoveredIllnesses.Contains(type);
  }

  /// <summary>
  /// Needs Init to have created the set first; a repeated type is stored only once.
  /// </summary>
  public static void DiscoverIllness(IllnessType type)
  {
    if (!DiscoveredIllnesses.Contains(type))
      DiscoveredIllnesses.Add(type);
  }

  /// <summary>
  /// Records the first sighting of a regular illness when a patient arrives. It is skipped while
  /// visiting a hospital, for null patients, for special illnesses and for types already
  /// discovered.
  /// </summary>
  public static void PatientEnteredHospital(Patient patient)
  {
    if (GameStateManager.IsVisitingHospital)
      return;

    if (patient == null)
      return;

    var illnessType = patient.Illness.IllnessType;

    if (IllnessManager.IsIllnessTypeSpecial(illnessType) ||
      IsIllnessDiscovered(illnessType))
      return;

    // Because the discovery is recorded before the popup, later patients with the same illness
    // return early and show no second popup.
    DiscoverIllness(illnessType);

    UIController.Instance.PatientUnlockedPopup.Refresh(illnessType);

  }

  #endregion
}
