/*
 * Fills a fresh PUM_EX record from an element's xdata and exposes it as binding properties for the
 * palette tab. SetXdataProperties runs load, trace, finish and wrap in that order, and any failed
 * step ends with false.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using gbsLib;
using PelraVio.Xdata;

namespace PelraVio.DataLogic
{
    internal class PumpHiExXdataLoader : XdataLoaderBase
    {
        public PumpHiExXdataLoader(CPelraVioPaletteTab _pView)
            : base(_pView, new DataTransfer.Tables.TransferTable_PUM(gbsPropertyType.gbsBindings))
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool SetXdataProperties(XdataProperties _xdProps)
        {
            m_gbsData = new gbsDataPUM_EX();
            // Only a result above zero goes on; zero or below returns false without tracing or
            // finishing.
            if (DataTransfer.DataTransfer.LoadXdataIntoPum(m_gbsData, _VaryingDict, _TransferTable, _xdProps) > 0)
            {
                DataTransfer.DataTransfer_Base.TraceLoadedRecord(m_gbsData);
                if (FinishGbsData(m_gbsData, _xdProps))
                {
                    try
                    {
                        // An exception while building the wrapper or assigning its paths is
                        // printed to debug output and returns false.
                        GbsBindings = new gbsPropertiesPUM_HI_EX(m_gbsData);
                        AssignBindingsPathes(GbsBindings);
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
