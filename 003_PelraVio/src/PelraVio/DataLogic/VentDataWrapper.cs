/*
 * Rebuilds the valve record from xdata on each call: load through the valve table, add the
 * master-data folder, then wrap the record in bindings that carry that folder.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using gbsLib;
using PelraVio.DataLogic.DataTransfer.Tables;
using PelraVio.Xdata;

namespace PelraVio.DataLogic
{
    /// <summary>
    /// Loads a valve record from the object's extended data and builds its property bindings.
    /// </summary>
    internal class VentDataWrapper : XdataLoaderBase
    {
        public VentDataWrapper(CPelraVioPaletteTab _pView)
            : base(_pView, new TransferTable_VENT(gbsPropertyType.gbsBindings))
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool SetXdataProperties(XdataProperties _xdProps)
        {
            m_gbsData = new gbsDataVENT_HI();
            // The load returns a count; zero or less ends in false, yet m_gbsData already holds
            // the new record.
            if (DataTransfer.DataTransfer.LoadXdataIntoVentHi(m_gbsData, _VaryingDict, _TransferTable, _xdProps) > 0)
            {
                if (FinishGbsData(m_gbsData, _xdProps))
                {
                    try
                    {
                        // Errors while building or pathing the bindings are printed and turned
                        // into false.
                        GbsBindings = new gbsPropertiesVENT(m_gbsData);
                        AssignBindingsPathes(GbsBindings);
                        // Type is set after AssignBindingsPathes, which may already have cleared
                        // OK when the master data is invalid.
                        GbsBindings.Type = gbsPropertyType.gbsBindings;
                        return true;
                    }
                    catch (Exception ex)
                    {
                        Debug.Print("SetXdataProperties: {0}", ex.Message);
                        return false;
                    }
                }
            }

            return false;
        }
    }
}
