/*
 * Holds a JSON object as a string-keyed dictionary of child nodes. Writes store null as JSONNull
 * and overwrite existing keys; a missing key reads as a JSONLazyCreator bound to this object and
 * that key. It renders compact or indented text and a tagged binary form, recursing into children.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace Umeng
{
	public class JSONObject : JSONNode, IEnumerable
	{
		private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

		public JSONObject()
		{
		}

		public override JSONNodeType Tag { get { return JSONNodeType.Object; } }

		public override bool IsObject { get { return true; } }

		public override JSONNode this[string aKey]
		{
			get
			{
				if (m_Dict.ContainsKey(aKey))
					return m_Dict[aKey];
				else
					return new JSONLazyCreator(this, aKey);
			}
			set
			{
				if (value == null)
					value = new JSONNull();

				if (m_Dict.ContainsKey(aKey))
					m_Dict[aKey] = value;
				else
					m_Dict.Add(aKey, value);
			}
		}

		public override JSONNode this[int aIndex]
		{
			get
			{
				// ElementAt walks the entries, so index access is linear and follows Dictionary
				// enumeration order.
				if (aIndex < 0 || aIndex >= m_Dict.Count)
					return null;
				return m_Dict.ElementAt(aIndex).Value;
			}
			set
			{

				if (value == null)
					value = new JSONNull();

				if (aIndex < 0 || aIndex >= m_Dict.Count)
					return;

				string key = m_Dict.ElementAt(aIndex).Key;
				m_Dict[key] = value;
			}
		}

		public override int Count
		{
			get { return m_Dict.Count; }
		}

		public override void Add(string aKey, JSONNode aItem)
		{
			if (aItem == null)
				aItem = new JSONNull();

			// A null or empty key still stores the item, under a fresh Guid string that does not
			// collide.
			if (!string.IsNullOrEmpty(aKey))
			{
				if (m_Dict.ContainsKey(aKey))
					m_Dict[aKey] = aItem;
				else
					m_Dict.Add(aKey, aItem);
			}
			else
				m_Dict.Add(Guid.NewGuid().ToString(), aItem);
		}

		public override JSONNode Remove(string aKey)
		{
			if (!m_Dict.ContainsKey(aKey))
				return null;
			JSONNode tmp = m_Dict[aKey];
			m_Dict.Remove(aKey);
			return tmp;
		}

		public override JSONNode Remove(int aIndex)
		{
			if (aIndex < 0 || aIndex >= m_Dict.Count)
				return null;
			var item = m_Dict.ElementAt(aIndex);
			m_Dict.Remove(item.Key);
			return item.Value;
		}

		public override JSONNode Remove(JSONNode aNode)
		{
			try
			{
				// First throws when no value matches with ==, and the catch turns that into a null
				// return.
				var item = m_Dict.Where(k => k.Value == aNode).First();
				m_Dict.Remove(item.Key);
				return aNode;
			}
			catch
			{
				return null;
			}
		}

		public override IEnumerable<JSONNode> Children
		{
			get
			{
				foreach (KeyValuePair<string, JSONNode> N in m_Dict)
					yield return N.Value;
			}
		}

		public IEnumerator GetEnumerator()
		{
			foreach (KeyValuePair<string, JSONNode> N in m_Dict)
				yield return N;
		}

		public override string ToString()
		{
			string tmp = "{";
			foreach (KeyValuePair<string, JSONNode> N in m_Dict)
			{
				// Before the first entry the buffer is just "{" (length 1); each entry adds at
				// least three characters, so ", " goes only between entries.
				if (tmp.Length > 2)
					tmp += ", ";
				tmp += "\"" + Escape(N.Key) + "\":" + N.Value.ToString();
			}
			tmp += "}";
			return tmp;
		}

		internal override string ToString(string aIndent, string aPrefix)
		{
			string tmp = "{ ";
			foreach (KeyValuePair<string, JSONNode> N in m_Dict)
			{
				if (tmp.Length > 3)
					tmp += ", ";
				// Each entry starts a new line at prefix plus indent, and children get that longer
				// prefix, so nesting deepens.
				tmp += "\n" + aPrefix + aIndent + "\"" + Escape(N.Key) + "\" : " + N.Value.ToString(aIndent, aPrefix + aIndent);
			}
			tmp += "\n" + aPrefix + "}";
			return tmp;
		}

		public override void Serialize(System.IO.BinaryWriter aWriter)
		{
			// Layout is a tag byte, an Int32 count, then per entry a length-prefixed string key
			// and the child's own serialization; a reader must follow this order.
			aWriter.Write((byte)JSONBinaryTag.Object);
			aWriter.Write(m_Dict.Count);
			foreach (string K in m_Dict.Keys)
			{
				aWriter.Write(K);
				m_Dict[K].Serialize(aWriter);
			}
		}
	}
}
