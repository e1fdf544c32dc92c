/*
 * A lazily created singleton that owns object pools for rooms, props, prop models per type and
 * variation, person base objects, staff models with variants, patient models and treatment time
 * displays. The first access to Instance loads the fixed prefabs from Resources and builds their
 * pools. Prop model and patient model pools are created only on the first request for them.
 * Getters hand out pooled objects. Clear calls ClearPool on each pool that exists and keeps the
 * dictionaries and wrappers in place for later requests.
 */
using System.Collections.Generic;
using UnityEngine;

public class PooledResourceManager
{
    private static PooledResourceManager instance;
    /// <summary>
    /// Creating the instance also runs InitResources, so the getters can rely on the fixed pools
    /// being built.
    /// </summary>
    public static PooledResourceManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PooledResourceManager();
                instance.InitResources();
            }

            return instance;
        }
    }

    /// <summary>
    /// One base pool per person type: Doctor, Nurse and Handyman share the staff base prefab, while
    /// Patient has its own.
    /// </summary>
    private Dictionary<PersonType, MonoPoolWrapper<MonoPoolObject>> basePeopleObjects;

    /// <summary>
    /// Filled on demand by InitPatientModelPool. A value is null when its prefab failed to load.
    /// </summary>
    private Dictionary<PatientModelType, MonoPoolWrapper<MonoPoolObject>> patientModelsByType;

    /// <summary>
    /// Each person type maps to a list of model variants, indexed by modelVariation modulo the list
    /// size.
    /// </summary>
    private Dictionary<PersonType, List<MonoPoolWrapper<MonoPoolObject>>> staffModels;

    private MonoPoolWrapper<MonoPoolObject> propObjects;

    private MonoPoolWrapper<MonoPoolObject> roomObjects;
    /// <summary>
    /// Each prop type maps to an array sized by its variation count. A slot stays null until that
    /// variation is first requested.
    /// </summary>
    private Dictionary<PropType, MonoPoolWrapper<MonoPoolObject>[]> propModels;
    private MonoPoolWrapper<InstantTimeDisplay> timeDisplayObjects;
    
    /// <summary>
    /// Guards InitResources so that prefabs are loaded and pools built only once per instance.
    /// </summary>
    private bool initialized;

    public void Clear()
    {
        roomObjects.ClearPool();
        propObjects.ClearPool();
        // Prop model and patient model entries can be null because those pools are built on
        // demand, hence the checks. The other pools and staff variants are all created in
        // InitResources.
        foreach (MonoPoolWrapper<MonoPoolObject>[] list in propModels.Values)
        {
            for (int i = 0; i < list.Length; ++i)
            {
                if (list[i] != null)
                {
                    list[i].ClearPool();
                }
            }
        }

        foreach (MonoPoolWrapper<MonoPoolObject> baseObject in basePeopleObjects.Values)
        {
            baseObject.ClearPool();
        }

        foreach (MonoPoolWrapper<MonoPoolObject> patientModel in patientModelsByType.Values)
        {
            if (patientModel != null)
            {
                patientModel.ClearPool();
            }
        }

        foreach (List<MonoPoolWrapper<MonoPoolObject>> list in staffModels.Values)
        {
            for (int i = 0; i < list.Count; ++i )
            {
                list[i].ClearPool();
            }
        }

        timeDisplayObjects.ClearPool();
    }

    public void InitResources()
    {
        if (initialized)
        {
            return;
        }

        LoadGridItemPrefabs();
        LoadPeoplePrefabs();

        initialized = true;
    }

    public GameObject GetPropBaseObject()
    {
        return propObjects.GetObjectFromPool().gameObject;
    }

    public GameObject GetRoomBaseObject()
    {
        return roomObjects.GetObjectFromPool().gameObject;
    }

    public GameObject GetPatientModel(PatientSubClass subclass)
    {
        PatientModelType modelType = ResourceOptions.GetSubclassModelType(subclass);
        return GetPatientModelByType(modelType);
    }

    public GameObject GetPatientModelForIllness(IllnessType illness)
    {
        PatientModelType modelType = ResourceOptions.GetIllnessModelType(illness);
        return GetPatientModelByType(modelType);
    }

    /// <summary>
    /// Tries the cached pool first, then builds it and retries. If the prefab is missing, the
    /// stored value is null, so this returns null and each later request for that type tries the
    /// load again.
    /// </summary>
    private GameObject GetPatientModelByType(PatientModelType modelType)
    {
        if (patientModelsByType.ContainsKey(modelType) && patientModelsByType[modelType] != null)
        {
            return patientModelsByType[modelType].GetObjectFromPool().gameObject;
        }

        InitPatientModelPool(modelType);

        if (patientModelsByType.ContainsKey(modelType) && patientModelsByType[modelType] != null)
        {
            return patientModelsByType[modelType].GetObjectFromPool().gameObject;
        }

        return null;
    }

    public GameObject GetPersonBaseObject(PersonType personType, PersonGender gender)
    {
        // Female doctors are drawn from the nurse pools; GetStaffModel applies the same remap, so
        // the base object and the model stay consistent.
        if (personType == PersonType.Doctor && gender == PersonGender.Female)
        {
            personType = PersonType.Nurse;
        }

        if (basePeopleObjects.ContainsKey(personType))
        {
            return basePeopleObjects[personType].GetObjectFromPool().gameObject;
        }

        Debug.LogError("No gameobject loaded for person type " + personType);
        return null;
    }

    public GameObject GetStaffModel(PersonType personType, PersonGender gender, int modelVariation)
    {
        if (personType == PersonType.Doctor && gender == PersonGender.Female)
        {
            personType = PersonType.Nurse;
        }

        if (staffModels.ContainsKey(personType))
        {
            // Variations wrap around the available models: a Handyman with 2 variants and
            // modelVariation 3 uses index 3 % 2 = 1.
            int maxVariations = staffModels[personType].Count;
            MonoPoolWrapper<MonoPoolObject> pool = staffModels[personType][modelVariation % maxVariations];
            return pool.GetObjectFromPool().gameObject;
        }

        Debug.LogError("No staff model loaded for person type " + personType);
        return null;
    }

    public GameObject GetPropModel(PropType propType, int variation)
    {
        if (propModels.ContainsKey(propType))
        {
            MonoPoolWrapper<MonoPoolObject>[] models = propModels[propType];
            // Out-of-range variations are clamped instead of rejected: with 3 variants, 5 becomes
            // 2 and -1 becomes 0.
            variation = Mathf.Clamp(variation, 0, models.Length - 1);
            MonoPoolWrapper<MonoPoolObject> variationPool = models[variation];
            if (variationPool == null)
            {
                // CreatePropModelPool writes into this same array, so reading models[variation]
                // again picks up the new pool.
                CreatePropModelPool(propType, variation);
                variationPool = models[variation];
            }

            return variationPool.GetObjectFromPool().gameObject;
        }

        Debug.LogError("No prop model loaded for prop type " + propType);
        return null;
    }

    public InstantTimeDisplay GetTimeDisplayObject()
    {
        return timeDisplayObjects.GetObjectFromPool();
    }

    private void LoadGridItemPrefabs()
    {
        CreateRoomResourcePool();
        CreatePropResourcePool();
        CreatePropModelResourcePools();
        CreateTimeDisplayPool();
    }

    private void CreateRoomResourcePool()
    {
        // The result is used without a null check, so a missing prefab throws here, during
        // InitResources.
        MonoPoolObject prefab = (Resources.Load("Prefabs/Hospital/Room") as GameObject).GetComponent<MonoPoolObject>();

        roomObjects = new MonoPoolWrapper<MonoPoolObject>(prefab, 1, MonoPoolObject.DefaultSleepAction, MonoPoolObject.DefaultAwakeAction, null);
    }

    private void CreatePropResourcePool()
    {
        MonoPoolObject prefab = (Resources.Load("Prefabs/Hospital/Prop") as GameObject).GetComponent<MonoPoolObject>();

        propObjects = new MonoPoolWrapper<MonoPoolObject>(prefab, 1, MonoPoolObject.DefaultSleepAction, MonoPoolObject.DefaultAwakeAction, null);
    }

    private void CreatePropModelResourcePools()
    {
        propModels = new Dictionary<PropType, MonoPoolWrapper<MonoPoolObject>[]>();

        IEnumerable<PropType> values = EnumUtil.GetValues<PropType>();
        foreach (PropType type in values)
        {
            if (type == PropType.Invalid)
            {
                continue; // the empty prop type has no definition and no models
            }
            int variationsCount = PropDefinition.GetPropVariationsCount(type);
            // Only the array is allocated here. Prefab loading for each slot is left to
            // CreatePropModelPool on first request.
            propModels[type] = new MonoPoolWrapper<MonoPoolObject>[variationsCount];

            for (int i = 0; i < variationsCount; ++i)
            {
                propModels[type][i] = null;
            }
        }
    }

    private void CreatePropModelPool(PropType propType, int variation)
    {
        string propModelPath = PropDefinition.GetPropModelName(propType, variation);
        GameObject prefabObject = Resources.Load(propModelPath) as GameObject;
        if (prefabObject == null)
        {
            // Unlike patient models, a missing prop prefab throws. The exception propagates out of
            // GetPropModel, no pool is stored, and a later call tries the load again.
            throw new System.Exception("Could not load " + propModelPath);
        }

        MonoPoolObject prefab = prefabObject.GetComponent<MonoPoolObject>();
        if (prefab == null)
        {
            throw new System.Exception("Could not find MonoPoolObject component on prefab " + propModelPath);
        }

        // These pools start with an initial count of 0, while the fixed pools built in
        // InitResources start at 1.
        int initialCount = 0;
        MonoPoolWrapper<MonoPoolObject> newPropPool = new MonoPoolWrapper<MonoPoolObject>(prefab, initialCount, MonoPoolObject.DefaultSleepAction, MonoPoolObject.DefaultAwakeAction, propModelPath);
        propModels[propType][variation] = newPropPool;
    }

    private void LoadPeoplePrefabs()
    {
        CreateBasePersonObjectPools();
        CreateStaffMemberPools();
        CreatePatientModelPools();
    }

    private void CreateBasePersonObjectPools()
    {
        basePeopleObjects = new Dictionary<PersonType, MonoPoolWrapper<MonoPoolObject>>();

        MonoPoolObject prefab = (Resources.Load("Prefabs/People/StaffBase") as GameObject).GetComponent<MonoPoolObject>();
        MonoPoolObject patientPrefab = (Resources.Load("Prefabs/People/PatientBase") as GameObject).GetComponent<MonoPoolObject>();
        // All four base pools share this name argument.
        string name = "BasePeopleObjects";

        basePeopleObjects[PersonType.Patient] = new MonoPoolWrapper<MonoPoolObject>(patientPrefab, 1, MonoPoolObject.DefaultSleepAction, MonoPoolObject.DefaultAwakeAction, name);
        basePeopleObjects[PersonType.Doctor] = new MonoPoolWrapper<MonoPoolObject>(prefab, 1, MonoPoolObject.DefaultSleepAction, MonoPoolObject.DefaultAwakeAction, name);
        basePeopleObjects[PersonType.Nurse] = new MonoPoolWrapper<MonoPoolObject>(prefab, 1, MonoPoolObject.DefaultSleepAction, MonoPoolObject.DefaultAwakeAction, name);
        basePeopleObjects[PersonType.Handyman] = new MonoPoolWrapper<MonoPoolObject>(prefab, 1, MonoPoolObject.DefaultSleepAction, MonoPoolObject.DefaultAwakeAction, name);
    }

    private void CreateStaffMemberPools()
    {
        staffModels = new Dictionary<PersonType, List<MonoPoolWrapper<MonoPoolObject>>>();

        GameObject doctorObject = Resources.Load("Prefabs/People/Doctor male") as GameObject;
        MonoPoolObject doctorPrefab = doctorObject.GetComponent<MonoPoolObject>();
        staffModels[PersonType.Doctor] = new List<MonoPoolWrapper<MonoPoolObject>>()
        {
            new MonoPoolWrapper<MonoPoolObject>(doctorPrefab, 1, MonoPoolObject.DefaultSleepAction, MonoPoolObject.DefaultAwakeAction, "Doctors")
        };

        // The Nurse pool is built from the female doctor prefab, which fits the female-doctor
        // remap in the getters.
        GameObject nurseObject = Resources.Load("Prefabs/People/Doctor female") as GameObject;
        MonoPoolObject nursePrefab = nurseObject.GetComponent<MonoPoolObject>();
        staffModels[PersonType.Nurse] = new List<MonoPoolWrapper<MonoPoolObject>>()
        {
            new MonoPoolWrapper<MonoPoolObject>(nursePrefab, 1, MonoPoolObject.DefaultSleepAction, MonoPoolObject.DefaultAwakeAction, "Nurses")
        };

        GameObject handyObject = Resources.Load("Prefabs/People/Handyman") as GameObject;
        MonoPoolObject handyPrefab = handyObject.GetComponent<MonoPoolObject>();

        GameObject handyGliObject = Resources.Load("Prefabs/People/Handyman glassless") as GameObject;
        MonoPoolObject handyGliPrefab = handyGliObject.GetComponent<MonoPoolObject>();
        // Two Handyman variants: GetStaffModel chooses between them by whether modelVariation is
        // even or odd.
        staffModels[PersonType.Handyman] = new List<MonoPoolWrapper<MonoPoolObject>>()
        {
            new MonoPoolWrapper<MonoPoolObject>(handyPrefab, 1, MonoPoolObject.DefaultSleepAction, MonoPoolObject.DefaultAwakeAction, "Handymen"),
            new MonoPoolWrapper<MonoPoolObject>(handyGliPrefab, 1, MonoPoolObject.DefaultSleepAction, MonoPoolObject.DefaultAwakeAction, "Handymen")
        };
    }

    private void CreatePatientModelPools()
    {
        // Only the empty dictionary is made here; each model type gets its pool on first request.
        patientModelsByType = new Dictionary<PatientModelType, MonoPoolWrapper<MonoPoolObject>>();
    }

    private void InitPatientModelPool(PatientModelType modelType)
    {
        string modelTypeName = ResourceOptions.GetPatientModelFolder(modelType);
        // This exit stores nothing, so the type stays absent and GetPatientModelByType returns
        // null.
        if (modelTypeName == null)
        {
            CrashManager.LogException("LoadingException", "No patient model folder exists for model " + modelType);
            return;
        }

        MonoPoolWrapper<MonoPoolObject> newModelPool = CreatePatientModelPool(modelTypeName);
        patientModelsByType[modelType] = newModelPool;
    }

    private MonoPoolWrapper<MonoPoolObject> CreatePatientModelPool(string modelName)
    {
        string basePath = "Prefabs/People/Patients/Models/";
        string path = basePath + modelName;

        GameObject prefabObject = Resources.Load(path) as GameObject;
        // Covers both a missing resource and a prefab without the pool component; either case
        // returns null.
        MonoPoolObject prefab = prefabObject != null ? prefabObject.GetComponent<MonoPoolObject>() : null;
        if (prefab == null)
        {
            CrashManager.LogException("LoadingException", "No patient model could be found at " + modelName);
            return null;
        }

        return new MonoPoolWrapper<MonoPoolObject>(prefab, 0, MonoPoolObject.DefaultSleepAction, MonoPoolObject.DefaultAwakeAction, modelName);
    }

    private void CreateTimeDisplayPool()
    {
        InstantTimeDisplay prefab = (Resources.Load("Prefabs/Hospital/TreatmentSlotDisplay") as GameObject).GetComponent<InstantTimeDisplay>();

        // The default actions take a MonoPoolObject, so they are wrapped in lambdas typed for
        // InstantTimeDisplay to fit the pool's generic parameter.
        System.Action<InstantTimeDisplay> sleepAction = (target) => MonoPoolObject.DefaultSleepAction(target);
        System.Action<InstantTimeDisplay> awakeAction = (target) => MonoPoolObject.DefaultAwakeAction(target);
        int initialCount = 1;
        timeDisplayObjects = new MonoPoolWrapper<InstantTimeDisplay>(prefab, initialCount, sleepAction, awakeAction, null);
    }
}
