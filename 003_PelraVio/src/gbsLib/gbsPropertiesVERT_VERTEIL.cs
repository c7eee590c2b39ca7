/*
 * Manifold bindings for the HI page, copied from a gbsDataVERT_VERTEIL_HI record with OK set so
 * they become a page.
 */
using System.ComponentModel;

namespace gbsLib
{
    /// <summary>
    /// Bindings of a manifold on the HI page.
    /// </summary>
    class gbsPropertiesVERT_VERTEIL : gbsProperties
    {
        public gbsPropertiesVERT_VERTEIL(gbsDataVERT_VERTEIL_HI _data)
        {
            Code = _data._KATREI_KEY;
            // The record's fixed flag keeps its _KATREI_ROHR_FEST key and lands in the base class
            // DN. Type is not set here.
            DN = _data._KATREI_ROHR_FEST;
            PosNum = _data._POSITION;
            RoomNum = _data._SC_Raum_ID;
            RoomDesc = _data._BEZEICHNUNG;
            Comment = _data._BEMERKUNG;
            Theta_vl = _data._THETA_VL;
            OK = true;
        }

        [Browsable(false)]
        public string Code { get; set; }

        public double Theta_vl { get; set; }

        public string PosNum { get; set; }

        public string RoomNum { get; set; }

        public string RoomDesc { get; set; }

        public string Comment { get; set; }
    }
}
