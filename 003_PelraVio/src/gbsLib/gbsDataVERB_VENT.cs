/*
 * Carries the values of one radiator connection from the transfer table to gbsPropertiesVERB_VENT,
 * whose constructor copies each field into a binding. The class has no logic, so each field only
 * has to match the record key it is named after.
 */
namespace gbsLib
{
    /// <summary>
    /// Plain holder for one radiator connection read from the drawing; fields are named as the
    /// transfer table's record keys.
    /// </summary>
    class gbsDataVERB_VENT
    {
        /// <summary>
        /// This field and the four after it become the Heizen item of the bindings. The five _KUEHL
        /// fields below become the Kuehlen item.
        /// </summary>
        public double _LEIST;
        public double _GLEICH_FAKTOR;
        public double _THETA_VL;
        public double _THETA_RL;
        public double _MASS;
        public double _LEIST_KUEHL;
        public double _GLEICH_FAKTOR_KUEHL;
        public double _THETA_VL_KUEHL;
        public double _THETA_RL_KUEHL;
        public double _MASS_KUEHL;
        public double _DP_ART;
        public double _DP_ABS;
        public double _DP_ABS_KUEHL;
        public double _KVS;
        public double _ZETA;
        public double _DP;
        public double _DP_KUEHL;
        public double _ANTEIL_HK_VL;
        public double _ANTEIL_HK_RL;
        public double _HK_DP_MIN_VL;
        public double _HK_XP_VORGABE_VL;
        public double _HK_XP_IST_VL;
        public double _HK_Q_VL;
        public double _HK_KV_VL;
        public double _HK_DP_VL;
        public double _HK_DP_RL;
        public double _HK_KV_RL;
        public string _HK_DN_BEZ_RL;
        public string _HK_DN_BEZ_VL;
        public string _HK_KATALOG_VL;
        public string _HK_KATALOG_RL;
        public string _HK_BEZ_VL;
        public string _HK_BEZ_RL;
        public string _POSITION;
        public string _SC_Raum_ID;
        public string _BEZEICHNUNG;
        public string _BEMERKUNG;
        /// <summary>
        /// The _VL and _RL keys, series flags and fixed flags feed the hidden CodeVL/CodeRL,
        /// SeriesVL/SeriesRL and DNVL/DNRL bindings, not the base class DN.
        /// </summary>
        public string _HK_KATREI_KEY_VL;
        public string _HK_KATREI_KEY_RL;
        public double _HK_EINSTELL_VL;
        public double _HK_EINSTELL_RL;
        public bool _HK_KATREI_REIHE_VL;
        public bool _HK_KATREI_REIHE_RL;
        public bool _HK_KATREI_FEST_VL;
        public bool _HK_KATREI_FEST_RL;
        public enumYesNo _VORHANDEN_VL;
        public enumYesNo _VORHANDEN_RL;
        public string _KATALOG;
    }
}
