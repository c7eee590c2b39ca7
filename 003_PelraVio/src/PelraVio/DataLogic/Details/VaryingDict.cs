/*
 * Stores a string-to-bool map in which an absent key reads as false. Storing false and removing a
 * key therefore look the same to readers. Crunch drops the false entries to shrink the map without
 * changing any read result.
 */
using System;
using System.Collections.Generic;

namespace PelraVio.DataLogic.Details
{
    class VaryingDict
    {
        IDictionary<String, bool> m_mapVaryingData;

        public bool this[String _key]
        {
            get
            {
                bool outValue;
                if (m_mapVaryingData.TryGetValue(_key, out outValue))
                {
                    return outValue;
                }
                return false;
            }
            set
            {
                m_mapVaryingData[_key] = value;
            }
        }
        public void Crunch()
        {
            // Keys are collected first because removing entries while enumerating a Dictionary
            // throws InvalidOperationException.
            List<String> deleteKeys = new List<string>();
            foreach (var keyValue in m_mapVaryingData)
            {
                if (keyValue.Value == false)
                {
                    deleteKeys.Add(keyValue.Key);
                }
            }
            foreach (var key in deleteKeys)
            {
                m_mapVaryingData.Remove(key);
            }
        }

        public VaryingDict()
        {
            m_mapVaryingData = new Dictionary<string, bool>();
        }
    }
}
