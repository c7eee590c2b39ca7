namespace gbsLib
{
    /// <summary>
    /// Plain holder for one valve read from the drawing; fields are named as the transfer table's
    /// record keys.
    /// </summary>
    class gbsDataVENT_HI
    {
        public string _KATALOG;
        public string _KATREI_KEY;
        public bool _KATREI_REIHE;
        public bool _KATREI_FEST;
        public double _DP_VOR;
        public double _DP_NACH;
        public double _DP_VENT;
        public DruckverlustAus_Vent _DP_ART;
        public double _DP_ABS;
        public double _KV;
        public double _KVS;
        public double _H_GEO;
        public double _ZETA;
        public double _THETA;
        public string _POSITION;
        public string _BEZEICHNUNG;
        public string _BEMERKUNG;
    }
}
