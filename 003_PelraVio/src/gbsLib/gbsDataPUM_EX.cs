/*
 * Holds one pump record's raw values in public fields, which gbsPropertiesPUM_HI_EX copies into
 * its base. The constructor sets the selection flag to Yes and every number to zero, and leaves
 * the strings null.
 */
namespace gbsLib
{
    class gbsDataPUM_EX
    {
        public enumYesNo _DPP_WAHL;
        public string _POSITION;
        public string _SC_Raum_ID;
        public string _BEZEICHNUNG;
        public string _BEMERKUNG;
        public string _KATALOG;
        public string _NAME;
        public string path;
        public double _DPP_BER;
        public double _DPP_EINGABE;
        public double _QDP;
        public double _MASS;

        public gbsDataPUM_EX()
        {
            _DPP_WAHL = enumYesNo.Yes;
            _DPP_BER = 0;
            _DPP_EINGABE = 0;
            _QDP = 0;
            _MASS = 0;
        }

    }
}
