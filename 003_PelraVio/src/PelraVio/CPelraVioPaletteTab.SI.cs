/*
 * Turns the host's attribute map for one SI element kind into the typed property object the
 * palette binds to. Each Create*_SI builder reads every attribute through the *ValueOf helpers,
 * which pass a placeholder for the varying case. It then records, per display field in
 * m_dicVarying, whether the selection disagrees, stores the object in its m_props_*_SI field and
 * hands it to FinishPropertiesSI. Fields whose varying value is an enum's Varying member get no
 * flag of their own. Because several builders write the same flag keys, each shared key holds the
 * flag of whichever builder ran last.
 */
using System.Linq;
using gbsLib.gbsCoreComponents;
using PropertyMap = System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<NMarshalledTypes.CPelraVioAttributeValue>>;

namespace PelraVio
{
    /// <summary>
    /// Builds the SI bindings from the attribute maps; each builder is the inverse of its
    /// ReadProperties*_SI. A varying attribute shows its placeholder (0, empty, false or the type's
    /// Varying value) and is marked under the key its reader checks, so it is left out until edited.
    /// </summary>
    partial class CPelraVioPaletteTab
    {
        /// <summary>
        /// The pipe catalog row comes from the three KATREI_ROHR_ attributes, the drawn length and
        /// widths from L_GEZEICHNET, DN_ROHR and DN_ROHRBEZ, and the rest forms the insulation
        /// block. When they vary, texts become "", numbers 0 and flags false, while each enum field
        /// gets its own Varying member.
        /// </summary>
        private gbsLib.gbsProperties CreatePropertiesTSD_SI(PropertyMap _dicProperties, bool _fCreateDefaultKeys)
        {
            gbsLib.gbsPropertiesTSD props = new gbsLib.gbsPropertiesTSD();
            props.Code = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_ROHR_KEY);
            props.Series = BoolValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_ROHR_REIHE);
            props.DN = BoolValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_ROHR_FEST);
            props.DisplayLength = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_L_GEZEICHNET);
            props.DisplayWidth = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DN_ROHR);
            props.Width = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DN_ROHRBEZ);
            // The whole number from LEITUNGSART is cast straight to Leitungsart, so the host's
            // numbers must match the enum's values. The third argument is the value handed on for
            // the varying case.
            props.PipeType = (gbsLib.Leitungsart)IntValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_LEITUNGSART, (int)gbsLib.Leitungsart.Varying);
            // InsYesNo must be read before the override below; read after it, the plain DAEMM_VORH
            // value would replace the Varying set there.
            props.InsYesNo = (gbsLib.enumYesNo)IntValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_VORH, (int)gbsLib.enumYesNo.Varying);
            // Differing insulation keys make the insulation varying, so the reader writes none of them.
            if (AnyVarying(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_KEY, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_REIHE, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_FEST))
                props.InsYesNo = gbsLib.enumYesNo.Varying;
            // These are still read when InsYesNo was forced to Varying, so an insulation attribute
            // that agrees across the selection keeps its own value.
            props.InsCode = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_KEY);
            props.InsSeries = BoolValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_REIHE);
            props.InsDN = BoolValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_FEST);
            props.InsTemperature = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_THETA_U);
            props.InsInstallation = (gbsLib.Einbausituation)IntValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_VERLEGEART, (int)gbsLib.Einbausituation.Varying);
            props.InsRequirement = (gbsLib.Anforderung)IntValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_ANFORDERUNG, (int)gbsLib.Anforderung.Varying);
            props.InsGuideline = (gbsLib.Richtlinie)IntValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_RICHTLINIE, (int)gbsLib.Richtlinie.Varying);

            // One flag stands for all three catalog attributes: "_varKeys" is true when KEY, REIHE
            // or FEST differs, and false only when all three agree.
            MarkVarying(_dicProperties, "_varKeys", CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_ROHR_KEY, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_ROHR_REIHE, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_ROHR_FEST);
            // Enum fields and the insulation texts and flags get no call here; the Varying member
            // or the InsYesNo override carries their state instead.
            MarkVarying(_dicProperties, "DisplayLength", CPelraVioGlobals.PIT_SC_ATTRIBUTE_L_GEZEICHNET);
            MarkVarying(_dicProperties, "DisplayWidth", CPelraVioGlobals.PIT_SC_ATTRIBUTE_DN_ROHR);
            // The TSD builder sets "Width" from DN_ROHRBEZ, and the VERT_STROM builder sets the
            // same key from DN_BEZ.
            MarkVarying(_dicProperties, "Width", CPelraVioGlobals.PIT_SC_ATTRIBUTE_DN_ROHRBEZ);
            MarkVarying(_dicProperties, "InsTemperature", CPelraVioGlobals.PIT_SC_ATTRIBUTE_THETA_U);

            m_props_TSD_SI = props;
            return FinishPropertiesSI(props);
        }

        /// <summary>
        /// Builds the ENT binding. Its catalog flag covers KATALOG, KATREI_KEY and KATREI_FEST,
        /// with no series flag, and every other number and text gets a flag of its own.
        /// </summary>
        private gbsLib.gbsProperties CreatePropertiesENT_SI(PropertyMap _dicProperties, bool _fCreateDefaultKeys)
        {
            gbsLib.gbsPropertiesENT props = new gbsLib.gbsPropertiesENT();
            props.Catalog = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATALOG);
            props.Code = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_KEY);
            props.DN = BoolValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_FEST);
            props.MinPressCold = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DPMINFL_K);
            props.MinPressHot = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DPMINFL_W);
            props.UseTypeCode = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_NUTZUNG);
            // PermCons, UtilUnit and EinzelEnt hand on enumYesNo.Varying for the varying case and
            // so need no flag key.
            props.PermCons = (gbsLib.enumYesNo)IntValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAUER, (int)gbsLib.enumYesNo.Varying);
            props.UtilUnit = (gbsLib.enumYesNo)IntValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_BERUECK_NE_EING, (int)gbsLib.enumYesNo.Varying);
            props.FlowRateCold = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_RK);
            props.FlowRateHot = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_RW);
            props.GeoAlt = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_H_GEO);
            props.PosNum = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_POSITION);
            props.RoomDesc = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_RAUM_BEZ);
            props.Comment = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEMERKUNG);
            // KLASSE_SOLL and DURCHFLUSS_BER are plain ints with 999 passed for the varying case
            // and no flag key, so 999 is the only sign in the binding that these two differ.
            props.Komfortklasse_6003 = IntValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KLASSE_SOLL, 999);
            props.Ausstosszeit_6003 = IntValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DURCHFLUSS_BER, 999);
            props.EinzelEnt = (gbsLib.enumYesNo)IntValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_EINZEL_ENT, (int)gbsLib.enumYesNo.Varying);

            // KATREI_REIHE is left out of "_varKeys" here because the ENT builder does not read
            // it.
            MarkVarying(_dicProperties, "_varKeys", CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATALOG, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_KEY, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_FEST);
            MarkVarying(_dicProperties, "MinPressCold", CPelraVioGlobals.PIT_SC_ATTRIBUTE_DPMINFL_K);
            MarkVarying(_dicProperties, "MinPressHot", CPelraVioGlobals.PIT_SC_ATTRIBUTE_DPMINFL_W);
            // The flag key is "UseType" although the property is UseTypeCode; keys follow what the
            // reader checks, not the property names.
            MarkVarying(_dicProperties, "UseType", CPelraVioGlobals.PIT_SC_ATTRIBUTE_NUTZUNG);
            MarkVarying(_dicProperties, "FlowRateCold", CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_RK);
            MarkVarying(_dicProperties, "FlowRateHot", CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_RW);
            MarkVarying(_dicProperties, "GeoAlt", CPelraVioGlobals.PIT_SC_ATTRIBUTE_H_GEO);
            MarkVarying(_dicProperties, "PosNum", CPelraVioGlobals.PIT_SC_ATTRIBUTE_POSITION);
            MarkVarying(_dicProperties, "RoomDesc", CPelraVioGlobals.PIT_SC_ATTRIBUTE_RAUM_BEZ);
            MarkVarying(_dicProperties, "Comment", CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEMERKUNG);

            m_props_ENT_SI = props;
            return FinishPropertiesSI(props);
        }

        /// <summary>
        /// Builds the VENT binding. Its catalog flag also covers KATREI_REIHE, and every number and
        /// text field gets its own flag, while PressLossFrom hands on its Varying member instead.
        /// </summary>
        private gbsLib.gbsProperties CreatePropertiesVENT_SI(PropertyMap _dicProperties, bool _fCreateDefaultKeys)
        {
            gbsLib.gbsPropertiesVENT props = new gbsLib.gbsPropertiesVENT();
            props.Catalog = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATALOG);
            props.Code = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_KEY);
            props.Series = BoolValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_REIHE);
            props.DN = BoolValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_FEST);
            props.PressIn = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_VOR);
            props.PressOut = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_NACH);
            props.DevicePressLoss = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_VENT);
            props.PressLossFrom = (gbsLib.DruckverlustAus_Vent)IntValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_ART, (int)gbsLib.DruckverlustAus_Vent.Varying);
            props.AbsPressLoss = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_ABS);
            props.Kv = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KV);
            props.Kvs = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KVS);
            props.GeoAlt = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_H_GEO);
            props.Zeta = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_ZETA);
            props.Theta_misch = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_THETA);
            props.PosNum = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_POSITION);
            props.RoomDesc = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_RAUM_BEZ);
            props.Comment = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEMERKUNG);

            MarkVarying(_dicProperties, "_varKeys", CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATALOG, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_KEY, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_REIHE, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_FEST);
            MarkVarying(_dicProperties, "PressIn", CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_VOR);
            MarkVarying(_dicProperties, "PressOut", CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_NACH);
            MarkVarying(_dicProperties, "DevicePressLoss", CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_VENT);
            MarkVarying(_dicProperties, "AbsPressLoss", CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_ABS);
            MarkVarying(_dicProperties, "Kv", CPelraVioGlobals.PIT_SC_ATTRIBUTE_KV);
            MarkVarying(_dicProperties, "Kvs", CPelraVioGlobals.PIT_SC_ATTRIBUTE_KVS);
            MarkVarying(_dicProperties, "GeoAlt", CPelraVioGlobals.PIT_SC_ATTRIBUTE_H_GEO);
            MarkVarying(_dicProperties, "Zeta", CPelraVioGlobals.PIT_SC_ATTRIBUTE_ZETA);
            MarkVarying(_dicProperties, "Theta_misch", CPelraVioGlobals.PIT_SC_ATTRIBUTE_THETA);
            MarkVarying(_dicProperties, "PosNum", CPelraVioGlobals.PIT_SC_ATTRIBUTE_POSITION);
            MarkVarying(_dicProperties, "RoomDesc", CPelraVioGlobals.PIT_SC_ATTRIBUTE_RAUM_BEZ);
            MarkVarying(_dicProperties, "Comment", CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEMERKUNG);

            m_props_VENT_SI = props;
            return FinishPropertiesSI(props);
        }

        /// <summary>
        /// Only the general key of each mode-dependent value is read; the _AUS/_ZIR/_SPU keys are
        /// what the reader writes besides it.
        /// </summary>
        private gbsLib.gbsProperties CreatePropertiesVERT_STROM_SI(PropertyMap _dicProperties, bool _fCreateDefaultKeys)
        {
            gbsLib.gbsPropertiesVERT_STROM props = new gbsLib.gbsPropertiesVERT_STROM();
            props.Catalog = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATALOG);
            props.Code = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_KEY);
            props.Series = BoolValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_REIHE);
            props.DN = BoolValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_FEST);
            props.DisplayWidth = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DN_STROM);
            // Same order as in the TSD builder: DAEMM_VORH is read first, then any varying
            // insulation attribute forces Varying.
            props.InsYesNo = (gbsLib.enumYesNo)IntValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_VORH, (int)gbsLib.enumYesNo.Varying);
            // Differing insulation keys make the insulation varying, so the reader writes none of them.
            if (AnyVarying(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_KEY, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_FEST, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_KATALOG, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_NAME, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_WIDTH))
                props.InsYesNo = gbsLib.enumYesNo.Varying;
            // The insulation key, FEST flag, catalog, name and width are read even under a forced
            // Varying, so the ones that agree keep their values.
            props.InsCode = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_KEY);
            props.InsDN = BoolValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_DAEMM_FEST);
            props.InsCatalog = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_KATALOG);
            props.InsName = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_NAME);
            // InsWidth, Width and Name are CatalogEntry objects built from the text, so a varying
            // text gives an entry made from "".
            props.InsWidth = new CatalogEntry(StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DAEMM_WIDTH));
            // WidthDN, Betrieb and Stromzustand pass 0 for the varying case, not an enum member.
            // Their flag keys below are what tell a real 0 apart from differing values.
            props.WidthDN = IntValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DN, 0);
            props.Width = new CatalogEntry(StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DN_BEZ));
            props.Betrieb = (gbsLib.Betrieb)IntValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_BETRIEB_EIN, 0);
            props.Vpunkt_austritt = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_AUSTRITT);
            props.Ant_ring = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_ANT_RING);
            props.Dp_durchgang = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_DURCHGANG);
            props.Ring_anschluss = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_RING_ANSCHLUSS);
            props.Vpunkt_durchgang = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_DURCHGANG);
            props.Ant_durchgang = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_ANT_DURCHGANG);
            props.Vpunkt_ring = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_RING);
            props.Dp_ring = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_RING);
            props.Reynold_ring = DoubleValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_REYNOLD_RING);
            props.Stromzustand = IntValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_STROMZUSTAND, 0);
            props.PosNum = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_POSITION);
            props.RoomDesc = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_RAUM_BEZ);
            props.Comment = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEMERKUNG);
            props.Name = new CatalogEntry(StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEZ));

            // Here four catalog attributes share the "_varKeys" flag; the same key is written by
            // the other builders with three or four attributes.
            MarkVarying(_dicProperties, "_varKeys", CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATALOG, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_KEY, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_REIHE, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_FEST);
            // DisplayWidth comes from DN_STROM here but from DN_ROHR in the TSD builder; both
            // write the same "DisplayWidth" key.
            MarkVarying(_dicProperties, "DisplayWidth", CPelraVioGlobals.PIT_SC_ATTRIBUTE_DN_STROM);
            MarkVarying(_dicProperties, "WidthDN", CPelraVioGlobals.PIT_SC_ATTRIBUTE_DN);
            MarkVarying(_dicProperties, "Width", CPelraVioGlobals.PIT_SC_ATTRIBUTE_DN_BEZ);
            MarkVarying(_dicProperties, "Betrieb", CPelraVioGlobals.PIT_SC_ATTRIBUTE_BETRIEB_EIN);
            MarkVarying(_dicProperties, "Vpunkt_austritt", CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_AUSTRITT);
            MarkVarying(_dicProperties, "Ant_ring", CPelraVioGlobals.PIT_SC_ATTRIBUTE_ANT_RING);
            MarkVarying(_dicProperties, "Dp_durchgang", CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_DURCHGANG);
            MarkVarying(_dicProperties, "Ring_anschluss", CPelraVioGlobals.PIT_SC_ATTRIBUTE_RING_ANSCHLUSS);
            MarkVarying(_dicProperties, "Vpunkt_durchgang", CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_DURCHGANG);
            MarkVarying(_dicProperties, "Ant_durchgang", CPelraVioGlobals.PIT_SC_ATTRIBUTE_ANT_DURCHGANG);
            MarkVarying(_dicProperties, "Vpunkt_ring", CPelraVioGlobals.PIT_SC_ATTRIBUTE_VPUNKT_RING);
            MarkVarying(_dicProperties, "Dp_ring", CPelraVioGlobals.PIT_SC_ATTRIBUTE_DP_RING);
            MarkVarying(_dicProperties, "Reynold_ring", CPelraVioGlobals.PIT_SC_ATTRIBUTE_REYNOLD_RING);
            MarkVarying(_dicProperties, "Stromzustand", CPelraVioGlobals.PIT_SC_ATTRIBUTE_STROMZUSTAND);
            MarkVarying(_dicProperties, "PosNum", CPelraVioGlobals.PIT_SC_ATTRIBUTE_POSITION);
            MarkVarying(_dicProperties, "RoomDesc", CPelraVioGlobals.PIT_SC_ATTRIBUTE_RAUM_BEZ);
            MarkVarying(_dicProperties, "Comment", CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEMERKUNG);
            MarkVarying(_dicProperties, "Name", CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEZ);

            m_props_VERT_STROM_SI = props;
            return FinishPropertiesSI(props);
        }

        /// <summary>
        /// Builds the FORM binding from the catalog keys, the comment and the name only, so it
        /// writes just three flag keys: "_varKeys", "Comment" and "Name".
        /// </summary>
        private gbsLib.gbsProperties CreatePropertiesFORM_SI(PropertyMap _dicProperties, bool _fCreateDefaultKeys)
        {
            gbsLib.gbsPropertiesFORM props = new gbsLib.gbsPropertiesFORM();
            props.Catalog = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATALOG);
            props.Code = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_KEY);
            props.DN = BoolValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_FEST);
            props.Comment = StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEMERKUNG);
            props.Name = new CatalogEntry(StringValueOf(_dicProperties, CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEZ));

            MarkVarying(_dicProperties, "_varKeys", CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATALOG, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_KEY, CPelraVioGlobals.PIT_SC_ATTRIBUTE_KATREI_FEST);
            MarkVarying(_dicProperties, "Comment", CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEMERKUNG);
            MarkVarying(_dicProperties, "Name", CPelraVioGlobals.PIT_SC_ATTRIBUTE_BEZ);

            m_props_FORM_SI = props;
            return FinishPropertiesSI(props);
        }

        /// <summary>
        /// Every SI builder ends here. OK becomes true and Type becomes TW for all five kinds
        /// alike, so Type does not tell TSD, ENT, VENT, VERT_STROM and FORM apart; the object's
        /// concrete type does.
        /// </summary>
        private gbsLib.gbsProperties FinishPropertiesSI(gbsLib.gbsProperties _props)
        {
            _props.OK = true;
            _props.Type = gbsLib.gbsPropertyType.TW;
            return _props;
        }

        /// <summary>
        /// Marks the key varying when any of the attributes varies.
        /// </summary>
        private void MarkVarying(PropertyMap _dicProperties, string _strVaryingKey, params string[] _arrAttrNames)
        {
            // Each call sets the key anew, so a key used by several builders keeps only the latest
            // result. For example, VENT then FORM leaves FORM's "Comment" flag next to VENT's "Kv"
            // flag.
            m_dicVarying[_strVaryingKey] = AnyVarying(_dicProperties, _arrAttrNames);
        }

        private bool AnyVarying(PropertyMap _dicProperties, params string[] _arrAttrNames)
        {
            // Any stops at the first varying name; with no names it gives false.
            return _arrAttrNames.Any(strAttrName => IsAttributeVarying(_dicProperties, strAttrName));
        }

        private bool BoolValueOf(PropertyMap _dicProperties, string _strAttrName)
        {
            bool fValue;
            // Flags read here get no flag key of their own: catalog flags count toward "_varKeys",
            // and insulation flags toward the InsYesNo override.
            GetBoolValue(_dicProperties, _strAttrName, false, out fValue);
            return fValue;
        }

        private int IntValueOf(PropertyMap _dicProperties, string _strAttrName, int _iVaryingVal)
        {
            int iValue;
            // _iVaryingVal goes to GetIntValue unchanged; the builders pass an enum's Varying
            // member, 999 or 0.
            GetIntValue(_dicProperties, _strAttrName, _iVaryingVal, out iValue);
            return iValue;
        }

        private double DoubleValueOf(PropertyMap _dicProperties, string _strAttrName)
        {
            double dValue;
            // Every double passes 0 for the varying case, so a varying number and a real 0 look
            // alike in the binding; only the MarkVarying flag separates them.
            GetDoubleValue(_dicProperties, _strAttrName, 0d, out dValue);
            return dValue;
        }

        /// <summary>
        /// A missing or varying text reads as "".
        /// </summary>
        private string StringValueOf(PropertyMap _dicProperties, string _strAttrName)
        {
            string strValue;
            GetStringValue(_dicProperties, _strAttrName, "", out strValue);
            // ?? turns a null out value into "", so the text properties of the bindings never
            // receive null.
            return strValue ?? "";
        }
    }
}
