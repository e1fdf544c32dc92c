/*
 * Builds a fixed catalogue of shared illness objects, each held in a public static readonly field
 * and created when the type's static fields are first initialised. Each regular entry calls the
 * Illness constructor with these arguments in order: two string identifiers ending in _NAME and
 * _DESC, an IllnessType, an int, a float, the literal 1, a value from the private _REP constants,
 * a RoomType list, a list of Booster_ warehouse items and IllnessClass.Regular. The special
 * entries build SpecialIllness objects and store them in Illness-typed fields. Each takes a name
 * string, an IllnessType, four SpecialSymptomType values and one RoomType. That RoomType is
 * Pharmacy in all of them except Special_Flu, which passes RoomType.None. Callers read the fields
 * through the type name, and no code in this class writes to them after initialisation.
 */
using System.Collections.Generic;

/// <summary>
/// The class holds only constants and static fields. Creating an instance gives access to nothing
/// extra, so every entry is reached as IllnessDefinition.fieldName, for example
/// IllnessDefinition.flu.
/// </summary>
public class IllnessDefinition
{
    /// <summary>
    /// These private compile-time values fill the seventh constructor argument of the regular
    /// entries below. Because they are const, the compiler substitutes each value at its point of
    /// use. Moving, regrouping or reordering these declarations therefore changes no entry; only
    /// editing a value does.
    /// </summary>
    private const int Common_Cold_REP = 0;
    /// <summary>
    /// The skinRash entry passes this 5 as its seventh argument.
    /// </summary>
    private const int Skin_Rash_REP = 5;
    /// <summary>
    /// The anemia entry passes this 10 as its seventh argument.
    /// </summary>
    private const int Anemia_REP = 10;
    /// <summary>
    /// The highBloodSugar entry passes this 40 as its seventh argument.
    /// </summary>
    private const int HighBloodSugar_REP = 40;
    /// <summary>
    /// This 65 has two uses. The flu entry passes it as its seventh argument. Eight entries also
    /// pass it as their fourth argument: commonCold, skinRash, flu, anemia, highBloodSugar,
    /// allergy, anxiety and arrhythmia. Editing this one number therefore changes the fourth
    /// argument of all eight and the seventh argument of flu together.
    /// </summary>
    private const int Flu_REP = 65;
    private const int Laryngitis_REP = 100;
    private const int StrepThroat_REP = 180;
    /// <summary>
    /// Declaration order does not follow value here. SprainedWrist_REP is 340, yet SinusDisease_REP
    /// on the next line is only 300. Anything that needs these values ranked has to compare the
    /// numbers rather than rely on where they sit in this list.
    /// </summary>
    private const int SprainedWrist_REP = 340;
    private const int SinusDisease_REP = 300;
    private const int SprainedAnkle_REP = 450;
    private const int Allergy_REP = 600;
    /// <summary>
    /// This 950 is declared ahead of three smaller values: LungDisease_REP 750, Intoxication_REP
    /// 850 and Pneumonia_REP 900.
    /// </summary>
    private const int Tuberculosis_REP = 950;
    private const int LungDisease_REP = 750;
    private const int Intoxication_REP = 850;

    /// <summary>
    /// Pneumonia_REP, 900, sits between Intoxication_REP 850 and Tuberculosis_REP 950 by value.
    /// </summary>
    private const int Pneumonia_REP = 900;

    /// <summary>
    /// From 1000 to 2100 this block rises in declaration order. The entries using these values
    /// appear in a different order below, for example fracturedRib at 1100 before arrhythmia at
    /// 1400.
    /// </summary>
    private const int FracturedNose_REP = 1000;
    private const int FracturedRib_REP = 1100;
    private const int Arrhythmia_REP = 1400;
    private const int Atherosclerosis_REP = 1550;
    private const int Anxiety_REP = 1700;
    private const int Insomnia_REP = 1900;
    private const int Paranoia_REP = 2100;

    /// <summary>
    /// The values in this block climb from 2200 to 4500. They feed enlargedHeart,
    /// heartValveProblem, appendicitis, diarrhea, gallstones and prinzmetal.
    /// </summary>
    private const int EnlargedHeart_REP = 2200;
    private const int HeartValveProblem_REP = 2500;
    private const int Appendicitis_REP = 2700;
    private const int Diarrhea_REP = 2900;
    private const int Gallstones_REP = 3500;
    /// <summary>
    /// Prinzmetal_REP, 4500, is the largest value before the jump to the 12000-range constants that
    /// follow.
    /// </summary>
    private const int Prinzmetal_REP = 4500;
    
    /// <summary>
    /// These two eye values, 12000 and 12500, are declared before kidneydisease_REP (5500) and
    /// thyroiditis_REP (5750), although both of those are smaller.
    /// </summary>
    private const int astigmatism_REP = 12000;
    private const int glaucoma_REP = 12500;

    /// <summary>
    /// The dermatitis and skininfection entries pass 15000 and 17500 respectively.
    /// </summary>
    private const int dermatitis_REP = 15000;
    private const int skininfection_REP = 17500;

    /// <summary>
    /// By value, 5500 falls between Prinzmetal_REP at 4500 and thyroiditis_REP at 5750.
    /// </summary>
    private const int kidneydisease_REP = 5500;

    /// <summary>
    /// The thyroiditis entry passes this 5750 as its seventh argument.
    /// </summary>
    private const int thyroiditis_REP = 5750;

    /// <summary>
    /// The coronaryarterydisease entry passes 20000 and the pulmonaryfibrosis entry passes 20500.
    /// </summary>
    private const int coronaryarterydisease_REP = 20000;
    private const int pulmonaryfibrosis_REP = 20500;

    /// <summary>
    /// Among these last three, cataract_REP is declared last but has the smallest value. The
    /// ascending order is cataract 21000, keloidscar 21500, thrombus 22500.
    /// </summary>
    private const int keloidscar_REP = 21500;
    private const int thrombus_REP = 22500;
    private const int cataract_REP = 21000;

    #region Illness Definitions

    /// <summary>
    /// The static fields are initialised in the order they are written, but no initialiser reads
    /// another field, only constants, so reordering the entries is harmless. This entry passes a
    /// literal 0 as its seventh argument, the lowest in the table. The fourth argument Flu_REP
    /// resolves to 65. The float 5.0 matches flu and highBloodSugar.
    /// </summary>
    public static readonly Illness commonCold = new Illness("ILLNESS_DEF_COMMONCOLD_NAME", "ILLNESS_DEF_COMMONCOLD_DESC", IllnessType.CommonCold, Flu_REP, 5.0f, 1, 0,   //2 medicos
        new List<RoomType> { RoomType.GP, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_HerbalTea, WarehouseItemType.Booster_Vitamins }, IllnessClass.Regular);

