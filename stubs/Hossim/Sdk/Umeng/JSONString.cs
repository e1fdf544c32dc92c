// Part of the stand-in for the JSON parser bundled with the Umeng analytics SDK (namespace Umeng),
// written from what src/Umeng/JSON.cs and src/Umeng/JSONObject.cs call: a string value.
using System.IO;

namespace Umeng
{
    public class JSONString : JSONNode
    {
        private string m_Data;

        public JSONString(string aData)
        {
            m_Data = aData ?? string.Empty;
        }

        public override JSONNodeType Tag { get { return JSONNodeType.String; } }

        public override string Value
        {
            get { return m_Data; }
            set { m_Data = value ?? string.Empty; }
        }

        public override string ToString()
        {
            return "\"" + Escape(m_Data) + "\"";
        }

        internal override string ToString(string aIndent, string aPrefix)
        {
            return ToString();
        }

        public override void Serialize(BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.String);
            aWriter.Write(m_Data);
        }
    }
}
