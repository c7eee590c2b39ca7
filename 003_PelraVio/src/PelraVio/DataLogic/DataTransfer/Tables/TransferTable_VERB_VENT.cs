/*
 * Builds the field mapping that moves one page type's values from XData to XData. Each
 * AddTransferTableEntry call registers a source name, an underscore-prefixed name and a target
 * name, sometimes with a converter. The constructor passes the page type to TransferTable_Base and
 * then runs Init, so every entry and group exists once construction returns. At the end, two
 * TransferGroup objects collect the VL and RL target names read from GroundXData.
 */
using gbsLib;
using PelraVio.DataLogic.DataTransfer.Details;
using PelraVio.DataLogic.DataTransfer.Tables.Converter;
using System.Collections.Generic;

namespace PelraVio.DataLogic.DataTransfer.Tables {
	internal class TransferTable_VERB_VENT : TransferTable_Base {
		/// <summary>
		/// Registration happens inside the constructor, so a new instance carries its full table
		/// without any further call.
		/// </summary>
		public TransferTable_VERB_VENT(gbsPropertyType _kPageType)
			: base(_kPageType) {
			Init();
		}

		private void Init() {
			//From XData --> To XData
			AddTransferTableEntry("LEIST", "_LEIST", "Heizen.Leist");
			AddTransferTableEntry("GLEICH_FAKTOR", "_GLEICH_FAKTOR", "Heizen.Gleich_faktor");
			AddTransferTableEntry("THETA_VL", "_THETA_VL", "Heizen.Theta_vl");
			AddTransferTableEntry("THETA_RL", "_THETA_RL", "Heizen.Theta_rl");
			AddTransferTableEntry("MASS", "_MASS", "Heizen.Mass");

			// The cooling rows repeat the five heating fields with a _KUEHL suffix on both source
			// names, and with Kuehlen. instead of Heizen. as the target prefix; keep both blocks
			// in step when a field is added.
			AddTransferTableEntry("LEIST_KUEHL", "_LEIST_KUEHL", "Kuehlen.Leist");
			AddTransferTableEntry("GLEICH_FAKTOR_KUEHL", "_GLEICH_FAKTOR_KUEHL", "Kuehlen.Gleich_faktor");
			AddTransferTableEntry("THETA_VL_KUEHL", "_THETA_VL_KUEHL", "Kuehlen.Theta_vl");
			AddTransferTableEntry("THETA_RL_KUEHL", "_THETA_RL_KUEHL", "Kuehlen.Theta_rl");
			AddTransferTableEntry("MASS_KUEHL", "_MASS_KUEHL", "Kuehlen.Mass");

			AddTransferTableEntry("DP_ART", "_DP_ART", "Dp_art");
			AddTransferTableEntry("DP_ABS", "_DP_ABS", "Dp_abs");
			AddTransferTableEntry("DP_ABS_KUEHL", "_DP_ABS_KUEHL", "Dp_abs_kuehl");
			AddTransferTableEntry("KVS", "_KVS", "Kvs");
			AddTransferTableEntry("ZETA", "_ZETA", "Zeta");
			AddTransferTableEntry("DP", "_DP", "Dp");
			AddTransferTableEntry("DP_KUEHL", "_DP_KUEHL", "Dp_kuehl");

			AddTransferTableEntry("ANTEIL_HK_VL", "_ANTEIL_HK_VL", "Hk_anteil_hk_vl");
			AddTransferTableEntry("ANTEIL_HK_RL", "_ANTEIL_HK_RL", "Hk_anteil_hk_rl");
			AddTransferTableEntry("HK_DP_MIN_VL", "_HK_DP_MIN_VL", "Hk_dp_min_vl");
			AddTransferTableEntry("HK_XP_VORGABE_VL", "_HK_XP_VORGABE_VL", "Hk_xp_vorgabe_vl");
			AddTransferTableEntry("HK_XP_IST_VL", "_HK_XP_IST_VL", "Hk_xp_ist_vl");
			AddTransferTableEntry("HK_Q_VL", "_HK_Q_VL", "Hk_q_vl");
			AddTransferTableEntry("HK_KV_VL", "_HK_KV_VL", "Hk_kv_vl");
			AddTransferTableEntry("HK_DP_VL", "_HK_DP_VL", "Hk_dp_vl");
			AddTransferTableEntry("HK_DP_RL", "_HK_DP_RL", "Hk_dp_rl");
			AddTransferTableEntry("HK_KV_RL", "_HK_KV_RL", "Hk_kv_rl");
			AddTransferTableEntry("HK_DN_BEZ_RL", "_HK_DN_BEZ_RL", "Hk_dn_bez_rl");
			AddTransferTableEntry("HK_DN_BEZ_VL", "_HK_DN_BEZ_VL", "Hk_dn_bez_vl");
			AddTransferTableEntry("HK_KATALOG_VL", "_HK_KATALOG_VL", "Hk_katalog_vl");
			AddTransferTableEntry("HK_KATALOG_RL", "_HK_KATALOG_RL", "Hk_katalog_rl");
			AddTransferTableEntry("HK_BEZ_VL", "_HK_BEZ_VL", "Hk_bez_vl");
			AddTransferTableEntry("HK_BEZ_RL", "_HK_BEZ_RL", "Hk_bez_rl");

			// These four rows map to target names unlike their source names (SC_Raum_ID to
			// RoomNum, for example), so searching by source name will not reveal the target.
			AddTransferTableEntry("POSITION", "_POSITION", "PosNum");
			AddTransferTableEntry("SC_Raum_ID", "_SC_Raum_ID", "RoomNum");
			AddTransferTableEntry("BEZEICHNUNG", "_BEZEICHNUNG", "RoomDesc");
			AddTransferTableEntry("BEMERKUNG", "_BEMERKUNG", "Comment");

			AddTransferTableEntry("HK_KATREI_KEY_VL", "_HK_KATREI_KEY_VL", "CodeVL");
			AddTransferTableEntry("HK_KATREI_KEY_RL", "_HK_KATREI_KEY_RL", "CodeRL");
			AddTransferTableEntry("HK_EINSTELL_VL", "_HK_EINSTELL_VL", "Hk_einstell_vl");
			AddTransferTableEntry("HK_EINSTELL_RL", "_HK_EINSTELL_RL", "Hk_einstell_rl");
			// The catalog series and fixed flags pass through Converter_GbsBoolToXdataString, and
			// the two VORHANDEN rows below pass through Converter_EnumYesNo; every other row is
			// registered without a converter argument.
			AddTransferTableEntry("HK_KATREI_REIHE_VL", "_HK_KATREI_REIHE_VL", "SeriesVL",
				Converter_GbsBoolToXdataString.Instance);
			AddTransferTableEntry("HK_KATREI_REIHE_RL", "_HK_KATREI_REIHE_RL", "SeriesRL",
				Converter_GbsBoolToXdataString.Instance);
			AddTransferTableEntry("HK_KATREI_FEST_VL", "_HK_KATREI_FEST_VL", "DNVL",
				Converter_GbsBoolToXdataString.Instance);
			AddTransferTableEntry("HK_KATREI_FEST_RL", "_HK_KATREI_FEST_RL", "DNRL",
				Converter_GbsBoolToXdataString.Instance);
			AddTransferTableEntry("VORHANDEN_VL", "_VORHANDEN_VL", "VLYesNo",
				 Converter_EnumYesNo.Instance);
			AddTransferTableEntry("VORHANDEN_RL", "_VORHANDEN_RL", "RLYesNo",
				 Converter_EnumYesNo.Instance);
			AddTransferTableEntry("KATALOG", "_KATALOG", "Catalog");

			//From GroundXData --> To XData
			var cVL = new List<string> { "Hk_katalog_vl", "Hk_bez_vl", "Hk_dn_bezgew_vl",
				"DNVL", "SeriesVL", "CodeVL" };
			// Target names are grouped under one key per side; DNVL, SeriesVL and CodeVL here are
			// the same names the key and converter rows above write to.
			var groupHeizkoerperkatalogVL = new TransferGroup("_varKeysVL", cVL);
			var cRL = new List<string> { "Hk_katalog_rl", "Hk_bez_rl", "Hk_dn_bezgew_rl",
				"DNRL", "SeriesRL", "CodeRL" };
			var groupHeizkoerperkatalogRL = new TransferGroup("_varKeysRL", cRL);
			// Assigning Groups replaces the whole list, so both groups must be complete before
			// this line.
			Groups = new List<TransferGroup> { groupHeizkoerperkatalogVL, groupHeizkoerperkatalogRL };
		}

	}

}