    /// <summary>
    /// This entry uses the same two rooms as commonCold, GP then Pharmacy. It swaps HerbalTea for
    /// Bandages. Its float 6.0 is the highest passed anywhere in the table, and its seventh
    /// argument resolves to 5.
    /// </summary>
    public static readonly Illness skinRash = new Illness("ILLNESS_DEF_SKINRASH_NAME", "ILLNESS_DEF_SKINRASH_DESC", IllnessType.SkinRash, Flu_REP, 6.0f, 1, Skin_Rash_REP,   //2 medicos
        new List<RoomType> { RoomType.GP, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_Bandages, WarehouseItemType.Booster_Vitamins }, IllnessClass.Regular);

    /// <summary>
    /// Flu_REP fills both the fourth and seventh positions, so both values are 65. This is the
    /// first list to include Lab and TreatmentRoom, and the first entry with three boosters.
    /// </summary>
    public static readonly Illness flu = new Illness("ILLNESS_DEF_FLU_NAME", "ILLNESS_DEF_FLU_DESC", IllnessType.Flu, Flu_REP, 5.0f, 1, Flu_REP,
         new List<RoomType> { RoomType.GP, RoomType.Lab, RoomType.TreatmentRoom }, new List<WarehouseItemType> { WarehouseItemType.Booster_Antibiotics, WarehouseItemType.Booster_HerbalTea, WarehouseItemType.Booster_Vitamins }, IllnessClass.Regular);

    /// <summary>
    /// The arguments resolve to 65, 4.5 and 10. Both BloodBag and Infusion appear here for the
    /// first time. The rooms are GP, Lab and Pharmacy.
    /// </summary>
    public static readonly Illness anemia = new Illness("ILLNESS_DEF_ANEMIA_NAME", "ILLNESS_DEF_ANEMIA_DESC", IllnessType.Anemia, Flu_REP, 4.5f, 1, Anemia_REP,
         new List<RoomType> { RoomType.GP, RoomType.Lab, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_BloodBag, WarehouseItemType.Booster_Infusion, WarehouseItemType.Booster_Vitamins }, IllnessClass.Regular);

    /// <summary>
    /// The room list matches flu's exactly, GP, Lab and TreatmentRoom, but there are only two
    /// boosters. The seventh argument resolves to 40.
    /// </summary>
    public static readonly Illness highBloodSugar = new Illness("ILLNESS_DEF_HIGHSUGAR_NAME", "ILLNESS_DEF_HIGHSUGAR_DESC", IllnessType.HighBloodSugar, Flu_REP, 5.0f, 1, HighBloodSugar_REP,
         new List<RoomType> { RoomType.GP, RoomType.Lab, RoomType.TreatmentRoom }, new List<WarehouseItemType> { WarehouseItemType.Booster_Infusion, WarehouseItemType.Booster_HerbalTea },IllnessClass.Regular);

    /// <summary>
    /// This is the first entry whose fourth argument is a literal, 55, not Flu_REP. Its seventh
    /// value is 850, higher than laryngitis (100) and strepThroat (180) declared after it, so the
    /// field order does not rank entries by that value. Ward appears here for the first time.
    /// </summary>
    public static readonly Illness intoxication = new Illness("ILLNESS_DEF_INTOXICATION_NAME", "ILLNESS_DEF_INTOXICATION_DESC", IllnessType.Intoxication, 55, 3.30f, 1, Intoxication_REP, //3 medicos
         new List<RoomType> { RoomType.GP, RoomType.Lab, RoomType.Ward }, new List<WarehouseItemType> { WarehouseItemType.Booster_Infusion, WarehouseItemType.Booster_HerbalTea, WarehouseItemType.Booster_BloodBag }, IllnessClass.Regular);

    /// <summary>
    /// The fourth argument is a literal 60, and ORL appears for the first time. The float is 3.33
    /// and the seventh argument resolves to 100.
    /// </summary>
    public static readonly Illness laryngitis = new Illness("ILLNESS_DEF_LARYNGITIS_NAME", "ILLNESS_DEF_LARYNGITIS_DESC", IllnessType.Laryngitis, 60, 3.33f, 1, Laryngitis_REP, //3 medicos
        new List<RoomType> { RoomType.GP, RoomType.ORL, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_HerbalTea, WarehouseItemType.Booster_Vitamins, WarehouseItemType.Booster_Painkillers }, IllnessClass.Regular);

    /// <summary>
    /// This four-room list combines Lab and ORL. Its float of 3.40 is slightly above laryngitis's
    /// 3.33, even though its seventh value is larger (180 against 100).
    /// </summary>
    public static readonly Illness strepThroat = new Illness("ILLNESS_DEF_STREPTHROAT_NAME", "ILLNESS_DEF_STREPTHROAT_DESC", IllnessType.StrepThroat, 60, 3.40f, 1, StrepThroat_REP, //4 medicos
        new List<RoomType> { RoomType.GP, RoomType.Lab, RoomType.ORL, RoomType.Pharmacy }, new List<WarehouseItemType> {  WarehouseItemType.Booster_Antibiotics, WarehouseItemType.Booster_HerbalTea, WarehouseItemType.Booster_Painkillers }, IllnessClass.Regular);

    /// <summary>
    /// XRay appears here for the first time. The arguments resolve to 55, 2.75 and 1000. The
    /// booster pair Bandages and Painkillers is reused by sprainedWrist, fracturedRib and
    /// sprainedAnkle.
    /// </summary>
    public static readonly Illness fracturedNose = new Illness("ILLNESS_DEF_FRACTUREDNOSE_NAME", "ILLNESS_DEF_FRACTUREDNOSE_DESC", IllnessType.FracturedNose, 55, 2.75f, 1, FracturedNose_REP, //4 medicos
        new List<RoomType> { RoomType.GP, RoomType.XRay, RoomType.ORL, RoomType.Ward }, new List<WarehouseItemType> { WarehouseItemType.Booster_Bandages, WarehouseItemType.Booster_Painkillers }, IllnessClass.Regular);

    /// <summary>
    /// The first three rooms, GP, XRay and ORL, are shared with fracturedNose, but this list ends
    /// in Pharmacy rather than Ward. The seventh argument resolves to 300.
    /// </summary>
    public static readonly Illness sinusDisease = new Illness("ILLNESS_DEF_SINUSDISEASE_NAME", "ILLNESS_DEF_SINUSDISEASE_DESC", IllnessType.SinusDisease, 55, 2.50f, 1, SinusDisease_REP, //4 medicos
        new List<RoomType> { RoomType.GP, RoomType.XRay, RoomType.ORL, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_HerbalTea, WarehouseItemType.Booster_Painkillers, WarehouseItemType.Booster_Antibiotics }, IllnessClass.Regular);

