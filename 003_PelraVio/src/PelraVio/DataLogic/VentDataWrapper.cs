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

        public override bool SetXdataProperties(XdataProperties _xdProps)
        {
            m_gbsData = new gbsDataVENT_HI();
            // A count of zero means nothing was loaded, so no bindings are built.
            if (DataTransfer.DataTransfer.LoadXdataIntoVentHi(m_gbsData, _VaryingDict, _TransferTable, _xdProps) > 0
                && FinishGbsData(m_gbsData, _xdProps))
            {
                GbsBindings = new gbsPropertiesVENT(m_gbsData);
                AssignBindingsPathes(GbsBindings);
                GbsBindings.Type = gbsPropertyType.gbsBindings;
                return true;
            }
            return false;
        }
    }
}
