using System.Collections;
using System.Collections.Generic;

namespace PelraVio.Xdata
{
    /// <summary>
    /// The values one attribute has across the selection; more than one means the attribute varies.
    /// </summary>
    class AttributeValueSet : List<AttributeValue>
    {
    }

    /// <summary>
    /// The xdata attributes of a selection, each name with its set of values.
    /// </summary>
    class XdataProperties : IEnumerable<KeyValuePair<string, AttributeValueSet>>
    {
        private readonly IDictionary<string, AttributeValueSet> m_mapValues = new Dictionary<string, AttributeValueSet>();

        /// <summary>
        /// Number of attributes.
        /// </summary>
        public int Count
        {
            get { return m_mapValues.Count; }
        }

        /// <summary>
        /// The attribute's values, or null when the attribute is absent.
        /// </summary>
        public AttributeValueSet Find(string _strKey)
        {
            AttributeValueSet values;
            if (m_mapValues.TryGetValue(_strKey, out values))
                return values;
            return null;
        }

        /// <summary>
        /// Appends the value to the attribute's set, creating the set on first use.
        /// </summary>
        public void Add(string _strKey, AttributeValue _value)
        {
            AttributeValueSet values = Find(_strKey);
            if (values == null)
            {
                values = new AttributeValueSet();
                m_mapValues.Add(_strKey, values);
            }
            values.Add(_value);
        }

        public IEnumerator<KeyValuePair<string, AttributeValueSet>> GetEnumerator()
        {
            return m_mapValues.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
