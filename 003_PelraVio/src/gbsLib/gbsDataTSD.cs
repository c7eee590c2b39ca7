namespace gbsLib
{
    /// <summary>
    /// Plain holder for one pipe read from the drawing; fields are named as the transfer table's
    /// record keys.
    /// </summary>
    class gbsDataTSD
    {
        public string _KATREI_ROHR_KEY;
        public bool _KATREI_ROHR_REIHE;
        public bool _KATREI_ROHR_FEST;
        public double _L_GEZEICHNET;
        public double _DN_ROHR;
        public string _DN_ROHRBEZ;
        public Leitungsart _LEITUNGSART;
        public enumYesNo _DAEMM_VORH;
        public string _KATREI_DAEMM_KEY;
        public bool _KATREI_DAEMM_REIHE;
        public bool _KATREI_DAEMM_FEST;
        public double _THETA_U;
        public Einbausituation _VERLEGEART;
        public Anforderung _ANFORDERUNG;
        public Richtlinie _RICHTLINIE;
    }
}
