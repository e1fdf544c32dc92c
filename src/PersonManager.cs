using System.Collections.Generic;
using UnityEngine;
using WorldUI;
using static DoctorContainer;
using static Person;
using static PersonContainer;

//Handles most of the functionality related to other aspects of people that is not the actually person objects themselves
//Such as patients, doctors and personnel
public class PersonManager
{
    public static List<Patient> PatientsInHospital = new List<Patient>(); //All patients currently in the hospital, includes all types of patients
    public static List<Patient> SpecialPatientsInHospital = new List<Patient>(); //All patients in the hospital whos is a special type of patient
    public static List<Patient> VipPatientsInHospital = new List<Patient>(); //All VIP patients in the hospital

    //Handling patients
    public static void AddPatient(Patient patient)
    {
        if (patient != null)
        {
            if (!PatientsInHospital.Contains(patient))
            {
                PatientsInHospital.Add(patient);
                if (patient.IsIllnessSpecial)
                {
                    SpecialPatientsInHospital.Add(patient);
                }

                if (patient.PatientClass == PatientClass.Vip)
                {
                    VipPatientsInHospital.Add(patient);
                }
            }
        }
    }

    public static void RemovePatient(Patient patient)
    {
        if (patient != null)
        { //Removes patient from list of patients, usually because they left the hospital
            PatientsInHospital.Remove(patient);
            if (SpecialPatientsInHospital.Contains(patient))
            {
                SpecialPatientsInHospital.Remove(patient);
            }

            if (VipPatientsInHospital.Contains(patient))
            {
                VipPatientsInHospital.Remove(patient);
            }

            PatientCommentManager.Instance.RemovePatientComment(patient);

            return;
        }
    }

    public static Patient GetPatientById(long id)
    {
        for (int i = 0; i < PatientsInHospital.Count; i++)
        {
            if (PatientsInHospital[i] != null && PatientsInHospital[i].PersonId == id)
            {
                return PatientsInHospital[i];
            }
        }
        return null;
    }

    public static int PatientCount
    { //How many patients are in the hospital
        get { return PatientsInHospital.Count; }
    }

    public static int SpecialPatientCount
    {
        get { return SpecialPatientsInHospital.Count; }
    }

    public static int VipPatientCount
    {
        get { return VipPatientsInHospital.Count; }
    }

    public static int GetPatientCountByClass(PatientClass patientClass)
    { //Finds out amount of patients who belong to the specified class
        int count = 0;
        for (int i = 0; i < PatientsInHospital.Count; i++)
        {
            if (PatientsInHospital[i] != null && PatientsInHospital[i].PatientClass == patientClass)
            {
                count++;
            }
        }
        return count;
    }

    public static List<Patient> GetPatientsWithIllness(IllnessType illnessType)
    { //Finds all the patients with the specified illness
        List<Patient> patientsWithIllness = new List<Patient>();
        for (int i = 0; i < PatientsInHospital.Count; i++)
        {
            if (PatientsInHospital[i] != null && PatientsInHospital[i].Illness.IllnessType == illnessType)
            {
                patientsWithIllness.Add(PatientsInHospital[i]);
            }
        }
        return patientsWithIllness;
    }

    public static void TogglePatientsUI(bool flag)
    {
        for (int i = 0; i < PatientsInHospital.Count; i++)
        {
            if (PatientsInHospital[i] != null)
            {
            }
        }
    }

    public static void ScatterPatientsAroundGridItem(GridItem item)
    { //Causes all the patients in the hospital to move randomly in a radius around the specified item
        if (item == null)
        {
            return;
        }

        for (int i = 0; i < PatientsInHospital.Count; i++)
        {
            Patient patient = PatientsInHospital[i];
            if (patient != null)
            {
                patient.ScatterFromItem(item);
            }
        }
    }

