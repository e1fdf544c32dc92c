/*
 * Base data for paints and the static catalogue of every paint definition, keyed by surface type.
 * Each definition carries a localization key, price, currency, blueprints price, material and
 * sprite names and an extra-content flag, and subclasses decide how the material and sprite are
 * found. The three lookup tables are built together and lazily, the first time a Get...Definition
 * call finds its table null. That build also writes each entry's PaintType from its key. Lookups
 * return null for a type with no entry.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class PaintDefinition
{
    /// <summary>
    /// Localization key, resolved through LocalizationManager on each GetName call.
    /// </summary>
    private string nameKey = null;
    /// <summary>
    /// Null until CreatePaintDefinitions runs, which fills all three tables in the same call.
    /// </summary>
    public static Dictionary<OuterWallPaintType, OuterPaintDefinition> OuterWallsPaintDefinitions = null;
    public static Dictionary<InnerWallPaintType, WallPaintDefinition> InnerWallsPaintDefinitions = null;
    public static Dictionary<FloorPaintType, FloorPaintDefinition> FloorPaintDefinitions = null;
    
    
    /// <summary>
    /// Arguments are name key, price, currency, blueprints price, material name, sprite name and
    /// optionally the extra-content flag; e.g. Outer_Pink costs 15000 Regular plus 5 blueprints,
    /// while Outer_Blue costs 30 Premium.
    /// </summary>
    public static OuterPaintDefinition Outer_Basic = new OuterPaintDefinition("OUTER_BASIC", 0, Currency.Regular, 0, "outer_basic", "outer_basic_sprite");
    public static OuterPaintDefinition Outer_Pink = new OuterPaintDefinition("OUTER_PINK", 15000, Currency.Regular, 5, "outer_pink", "outer_pink_sprite");
    public static OuterPaintDefinition Outer_Blue = new OuterPaintDefinition("OUTER_BLUE", 30, Currency.Premium, 0, "outer_blue", "outer_blue_sprite");
    public static OuterPaintDefinition Outer_Green = new OuterPaintDefinition("OUTER_GREEN", 25, Currency.Premium, 0, "outer_green", "outer_wall_green");
    /// <summary>
    /// The trailing true marks extra content, which the shop card treats as available only when
    /// owned or inside a timed window.
    /// </summary>
    public static OuterPaintDefinition Outer_Halloween_1 = new OuterPaintDefinition("OUTER_HALLOWEEN_1", 40, Currency.Premium, 0, "outer_halloween_1", "outer_wall_h1", true);
    public static OuterPaintDefinition Outer_Halloween_2 = new OuterPaintDefinition("OUTER_HALLOWEEN_2", 35, Currency.Premium, 0, "outer_halloween_2", "outer_wall_h2", true);


    /// <summary>
    /// Floor definitions use the same argument order, with FloorPaintType keys assigned in
    /// CreatePaintDefinitions.
    /// </summary>
    public static FloorPaintDefinition Floor_Basic = new FloorPaintDefinition("FLOOR_BASIC", 200, Currency.Regular, 0, "floor_basic", "floor_basic_sprite");
    public static FloorPaintDefinition Floor_Light_Blue = new FloorPaintDefinition("FLOOR_LIGHT_BLUE", 20000, Currency.Regular, 10, "floor_light_blue", "floor_light_blue_sprite");
    public static FloorPaintDefinition Floor_Green = new FloorPaintDefinition("FLOOR_GREEN", 50, Currency.Premium, 0, "floor_green", "floor_green_sprite");
    public static FloorPaintDefinition Floor_Pink = new FloorPaintDefinition("FLOOR_PINK", 45, Currency.Premium, 0, "floor_pink", "floor_pink_sprite");
    public static FloorPaintDefinition Floor_Light_Pink = new FloorPaintDefinition("FLOOR_LIGHT_PINK", 20000, Currency.Regular, 10, "floor_light_pink", "floor_light_pink_sprite");
    public static FloorPaintDefinition Floor_Purple = new FloorPaintDefinition("FLOOR_PURPLE", 50, Currency.Premium, 0, "floor_purple", "floor_purple_sprite");
    public static FloorPaintDefinition Floor_Red = new FloorPaintDefinition("FLOOR_RED", 45, Currency.Premium, 0, "floor_red", "floor_red_sprite");
    public static FloorPaintDefinition Floor_Yellow = new FloorPaintDefinition("FLOOR_YELLOW", 50, Currency.Premium, 0, "floor_yellow", "floor_yellow_sprite");
    public static FloorPaintDefinition Floor_Halloween_1 = new FloorPaintDefinition("FLOOR_HALLOWEEN_1", 70, Currency.Premium, 0, "floor_halloween_001", "floor_halloween_01_sprite", true);
    public static FloorPaintDefinition Floor_Halloween_2 = new FloorPaintDefinition("FLOOR_HALLOWEEN_2", 60, Currency.Premium, 0, "floor_halloween_002", "floor_halloween_02_sprite", true);


    /// <summary>
    /// Inner walls use WallPaintDefinition, and their PaintType is an InnerWallPaintType key.
    /// </summary>
    public static WallPaintDefinition Wall_Basic = new WallPaintDefinition("WALL_BASIC", 200, Currency.Regular, 0, "wall_basic", "wall_basic_sprite");
    public static WallPaintDefinition Wall_Pink = new WallPaintDefinition("WALL_PINK", 35, Currency.Premium, 0, "wall_pink", "wall_pink_sprite");
    public static WallPaintDefinition Wall_Light_Blue = new WallPaintDefinition("WALL_LIGHT_BLUE", 30, Currency.Premium, 0, "wall_light_blue", "wall_light_blue_sprite");
    public static WallPaintDefinition Wall_Yellow = new WallPaintDefinition("WALL_YELLOW", 25, Currency.Premium, 0, "wall_yellow", "wall_yellow_sprite");
    public static WallPaintDefinition Wall_Halloween_1 = new WallPaintDefinition("WALL_HALLOWEEN_1", 40, Currency.Premium, 0, "wall_h1", "wall_halloween_1", true);
    public static WallPaintDefinition Wall_Halloween_2 = new WallPaintDefinition("WALL_HALLOWEEN_2", 35, Currency.Premium, 0, "wall_h2", "wall_halloween_2", true);

    /// <summary>
    /// Stored for subclasses; OuterPaintDefinition ignores these names and looks its assets up by
    /// PaintType.
    /// </summary>
    public string MaterialName;
    public string SpriteName;
    /// <summary>
    /// Read only through the virtual getters below, which subclasses may override.
    /// </summary>
    private int Price = 0;
    private Currency Currency = Currency.Regular;
    private int BlueprintsPrice = 0;

    public bool IsExtraContent;

    /// <summary>
    /// The static instances above are already initialized here, because static field initializers
    /// run before any static method of the class. Dictionary.Add throws on a duplicate key, so each
    /// type must be listed once.
    /// </summary>
    private static void CreatePaintDefinitions()
    {
        OuterWallsPaintDefinitions = new Dictionary<OuterWallPaintType, OuterPaintDefinition>();
        InnerWallsPaintDefinitions = new Dictionary<InnerWallPaintType, WallPaintDefinition>();
        FloorPaintDefinitions = new Dictionary<FloorPaintType, FloorPaintDefinition>();

        OuterWallsPaintDefinitions.Add(OuterWallPaintType.Basic, Outer_Basic);
        OuterWallsPaintDefinitions.Add(OuterWallPaintType.Pink, Outer_Pink);
        OuterWallsPaintDefinitions.Add(OuterWallPaintType.Blue, Outer_Blue);
        OuterWallsPaintDefinitions.Add(OuterWallPaintType.Green, Outer_Green);
        OuterWallsPaintDefinitions.Add(OuterWallPaintType.Halloween_1, Outer_Halloween_1);
        OuterWallsPaintDefinitions.Add(OuterWallPaintType.Halloween_2, Outer_Halloween_2);

        // Writes PaintType onto the shared static instances, so Outer_Pink.PaintType holds Pink
        // only after the first lookup has run.
        foreach (KeyValuePair<OuterWallPaintType, OuterPaintDefinition> outerWallsPaint in OuterWallsPaintDefinitions)
        {
            outerWallsPaint.Value.PaintType = outerWallsPaint.Key;
        }
        
        InnerWallsPaintDefinitions.Add(InnerWallPaintType.Basic, Wall_Basic);
        InnerWallsPaintDefinitions.Add(InnerWallPaintType.Pink, Wall_Pink);
        InnerWallsPaintDefinitions.Add(InnerWallPaintType.Light_Blue, Wall_Light_Blue);
        InnerWallsPaintDefinitions.Add(InnerWallPaintType.Yellow, Wall_Yellow);
        InnerWallsPaintDefinitions.Add(InnerWallPaintType.Halloween_1, Wall_Halloween_1);
        InnerWallsPaintDefinitions.Add(InnerWallPaintType.Halloween_2, Wall_Halloween_2);

        foreach (KeyValuePair<InnerWallPaintType, WallPaintDefinition> innerWallPaint in InnerWallsPaintDefinitions)
        {
            innerWallPaint.Value.PaintType = innerWallPaint.Key;
        }

        FloorPaintDefinitions.Add(FloorPaintType.Basic, Floor_Basic);
        FloorPaintDefinitions.Add(FloorPaintType.Light_Blue, Floor_Light_Blue);
        FloorPaintDefinitions.Add(FloorPaintType.Green, Floor_Green);
        FloorPaintDefinitions.Add(FloorPaintType.Pink, Floor_Pink);
        FloorPaintDefinitions.Add(FloorPaintType.Light_Pink, Floor_Light_Pink);
        FloorPaintDefinitions.Add(FloorPaintType.Purple, Floor_Purple);
        FloorPaintDefinitions.Add(FloorPaintType.Red, Floor_Red);
        FloorPaintDefinitions.Add(FloorPaintType.Yellow, Floor_Yellow);
        FloorPaintDefinitions.Add(FloorPaintType.Halloween_1, Floor_Halloween_1);
        FloorPaintDefinitions.Add(FloorPaintType.Halloween_2, Floor_Halloween_2);

        foreach (KeyValuePair<FloorPaintType, FloorPaintDefinition> floorPaint in FloorPaintDefinitions)
        {
            floorPaint.Value.PaintType = floorPaint.Key;
        }
    }

    public static OuterPaintDefinition GetOuterWallDefinition(OuterWallPaintType paintType)
    {
        // Checking only this table is enough, because the build fills all three together.
        if (OuterWallsPaintDefinitions == null)
        {
            CreatePaintDefinitions();
        }

        // ContainsKey guards the indexer, which throws on a missing key; e.g.
        // OuterWallPaintType.None has no entry and yields null.
        if (OuterWallsPaintDefinitions.ContainsKey(paintType))
        {
            return OuterWallsPaintDefinitions[paintType];
        }

        return null;
    }

    public static WallPaintDefinition GetInnerWallDefinition(InnerWallPaintType paintType)
    {
        // Triggers the same shared build as the outer-wall lookup when no table exists yet.
        if (InnerWallsPaintDefinitions == null)
        {
            CreatePaintDefinitions();
        }

        if (InnerWallsPaintDefinitions.ContainsKey(paintType))
        {
            return InnerWallsPaintDefinitions[paintType];
        }

        return null;
    }

    public static FloorPaintDefinition GetFloorDefinition(FloorPaintType paintType)
    {
        if (FloorPaintDefinitions == null)
        {
            CreatePaintDefinitions();
        }

        // Unregistered floor types, such as FloorPaintType.None, return null here instead of
        // throwing.
        if (FloorPaintDefinitions.ContainsKey(paintType))
        {
            return FloorPaintDefinitions[paintType];
        }

        return null;
    }
    
    /// <summary>
    /// Each subclass resolves its own assets; OuterPaintDefinition goes through ResourcesManager by
    /// PaintType.
    /// </summary>
    public abstract Material GetMaterial();
    public abstract Sprite GetSprite();

    /// <summary>
    /// isExtraContent defaults to false, so only definitions that pass true are treated as
    /// time-limited content.
    /// </summary>
    public PaintDefinition(string nameKey, int price, Currency currency, int blueprintsPrice, string materialName, string spriteName, bool isExtraContent = false)
    {
        this.nameKey = nameKey;
        this.Price = price;
        this.Currency = currency;
        this.BlueprintsPrice = blueprintsPrice;
        this.MaterialName = materialName;
        this.SpriteName = spriteName;
        this.IsExtraContent = isExtraContent;
    }

    /// <summary>
    /// Translated on every call rather than stored, so the text follows the current localization
    /// each time.
    /// </summary>
    public string GetName()
    {
        return LocalizationManager.GetText(nameKey);
    }

    /// <summary>
    /// The amount is in the currency GetCurrency returns; e.g. 30 for Outer_Blue means 30 Premium.
    /// </summary>
    public virtual int GetPrice()
    {
        return Price;
    }

    public virtual Currency GetCurrency()
    {
        return Currency;
    }

    /// <summary>
    /// A separate cost alongside the price, zero for most paints; e.g. 5 for Outer_Pink and 10 for
    /// Floor_Light_Blue.
    /// </summary>
    public virtual int GetBlueprintsPrice()
    {
        return BlueprintsPrice;
    }
}
