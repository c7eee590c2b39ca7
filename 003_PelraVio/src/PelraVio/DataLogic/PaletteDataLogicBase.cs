/*
 * Serves as the base for palette data logic, leaving xdata transfer and binding triggers to
 * subclasses. It tracks a per-attribute "varying" flag in a VaryingDict. Transfer groups are
 * turned into a lookup from a key to sub-keys, so one call can set the flag for a whole group.
 * Assigning _Groups rebuilds that lookup, and OnDataChanged clears the flag for the edited
 * attribute.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Autodesk.AutoCAD;
using Acad = Autodesk.AutoCAD.ApplicationServices.Application;
using acAp = Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using PelraVio.DataLogic.DataTransfer.Details;
using PelraVio.DataLogic.Details;
using PelraVio.Xdata;
using gbsProperties = gbsLib.gbsProperties;
using acCom = gbsLib.gbsCoreComponents;
using cros = gbsLib.gbsLib.croslib;

namespace PelraVio.DataLogic
{
    internal abstract class PaletteDataLogicBase
    {
        public abstract bool SetXdataProperties(XdataProperties _xdProps);
        public abstract bool GetXdataProperties(ref XdataProperties _xdProps);

        public abstract bool OnTriggerBindings();

        /// <summary>
        /// Reads return null until a subclass assigns a value, and assigning null throws.
        /// </summary>
        public gbsLib.gbsProperties GbsBindings
        {
            get
            {
                return m_gbsBindings;
            }
            protected set
            {
                if (value == null)
                    throw new ArgumentNullException("");
                m_gbsBindings = value;
            }
        }

        protected VaryingDict _VaryingDict => m_dictVarying;

        /// <summary>
        /// Assign groups through this property rather than the field, so the group lookup is
        /// rebuilt and stays in step.
        /// </summary>
        protected IList<TransferGroup> _Groups
        {
            get
            {
                return m_ttGroups;
            }

            set
            {
                m_ttGroups = value;
                m_ttDict = TransferGroup.MakeDict(value);
            }
        }

        #region Constructors

        protected PaletteDataLogicBase(CPelraVioPaletteTab _pView)
        {
            m_pView = _pView;
            m_gbsBindings = null;
            m_dictVarying = new VaryingDict();
            m_ttDict = null;
        }

        #endregion

        /// <summary>
        /// The user edited the attribute: it no longer varies (nor does the rest of its group), so
        /// its value is written back.
        /// </summary>
        public bool OnDataChanged(string _strAttrName)
        {
            return SetVarying(_strAttrName, false);
        }

        /// <summary>
        /// If the lookup maps the key to a non-null list, each sub-key gets the value and the key
        /// itself is not set. For example, with "A" mapped to "A1" and "A2", SetVarying("A", false)
        /// sets A1 and A2 to false. In every other case only the key is set. It returns false only
        /// for a null or empty key.
        /// </summary>
        protected bool SetVarying(string _strKey, bool _value)
        {
            if (!String.IsNullOrEmpty(_strKey))
            {
                IDictionary<string, IList<string>> ttDict = m_ttDict;

                if (ttDict != null)
                {
                    IList<string> l_cSubKeys = null;

                    if (ttDict.TryGetValue(_strKey, out l_cSubKeys))
                    {
                        if (l_cSubKeys != null)
                        {
                            foreach (string l_strs in l_cSubKeys)
                                m_dictVarying[l_strs] = _value;
                            return true;
                        }
                    }
                }
                // This fallback covers three cases: no lookup, a key absent from the lookup, or a
                // null sub-key list.
                m_dictVarying[_strKey] = _value;
                return true;
            }
            return false;
        }

#region privates
        private CPelraVioPaletteTab m_pView;
        private VaryingDict m_dictVarying;

        private gbsProperties m_gbsBindings;

        private IList<TransferGroup> m_ttGroups;
        /// <summary>
        /// It is null until _Groups is assigned, and in that state SetVarying sets only the given
        /// key.
        /// </summary>
        private IDictionary<string, IList<string>> m_ttDict;
        #endregion
    }
}
