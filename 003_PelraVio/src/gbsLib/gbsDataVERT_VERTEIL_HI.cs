namespace gbsLib
{
    /// <summary>
    /// Plain holder for one manifold read from the drawing; fields are named as the transfer table's
    /// record keys (the fixed-size flag keeps the table's _KATREI_ROHR_FEST).
    /// </summary>
    class gbsDataVERT_VERTEIL_HI
    {
        public string _KATREI_KEY;
        public bool _KATREI_ROHR_FEST;
        public string _POSITION;
        public string _SC_Raum_ID;
        public string _BEZEICHNUNG;
        public string _BEMERKUNG;
        public double _THETA_VL;
    }
}
