/*
 * Saves and restores the hospital's timed booster slots. The constructor copies each live slot
 * into a serializable container stored under "global_boosters". InitGlobalEffects later pushes
 * those containers back onto a live effects object, matching them by slot index.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public class GlobalEffectsContainer : DataContainer
{
    [JsonProperty("global_boosters")]
    public List<GlobalBoosterSlotContainer> GlobalBoosterSlots;

    public GlobalEffectsContainer(HospitalGlobalEffects globalEffects)
    {
        // With no effects object or no timed slot component, GlobalBoosterSlots stays null and
        // InitGlobalEffects skips restoring.
        if (globalEffects != null)
        {
            if (globalEffects.TimedBoosterSlots != null)
            {
                List<GlobalTimedBoosterSlot> boosterSlots = globalEffects.TimedBoosterSlots.BoosterSlots;
                GlobalBoosterSlots = new List<GlobalBoosterSlotContainer>(boosterSlots.Count);
                for (int i = 0; i < boosterSlots.Count; i++)
                {
                    GlobalTimedBoosterSlot slot = boosterSlots[i];
                    GlobalBoosterSlots.Add(new GlobalBoosterSlotContainer(slot));
                }
            }
        }
    }

    public void InitGlobalEffects(HospitalGlobalEffects globalEffects)
    {
        if (globalEffects == null)
        {
            return;
        }
        if (GlobalBoosterSlots != null)
        {
            GlobalBoosterSlotComponent timedBoosterSlots = globalEffects.TimedBoosterSlots;
            for (int i = 0; i < GlobalBoosterSlots.Count; i++)
            {
                GlobalTimedBoosterSlot globalTimedBoosterSlot;
                // Saved slots beyond the live count each get a freshly added slot; for example, 3
                // saved and 2 live adds one. Extra live slots past the saved count are left
                // unchanged.
                if (i >= timedBoosterSlots.BoosterSlots.Count)
                {
                    globalTimedBoosterSlot = timedBoosterSlots.AddNewSlot();
                }
                else
                {
                    globalTimedBoosterSlot = timedBoosterSlots.BoosterSlots[i];
                }
                if (globalTimedBoosterSlot != null)
                {
                    GlobalBoosterSlots[i].InitSlot(globalTimedBoosterSlot);
                }
            }
        }
    }
}
