/*
 * Fills the pipe's transfer table once, in its constructor: each entry links an xdata attribute, a
 * record field named like it with a leading underscore, and a binding property, and some entries
 * add a converter. A closing group then lists four of those binding properties.
 */
using gbsLib;
using PelraVio.DataLogic.DataTransfer.Details;
using PelraVio.DataLogic.DataTransfer.Tables.Converter;
using System.Collections.Generic;

namespace PelraVio.DataLogic.DataTransfer.Tables {
	/// <summary>
	/// Transfer table of a pipe; the attribute names are those of the pipe's SI page.
	/// </summary>
	internal class TransferTable_TSD : TransferTable_Base {
		public TransferTable_TSD(gbsPropertyType _kPageType)
			: base(_kPageType) {
			// Init must run here, because XdataLoaderBase reads Groups as soon as it is handed the
			// table.
			Init();
		}

		private void Init() {
			//From XData --> To XData
			AddTransferTableEntry("KATREI_ROHR_KEY", "_KATREI_ROHR_KEY", "Code");
			// The catalogue series and fixed-size entries of the pipe, and below those of the
			// insulation, share one bool converter.
			AddTransferTableEntry("KATREI_ROHR_REIHE", "_KATREI_ROHR_REIHE", "Series",
				Converter_GbsBoolToXdataString.Instance);
			AddTransferTableEntry("KATREI_ROHR_FEST", "_KATREI_ROHR_FEST", "DN",
				Converter_GbsBoolToXdataString.Instance);
			AddTransferTableEntry("L_GEZEICHNET", "_L_GEZEICHNET", "DisplayLength");
			AddTransferTableEntry("DN_ROHR", "_DN_ROHR", "DisplayWidth");
			AddTransferTableEntry("DN_ROHRBEZ", "_DN_ROHRBEZ", "Width");
			AddTransferTableEntry("LEITUNGSART", "_LEITUNGSART", "PipeType",
				Converter_Leitungsart_HI_int32.Instance);
			AddTransferTableEntry("DAEMM_VORH", "_DAEMM_VORH", "InsYesNo",
				Converter_EnumYesNo.Instance);
			AddTransferTableEntry("KATREI_DAEMM_KEY", "_KATREI_DAEMM_KEY", "InsCode");
			AddTransferTableEntry("KATREI_DAEMM_REIHE", "_KATREI_DAEMM_REIHE", "InsSeries",
				Converter_GbsBoolToXdataString.Instance);
			AddTransferTableEntry("KATREI_DAEMM_FEST", "_KATREI_DAEMM_FEST", "InsDN",
				Converter_GbsBoolToXdataString.Instance);
			AddTransferTableEntry("THETA_U", "_THETA_U", "InsTemperature");
			AddTransferTableEntry("VERLEGEART", "_VERLEGEART", "InsInstallation");
			AddTransferTableEntry("ANFORDERUNG", "_ANFORDERUNG", "InsRequirement");
			AddTransferTableEntry("RICHTLINIE", "_RICHTLINIE", "InsGuideline");

			//From GroundXData --> To XData
			var c = new List<string> { "Width", "DN", "Series", "Code" };
			// The group holds binding property names, not attributes: Width, DN, Series and Code
			// are third arguments of the entries above.
			Groups = new List<TransferGroup> { new TransferGroup("_varKeys", c) };
		}
	}
}
