/*
 * Registers seven source-to-target field entries for one page type, two of them with converters,
 * and one TransferGroup under the key _varKeys, all during construction.
 */
using gbsLib;
using PelraVio.DataLogic.DataTransfer.Details;
using PelraVio.DataLogic.DataTransfer.Tables.Converter;
using System.Collections.Generic;

namespace PelraVio.DataLogic.DataTransfer.Tables {
	internal class TransferTable_VERT_VERTEIL : TransferTable_Base {
		public TransferTable_VERT_VERTEIL(gbsPropertyType _kPageType)
			: base(_kPageType) {
			Init();
		}

		private void Init() {
			//From XData --> To XData
			AddTransferTableEntry("KATREI_KEY", "_KATREI_KEY", "Code");
			// Here the underscore name is _KATREI_ROHR_FEST and not the source name with a prefix,
			// and RAUM_BEZ below maps to _BEZEICHNUNG, so the second argument cannot be derived
			// from the first.
			AddTransferTableEntry("KATREI_FEST", "_KATREI_ROHR_FEST", "DN", 
				Converter_GbsBoolToXdataString.Instance);
			AddTransferTableEntry("POSITION", "_POSITION", "PosNum");
			AddTransferTableEntry("SC_Raum_ID", "_SC_Raum_ID", "RoomNum");
			AddTransferTableEntry("RAUM_BEZ", "_BEZEICHNUNG", "RoomDesc");
			AddTransferTableEntry("BEMERKUNG", "_BEMERKUNG", "Comment");
			AddTransferTableEntry("THETA_VL", "_THETA_VL", "Theta_vl",
				Converter_DoubleDefaultVarying.Instance);

			//From GroundXData --> To XData
			var c = new List<string> { "Catalog", "Name", "Width", 
				"DN", "Series", "Code" };
			var group = new TransferGroup("_varKeys", c);
			group.MakeDict();
			Groups = new List<TransferGroup> { group};
		}

	}

}
