/*
 * Looks up default key data in a settings file chosen by page type and returns it as a small
 * result object. KATREI_KEY_Default builds its VORG settings object once, in the constructor, and
 * only when GbsPathes reports valid paths. The read methods query that object either with two ints
 * or with two attribute names that are first resolved to ints from XdataProperties. Every lookup
 * returns null, never a partly filled result, when settings are missing, input is unusable, the
 * key comes back empty or an exception is thrown; exceptions are only printed to debug output.
 */
using System;
using PelraVio.Xdata;
using PelraVio.Xdata.Details;
using gbsLib;
using PelraVio.DataLogic.Details;
using System.Diagnostics;
using System.IO;

namespace PelraVio.DataLogic.Default
{
    /// <summary>
    /// Holds one lookup result; a fresh instance has an empty key and both flags false.
    /// </summary>
    class KATREI_KEY_Data
    {
        string m_strKey;
        bool m_bSeries;
        bool m_bFixDN;

        public string Key { get => m_strKey; set => m_strKey = value; }
        public bool Series { get => m_bSeries; set => m_bSeries = value; }
        public bool FixDN { get => m_bFixDN; set => m_bFixDN = value; }

        public KATREI_KEY_Data()
        {
            m_strKey = String.Empty;
            m_bSeries = false;
            m_bFixDN = false;
        }
    }

    class KATREI_KEY_Default
    {
        /// <summary>
        /// Only kSecond changes the lookup, by passing true as the last GetKey argument; kNone and
        /// kFirst both pass false.
        /// </summary>
        public enum ReadMode { kNone = 0, kFirst, kSecond }

        /// <summary>
        /// Stays null when the paths are invalid or the page type has no settings file, so every
        /// read method then returns null and IsValid reports false.
        /// </summary>
        VORG m_dftSettings;
        // Commom
        gbsPropertyType m_kPageType;

        public bool IsValid { get => m_dftSettings != null; }

        /// <summary>
        /// A page type other than kS90 or kH60 leaves the instance permanently invalid.
        /// </summary>
        public KATREI_KEY_Default(gbsPropertyType _kPageType)
        {
            m_kPageType = _kPageType;
            m_dftSettings = null;
            _Init();
        }
        public KATREI_KEY_Data ReadNormalKey(int _key1, int _key2, ReadMode _kReadMode)
        {
            if (m_dftSettings != null)
            {
                try
                {
                    bool bIsSeries; bool bFixDN;
                    bool bMode = (_kReadMode == ReadMode.kSecond);
                    String orgKey = m_dftSettings.GetKey(_key1, _key2, out bIsSeries, out bFixDN, bMode);
                    if (!String.IsNullOrEmpty(orgKey))
                    {
                        KATREI_KEY_Data kData = new KATREI_KEY_Data();
                        kData.Key = orgKey;
                        kData.FixDN = bFixDN;
                        kData.Series = bIsSeries;
                        return kData;
                    }
                }
                catch (Exception ex)
                {
                    Debug.Print("KATREI_KEY_Default::ReadNormalKey: {0}", ex.Message);
                }
            }
            return null;
        }
        /// <summary>
        /// Both names must be non-empty, and each attribute must hold exactly one value that
        /// converts exactly to int, otherwise null is returned; the defaults are never used for the
        /// lookup. Example: if the attributes hold "12" and 3.0, GetKey(12, 3, ...) is called; if
        /// the second holds 3.5 the conversion fails and null is returned even though _dft2 is
        /// given.
        /// </summary>
        public KATREI_KEY_Data ReadNormalKey(XdataProperties _xdProps, String _key1, int _dft1,
                                             String _key2, int _dft2, ReadMode _kReadMode)
        {
            if ((String.IsNullOrEmpty(_key1) != true) && (String.IsNullOrEmpty(_key2) != true))
            {
                // The helper overwrites the counts, with 1 on success and 0 on fallback.
                int dn1 = _dft1; int dn2 = 1;
                bool isOk = AccessAttributeValueAsInt(_xdProps, _key1, _dft1, ref dn1, ref dn2);
                int dn3 = _dft2; int dn4 = 1;
                bool isOk2 = AccessAttributeValueAsInt(_xdProps, _key2, _dft2, ref dn3, ref dn4);
                if ((isOk == true) && (isOk2 == true) && (dn2 == 1) && (dn4 == 1))
                {
                    try
                    {
                        if (m_dftSettings != null)
                        {
                            bool bMode = (_kReadMode == ReadMode.kSecond);
                            bool bIsSeries; bool bFixDN;
                            String orgKey = m_dftSettings.GetKey(dn1, dn3, out bIsSeries, out bFixDN, bMode);
                            if (!String.IsNullOrEmpty(orgKey))
                            {
                                KATREI_KEY_Data kData = new KATREI_KEY_Data();
                                kData.Key = orgKey;
                                kData.FixDN = bFixDN;
                                kData.Series = bIsSeries;
                                return kData;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Debug.Print("KATREI_KEY_Default::ReadKey: {0}", ex.Message);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Uses GetInsKeyPipe with a single int and follows the same null rules as the other reads.
        /// </summary>
        public KATREI_KEY_Data ReadInsulationKey(int _key2)
        {
            if (m_dftSettings != null)
            {
                try
                {
                    bool bIsSeries; bool bFixDN;
                    String orgKey = m_dftSettings.GetInsKeyPipe(_key2, out bIsSeries, out bFixDN);
                    if (!String.IsNullOrEmpty(orgKey))
                    {
                        KATREI_KEY_Data kData = new KATREI_KEY_Data();
                        kData.Key = orgKey;
                        kData.FixDN = bFixDN;
                        kData.Series = bIsSeries;
                        return kData;
                    }
                }
                catch (Exception ex)
                {
                    Debug.Print("KATREI_KEY_Default::ReadInsulationKey: {0}", ex.Message);
                }
            }
            return null;
        }
        /// <summary>
        /// Both settings files must exist, because GbsPathes.IsValid checks both, even though only
        /// one is loaded for a given page type.
        /// </summary>
        bool _Init()
        {
            GbsPathes gbsPaths = new GbsPathes();
            if (gbsPaths.IsValid())
            {
                switch (m_kPageType)
                {
                    case gbsPropertyType.kS90:
                        m_dftSettings = new DS90VORG(new FileInfo(gbsPaths.S90VorgPath()));
                        break;
                    case gbsPropertyType.kH60:
                        m_dftSettings = new DH60VORG(new FileInfo(gbsPaths.H60VorgPath()));
                        break;
                    case gbsPropertyType.kNone:
                    default:
                        break;
                }
            }
            if (m_dftSettings != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Succeeds only when the named set has exactly one non-null value that DataTypeConverter
        /// accepts, and then sets _count to 1. A missing name, several values or a failed
        /// conversion writes _default and 0 into the ref arguments. The default has to be restored
        /// here because ConvertToInt zeroes _value before it can fail.
        /// </summary>
        static bool AccessAttributeValueAsInt(XdataProperties _xdProps, String _name, int _default,
                                              ref int _value, ref int _count)
        {
            AttributeValueSet avs = _xdProps.Find(_name);
            if ((avs != null) && (avs.Count == 1))
            {
                AttributeValue av = avs[0];
                if ((av != null) && DataTypeConverter.ConvertToInt(av, ref _value))
                {
                    _count = 1;
                    return true;
                }
            }
            _value = _default;
            _count = 0;
            return false;
        }
    }
}
