/*
 * Maps PropertyGrid instances to strings. Reads never throw for an unknown grid and return an
 * empty string. Writes either add entries freely when dynamic fill is on, which is the default, or
 * may only overwrite existing ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.IO.IsolatedStorage;
using System.Runtime.Remoting;
using System.Collections;
using System.Windows.Forms;
using gbsLib = gbsLib.gbsLib;
using croslib = gbsLib.gbsLib.croslib;

namespace PelraVio.Helper
{
    class PropertyGridStringMap
    {
        /// <summary>
        /// A missing grid yields String.Empty, so callers cannot tell an absent entry from a stored
        /// empty string.
        /// </summary>
        public string this[PropertyGrid _key]
        {
            get
            {
                string _value = null;

                if (m_mapStringValues.TryGetValue(_key, out _value))
                {
                    return _value;
                }
                return String.Empty;
            }

            set
            {
                // With dynamic fill off, writing to an unknown grid throws
                // IndexOutOfRangeException naming the grid.
                if (!m_bDynFill && !m_mapStringValues.ContainsKey(_key))
                    throw new IndexOutOfRangeException(
                        String.Format("index not found ({0})", _key == null ? String.Empty : _key.ToString()));

                m_mapStringValues[_key] = value;
            }
        }

        private IDictionary<PropertyGrid, string> m_mapStringValues;
        /// <summary>
        /// Fixed at construction, it decides whether writes may add new grids.
        /// </summary>
        private readonly bool m_bDynFill;

        public PropertyGridStringMap(bool _bDynFill)
        {
            m_bDynFill = _bDynFill;
            m_mapStringValues = new Dictionary<PropertyGrid, string>();
        }

        public PropertyGridStringMap()
            : this(true)
        {
        }
    }
}
