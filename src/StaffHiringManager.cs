/*
 * Holds the static candidate lists for doctors, nurses and handymen, plus the timer that replaces
 * them. Each list getter builds its list on first access. UpdateStep calls GenerateNewHiringLists
 * when the timer finishes, which clears all lists, builds three new ones and restarts the timer.
 * HireStaff creates the Staff, removes the candidate from its list and records achievement
 * progress, and leaves charging the player to the caller.
 */
using System;
using System.Collections.Generic;

public class StaffHiringManager {

    private static TimeObject refreshTimer;
    private static List<StaffContainer> doctorSelection;
    private static List<StaffContainer> nurseSelection;
    private static List<StaffContainer> handymanSelection;

    /// <summary>
    /// Starts a timer on first access, so UpdateStep always has one to check.
    /// </summary>
    public static TimeObject RefreshTimer {
        get {
            if (refreshTimer == null) {
                InitRefreshTimer();
            }
            return refreshTimer;
        }
        set {
            refreshTimer = value;
        }
    }

    public static List<StaffContainer> DoctorSelection {
        get {
            if (doctorSelection == null) {
                GenerateNewDoctorSelection();
            }
            return doctorSelection;
        }
        private set {
            doctorSelection = value;
        }
    }

    public static List<StaffContainer> HandymanSelection {
        get {
            if (handymanSelection == null) {
                GenerateNewHandymanSelection();
            }
            return handymanSelection;
        }
        private set {
            handymanSelection = value;
        }
    }

    public static List<StaffContainer> NurseSelection {
        get {
            if (nurseSelection == null) {
                GenerateNewNurseSelection();
            }
            return nurseSelection;
        }
        private set {
            nurseSelection = value;
        }
    }

    public static void UpdateStep(float deltaTime) {
        // prevent stamina from being regenerated when payout is triggered
        if (!GameLoopController.ShouldRunUpdate()) {
            return;
        }
        // Lists regenerate on the first update after expiry, and the new timer counts from the
        // current time.
        if (RefreshTimer.HasFinished) {
            GenerateNewHiringLists();
        }
    }

    /// <summary>
    /// Sets empty but non-null lists, so the lazy getters create no candidates until the lists are
    /// cleared.
    /// </summary>
    public static void InitHiringManager() {
        doctorSelection = new List<StaffContainer>();
        handymanSelection = new List<StaffContainer>();
        nurseSelection = new List<StaffContainer>();
    }

    public static void InitRefreshTimer() {
        RefreshTimer = new TimeObject(TimeManager.Now, TimeManager.GetFutureDateTime(HossimSettings.StaffListRefreshTime));
    }

    /// <summary>
    /// Entries are nulled before each list is dropped. A null list makes the next getter access
    /// regenerate it.
    /// </summary>
    public static void ClearHiringLists() {
        if (doctorSelection != null) {
            for (int i = 0; i < doctorSelection.Count; i++) {
                doctorSelection[i] = null;
            }
            doctorSelection = null;
        }
        if (handymanSelection != null) {
            for (int i = 0; i < handymanSelection.Count; i++) {
                handymanSelection[i] = null;
            }
            handymanSelection = null;
        }
        if (nurseSelection != null) {
            for (int i = 0; i < nurseSelection.Count; i++) {
                nurseSelection[i] = null;
            }
            nurseSelection = null;
        }
    }

    /// <summary>
    /// The timer restarts after the lists are built, so each regeneration gives a full refresh
    /// period.
    /// </summary>
    public static void GenerateNewHiringLists() {
        ClearHiringLists();
        GenerateNewDoctorSelection();
        GenerateNewHandymanSelection();
        GenerateNewNurseSelection();
        InitRefreshTimer();
    }
    
    /// <summary>
    /// Each candidate's level is the player level plus a value from -variation to +variation
    /// inclusive, because the int Range upper bound is exclusive. For example, player level 10 with
    /// a variation of 2 gives levels 8 to 12.
    /// </summary>
    private static void GenerateNewDoctorSelection() {
        doctorSelection = new List<StaffContainer>();
        int playerLevel = PlayerProfile.CurrentPlayer.Level;
        int levelVariation = HossimSettings.HiringListStaffLevelVariation;
        for (int i = 0; i < HossimSettings.HiringListDoctors; i++) {
            DoctorContainer cont = DoctorContainer.NewRandomDoctor();
            int contLevel = playerLevel + UnityEngine.Random.Range(-levelVariation, levelVariation + 1);
            StaffContainer.AssignRandomStaffStats(cont, contLevel);
            doctorSelection.Add(cont);
        }
    }

