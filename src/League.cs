/*
 * A runtime league description built from a LeagueContainer, with a lookup of the gift box awarded
 * for a group standing.
 */
using System.Collections.Generic;
using UnityEngine;

public class League
{
    public string Name;
    public int Id;
    public int PromotedPlayers;
    public int RelegatedPlayers;
    public List<GiftBoxType> GroupStandingRewards;
    public LeagueBonusesContainer LeagueBonuses;

    /// <summary>
    /// A null container produces placeholder values instead; Random.Range with ints excludes the
    /// upper bound, so Id is 0, 1 or 2. Otherwise the rewards list and bonuses are the container's
    /// own objects, assigned by reference.
    /// </summary>
    public League(LeagueContainer dataContainer)
    {
        //Assume it's coming from the server
        if (dataContainer == null)
        {
            //For UI Debug purposes
            Name = "New league";
            PromotedPlayers = 1;
            RelegatedPlayers = 4;
            GroupStandingRewards = new List<GiftBoxType>();
            LeagueBonuses = new LeagueBonusesContainer(0, 0, 0, 0);
            Id = UnityEngine.Random.Range(0, 3);
            return;
        }

        Name = dataContainer.Name;
        Id = dataContainer.LeagueId;
        PromotedPlayers = dataContainer.PromotedPlayers;
        RelegatedPlayers = dataContainer.RelegatedPlayers;
        GroupStandingRewards = dataContainer.GroupStandingRewards;
        LeagueBonuses = dataContainer.LeagueBonuses;
    }

    /// <summary>
    /// standing is a 0-based index into GroupStandingRewards; anything outside it returns
    /// GiftBoxType.NONE, such as 3 or -1 when there are three rewards.
    /// </summary>
    public GiftBoxType GetGiftRewardForStanding(int standing)
    {
        if (standing < 0 || standing > GroupStandingRewards.Count - 1)
            return GiftBoxType.NONE;

        return GroupStandingRewards[standing];
    }
}