    public static void ClearPatients()
    { //Removes all patients from the hospital
        for (int i = PatientsInHospital.Count - 1; i >= 0; i--)
        {
            if (PatientsInHospital[i] != null)
            {
                PatientsInHospital[i].DeletePerson();
            }
        }
        PatientsInHospital.Clear(); //Cleared last to be safe
        SpecialPatientsInHospital.Clear();
        VipPatientsInHospital.Clear();
    }

    public static GameObject CreateStaffModel(PersonType personType, PersonGender gender, int modelVariation)
    { //Used to create the 3d model for a doctor/nurse/handyman
        if (HossimSettings.IsTesting)
        {
            return null;
        }

        GameObject personBaseObject = PooledResourceManager.Instance.GetPersonBaseObject(personType, gender);
        GameObject staffModel = PooledResourceManager.Instance.GetStaffModel(personType, gender, modelVariation);

        if (personBaseObject == null || staffModel == null)
        { //Just incase
            return null;
        }

        personBaseObject.transform.SetParent(GameController.Instance.StaffParent.transform, true);

        staffModel.transform.parent = personBaseObject.transform; //Set the model to be a child of the base obj
        staffModel.name = "Model";
        staffModel.transform.localPosition = Vector3.zero; //Setting to zero to prevent any kind of weird height offset

        return personBaseObject.gameObject;
    }

    public static GameObject CreateNewPatientModel(PatientSubClass patientSubClass, IllnessType illness)
    { //Creates 3D model for a patient based needed by a PatientDefinition
        if (HossimSettings.IsTesting)
        {
            return null;
        }

        bool isVip = (patientSubClass == PatientSubClass.VipFemale || patientSubClass == PatientSubClass.VipMale);
        bool isSpecial = IllnessManager.IsIllnessTypeSpecial(illness);

        GameObject patientModel;

        if (!isVip && !isSpecial)
        {
            //regular patients use their illness for models
            patientModel = PooledResourceManager.Instance.GetPatientModelForIllness(illness);
        }
        else
        {
            //Vips and special patients can have multiple illnesses so they use the subclass
            patientModel = PooledResourceManager.Instance.GetPatientModel(patientSubClass);
        }
        GameObject personBaseObject = PooledResourceManager.Instance.GetPersonBaseObject(PersonType.Patient, PersonGender.Male);

        if (patientModel == null || personBaseObject == null)
        { //Just incase
            return null;
        }

        personBaseObject.transform.SetParent(GameController.Instance.PatientParent.transform, true);

        patientModel.transform.parent = personBaseObject.transform; //Set the model to be a child of the base obj
        patientModel.name = "Model";
        patientModel.transform.localPosition = Vector3.zero; //Setting to zero to prevent any kind of weird height offset
        patientModel.transform.localScale = Vector3.one;
        return personBaseObject.gameObject;
    }

    public static Patient NewPatient(PatientContainer container)
    { //Creates a new patient from a patient container
        if (container == null)
        {
            return null;
        }

        Patient newPatient = new Patient();

        if (container.PatientClass == PatientClass.Vip)
        {
            newPatient.VipData = new PatientVipData(newPatient);
        }

        if (container.IllnessType == IllnessType.None)
        { //This shouldn't occur but it's been known to happen
            Debug.LogError("No illness set when creating patient !");
        }
        GameObject baseModel = CreateNewPatientModel(container.PatientSubClass, container.IllnessType);
        AttachPersonModelController(newPatient, baseModel);
        AttachPersonUIController(newPatient, baseModel);

        return newPatient;
    }

    public static Doctor NewDoctorOrNurse(DoctorContainer container)
    { //Creates a new doctor from container
        if (container == null)
        {
            return null;
        }

        Doctor doctor = new Doctor();

        GameObject baseModel = CreateStaffModel(container.PersonType, container.Gender, container.ModelVariation);
        AttachPersonModelController(doctor, baseModel);
        AttachPersonUIController(doctor, baseModel);

        return doctor;
    }

