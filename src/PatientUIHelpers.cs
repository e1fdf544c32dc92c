/*
 * Static UI actions on people. InstantTreatPerson prices the remaining treatment time in premium
 * currency, charges the player, finishes the treatment at once, and reports the spend to analytics
 * and the UI. SendPatientHome makes a patient leave angrily and returns the game to idle.
 */
using UnityEngine;

public class PatientUIHelpers
{
    //Gives the god-powers of skipping a treatment for a diamond cost
    public static bool InstantTreatPerson(Person person)
    {
        if (person == null || person.CurrentTargetRoom == null)
        {
            return false;
        }

        if (!person.CurrentTargetRoom.CanTreatmentBeInstant())
        {
            return false;
        }

        // Prices the room's full treatment time, unless the person already holds a slot, in which
        // case only that slot's remaining time is priced.
        float remainingTreatmentTime = person.CurrentTargetRoom.GetTotalTreatmentTime();
        if(person.CurrentRoomSlot != null)
        {
            remainingTreatmentTime = person.CurrentRoomSlot.GetRemainingTime();
        }
        int patientTreatmentCost = GetDiamondCostPersonTime(person, remainingTreatmentTime);

        // A negative cost stops the action before any payment is attempted.
        if (patientTreatmentCost < 0)
        {
            return false;
        }

        if (PlayerProfile.CurrentPlayer.Pay(patientTreatmentCost, Currency.Premium))
        {
            VFXManager.Instance.CreateWorldParticles(person.Position + Vector3.up, WorldVFXType.StarBlueBlast);
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.CoinJingleMusic);

            // The person is dequeued first, then treatment completes either by finishing the
            // occupied slot or by treating them at the room for the priced time.
            person.CurrentTargetRoom.DequeuePerson(person);
            if(person.CurrentRoomSlot != null)
            {
                person.CurrentRoomSlot.FinishTreatment();
            }
            else
            {
                person.CurrentTargetRoom.TreatPersonAtRoom(person, remainingTreatmentTime);
            }
            
            SendPatientTreatmentAnalytics(person, patientTreatmentCost);
            // Widened to long before negation, so the UI receives the spend as a negative premium
            // change.
            UIController.Instance.PlayerReceivedPremiumMoney(-(long)patientTreatmentCost);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Patients are priced by PersonManager and doctors by StaffManager. Any other person leaves
    /// the cost at 0.
    /// </summary>
    private static int GetDiamondCostPersonTime(Person person, float remainingTime)
    {
        int patientTreatmentCost = 0;

        Patient patient = person as Patient;
        if (patient != null)
        {
            patientTreatmentCost = PersonManager.GetInstantTreatmentCost(remainingTime);
        }

        Doctor doctor = person as Doctor;
        if (doctor != null)
        {
            patientTreatmentCost = StaffManager.GetInstantTreatmentCost(remainingTime, person as Staff);
        }

        return patientTreatmentCost;
    }

    /// <summary>
    /// Nothing is sent for a zero cost. For a positive cost, patients get a special or regular
    /// event according to their illness, the purchase balance event is sent for any person type,
    /// and doctors also get the staff-rest event.
    /// </summary>
    private static void SendPatientTreatmentAnalytics(Person person, int cost)
    {
        if (cost > 0)
        {
            Patient patient = person as Patient;
            if (patient != null && patient.IsIllnessSpecial)
            {
                AnalyticsManager.SendOnlineAnalytics("D_InstantSpecialPatientTreatment", AnalyticsManager.DiamondCostDictionary(cost));
            }
            if (patient != null && !patient.IsIllnessSpecial)
            {
                AnalyticsManager.SendOnlineAnalytics("D_InstantPatientTreatment", AnalyticsManager.DiamondCostDictionary(cost));
            }
            var purchaseAnalytics = AlleTro.Analytics.EventDefinitions.CreatePurchaseParams("Patient", "PatientInstantTreatment", string.Empty, AlleTro.Analytics.EventDefinitions.GetDiamondParams(cost));
            AnalyticsManager.SendAlleTroBalanceChangeEvent(purchaseAnalytics);
        }

        Doctor doctor = person as Doctor;
        if (doctor != null && cost > 0)
        {
            AnalyticsManager.SendOnlineAnalytics("D_InstantStaffRest", AnalyticsManager.DiamondCostDictionary(cost));
        }
    }

    public static void SendPatientHome(Patient patient)
    {
        if(patient == null)
        {
            return;
        }

        // After LeaveHospital, the blocker is cleared and the departure is flagged as angry before
        // the controller returns to idle.
        patient.LeaveHospital();
        patient.CurrentBlocker = null;
        patient.IsAngrilyLeaving = true;
        GameController.Instance.RevertToIdle();
    }
}
