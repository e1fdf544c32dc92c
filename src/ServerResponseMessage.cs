/*
 * One answer from the server: the type of the request it answers, whether it succeeded, an
 * error text, and the answer's data, read into a response class with GetData.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ServerResponseMessage
{
    [JsonProperty("type")]
    [JsonConverter(typeof(StringEnumConverter))]
    public ServerMessageType MessageType;

    [JsonProperty("success")]
    public bool Success;

    [JsonProperty("error")]
    public string Error;

    [JsonProperty("data")]
    public JToken Data;

    public bool HasData()
    {
        return Data != null && Data.Type != JTokenType.Null;
    }

    public T GetData<T>() where T : class
    {
        if (!HasData())
        {
            return null;
        }
        return Data.ToObject<T>();
    }

    /// <summary>
    /// Reads a server answer; null when the text is empty or is not an answer.
    /// </summary>
    public static ServerResponseMessage GetResponse(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }

        try
        {
            return JsonConvert.DeserializeObject<ServerResponseMessage>(json);
        }
        catch (Exception e)
        {
            Debug.LogError("Could not read server response: " + e.Message);
            return null;
        }
    }
}