    public static Handyman NewHandyman(HandymanContainer container)
    { //Creates a new handyman from container
        Handyman doctor = new Handyman();
        GameObject baseModel = CreateStaffModel(PersonType.Handyman, PersonGender.Male, container.ModelVariation);
        AttachPersonModelController(doctor, baseModel);
        AttachPersonUIController(doctor, baseModel);

        return doctor;
    }

    public static int GetInstantTreatmentCost(float remainingTime)
    { //Gets the coin price for instantly treating a patient

        if (TutorialActionManager.ShouldInstantTreatmentBeFree())
        {
            return 0;
        }
        if (remainingTime <= HossimSettings.InstantTimerCostFreeTime)
        {
            return 0;
        }
        float rate = HossimSettings.InstantTreatmentCostPerSecond;
        int cost = (int)(rate * remainingTime);

        return Mathf.Max(cost, 1);
    }

    public static int GetDoctorRestCost(float remainingTime)
    {
        // Copied from the GetInstantTreatmentCost; as we can't change it
        if (remainingTime <= HossimSettings.InstantTimerCostFreeTime)
        {
            return 0;
        }
        float rate = HossimSettings.InstantTreatmentCostPerSecond;
        int cost = (int)(rate * remainingTime);

        return Mathf.Max(cost, 1);
    }

    public static void AttachPersonModelController(Person person, GameObject baseObject)
    {
        if (HossimSettings.IsTesting || baseObject == null)
        {
            person.ModelController = new PersonModelControllerDummy();
        }
        else
        {
            PersonModelController existingController = baseObject.GetComponent<PersonModelController>();
            if (existingController != null)
            {
                person.ModelController = existingController;
            }
            else
            {
                if (person.PersonType == PersonType.Doctor || person.PersonType == PersonType.Nurse)
                {
                    person.ModelController = baseObject.AddComponent<DoctorModelController>();
                }
                else if (person.PersonType == PersonType.Handyman)
                {
                    person.ModelController = baseObject.AddComponent<HandymanModelController>();
                }
                else
                {
                    person.ModelController = baseObject.AddComponent<PatientModelController>();
                }
            }
        }
    }

    public static void AttachPersonUIController(Person person, GameObject baseObject)
    {
        if (HossimSettings.IsTesting || baseObject == null)
        {
            person.PersonUIController = new PatientUIControllerDummy();
        }
        else
        {
            IPersonUIController existController = baseObject.GetComponent<IPersonUIController>();
            if (existController != null)
            {
                person.PersonUIController = existController;
            }
            else
            {
                if (person.PersonType == PersonType.Patient)
                {
                    person.PersonUIController = baseObject.AddComponent<PatientUIController>();
                }
                else
                {
                    person.PersonUIController = baseObject.AddComponent<StaffUIController>();
                }
            }
        }
    }

    public static PersonGender GetGenderForSubclass(PatientSubClass subClass)
    { //Gets the gender that's used by the specific sublcass
        if (subClass == PatientSubClass.RegularMale || subClass == PatientSubClass.OldMale || subClass == PatientSubClass.RichMale ||
            subClass == PatientSubClass.UpperMiddleMale || subClass == PatientSubClass.VipMale)
        {
            return PersonGender.Male;
        }

        return PersonGender.Female;
    }

    public static PatientClass GetClassForSubclass(PatientSubClass subClass)
    { //Converts a Subclass to a class
        switch (subClass)
        {
            case PatientSubClass.RegularMale:
            case PatientSubClass.RegularFemale:
                return PatientClass.Regular;
            case PatientSubClass.UpperMiddleMale:
            case PatientSubClass.UpperMiddleFemale:
                return PatientClass.UpperMiddleClass;
            case PatientSubClass.OldMale:
            case PatientSubClass.OldFemale:
                return PatientClass.Regular;
            case PatientSubClass.RichMale:
            case PatientSubClass.RichFemale:
                return PatientClass.Rich;
            case PatientSubClass.VipMale:
            case PatientSubClass.VipFemale:
                return PatientClass.Vip;
            default:
                return PatientClass.Regular;
        }
    }

