/*
 * Shared constants and helpers for the palette: the attribute names that key the host's property
 * maps, a helper that packs a list of page types into a bit mask, and a helper that checks a
 * folder holds every file in a list. Each name constant's text is its identifier without the
 * PIT_SC_ATTRIBUTE_ prefix. The SI builders look attributes up by these strings and record varying
 * flags by them.
 */
using System.Collections.Generic;
using System.IO;

namespace PelraVio
{
    /// <summary>
    /// Called when the user has changed a value in the palette.
    /// </summary>
    public delegate void PropertyValueChangedCallback();

    /// <summary>
    /// Holds only constants and static methods that keep no state between calls, so nothing has to
    /// be set up before use.
    /// </summary>
    static class CPelraVioGlobals
    {
        #region Attribute names
        /// <summary>
        /// These strings are used as dictionary keys into the maps the host fills, so each must
        /// match the key the host writes exactly.
        /// </summary>
        public const string PIT_SC_ATTRIBUTE_ANFORDERUNG = "ANFORDERUNG";
        /// <summary>
        /// ANT_DURCHGANG, ANT_RING, DP_DURCHGANG, DP_RING, REYNOLD_RING, STROMZUSTAND and
        /// VPUNKT_AUSTRITT, VPUNKT_DURCHGANG and VPUNKT_RING each also come with _AUS, _SPU and
        /// _ZIR variants; the VERT_STROM builder reads only the general key of each.
        /// </summary>
        public const string PIT_SC_ATTRIBUTE_ANT_DURCHGANG = "ANT_DURCHGANG";
        public const string PIT_SC_ATTRIBUTE_ANT_DURCHGANG_AUS = "ANT_DURCHGANG_AUS";
        public const string PIT_SC_ATTRIBUTE_ANT_DURCHGANG_SPU = "ANT_DURCHGANG_SPU";
        public const string PIT_SC_ATTRIBUTE_ANT_DURCHGANG_ZIR = "ANT_DURCHGANG_ZIR";
        public const string PIT_SC_ATTRIBUTE_ANT_RING = "ANT_RING";
        public const string PIT_SC_ATTRIBUTE_ANT_RING_AUS = "ANT_RING_AUS";
        public const string PIT_SC_ATTRIBUTE_ANT_RING_SPU = "ANT_RING_SPU";
        public const string PIT_SC_ATTRIBUTE_ANT_RING_ZIR = "ANT_RING_ZIR";
        public const string PIT_SC_ATTRIBUTE_BEMERKUNG = "BEMERKUNG";
        public const string PIT_SC_ATTRIBUTE_BERUECK_NE_EING = "BERUECK_NE_EING";
        public const string PIT_SC_ATTRIBUTE_BETRIEB_EIN = "BETRIEB_EIN";
        public const string PIT_SC_ATTRIBUTE_BEZ = "BEZ";
        /// <summary>
        /// DAEMM_VORH feeds InsYesNo in the TSD and VERT_STROM builders; in VERT_STROM, a varying
        /// DAEMM_KATALOG, DAEMM_NAME or DAEMM_WIDTH forces InsYesNo to Varying.
        /// </summary>
        public const string PIT_SC_ATTRIBUTE_DAEMM_DICKE = "DAEMM_DICKE";
        public const string PIT_SC_ATTRIBUTE_DAEMM_KATALOG = "DAEMM_KATALOG";
        public const string PIT_SC_ATTRIBUTE_DAEMM_NAME = "DAEMM_NAME";
        public const string PIT_SC_ATTRIBUTE_DAEMM_VORH = "DAEMM_VORH";
        public const string PIT_SC_ATTRIBUTE_DAEMM_WIDTH = "DAEMM_WIDTH";
        public const string PIT_SC_ATTRIBUTE_DAUER = "DAUER";
        public const string PIT_SC_ATTRIBUTE_DN = "DN";
        public const string PIT_SC_ATTRIBUTE_DN_BEZ = "DN_BEZ";
        public const string PIT_SC_ATTRIBUTE_DN_ROHR = "DN_ROHR";
        public const string PIT_SC_ATTRIBUTE_DN_ROHRBEZ = "DN_ROHRBEZ";
        public const string PIT_SC_ATTRIBUTE_DN_STROM = "DN_STROM";
        public const string PIT_SC_ATTRIBUTE_DPMINFL_K = "DPMINFL_K";
        public const string PIT_SC_ATTRIBUTE_DPMINFL_W = "DPMINFL_W";
        public const string PIT_SC_ATTRIBUTE_DP_ABS = "DP_ABS";
        public const string PIT_SC_ATTRIBUTE_DP_ART = "DP_ART";
        public const string PIT_SC_ATTRIBUTE_DP_DURCHGANG = "DP_DURCHGANG";
        public const string PIT_SC_ATTRIBUTE_DP_DURCHGANG_AUS = "DP_DURCHGANG_AUS";
        public const string PIT_SC_ATTRIBUTE_DP_DURCHGANG_SPU = "DP_DURCHGANG_SPU";
        public const string PIT_SC_ATTRIBUTE_DP_DURCHGANG_ZIR = "DP_DURCHGANG_ZIR";
        public const string PIT_SC_ATTRIBUTE_DP_NACH = "DP_NACH";
        public const string PIT_SC_ATTRIBUTE_DP_RING = "DP_RING";
        public const string PIT_SC_ATTRIBUTE_DP_RING_AUS = "DP_RING_AUS";
        public const string PIT_SC_ATTRIBUTE_DP_RING_SPU = "DP_RING_SPU";
        public const string PIT_SC_ATTRIBUTE_DP_RING_ZIR = "DP_RING_ZIR";
        public const string PIT_SC_ATTRIBUTE_DP_VENT = "DP_VENT";
        public const string PIT_SC_ATTRIBUTE_DP_VOR = "DP_VOR";
        public const string PIT_SC_ATTRIBUTE_DURCHFLUSS_BER = "DURCHFLUSS_BER";
        public const string PIT_SC_ATTRIBUTE_EINZEL_ENT = "EINZEL_ENT";
        public const string PIT_SC_ATTRIBUTE_H_GEO = "H_GEO";
        public const string PIT_SC_ATTRIBUTE_KATALOG = "KATALOG";
        /// <summary>
        /// The KATREI_ names form three triples, plain, _DAEMM_ and _ROHR_, each with _KEY, _REIHE
        /// and _FEST. The builders read _KEY as text into Code or InsCode, and _REIHE and _FEST as
        /// flags into Series and DN or InsSeries and InsDN.
        /// </summary>
        public const string PIT_SC_ATTRIBUTE_KATREI_DAEMM_FEST = "KATREI_DAEMM_FEST";
        public const string PIT_SC_ATTRIBUTE_KATREI_DAEMM_KEY = "KATREI_DAEMM_KEY";
        public const string PIT_SC_ATTRIBUTE_KATREI_DAEMM_REIHE = "KATREI_DAEMM_REIHE";
        public const string PIT_SC_ATTRIBUTE_KATREI_FEST = "KATREI_FEST";
        public const string PIT_SC_ATTRIBUTE_KATREI_KEY = "KATREI_KEY";
        public const string PIT_SC_ATTRIBUTE_KATREI_REIHE = "KATREI_REIHE";
        public const string PIT_SC_ATTRIBUTE_KATREI_ROHR_FEST = "KATREI_ROHR_FEST";
        public const string PIT_SC_ATTRIBUTE_KATREI_ROHR_KEY = "KATREI_ROHR_KEY";
        public const string PIT_SC_ATTRIBUTE_KATREI_ROHR_REIHE = "KATREI_ROHR_REIHE";
        public const string PIT_SC_ATTRIBUTE_KLASSE_SOLL = "KLASSE_SOLL";
        public const string PIT_SC_ATTRIBUTE_KV = "KV";
        public const string PIT_SC_ATTRIBUTE_KVS = "KVS";
        public const string PIT_SC_ATTRIBUTE_LEITUNGSART = "LEITUNGSART";
        public const string PIT_SC_ATTRIBUTE_L_GEZEICHNET = "L_GEZEICHNET";
        public const string PIT_SC_ATTRIBUTE_NUTZUNG = "NUTZUNG";
        public const string PIT_SC_ATTRIBUTE_POSITION = "POSITION";
        public const string PIT_SC_ATTRIBUTE_RAUM_BEZ = "RAUM_BEZ";
        public const string PIT_SC_ATTRIBUTE_REYNOLD_RING = "REYNOLD_RING";
        public const string PIT_SC_ATTRIBUTE_REYNOLD_RING_AUS = "REYNOLD_RING_AUS";
        public const string PIT_SC_ATTRIBUTE_REYNOLD_RING_SPU = "REYNOLD_RING_SPU";
        public const string PIT_SC_ATTRIBUTE_REYNOLD_RING_ZIR = "REYNOLD_RING_ZIR";
        public const string PIT_SC_ATTRIBUTE_RICHTLINIE = "RICHTLINIE";
        public const string PIT_SC_ATTRIBUTE_RING_ANSCHLUSS = "RING_ANSCHLUSS";
        public const string PIT_SC_ATTRIBUTE_STROMZUSTAND = "STROMZUSTAND";
        public const string PIT_SC_ATTRIBUTE_STROMZUSTAND_AUS = "STROMZUSTAND_AUS";
        public const string PIT_SC_ATTRIBUTE_STROMZUSTAND_SPU = "STROMZUSTAND_SPU";
        public const string PIT_SC_ATTRIBUTE_STROMZUSTAND_ZIR = "STROMZUSTAND_ZIR";
        /// <summary>
        /// THETA feeds the VENT field Theta_misch, and THETA_U the TSD field InsTemperature.
        /// </summary>
        public const string PIT_SC_ATTRIBUTE_THETA = "THETA";
        public const string PIT_SC_ATTRIBUTE_THETA_U = "THETA_U";
        public const string PIT_SC_ATTRIBUTE_VERLEGEART = "VERLEGEART";
        public const string PIT_SC_ATTRIBUTE_VPUNKT_AUSTRITT = "VPUNKT_AUSTRITT";
        public const string PIT_SC_ATTRIBUTE_VPUNKT_AUSTRITT_AUS = "VPUNKT_AUSTRITT_AUS";
        public const string PIT_SC_ATTRIBUTE_VPUNKT_AUSTRITT_SPU = "VPUNKT_AUSTRITT_SPU";
        public const string PIT_SC_ATTRIBUTE_VPUNKT_AUSTRITT_ZIR = "VPUNKT_AUSTRITT_ZIR";
        public const string PIT_SC_ATTRIBUTE_VPUNKT_DURCHGANG = "VPUNKT_DURCHGANG";
        public const string PIT_SC_ATTRIBUTE_VPUNKT_DURCHGANG_AUS = "VPUNKT_DURCHGANG_AUS";
        public const string PIT_SC_ATTRIBUTE_VPUNKT_DURCHGANG_SPU = "VPUNKT_DURCHGANG_SPU";
        public const string PIT_SC_ATTRIBUTE_VPUNKT_DURCHGANG_ZIR = "VPUNKT_DURCHGANG_ZIR";
        public const string PIT_SC_ATTRIBUTE_VPUNKT_RING = "VPUNKT_RING";
        public const string PIT_SC_ATTRIBUTE_VPUNKT_RING_AUS = "VPUNKT_RING_AUS";
        public const string PIT_SC_ATTRIBUTE_VPUNKT_RING_SPU = "VPUNKT_RING_SPU";
        public const string PIT_SC_ATTRIBUTE_VPUNKT_RING_ZIR = "VPUNKT_RING_ZIR";
        public const string PIT_SC_ATTRIBUTE_VPUNKT_RK = "VPUNKT_RK";
        public const string PIT_SC_ATTRIBUTE_VPUNKT_RW = "VPUNKT_RW";
        public const string PIT_SC_ATTRIBUTE_ZETA = "ZETA";
        #endregion

