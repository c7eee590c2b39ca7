using System;
using System.Globalization;
using PelraVio.Constants;

namespace PelraVio.Xdata
{
    /// <summary>
    /// One xdata attribute value: a text, a number or a flag. Each As* property reads the value in
    /// its own kind, parsing text with the invariant culture ("1" is true, "100" is 100); setting one
    /// changes the kind.
    /// </summary>
    class AttributeValue
    {
        private DataTypes m_kDataType;
        private string m_strValue;
        private double m_dValue;
        private bool m_bValue;

        public AttributeValue()
        {
            m_kDataType = DataTypes.eNone;
        }

        public AttributeValue(string _strValue)
        {
            AsString = _strValue;
        }

        public AttributeValue(double _dValue)
        {
            AsDouble = _dValue;
        }

        public AttributeValue(bool _bValue)
        {
            AsBool = _bValue;
        }

        public DataTypes DataType
        {
            get { return m_kDataType; }
        }

        public string AsString
        {
            get
            {
                switch (m_kDataType)
                {
                    case DataTypes.eText:
                        return m_strValue;
                    case DataTypes.eValue:
                        return m_dValue.ToString("R", CultureInfo.InvariantCulture);
                    case DataTypes.eBool:
                        return m_bValue ? "1" : "0";
                }
                return String.Empty;
            }
            set
            {
                m_kDataType = DataTypes.eText;
                m_strValue = value;
            }
        }

        public double AsDouble
        {
            get
            {
                switch (m_kDataType)
                {
                    case DataTypes.eText:
                        return ParseNumber(m_strValue);
                    case DataTypes.eValue:
                        return m_dValue;
                    case DataTypes.eBool:
                        return m_bValue ? 1d : 0d;
                }
                return 0d;
            }
            set
            {
                m_kDataType = DataTypes.eValue;
                m_dValue = value;
            }
        }

        public bool AsBool
        {
            get
            {
                if (m_kDataType == DataTypes.eBool)
                    return m_bValue;
                return AsDouble != 0d;
            }
            set
            {
                m_kDataType = DataTypes.eBool;
                m_bValue = value;
            }
        }

        /// <summary>
        /// The number truncated toward zero.
        /// </summary>
        public int AsInt
        {
            get { return (int)AsDouble; }
        }

        /// <summary>
        /// Invariant-culture number; an empty text reads as 0, any other text that is no number
        /// throws FormatException.
        /// </summary>
        internal static double ParseNumber(string _strValue)
        {
            if (String.IsNullOrWhiteSpace(_strValue))
                return 0d;
            return double.Parse(_strValue, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
