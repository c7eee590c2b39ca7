/*
 * Radiator-connection bindings for the HI page. The constructor copies a gbsDataVERB_VENT into
 * them and splits the paired values into two gbsPropertiesVERB_VENT_Mode items: Heizen takes the
 * plain fields and Kuehlen takes the _KUEHL fields. ExpandableObjectConverter makes the grid show
 * each item as an expandable entry. The remaining fields map one to one, with the _VL and _RL
 * catalogue data going to separate hidden Code, Series and DN properties for each side. OK is set
 * last so the binding becomes a page.
 */
using System.ComponentModel;

namespace gbsLib
{
    /// <summary>
    /// Output, temperatures and mass flow of a radiator connection for one mode (heating or
    /// cooling); the grid shows it as an expandable item.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    class gbsPropertiesVERB_VENT_Mode
    {
        /// <summary>
        /// The same five values serve either mode. Which mode an instance holds is decided only by
        /// whether it sits in Heizen or Kuehlen.
        /// </summary>
        public double Leist { get; set; }

        public double Gleich_faktor { get; set; }

        public double Theta_vl { get; set; }

        public double Theta_rl { get; set; }

        public double Mass { get; set; }
    }

    /// <summary>
    /// Bindings of a radiator connection on the HI page.
    /// </summary>
    class gbsPropertiesVERB_VENT : gbsProperties
    {
        /// <summary>
        /// Type is not set here, so it stays NONE (0) unless the caller sets it. SetProperties then
        /// finds a page only if one was added for that type.
        /// </summary>
        public gbsPropertiesVERB_VENT(gbsDataVERB_VENT _data)
        {
            // Both mode items are created new here, so Heizen and Kuehlen are not null when the
            // constructor returns, even when all the _KUEHL fields are 0.
            Heizen = new gbsPropertiesVERB_VENT_Mode();
            Heizen.Leist = _data._LEIST;
            Heizen.Gleich_faktor = _data._GLEICH_FAKTOR;
            Heizen.Theta_vl = _data._THETA_VL;
            Heizen.Theta_rl = _data._THETA_RL;
            Heizen.Mass = _data._MASS;
            Kuehlen = new gbsPropertiesVERB_VENT_Mode();
            Kuehlen.Leist = _data._LEIST_KUEHL;
            Kuehlen.Gleich_faktor = _data._GLEICH_FAKTOR_KUEHL;
            Kuehlen.Theta_vl = _data._THETA_VL_KUEHL;
            Kuehlen.Theta_rl = _data._THETA_RL_KUEHL;
            Kuehlen.Mass = _data._MASS_KUEHL;
            // Dp_art is copied as a double, while the valve's PressLossFrom is an enum. Dp_abs and
            // Dp have separate _kuehl counterparts, but Kvs and Zeta hold one value for both
            // modes.
            Dp_art = _data._DP_ART;
            Dp_abs = _data._DP_ABS;
            Dp_abs_kuehl = _data._DP_ABS_KUEHL;
            Kvs = _data._KVS;
            Zeta = _data._ZETA;
            Dp = _data._DP;
            Dp_kuehl = _data._DP_KUEHL;
            Hk_anteil_hk_vl = _data._ANTEIL_HK_VL;
            Hk_anteil_hk_rl = _data._ANTEIL_HK_RL;
            Hk_dp_min_vl = _data._HK_DP_MIN_VL;
            Hk_xp_vorgabe_vl = _data._HK_XP_VORGABE_VL;
            Hk_xp_ist_vl = _data._HK_XP_IST_VL;
            Hk_q_vl = _data._HK_Q_VL;
            Hk_kv_vl = _data._HK_KV_VL;
            Hk_dp_vl = _data._HK_DP_VL;
            Hk_dp_rl = _data._HK_DP_RL;
            Hk_kv_rl = _data._HK_KV_RL;
            Hk_dn_bez_rl = _data._HK_DN_BEZ_RL;
            Hk_dn_bez_vl = _data._HK_DN_BEZ_VL;
            Hk_katalog_vl = _data._HK_KATALOG_VL;
            Hk_katalog_rl = _data._HK_KATALOG_RL;
            Hk_bez_vl = _data._HK_BEZ_VL;
            Hk_bez_rl = _data._HK_BEZ_RL;
            PosNum = _data._POSITION;
            RoomNum = _data._SC_Raum_ID;
            RoomDesc = _data._BEZEICHNUNG;
            Comment = _data._BEMERKUNG;
            // The per-side keys go to hidden properties. The base class DN stays false, because
            // the fixed-size flags land in DNVL and DNRL instead.
            CodeVL = _data._HK_KATREI_KEY_VL;
            CodeRL = _data._HK_KATREI_KEY_RL;
            Hk_einstell_vl = _data._HK_EINSTELL_VL;
            Hk_einstell_rl = _data._HK_EINSTELL_RL;
            SeriesVL = _data._HK_KATREI_REIHE_VL;
            SeriesRL = _data._HK_KATREI_REIHE_RL;
            DNVL = _data._HK_KATREI_FEST_VL;
            DNRL = _data._HK_KATREI_FEST_RL;
            // These come from _VORHANDEN_VL and _VORHANDEN_RL as enumYesNo, so besides No and Yes
            // they can hold Yes_autoCalc (100) or Varying (999).
            VLYesNo = _data._VORHANDEN_VL;
            RLYesNo = _data._VORHANDEN_RL;
            Catalog = _data._KATALOG;
            OK = true;
        }