    /// <summary>
    /// Rooms and boosters are identical to sprainedAnkle. The two entries differ only in their
    /// float (2.25 here against 1.75) and their seventh value (340 against 450).
    /// </summary>
    public static readonly Illness sprainedWrist = new Illness("ILLNESS_DEF_SPRAINEDWRIST_NAME", "ILLNESS_DEF_SPRAINEDWRIST_DESC", IllnessType.SprainedWrist, 55, 2.25f, 1, SprainedWrist_REP, //3 medicos
        new List<RoomType> { RoomType.GP, RoomType.XRay, RoomType.TreatmentRoom }, new List<WarehouseItemType> { WarehouseItemType.Booster_Bandages, WarehouseItemType.Booster_Painkillers },IllnessClass.Regular);

    /// <summary>
    /// The float 1.75 equals sprainedAnkle's. The seventh argument is 1100, and the room list ends
    /// in Ward.
    /// </summary>
    public static readonly Illness fracturedRib = new Illness("ILLNESS_DEF_FRACTUREDRIB_NAME", "ILLNESS_DEF_FRACTUREDRIB_DESC", IllnessType.FracturedRib, 55, 1.75f, 1, FracturedRib_REP, //3 medicos
        new List<RoomType> { RoomType.GP, RoomType.XRay, RoomType.Ward }, new List<WarehouseItemType> { WarehouseItemType.Booster_Bandages, WarehouseItemType.Booster_Painkillers }, IllnessClass.Regular);

    /// <summary>
    /// This entry is the counterpart of sprainedWrist, with the values 55, 1.75 and 450.
    /// </summary>
    public static readonly Illness sprainedAnkle = new Illness("ILLNESS_DEF_SPRAINEDANKLE_NAME", "ILLNESS_DEF_SPRAINEDANKLE_DESC", IllnessType.SprainedAnkle, 55, 1.75f, 1, SprainedAnkle_REP,
         new List<RoomType> { RoomType.GP, RoomType.XRay, RoomType.TreatmentRoom }, new List<WarehouseItemType> { WarehouseItemType.Booster_Bandages, WarehouseItemType.Booster_Painkillers }, IllnessClass.Regular);

    /// <summary>
    /// Flu_REP returns as the fourth argument, giving 65. Pulmo and the Syringe booster appear here
    /// for the first time. The float is 1.35 and the seventh argument resolves to 600.
    /// </summary>
    public static readonly Illness allergy = new Illness("ILLNESS_DEF_ALLERGY_NAME", "ILLNESS_DEF_ALLERGY_DESC", IllnessType.Allergy, Flu_REP, 1.35f, 1, Allergy_REP,
        new List<RoomType> { RoomType.GP, RoomType.Pulmo, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_Vitamins, WarehouseItemType.Booster_HerbalTea, WarehouseItemType.Booster_Syringe }, IllnessClass.Regular);

    /// <summary>
    /// Unlike pneumonia and lungDisease, this room list ends in Pulmo and has no Pharmacy or Ward
    /// entry. Its float of 1.88 is higher than allergy's 1.35, even though its seventh value is
    /// larger (950).
    /// </summary>
    public static readonly Illness tuberculosis = new Illness("ILLNESS_DEF_TUBERCULOSIS_NAME", "ILLNESS_DEF_TUBERCULOSIS_DESC", IllnessType.Tuberculosis, 55, 1.88f, 1, Tuberculosis_REP, //4 
        new List<RoomType> { RoomType.GP,RoomType.Lab, RoomType.XRay, RoomType.Pulmo }, new List<WarehouseItemType> { WarehouseItemType.Booster_Antibiotics, WarehouseItemType.Booster_Infusion, WarehouseItemType.Booster_Syringe }, IllnessClass.Regular);

    /// <summary>
    /// The boosters are identical to tuberculosis: Antibiotics, Infusion and Syringe. The room list
    /// ends in Ward. The values are 1.20 and 900.
    /// </summary>
    public static readonly Illness pneumonia = new Illness("ILLNESS_DEF_PNEUMONIA_NAME", "ILLNESS_DEF_PNEUMONIA_DESC", IllnessType.Pneumonia, 55, 1.20f, 1, Pneumonia_REP, //4
        new List<RoomType> { RoomType.GP,RoomType.XRay ,RoomType.Pulmo, RoomType.Ward }, new List<WarehouseItemType> { WarehouseItemType.Booster_Antibiotics, WarehouseItemType.Booster_Infusion, WarehouseItemType.Booster_Syringe }, IllnessClass.Regular);

    /// <summary>
    /// The boosters match pneumonia's except that Painkillers replaces Antibiotics. The values are
    /// 1.40 and 750.
    /// </summary>
    public static readonly Illness lungDisease = new Illness("ILLNESS_DEF_LUNGDISEASE_NAME", "ILLNESS_DEF_LUNGDISEASE_DESC", IllnessType.LungDisease, 55, 1.40f, 1, LungDisease_REP, //4
       new List<RoomType> { RoomType.GP, RoomType.XRay, RoomType.Pulmo, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_Painkillers , WarehouseItemType.Booster_Infusion, WarehouseItemType.Booster_Syringe }, IllnessClass.Regular);

    /// <summary>
    /// Psychologist and the Antidepressants booster appear here for the first time. The arguments
    /// resolve to 65, 1.05 and 1700. Insomnia shares the same two boosters.
    /// </summary>
    public static readonly Illness anxiety = new Illness("ILLNESS_DEF_ANXIETY_NAME", "ILLNESS_DEF_ANXIETY_DESC", IllnessType.Anxiety, Flu_REP, 1.05f, 1, Anxiety_REP, //3
         new List<RoomType> { RoomType.GP, RoomType.Psychologist, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_Antidepressants, WarehouseItemType.Booster_HerbalTea }, IllnessClass.Regular);

    /// <summary>
    /// The float 1.05 matches anxiety's. Ward replaces Pharmacy in the room list, the fourth
    /// argument is 55, and the seventh argument resolves to 1900.
    /// </summary>
    public static readonly Illness insomnia = new Illness("ILLNESS_DEF_INSOMNIA_NAME", "ILLNESS_DEF_INSOMNIA_DESC", IllnessType.Insomnia, 55, 1.05f, 1, Insomnia_REP,
    new List<RoomType> { RoomType.GP, RoomType.Psychologist, RoomType.Ward }, new List<WarehouseItemType> { WarehouseItemType.Booster_Antidepressants, WarehouseItemType.Booster_HerbalTea }, IllnessClass.Regular);

    /// <summary>
    /// The fourth argument is 60 and the float is exactly 1.00. Painkillers replaces HerbalTea. The
    /// seventh argument resolves to 2100.
    /// </summary>
    public static readonly Illness paranoia = new Illness("ILLNESS_DEF_PARANOIA_NAME", "ILLNESS_DEF_PARANOIA_DESC", IllnessType.Paranoia, 60, 1.00f, 1, Paranoia_REP,
         new List<RoomType> { RoomType.GP, RoomType.Psychologist, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_Antidepressants, WarehouseItemType.Booster_Painkillers }, IllnessClass.Regular);

