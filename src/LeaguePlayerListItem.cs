/*
 * Shows one player in the league group list, reusing the leaderboard row and adding the gift box
 * that the current league awards for that position.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaguePlayerListItem : PlayerLeaderboardListItem
{
    #region SERIALIZE_FIELDS
    [SerializeField]
    private Image LeagueStandingRewardImage;
    #endregion

    public void Refresh(LeaderboardPlayerContainer player, int listIndex) {
        if (player == null)
        {
            return;
        }
        // The list position serves as the standing, matching the ranks that LeagueManager
        // renumbers to list indexes.
        RefreshListItem(listIndex, player.PlayerId, player.Name, player.Score, player.Level, player.Beauty, player.IsOwnPlayer);
        RefreshLeagueStanding(listIndex);
        if (VisitButton != null) {
            VisitButton.SetActive(!player.IsOwnPlayer);
        }
        // Written last, so whatever RefreshListItem put in ReputationText is replaced by the
        // league score.
        ReputationText.text = player.Score.ToString();
    }

    private void RefreshLeagueStanding(int leagueStanding)
    {
        if (LeagueStandingRewardImage != null)
        {
            GiftBoxType reward = LeagueManager.Instance.CurrentLeague.GetGiftRewardForStanding(leagueStanding);
            // A standing with no reward (NONE) hides the image instead of showing a sprite.
            LeagueStandingRewardImage.gameObject.SetActive(reward != GiftBoxType.NONE);
            if (reward != GiftBoxType.NONE)
            {
                LeagueStandingRewardImage.sprite = GiftManager.GetGiftBoxSprite(reward);
            }
        }
    }
}
