/*
 * Builds the master data, logo and settings file paths, once per instance, from a per-user
 * registry value. The value is used as a prefix with no separator added. When the value is
 * missing, all accessors return empty strings, and IsValid is true only if both settings files
 * exist.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace PelraVio.DataLogic.Details
{
    class GbsPathes
    {
        string m_strMasterDataPath;
        string m_strMasterDataForReadPath;
        string m_strLogosPath;

        string m_strS90VorgPath;
        string m_strH60VorgPath;

        bool m_bIsValid;

        public string MasterDataPath()
        {
            return m_strMasterDataPath;
        }
        public string MasterDataForReadPath()
        {
            return m_strMasterDataForReadPath;
        }
        public string LogosPath()
        {
            return m_strLogosPath;
        }
        public string S90VorgPath()
        {
            return m_strS90VorgPath;
        }
        public string H60VorgPath()
        {
            return m_strH60VorgPath;
        }
        public bool IsValid()
        {
            return m_bIsValid;
        }

        public GbsPathes()
        {
            m_strMasterDataPath = String.Empty;
            m_strMasterDataForReadPath = String.Empty;
            m_strLogosPath = String.Empty;

            m_strS90VorgPath = String.Empty;
            m_strH60VorgPath = String.Empty;

            m_bIsValid = _PrivateInitPathes();
        }
        bool _PrivateInitPathes()
        {
            // GetValue returns null when the key or the value is absent, which leaves every path
            // empty and the instance invalid.
            string masterDataPath = (string)Registry.GetValue(@"HKEY_CURRENT_USER\Software\SOLAR COMPUTER\SOLAR32.ini\EinstellungenSC",
                                                              @"StammSchreiben", null);
            if (String.IsNullOrEmpty(masterDataPath) != true)
            {
                m_strMasterDataPath = String.Format(@"{0}Stamm\", masterDataPath);
                m_strMasterDataForReadPath = String.Format(@"{0}Stamm.Ro\", masterDataPath);
                m_strLogosPath = String.Format(@"{0}Objekte\SC\SCA\", m_strMasterDataForReadPath);

                // Example: with the prefix D:\Base\, this gives
                // D:\Base\Stamm.Ro\Objekte\SC\S90\ds90vorg.txt; the logos folder and both settings
                // files sit under the read-only tree, not the writable Stamm folder.
                m_strS90VorgPath = String.Format(@"{0}Objekte\SC\S90\ds90vorg.txt", m_strMasterDataForReadPath);
                m_strH60VorgPath = String.Format(@"{0}Objekte\SC\H60\dh60vorg.txt", m_strMasterDataForReadPath);

                // The paths stay set even when this check fails, so callers must check IsValid
                // before using them.
                if (File.Exists(m_strS90VorgPath) && File.Exists(m_strH60VorgPath))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