    /// <summary>
    /// This is the last entry whose fourth argument is Flu_REP, giving 65. Cardiologist appears for
    /// the first time. The Vitamins and HerbalTea booster pair recurs in several later entries.
    /// </summary>
    public static readonly Illness arrhythmia = new Illness("ILLNESS_DEF_ARRHYTHMIA_NAME", "ILLNESS_DEF_ARRHYTHMIA_DESC", IllnessType.Arrhythmia, Flu_REP, 1.20f, 1, Arrhythmia_REP,
        new List<RoomType> { RoomType.GP, RoomType.Cardiologist, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_Vitamins, WarehouseItemType.Booster_HerbalTea }, IllnessClass.Regular);

    /// <summary>
    /// OperatingRoom appears here for the first time. The room list is identical to
    /// heartValveProblem's. The values are 55, 1.00 and 2200.
    /// </summary>
    public static readonly Illness enlargedHeart = new Illness("ILLNESS_DEF_ENLARGEDHEART_NAME", "ILLNESS_DEF_ENLARGEDHEART_DESC", IllnessType.EnlargedHeart, 55, 1.00f, 1, EnlargedHeart_REP,
        new List<RoomType> { RoomType.GP, RoomType.XRay, RoomType.Cardiologist, RoomType.OperatingRoom }, new List<WarehouseItemType> { WarehouseItemType.Booster_Vitamins, WarehouseItemType.Booster_HerbalTea }, IllnessClass.Regular);

    /// <summary>
    /// The room list is the same as enlargedHeart's except that Pharmacy replaces OperatingRoom.
    /// The values are 1.05 and 1550.
    /// </summary>
    public static readonly Illness atherosclerosis = new Illness("ILLNESS_DEF_ATHEROSCLEROSIS_NAME", "ILLNESS_DEF_ATHEROSCLEROSIS_DESC", IllnessType.Atherosclerosis, 55, 1.05f, 1, Atherosclerosis_REP, //4
        new List<RoomType> { RoomType.GP, RoomType.XRay, RoomType.Cardiologist, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_Vitamins, WarehouseItemType.Booster_HerbalTea }, IllnessClass.Regular);

    /// <summary>
    /// The rooms and boosters match enlargedHeart exactly. The entry differs only in its fourth
    /// argument (60 against 55), its float (0.90 against 1.00) and its seventh value (2500 against
    /// 2200).
    /// </summary>
    public static readonly Illness heartValveProblem = new Illness("ILLNESS_DEF_HEARTVALVE_NAME", "ILLNESS_DEF_HEARTVALVE_DESC", IllnessType.HeartValveProblem, 60, 0.90f, 1, HeartValveProblem_REP, //4
        new List<RoomType> { RoomType.GP, RoomType.XRay, RoomType.Cardiologist, RoomType.OperatingRoom }, new List<WarehouseItemType> { WarehouseItemType.Booster_Vitamins, WarehouseItemType.Booster_HerbalTea }, IllnessClass.Regular);

    /// <summary>
    /// The fourth argument is 70, the largest literal in that position; thyroiditis uses it too.
    /// Gastro appears here for the first time. The seventh argument resolves to 2900.
    /// </summary>
    public static readonly Illness diarrhea = new Illness("ILLNESS_DEF_DIARRHEA_NAME", "ILLNESS_DEF_DIARRHEA_DESC", IllnessType.Diarrhea, 70, 0.90f, 1, Diarrhea_REP, //3
     new List<RoomType> { RoomType.GP, RoomType.Gastro, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_Infusion, WarehouseItemType.Booster_HerbalTea }, IllnessClass.Regular);

    /// <summary>
    /// Declared after diarrhea, yet its seventh value of 2700 is lower than diarrhea's 2900. Here
    /// OperatingRoom is followed by Ward, and Syringe and Bandages form the booster pair.
    /// </summary>
    public static readonly Illness appendicitis = new Illness("ILLNESS_DEF_APPENDICITIS_NAME", "ILLNESS_DEF_APPENDICITIS_DESC", IllnessType.Appendicitis, 60, 0.90f, 1, Appendicitis_REP, //4
         new List<RoomType> { RoomType.GP, RoomType.Gastro, RoomType.OperatingRoom, RoomType.Ward }, new List<WarehouseItemType> { WarehouseItemType.Booster_Syringe, WarehouseItemType.Booster_Bandages }, IllnessClass.Regular);

    /// <summary>
    /// This is the first five-room list, and MRI appears for the first time. The values are 0.95
    /// and 3500.
    /// </summary>
    public static readonly Illness gallstones = new Illness("ILLNESS_DEF_GALLSTONES_NAME", "ILLNESS_DEF_GALLSTONES_DESC", IllnessType.Gallstones, 55, 0.95f, 1, Gallstones_REP,
          new List<RoomType> { RoomType.GP, RoomType.Lab, RoomType.Gastro, RoomType.MRI, RoomType.OperatingRoom }, new List<WarehouseItemType> { WarehouseItemType.Booster_Painkillers, WarehouseItemType.Booster_HerbalTea }, IllnessClass.Regular);

    /// <summary>
    /// This list pairs Cardiologist with MRI. The float 0.80 and the seventh value 4500 are both
    /// set here.
    /// </summary>
    public static readonly Illness prinzmetal = new Illness("ILLNESS_DEF_PRINZMETAL_NAME", "ILLNESS_DEF_PRINZMETAL_DESC", IllnessType.Prinzmetal, 55, 0.80f, 1, Prinzmetal_REP, //4
         new List<RoomType> { RoomType.GP, RoomType.Cardiologist, RoomType.MRI, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_Vitamins, WarehouseItemType.Booster_HerbalTea }, IllnessClass.Regular);

    /// <summary>
    /// Ultrasound appears here for the first time. The room list ends in TreatmentRoom. The values
    /// are 0.90 and 5500, with BloodBag and Infusion as boosters.
    /// </summary>
    public static readonly Illness kidneydisease = new Illness("ILLNESS_DEF_KIDNEYDISEASE_NAME", "ILLNESS_DEF_KIDNEYDISEASE_DESC", IllnessType.KidneyDisease, 55, 0.90f, 1, kidneydisease_REP, //4
         new List<RoomType> { RoomType.GP, RoomType.Ultrasound, RoomType.Gastro, RoomType.TreatmentRoom }, new List<WarehouseItemType> { WarehouseItemType.Booster_BloodBag, WarehouseItemType.Booster_Infusion }, IllnessClass.Regular);

    /// <summary>
    /// The float 0.75 is the lowest in the table, and the fourth argument is 70. The seventh
    /// argument resolves to 5750.
    /// </summary>
    public static readonly Illness thyroiditis = new Illness("ILLNESS_DEF_THYROIDITIS_NAME", "ILLNESS_DEF_THYROIDITIS_DESC", IllnessType.Thyroiditis, 70, 0.75f, 1, thyroiditis_REP, //4
         new List<RoomType> { RoomType.GP, RoomType.ORL, RoomType.Ultrasound, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_Vitamins, WarehouseItemType.Booster_HerbalTea }, IllnessClass.Regular);

