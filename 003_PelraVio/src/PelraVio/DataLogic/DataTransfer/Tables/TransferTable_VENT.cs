/*
 * Fills the valve's transfer table in its constructor, in the same form as the pipe's: per entry
 * an attribute, a record field, a binding property and an optional converter, then one group of
 * binding properties.
 */
using gbsLib;
using PelraVio.DataLogic.DataTransfer.Details;
using PelraVio.DataLogic.DataTransfer.Tables.Converter;
using System.Collections.Generic;

namespace PelraVio.DataLogic.DataTransfer.Tables {
	/// <summary>
	/// Transfer table of a valve; the attribute names are those of the valve's SI page.
	/// </summary>
	internal class TransferTable_VENT : TransferTable_Base {
		public TransferTable_VENT(gbsPropertyType _kPageType)
			: base(_kPageType) {
			// Groups is set at the end of Init, so it exists before the base loader reads it.
			Init();
		}

		private void Init() {
			//From XData --> To XData
			AddTransferTableEntry("KATALOG", "_KATALOG", "Catalog");
			AddTransferTableEntry("KATREI_KEY", "_KATREI_KEY", "Code");
			AddTransferTableEntry("KATREI_REIHE", "_KATREI_REIHE", "Series",
				Converter_GbsBoolToXdataString.Instance);
			AddTransferTableEntry("KATREI_FEST", "_KATREI_FEST", "DN",
				Converter_GbsBoolToXdataString.Instance);
			AddTransferTableEntry("DP_VOR", "_DP_VOR", "PressIn");
			AddTransferTableEntry("DP_NACH", "_DP_NACH", "PressOut");
			AddTransferTableEntry("DP_VENT", "_DP_VENT", "DevicePressLoss");
			AddTransferTableEntry("DP_ART", "_DP_ART", "PressLossFrom");
			AddTransferTableEntry("DP_ABS", "_DP_ABS", "AbsPressLoss");
			AddTransferTableEntry("KV", "_KV", "Kv");
			AddTransferTableEntry("KVS", "_KVS", "Kvs");
			AddTransferTableEntry("H_GEO", "_H_GEO", "GeoAlt");
			AddTransferTableEntry("ZETA", "_ZETA", "Zeta");
			// THETA feeds the binding Theta_misch, the name the mixer table uses for its
			// THETA_MISCH.
			AddTransferTableEntry("THETA", "_THETA", "Theta_misch");
			AddTransferTableEntry("POSITION", "_POSITION", "PosNum");
			// The field here is not _RAUM_BEZ but _BEZEICHNUNG, as in the mixer table.
			AddTransferTableEntry("RAUM_BEZ", "_BEZEICHNUNG", "RoomDesc");
			AddTransferTableEntry("BEMERKUNG", "_BEMERKUNG", "Comment");

			//From GroundXData --> To XData
			var c = new List<string> { "Catalog", "DN", "Series", "Code" };
			// Against the pipe's group, Catalog takes the place of Width; the other three names
			// match.
			Groups = new List<TransferGroup> { new TransferGroup("_varKeys", c) };
		}
	}
}
