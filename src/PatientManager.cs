/*
 * Static helpers for patient decisions and outcomes. FindBestRoom scores each eligible placed room
 * of a type by estimated wait plus weighted walk time and returns the lowest. The bench and prop
 * finders pick the nearest free or queueable prop. After treatment, GrantPatientRewards rolls the
 * cure if needed and grants reputation and experience, PatientFinished notifies the simulator and
 * managers, and PatientDied applies the death penalty.
 */
using UnityEngine;

using System;
using System.Linq;

public class PatientManager
{
    /// <summary>
    /// The first pass only considers rooms with queue room. If none qualifies, it runs once more
    /// with includeFullQueue true, which cannot recurse again. Ties keep the earlier room in the
    /// list.
    /// </summary>
    public static Room FindBestRoom(Patient patient, RoomType type, GridCell startPos = null, int maxDistance = -1, bool includeFullQueue = false)
    {
        var availableRooms = RoomManager.GetPlacedRoomsOfType(type);

        if (patient == null || availableRooms == null || availableRooms.IsEmpty())
            return null;

        Room bestRoom = null;
        float bestHeuristic = float.MaxValue;
        int availableRoomsLength = availableRooms.Count;
        GridCell patientCell = patient.CurrentCell;

        for (int i = 0; i < availableRoomsLength; i++)
        {
            Room room = availableRooms[i];

            if (room == null || room.RoomType != type || !room.CanEnqueuePerson(patient))
            {
                continue;
            }

            if(!includeFullQueue && !room.HasQueueRoom())
            {
                continue;
            }

            // The distance limit applies only when a start cell is given and maxDistance is
            // positive; the default of -1 disables it.
            if (startPos != null && maxDistance > 0)
            {
                float distanceFromStart = startPos.EuclideanDistance(room.RoomExit);
                if (distanceFromStart > maxDistance)
                {
                    continue;
                }
            }

            float cost = GetEstimatedRoomUseWalkTime(patientCell, room);

            if (cost < bestHeuristic)
            {
                bestHeuristic = cost;
                bestRoom = room;
            }
        }

        if(!includeFullQueue && bestRoom == null)
        {
            bestRoom = FindBestRoom(patient, type, startPos, maxDistance, true);
        }

        return bestRoom;
    }

    public static float GetEstimatedRoomUseWalkTime(GridCell startCell, Room room)
    {
        if (room == null)
            return 0;

        // Each person in the queue is counted as taking the treatment time plus one. For example,
        // a treatment time of 4, two people queued and 3 left on the slots give 2 * 5 + 3 = 13. A
        // 6-cell walk then adds 6 * 3 = 18, for a cost of 31.
        float roomTotalTimePerPerson = room.GetTotalTreatmentTime() + 1;

        float estimatedMinRoomWaitTime = (room.PersonQueue.Count * roomTotalTimePerPerson) + room.SlotsMinRemainingTime;

        if(room.IsStaffMemberResting())
        {
            float staffRestTime = room.GetRemainingStaffRestTime();
            estimatedMinRoomWaitTime += staffRestTime;
        }

        // If either cell is null, the walk time is float.MaxValue. Times 3 that becomes infinity,
        // so such a room can never beat the starting bestHeuristic.
        float walkTime = GetEstimatedWalkTime(startCell, room.RoomExit);
        float walkTimeFactor = 3f;//This number is completely empirical

        return estimatedMinRoomWaitTime + (walkTime * walkTimeFactor);
    }


    /// <summary>
    /// Returns the free bench whose interaction cell is nearest by grid distance. Ties keep the
    /// first bench in PlacedProps, and the result is null when there is no free bench.
    /// </summary>
    public static Prop FindFreeBench(Patient patient)
    {
        if (patient == null || patient.CurrentCell == null)
            return null;

        var patientCell = patient.CurrentCell;

        var placedProps = PropManager.PlacedProps;

        if (placedProps == null || placedProps.Count == 0)
            return null;

        Prop bestBench = null;
        float bestDistance = float.MaxValue;

        for (int i = 0; i < placedProps.Count; i++)
        {
            if (placedProps[i] != null && placedProps[i].IsBench && placedProps[i].FreeToInteract)
            {
                float distance = patientCell.GridDistance(placedProps[i].CurrentInteractionCell);

                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    bestBench = placedProps[i];
                }
            }
        }