        [DisplayName("Katalog")]
        public string Catalog { get; set; }

        public gbsPropertiesVERB_VENT_Mode Heizen { get; set; }

        public gbsPropertiesVERB_VENT_Mode Kuehlen { get; set; }

        public double Dp_art { get; set; }

        public double Dp_abs { get; set; }

        public double Dp_abs_kuehl { get; set; }

        public double Kvs { get; set; }

        public double Zeta { get; set; }

        public double Dp { get; set; }

        public double Dp_kuehl { get; set; }

        public enumYesNo VLYesNo { get; set; }

        public enumYesNo RLYesNo { get; set; }

        public double Hk_anteil_hk_vl { get; set; }

        public double Hk_anteil_hk_rl { get; set; }

        public double Hk_dp_min_vl { get; set; }

        public double Hk_xp_vorgabe_vl { get; set; }

        public double Hk_xp_ist_vl { get; set; }

        public double Hk_q_vl { get; set; }

        public double Hk_kv_vl { get; set; }

        public double Hk_dp_vl { get; set; }

        public double Hk_dp_rl { get; set; }

        public double Hk_kv_rl { get; set; }

        public string Hk_katalog_vl { get; set; }

        public string Hk_katalog_rl { get; set; }

        public string Hk_bez_vl { get; set; }

        public string Hk_bez_rl { get; set; }

        public string Hk_dn_bez_vl { get; set; }

        public string Hk_dn_bez_rl { get; set; }

        public double Hk_einstell_vl { get; set; }

        public double Hk_einstell_rl { get; set; }

        /// <summary>
        /// The per-side keys, series flags and fixed flags are hidden by Browsable(false) but are
        /// still filled by the constructor.
        /// </summary>
        [Browsable(false)]
        public string CodeVL { get; set; }

        [Browsable(false)]
        public string CodeRL { get; set; }

        [Browsable(false)]
        public bool SeriesVL { get; set; }

        [Browsable(false)]
        public bool SeriesRL { get; set; }

        [Browsable(false)]
        public bool DNVL { get; set; }

        [Browsable(false)]
        public bool DNRL { get; set; }

        public string PosNum { get; set; }

        public string RoomNum { get; set; }

        public string RoomDesc { get; set; }

        public string Comment { get; set; }
    }
}
