using System.ComponentModel;

namespace gbsLib
{
    /// <summary>
    /// Bindings of a pipe, shown on the SI page (built from the attribute map) and on the HI page
    /// (built from the pipe record).
    /// </summary>
    class gbsPropertiesTSD : gbsProperties
    {
        public gbsPropertiesTSD()
        {
        }

        public gbsPropertiesTSD(gbsDataTSD _data, gbsPropertyType _kType)
        {
            Code = _data._KATREI_ROHR_KEY;
            Series = _data._KATREI_ROHR_REIHE;
            DN = _data._KATREI_ROHR_FEST;
            DisplayLength = _data._L_GEZEICHNET;
            DisplayWidth = _data._DN_ROHR;
            Width = _data._DN_ROHRBEZ;
            PipeType = _data._LEITUNGSART;
            InsYesNo = _data._DAEMM_VORH;
            InsCode = _data._KATREI_DAEMM_KEY;
            InsSeries = _data._KATREI_DAEMM_REIHE;
            InsDN = _data._KATREI_DAEMM_FEST;
            InsTemperature = _data._THETA_U;
            InsInstallation = _data._VERLEGEART;
            InsRequirement = _data._ANFORDERUNG;
            InsGuideline = _data._RICHTLINIE;
            Type = _kType;
            OK = true;
        }

        [Browsable(false)]
        public string Code { get; set; }

        [Browsable(false)]
        public bool Series { get; set; }

        public double DisplayLength { get; set; }

        public double DisplayWidth { get; set; }

        public string Width { get; set; }

        public Leitungsart PipeType { get; set; }

        public enumYesNo InsYesNo { get; set; }

        [Browsable(false)]
        public string InsCode { get; set; }

        [Browsable(false)]
        public bool InsSeries { get; set; }

        /// <summary>
        /// When true, the reader writes empty insulation values (and 0 for THETA_U), which clears
        /// the stored insulation, as insulation set to No does.
        /// </summary>
        [Browsable(false)]
        public bool InsFixed { get; set; }

        public double InsTemperature { get; set; }

        public Einbausituation InsInstallation { get; set; }

        public Anforderung InsRequirement { get; set; }

        public Richtlinie InsGuideline { get; set; }
    }
}