        /// <summary>
        /// One bit per page type; NONE adds none, so a list holding only NONE gives 0.
        /// </summary>
        public static int GetPageFlags(IList<gbsLib.gbsPropertyType> _lstPageIds)
        {
            // Bit n stands for the type whose value is n: types of value 1 and 3 give 2 | 8 = 10.
            // A repeated type sets its bit again without changing the mask, an empty list gives 0,
            // and a null list throws in the foreach.
            int iPageFlags = 0;
            foreach (gbsLib.gbsPropertyType kPageId in _lstPageIds)
            {
                // C# takes only the low five bits of an int shift count, so a type of value 32
                // would set the same bit as one of value 0.
                if (kPageId != gbsLib.gbsPropertyType.NONE)
                    iPageFlags |= 1 << (int)kPageId;
            }
            return iPageFlags;
        }

        /// <summary>
        /// True when every named file is in the folder. The folder is joined without a separator, so
        /// it ends with one, as the master-data paths do.
        /// </summary>
        public static bool FilesExist(string _strFolder, IList<string> _lstFileNames)
        {
            // Checks the files in list order and returns false at the first missing one; an empty
            // list gives true.
            foreach (string strFileName in _lstFileNames)
            {
                // File.Exists also gives false for a directory, an invalid path or a path the
                // caller may not read, so any of these counts as a missing file.
                if (!File.Exists(_strFolder + strFileName))
                    return false;
            }
            return true;
        }
    }
}
