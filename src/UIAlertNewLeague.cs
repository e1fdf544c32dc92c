using DoozyUI;
using UnityEngine;

/// <summary>
/// Visible while LeagueManager reports that a new-league alert should show.
/// </summary>
public class UIAlertNewLeague : UIAlertIcon
{
    protected override bool ShouldShow()
    {
        return LeagueManager.Instance.ShouldShowNewLeagueAlert;
    }
}