        return bestBench;
    }

    
    /// <summary>
    /// Props within maxDistance grid cells of the patient qualify. Among those, the one nearest by
    /// squared world distance wins, which avoids a square root without changing the order.
    /// </summary>
    public static Prop FindQueueableProp(Patient patient, PropType type, int maxDistance)
    {
        if (patient == null || patient.CurrentCell == null)
            return null;

        var props = PropManager.GetPlacedPropsOfType(type);

        if (props == null || props.Count == 0)
            return null;
        
        var propCell = patient.CurrentCell;

        Prop bestProp = null;
        float bestDistance = float.MaxValue;

        for (int i = 0; i < props.Count; i++)
        {
            if (props[i] != null && props[i].CanEnqueuePerson(patient))
            {
                int propCellDistance = propCell.GridDistance(props[i].CurrentInteractionCell);

                if (propCellDistance <= maxDistance)
                {
                    float propWorldDistance = (props[i].Position - patient.Position).sqrMagnitude;

                    if (propWorldDistance < bestDistance)
                    {
                        bestDistance = propWorldDistance;
                        bestProp = props[i];
                    }
                }
            }            
        }

        return bestProp;
    }

    public static float GetEstimatedWalkTime(GridCell start, GridCell target)
    {
        if (start == null || target == null)
            return float.MaxValue;

        int distance  = start.GridDistance(target);

        return distance;
    }

    public static void GrantPatientRewards(Patient patient)
    {
        if (patient == null)
            return;

        // Special-illness patients skip the cure roll and the rewards, but the gift manager is
        // told in every case.
        if(!patient.IsIllnessSpecial)
        {            
            if(!patient.IsCuredSuccessfully)
            {
                CheckIfPatientIsCured(patient);
            }

            if(patient.IsCuredSuccessfully)
            {
                GrantCuredPatientRewards(patient);
            }
            else
            {
                // A failed cure sets happiness to zero.
                patient.Happiness = 0f;
            }
        }        

        GiftManager.Instance.PatientCured(patient);
    }

    public static void CheckIfPatientIsCured(Patient patient)
    {
        if (patient == null)
            return;

        if (patient.Health == 0)
        {
            patient.IsCuredSuccessfully = false;
            return;
        }

        // The cure chance is the health ratio plus the level bonus. For example, a ratio of 0.6
        // and a bonus of 0.1 cure the patient when the roll is at most 0.7. With a bonus of 1, any
        // nonnegative ratio passes, since Random.value never exceeds 1.
        float cured = (patient.Health / HossimSettings.MaxPatientHealth);

        float rnd  = UnityEngine.Random.value;
        float chanceMod = GetCureChanceBonus();

        bool isCured = rnd <= cured + chanceMod;

        patient.IsCuredSuccessfully = isCured;
    }


    /// <summary>
    /// Up to MaxPlayerLevelForCertainCure the bonus is 1. Above that level, the max bonus shrinks
    /// by the loss per level and is floored at the min bonus. For example, with a cap of 5, a loss
    /// of 0.05, a max of 0.3 and a min of 0.1, level 8 gets 0.3 - 0.15 = 0.15 and level 20 gets
    /// 0.1.
    /// </summary>
    static float GetCureChanceBonus()
    {
        int playerLevel = PlayerProfile.CurrentPlayer.Level;

        if(playerLevel <= HossimSettings.MaxPlayerLevelForCertainCure)
        {
            return 1;
        }

        float minBonus = HossimSettings.MinCureChanceBonus;
        float maxBonus = HossimSettings.MaxCureChanceBonus;
        float lostBonus = (playerLevel - HossimSettings.MaxPlayerLevelForCertainCure) * HossimSettings.CureChanceBonussLossPerLevel; 

        return Mathf.Max(minBonus, maxBonus - lostBonus);
    }


    /// <summary>
    /// Reputation can be negative. The world text only appears for a gain, but the UI is told of
    /// every amount, zero included.
    /// </summary>
    static void GrantCuredPatientRewards(Patient patient)
    {
        int repReward = CalculateReputationReward(patient);

        PlayerProfile.CurrentPlayer.ReceiveReputation(repReward);

        if(repReward > 0)
        {
            VFXManager.Instance.CreateWorldTextParticles(patient.Position + new Vector3(0, 0.5f, 0), WorldVFXType.WorldReputationUp, repReward);
        }

        UIController.Instance.PlayerReceivedRep(repReward);

        int expReward = CalculateExpReward(patient);
        PlayerProfile.CurrentPlayer.ReceiveExp(expReward);

        UIController.Instance.PlayerReceivedExp(expReward);
    }

    /// <summary>
    /// The unhappy check comes first and only applies when reputation loss is allowed. Otherwise,
    /// happiness at or above the happy threshold earns the reward, and anything else gives 0.
    /// </summary>
    public static int CalculateReputationReward(Patient patient)
    {
        int repReward = 0;
        if (patient.Happiness <= HossimSettings.UnhappyPatientThreshold && HossimSettings.ReputationLossAllowed)
        {
            repReward = - HossimSettings.HappyCuredPatientRepReward;
        }
        else if (patient.Happiness >= HossimSettings.HappyPatientThreshold)
        {           
            repReward = HossimSettings.HappyCuredPatientRepReward;
        }

        return repReward;
    }

    public static int CalculateExpReward(Patient patient)
    {
        // For example, level 4 with a base of 10 and a mod of 0.5 gives 10 * (5 * 0.5) = 25; any
        // fraction is truncated.
        float playerLevel = PlayerProfile.CurrentPlayer.Level + 1;
        int baseReward = HossimSettings.BaseRegularPatientExpReward;
        float mod = HossimSettings.RegularPatientExpRewardPlayerLevelMod;
        float expReward = (int)(baseReward * (playerLevel * mod));

        return (int)expReward;
    }

    /// <summary>
    /// The time simulator and the stats are updated for every finish; quests, tutorial and city
    /// events only hear about successful cures.
    /// </summary>
    public static void PatientFinished(Patient patient, bool curedSuccessfully)
    {
        if (patient == null)
            return;

        if (curedSuccessfully)
        {
            HospitalTimeSimulator.PatientCured();
        }
        else
        {
            HospitalTimeSimulator.PatientCureFailed();
        }

        PlayerStatsManager.PatientCured(patient, curedSuccessfully);

        if (curedSuccessfully)
        {
            QuestManager.PatientCured(patient);
            TutorialActionManager.PatientCured(patient);
            CityEventManager.PatientCured(patient);
        }
    }

    public static void PatientDied(Patient patient)
    {
        if (patient == null)
            return;

        PlayerStatsManager.PatientDied(patient);

        FilthManager.CreateDeathFilth(patient.CurrentCell);
        VFXManager.Instance.CreateWorldParticles(patient.Position, WorldVFXType.DeathSmokePoof);

        // The setting is passed to ReceiveReputation as is, with no sign change.
        int repLoss = HossimSettings.PatientDeathRepLoss;
        PlayerProfile.CurrentPlayer.ReceiveReputation(repLoss);
        UIController.Instance.PlayerReceivedRep(repLoss);

        HospitalAlertManager.Instance.AddPatientDiedAlert();
    }

    public static float GetPatientHappinessLoss(float baseAmount, PatientClass pClass)
    {
        if(HospitalGlobalEffects.Instance.PatientHappinessLossBlocked)
        {
            return 0;
        }

        // For example, a base of 2 and a setting of 0.5 give 1.0, or 1.35 for a VIP. The global
        // block returns 0 before any scaling.
        float amount = HossimSettings.HappinessLossAmount;
        if (pClass == PatientClass.Vip)
        {
            amount *= 1.35f;
        }

        return baseAmount * amount;
    }

    /// <summary>
    /// The seed is the sum of the first one or two character codes, so names that share their first
    /// two letters get the same seed. For example, "Al" gives 65 + 108 = 173, and null or empty
    /// gives 0.
    /// </summary>
    public static int GetDialogSeedFromPatient(string patientName)
    {
        if (patientName == null || patientName.Length == 0)
            return 0;
        
        int seed = patientName[0];

        if (patientName.Length > 1)
            seed += patientName[1];

        return seed;
    }
}
