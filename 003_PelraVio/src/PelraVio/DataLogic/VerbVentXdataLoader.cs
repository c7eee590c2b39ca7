/*
 * Fills a fresh VERB_VENT record from an element's xdata and exposes it as binding properties for
 * the palette tab, stopping with false at the first step that fails.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using gbsLib;
using PelraVio.Xdata;

namespace PelraVio.DataLogic
{
    internal class VerbVentXdataLoader : XdataLoaderBase
    {
        public VerbVentXdataLoader(CPelraVioPaletteTab _pView)
            : base(_pView, new DataTransfer.Tables.TransferTable_VERB_VENT(gbsPropertyType.gbsBindings))
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool SetXdataProperties(XdataProperties _xdProps)
        {
            m_gbsData = new gbsDataVERB_VENT();
            // The loader's result must be above zero; otherwise nothing is traced or finished.
            if (DataTransfer.DataTransfer.LoadXdataIntoVerbVent(m_gbsData, _VaryingDict, _TransferTable, _xdProps) > 0)
            {
                DataTransfer.DataTransfer_Base.TraceLoadedRecord(m_gbsData);
                // FinishGbsData from the base class must succeed before the binding object is
                // built.
                if (FinishGbsData(m_gbsData, _xdProps))
                {
                    // Only the wrapping step catches exceptions; errors there are printed and give
                    // false.
                    try
                    {
                        GbsBindings = new gbsPropertiesVERB_VENT(m_gbsData);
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
