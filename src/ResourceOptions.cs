/*
 * Static lookup tables map patient subclasses to a resources folder, portrait sprite name and
 * model type. They map illnesses to a resource name and model type, and model types to a model
 * folder name. A static constructor then inverts the illness table into IllnessResourceNames so an
 * illness can be found from its resource name. Each public getter checks ContainsKey before
 * indexing, so unknown keys fall back to null, PatientModelType.RegularMale or IllnessType.None
 * depending on the getter, and callers must handle those fallbacks.
 */
#pragma warning disable 0219

using System.Collections.Generic;

/// <summary>
/// Small class where core resource reference and information is stored.
/// *Note* - This is a temp file location until we have an improved way to handle patient subclasses
/// and their gameplay related data. Then we should put the resource options inside their respective
/// managers.
/// </summary>
public class ResourceOptions {

    /// <summary>
    /// Per-subclass record whose public fields are assigned only by its constructor.
    /// </summary>
    class PatientSubclassOptions {
        public string ResourcesFolder;
        public string PortraitSpriteName;
        public PatientModelType ModelType;

        public PatientSubclassOptions(string folderName, string portraitSpriteName, PatientModelType modelType) {
            this.ResourcesFolder = folderName;
            this.PortraitSpriteName = portraitSpriteName;
            this.ModelType = modelType;
        }
    }

    /// <summary>
    /// Most entries point into Illnesses/ with a sprite name equal to the last path part: for
    /// example, RegularMale resolves to folder Illnesses/Flu and sprite Flu. The two VIP subclasses
    /// use a bare folder name with no Illnesses/ prefix.
    /// </summary>
    private static Dictionary<PatientSubClass, PatientSubclassOptions> patientSubClassOptions
        = new Dictionary<PatientSubClass, PatientSubclassOptions>() {
            // If a subclass does not have a folder name or portrait sprite name, the game
            // may crash. Please ensure each patient subclass has data here.

            { PatientSubClass.RegularMale,
                new PatientSubclassOptions (
                    "Illnesses/Flu",
                    "Flu",
                    PatientModelType.RegularMale)},

            { PatientSubClass.RegularFemale,
                new PatientSubclassOptions (
                    "Illnesses/EnlargedHeart",
                    "EnlargedHeart",
                    PatientModelType.BlackFemale)},

            { PatientSubClass.OldMale,
                new PatientSubclassOptions (
                    "Illnesses/LungDisease",
                    "LungDisease",
                    PatientModelType.WheelchairGrandpa)},

            { PatientSubClass.OldFemale,
                new PatientSubclassOptions (
                    "Illnesses/SinusDisease",
                    "SinusDisease",
                    PatientModelType.WalkerGrandma)},

            { PatientSubClass.UpperMiddleMale,
                new PatientSubclassOptions (
                    "Illnesses/Allergy",
                    "Allergy",
                    PatientModelType.AsianHipster)},

            { PatientSubClass.UpperMiddleFemale,
                new PatientSubclassOptions (
                    "Illnesses/HeartValveProblem",
                    "HeartValveProblem",
                    PatientModelType.WhiteFemale)},

            { PatientSubClass.RichFemale,
                new PatientSubclassOptions (
                    "Illnesses/FracturedRib",
                    "FracturedRib",
                    PatientModelType.RichAsianFemale)},

            { PatientSubClass.RichMale,
                new PatientSubclassOptions (
                    "Illnesses/Pneumonia",
                    "Pneumonia",
                    PatientModelType.Arab)},

            { PatientSubClass.VipFemale,
                new PatientSubclassOptions (
                    "Madonna",
                    "Madonna",
                    PatientModelType.Madonna)},

            { PatientSubClass.VipMale,
                new PatientSubclassOptions (
                    "Usain",
                    "Usain",
                    PatientModelType.Usain)},
        };

    /// <summary>
    /// Per-illness record; the constructor parameter named as a folder is stored as ResourcesName,
    /// which GetIllnessResourcesFolderName returns unchanged.
    /// </summary>
    class IllnessOptions {
        public string ResourcesName;
        public PatientModelType ModelType;