    public static PatientSubClass GetSubclassForClass(PatientClass pClass)
    { //Gets a subclass for a specific class, to find the model to spawn for that class
        switch (pClass)
        {
            case PatientClass.Regular:
                return PatientSubClass.RegularMale;
            case PatientClass.UpperMiddleClass:
                return PatientSubClass.UpperMiddleMale;
            case PatientClass.Rich:
                return PatientSubClass.RichMale;
            case PatientClass.Special:
                return PatientSubClass.RegularMale;
            case PatientClass.Vip:
                return PatientSubClass.VipMale;
            default:
                return PatientSubClass.RegularMale;
        }
    }

    public static Material GetMaterialForSubclass(PatientSubClass subClass)
    { //Gets the 3d model's material to used for a patient's subclass
        return ResourcesManager.Instance.GetSubclassMaterial(subClass);
    }

    public static Sprite GetPatientPortrait(PatientSubClass subclass, IllnessType illnessType)
    { //Gets the portrait image/sprite for a given person (subclass, illness (optional))
        if (IllnessManager.IsIllnessTypeSpecial(illnessType) || subclass == PatientSubClass.VipFemale ||
            subclass == PatientSubClass.VipMale)
        {
            //Vips and special patients can have multiple illnesses so they use the subclass
            return ResourcesManager.Instance.GetSubclassPortrait(subclass);
        }

        //regular patients use their illness for models
        return ResourcesManager.Instance.GetIllnessPortrait(illnessType);
    }

    public static Material[] GetMaterialsForStaff(PersonType personType, PersonGender gender)
    {
        return ResourcesManager.Instance.GetStaffMaterials(personType, gender);
    }

    public static Sprite GetStaffPortrait(PersonType personType, PersonGender gender, int portraitIndex)
    {
        return ResourcesManager.Instance.GetStaffPortrait(personType, gender, portraitIndex);
    }

    public static string GetPersonTypeLocalizedString(PersonType type, bool plural = false, bool capitalLetter = true)
    { //Gets the wording from type, i.e doctors, nurses, patients
        //CapitalLetter specifies whether the first letter of the returned word should be capital or not
        string ret = null;

        if (type == PersonType.Doctor)
        {
            if (!plural)
            {
                ret = LocalizationManager.GetText("PERSON_TYPE_DOCTOR_SINGULAR");
            }
            else
            {
                ret = LocalizationManager.GetText("PERSON_TYPE_DOCTOR_PLURAL");
            }
        }
        if (type == PersonType.Nurse)
        {
            if (!plural)
            {
                ret = LocalizationManager.GetText("PERSON_TYPE_NURSE_SINGULAR");
            }
            else
            {
                ret = LocalizationManager.GetText("PERSON_TYPE_NURSE_PLURAL");
            }
        }
        if (type == PersonType.Handyman)
        {
            if (!plural)
            {
                ret = LocalizationManager.GetText("PERSON_TYPE_HANDYMAN_SINGULAR");
            }
            else
            {
                ret = LocalizationManager.GetText("PERSON_TYPE_HANDYMAN_PLURAL");
            }
        }
        if (type == PersonType.Patient)
        {
            if (!plural)
            {
                ret = LocalizationManager.GetText("PERSON_TYPE_PATIENT_SINGULAR");
            }
            else
            {
                ret = LocalizationManager.GetText("PERSON_TYPE_PATIENT_PLURAL");
            }
        }

        if (ret != null)
        {
            if (!capitalLetter)
            { //If we don't want a capital letter for the first letter, lowercase it
                ret = ret.Substring(0, 1).ToLower() + ret.Substring(1);
            }
        }

        return ret;
    }

    public static string GetPersonGenderLocalizedString(PersonGender gender)
    { //Gets the word from a gender type, i.e. male or female
        if (gender == PersonGender.Male)
        {
            return LocalizationManager.GetText("PERSON_GENDER_MALE");
        }
        if (gender == PersonGender.Female)
        {
            return LocalizationManager.GetText("PERSON_GENDER_FEMALE");
        }
        return null;
    }
}
