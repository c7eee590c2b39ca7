/*
 * Holds a plain record of text fields and two doubles; the constructor zeroes the doubles and
 * leaves every string null.
 */
namespace gbsLib
{
    internal class gbsDataSONST_MISCH_EX
    {
        public string _POSITION;
        public string _SC_Raum_ID;
        public string _BEZEICHNUNG;
        public string _BEMERKUNG;
        public string path;
        public double _THETA_MISCH;
        public double _MASS;

        public gbsDataSONST_MISCH_EX()
        {
            _THETA_MISCH = 0.0;
            _MASS = 0.0;
        }
    }
}
