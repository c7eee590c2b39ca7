/*
 * Tests the SI side of the palette, shown on the TW page, and its plumbing. For several element
 * kinds, a map is set, read back, made to differ in one attribute and then edited. Other tests
 * check that mixed element kinds and ClearProperties show no page, and that the changed callback
 * fires on edits and on focus loss. Also covered are clearing on the state check after hiding,
 * recolouring, and the net-name dialog. Each test builds its own palette and disposes it at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NMarshalledTypes;
using PelraVio;
using Xunit;
using PropertyMap = System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<NMarshalledTypes.CPelraVioAttributeValue>>;

namespace Tests
{
    public class PelraVioPaletteTests
    {
        /// <summary>
        /// A full VENT attribute set with distinct values, so each attribute's round trip can be
        /// told apart; several tests reuse it.
        /// </summary>
        private static readonly object[] s_pairsVENT =
        {
            "KATALOG", "K", "KATREI_KEY", "V1", "KATREI_REIHE", "1", "KATREI_FEST", "0", "DP_VOR", 1.5, "DP_NACH", 2.5,
            "DP_VENT", 3.5, "DP_ART", "1", "DP_ABS", 4.5, "KV", 5.5, "KVS", 6.5, "H_GEO", 7.5, "ZETA", 8.5, "THETA", 9.5,
            "POSITION", "P", "RAUM_BEZ", "R", "BEMERKUNG", "C"
        };

        /// <summary>
        /// Each row gives the element kind, the attribute made to differ, the page property that
        /// edits it, the value to enter, and the element's full attribute pairs.
        /// </summary>
        public static IEnumerable<object[]> SiKinds()
        {
            // For TSD, the varied attribute is text edited through Width with "22x1", which goes
            // through that property's converter.
            yield return new object[] { "TSD", "DN_ROHRBEZ", "Width", "22x1", new object[]
            {
                "KATREI_ROHR_KEY", "R1", "KATREI_ROHR_REIHE", "1", "KATREI_ROHR_FEST", "0", "L_GEZEICHNET", 12.5,
                "DN_ROHR", 20.0, "DN_ROHRBEZ", "DN 20", "LEITUNGSART", "2", "DAEMM_VORH", "1", "KATREI_DAEMM_KEY", "D1",
                "KATREI_DAEMM_REIHE", "1", "KATREI_DAEMM_FEST", "1", "THETA_U", 20.0, "VERLEGEART", "3",
                "ANFORDERUNG", "4", "RICHTLINIE", "5"
            } };
            yield return new object[] { "ENT", "DPMINFL_K", "MinPressCold", 99.5, new object[]
            {
                "KATALOG", "K", "KATREI_KEY", "E1", "KATREI_FEST", "1", "DPMINFL_K", 1.5, "DPMINFL_W", 2.5,
                "NUTZUNG", "N1", "DAUER", "1", "BERUECK_NE_EING", "0", "VPUNKT_RK", 0.1, "VPUNKT_RW", 0.2, "H_GEO", 3.5,
                "POSITION", "P", "RAUM_BEZ", "R", "BEMERKUNG", "C", "KLASSE_SOLL", "2", "DURCHFLUSS_BER", "3",
                "EINZEL_ENT", "1"
            } };
            yield return new object[] { "VENT", "KV", "Kv", 99.5, s_pairsVENT };
            yield return new object[] { "VERT_STROM", "DP_RING", "Dp_ring", 99.5, new object[]
            {
                "KATALOG", "K", "KATREI_KEY", "S1", "KATREI_REIHE", "1", "KATREI_FEST", "1", "DN_STROM", 25.0,
                "DAEMM_VORH", "1", "KATREI_DAEMM_KEY", "D", "KATREI_DAEMM_FEST", "1", "DAEMM_KATALOG", "DK",
                "DAEMM_NAME", "DN", "DAEMM_WIDTH", "40.5", "DN", 25, "DN_BEZ", "DN 25", "BETRIEB_EIN", "2",
                "VPUNKT_AUSTRITT", 1.5, "ANT_RING", 2.5, "DP_DURCHGANG", 3.5, "RING_ANSCHLUSS", 4.5,
                "VPUNKT_DURCHGANG", 5.5, "ANT_DURCHGANG", 6.5, "VPUNKT_RING", 7.5, "DP_RING", 8.5, "REYNOLD_RING", 9.5,
                "STROMZUSTAND", "1", "POSITION", "P", "RAUM_BEZ", "R", "BEMERKUNG", "C", "BEZ", "B"
            } };
            // FORM's Name property edits BEZ, with a text value.
            yield return new object[] { "FORM", "BEZ", "Name", "60 deg", new object[]
            {
                "KATALOG", "K", "KATREI_KEY", "F1", "KATREI_FEST", "1", "BEMERKUNG", "C", "BEZ", "B"
            } };
        }

        [Theory]
        [MemberData(nameof(SiKinds))]
        public void SiElementShowsItsAttributesAndGivesThemBack(string _strKind, string _strVaryingAttr, string _strVaryingProperty, object _editedValue, object[] _arrPairs)
        {
            string strField = "m_mapProperties" + _strKind + "_SI";
            PropertyMap map = Palette.Map(_arrPairs);
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                palette.SetProperties(Palette.Maps(strField, map), false);
                // The type name must start with gbsLib.gbsProperties followed by the kind, which
                // allows a suffix after the kind.
                Assert.StartsWith("gbsLib.gbsProperties" + _strKind, Palette.Page(palette, gbsLib.gbsPropertyType.TW).SelectedObject.GetType().FullName);
                PropertyMap read = Palette.Read(palette, strField);
                // Every attribute that was set must come back unchanged; extra attributes in the
                // read map are not checked.
                foreach (KeyValuePair<string, List<CPelraVioAttributeValue>> attribute in map)
                    Assert.Equal(attribute.Value, read[attribute.Key]);

                // The same element twice, differing in one attribute.
                map[_strVaryingAttr].Add(Palette.Value(_editedValue is double ? -1.0 : (object)"other"));
                // The varied attribute gets a second value, -1.0 for doubles and "other" for text,
                // so for VENT, KV becomes [5.5, -1.0], as if two elements were selected; setting
                // the maps again replaces what is shown.
                palette.SetProperties(Palette.Maps(strField, map), false);
                Assert.False(Palette.Read(palette, strField).ContainsKey(_strVaryingAttr));

                Palette.Edit(Palette.Page(palette, gbsLib.gbsPropertyType.TW), _strVaryingProperty, _editedValue);
                // After the edit, every element shares the entered value, so it comes back once.
                Assert.Equal(new[] { Palette.Value(_editedValue) }, Palette.Read(palette, strField)[_strVaryingAttr]);
            }
        }

        [Fact]
        public void SelectionOfTwoElementKindsShowsNoPage()
        {
            // A VENT and a FORM selected together.
            SPITPropertyMaps maps = Palette.Maps("m_mapPropertiesVENT_SI", Palette.Map(s_pairsVENT));
            maps.m_mapPropertiesFORM_SI = Palette.Map("KATALOG", "K");
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                palette.SetProperties(maps, false);

                // No grid shows any bindings, and the VENT map reads back empty.
                Assert.DoesNotContain(Palette.Grids(palette), grid => grid.SelectedObject is gbsLib.gbsProperties);
                Assert.Empty(Palette.Read(palette, "m_mapPropertiesVENT_SI"));
            }
        }

        [Fact]
        public void EditingCallsTheCallbackOnceAndACatalogueItemOnEveryFocusLoss()
        {
            // Counts how often the palette reports changed properties.
            int iCalls = 0;
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                palette.RegisterPropertiesChangedCallback(() => iCalls++);
                palette.SetProperties(Palette.Maps("m_mapPropertiesVENT_SI", Palette.Map(s_pairsVENT)), false);
                PropertyGrid page = Palette.Page(palette, gbsLib.gbsPropertyType.TW);
                MethodInfo loseFocus = typeof(Control).GetMethod("OnLostFocus", BindingFlags.Instance | BindingFlags.NonPublic);

                // Changing the value and moving on through Edit calls back exactly once.
                Palette.Edit(page, "Kv", 9.5);
                Assert.Equal(1, iCalls);

                page.SelectedGridItem = Palette.Item(page, "Zeta");
                // Losing focus without a change does not call back.
                loseFocus.Invoke(page, new object[] { EventArgs.Empty });
                Assert.Equal(1, iCalls);
                // A value set without moving on is reported at the next focus loss, taking the
                // count from 1 to 2.
                Palette.Item(page, "Zeta").PropertyDescriptor.SetValue(page.SelectedObject, 1.25);
                loseFocus.Invoke(page, new object[] { EventArgs.Empty });
                Assert.Equal(2, iCalls);

                // On the Catalog item, each focus loss calls back even with no change, so two
                // losses take the count from 2 to 4.
                page.SelectedGridItem = Palette.Item(page, "Catalog");
                loseFocus.Invoke(page, new object[] { EventArgs.Empty });
                loseFocus.Invoke(page, new object[] { EventArgs.Empty });
                Assert.Equal(4, iCalls);
            }
        }

        [Fact]
        public void ClearPropertiesEmptiesEveryGrid()
        {
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                palette.SetProperties(Palette.Maps("m_mapPropertiesVENT_SI", Palette.Map(s_pairsVENT)), false);
                palette.ClearProperties();

                Assert.DoesNotContain(Palette.Grids(palette), grid => grid.SelectedObject is gbsLib.gbsProperties);
                Assert.Empty(Palette.Read(palette, "m_mapPropertiesVENT_SI"));
            }
        }

        [Fact]
        public void ShowHideAndStateCheckClearOnceWhenThePaletteWasHidden()
        {
            SPITPropertyMaps maps = Palette.Maps("m_mapPropertiesVENT_SI", Palette.Map(s_pairsVENT));
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                // Shown first, so the state check after SetProperties keeps the page filled.
                palette.Show();
                Assert.True(palette.IsVisible());
                palette.SetProperties(maps, false);
                palette.CheckPaletteSetState();
                Assert.NotEmpty(Palette.Read(palette, "m_mapPropertiesVENT_SI"));

                palette.Hide();
                Assert.False(palette.IsVisible());
                // Once hidden, the state check empties the maps.
                palette.CheckPaletteSetState();
                Assert.Empty(Palette.Read(palette, "m_mapPropertiesVENT_SI"));

                palette.SetProperties(maps, false);
                // Filled again while still hidden, the maps survive this check, so a hide leads to
                // only one clear.
                palette.CheckPaletteSetState();
                Assert.NotEmpty(Palette.Read(palette, "m_mapPropertiesVENT_SI"));
            }
        }

        [Fact]
        public void SetColorRecoloursTheTabAndItsChildren()
        {
            Color back = Color.DarkBlue, fore = Color.Yellow, border = Color.Red;
            using (CPelraVioPaletteSet palette = new CPelraVioPaletteSet())
            {
                // The colours are passed by reference. The tab must take the back colour and every
                // grid the fore colour; the border colour is not checked.
                palette.SetColor(ref back, ref fore, ref border);

                Assert.Equal(back, Palette.Tab(palette).BackColor);
                Assert.All(Palette.Grids(palette), grid => Assert.Equal(fore, grid.ForeColor));
            }
        }

        /// <summary>
        /// Two form types of the same name in different namespaces are driven the same way. Each is
        /// built with "given" as its one constructor argument.
        /// </summary>
        [Theory]
        [InlineData(typeof(TALRERELNetNameForm), true, "typed")]
        [InlineData(typeof(TALRERELNetNameForm), false, "given")]
        [InlineData(typeof(pelraVio.TALRERELNetNameForm), true, "typed")]
        public void NetNameDialogTakesTheTypedNameOnlyOnOk(Type _formType, bool _fOk, string _strExpected)
        {
            using (Form dialog = (Form)Activator.CreateInstance(_formType, "given"))
            {
                // Shown modelessly, so the test can enter text and click a button; ShowDialog
                // would block.
                dialog.Show();
                // Single requires the form to have exactly one text box.
                dialog.Controls.OfType<TextBox>().Single().Text = "typed";
                ((Button)(_fOk ? dialog.AcceptButton : dialog.CancelButton)).PerformClick();

                // OK keeps the typed name, and Cancel keeps the name given to the constructor;
                // NetName is read by reflection so one test body fits both form types.
                Assert.Equal(_fOk ? DialogResult.OK : DialogResult.Cancel, dialog.DialogResult);
                Assert.Equal(_strExpected, _formType.GetProperty("NetName").GetValue(dialog));
            }
        }
    }
}
