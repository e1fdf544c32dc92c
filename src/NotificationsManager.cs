/*
 * Local push notifications around leaving the game. When the game loses focus, a notification is
 * handed to the Simple Android Notifications plug-in for each timer the game holds (a room under
 * construction, a room's income storage filling up, a production or crafting order, a research, a
 * VIP's helicopter on its way, the premium sale's end), due when the timer ends, and for the
 * reminders to come back; when the game regains focus they are cancelled.
 */
using System;
using System.Collections.Generic;
using Assets.SimpleAndroidNotifications;

public class NotificationsManager
{
    /// <summary>Seconds after leaving the game when the reminders to come back are due.</summary>
    private const float PatientsNeedYouDelay = 6 * 60 * 60;
    private const float HospitalNeedsYouDelay = 24 * 60 * 60;

    private static NotificationsManager instance;

    public static NotificationsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NotificationsManager();
            }
            return instance;
        }
    }

    /// <summary>The ids of the notifications scheduled at the last focus loss.</summary>
    private readonly List<int> scheduledIds = new List<int>();

    public void FocusIsLost()
    {
        // what an earlier focus loss scheduled is replaced by the timers as they are now
        FocusIsGained();

        foreach (Room room in RoomManager.ConstructionSites)
        {
            Schedule(room.ConstructionTimer.TimeRemaining, LocalizationKeys.NotificationsBuildingfinishedText);
        }
        Schedule(GetSecondsUntilIncomeFull(), LocalizationKeys.NotificationsCollectincomeText);
        ScheduleProduction(Warehouse.PlayerWarehouse.Production, LocalizationKeys.NotificationsSuppliesarrivedText);
        ScheduleProduction(ResearchCraftManager.Instance.TimedProduction, LocalizationKeys.NotificationsCraftingarrivedText);
        ScheduleProduction(ResearchCraftManager.Instance.InstantProduction, LocalizationKeys.NotificationsCraftingarrivedText);
        if (!ResearchCraftManager.Instance.ResearchSlot.IsAvailable)
        {
            Schedule(ResearchCraftManager.Instance.ResearchSlot.GetRemainingTime(), LocalizationKeys.NotificationsResearchfinishedText);
        }

        SpecialPatientGenerator vipGenerator = SpecialPatientGenerator.GetGenerator(PatientClass.Vip);
        for (int i = 0; i < vipGenerator.GetAmbulanceSlotsCount(); i++)
        {
            AmbulanceSlot helicopter = vipGenerator.GetAmbulanceSlot(i);
            if (helicopter.TargetContainer != null && !helicopter.IsRefuelling && helicopter.ReturnTime != null)
            {
                Schedule(helicopter.ReturnTime.TimeRemaining, LocalizationKeys.NotificationsViparrivedText);
            }
        }

        if (PremiumSaleManager.Instance.IsCurrentSaleActive())
        {
            Schedule(PremiumSaleManager.Instance.CurrentSale.SaleTimer.TimeRemaining, LocalizationKeys.NotificationsPremiumSaleEndingText);
        }

        Schedule(PatientsNeedYouDelay, LocalizationKeys.NotificationsPatientsneedyouText);
        Schedule(HospitalNeedsYouDelay, LocalizationKeys.NotificationsHospitalneedsyouText);
    }

    public void FocusIsGained()
    {
        foreach (int id in scheduledIds)
        {
            NotificationManager.Cancel(id);
        }
        scheduledIds.Clear();
    }

    private void ScheduleProduction(WarehouseProductionComponent production, string messageKey)
    {
        foreach (WarehouseProductionSlot slot in production.ProductionSlots)
        {
            Schedule(slot.GetRemainingTime(), messageKey);
        }
    }

    /// <summary>
    /// Seconds until the first open room's income storage is full, its treatment slots treating one
    /// patient after another; 0 when no room's storage is filling.
    /// </summary>
    private static float GetSecondsUntilIncomeFull()
    {
        float soonest = 0;
        foreach (Room room in RoomManager.PlacedRooms)
        {
            int income = room.GetTotalIncomePerTreatment();
            int missing = room.MaxStoredMoney - room.StoredMoney;
            if (!room.IsRoomOpen || income <= 0 || missing <= 0 || room.TreatmentSlots.Count == 0)
            {
                continue;
            }

            int treatments = (missing + income - 1) / income;
            float seconds = treatments * room.GetTotalTreatmentTime() / room.TreatmentSlots.Count;
            if (soonest <= 0 || seconds < soonest)
            {
                soonest = seconds;
            }
        }
        return soonest;
    }

    /// <summary>Hands the plug-in a notification due in the given seconds; nothing is due at once.</summary>
    private void Schedule(float seconds, string messageKey)
    {
        if (seconds <= 0)
        {
            return;
        }

        NotificationParams notification = new NotificationParams
        {
            Id = scheduledIds.Count + 1,
            Delay = TimeSpan.FromSeconds(seconds),
            Title = LocalizationManager.GetText(LocalizationKeys.NotificationsDreamhospitalHeadline),
            Ticker = LocalizationManager.GetText(LocalizationKeys.NotificationsNotification),
            Message = LocalizationManager.GetText(messageKey),
        };
        NotificationManager.SendCustom(notification);
        scheduledIds.Add(notification.Id);
    }
}
