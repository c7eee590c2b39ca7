using System;
using System.ComponentModel;
using System.Globalization;

namespace gbsLib.gbsCoreComponents
{
    /// <summary>
    /// An entry of a master-data catalogue, known by its name; the grid edits it as text.
    /// </summary>
    [TypeConverter(typeof(gbsLib.croslib.CatalogEntryConverter))]
    class CatalogEntry
    {
        public string name;

        public CatalogEntry(string _strName)
        {
            name = _strName ?? String.Empty;
        }

        public string Name
        {
            get { return name; }
        }

        public override string ToString()
        {
            return name;
        }
    }
}

namespace gbsLib.gbsLib.croslib
{
    /// <summary>
    /// Lets a grid turn typed text into a catalogue entry.
    /// </summary>
    class CatalogEntryConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext _context, Type _sourceType)
        {
            return _sourceType == typeof(string) || base.CanConvertFrom(_context, _sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext _context, CultureInfo _culture, object _value)
        {
            string strName = _value as string;
            if (strName != null)
                return new gbsCoreComponents.CatalogEntry(strName);
            return base.ConvertFrom(_context, _culture, _value);
        }
    }
}
