/*
 * Tests the HI page of the palette. Attribute maps go in through one field of SPITPropertyMaps,
 * the bindings object shown in the HI grid is checked against them, and the maps are read back
 * after edits. The class belongs to the MasterData collection, so it runs with the registry
 * setting pointed at the fixture's folder; one test points it at an empty folder while it runs. A
 * value that differs across selected elements is expected to be left out when read back until it
 * is edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NMarshalledTypes;
using PelraVio;
using PelraVio.DataLogic.DataTransfer.Details;
using PelraVio.DataLogic.DataTransfer.Tables;
using Xunit;
using PropertyMap = System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<NMarshalledTypes.CPelraVioAttributeValue>>;

namespace Tests
{
    /// <summary>
    /// Joins the collection, so the shared fixture exists before these tests run and is passed to
    /// the constructor.
    /// </summary>
    [Collection("MasterData")]
    public class PelraVioHiTests
    {
        private readonly MasterData m_masterData;

        public PelraVioHiTests(MasterData _masterData)
        {
            m_masterData = _masterData;
        }

        /// <summary>
        /// Reads a binding property by its table name (one dot of nesting).
        /// </summary>
        private static object BindingValue(object _bindings, string _strPath, out Type _type)
        {
            // Walks one property per dotted name and keeps the type of the last one:
            // "Heizen.Leist" gives the Leist value of the Heizen object, along with Leist's type.
            object value = _bindings;
            _type = null;
            foreach (string strName in _strPath.Split('.'))
            {
                // GetProperty returns null for an unknown name, and the next line then throws,
                // failing the test.
                PropertyInfo property = value.GetType().GetProperty(strName);
                _type = property.PropertyType;
                value = property.GetValue(value);
            }
            return value;
        }

        /// <summary>
        /// As the page shows an attribute value in a property of that type.
        /// </summary>
        private static object Shown(CPelraVioAttributeValue _value, Type _type)
        {
            // Turns the stored attribute value into what a grid property of that type holds: a
            // string, a bool, an enum built from its int, or a double for every other type.
            if (_type == typeof(string))
                return _value.GetString();
            if (_type == typeof(bool))
                return _value.GetBool();
            if (_type.IsEnum)
                return Enum.ToObject(_type, _value.GetInt());
            return _value.GetDouble();
        }

        [Theory]
        [InlineData("VENT", typeof(TransferTable_VENT), typeof(gbsLib.gbsPropertiesVENT))]
        [InlineData("TSD", typeof(TransferTable_TSD), typeof(gbsLib.gbsPropertiesTSD))]
        [InlineData("VERB_VENT", typeof(TransferTable_VERB_VENT), typeof(gbsLib.gbsPropertiesVERB_VENT))]
        [InlineData("PUM", typeof(TransferTable_PUM), typeof(gbsLib.gbsPropertiesPUM_HI_EX))]
        [InlineData("VERT_VERTEIL", typeof(TransferTable_VERT_VERTEIL), typeof(gbsLib.gbsPropertiesVERT_VERTEIL))]
        [InlineData("SONST_MISCH", typeof(TransferTable_SONST_MISCH), typeof(gbsLib.gbsPropertiesSONST_MISCH_EX))]
        public void HiElementShowsItsAttributesAndGivesThemBack(string _strKind, Type _tableType, Type _bindingsType)
        {
            // One value per attribute of the element's table, of the kind the page shows it in.
            TransferTable_Base table = (TransferTable_Base)Activator.CreateInstance(_tableType, gbsLib.gbsPropertyType.HI);
            // Covers every transfer item of the element's HI table, so the test follows the table
            // as attributes are added.
            List<TransferItem> items = table.Map.Data.Values.ToList();
            PropertyMap map = new PropertyMap();
            for (int i = 0; i < items.Count; i++)
            {
                // The property type comes from the bindings class. A name with a dot is looked up
                // one level down, the same way BindingValue reads it.
                Type type = _bindingsType.GetProperty(items[i].GbsPropName.Split('.')[0]).PropertyType;
                if (items[i].GbsPropName.Contains("."))
                    type = type.GetProperty(items[i].GbsPropName.Split('.')[1]).PropertyType;
                // String properties get "v" plus the index, and double properties get the index
                // plus one half (item 2 gets 2.5). Any other type, such as bool or an enum, gets
                // the string "1", which Shown reads with GetBool or GetInt.
                object value = type == typeof(string) ? "v" + i : type == typeof(double) ? i + 0.5 : (object)"1";
                map.Add(items[i].XdataName, new List<CPelraVioAttributeValue> { Palette.Value(value) });
            }

            // For example, kind "VENT" gives the field "m_mapPropertiesVENT_HI".
            string strField = "m_mapProperties" + _strKind + "_HI";
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                palette.SetProperties(Palette.Maps(strField, map), false);

                object bindings = Palette.Page(palette, gbsLib.gbsPropertyType.HI).SelectedObject;
                // PUM and SONST_MISCH map to _EX bindings classes, so the exact type is checked,
                // not just a name prefix.
                Assert.IsType(_bindingsType, bindings);
                foreach (TransferItem item in items)
                {
                    Type type;
                    object shown = BindingValue(bindings, item.GbsPropName, out type);
                    Assert.Equal(Shown(map[item.XdataName][0], type), shown);
                }
                // Reading back must give the same map that was set, each attribute with its single
                // value.
                Assert.Equal(map, Palette.Read(palette, strField));
            }
        }

        [Fact]
        public void DifferingValuesAreLeftOutUntilEditedAndEqualValuesAreNot()
        {
            // KV differs across two elements, KVS is the same in both, and KATALOG has one value.
            PropertyMap map = Palette.Map("KATALOG", "K", "KV", new object[] { 1.5, 2.5 }, "KVS", new object[] { 3.5, 3.5 });
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                palette.SetProperties(Palette.Maps("m_mapPropertiesVENT_HI", map), false);

                PropertyMap read = Palette.Read(palette, "m_mapPropertiesVENT_HI");
                // The differing value is left out of the read map, while the equal one comes back
                // once.
                Assert.False(read.ContainsKey("KV"));
                Assert.Equal(new[] { Palette.Value(3.5) }, read["KVS"]);

                // The page names the property Kv, while the map uses KV.
                Palette.Edit(Palette.Page(palette, gbsLib.gbsPropertyType.HI), "Kv", 7.5);
                Assert.Equal(new[] { Palette.Value(7.5) }, Palette.Read(palette, "m_mapPropertiesVENT_HI")["KV"]);
            }
        }

        [Fact]
        public void EditSeenOnFocusLossOfTheHiPageBesideAnSiPageIsWrittenBack()
        {
            // Two HI elements that differ in KV, plus an SI element with a single KV, so both
            // pages are filled.
            SPITPropertyMaps maps = Palette.Maps("m_mapPropertiesVENT_HI", Palette.Map("KATALOG", "K", "KV", new object[] { 1.5, 2.5 }));
            maps.m_mapPropertiesVENT_SI = Palette.Map("KATALOG", "K", "KV", 4.5);
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                palette.SetProperties(maps, false);
                PropertyGrid page = Palette.Page(palette, gbsLib.gbsPropertyType.HI);

                page.SelectedGridItem = Palette.Item(page, "Kv");
                // Set straight through the descriptor, without Palette.Edit, so only the
                // focus-loss handler called next can write it back; OnLostFocus is protected,
                // hence the call by reflection.
                Palette.Item(page, "Kv").PropertyDescriptor.SetValue(page.SelectedObject, 7.5);
                typeof(Control).GetMethod("OnLostFocus", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });

                // The HI map gets the edited value back as a single value, even with the SI page
                // filled alongside.
                Assert.Equal(new[] { Palette.Value(7.5) }, Palette.Read(palette, "m_mapPropertiesVENT_HI")["KV"]);
            }
        }

        [Fact]
        public void NestedEditOfARadiatorConnectionIsWrittenBack()
        {
            // LEIST differs across two connections, while MASS has one value.
            PropertyMap map = Palette.Map("LEIST", new object[] { 100.0, 200.0 }, "MASS", 5.0);
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                palette.SetProperties(Palette.Maps("m_mapPropertiesVERB_VENT_HI", map), false);
                Assert.False(Palette.Read(palette, "m_mapPropertiesVERB_VENT_HI").ContainsKey("LEIST"));

                // The nested path reaches Leist under Heizen, and the edit is written back to
                // LEIST.
                Palette.Edit(Palette.Page(palette, gbsLib.gbsPropertyType.HI), "Heizen.Leist", 150.0);
                Assert.Equal(new[] { Palette.Value(150.0) }, Palette.Read(palette, "m_mapPropertiesVERB_VENT_HI")["LEIST"]);
            }
        }

        [Fact]
        public void MissingCatalogueShowsTheErrorPage()
        {
            // A fresh, empty folder, so none of the settings or catalogue files exist in it.
            string strEmpty = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N")) + "/";
            System.IO.Directory.CreateDirectory(strEmpty);
            // Switches the shared setting; the finally block sets it back so later tests in the
            // collection see the fixture's folder again.
            m_masterData.Use(strEmpty);
            try
            {
                using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
                {
                    palette.SetProperties(Palette.Maps("m_mapPropertiesVENT_HI", Palette.Map("KATALOG", "K")), false);

                    // The HI grid shows an error page instead of bindings, naming a missing
                    // catalogue and the element kind.
                    gbsLib.gbsPropertiesERROR_Page page = Assert.IsType<gbsLib.gbsPropertiesERROR_Page>(Palette.Page(palette, gbsLib.gbsPropertyType.HI).SelectedObject);
                    Assert.Equal(gbsLib.gbsDataERROR_Page.ErrorType.CATALOG_MISSING, page.Error);
                    Assert.Equal("VENT", page.Element);
                }
            }
            finally
            {
                m_masterData.Use(m_masterData.Folder);
                // Not recursive, so it throws if anything was written into the folder.
                System.IO.Directory.Delete(strEmpty);
            }
        }
    }
}
