// Stand-in for the Google Play Games plug-in's ResponseStatus (GooglePlayGames.BasicApi), the
// status of src/GooglePlayGames/BasicApi/Nearby/AdvertisingResult.cs, which tests for Success.
namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus
    {
        Success = 1,
        InternalError = -2,
        NotAuthorized = -3,
        Timeout = -5
    }
}
