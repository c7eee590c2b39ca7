/*
 * Fills a fresh TSD record from an element's xdata and wraps it in binding properties, in the same
 * load, trace, finish and wrap order as the other loaders; any failed step returns false.
 * get_LAYER_TYP separately reads the LAYER_TYP attribute as an integer, giving -1 when the
 * attribute is absent or unreadable.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using gbsLib;
using PelraVio.Xdata;

namespace PelraVio.DataLogic
{
    internal class TsdXdataLoader : XdataLoaderBase
    {
        public TsdXdataLoader(CPelraVioPaletteTab _pView)
            : base(_pView, new DataTransfer.Tables.TransferTable_TSD(gbsPropertyType.gbsBindings))
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool SetXdataProperties(XdataProperties _xdProps)
        {
            m_gbsData = new gbsDataTSD();
            if (DataTransfer.DataTransfer.LoadXdataIntoTsd(m_gbsData, _VaryingDict, _TransferTable, _xdProps) > 0)
            {
                DataTransfer.DataTransfer_Base.TraceLoadedRecord(m_gbsData);
                if (FinishGbsData(m_gbsData, _xdProps))
                {
                    try
                    {
                        // gbsPropertiesTSD also receives the bindings type in its constructor, and
                        // Type is set again below regardless.
                        GbsBindings = new gbsPropertiesTSD(m_gbsData, gbsPropertyType.gbsBindings);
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

        [return: MarshalAs(UnmanagedType.U1)]
        private bool get_LAYER_TYP(XdataProperties _xdProps, ref int _layer_type)
        {
            AttributeValueSet attributeValueSet = _xdProps.Find("LAYER_TYP");
            // The check passes for any set with at least one value, and only the first value is
            // read; for example, values 3 and 5 give 3.
            if (attributeValueSet != null && (attributeValueSet.Count == 1 || attributeValueSet.Count > 0))
            {
                try
                {
                    _layer_type = attributeValueSet[0].AsInt;
                    return true;
                }
                catch (Exception ex)
                {
                    // A value that fails integer conversion falls through to -1 and false, the
                    // same result as a missing attribute.
                    Debug.Print("get_LAYER_TYP2 {0}", ex.Message);
                }
            }

            _layer_type = -1;
            return false;
        }
    }
}
