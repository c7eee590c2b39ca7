/*
 * Builds pump properties from a gbsDataPUM_EX record by copying each field into the
 * gbsPropertiesPUM_HI base. Null or empty strings become string.Empty, and both the property type
 * and the vent type are set to PUMP.
 */
using System;

using gbsLib;

namespace gbsLib
{
    class gbsPropertiesPUM_HI_EX : gbsPropertiesPUM_HI
    {
        private double mass;

        public gbsPropertiesPUM_HI_EX(gbsDataPUM_EX data)
        {
            mass = 0;
            // OK stays false when data is null, so a caller can tell that no record was copied.
            OK = false;

            if (data != null)
            {
                base.Catalog = _safeAssign(data._KATALOG);
                base.Name = _safeAssign(data._NAME);
                base.PosNum = _safeAssign(data._POSITION);
                base.RoomNum = _safeAssign(data._SC_Raum_ID);
                base.RoomDesc = _safeAssign(data._BEZEICHNUNG);
                base.Comment = _safeAssign(data._BEMERKUNG);
                base.Dpp_ber = data._DPP_BER;
                base.Dpp_eingabe = data._DPP_EINGABE;
                base.Qdp = data._QDP;
                base.Dpp_wahl = data._DPP_WAHL;
                base.Mass = data._MASS;
                PathStamm = _safeAssign(data.path);

                Type = gbsPropertyType.PUMP;
                VentType = VentType.PUMP;
                // Set last, only after every field and both type markers have been assigned.
                OK = true;
            }
        }

        private string _safeAssign(string _text)
        {
            if (string.IsNullOrEmpty(_text))
                return string.Empty;
            else
                return _text;
        }
    }
}
