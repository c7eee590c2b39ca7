using System.Reflection;
using gbsLib;
using PelraVio.DataLogic.DataTransfer.Tables;
using PelraVio.DataLogic.Details;
using PelraVio.Xdata;

namespace PelraVio.DataLogic
{
    /// <summary>
    /// Base of the HI data wrappers: xdata is loaded into a gbs record through a transfer table, the
    /// record is shown through its bindings, and the bindings are written back through the record.
    /// </summary>
    internal abstract class XdataLoaderBase : PaletteDataLogicBase
    {
        /// <summary>
        /// The record; each wrapper keeps its own record type here.
        /// </summary>
        protected dynamic m_gbsData;

        /// <summary>
        /// The master-data paths, read once per wrapper for both the record and its bindings.
        /// </summary>
        private readonly GbsPathes m_gbsPathes = new GbsPathes();

        protected XdataLoaderBase(CPelraVioPaletteTab _pView, TransferTable_Base _ttBase)
            : base(_pView)
        {
            _TransferTable = _ttBase;
            _Groups = _ttBase.Groups;
        }

        protected TransferTable_Base _TransferTable { get; }

        /// <summary>
        /// Completes a loaded record with what the xdata does not hold: a record that keeps the
        /// master-data folder (a public "path" field) receives it here.
        /// </summary>
        protected bool FinishGbsData(object _gbsData, XdataProperties _xdProps)
        {
            if (_gbsData == null || _xdProps == null)
                return false;

            FieldInfo fiPath = _gbsData.GetType().GetField("path");
            if (fiPath != null)
                fiPath.SetValue(_gbsData, m_gbsPathes.MasterDataPath());
            return true;
        }

        /// <summary>
        /// Gives the bindings the master-data folder. Without valid master data the bindings cannot
        /// be used, so they are no longer OK; the tab then shows the error page when catalogue files
        /// are missing.
        /// </summary>
        protected void AssignBindingsPathes(gbsProperties _gbsBindings)
        {
            _gbsBindings.PathStamm = m_gbsPathes.MasterDataPath();
            if (!m_gbsPathes.IsValid())
                _gbsBindings.OK = false;
        }

        /// <summary>
        /// Takes the values shown in the bindings into the record.
        /// </summary>
        public override bool OnTriggerBindings()
        {
            if (GbsBindings == null)
                return false;

            object gbsData = m_gbsData;
            switch (gbsData)
            {
                case gbsDataTSD tsd:
                    DataTransfer.DataTransfer.ApplyBindingsToTsd(tsd, _TransferTable, GbsBindings);
                    return true;
                case gbsDataVENT_HI vent:
                    DataTransfer.DataTransfer.ApplyBindingsToVentHi(vent, _TransferTable, GbsBindings);
                    return true;
                case gbsDataVERB_VENT verbVent:
                    DataTransfer.DataTransfer.ApplyBindingsToVerbVent(verbVent, _TransferTable, GbsBindings);
                    return true;
                case gbsDataPUM_EX pum:
                    DataTransfer.DataTransfer.ApplyBindingsToPum(pum, _TransferTable, GbsBindings);
                    return true;
                case gbsDataVERT_VERTEIL_HI vertVerteil:
                    DataTransfer.DataTransfer.ApplyBindingsToVertVerteil(vertVerteil, _TransferTable, GbsBindings);
                    return true;
                case gbsDataSONST_MISCH_EX sonst:
                    DataTransfer.DataTransfer.ApplyBindingsToSonst(sonst, _TransferTable, GbsBindings);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Takes the bindings into the record and exports the record; attributes that vary across
        /// the selection and were not edited are left out.
        /// </summary>
        public override bool GetXdataProperties(ref XdataProperties _xdProps)
        {
            if (!OnTriggerBindings())
                return false;

            _xdProps = new XdataProperties();
            object gbsData = m_gbsData;
            switch (gbsData)
            {
                case gbsDataTSD tsd:
                    DataTransfer.DataTransfer.ExportTsdToXdata(_xdProps, _VaryingDict, _TransferTable, tsd);
                    break;
                case gbsDataVENT_HI vent:
                    DataTransfer.DataTransfer.ExportVentHiToXdata(_xdProps, _VaryingDict, _TransferTable, vent);
                    break;
                case gbsDataVERB_VENT verbVent:
                    DataTransfer.DataTransfer.ExportVerbVentToXdata(_xdProps, _VaryingDict, _TransferTable, verbVent);
                    break;
                case gbsDataPUM_EX pum:
                    DataTransfer.DataTransfer.ExportPumToXdata(_xdProps, _VaryingDict, _TransferTable, pum);
                    break;
                case gbsDataVERT_VERTEIL_HI vertVerteil:
                    DataTransfer.DataTransfer.ExportVertVerteilToXdata(_xdProps, _VaryingDict, _TransferTable, vertVerteil);
                    break;
                case gbsDataSONST_MISCH_EX sonst:
                    DataTransfer.DataTransfer.ExportSonstToXdata(_xdProps, _VaryingDict, _TransferTable, sonst);
                    break;
            }
            return true;
        }
    }
}
