/*
 * Server reply whose JSON messages array becomes an array of text messages.
 */
using Newtonsoft.Json;

public class GetServerMessagesResponseData
{
    [JsonProperty("messages")]
    public ServerTextMessage[] Messages;
}
