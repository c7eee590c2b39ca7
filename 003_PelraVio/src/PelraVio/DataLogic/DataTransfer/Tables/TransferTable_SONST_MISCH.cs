using gbsLib;

namespace PelraVio.DataLogic.DataTransfer.Tables {
	/// <summary>
	/// Transfer table of a mixer; its record fixes the field names.
	/// </summary>
	internal class TransferTable_SONST_MISCH : TransferTable_Base {
		public TransferTable_SONST_MISCH(gbsPropertyType _kPageType)
			: base(_kPageType) {
			Init();
		}

		private void Init() {
			//From XData --> To XData
			AddTransferTableEntry("POSITION", "_POSITION", "PosNum");
			AddTransferTableEntry("SC_Raum_ID", "_SC_Raum_ID", "RoomNum");
			AddTransferTableEntry("RAUM_BEZ", "_BEZEICHNUNG", "RoomDesc");
			AddTransferTableEntry("BEMERKUNG", "_BEMERKUNG", "Comment");
			AddTransferTableEntry("THETA_MISCH", "_THETA_MISCH", "Theta_misch");
			AddTransferTableEntry("MASS", "_MASS", "Mass");
		}
	}
}
