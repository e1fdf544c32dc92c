/*
 * Base for data objects stored as JSON through Newtonsoft: ToJson serializes the runtime object,
 * ContainerFromJson builds any type T, and two empty virtual hooks let subclasses adjust state
 * after loading or before saving.
 */
using Newtonsoft.Json;
using UnityEngine;

public abstract class DataContainer
{
    [JsonConstructor]
    public DataContainer()
    {
       
    }

    public string ToJson()
    {
        return JsonConvert.SerializeObject(this);
    }

    public static T ContainerFromJson<T>(string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }

    public virtual void UpdateLoadedContainer()
    {

    }

    public virtual void PrepareContainerForSave()
    {

    }
}
