/*
 * Valve bindings. The parameterless constructor leaves every property at its default with OK
 * false, so such a binding becomes a page only once OK is set. The record constructor copies a
 * gbsDataVENT_HI field by field and sets OK.
 */
using System.ComponentModel;

namespace gbsLib
{
    /// <summary>
    /// Bindings of a valve, shown on the SI page (built from the attribute map) and on the HI page
    /// (built from the valve record).
    /// </summary>
    class gbsPropertiesVENT : gbsProperties
    {
        public gbsPropertiesVENT()
        {
        }

        /// <summary>
        /// Type is not set here, so it stays NONE (0) unless the caller sets it. The record's
        /// _KATREI_FEST flag goes to the base class DN.
        /// </summary>
        public gbsPropertiesVENT(gbsDataVENT_HI _data)
        {
            Catalog = _data._KATALOG;
            Code = _data._KATREI_KEY;
            Series = _data._KATREI_REIHE;
            DN = _data._KATREI_FEST;
            PressIn = _data._DP_VOR;
            PressOut = _data._DP_NACH;
            DevicePressLoss = _data._DP_VENT;
            PressLossFrom = _data._DP_ART;
            AbsPressLoss = _data._DP_ABS;
            Kv = _data._KV;
            Kvs = _data._KVS;
            GeoAlt = _data._H_GEO;
            Zeta = _data._ZETA;
            // The record's _THETA lands in Theta_misch.
            Theta_misch = _data._THETA;
            PosNum = _data._POSITION;
            RoomDesc = _data._BEZEICHNUNG;
            Comment = _data._BEMERKUNG;
            OK = true;
        }

        [DisplayName("Katalog")]
        public string Catalog { get; set; }

        /// <summary>
        /// Hidden from the grid by Browsable(false), like Series below; both are still filled by
        /// the record constructor.
        /// </summary>
        [Browsable(false)]
        public string Code { get; set; }

        [Browsable(false)]
        public bool Series { get; set; }

        public double PressIn { get; set; }

        public double PressOut { get; set; }

        public double DevicePressLoss { get; set; }

        public DruckverlustAus_Vent PressLossFrom { get; set; }

        public double AbsPressLoss { get; set; }

        public double Kv { get; set; }

        public double Kvs { get; set; }

        public double GeoAlt { get; set; }

        public double Zeta { get; set; }

        public double Theta_misch { get; set; }

        public string PosNum { get; set; }

        public string RoomDesc { get; set; }

        public string Comment { get; set; }
    }
}
