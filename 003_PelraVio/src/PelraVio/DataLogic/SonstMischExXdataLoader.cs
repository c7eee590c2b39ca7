/*
 * Fills a fresh SONST_MISCH_EX record from an element's xdata through the transfer table made in
 * the constructor. It then wraps the record in binding properties and assigns their paths.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using gbsLib;
using PelraVio.Xdata;

namespace PelraVio.DataLogic
{
    internal class SonstMischExXdataLoader : XdataLoaderBase
    {
        public SonstMischExXdataLoader(CPelraVioPaletteTab _pView)
            : base(_pView, new DataTransfer.Tables.TransferTable_SONST_MISCH(gbsPropertyType.gbsBindings))
        {
        }

        /// <summary>
        /// U1 marshals the bool as a one-byte value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool SetXdataProperties(XdataProperties _xdProps)
        {
            // m_gbsData is replaced before loading, so after a false return it still holds this
            // new record.
            m_gbsData = new gbsDataSONST_MISCH_EX();
            if (DataTransfer.DataTransfer.LoadXdataIntoSonst(m_gbsData, _VaryingDict, _TransferTable, _xdProps) > 0)
            {
                DataTransfer.DataTransfer_Base.TraceLoadedRecord(m_gbsData);
                if (FinishGbsData(m_gbsData, _xdProps))
                {
                    try
                    {
                        GbsBindings = new gbsPropertiesSONST_MISCH_EX(m_gbsData);
                        AssignBindingsPathes(GbsBindings);
                        // Type is stamped as bindings, matching the type the transfer table was
                        // built with.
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
