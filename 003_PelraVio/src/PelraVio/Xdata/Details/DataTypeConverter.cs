/*
 * Converts an attribute value to int according to its declared data type and returns false when it
 * cannot be represented exactly. _value is zeroed first, so after a failure callers see 0, or a
 * partial value for numbers, unless they restore their own default.
 */
using PelraVio.Constants;

namespace PelraVio.Xdata.Details
{
    class DataTypeConverter
    {
        public static bool ConvertToInt(AttributeValue _av, ref int _value)
        {
            _value = 0;
            if (_av != null)
            {
                switch (_av.DataType)
                {
                    case DataTypes.eText:
                        {
                            int value_int;
                            // The text must parse fully as an integer: "12" gives 12, but "12.0"
                            // fails.
                            if (int.TryParse(_av.AsString, out value_int))
                            {
                                _value = value_int;
                                return true;
                            }
                        }
                        break;
                    case DataTypes.eValue:
                        {
                            // The value is truncated and accepted only if it round-trips: 3.0
                            // gives 3 and true, while 3.5 leaves 3 in _value and returns false.
                            _value = (int)_av.AsDouble;
                            if ((int)_value == _av.AsDouble)
                            {
                                return true;
                            }
                        }
                        break;
                    // Bool values are always accepted, taking whatever AsInt returns.
                    case DataTypes.eBool:
                        {
                            _value = (_av.AsInt);
                            return true;
                        }
                }
            }
            return false;
        }
    }
}