    private static void GenerateNewHandymanSelection() {
        handymanSelection = new List<StaffContainer>();
        int playerLevel = PlayerProfile.CurrentPlayer.Level;
        int levelVariation = HossimSettings.HiringListStaffLevelVariation;
        for (int i = 0; i < HossimSettings.HiringListHandymen; i++) {
            HandymanContainer cont = HandymanContainer.NewRandomHandyman();
            int contLevel = playerLevel + UnityEngine.Random.Range(-levelVariation, levelVariation + 1);
            StaffContainer.AssignRandomStaffStats(cont, contLevel);
            handymanSelection.Add(cont);
        }
    }

    /// <summary>
    /// Nurses use the doctor count setting and are created as DoctorContainer instances through
    /// NewRandomNurse.
    /// </summary>
    private static void GenerateNewNurseSelection() {
        nurseSelection = new List<StaffContainer>();
        int playerLevel = PlayerProfile.CurrentPlayer.Level;
        int levelVariation = HossimSettings.HiringListStaffLevelVariation;
        for (int i = 0; i < HossimSettings.HiringListDoctors; i++) {
            DoctorContainer cont = DoctorContainer.NewRandomNurse();
            int contLevel = playerLevel + UnityEngine.Random.Range(-levelVariation, levelVariation + 1);
            StaffContainer.AssignRandomStaffStats(cont, contLevel);
            nurseSelection.Add(cont);
        }
    }

    public static void RemoveStaffFromList(StaffContainer cont) {
        if (cont == null) {
            return;
        }
        // Nurses are DoctorContainer instances, so they take the doctor branch and are split by
        // PersonType there. Other container types are ignored.
        if (cont is DoctorContainer) {
            RemoveDoctorFromList(cont as DoctorContainer);
        } else if (cont is HandymanContainer) {
            RemoveHandymanFromList(cont as HandymanContainer);
        }
    }

    public static void AddStaffToList(StaffContainer cont) {
        if (cont == null) {
            return;
        }
        if (cont is DoctorContainer) {
            AddDoctorToList(cont as DoctorContainer);
        } else if (cont is HandymanContainer) {
            AddHandymanToList(cont as HandymanContainer);
        }
    }

    /// <summary>
    /// Going through the public getters means a missing list is first generated and then searched.
    /// Removing a container that is not in the list does nothing.
    /// </summary>
    private static void RemoveDoctorFromList(DoctorContainer cont) {
        if (cont == null) {
            return;
        }
        if (cont.PersonType == PersonType.Nurse) {
            NurseSelection.Remove(cont);
        } else {
            DoctorSelection.Remove(cont);
        }
    }

    private static void AddDoctorToList(DoctorContainer cont) {
        if (cont == null) {
            return;
        }
        if (cont.PersonType == PersonType.Nurse) {
            NurseSelection.Add(cont);
        } else {
            DoctorSelection.Add(cont);
        }
    }

    private static void RemoveHandymanFromList(HandymanContainer cont) {
        if (cont == null) {
            return;
        }
        HandymanSelection.Remove(cont);
    }

    private static void AddHandymanToList(HandymanContainer cont) {
        if (cont == null) {
            return;
        }
        HandymanSelection.Add(cont);
    }

    /// <summary>
    /// Passes false for loaded-from-server and puts the staff into the hospital. It then removes
    /// the candidate from its list, so a UI refresh no longer shows it.
    /// </summary>
    public static Staff HireStaff(StaffContainer staffContainer) {
        if (staffContainer == null) {
            return null;
        }
        Staff staff = staffContainer.CreateStaffFromContainer(false);
        staff.EnterHospital();
        RemoveStaffFromList(staffContainer);
        AchievementsManager.Instance.AddProgress(AchievementType.HireStaff, 1);
        return staff;
    }
}
