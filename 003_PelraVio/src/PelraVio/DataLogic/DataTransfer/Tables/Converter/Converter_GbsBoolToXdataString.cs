/*
 * Converts an Xdata attribute to a bool through AsBool. In the other direction, any GBS value that
 * can be turned into an integer becomes the string "0" or "1". A shared Instance is used.
 */
using System;
using System.Diagnostics;
using gbsLib;

namespace PelraVio.DataLogic.DataTransfer.Tables.Converter
{
	class Converter_GbsBoolToXdataString : Converter_Base
	{
		public static readonly Converter_GbsBoolToXdataString	Instance = new Converter_GbsBoolToXdataString();
		//
		public override bool Has_DefaultVarying
		{
			get	{	return	false;		}
		}

		public override object DefaultVarying
		{
			// This converter has no default varying value.
			get { return null; }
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
				return _av.AsBool;
			}
			return null;
		}
		//....................................................... 
		//
		public override Xdata.AttributeValue GbsToXdata(object _dynValue)
		{
			if (_dynValue != null)
			{
				int nFlag = 0;
				try
				{
					// Convert.ToInt32 accepts bool, numeric types and numeric strings; true gives
					// 1.
					nFlag = System.Convert.ToInt32(_dynValue);
				}
				catch (Exception ex)
				{
					// A value that cannot be converted, such as "abc", is logged and written as
					// "0".
					nFlag = 0;
					Debug.Print("GbsToXdata {0} -> {1}", _dynValue.ToString(), ex.Message);
				}
				// Any non-zero number, such as 2 or -1, is written as "1".
				return (nFlag == 0) ? new	Xdata.AttributeValue("0") : new Xdata.AttributeValue("1");
			}
			return null;
		}
	}
}