        public IllnessOptions(string resourcesFolder,
            PatientModelType modelType) {
            this.ResourcesName = resourcesFolder;
            this.ModelType = modelType;
        }
    }

    /// <summary>
    /// Resource names here also become keys of the reverse map built in the static constructor, so
    /// each must be unique and is matched exactly, including letter case and the space in the
    /// common cold entry.
    /// </summary>
    private static Dictionary<IllnessType, IllnessOptions> illnessOptions
        = new Dictionary<IllnessType, IllnessOptions>() {
            { IllnessType.CommonCold, new IllnessOptions("Common Cold", PatientModelType.RegularMale)},
            { IllnessType.SkinRash, new IllnessOptions("SkinRash", PatientModelType.BlackFemale)},
            { IllnessType.Flu, new IllnessOptions("Flu", PatientModelType.RegularMale)},
            { IllnessType.Anemia, new IllnessOptions("Anemia", PatientModelType.BlackFemale)},
            { IllnessType.HighBloodSugar, new IllnessOptions("HighBloodSugar", PatientModelType.RegularMale)},
            { IllnessType.Intoxication, new IllnessOptions("Intoxication", PatientModelType.RichAsianFemale)},
            { IllnessType.Laryngitis, new IllnessOptions("Laryngitis", PatientModelType.WhiteFemale)},
            { IllnessType.StrepThroat, new IllnessOptions("StrepThroat", PatientModelType.BlackFemale)},
            { IllnessType.FracturedNose, new IllnessOptions("FracturedNose", PatientModelType.AsianHipster)},
            { IllnessType.SinusDisease, new IllnessOptions("SinusDisease", PatientModelType.WalkerGrandma)},
            { IllnessType.SprainedWrist, new IllnessOptions("SprainedWrist", PatientModelType.WheelchairGrandpa)},
            { IllnessType.SprainedAnkle, new IllnessOptions("SprainedAnkle", PatientModelType.RegularMale)},
            { IllnessType.FracturedRib, new IllnessOptions("FracturedRib", PatientModelType.WhiteFemale)},
            { IllnessType.Allergy, new IllnessOptions("Allergy", PatientModelType.AsianHipster)},
            { IllnessType.Tuberculosis, new IllnessOptions("Tuberculosis", PatientModelType.WalkerGrandma)},
            { IllnessType.Pneumonia, new IllnessOptions("Pneumonia", PatientModelType.Arab)},
            { IllnessType.LungDisease, new IllnessOptions("LungDisease", PatientModelType.WheelchairGrandpa)},
            { IllnessType.Insomnia, new IllnessOptions("Insomnia", PatientModelType.RichAsianFemale)},
            { IllnessType.Anxiety, new IllnessOptions("Anxiety", PatientModelType.AsianHipster)},
            { IllnessType.Paranoia, new IllnessOptions("Paranoia", PatientModelType.WhiteFemale)},
            { IllnessType.Arrhythmia, new IllnessOptions("Arrhythmia", PatientModelType.WheelchairGrandpa)},
            { IllnessType.EnlargedHeart, new IllnessOptions("EnlargedHeart", PatientModelType.BlackFemale)},
            { IllnessType.Atherosclerosis, new IllnessOptions("Atherosclerosis", PatientModelType.Arab)},
            { IllnessType.HeartValveProblem, new IllnessOptions("HeartValveProblem", PatientModelType.WhiteFemale)},
            { IllnessType.Appendicitis, new IllnessOptions("Appendicitis", PatientModelType.Arab)},
            { IllnessType.Diarrhea, new IllnessOptions("Diarrhea", PatientModelType.AsianHipster)},
            { IllnessType.Gallstones, new IllnessOptions("Gallstones", PatientModelType.RichAsianFemale)},
            { IllnessType.Prinzmetal, new IllnessOptions("Prinzmetal", PatientModelType.AsianHipster)},

            { IllnessType.Glaucoma, new IllnessOptions("Glaucoma", PatientModelType.WheelchairGrandpaGlassesHair)},
            { IllnessType.Astigmatism, new IllnessOptions("Astigmatism", PatientModelType.AsianHipsterSunglasses)},
            { IllnessType.Cataract, new IllnessOptions("Cataract", PatientModelType.WheelchairGrandpaShortHair)},
            { IllnessType.KidneyDisease, new IllnessOptions("KidneyDisease", PatientModelType.WalkerGrandmaBun)},
            { IllnessType.Thyroiditis, new IllnessOptions("Thyroiditis", PatientModelType.AsianSchoolgirl)},
            { IllnessType.PulmonaryFibrosis, new IllnessOptions("PulmonaryFibrosis", PatientModelType.AsianPsy)},
            { IllnessType.CoronaryArtery, new IllnessOptions("CoronaryArtery", PatientModelType.Arab)},
            { IllnessType.Dermatitis, new IllnessOptions("Dermatitis", PatientModelType.BlackFemaleGlasses)},
            { IllnessType.SkinInfection, new IllnessOptions("SkinInfection", PatientModelType.RegularMaleBuff)},
            { IllnessType.KeloidScar, new IllnessOptions("KeloidScar", PatientModelType.RegularMaleHat)},
            { IllnessType.Thrombus, new IllnessOptions("Thrombus", PatientModelType.RichAsianFemaleShortHair)},
    };

