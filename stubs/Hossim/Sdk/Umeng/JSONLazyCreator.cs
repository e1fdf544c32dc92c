// Part of the stand-in for the JSON parser bundled with the Umeng analytics SDK (namespace Umeng),
// written from what src/Umeng/JSON.cs and src/Umeng/JSONObject.cs call: the placeholder that
// JSONObject gives for a missing key. It holds no value; storing into it (by key, by index or by
// Add) creates an object or array and attaches it to the parent under the missing key.
using System.IO;

namespace Umeng
{
    public class JSONLazyCreator : JSONNode
    {
        private JSONNode m_Node;
        private readonly string m_Key;

        public JSONLazyCreator(JSONNode aNode)
        {
            m_Node = aNode;
            m_Key = null;
        }

        public JSONLazyCreator(JSONNode aNode, string aKey)
        {
            m_Node = aNode;
            m_Key = aKey;
        }

        public override JSONNodeType Tag { get { return JSONNodeType.None; } }

        private void Set(JSONNode aVal)
        {
            if (m_Node == null)
                return;
            if (m_Key == null)
                m_Node.Add(aVal);
            else
                m_Node.Add(m_Key, aVal);
            m_Node = null;
        }

        public override JSONNode this[int aIndex]
        {
            get { return new JSONLazyCreator(this); }
            set
            {
                JSONArray tmp = new JSONArray();
                tmp.Add(value);
                Set(tmp);
            }
        }

        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this, aKey); }
            set
            {
                JSONObject tmp = new JSONObject();
                tmp.Add(aKey, value);
                Set(tmp);
            }
        }

        public override void Add(JSONNode aItem)
        {
            JSONArray tmp = new JSONArray();
            tmp.Add(aItem);
            Set(tmp);
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            JSONObject tmp = new JSONObject();
            tmp.Add(aKey, aItem);
            Set(tmp);
        }

        public override string ToString()
        {
            return string.Empty;
        }

        internal override string ToString(string aIndent, string aPrefix)
        {
            return string.Empty;
        }

        public override void Serialize(BinaryWriter aWriter)
        {
        }
    }
}
