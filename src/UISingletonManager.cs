/*
 * Keeps one scene-wide registry that maps each dialog or panel prefab to a string key made from
 * its runtime type name, so other code can fetch a prefab by type without holding its own
 * reference. The instance is found lazily through Instance, the registry is filled once in Start,
 * and the static GetPrefab reads it with keys built by GetPrefabCode.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UISingletonManager : MonoBehaviour
{
    public Transform UIContainer;

    public ConnectionLossDialog ConnectionLossDialogPrefab;
    public PremiumSaleUIDialog PremiumSaleDialogPrefab;
    public PurchaseBlockPanel PurchaseBlockPanelPrefab;
    public BeautyLevelDialog BeautyLevelDialogPrefab;
    public BeautyLevelsListPanel BeautyLevelsListPanelPrefab;
    public PatientLibraryPanel PatientLibraryPanelPrefab;
    public WarehouseUIController WarehouseUIPrefab;
    public SettingsUIController SettingsUIPrefab;
    public GiftBoxUIController GiftBoxUIController;
    public StaffPanelController StaffPanelController;
    public StaffInfoUIController StaffInfoPrefab;
    public ReputationLevelDialog ReputationDialogPrefab;
    public PlayerLevelDialog PlayerLevelDialog;

    private Dictionary<string, MonoBehaviour> definedPrefabs;

    /// <summary>
    /// Cached on first access by searching the scene; Instance returns null when no
    /// UISingletonManager exists.
    /// </summary>
    private static UISingletonManager instance;

    public static UISingletonManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<UISingletonManager>();
            }

            return instance;
        }
    }

    void Start()
    {
        // Keys come from each field's runtime type, so every field must be assigned before Start
        // and no two may share a runtime type, because the collection initializer adds entries and
        // a repeated key throws. Until Start runs, the dictionary is null.
        definedPrefabs = new Dictionary<string, MonoBehaviour>()
        {
            {GetPrefabCode(ConnectionLossDialogPrefab.GetType()), ConnectionLossDialogPrefab},
            {GetPrefabCode(PremiumSaleDialogPrefab.GetType()), PremiumSaleDialogPrefab},
            {GetPrefabCode(PurchaseBlockPanelPrefab.GetType()), PurchaseBlockPanelPrefab},
            {GetPrefabCode(BeautyLevelDialogPrefab.GetType()), BeautyLevelDialogPrefab},
            {GetPrefabCode(BeautyLevelsListPanelPrefab.GetType()), BeautyLevelsListPanelPrefab},
            {GetPrefabCode(PatientLibraryPanelPrefab.GetType()), PatientLibraryPanelPrefab},
            {GetPrefabCode(WarehouseUIPrefab.GetType()), WarehouseUIPrefab},
            {GetPrefabCode(SettingsUIPrefab.GetType()), SettingsUIPrefab},
            {GetPrefabCode(GiftBoxUIController.GetType()), GiftBoxUIController},
            {GetPrefabCode(StaffPanelController.GetType()), StaffPanelController},
            {GetPrefabCode(StaffInfoPrefab.GetType()), StaffInfoPrefab},
            {GetPrefabCode(ReputationDialogPrefab.GetType()), ReputationDialogPrefab},
            {GetPrefabCode(PlayerLevelDialog.GetType()), PlayerLevelDialog},
        };
    }

    /// <summary>
    /// Callers pass a key such as GetPrefabCode(typeof(SettingsUIController)); a missing key logs
    /// an error and returns null rather than throwing.
    /// </summary>
    public static MonoBehaviour GetPrefab(string type)
    {
        if (Instance.definedPrefabs.ContainsKey(type))
        {
            return Instance.definedPrefabs[type];
        }

        Debug.LogError("No UI prefab found for type " + type);
        return null;
    }

    /// <summary>
    /// Type.ToString gives the namespace-qualified name when the type has a namespace.
    /// </summary>
    public static string GetPrefabCode(Type prefabType) { return prefabType.ToString(); }
}
