// Part of the stand-in for the JSON parser bundled with the Umeng analytics SDK (namespace Umeng),
// written from what src/Umeng/JSON.cs and src/Umeng/JSONObject.cs call: an ordered list of
// nodes, made by JSONNode.Parse for "[...]".
using System.Collections.Generic;
using System.IO;

namespace Umeng
{
    public class JSONArray : JSONNode
    {
        private readonly List<JSONNode> m_List = new List<JSONNode>();

        public override JSONNodeType Tag { get { return JSONNodeType.Array; } }

        public override bool IsArray { get { return true; } }

        public override JSONNode this[int aIndex]
        {
            get
            {
                if (aIndex < 0 || aIndex >= m_List.Count)
                    return new JSONLazyCreator(this);
                return m_List[aIndex];
            }
            set
            {
                if (value == null)
                    value = new JSONNull();
                if (aIndex < 0 || aIndex >= m_List.Count)
                    m_List.Add(value);
                else
                    m_List[aIndex] = value;
            }
        }

        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this); }
            set
            {
                if (value == null)
                    value = new JSONNull();
                m_List.Add(value);
            }
        }

        public override int Count { get { return m_List.Count; } }

        /// <summary>
        /// Appends aItem; an array has no keys, so aKey is not kept.
        /// </summary>
        public override void Add(string aKey, JSONNode aItem)
        {
            if (aItem == null)
                aItem = new JSONNull();
            m_List.Add(aItem);
        }

        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_List.Count)
                return null;
            JSONNode tmp = m_List[aIndex];
            m_List.RemoveAt(aIndex);
            return tmp;
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            return m_List.Remove(aNode) ? aNode : null;
        }

        public override IEnumerable<JSONNode> Children
        {
            get
            {
                foreach (JSONNode N in m_List)
                    yield return N;
            }
        }

        public override string ToString()
        {
            List<string> items = new List<string>(m_List.Count);
            foreach (JSONNode N in m_List)
                items.Add(N.ToString());
            return "[" + string.Join(", ", items) + "]";
        }

        internal override string ToString(string aIndent, string aPrefix)
        {
            string tmp = "[ ";
            foreach (JSONNode N in m_List)
            {
                if (tmp.Length > 3)
                    tmp += ", ";
                tmp += "\n" + aPrefix + aIndent + N.ToString(aIndent, aPrefix + aIndent);
            }
            tmp += "\n" + aPrefix + "]";
            return tmp;
        }

        public override void Serialize(BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Array);
            aWriter.Write(m_List.Count);
            foreach (JSONNode N in m_List)
                N.Serialize(aWriter);
        }
    }
}
