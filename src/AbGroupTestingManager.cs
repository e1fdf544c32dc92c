/*
 * The A/B test group the server puts this player in, and the group's reward-video settings.
 * Asked for once the hospital is initialized; playing locally keeps the game's own defaults.
 */
public class AbGroupTestingManager
{
    public static string GroupId;

    public static void RequestAbSettings()
    {
        if (GameStateManager.LocalPlay || GameStateManager.IsVisitingHospital)
        {
            return;
        }
        ServerCommunicator.Instance.RequestAbSettings();
    }

    public static void SettingsArrived(GroupSettingsResponseData settings)
    {
        if (settings == null)
        {
            return;
        }

        GroupId = settings.GroupId;
        CrashManager.SetCrashlyticsKey("ab_group", GroupId);
        RewardVideoDefinition.Init(settings.RewardVideoSettings);
    }
}
