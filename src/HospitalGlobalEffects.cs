/*
 * Keeps one lazily created object that tracks hospital-wide booster effects through a set of timed
 * booster slots and one instant booster slot. When a timed booster starts or ends, the effect
 * properties are wiped and rebuilt from the slots active at that moment. Instant boosters work
 * differently: their level-based health and happiness amounts are read once and added straight
 * onto the non-VIP patients who have the booster's illnesses. Player level decides whether each
 * kind of booster is available.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * Singleton that keeps track of global effects active in the hospital
 */
public class HospitalGlobalEffects
{
    /// <summary>
    /// Backing field for Instance; it stays null until the getter is first read.
    /// </summary>
    private static HospitalGlobalEffects instance;

    public GlobalBoosterSlotComponent TimedBoosterSlots;
    public GlobalInstantBoosterSlot InstantBoosterSlot;

    public HospitalGlobalEffects()
	{
        TimedBoosterSlots = new GlobalBoosterSlotComponent(1);
        InstantBoosterSlot = new GlobalInstantBoosterSlot();
    }

    public static HospitalGlobalEffects Instance
    {
        get
        {
            // The object is created on first access, so every later caller shares the same slots
            // and effect values.
            if (instance == null)
            {
                instance = new HospitalGlobalEffects();
            }
            return instance;
        }
    }

    /// <summary>
    /// Only the timed slots are emptied; the effect properties keep their last computed values
    /// until UpdateActiveGlobalEffects runs again.
    /// </summary>
    public void Clear()
    {
        TimedBoosterSlots.Clear();
    }

    #region Global Effects

    /// <summary>
    /// Zeroes every effect so the recompute starts from nothing, and effects of slots that are no
    /// longer active drop out.
    /// </summary>
    private void ResetGlobalEffects()
    {
        this.PatientHealthBoost = 0;
        this.PatientHappinessBoost = 0;
        this.PatientHappinessLossBlocked = false;
        this.StaffEnergyLossBlocked = false;
    }

    public float PatientHealthBoost { get; private set; }
    public float PatientHappinessBoost { get; private set; }
    public bool PatientHappinessLossBlocked { get; private set; }
    public bool StaffEnergyLossBlocked { get; private set; }

    #endregion

    public void UpdateStep()
    {
        TimedBoosterSlots.UpdateStep();
    }

    #region Booster Unlocks
    /// <summary>
    /// Level 12 or above unlocks instant boosters, so for example a level 11 player gets false.
    /// </summary>
    public bool AreInstantBoostersUnlocked()
    {
        return (PlayerProfile.CurrentPlayer.Level >= 12);
    }

    public bool AreTimedBoostersUnlocked()
    {
        return (PlayerProfile.CurrentPlayer.Level >= 15);
    }
    #endregion


    #region Timed Boosters
    public void BoosterStarted(WarehouseItemType boosterType)
    {
        UpdateActiveGlobalEffects();
    }

    public void BoosterEnded(WarehouseItemType boosterType)
    {
        UpdateActiveGlobalEffects();
    }

    /// <summary>
    /// Amounts add up across active slots, while a block flag becomes true if any active slot's
    /// booster sets it. For example, two active slots whose level definitions give health 5 and 3
    /// yield a PatientHealthBoost of 8.
    /// </summary>
    public void UpdateActiveGlobalEffects()
    {
        ResetGlobalEffects();
        for (int i = 0; i < TimedBoosterSlots.BoosterSlots.Count; i++)
        {
            GlobalTimedBoosterSlot boosterSlot = TimedBoosterSlots.BoosterSlots[i];
            if (boosterSlot.IsActive)
            {
                GlobalBoosterDefinition detail = GlobalBoosterDefinition.GetBoosterEffects(
                    boosterSlot.GetCurrentEquipment());

                if (detail != null)
                {
                    // The per-level amounts depend on the booster's researched level, while the
                    // block flags come from the level-independent definition.
                    int level = ResearchCraftManager.Instance.GetBoosterLevel(boosterSlot.GetCurrentEquipment());
                    GlobalBoosterLevelDefinition levelDetail = GlobalBoosterDefinition.GetGlobalBoosterLevelDefinition(
                        boosterSlot.GetCurrentEquipment(), level);

                    if (levelDetail != null)
                    {
                        // Only positive amounts are added, so a zero or negative value in a level
                        // definition leaves the total unchanged.
                        if(levelDetail.PatientHealthTimedBoost > 0)
                        {
                            PatientHealthBoost += levelDetail.PatientHealthTimedBoost;
                        }
                        if (levelDetail.PatientHappinessTimedBoost > 0)
                        {
                            PatientHappinessBoost += levelDetail.PatientHappinessTimedBoost;
                        }
                    }

                    if (detail.BlockPatientHappinessLoss)
                    {
                        this.PatientHappinessLossBlocked = true;
                    }

                    if (detail.BlockStaffEnergyLoss)
                    {
                        this.StaffEnergyLossBlocked = true;
                    }
                }
            }
        }
    }
    #endregion

    #region InstantBoosters
    public void ApplyInstantBooster(WarehouseItemType boosterType)
    {
        // A NONE type applies nothing.
        if(boosterType == WarehouseItemType.NONE)
        {
            return;
        }
        int level = ResearchCraftManager.Instance.GetBoosterLevel(boosterType);
        float healthBoost = GlobalBoosterDefinition.GetPatientInstantHealthBoost(boosterType, level);
        float happinessBoost = GlobalBoosterDefinition.GetPatientInstantHappinessBoost(boosterType, level);

        List<Patient> targetedPatients = GetInstantBoosterTargetedPatients(boosterType);
        this.ApplyBoostToPatients(targetedPatients, healthBoost, happinessBoost);
    }

    /// <summary>
    /// Gathers the patients for each illness the booster targets and then drops VIPs; a null
    /// illness list yields an empty list.
    /// </summary>
    public List<Patient> GetInstantBoosterTargetedPatients(WarehouseItemType boosterType)
    {
        List<IllnessType> illnesses = GlobalBoosterDefinition.GetInstantBoosterIllnesses(boosterType);

        // build list of patients
        List<Patient> targetedPatients = new List<Patient>();
        if (illnesses != null)
        {
            for (var i = 0; i < illnesses.Count; i++)
            {
                targetedPatients.AddRange(PersonManager.GetPatientsWithIllness(illnesses[i]));
            }
        }

        // exclude any VIPs
        for (int i = targetedPatients.Count - 1; i >= 0; i--)
        {
            // The loop walks backwards so that RemoveAt does not shift the entries still to be
            // checked.
            if (targetedPatients[i].PatientClass == PatientClass.Vip)
            {
                targetedPatients.RemoveAt(i);
            }
        }
        return targetedPatients;
    }

    void ApplyBoostToPatients(List<Patient> patients, float healthBoost, float happinessBoost)
    {
        // Nothing happens for a null or empty list, or when both boosts are zero.
        if (patients == null || patients.Count == 0 || 
            (healthBoost == 0 && happinessBoost == 0))
        {
            return;
        }

        for (var i = 0; i < patients.Count; i++)
        {
            Patient patient = patients[i];

            if (patient != null)
            {
                // apply boost
                patient.Health += healthBoost;
                patient.Happiness += happinessBoost;
                // create particle
                VFXManager.Instance.CreateWorldParticles(
                    patient.Position + new Vector3(0f, 0.5f, 0f), WorldVFXType.PatientBoosterPositive);
            }
        }

    }
    #endregion
}
