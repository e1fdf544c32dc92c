using System;
using Newtonsoft.Json;

public class DefaultUnknownEnumConverter : JsonConverter
{
    private readonly int defaultValue;

    public DefaultUnknownEnumConverter(int defaultValue)
    {
        this.defaultValue = defaultValue;
    }

    /// <summary>
    /// Main function that implements custom and specific enum deserialization
    /// </summary>
    /// <param name="reader">Used to read the contents of the JSON</param>
    /// <param name="objectType">Type of the JSON contents</param>
    /// <param name="existingValue"></param>
    /// <param name="serializer"></param>
    /// <returns></returns>
    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        if (reader.TokenType == JsonToken.Null)
        {
            return null;
        }

        Type keyType = objectType.GetGenericArguments()[0];
        Type valueType = objectType.GetGenericArguments()[1];

        var dictionary = (System.Collections.IDictionary)Activator.CreateInstance(objectType);

        reader.Read();

        while (reader.TokenType != JsonToken.EndObject)
        {
            if (reader.TokenType != JsonToken.PropertyName)
            {
                throw new JsonSerializationException("Unexpected token!");
            }

            object keyValue = Convert.ChangeType(ToEnum(keyType, reader.Value.ToString()), keyType);
            reader.Read();

            object value = Convert.ChangeType(reader.Value, valueType);
            try
            {
                if(dictionary.Contains(keyValue) == false)
                {
                    dictionary.Add(keyValue, value);
                }
            }
            catch(Exception)
            {
            }

            reader.Read();
        }
        return dictionary;
    }

    /// <summary>
    /// If value exists as enum entry, convert it normally, 
    /// if not, use "<see cref="defaultValue"/>" as default
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    private object ToEnum(Type type, string value)
    {
        if (Enum.IsDefined(type, value))
        {
            return Enum.Parse(type, value);
        }
        else
        {
            return (Enum)Enum.ToObject(type, defaultValue);
        }
    }

    /// <summary>
    /// Desired C# Type convertion
    /// </summary>
    /// <param name="objectType"></param>
    /// <returns></returns>
    public override bool CanConvert(Type objectType)
    {
        return true;
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        serializer.Serialize(writer, value);
    }
}
