/*
 * A text message from the server shown in the inbox. The messages of the last server answer are
 * kept in one shared list that the inbox reads by index.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class ServerTextMessage
{
    [JsonProperty("id")]
    public int Id;

    [JsonProperty("title")]
    public string Title;

    [JsonProperty("body")]
    public string Body;

    private static List<ServerTextMessage> messages = new List<ServerTextMessage>();

    public static void SetMessages(ServerTextMessage[] newMessages)
    {
        messages.Clear();
        if (newMessages == null)
        {
            return;
        }
        for (int i = 0; i < newMessages.Length; i++)
        {
            if (newMessages[i] != null)
            {
                messages.Add(newMessages[i]);
            }
        }
    }

    public static int GetMessagesCount()
    {
        return messages.Count;
    }

    /// <summary>
    /// Null when there is no message at that index.
    /// </summary>
    public static ServerTextMessage GetMessage(int index)
    {
        if (index < 0 || index >= messages.Count)
        {
            return null;
        }
        return messages[index];
    }
}
