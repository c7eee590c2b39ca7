using System.Collections.Generic;
using System.Linq;
using NMarshalledTypes;
using PelraVio.Constants;
using PelraVio.Xdata;

namespace PelraVio.Convert
{
    /// <summary>
    /// Converts between the attribute maps the host passes (one list of values per attribute, one
    /// value per selected element) and xdata properties (one set of distinct values per attribute).
    /// </summary>
    static class XdataConverter
    {
        /// <summary>
        /// Adds every attribute of the map to the xdata properties; equal values of one attribute
        /// collapse into one, so only differing values make it vary. False for a null map.
        /// </summary>
        public static bool Convert(ref XdataProperties _xdProps, IDictionary<string, List<CPelraVioAttributeValue>> _dicProperties)
        {
            if (_dicProperties == null)
                return false;
            if (_xdProps == null)
                _xdProps = new XdataProperties();

            foreach (KeyValuePair<string, List<CPelraVioAttributeValue>> attribute in _dicProperties)
            {
                if (attribute.Value == null)
                    continue;
                foreach (CPelraVioAttributeValue value in attribute.Value.Distinct())
                    _xdProps.Add(attribute.Key, ToXdata(value));
            }
            return true;
        }

        /// <summary>
        /// Writes every xdata attribute into the given map, which is filled in place. False for null
        /// xdata properties.
        /// </summary>
        public static bool Convert(ref IDictionary<string, List<CPelraVioAttributeValue>> _dicProperties, XdataProperties _xdProps)
        {
            if (_xdProps == null)
                return false;
            if (_dicProperties == null)
                _dicProperties = new Dictionary<string, List<CPelraVioAttributeValue>>();

            foreach (KeyValuePair<string, AttributeValueSet> attribute in _xdProps)
                _dicProperties[attribute.Key] = attribute.Value.Select(FromXdata).ToList();
            return true;
        }

        private static AttributeValue ToXdata(CPelraVioAttributeValue _value)
        {
            if (_value.Value is bool)
                return new AttributeValue(_value.GetBool());
            if (_value.Value is int || _value.Value is double)
                return new AttributeValue(_value.GetDouble());
            return new AttributeValue(_value.GetString());
        }

        private static CPelraVioAttributeValue FromXdata(AttributeValue _av)
        {
            switch (_av.DataType)
            {
                case DataTypes.eBool:
                    return new CPelraVioAttributeValue(_av.AsBool);
                case DataTypes.eValue:
                    return new CPelraVioAttributeValue(_av.AsDouble);
            }
            return new CPelraVioAttributeValue(_av.AsString);
        }
    }
}
