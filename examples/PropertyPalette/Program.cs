using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NMarshalledTypes;
using PelraVio;

namespace Examples
{
    /// <summary>
    /// Does the CAD host's part for the property palette. The attribute maps of the selection come
    /// from a text file, one line per value: map name, attribute, value (a number, else a text). The
    /// maps the palette gives back are printed in the same form after each change and when the
    /// palette is closed.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            SPITPropertyMaps maps = new SPITPropertyMaps();
            foreach (string strLine in File.ReadAllLines(args[0]))
            {
                string[] parts = strLine.Split(new[] { ',' }, 3);
                if (parts.Length < 3)
                    continue;
                var field = typeof(SPITPropertyMaps).GetField(parts[0].Trim());
                var map = (Dictionary<string, List<CPelraVioAttributeValue>>)field.GetValue(maps) ?? new Dictionary<string, List<CPelraVioAttributeValue>>();
                field.SetValue(maps, map);
                string strAttribute = parts[1].Trim(), strValue = parts[2].Trim();
                if (!map.ContainsKey(strAttribute))
                    map.Add(strAttribute, new List<CPelraVioAttributeValue>());
                double dValue;
                map[strAttribute].Add(double.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue)
                    ? new CPelraVioAttributeValue(dValue) : new CPelraVioAttributeValue(strValue));
            }

            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                palette.RegisterPropertiesChangedCallback(() => Print(palette));
                palette.SetProperties(maps, false);
                palette.Show();
                while (palette.IsVisible())
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Print(palette);
            }
        }

        private static void Print(CPelraVioPaletteSet _palette)
        {
            SPITPropertyMaps maps = new SPITPropertyMaps();
            _palette.GetProperties(maps);
            foreach (var field in typeof(SPITPropertyMaps).GetFields())
            {
                foreach (var attribute in (Dictionary<string, List<CPelraVioAttributeValue>>)field.GetValue(maps))
                {
                    foreach (CPelraVioAttributeValue value in attribute.Value)
                        Console.WriteLine("{0}, {1}, {2}", field.Name, attribute.Key, value.GetString());
                }
            }
            Console.WriteLine();
        }
    }
}