    /// <summary>
    /// Dermatology appears here for the first time. This seventh value, 15000, exceeds those of the
    /// eye entries declared after it, glaucoma at 12500 and astigmatism at 12000.
    /// </summary>
    public static readonly Illness dermatitis = new Illness("ILLNESS_DEF_DERMATITIS_NAME", "ILLNESS_DEF_DERMATITIS_DESC", IllnessType.Dermatitis, 60, 0.80f, 1, dermatitis_REP, //3 medicos 15000
           new List<RoomType> { RoomType.GP, RoomType.Dermatology, RoomType.TreatmentRoom }, new List<WarehouseItemType> { WarehouseItemType.Booster_Bandages, WarehouseItemType.Booster_Antidepressants }, IllnessClass.Regular);

    /// <summary>
    /// The room list is Lab, Dermatology and Ward after GP. The float is 0.90.
    /// </summary>
    public static readonly Illness skininfection = new Illness("ILLNESS_DEF_SKININFECTION_NAME", "ILLNESS_DEF_SKININFECTION_DESC", IllnessType.SkinInfection, 55, 0.90f, 1, skininfection_REP, //4 medico 17500
          new List<RoomType> { RoomType.GP, RoomType.Lab, RoomType.Dermatology, RoomType.Ward }, new List<WarehouseItemType> { WarehouseItemType.Booster_Bandages, WarehouseItemType.Booster_Painkillers }, IllnessClass.Regular);

    /// <summary>
    /// Ophtamology appears here for the first time, followed by ORL and Ward. The values are 0.90
    /// and 12500.
    /// </summary>
    public static readonly Illness glaucoma = new Illness("ILLNESS_DEF_GLAUCOMA_NAME", "ILLNESS_DEF_GLAUCOMA_DESC", IllnessType.Glaucoma, 55, 0.90f, 1, glaucoma_REP, //4 medicos 12500
         new List<RoomType> { RoomType.GP, RoomType.Ophtamology, RoomType.ORL, RoomType.Ward }, new List<WarehouseItemType> { WarehouseItemType.Booster_Painkillers, WarehouseItemType.Booster_Syringe }, IllnessClass.Regular);

    /// <summary>
    /// This is a three-room list, GP, Ophtamology and Pharmacy. The values are 0.85 and 12000, the
    /// smaller of the two eye values.
    /// </summary>
    public static readonly Illness astigmatism = new Illness("ILLNESS_DEF_ASTIGMATISM_NAME", "ILLNESS_DEF_ASTIGMATISM_DESC", IllnessType.Astigmatism, 55, 0.85f, 1, astigmatism_REP,
         new List<RoomType> { RoomType.GP, RoomType.Ophtamology, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_Antidepressants, WarehouseItemType.Booster_Syringe }, IllnessClass.Regular);

    /// <summary>
    /// CT appears here for the first time. This is a four-room list ending in OperatingRoom, with
    /// three boosters. The values are 0.90 and 20000.
    /// </summary>
    public static readonly Illness coronaryarterydisease = new Illness("ILLNESS_DEF_COR_ARTERY_DISEASE_NAME", "ILLNESS_DEF_COR_ARTERY_DISEASE_DESC", IllnessType.CoronaryArtery, 55, 0.90f, 1, coronaryarterydisease_REP, //4
         new List<RoomType> { RoomType.GP, RoomType.CT, RoomType.Cardiologist, RoomType.OperatingRoom }, new List<WarehouseItemType> { WarehouseItemType.Booster_BloodBag, WarehouseItemType.Booster_Infusion, WarehouseItemType.Booster_HerbalTea }, IllnessClass.Regular);

    /// <summary>
    /// The list combines Pulmo and CT before OperatingRoom. The values are 0.85 and 20500.
    /// </summary>
    public static readonly Illness pulmonaryfibrosis = new Illness("ILLNESS_DEF_PULM_FIBROSIS_NAME", "ILLNESS_DEF_PULM_FIBROSIS_DESC", IllnessType.PulmonaryFibrosis, 55, 0.85f, 1, pulmonaryfibrosis_REP, //4
         new List<RoomType> { RoomType.GP, RoomType.Pulmo, RoomType.CT, RoomType.OperatingRoom }, new List<WarehouseItemType> { WarehouseItemType.Booster_BloodBag, WarehouseItemType.Booster_Antibiotics }, IllnessClass.Regular);

    /// <summary>
    /// This five-room list introduces Laser. The values are 0.80 and 21000.
    /// </summary>
    public static readonly Illness cataract = new Illness("ILLNESS_DEF_CATARACT_NAME", "ILLNESS_DEF_CATARACT_DESC", IllnessType.Cataract, 55, 0.80f, 1, cataract_REP,
         new List<RoomType> { RoomType.GP, RoomType.Ophtamology, RoomType.Ultrasound, RoomType.Laser, RoomType.Pharmacy }, new List<WarehouseItemType> { WarehouseItemType.Booster_Painkillers, WarehouseItemType.Booster_Infusion, WarehouseItemType.Booster_Syringe }, IllnessClass.Regular);

    /// <summary>
    /// The seventh value, 22500, is the highest in the table. This five-room list ends in
    /// TreatmentRoom followed by Ward.
    /// </summary>
    public static readonly Illness thrombus = new Illness("ILLNESS_DEF_THROMBUS_NAME", "ILLNESS_DEF_THROMBUS_DESC", IllnessType.Thrombus, 55, 0.80f, 1, thrombus_REP,
          new List<RoomType> { RoomType.GP, RoomType.Cardiologist, RoomType.Laser, RoomType.TreatmentRoom, RoomType.Ward }, new List<WarehouseItemType> { WarehouseItemType.Booster_Painkillers, WarehouseItemType.Booster_BloodBag, WarehouseItemType.Booster_Syringe }, IllnessClass.Regular);

    /// <summary>
    /// This is the last regular entry. The values are 0.85 and 21500, with Laser before Ward. After
    /// it come the SpecialIllness definitions.
    /// </summary>
    public static readonly Illness keloidscar = new Illness("ILLNESS_DEF_KELOID_SCAR_NAME", "ILLNESS_DEF_KELOID_SCAR_DESC", IllnessType.KeloidScar, 55, 0.85f, 1, keloidscar_REP, //4
           new List<RoomType> { RoomType.GP, RoomType.Dermatology, RoomType.Laser, RoomType.Ward }, new List<WarehouseItemType> { WarehouseItemType.Booster_Antidepressants, WarehouseItemType.Booster_BloodBag }, IllnessClass.Regular);