    /// <summary>
    /// Public and mutable, but filled only by the static constructor, mapping each illness resource
    /// name back to its IllnessType.
    /// </summary>
    public static Dictionary<string, IllnessType> IllnessResourceNames;

    /// <summary>
    /// Holds only the folder name for one model type.
    /// </summary>
    class PatientModelOptions {
        public string ResourcesFolder;

        public PatientModelOptions(string resourcesFolder) {
            this.ResourcesFolder = resourcesFolder;
        }
    }

    /// <summary>
    /// Every model type used by the subclass and illness tables above has an entry here, as does
    /// the RegularMale fallback, so GetPatientModelFolder returns a folder for any model type those
    /// getters produce.
    /// </summary>
    private static Dictionary<PatientModelType, PatientModelOptions> patientModelOptions
        = new Dictionary<PatientModelType, PatientModelOptions>() {
            { PatientModelType.RegularMale, new PatientModelOptions("Regular male")},
            { PatientModelType.BlackFemale, new PatientModelOptions("Black female")},
            { PatientModelType.WalkerGrandma, new PatientModelOptions("Walker grandma")},
            { PatientModelType.WheelchairGrandpa, new PatientModelOptions("Wheelchair grandpa")},
            { PatientModelType.AsianHipster, new PatientModelOptions("Asian hipster")},
            { PatientModelType.WhiteFemale, new PatientModelOptions("White female")},
            { PatientModelType.RichAsianFemale, new PatientModelOptions("Rich asian female")},
            { PatientModelType.Arab, new PatientModelOptions("Arab")},
            { PatientModelType.AsianPsy, new PatientModelOptions("Asian psy")},
            { PatientModelType.Madonna, new PatientModelOptions("Madonna")},
            { PatientModelType.Usain, new PatientModelOptions("Usain")},

            { PatientModelType.AsianHipsterSunglasses, new PatientModelOptions("Asian hipster sunglasses")},
            { PatientModelType.AsianSchoolgirl, new PatientModelOptions("Rich asian schoolgirl")},
            { PatientModelType.BlackFemaleGlasses, new PatientModelOptions("Black female glasses")},
            { PatientModelType.WalkerGrandmaBun, new PatientModelOptions("Walker grandma bun hair")},
            { PatientModelType.RegularMaleBuff, new PatientModelOptions("Regular male buff")},
            { PatientModelType.RegularMaleHat, new PatientModelOptions("Regular male hat")},
            { PatientModelType.WheelchairGrandpaShortHair, new PatientModelOptions("Wheelchair grandpa short hair")},
            { PatientModelType.WheelchairGrandpaGlassesHair, new PatientModelOptions("Wheelchair grandpa glasses hair")},
            { PatientModelType.RichAsianFemaleShortHair, new PatientModelOptions("Rich asian female shorthair")},
    };

