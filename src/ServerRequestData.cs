/*
 * Base of the request bodies sent to the server (LoginRequestData, AutosaveRequestData, ...);
 * each subclass names its JSON keys with JsonProperty.
 */
public class ServerRequestData : DataContainer
{
    public ServerRequestData()
    {
    }
}
