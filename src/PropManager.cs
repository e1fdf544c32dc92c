/*
 * Keeps the static registries of props placed in the world and creates new props with their
 * controllers attached. Every added prop goes into PlacedProps, and props not owned by a room are
 * also tracked in a separate corridor list. The count and type queries skip room-owned props.
 * CreateNewProp wires dummy controllers under test settings, or otherwise components on a pooled
 * base object, and a lobby desk gets its own controller type. The purchase checks combine the
 * price and currency from PropDefinition with the player's funds and level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WorldUI;

public class PropManager
{
    /// <summary>
    /// All registered props, including room-owned ones; because the list is static, it lasts until
    /// ClearProps empties it.
    /// </summary>
    private static List<Prop> placedProps = new List<Prop>();
    /// <summary>
    /// Props whose IsRoomOwned was false at the moment AddProp registered them.
    /// </summary>
    private static List<Prop> corridorProps = new List<Prop>();

    public static Prop CreateNewProp(PropType propType, int modelVariation = 0, int level = 0)
    {
        Prop newProp = new Prop();
        newProp.Init(propType, modelVariation);
        newProp.Level = level;
        AttachPropControllers(newProp);

        return newProp;
    }

    private static void AttachPropControllers(Prop prop)
    {
        if (prop == null)
        {
            return;
        }

        if (HossimSettings.IsTesting)
        {
            // One dummy object fills both the grid-item and prop controller slots, and one UI
            // dummy fills both UI slots, so no Unity object is needed under test settings.
            var dummy = new PropControllerDummy();
            prop.GridItemController = dummy;
            prop.PropController = dummy;

            var dummyUI = new PropUIControllerDummy();
            prop.GridItemUIController = dummyUI;
            prop.PropUIController = dummyUI;
        }
        else
        {
            var propBaseObject = PooledResourceManager.Instance.GetPropBaseObject();

            // A pooled object may still carry a controller from an earlier use, so it is destroyed
            // and a new one is added, of the LobbyDeskController subtype for a lobby desk.
            PropController oldController = propBaseObject.GetComponent<PropController>();
            if (oldController != null)
            {
                UnityEngine.Object.Destroy(oldController);
            }
            PropController newController;
            if (prop.PropType == PropType.LobbyDesk)
            {
                newController = propBaseObject.AddComponent<LobbyDeskController>();
            }
            else
            {
                newController = propBaseObject.AddComponent<PropController>();
            }
            prop.GridItemController = newController;
            prop.PropController = newController;

            // Unlike the prop controller, an existing UI controller on the pooled object is reused
            // rather than replaced.
            PropUIController propUIController = propBaseObject.GetComponent<PropUIController>();
            if (propUIController == null)
            {
                propUIController = propBaseObject.AddComponent<PropUIController>();
            }
            prop.GridItemUIController = propUIController;
            prop.PropUIController = propUIController;
        }
    }

    public static void ClearProps()
    {
        if (placedProps != null)
        {
            // Walking from the end keeps the indices valid even if RemoveItem takes entries out of
            // this list.
            for (int i = placedProps.Count - 1; i >= 0; i--)
            {
                Prop prop = placedProps[i];
                if (prop != null)
                {
                    prop.RemoveItem();
                    prop.GridItemController.Destroy();
                }
            }

            // The list is cleared afterwards in any case, and the corridor list is cleared without
            // a per-prop teardown.
            placedProps.Clear();
        }

        if (corridorProps != null)
        {
            corridorProps.Clear();
        }
    }

    public static List<Prop> PlacedProps { get { return placedProps; } }

    public static List<Prop> GetCorridorProps()
    {
        return corridorProps;
    }

    /// <summary>
    /// Any negative variation, the default -1, counts every variation, and room-owned props are
    /// never counted. For example, with corridor benches of variations 0 and 1, (WaitingBench)
    /// returns 2 and (WaitingBench, 1) returns 1.
    /// </summary>
    public static int GetPlacedPropsCount(PropType propType, int variation = -1)
    {
        int result = 0;
        for (int i = 0; i < PlacedProps.Count; i++)
        {
            var prop = PlacedProps[i];
            if (prop != null && !prop.IsRoomOwned && prop.PropType == propType)
            {
                if (variation >= 0)
                {
                    if (prop.ModelVariation == variation)
                    {
                        result++;
                    }
                }
                else
                {
                    result++;
                }
            }
        }

        return result;
    }

    public static void AddProp(Prop prop)
    {
        // The Contains checks make a repeated AddProp for the same prop add no duplicates to
        // either list.
        if (!PlacedProps.Contains(prop))
        {
            PlacedProps.Add(prop);
        }

        if (!corridorProps.Contains(prop) && !prop.IsRoomOwned)
        {
            corridorProps.Add(prop);
        }
    }

    public static void RemoveProp(Prop prop)
    {
        // List.Remove on a prop that is not present leaves the list unchanged, so this is harmless
        // for unregistered props.
        PlacedProps.Remove(prop);
        corridorProps.Remove(prop);
    }

    public static Prop GetPropById(long propId)
    {
        // Returns null when no placed prop has the given ItemId.
        return PlacedProps.Find(prop => prop.ItemId == propId);
    }

    public static List<Prop> GetPlacedPropsOfType(PropType propType)
    {
        // A new list is built on each call, so callers can change it without touching the
        // registry.
        List<Prop> foundProps = new List<Prop>();
        for (int i = 0; i < PlacedProps.Count; i++)
        {
            Prop prop = PlacedProps[i];
            if (prop != null && propType == prop.PropType && !prop.IsRoomOwned)
            {
                foundProps.Add(prop);
            }
        }
        return foundProps;
    }

    public static bool CanPurchaseProp(PropType propType, int variation)
    {
        // Affordability is checked first; the level check only runs for props the player can pay
        // for.
        if (!CanAffordProp(propType, variation))
        {
            return false;
        }

        int unlockLevel = PropDefinition.GetPropUnlockLevel(propType, variation);
        // A player level equal to the unlock level qualifies; for example, an unlock level of 10
        // with player level 10 returns true.
        return PlayerProfile.CurrentPlayer.Level >= unlockLevel;
    }

    public static bool CanAffordProp(PropType propType, int variation)
    {
        Currency currency = PropDefinition.GetPropCurrency(propType, variation);
        int price = PropDefinition.GetPropPrice(propType, variation);

        return PlayerProfile.CurrentPlayer.CanPay(price, currency);
    }

    public static void ToggleAllPropRangeIndicators(bool flag)
    {
        for (int i = 0; i < placedProps.Count; i++)
        {
            Prop prop = placedProps[i];
            if (prop != null)
            {
                prop.GridItemUIController.ToggleRangeImage(flag);
            }
        }
    }
}