    /// <summary>
    /// C# runs all static field initializers before the static constructor body, so illnessOptions
    /// is already filled when the loop reads it; this runs once, on first use of the class.
    /// </summary>
    static ResourceOptions() {

        IllnessResourceNames = new Dictionary<string, IllnessType>();

        foreach(IllnessType illness in illnessOptions.Keys) {
            string folderName = GetIllnessResourcesFolderName(illness);
            // Assigning through the indexer rather than Add means a repeated resource name would
            // overwrite instead of throwing, keeping the last illness enumerated for that name. In
            // the current table each name is distinct: for example, Flu maps back to
            // IllnessType.Flu.
            IllnessResourceNames[folderName] = illness;
        }
    }

    // Options retrieval query

    public static string GetPatientResourcesFolderName(PatientSubClass subclass) {
        // Null here means the subclass has no entry in patientSubClassOptions.
        PatientSubclassOptions options = GetSubclassOptions(subclass);

        if(options != null) {
            return options.ResourcesFolder;
        }
        return null;
    }

    /// <summary>
    /// The sprite name comes from the same record as the folder, so both are null together for an
    /// unlisted subclass.
    /// </summary>
    public static string GetPatientSpriteName(PatientSubClass subclass) {
        PatientSubclassOptions options = GetSubclassOptions(subclass);

        if(options != null) {
            return options.PortraitSpriteName;
        }
        return null;
    }

    /// <summary>
    /// An unlisted subclass gets the RegularMale model instead of an error, while the folder and
    /// sprite getters return null for it.
    /// </summary>
    public static PatientModelType GetSubclassModelType(PatientSubClass subclass) {
        PatientSubclassOptions options = GetSubclassOptions(subclass);

        if(options != null) {
            return options.ModelType;
        }
        return PatientModelType.RegularMale;
    }

    // Private methods

    private static PatientSubclassOptions GetSubclassOptions(PatientSubClass subclass) {
        // Sometimes a subclass may not have options set. Then null is returned

    #pragma warning disable 0162
        if(patientSubClassOptions.ContainsKey(subclass)) {
            // The folder, sprite and model-type getters all rely on this one lookup, so supporting
            // a new subclass needs only one new entry in the table above.
            return patientSubClassOptions[subclass];
        }

        return null;
    }

    // Illness Options

    public static string GetIllnessResourcesFolderName(IllnessType illness) {
        // Returns the stored resource name, such as Common Cold for IllnessType.CommonCold, and
        // null for any illness not listed, including IllnessType.None.
        IllnessOptions options = GetIllnessOptions(illness);

        if(options != null) {
            return options.ResourcesName;
        }
        return null;
    }

    public static IllnessType GetIllnessByResourceName(string resourceName) {
        // The dictionary uses the default string comparer, so matching is exact and
        // case-sensitive: Flu gives IllnessType.Flu, while flu gives IllnessType.None. A null name
        // makes ContainsKey throw ArgumentNullException.
        if(IllnessResourceNames.ContainsKey(resourceName)) {
            return IllnessResourceNames[resourceName];
        }
        return IllnessType.None;
    }

    public static PatientModelType GetIllnessModelType(IllnessType illnessType) {
        IllnessOptions options = GetIllnessOptions(illnessType);
        if(options != null) {
            return options.ModelType;
        }
        // Unlisted illnesses, including IllnessType.None, fall back to the RegularMale model.
        return PatientModelType.RegularMale;
    }

    private static IllnessOptions GetIllnessOptions(IllnessType illness) {

    #pragma warning disable 0162
        // Checked first so an unknown illness yields null instead of a KeyNotFoundException from
        // the indexer.
        if(illnessOptions.ContainsKey(illness)) {
            return illnessOptions[illness];
        }

        return null;
    }

    // Patient Model Options

    public static string GetPatientModelFolder(PatientModelType modelType) {
        // Reads the table directly instead of through a private helper, with the same null result
        // for an unknown model type.
        if(patientModelOptions.ContainsKey(modelType)) {
            PatientModelOptions options = patientModelOptions[modelType];
            return options.ResourcesFolder;
        }
        return null;
    }
}
