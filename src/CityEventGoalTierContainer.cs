/*
 * JSON record for one goal tier, holding a score target and a value multiplier read from "target"
 * and "value_multiplier".
 */
using Newtonsoft.Json;

public class CityEventGoalTierContainer
{
    [JsonProperty(PropertyName = "target")]
    public int Target;

    [JsonProperty(PropertyName = "value_multiplier")]
    public int ValueMultiplier;
    
    /// <summary>
    /// Json.NET builds the object through this empty constructor and then fills the fields from the
    /// keys.
    /// </summary>
    [JsonConstructor]
    public CityEventGoalTierContainer()
    {
    }

    public CityEventGoalTierContainer(int target, int valueMultiplier)
    {
        Target = target;
        ValueMultiplier = valueMultiplier;
    }
}
