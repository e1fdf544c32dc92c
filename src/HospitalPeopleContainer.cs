/*
 * Copies the hospital's people into JSON-serializable lists and rebuilds them on load. Saving asks
 * the staff manager for doctors, nurses and handymen, walks the patient list, and copies the
 * hiring manager's candidate lists, preparing each container for save. Loading runs the reverse:
 * staff and hiring candidates come first, then patients sorted by room and queue position. Each
 * container is updated before the live object is created from it. The hiring list refresh time is
 * stored as a Unix timestamp and sets the hiring manager's refresh timer again on load.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Container that holds all the hospital's people's data
/// </summary>
public class HospitalPeopleContainer
{
    [JsonProperty("patients")]
    public List<PatientContainer> Patients;
    /// <summary>
    /// Holds both doctors and nurses, since both are saved as DoctorContainer.
    /// </summary>
    [JsonProperty("doctors_nurses")]
    public List<DoctorContainer> Doctors;
    [JsonProperty("handymen")]
    public List<HandymanContainer> Handymen;

    [JsonProperty("hiring_list_doctors")]
    public List<DoctorContainer> HiringListDoctors;
    [JsonProperty("hiring_list_handymen")]
    public List<HandymanContainer> HiringListHandymen;
    /// <summary>
    /// End time of the hiring list refresh timer as a Unix timestamp; a value of zero or less makes
    /// loading start a fresh timer.
    /// </summary>
    [JsonProperty("hiring_list_refresh_time")]
    public long HiringListRefreshTime;

    public HospitalPeopleContainer() { }

    /// <summary>
    /// Builds a new container from the live hospital state, gathering staff before patients.
    /// </summary>
    public static HospitalPeopleContainer GetPeopleContainer()
    {
        HospitalPeopleContainer people = new HospitalPeopleContainer();

        people.SaveHospitalStaff();
        people.SaveHospitalPatients();
        return people;
    }

    /// <summary>
    /// Null entries in the patient list are skipped; the list is built locally and assigned at the
    /// end, replacing any earlier value.
    /// </summary>
    private void SaveHospitalPatients()
    {
        List<PatientContainer> patients = new List<PatientContainer>();
        for (var i = 0; i < PersonManager.PatientsInHospital.Count; i++)
        {
            Patient p = PersonManager.PatientsInHospital[i];
            if (p != null)
            {
                PatientContainer container = new PatientContainer(p);
                if (container != null)
                {
                    container.PrepareContainerForSave();
                    patients.Add(container);
                }
            }
        }
        Patients = patients;
    }

    private void SaveHospitalStaff()
    {
        Doctors = new List<DoctorContainer>();
        Handymen = new List<HandymanContainer>();

        // Doctors and nurses share the Doctor class, so both types end up in the Doctors list; a
        // staff entry that fails the cast is skipped.
        PersonType[] types = new PersonType[] {
            PersonType.Doctor, PersonType.Nurse,
            PersonType.Handyman};

        // hospital staff
        for (var staffTypeIdx = 0; staffTypeIdx < types.Length; staffTypeIdx++)
        {
            List<Staff> staffOfType = StaffManager.Instance.GetStaffMembersOfType(types[staffTypeIdx]);

            if (staffOfType != null)
            {
                for (int i = 0; i < staffOfType.Count; i++)
                {
                    Staff staff = staffOfType[i];

                    if (types[staffTypeIdx] == PersonType.Doctor || types[staffTypeIdx] == PersonType.Nurse)
                    {
                        Doctor doctor = staff as Doctor;
                        if (doctor != null)
                        {
                            DoctorContainer container = new DoctorContainer(doctor);
                            container.PrepareContainerForSave();
                            this.Doctors.Add(container);
                        }
                    }
                    else if (types[staffTypeIdx] == PersonType.Handyman)
                    {
                        Handyman janitor = staff as Handyman;
                        if (janitor != null)
                        {
                            HandymanContainer container = new HandymanContainer(janitor);
                            container.PrepareContainerForSave();
                            this.Handymen.Add(container);
                        }
                    }
                }
            }
        }

        // staff in hiring list
        HiringListDoctors = new List<DoctorContainer>();
        for (int i = 0; i < StaffHiringManager.DoctorSelection.Count; i++)
        {
            DoctorContainer doctorContainer
                = StaffHiringManager.DoctorSelection[i] as DoctorContainer;
            // Round-tripping through JSON produces a separate object, so PrepareContainerForSave
            // works on the copy and leaves the container held by the hiring manager unchanged.
            DoctorContainer containerCopy
                = JsonConvert.DeserializeObject<DoctorContainer>(doctorContainer.ToJson());
            containerCopy.PrepareContainerForSave();
            HiringListDoctors.Add(containerCopy);
        }
        // Nurse candidates go into the same HiringListDoctors list as doctor candidates.
        for (int i = 0; i < StaffHiringManager.NurseSelection.Count; i++)
        {
            DoctorContainer doctorContainer
                = StaffHiringManager.NurseSelection[i] as DoctorContainer;
            DoctorContainer containerCopy
                = JsonConvert.DeserializeObject<DoctorContainer>(doctorContainer.ToJson());
            containerCopy.PrepareContainerForSave();
            HiringListDoctors.Add(containerCopy);
        }

        HiringListHandymen = new List<HandymanContainer>();
        for (int i = 0; i < StaffHiringManager.HandymanSelection.Count; i++)
        {
            HandymanContainer handymanContainer
                = StaffHiringManager.HandymanSelection[i] as HandymanContainer;
            HandymanContainer containerCopy
                = JsonConvert.DeserializeObject<HandymanContainer>(handymanContainer.ToJson());
            containerCopy.PrepareContainerForSave();
            HiringListHandymen.Add(containerCopy);
        }

        // Stores the refresh timer's end time rather than the time left, so loading can rebuild
        // the timer from the current time up to that end.
        this.HiringListRefreshTime = TimeManager.DateTimeToUnixTimeStamp(StaffHiringManager.RefreshTimer.EndTime);
    }

    /// <summary>
    /// Staff, hiring candidates and the refresh timer are restored before any patient is created.
    /// </summary>
    public void LoadPeople()
    {
        LoadStaff();
        LoadPatients();
    }

    private void LoadPatients()
    {
        // patients need to be sorted to be stored correctly in rooms
        Patients.Sort(delegate (PatientContainer c1, PatientContainer c2)
        {
            // Containers in the same room are ordered by queue position, and all others by room
            // id, with nulls counting as 0. For example, (room 3, queue 2), (room 1), (room 3,
            // queue 0) become room 1, then room 3 queue 0, then room 3 queue 2.
            if (c1.CurrentRoomId == c2.CurrentRoomId)
            {
                return c1.QueuePosition.GetValueOrDefault().CompareTo(c2.QueuePosition.GetValueOrDefault());
            }
            else
            {
                return c1.CurrentRoomId.GetValueOrDefault().CompareTo(c2.CurrentRoomId.GetValueOrDefault());
            }
        });

        for (int i = 0; i < Patients.Count; i++)
        {
            PatientContainer patientContainer = Patients[i];
            if (patientContainer != null)
            {
                // Each container is updated before the patient is created from it; the returned
                // patient is not used here.
                patientContainer.UpdateLoadedContainer();
                Patient patient = patientContainer.CreatePatientFromContainer(true);
            }
        }
    }

    private void LoadStaff()
    {
        if (Doctors != null)
        {
            for (int i = 0; i < Doctors.Count; i++)
            {
                DoctorContainer doctorContainer = Doctors[i];
                if (doctorContainer != null)
                {
                    doctorContainer.UpdateLoadedContainer();
                    doctorContainer.CreateStaffFromContainer(true);
                }
            }
        }

        if (Handymen != null)
        {
            for (int i = 0; i < Handymen.Count; i++)
            {
                HandymanContainer janitorContainer = Handymen[i];
                if (janitorContainer == null)
                {
                    return;
                }
                janitorContainer.UpdateLoadedContainer();
                janitorContainer.CreateStaffFromContainer(true);
            }
        }

        // Candidates are handed back to the hiring manager one by one through AddStaffToList.
        if(HiringListDoctors != null)
        {
            for (int i = 0; i < HiringListDoctors.Count; i++)
            {
                HiringListDoctors[i].UpdateLoadedContainer();
                StaffHiringManager.AddStaffToList(HiringListDoctors[i]);
            }
        }

        if(HiringListHandymen != null)
        {
            for (int i = 0; i < HiringListHandymen.Count; i++)
            {
                HiringListHandymen[i].UpdateLoadedContainer();
                StaffHiringManager.AddStaffToList(HiringListHandymen[i]);
            }
        }

        // A positive saved time restarts the timer from now to the saved end; for example, a saved
        // end two hours after the current time means the refresh happens in two hours.
        if (HiringListRefreshTime > 0)
        {
            StaffHiringManager.RefreshTimer
                    = new TimeObject(TimeManager.Now, TimeManager.UnixTimeStampToDateTime(HiringListRefreshTime));
        }
        else
        {
            StaffHiringManager.InitRefreshTimer();
        }
    }
}
