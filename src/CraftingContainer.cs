/*
 * Snapshot of a ResearchCraftManager's crafting and research state, written to and read from save
 * JSON with Newtonsoft.Json. Constructing it from a manager copies both production queues, the
 * discovered recipe levels and any running research. InitCraftingManager does the reverse, after
 * first migrating older saves from a flat recipe list to a level dictionary. Migration depends on
 * the static HospitalContainer.CurrentSaveVersion, so that value must be set before loading. The
 * legacy list and both research fields are left out of the JSON when null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Holds the state of the crafting system when serializing it.
/// </summary>
public class CraftingContainer
{
    #region Public Properties   // ----------------------------------
    
    [JsonProperty("discovered_recipes", NullValueHandling = NullValueHandling.Ignore)]
    public List<ResearchCraftType> DiscoveredRecipes;
    
    /// <summary>
    /// The converter is given ResearchCraftType.None; InitResearch skips any key that reads back as
    /// None.
    /// </summary>
    [JsonProperty("discovered_recipe_levels"), JsonConverter(typeof(DefaultUnknownEnumConverter), (int) ResearchCraftType.None)]
    public Dictionary<ResearchCraftType, int> DiscoveredRecipeLevels;

    [JsonProperty("crafting_instant_production")]
    public WarehouseProductionContainer CraftingInstantProduction;

    [JsonProperty("crafting_timed_production")]
    public WarehouseProductionContainer CraftingTimedProduction;

    /// <summary>
    /// Unix timestamp of when the running research ends. It is null when nothing is being
    /// researched or the end time had already passed at save.
    /// </summary>
    [JsonProperty("research_time", NullValueHandling = NullValueHandling.Ignore)]
    public long? CurrentResearchTime;

    [JsonProperty("research_type", NullValueHandling = NullValueHandling.Ignore)]
    public ResearchCraftType? CurrentResearchType;
    
    #endregion  // Public Properties -----------------------------

    #region Constructors   // ----------------------------------
    
    /// <summary>
    /// Used by the deserializer and leaves every field null; the Init methods check each field
    /// before using it.
    /// </summary>
    [JsonConstructor]
    public CraftingContainer(){}

    public CraftingContainer(ResearchCraftManager instance)
    {
        // A null manager yields an empty container with all fields null.
        if (instance == null)
        {
            return;
        }
        SaveCrafting(instance);
        SaveResearch(instance);
    }
    
    #endregion  // Constructors --------------------------------
    
    #region Public methods   // -----------------------------------

    private void UpdateLoadedContainer()
    {
        var version = HospitalContainer.CurrentSaveVersion;

        // Upgrade to new research/crafting counter system 
        if (version < 130 || (DiscoveredRecipes != null && DiscoveredRecipes.Count > 0))
        {
            // For example, a version-140 save holding [A, B] in the old list becomes {A:0, B:0}. A
            // version-120 save with a null list runs the migration, but the migration adds
            // nothing.
            UpdateToNewCrafting();
        }
    }

    private void SaveCrafting(ResearchCraftManager instance)
    {
        CraftingInstantProduction = new WarehouseProductionContainer(instance.InstantProduction);
        CraftingTimedProduction = new WarehouseProductionContainer(instance.TimedProduction);
        // Nulling the legacy list keeps it out of new saves, so saves at version 130 or later do
        // not trigger migration again.
        DiscoveredRecipes = null;
    }
    
    /// <summary>
    /// Save the state of the research.
    /// </summary>
    /// <param name="instance">Crafting manager</param>
    private void SaveResearch(ResearchCraftManager instance)
    {
        DiscoveredRecipeLevels = new Dictionary<ResearchCraftType, int>();
        // The levels are copied into a new dictionary rather than referencing the manager's own.
        foreach (var pair in instance.DiscoveredRecipes)
        {
            DiscoveredRecipeLevels.Add(pair.Key, pair.Value);
        }

        if (instance.IsResearchUnderway())
        {
            CurrentResearchType = instance.ItemBeingResearched;
            var researchSlot = instance.ResearchSlot;
            if (researchSlot.IsAvailable)
            {
                // On load, a null time makes InitResearch restart the timer at
                // GetFutureDateTime(60) instead of restoring a past end time.
                CurrentResearchTime = null; // don't save date if endtime has passed
            }
            else
            {
                CurrentResearchTime = TimeManager.DateTimeToUnixTimeStamp(researchSlot.GetEndTime());
            }
        }
        else
        {
            CurrentResearchType = null;
            CurrentResearchTime = null;
        }
        
    }

    /// <summary>
    /// Update the crafting manager from the JSON container of saved data
    /// This is the opposite of the Save methods above.
    /// </summary>
    /// <param name="instance">crafting manager to init.</param>
    public void InitCraftingManager(ResearchCraftManager instance)
    {
        // Migration runs before the null check, so the container is upgraded even when no manager
        // is given.
        UpdateLoadedContainer();
        
        if (instance == null)
        {
            return;
        }
        InitCrafting(instance);
        InitResearch(instance);
    }

    private void InitCrafting(ResearchCraftManager instance)
    {
        // Production data missing from the JSON stays null and leaves the manager's queues
        // untouched.
        if (CraftingInstantProduction != null)
        {
            CraftingInstantProduction.InitCrafting(instance.InstantProduction);
        }
        if (CraftingTimedProduction != null)
        {
            CraftingTimedProduction.InitCrafting(instance.TimedProduction);
        }
    }

    private void InitResearch(ResearchCraftManager instance)
    {
        // Load discovered research
        if (DiscoveredRecipeLevels != null)
        {
            foreach (var pair in DiscoveredRecipeLevels)
            {
                if (pair.Key != ResearchCraftType.None)
                {
                    // The loaded levels are added to whatever the manager already holds rather
                    // than replacing it.
                    instance.DiscoveredRecipes.Add(pair.Key, pair.Value);
                }
            }
        }
        
        // Load saved research
        var researchType = CurrentResearchType ?? ResearchCraftType.None;
        if (researchType != ResearchCraftType.None)
        {
            // The item is recorded and research begun on the slot before its timer is set.
            instance.ItemBeingResearched = researchType;
            instance.ResearchSlot.BeginResearch(researchType);

            if (CurrentResearchTime == null)
            {
                instance.ResearchSlot.InitTimer(TimeManager.GetFutureDateTime(60));
            }
            else
            {
                instance.ResearchSlot.InitTimer(TimeManager.UnixTimeStampToDateTime((long) CurrentResearchTime));
            }
        }
    }

    /// <summary>
    /// This function gets called when a save file from a previous version is loaded.
    /// It converts the old list of discovered recipes to recipe levels.
    /// </summary>
    private void UpdateToNewCrafting()
    {
        CrashManager.LogCrashlytics("Updating crafting container to new version");
        
        // Setup new research values to 0
        if (DiscoveredRecipeLevels == null && DiscoveredRecipes != null)
        {
            DiscoveredRecipeLevels = new Dictionary<ResearchCraftType, int>();
            foreach (var item  in DiscoveredRecipes)
            {
                DiscoveredRecipeLevels.Add(item, 0);
            }
        }
        DiscoveredRecipes = null;
    }

    #endregion  // Public methods --------------------------------	
}
