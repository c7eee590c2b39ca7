/*
 * Fills a transfer table for the page type given to the constructor with eleven fixed entries,
 * each added through the base class's AddTransferTableEntry as three names; only the last entry
 * also gets a converter.
 */
using PelraVio.DataLogic.DataTransfer.Tables.Converter;

using gbsLib;

namespace PelraVio.DataLogic.DataTransfer.Tables
{
    internal class TransferTable_PUM : TransferTable_Base
    {
        /// <summary>
        /// The page type goes to the base constructor before Init runs, so the base is set up
        /// before any entry is added.
        /// </summary>
        public TransferTable_PUM(gbsPropertyType _kPageType) : base(_kPageType)
        {
            Init();
        }

        private void Init()
        {
            AddTransferTableEntry(
                "KATALOG",
                "_KATALOG",
                "Catalog");
            AddTransferTableEntry(
                "NAME",
                "_NAME",
                "Name");
            AddTransferTableEntry(
                "POSITION",
                "_POSITION",
                "PosNum");
            AddTransferTableEntry(
                "SC_Raum_ID",
                "_SC_Raum_ID",
                "RoomNum");
            // In this entry the second name is not the first name with a leading underscore,
            // unlike the other ten.
            AddTransferTableEntry(
                "RAUM_BEZ",
                "_BEZEICHNUNG",
                "RoomDesc");
            AddTransferTableEntry(
                "BEMERKUNG",
                "_BEMERKUNG",
                "Comment");
            AddTransferTableEntry(
                "DPP_BER",
                "_DPP_BER",
                "Dpp_ber");
            AddTransferTableEntry(
                "DPP_EINGABE",
                "_DPP_EINGABE",
                "Dpp_eingabe");
            AddTransferTableEntry(
                "QDP",
                "_QDP",
                "Qdp");
            AddTransferTableEntry(
                "MASS",
                "_MASS",
                "Mass");
            // This is the only entry passed a converter, Converter_EnumYesNo.Instance; the other
            // ten use the three-argument call.
            AddTransferTableEntry(
                "DPP_WAHL",
                "_DPP_WAHL",
                "Dpp_wahl",
                Converter_EnumYesNo.Instance);
        }
    }
}
