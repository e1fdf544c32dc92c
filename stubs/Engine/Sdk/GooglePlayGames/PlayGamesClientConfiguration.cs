// Stand-in for the Google Play Games plug-in's client configuration
// (GooglePlayGames.BasicApi.PlayGamesClientConfiguration and its Builder), written from
// src/PlayGamesManager.cs, which builds the default configuration.
namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}
