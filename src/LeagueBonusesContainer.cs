/*
 * A JSON-mapped set of league bonuses. Newtonsoft uses the parameterless constructor marked
 * JsonConstructor and then fills the fields by their property names, while the four-value
 * constructor lets code build one directly, as League does with all zeros.
 */
using Newtonsoft.Json;

public class LeagueBonusesContainer : DataContainer
{
    [JsonProperty("money_storage_bonus")]
    public float MoneyStorageBonus;

    [JsonProperty("patient_happiness_bonus")]
    public float PatientHappinessBonus;

    [JsonProperty("staff_energy_bonus")]
    public float StaffEnergyBonus;

    [JsonProperty("login_rewards_level")]
    public int LoginRewardLevel;

    [JsonConstructor]
    public LeagueBonusesContainer()
    {

    }

    public LeagueBonusesContainer(float moneyStorageBonus, float patientHappinessBonus, float staffEnergyBonus, int loginRewardLevel)
    {
        MoneyStorageBonus = moneyStorageBonus;
        PatientHappinessBonus = patientHappinessBonus;
        StaffEnergyBonus = staffEnergyBonus;
        LoginRewardLevel = loginRewardLevel;
    }

}