    // >-> Special Illnesses
    //Specials
    // 0 - Runny Nose, Cough, Fatigue, Fever = Whooping Cough
    public static readonly Illness Special_Whooping_Cough = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_WHOOPINGCOUGH_NAME", IllnessType.Special_Whooping_Cough, new List<SpecialSymptomType> { SpecialSymptomType.Runny_Nose, SpecialSymptomType.Cough, SpecialSymptomType.Fatigue, SpecialSymptomType.Fever },
        RoomType.Pharmacy);

    // 1 - Fever, Virus, Cough, Muscle Pain = Flu
    public static readonly Illness Special_Flu = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_FLU_NAME", IllnessType.Special_Flu, new List<SpecialSymptomType> { SpecialSymptomType.Fever, SpecialSymptomType.Virus, SpecialSymptomType.Cough, SpecialSymptomType.Muscle_Pain },
        RoomType.None);

    // 2 - Fever, Bacteria, Cough, Chest Cloud = Tuberculosis
    public static readonly Illness Special_Tuberculosis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_TUBERCULOSIS_NAME", IllnessType.Special_Tuberculosis, new List<SpecialSymptomType> { SpecialSymptomType.Fever, SpecialSymptomType.Bacteria, SpecialSymptomType.Cough, SpecialSymptomType.Chest_Cloud },
        RoomType.Pharmacy);

    // 3 - Runny Nose, Cough, Nausea, Shortness of Breath = Allergy
    public static readonly Illness Special_Alergy = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_ALERGY_NAME", IllnessType.Special_Alergy, new List<SpecialSymptomType> { SpecialSymptomType.Runny_Nose, SpecialSymptomType.Cough, SpecialSymptomType.Nausea, SpecialSymptomType.Shortness_of_Breath },
        RoomType.Pharmacy);

    // 4 - Fatigue, Shortness of Breath, Dizziness, Iron Deficiency = Anemia
    public static readonly Illness Special_Anemia = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_ANEMIA_NAME", IllnessType.Special_Anemia, new List<SpecialSymptomType> { SpecialSymptomType.Fatigue, SpecialSymptomType.Shortness_of_Breath, SpecialSymptomType.Dizziness, SpecialSymptomType.Iron_Deficiency },
        RoomType.Pharmacy);

    // 5 - Malaria
    // Vomiting, Fever, Headache, Chills       
    public static readonly Illness Special_Malaria = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_MALARIA_NAME", IllnessType.Special_Malaria, new List<SpecialSymptomType> { SpecialSymptomType.Vomiting, SpecialSymptomType.Fever, SpecialSymptomType.Headache, SpecialSymptomType.Chills },
        RoomType.Pharmacy);

    // 6 - Cough, Sore Throat, Difficulty Swallowing, Abdomen Cloud = Acid Reflux
    public static readonly Illness Special_Acid_Reflux = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_ACIDREFLUX_NAME", IllnessType.Special_Acid_Reflux, new List<SpecialSymptomType> { SpecialSymptomType.Cough, SpecialSymptomType.Sore_Throat, SpecialSymptomType.Difficulty_Swallowing, SpecialSymptomType.Abdomen_Cloud },
        RoomType.Pharmacy);

    // 7 - Cough, Fever, Shortness of Breath, Fatigue = Bronchitis
    public static readonly Illness Special_Bronchitis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_BRONCHITIS_NAME", IllnessType.Special_Bronchitis, new List<SpecialSymptomType> { SpecialSymptomType.Cough, SpecialSymptomType.Fever, SpecialSymptomType.Shortness_of_Breath, SpecialSymptomType.Fatigue },
        RoomType.Pharmacy);

    // 8 - Chest Pain, Fatigue, Shortness of Breath, Sweating = Angina
    public static readonly Illness Special_Angina = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_ANGINA_NAME", IllnessType.Special_Angina, new List<SpecialSymptomType> { SpecialSymptomType.Chest_Pain, SpecialSymptomType.Fatigue, SpecialSymptomType.Shortness_of_Breath, SpecialSymptomType.Sweating },
        RoomType.Pharmacy);

    // 9 - Fatigue, Vomiting, Shortness of Breath, Sweating = Hepatitis
    public static readonly Illness Special_Hepatitis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_HEPATITIS_NAME", IllnessType.Special_Hepatitis, new List<SpecialSymptomType> { SpecialSymptomType.Fatigue, SpecialSymptomType.Vomiting, SpecialSymptomType.Shortness_of_Breath, SpecialSymptomType.Sweating },
        RoomType.Pharmacy);

    // 10 - Sweating, Shortness of Breath, Fatigue, Chest Pain = Meningitis
    public static readonly Illness Special_Meningitis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_MENINGITIS_NAME", IllnessType.Special_Meningitis, new List<SpecialSymptomType> { SpecialSymptomType.Sweating, SpecialSymptomType.Shortness_of_Breath, SpecialSymptomType.Fatigue, SpecialSymptomType.Chest_Pain },
        RoomType.Pharmacy);

    // 11 - Fever, Headache, Muscle Pain, Vomiting = Yellow Fever
    public static readonly Illness Special_Yellow_Fever = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_YELLOWFEVER_NAME", IllnessType.Special_Yellow_Fever, new List<SpecialSymptomType> { SpecialSymptomType.Fever, SpecialSymptomType.Headache, SpecialSymptomType.Muscle_Pain, SpecialSymptomType.Vomiting },
        RoomType.Pharmacy);

    // 12 - Headache, Fatigue, Irregular Heartbeat, Chest Pain = Hypertension
    public static readonly Illness Special_Hypertension = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_HYPERTENSION_NAME", IllnessType.Special_Hypertension, new List<SpecialSymptomType> { SpecialSymptomType.Headache, SpecialSymptomType.Fatigue, SpecialSymptomType.Irregular_Heartbeat, SpecialSymptomType.Chest_Pain },
        RoomType.Pharmacy);

    // 13 - Sore Throat, Fatigue, Fever, Headache = Mononucleosis
    public static readonly Illness Special_Mononucleosis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_MONONUCLEOSIS_NAME", IllnessType.Special_Mononucleosis, new List<SpecialSymptomType> { SpecialSymptomType.Sore_Throat, SpecialSymptomType.Fatigue, SpecialSymptomType.Fever, SpecialSymptomType.Headache },
        RoomType.Pharmacy);

    // 14 - Hoarseness, Sore Throat, Throat Cloud, Cough = Laryngitis
    public static readonly Illness Special_Laryngitis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_LARYNGITIS_NAME", IllnessType.Special_Laryngitis, new List<SpecialSymptomType> { SpecialSymptomType.Hoarseness, SpecialSymptomType.Sore_Throat, SpecialSymptomType.Throat_Cloud, SpecialSymptomType.Cough },
        RoomType.Pharmacy);

    // 15 - Fever, Chest Cloud, Difficulty Breathing, Cough = Pneumonia
    public static readonly Illness Special_Pneumonia = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_PNEUMONIA_NAME", IllnessType.Special_Pneumonia, new List<SpecialSymptomType> { SpecialSymptomType.Fever, SpecialSymptomType.Chest_Cloud, SpecialSymptomType.Difficulty_Breathing, SpecialSymptomType.Cough },
        RoomType.Pharmacy);

    // 16 - Panic, Sweating, Shortness of Breath, Rapid Heartbeat = Anxiety
    public static readonly Illness Special_Anxiety = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_ANXIETY_NAME", IllnessType.Special_Anxiety, new List<SpecialSymptomType> { SpecialSymptomType.Panic, SpecialSymptomType.Sweating, SpecialSymptomType.Shortness_of_Breath, SpecialSymptomType.Rapid_Heartbeat },
        RoomType.Pharmacy);

    // 17 - Headache, Confusion, Abdominal Pain, Nausea = Neurocysticercosis
    public static readonly Illness Special_Neurocysticercosis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_NEUROCYSTICERCOSIS_NAME", IllnessType.Special_Neurocysticercosis, new List<SpecialSymptomType> { SpecialSymptomType.Headache, SpecialSymptomType.Confusion, SpecialSymptomType.Abdominal_Pain, SpecialSymptomType.Nausea },
        RoomType.Pharmacy);

    // 18 - Echovirus = Virus, Headache, Vomiting, Chills
    public static readonly Illness Special_Echovirus = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_ECHOVIRUS_NAME", IllnessType.Special_Echovirus, new List<SpecialSymptomType> { SpecialSymptomType.Virus, SpecialSymptomType.Headache, SpecialSymptomType.Vomiting, SpecialSymptomType.Chills },
        RoomType.Pharmacy);

    // 19 - Anthrax
    // Difficulty Swallowing, Shortness of Breath, Fever, Muscle Pain       
    public static readonly Illness Special_Anthrax = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_ANTRAX_NAME", IllnessType.Special_Anthrax, new List<SpecialSymptomType> { SpecialSymptomType.Difficulty_Swallowing, SpecialSymptomType.Shortness_of_Breath, SpecialSymptomType.Fever, SpecialSymptomType.Muscle_Pain },
        RoomType.Pharmacy);

    // 20 - Heart Failure
    // Shortness of Breath, Fatigue, Irregular Heartbeat, Wheezing       
    public static readonly Illness Special_Heart_failure = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_HEARTFAILURE_NAME", IllnessType.Special_Heart_failure, new List<SpecialSymptomType> { SpecialSymptomType.Shortness_of_Breath, SpecialSymptomType.Fatigue, SpecialSymptomType.Irregular_Heartbeat, SpecialSymptomType.Wheezing },
        RoomType.Pharmacy);

    // 21 - Toxoplasmosis = Muscle Pain, Swollen Glands, Sore Throat, Fever
    public static readonly Illness Special_Toxoplasmosis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_TOXOPLASMOSIS_NAME", IllnessType.Special_Toxoplasmosis, new List<SpecialSymptomType> { SpecialSymptomType.Muscle_Pain, SpecialSymptomType.Swollen_Glands, SpecialSymptomType.Sore_Throat, SpecialSymptomType.Fever },
        RoomType.Pharmacy);

    // 22 - Restlessness, Confusion, Sweating, Rapid Heartbeat = Serotonin syndrome
    public static readonly Illness Special_Serotonin_syndrome = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_SEROTONIN_NAME", IllnessType.Special_Serotonin_syndrome, new List<SpecialSymptomType> { SpecialSymptomType.Restlessnes, SpecialSymptomType.Confusion, SpecialSymptomType.Sweating, SpecialSymptomType.Rapid_Heartbeat },
        RoomType.Pharmacy);

    // 23 - Muscle Pain, Loss of Appetite, Chills, Sweating = Brucellosis
    public static readonly Illness Special_Brucellosis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_BRUCELLOSIS_NAME", IllnessType.Special_Brucellosis, new List<SpecialSymptomType> { SpecialSymptomType.Muscle_Pain, SpecialSymptomType.Loss_of_Appetite, SpecialSymptomType.Chills, SpecialSymptomType.Sweating },
        RoomType.Pharmacy);

    // 24 - Bubonic plague
    // Abdominal Pain, Vomiting, Chills, Diarrhea       
    public static readonly Illness Special_Bubonic_plague = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_BUBONICPLAGUE_NAME", IllnessType.Special_Bubonic_plague, new List<SpecialSymptomType> { SpecialSymptomType.Abdominal_Pain, SpecialSymptomType.Vomiting, SpecialSymptomType.Chills, SpecialSymptomType.Diarrhea },
        RoomType.Pharmacy);

    // 25 - Coeliac disease
    // Diarrhea, Nausea, Vomiting, Abdominal Pain     
    public static readonly Illness Special_Coeliac_disease = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_COELIAC_NAME", IllnessType.Special_Coeliac_disease, new List<SpecialSymptomType> { SpecialSymptomType.Diarrhea, SpecialSymptomType.Nausea, SpecialSymptomType.Vomiting, SpecialSymptomType.Abdominal_Pain },
        RoomType.Pharmacy);

    // 26 - Takayasu's arteritis
    // Fever, Fatigue, Shortness of Breath, Confusion      
    public static readonly Illness Special_Takayasus_arteritis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_TAKAYASUS_NAME", IllnessType.Special_Takayasus_arteritis, new List<SpecialSymptomType> { SpecialSymptomType.Fever, SpecialSymptomType.Fatigue, SpecialSymptomType.Shortness_of_Breath, SpecialSymptomType.Confusion },
        RoomType.Pharmacy);

    // 27 - Histoplasmosis
    // Chest Pain, Shortness of Breath, Cough, Chills       
    public static readonly Illness Special_Histoplasmosis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_HISTOPLASMOSIS_NAME", IllnessType.Special_Histoplasmosis, new List<SpecialSymptomType> { SpecialSymptomType.Chest_Pain, SpecialSymptomType.Shortness_of_Breath, SpecialSymptomType.Cough, SpecialSymptomType.Chills },
        RoomType.Pharmacy);

    // 28 - Ergotism
    // Confusion, Muscle Pain, Nausea, Fungal Infection      
    public static readonly Illness Special_Ergotism = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_ERGOTISM_NAME", IllnessType.Special_Ergotism, new List<SpecialSymptomType> { SpecialSymptomType.Confusion, SpecialSymptomType.Muscle_Pain, SpecialSymptomType.Nausea, SpecialSymptomType.Fungal_Infection },
        RoomType.Pharmacy);

    // 29 - Mycoplasma
    // Bacterium, Sore Throat, Headache, Fever       
    public static readonly Illness Special_Mycoplasma = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_MYCOPLASMA_NAME", IllnessType.Special_Mycoplasma, new List<SpecialSymptomType> { SpecialSymptomType.Bacteria, SpecialSymptomType.Sore_Throat, SpecialSymptomType.Headache, SpecialSymptomType.Fever },
        RoomType.Pharmacy);

    // 30 - Heat stroke
    // Headache, Nausea, Rapid Heartbeat, Dizziness       
    public static readonly Illness Special_Heat_stroke = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_HEATSTROKE_NAME", IllnessType.Special_Heat_stroke, new List<SpecialSymptomType> { SpecialSymptomType.Headache, SpecialSymptomType.Nausea, SpecialSymptomType.Rapid_Heartbeat, SpecialSymptomType.Dizziness },
        RoomType.Pharmacy);

    // 31 - Measles
    // Fever, Runny Nose, Sore Throat, Skin Rash   
    public static readonly Illness Special_Measles = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_MEASLES_NAME", IllnessType.Special_Measles, new List<SpecialSymptomType> { SpecialSymptomType.Fever, SpecialSymptomType.Runny_Nose, SpecialSymptomType.Sore_Throat, SpecialSymptomType.Skin_Rash },
        RoomType.Pharmacy);

    // 32 - Nephroptosis
    // High Blood Pressure, Nausea, Chills, Abdomen Cloud        
    public static readonly Illness Special_Nephroptosis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_NEPHROPTOSIS_NAME", IllnessType.Special_Nephroptosis, new List<SpecialSymptomType> { SpecialSymptomType.High_Blood_Pressure, SpecialSymptomType.Nausea, SpecialSymptomType.Chills, SpecialSymptomType.Abdomen_Cloud },
        RoomType.Pharmacy);

    // 33 - Chagas disease
    // Skin Rash, Swollen Glands, Vomiting, Parasite        
    public static readonly Illness Special_Chagas_disease = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_CHAGAS_NAME", IllnessType.Special_Chagas_disease, new List<SpecialSymptomType> { SpecialSymptomType.Skin_Rash, SpecialSymptomType.Swollen_Glands, SpecialSymptomType.Vomiting, SpecialSymptomType.Parasite },
        RoomType.Pharmacy);

    // 34 - Air embolism
    // Difficulty Breathing, Chest Cloud, Muscle Pain, Confusion        
    public static readonly Illness Special_Air_embolism = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_AIREMBOLISM_NAME", IllnessType.Special_Air_embolism, new List<SpecialSymptomType> { SpecialSymptomType.Difficulty_Breathing, SpecialSymptomType.Chest_Cloud, SpecialSymptomType.Muscle_Pain, SpecialSymptomType.Confusion },
        RoomType.Pharmacy);

    // 35 - Melioidosis
    // Bacterium, Shortness of Breath, Cough, Fever       
    public static readonly Illness Special_Melioidosis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_MELIOIDOSIS_NAME", IllnessType.Special_Melioidosis, new List<SpecialSymptomType> { SpecialSymptomType.Bacteria, SpecialSymptomType.Shortness_of_Breath, SpecialSymptomType.Cough, SpecialSymptomType.Fever },
        RoomType.Pharmacy);

    // 36 - Sporotrichosis
    // Fungal Infection, Shortness of Breath, Fever, Cough       
    public static readonly Illness Special_Sporotrichosis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_SPOROTRICHOSIS_NAME", IllnessType.Special_Sporotrichosis, new List<SpecialSymptomType> { SpecialSymptomType.Fungal_Infection, SpecialSymptomType.Shortness_of_Breath, SpecialSymptomType.Fever, SpecialSymptomType.Cough },
        RoomType.Pharmacy);

    // 37 - Sarcoidosis
    // Swollen Glands, Fatigue, Fever, Wheezing       
    public static readonly Illness Special_Sarcoidosis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_SARCOIDOSIS_NAME", IllnessType.Special_Sarcoidosis, new List<SpecialSymptomType> { SpecialSymptomType.Swollen_Glands, SpecialSymptomType.Fatigue, SpecialSymptomType.Fever, SpecialSymptomType.Wheezing },
        RoomType.Pharmacy);

    // 38 - Blastomycosis
    // Fungal Infection, Fatigue, Fever, Muscle Pain      
    public static readonly Illness Special_Blastomycosis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_BLASTOMYCOSIS_NAME", IllnessType.Special_Blastomycosis, new List<SpecialSymptomType> { SpecialSymptomType.Fungal_Infection, SpecialSymptomType.Fatigue, SpecialSymptomType.Fever, SpecialSymptomType.Muscle_Pain },
        RoomType.Pharmacy);

    // 39 - Crohn's disease
    // Fatigue, Diarrhea, Fever, Abdominal Pain      
    public static readonly Illness Special_Crohns_disease = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_CHRONSDISEASE_NAME", IllnessType.Special_Crohns_disease, new List<SpecialSymptomType> { SpecialSymptomType.Fatigue, SpecialSymptomType.Diarrhea, SpecialSymptomType.Fever, SpecialSymptomType.Abdominal_Pain },
        RoomType.Pharmacy);

    // 40 - Entamoeba hystolitica
    // Parasite, Diarrhea, Fever, Abdominal Pain      
    public static readonly Illness Special_Entamoeba = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_ENTAMOEBA_NAME", IllnessType.Special_Entamoeba, new List<SpecialSymptomType> { SpecialSymptomType.Parasite, SpecialSymptomType.Diarrhea, SpecialSymptomType.Fever, SpecialSymptomType.Abdominal_Pain },
        RoomType.Pharmacy);

    // 41 - Diphtheria
    // Bacterium, Sore Throat, Swollen Glands, Difficulty Breathing     
    public static readonly Illness Special_Diphtheria = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_DIPHTHERIA_NAME", IllnessType.Special_Diphtheria, new List<SpecialSymptomType> { SpecialSymptomType.Bacteria, SpecialSymptomType.Sore_Throat, SpecialSymptomType.Swollen_Glands, SpecialSymptomType.Difficulty_Breathing },
        RoomType.Pharmacy);

    // 42 - Mucormycosis
    // Fungal Infection, Fever, Headache, Confusion     
    public static readonly Illness Special_Mucormycosis = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_MUCORMYCOSIS_NAME", IllnessType.Special_Mucormycosis, new List<SpecialSymptomType> { SpecialSymptomType.Fungal_Infection, SpecialSymptomType.Fever, SpecialSymptomType.Headache, SpecialSymptomType.Confusion },
        RoomType.Pharmacy);

    // 43 - Typhus
    // Bacterium, Abdominal Pain, Headache, Fever       
    public static readonly Illness Special_Typhus = new SpecialIllness(
        "ILLNESS_DEF_SPECIAL_TYPHUS_NAME", IllnessType.Special_Typhus, new List<SpecialSymptomType> { SpecialSymptomType.Bacteria, SpecialSymptomType.Abdominal_Pain, SpecialSymptomType.Headache, SpecialSymptomType.Fever },
        RoomType.Pharmacy);

    #endregion
}
