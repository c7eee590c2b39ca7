/*
 * Pins down the value and conversion rules of the palette code. It checks how attribute values
 * convert and compare across kinds, and how XdataConverter moves property maps to and from Xdata.
 * It also checks which page flag bit each property type sets, and how the palette set rewrites
 * certain fields. Most palette tests build a map with the Palette helper and pass it to
 * SetProperties. They then read the named field back and check which keys were moved, emptied or
 * dropped.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using NMarshalledTypes;
using PelraVio;
using PelraVio.Convert;
using PelraVio.Xdata;
using Xunit;
using IPropertyMap = System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<NMarshalledTypes.CPelraVioAttributeValue>>;
using PropertyMap = System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<NMarshalledTypes.CPelraVioAttributeValue>>;

namespace Tests
{
    public class PelraVioRuleTests
    {
        [Fact]
        public void AttributeValuesConvertBetweenKindsWhateverTheCulture()
        {
            // The current culture is saved and swapped for German, whose decimal separator is a
            // comma, so the asserts below show that parsing "1.5" and formatting 2.5 do not follow
            // the thread culture; the finally block restores it so later tests on this thread are
            // unaffected.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.True(new CPelraVioAttributeValue("1").GetBool());
                Assert.Equal(2, new CPelraVioAttributeValue("2").GetInt());
                Assert.Equal(1.5, new CPelraVioAttributeValue("1.5").GetDouble());
                // An empty string reads as the integer 0 rather than throwing.
                Assert.Equal(0, new CPelraVioAttributeValue("").GetInt());
                // Writing works in reverse of reading: true becomes the string "1", the same text
                // that reads back as true.
                Assert.Equal("1", new CPelraVioAttributeValue(true).GetString());
                Assert.Equal("2.5", new CPelraVioAttributeValue(2.5).GetString());
                Assert.Equal(100, new AttributeValue("100").AsInt);
                Assert.Equal("0.25", new AttributeValue(0.25).AsString);
                // Unlike the empty-string case above, an unparsable string makes AsDouble throw
                // FormatException.
                Assert.Throws<System.FormatException>(() => new AttributeValue("abc").AsDouble);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AttributeValuesAreEqualOnlyInTheSameKind()
        {
            // Equality compares the kind as well as the content, so the string "2", the integer 2
            // and the double 2.0 are three unequal values.
            Assert.Equal(new CPelraVioAttributeValue("2"), new CPelraVioAttributeValue("2"));
            Assert.NotEqual(new CPelraVioAttributeValue("2"), new CPelraVioAttributeValue(2));
            Assert.NotEqual(new CPelraVioAttributeValue(2), new CPelraVioAttributeValue(2.0));
        }

        [Fact]
        public void ConverterCollapsesEqualValuesAndFillsTheGivenMap()
        {
            // xdProps starts null and goes in by ref, so Convert creates the XdataProperties and
            // hands it back.
            XdataProperties xdProps = null;
            Assert.True(XdataConverter.Convert(ref xdProps, Palette.Map("A", new object[] { "x", "x" }, "B", new object[] { 1.0, 2.0 }, "C", true)));
            // The two equal "x" values of A collapse to one entry, while B's two distinct doubles
            // both stay; a key absent from the source, such as D, gives null from Find rather than
            // an empty list.
            Assert.Single(xdProps.Find("A"));
            Assert.Equal(2, xdProps.Find("B").Count);
            Assert.Null(xdProps.Find("D"));

            // In the reverse direction a map passed in is filled in place, not replaced, which
            // Assert.Same checks through the interface reference.
            PropertyMap map = new PropertyMap();
            IPropertyMap given = map;
            Assert.True(XdataConverter.Convert(ref given, xdProps));
            Assert.Same(map, given);
            // After the round trip A holds a single "x" instead of the two-item list it started
            // with.
            Assert.Equal(Palette.Map("A", "x", "B", new object[] { 1.0, 2.0 }, "C", true), map);

            // A null source makes both overloads return false.
            Assert.False(XdataConverter.Convert(ref xdProps, (PropertyMap)null));
            Assert.False(XdataConverter.Convert(ref given, null));
        }

        [Fact]
        public void PageFlagsHoldOneBitPerTypeAndNoneForNone()
        {
            // Each property type maps to its own bit: NONE yields 0, HI and TW yield non-zero
            // flags that share no bit, and an array ORs the flags of its types whatever their
            // order and whether NONE is among them.
            int iHI = CPelraVioGlobals.GetPageFlags(new[] { gbsLib.gbsPropertyType.HI });
            int iTW = CPelraVioGlobals.GetPageFlags(new[] { gbsLib.gbsPropertyType.TW });

            Assert.Equal(0, CPelraVioGlobals.GetPageFlags(new[] { gbsLib.gbsPropertyType.NONE }));
            Assert.NotEqual(0, iHI);
            Assert.NotEqual(0, iTW);
            Assert.Equal(0, iHI & iTW);
            Assert.Equal(iHI | iTW, CPelraVioGlobals.GetPageFlags(new[] { gbsLib.gbsPropertyType.TW, gbsLib.gbsPropertyType.NONE, gbsLib.gbsPropertyType.HI }));
        }

        [Theory]
        [InlineData("1", "ZIR")]
        [InlineData("2", "SPU")]
        public void FlowSplitterModePicksTheModeKeys(string _strBetrieb, string _strMode)
        {
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                // BETRIEB_EIN "1" moves the DP_RING value to DP_RING_ZIR and "2" moves it to
                // DP_RING_SPU; in neither case does a DP_RING_AUS key appear in the field read
                // back.
                palette.SetProperties(Palette.Maps("m_mapPropertiesVERT_STROM_SI", Palette.Map("KATALOG", "K", "BETRIEB_EIN", _strBetrieb, "DP_RING", 8.5)), false);

                PropertyMap read = Palette.Read(palette, "m_mapPropertiesVERT_STROM_SI");
                Assert.Equal(new[] { Palette.Value(8.5) }, read["DP_RING_" + _strMode]);
                Assert.False(read.ContainsKey("DP_RING_AUS"));
            }
        }

        [Fact]
        public void PipeWithoutInsulationClearsTheInsulationAttributes()
        {
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                // With DAEMM_VORH set to "0", KATREI_DAEMM_KEY comes back as an empty string and
                // THETA_U as 0.0, even though they were set to "D1" and 20.0.
                palette.SetProperties(Palette.Maps("m_mapPropertiesTSD_SI", Palette.Map("DAEMM_VORH", "0", "KATREI_DAEMM_KEY", "D1", "THETA_U", 20.0)), false);

                PropertyMap read = Palette.Read(palette, "m_mapPropertiesTSD_SI");
                Assert.Equal(new[] { Palette.Value("") }, read["KATREI_DAEMM_KEY"]);
                Assert.Equal(new[] { Palette.Value(0.0) }, read["THETA_U"]);
            }
        }

        [Theory]
        [InlineData("m_mapPropertiesTSD_SI")]
        [InlineData("m_mapPropertiesVERT_STROM_SI")]
        public void InsulatedElementsWithDifferentInsulationKeepTheirOwn(string _strField)
        {
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                // When DAEMM_VORH is "1" and KATREI_DAEMM_KEY holds two different values, the
                // field read back omits both KATREI_DAEMM_KEY and KATREI_DAEMM_FEST, for either
                // field named in the InlineData.
                palette.SetProperties(Palette.Maps(_strField, Palette.Map("DAEMM_VORH", "1", "KATREI_DAEMM_KEY", new object[] { "MW-20", "PE-9" }, "KATREI_DAEMM_FEST", "1")), false);

                PropertyMap read = Palette.Read(palette, _strField);
                Assert.False(read.ContainsKey("KATREI_DAEMM_KEY"));
                Assert.False(read.ContainsKey("KATREI_DAEMM_FEST"));
            }
        }
    }

    /// <summary>
    /// The tests here share the "MasterData" xUnit collection; because parallelization is off for
    /// the assembly, they run one at a time like all the others.
    /// </summary>
    [Collection("MasterData")]
    public class PelraVioHiRuleTests
    {
        [Fact]
        public void VaryingLineTypeTakesTheConvertersDefaultAndIsLeftOut()
        {
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                // LEITUNGSART with two different values leaves the bound PipeType at
                // Leitungsart.Varying and drops LEITUNGSART from the field read back.
                palette.SetProperties(Palette.Maps("m_mapPropertiesTSD_HI", Palette.Map("LEITUNGSART", new object[] { "1", "2" }, "DN_ROHR", 20.0)), false);

                gbsLib.gbsPropertiesTSD bindings = (gbsLib.gbsPropertiesTSD)Palette.Page(palette, gbsLib.gbsPropertyType.HI).SelectedObject;
                Assert.Equal(gbsLib.Leitungsart.Varying, bindings.PipeType);
                Assert.False(Palette.Read(palette, "m_mapPropertiesTSD_HI").ContainsKey("LEITUNGSART"));
            }
        }

        [Fact]
        public void EditingOneCatalogueKeyWritesBackItsWholeGroup()
        {
            // KATALOG and KATREI_KEY both hold two values, so KATREI_KEY is left out when read
            // back. Setting the grid property "Catalog" to "K3" then makes KATALOG that single
            // value and brings KATREI_KEY back into the field.
            PropertyMap map = Palette.Map("KATALOG", new object[] { "K1", "K2" }, "KATREI_KEY", new object[] { "V1", "V2" }, "KV", 1.5);
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                palette.SetProperties(Palette.Maps("m_mapPropertiesVENT_HI", map), false);
                Assert.False(Palette.Read(palette, "m_mapPropertiesVENT_HI").ContainsKey("KATREI_KEY"));

                Palette.Edit(Palette.Page(palette, gbsLib.gbsPropertyType.HI), "Catalog", "K3");
                PropertyMap read = Palette.Read(palette, "m_mapPropertiesVENT_HI");
                Assert.Equal(new[] { Palette.Value("K3") }, read["KATALOG"]);
                Assert.True(read.ContainsKey("KATREI_KEY"));
            }
        }

        [Theory]
        [InlineData("UNKNOWN", "1")]
        [InlineData("KV", "not a number")]
        public void UnusableHiMapShowsNoPage(string _strAttribute, string _strValue)
        {
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                // An unknown attribute name, or KV holding text that is not a number, leaves no
                // grid bound to a gbsProperties object.
                palette.SetProperties(Palette.Maps("m_mapPropertiesVENT_HI", Palette.Map(_strAttribute, _strValue)), false);

                Assert.DoesNotContain(Palette.Grids(palette), grid => grid.SelectedObject is gbsLib.gbsProperties);
            }
        }
    }
}
