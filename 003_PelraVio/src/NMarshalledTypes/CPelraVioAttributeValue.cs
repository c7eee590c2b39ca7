using System.Collections.Generic;
using System.Globalization;
using PelraVio.Xdata;

namespace NMarshalledTypes
{
    /// <summary>
    /// One attribute value as the host passes it: a text (null allowed), a flag, a whole number or a
    /// number. The Get* methods read it in any kind: "1" is true, "2" is 2, true is 1. Two values are
    /// equal when they have the same kind and the same value.
    /// </summary>
    class CPelraVioAttributeValue
    {
        private readonly object m_value;

        public CPelraVioAttributeValue(string _strValue)
        {
            m_value = _strValue;
        }

        public CPelraVioAttributeValue(bool _bValue)
        {
            m_value = _bValue;
        }

        public CPelraVioAttributeValue(int _iValue)
        {
            m_value = _iValue;
        }

        public CPelraVioAttributeValue(double _dValue)
        {
            m_value = _dValue;
        }

        /// <summary>
        /// The value in the kind it was made with.
        /// </summary>
        public object Value
        {
            get { return m_value; }
        }

        public bool GetBool()
        {
            return GetDouble() != 0d;
        }

        public int GetInt()
        {
            if (m_value is int)
                return (int)m_value;
            return (int)GetDouble();
        }

        public double GetDouble()
        {
            if (m_value is bool)
                return (bool)m_value ? 1d : 0d;
            if (m_value is int || m_value is double)
                return System.Convert.ToDouble(m_value);
            return AttributeValue.ParseNumber((string)m_value);
        }

        public string GetString()
        {
            if (m_value is bool)
                return (bool)m_value ? "1" : "0";
            return System.Convert.ToString(m_value, CultureInfo.InvariantCulture);
        }

        public override bool Equals(object _obj)
        {
            CPelraVioAttributeValue other = _obj as CPelraVioAttributeValue;
            return other != null && Equals(m_value, other.m_value);
        }

        public override int GetHashCode()
        {
            return m_value == null ? 0 : m_value.GetHashCode();
        }
    }

    /// <summary>
    /// The attribute maps of a selection, one per element kind and page (SI or HI); the host fills
    /// them for SetProperties and receives them from GetProperties.
    /// </summary>
    class SPITPropertyMaps
    {
        public Dictionary<string, List<CPelraVioAttributeValue>> m_mapPropertiesTSD_SI;
        public Dictionary<string, List<CPelraVioAttributeValue>> m_mapPropertiesENT_SI;
        public Dictionary<string, List<CPelraVioAttributeValue>> m_mapPropertiesVENT_SI;
        public Dictionary<string, List<CPelraVioAttributeValue>> m_mapPropertiesVERT_STROM_SI;
        public Dictionary<string, List<CPelraVioAttributeValue>> m_mapPropertiesFORM_SI;
        public Dictionary<string, List<CPelraVioAttributeValue>> m_mapPropertiesTSD_HI;
        public Dictionary<string, List<CPelraVioAttributeValue>> m_mapPropertiesVENT_HI;
        public Dictionary<string, List<CPelraVioAttributeValue>> m_mapPropertiesVERB_VENT_HI;
        public Dictionary<string, List<CPelraVioAttributeValue>> m_mapPropertiesPUM_HI;
        public Dictionary<string, List<CPelraVioAttributeValue>> m_mapPropertiesVERT_VERTEIL_HI;
        public Dictionary<string, List<CPelraVioAttributeValue>> m_mapPropertiesSONST_MISCH_HI;
        public Dictionary<string, List<CPelraVioAttributeValue>> m_mapPropertiesENT_HI;
        public Dictionary<string, List<CPelraVioAttributeValue>> m_mapPropertiesFORM_HI;
    }
}
