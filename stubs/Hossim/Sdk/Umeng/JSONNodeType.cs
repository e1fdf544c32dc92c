// Part of the stand-in for the JSON parser bundled with the Umeng analytics SDK (namespace Umeng),
// written from what src/Umeng/JSON.cs and src/Umeng/JSONObject.cs call: the kind of a node, and
// the tag that starts each node in the binary form written by Serialize.
namespace Umeng
{
    public enum JSONNodeType
    {
        None,
        Object,
        Array,
        String,
        Number,
        Boolean,
        NullValue
    }

    public enum JSONBinaryTag : byte
    {
        Object = 1,
        Array = 2,
        String = 3,
        Number = 4,
        Boolean = 5,
        NullValue = 6
    }
}
