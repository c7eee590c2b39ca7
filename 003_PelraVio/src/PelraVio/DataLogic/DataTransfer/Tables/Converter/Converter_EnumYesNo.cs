/*
 * Converts between integer Xdata attribute values and the gbsLib enumYesNo enum. The values 0, 1,
 * 100 and 999 map to Nein, Yes, Yes_autoCalc and InvalidSelection, both ways. Any other integer is
 * cast straight to the enum and written back as its number.
 */
using System;
using gbsLib;

namespace PelraVio.DataLogic.DataTransfer.Tables.Converter
{
	class Converter_EnumYesNo : Converter_Base
	{
		public static readonly Converter_EnumYesNo	Instance = new Converter_EnumYesNo();
		//
		public override bool Has_DefaultVarying
		{
			get	{	return	true;		}
		}

		public override object DefaultVarying
		{
			// The default varying value is InvalidSelection, which GbsToXdata writes as "999".
			get { return enumYesNo.InvalidSelection; }
		}

		public override bool MustConvert_XdataToGbs
		{
			get { return true; }
		}

		public override bool MustConvert_GbsToXdata
		{
			get	{ return true;	}
		}
		//....................................................... 
		//
		public override object XdataToGbs(Xdata.AttributeValue _av)
		{
			if (_av != null)
			{
				int nValue = _av.AsInt;
				switch (nValue)
				{
					case 0:		return	enumYesNo.Nein;
					case 1:		return	enumYesNo.Yes;
					case 100:	return	enumYesNo.Yes_autoCalc;
					case 999:	return	enumYesNo.InvalidSelection;
					// The cast does not check that the number is a named member, so 5 becomes
					// (enumYesNo)5 and is later written back as "5".
					default:	return (enumYesNo) nValue;
				}
			}
			return null;
		}
		//....................................................... 
		//
		public override Xdata.AttributeValue GbsToXdata(object _dynValue)
		{
			// The exact type check means a boxed int is not accepted here and gives null.
			if ((_dynValue != null) && (_dynValue.GetType() == typeof(enumYesNo)))
			{
				string strValue;
				enumYesNo kFlag = (enumYesNo)_dynValue;
				switch (kFlag)
				{
					case enumYesNo.Nein:
						strValue = "0";
						break;
					case enumYesNo.Yes:
						strValue = "1";
						break;
					case enumYesNo.Yes_autoCalc:
						strValue = "100";
						break;
					case enumYesNo.InvalidSelection:
						strValue = "999";
						break;
					default:
						strValue = ((int)kFlag).ToString();
						break;
				}
				return new Xdata.AttributeValue(strValue);
			}
			return null;
		}
	}
}
