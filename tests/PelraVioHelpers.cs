/*
 * Test helpers for the palette. A shared fixture builds a temporary master-data folder and points
 * the registry setting the code reads at it. A static helper class fills, reads and edits the
 * palette. Property maps go in and come out through one named field of SPITPropertyMaps, reached
 * by reflection, so each test names the field for the element kind it exercises. Pages are found
 * among the property grids under the palette tab. Edits go through the grid items' property
 * descriptors, and the selection then moves off the edited item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using NMarshalledTypes;
using PelraVio;
using PelraVio.DataLogic.Details;
using PelraVio.Helper;
using Xunit;
using PropertyMap = System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<NMarshalledTypes.CPelraVioAttributeValue>>;

namespace Tests
{
    /// <summary>
    /// A master-data folder with the two settings files and the five catalogue files, made for the
    /// tests and set as the folder the code reads from the registry; the former value comes back
    /// at the end.
    /// </summary>
    public sealed class MasterData : IDisposable
    {
        /// <summary>
        /// Full registry key name, starting with the hive; Dispose cuts off everything up to the
        /// first backslash and opens the rest under the current user.
        /// </summary>
        private readonly string m_strKey;
        private readonly string m_strValueName;
        /// <summary>
        /// The setting's value before the tests, or null if it was not set; Dispose either restores
        /// it or deletes the value.
        /// </summary>
        private readonly object m_oldValue;

        public MasterData()
        {
            // The key and value name are taken from the code that reads them.
            MethodInfo method = typeof(GbsPathes).GetMethod("_PrivateInitPathes", BindingFlags.Instance | BindingFlags.NonPublic);
            // The method body's bytes are scanned for the first 0x72 byte. The four bytes after
            // it, and the four bytes starting five further on, are read as metadata tokens and
            // resolved to strings in the method's module. This depends on how that method's body
            // is laid out, so changing that method can make the fixture read the wrong names or
            // throw.
            byte[] il = method.GetMethodBody().GetILAsByteArray();
            int iLdstr = Array.IndexOf(il, (byte)0x72);
            m_strKey = method.Module.ResolveString(BitConverter.ToInt32(il, iLdstr + 1));
            m_strValueName = method.Module.ResolveString(BitConverter.ToInt32(il, iLdstr + 6));
            m_oldValue = Registry.GetValue(m_strKey, m_strValueName, null);

            // Unique folder under the temp path; the trailing slash lets later paths be built by
            // plain concatenation, as in Folder + "Stamm".
            Folder = Path.Combine(Path.GetTempPath(), "masterdata-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(Folder + "Stamm");
            // Creating the deepest folders also creates Stamm.Ro and every folder above it.
            Directory.CreateDirectory(Folder + "Stamm.Ro/Objekte/SC/S90");
            Directory.CreateDirectory(Folder + "Stamm.Ro/Objekte/SC/H60");
            File.WriteAllText(Folder + "Stamm.Ro/Objekte/SC/S90/ds90vorg.txt", "");
            File.WriteAllText(Folder + "Stamm.Ro/Objekte/SC/H60/dh60vorg.txt", "");
            foreach (string strCatalog in new[] { "dh60dscd1.xml", "dh60gscd1.xml", "dh60mscd1.xml", "dh60rscd1.xml", "dh60vscd1.xml" })
                File.WriteAllText(Folder + "Stamm/" + strCatalog, "");
            // Points the setting at the new folder. A test may switch it with Use but must switch
            // it back, as MissingCatalogueShowsTheErrorPage does in its finally block.
            Use(Folder);
        }

        public string Folder { get; }

        public void Use(string _strFolder)
        {
            Registry.SetValue(m_strKey, m_strValueName, _strFolder);
        }

        public void Dispose()
        {
            // A null old value means the setting did not exist, so the value is deleted instead of
            // being left pointing at a removed folder; passing false keeps DeleteValue from
            // throwing if the value is already gone.
            if (m_oldValue != null)
                Registry.SetValue(m_strKey, m_strValueName, m_oldValue);
            else
                Registry.CurrentUser.OpenSubKey(m_strKey.Substring(m_strKey.IndexOf('\\') + 1), true).DeleteValue(m_strValueName, false);
            // Recursive, so it removes everything the fixture and the tests put into the folder.
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Test classes marked [Collection("MasterData")] share one MasterData instance, and xUnit runs
    /// a collection's tests one after another, so they never change the setting at the same time.
    /// </summary>
    [CollectionDefinition("MasterData")]
    public class MasterDataCollection : ICollectionFixture<MasterData>
    {
    }

    /// <summary>
    /// Drives the palette as the host and the user do.
    /// </summary>
    internal static class Palette
    {
        /// <summary>
        /// A map with one value per attribute from name/value pairs; an array value gives one value
        /// per selected element.
        /// </summary>
        public static PropertyMap Map(params object[] _arrPairs)
        {
            PropertyMap map = new PropertyMap();
            // Pairs are read two at a time: the name at an even index, its value right after.
            // Map("KV", new object[] { 1.5, 2.5 }, "KATALOG", "K") gives KV two values and KATALOG
            // one.
            for (int i = 0; i < _arrPairs.Length; i += 2)
            {
                object[] values = _arrPairs[i + 1] as object[] ?? new[] { _arrPairs[i + 1] };
                // Dictionary.Add throws on a repeated name, so each attribute may appear only
                // once.
                map.Add((string)_arrPairs[i], values.Select(Value).ToList());
            }
            return map;
        }

        public static CPelraVioAttributeValue Value(object _value)
        {
            // The constructor is chosen by runtime type, and anything that is not a bool, int or
            // double is cast to string, so a float or long throws InvalidCastException; an int 25
            // and a double 25.0 take different constructors.
            if (_value is bool)
                return new CPelraVioAttributeValue((bool)_value);
            if (_value is int)
                return new CPelraVioAttributeValue((int)_value);
            if (_value is double)
                return new CPelraVioAttributeValue((double)_value);
            return new CPelraVioAttributeValue((string)_value);
        }

        public static SPITPropertyMaps Maps(string _strField, PropertyMap _map)
        {
            SPITPropertyMaps maps = new SPITPropertyMaps();
            // The public field is looked up by name, for example "m_mapPropertiesVENT_HI", and
            // every other field stays at its default; a misspelt name makes GetField return null,
            // and the SetValue call then throws.
            typeof(SPITPropertyMaps).GetField(_strField).SetValue(maps, _map);
            return maps;
        }

        public static PropertyMap Read(CPelraVioPaletteSet _palette, string _strField)
        {
            SPITPropertyMaps maps = new SPITPropertyMaps();
            // The palette fills a fresh set of maps, and only the requested field is returned.
            _palette.GetProperties(maps);
            return (PropertyMap)typeof(SPITPropertyMaps).GetField(_strField).GetValue(maps);
        }

        public static CPelraVioPaletteTab Tab(CPelraVioPaletteSet _palette)
        {
            // Reads a private field by reflection, so renaming that field breaks every helper that
            // needs the tab.
            return (CPelraVioPaletteTab)typeof(CPelraVioPaletteSet).GetField("m_SolarPaletteTab", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_palette);
        }

        public static List<PropertyGrid> Grids(CPelraVioPaletteSet _palette)
        {
            List<PropertyGrid> lstGrids = new List<PropertyGrid>();
            FormTools.CollectPropertyGrids(Tab(_palette), lstGrids);
            return lstGrids;
        }

        /// <summary>
        /// The grid showing bindings of that page type.
        /// </summary>
        public static PropertyGrid Page(CPelraVioPaletteSet _palette, gbsLib.gbsPropertyType _kPageType)
        {
            // Single throws when no grid, or more than one, shows bindings of that type, so a
            // missing or duplicated page fails the test. Grids whose object is not a gbsProperties
            // are skipped.
            return Grids(_palette).Single(grid => grid.SelectedObject is gbsLib.gbsProperties && ((gbsLib.gbsProperties)grid.SelectedObject).Type == _kPageType);
        }

        public static GridItem Item(PropertyGrid _grid, string _strPath)
        {
            // The search starts from the root, reached by walking up from the selected item, so
            // the grid must already have a selected item.
            GridItem root = _grid.SelectedGridItem;
            while (root.Parent != null)
                root = root.Parent;
            IEnumerable<GridItem> items = Descendants(root);
            // Each dot-separated name is searched among all descendants of the previous match, not
            // only its direct children: "Heizen.Leist" finds the first Heizen, then the first
            // Leist below it. First throws if a name is missing.
            foreach (string strName in _strPath.Split('.'))
            {
                GridItem item = items.First(candidate => candidate.PropertyDescriptor != null && candidate.PropertyDescriptor.Name == strName);
                items = Descendants(item);
                root = item;
            }
            return root;
        }

        private static IEnumerable<GridItem> Descendants(GridItem _item)
        {
            // Yields items depth-first in display order, each item before its children.
            foreach (GridItem child in _item.GridItems)
            {
                yield return child;
                foreach (GridItem grandChild in Descendants(child))
                    yield return grandChild;
            }
        }

        /// <summary>
        /// The user selects the item, changes its value and moves on to another item.
        /// </summary>
        public static void Edit(PropertyGrid _grid, string _strPath, object _value)
        {
            GridItem item = Item(_grid, _strPath);
            _grid.SelectedGridItem = item;
            // The value is set on the object that owns the property: the parent item's value for a
            // nested property, otherwise the grid's selected object.
            object owner = item.Parent.PropertyDescriptor != null ? item.Parent.Value : _grid.SelectedObject;
            // Typed text goes through the property's converter, as in the grid.
            if (_value is string && item.PropertyDescriptor.PropertyType != typeof(string))
                _value = item.PropertyDescriptor.Converter.ConvertFromInvariantString((string)_value);
            // Typed text has already been converted above; the value is set through the
            // descriptor, not through the grid's editor.
            item.PropertyDescriptor.SetValue(owner, _value);
            // Selecting a sibling stands in for leaving the item, so the edited item needs at
            // least one sibling or First throws.
            _grid.SelectedGridItem = item.Parent.GridItems.Cast<GridItem>().First(other => other != item);
        }
    }
}
