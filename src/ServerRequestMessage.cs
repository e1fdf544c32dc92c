/*
 * One request to the server: its type, the sending device and the request body. ToJson gives
 * the text HttpCommMethod posts, e.g. {"type":"Ping","device_id":"...","data":null}.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

public class ServerRequestMessage
{
    [JsonProperty("type")]
    [JsonConverter(typeof(StringEnumConverter))]
    public ServerMessageType MessageType;

    [JsonProperty("device_id")]
    public string DeviceId;

    /// <summary>
    /// A ServerRequestData subclass, a small dictionary, or null for requests without a body.
    /// </summary>
    [JsonProperty("data")]
    public object Data;

    public ServerRequestMessage(ServerMessageType messageType, object data = null)
    {
        MessageType = messageType;
        Data = data;
        DeviceId = ServerSettings.GetDeviceId();
    }

    public string ToJson()
    {
        return JsonConvert.SerializeObject(this);
    }
}
