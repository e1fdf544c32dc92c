// Part of the stand-in for the JSON parser bundled with the Umeng analytics SDK (namespace Umeng),
// written from what src/Umeng/JSON.cs and src/Umeng/JSONObject.cs call: the null value, which
// src/Umeng/JSONObject.cs stores in place of a null item.
using System.IO;

namespace Umeng
{
    public class JSONNull : JSONNode
    {
        public override JSONNodeType Tag { get { return JSONNodeType.NullValue; } }

        public override string ToString()
        {
            return "null";
        }

        internal override string ToString(string aIndent, string aPrefix)
        {
            return ToString();
        }

        public override void Serialize(BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.NullValue);
        }
    }
}
