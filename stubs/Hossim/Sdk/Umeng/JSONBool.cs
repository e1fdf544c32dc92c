// Part of the stand-in for the JSON parser bundled with the Umeng analytics SDK (namespace Umeng),
// written from what src/Umeng/JSON.cs and src/Umeng/JSONObject.cs call: a true or false value.
using System.IO;

namespace Umeng
{
    public class JSONBool : JSONNode
    {
        private bool m_Data;

        public JSONBool(bool aData)
        {
            m_Data = aData;
        }

        public override JSONNodeType Tag { get { return JSONNodeType.Boolean; } }

        public override string Value
        {
            get { return m_Data ? "true" : "false"; }
            set
            {
                bool v;
                if (bool.TryParse(value, out v))
                    m_Data = v;
            }
        }

        public override string ToString()
        {
            return Value;
        }

        internal override string ToString(string aIndent, string aPrefix)
        {
            return ToString();
        }

        public override void Serialize(BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Boolean);
            aWriter.Write(m_Data);
        }
    }
}
