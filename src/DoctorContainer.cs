using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Save data of a doctor or a nurse (the same person class, told apart by IsNurse), also used for
/// the candidates of the hiring lists.
/// </summary>
public class DoctorContainer : StaffContainer
{
    [JsonProperty(PropertyName = "is_nurse", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool IsNurse;

    #region // Constructors
    [JsonConstructor]
    public DoctorContainer()
    {
    }

    public DoctorContainer(Doctor doctor) : base(doctor)
    {
        if (doctor == null)
        {
            return;
        }

        this.IsNurse = doctor.IsNurse;
    }

    public static DoctorContainer NewRandomDoctor()
    {
        PersonGender gender = UnityEngine.Random.value < 0.5f ? PersonGender.Male : PersonGender.Female;
        return NewRandomStaff(false, gender);
    }

    public static DoctorContainer NewRandomNurse()
    {
        return NewRandomStaff(true, PersonGender.Female);
    }

    private static DoctorContainer NewRandomStaff(bool isNurse, PersonGender gender)
    {
        DoctorContainer doctorContainer = new DoctorContainer();
        doctorContainer.IsNurse = isNurse;

        StaffContainer.AssignRandomStaffStats(doctorContainer, PlayerProfile.CurrentPlayer.Level);

        doctorContainer.Gender = gender;
        doctorContainer.Info = PersonContainer.GenerateRandomInfo(doctorContainer.Gender);
        doctorContainer.Name = PersonContainer.FormName(doctorContainer.Info);

        doctorContainer.UpdateLoadedContainer();

        // doctors spawn anywhere
        doctorContainer.ItemId = -1;

        return doctorContainer;
    }
    #endregion

    [JsonIgnore]
    public override PersonType PersonType
    {
        get
        {
            return IsNurse ? PersonType.Nurse : PersonType.Doctor;
        }
    }

    public override int GetPortraitIndex()
    {
        return GetPortraitIndex(Gender, IsNurse, ModelVariation, Name);
    }

    /// <summary>
    /// Index into the staff portraits of the person's look: nurses use the four nurse portraits,
    /// female doctors the six after them (both are the nurse portrait set), male doctors the twelve
    /// doctor portraits. The model variation picks the face and the name's initial the pattern.
    /// </summary>
    public static int GetPortraitIndex(PersonGender gender, bool isNurse, int modelVariation, string name)
    {
        int initial = string.IsNullOrEmpty(name) ? 0 : name[0];

        if (isNurse)
        {
            // 2 faces - 2 patterns each
            return (modelVariation % 2) * 2 + initial % 2;
        }

        if (gender == PersonGender.Female)
        {
            // after the nurse portraits: 3 faces - 2 patterns each
            return 4 + (modelVariation % 3) * 2 + initial % 2;
        }

        // 4 faces - 3 patterns each
        return (modelVariation % 4) * 3 + initial % 3;
    }

    public override Staff CreateStaffFromContainer(bool loadedFromServer = false)
    {
        Doctor newDoctor = PersonManager.NewDoctorOrNurse(this);
        if (newDoctor == null)
        {
            return null;
        }

        newDoctor.IsNurse = this.IsNurse;
        this.InitPerson(newDoctor);
        StaffManager.Instance.AddStaffMember(newDoctor);

        return newDoctor;
    }

    public override void InitPerson(Person person)
    {
        base.InitPerson(person);

        Doctor newDoctor = person as Doctor;
        if (newDoctor == null)
        {
            return;
        }

        newDoctor.IsNurse = this.IsNurse;

        // back to the room the doctor works in
        if (this.AssignedRoomId != null && this.AssignedRoomId != -1)
        {
            Room room = RoomManager.GetRoomById((long)this.AssignedRoomId, false);
            if (room != null)
            {
                newDoctor.AssignToRoom(room);
            }
        }
    }

    protected override void InitStaffEquipment(Staff staff)
    {
        if (staff == null)
        {
            return;
        }

        EquipmentSlotType slotType = IsNurse ? EquipmentSlotType.Nurse : EquipmentSlotType.Doctor;
        staff.EquipmentSlots = new System.Collections.Generic.List<IEquipmentSlot>(HossimSettings.StaffEquipmentSlots);

        for (int i = 0; i < HossimSettings.StaffEquipmentSlots; ++i)
        {
            EquipmentSlot slot = new EquipmentSlot();
            slot.Init(slotType);
            staff.EquipmentSlots.Add(slot);
        }

        if (this.Equipment != null)
        {
            // Add the staff's equipment to their equipment slots
            staff.AddEquipment(this.GetEquipmentItems());
        }
    }
}
