/*
 * Maps the integers -1, 0, 1, 2, 3 and 999 to the gbsLib Leitungsart members einlei, ausschl,
 * wiedere, direktv, zubeh and unused, and back. Any other integer is cast directly in both
 * directions. GbsToXdata first normalizes its input through Try_Bugfix_SolarType, so it accepts a
 * plain Int32 as well as the enum.
 */
using System;
using System.Diagnostics;
using gbsLib;
using PelraVio.Xdata;

namespace PelraVio.DataLogic.DataTransfer.Tables.Converter
{
	class Converter_Leitungsart_HI_int32 : Converter_Base
	{
		public static readonly Converter_Leitungsart_HI_int32	Instance = new Converter_Leitungsart_HI_int32();
		//
		public override bool Has_DefaultVarying
		{
			get	{	return	true;		}
		}

		public override object	DefaultVarying
		{
			// The default varying value is unused, which GbsToXdata writes as "999".
			get { return gbsLib.Leitungsart.unused; }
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
		public override object XdataToGbs(AttributeValue _av)
		{
			if (_av != null)
			{
				int	nValue = _av.AsInt;	
				switch (nValue)
				{
					case -1:	return	Leitungsart.einlei;
					case 0:		return	Leitungsart.ausschl;
					case 1:		return	Leitungsart.wiedere;
					case 2:		return	Leitungsart.direktv;
					case 3:		return	Leitungsart.zubeh;
					case 999:	return	Leitungsart.unused;
					// The number is not checked against the named members, so 7 becomes
					// (Leitungsart)7.
					default:	return (Leitungsart) nValue;
				}
			}
			return	null;
		}
		//....................................................... 
		//
		public override AttributeValue GbsToXdata(object _dynValue)
		{
			Leitungsart	kArt;
			string	strValue;
			// Normalizes the value first; a null result from it makes this method return null.
			object dObj = Try_Bugfix_SolarType(_dynValue);	// added after fix
			if (dObj != null && dObj.GetType() == typeof(Leitungsart))
			{
				kArt	= (Leitungsart)dObj;
				switch (kArt)
				{
					case Leitungsart.einlei:	strValue = "-1";  break;
					case Leitungsart.ausschl:	strValue = "0";	 break;
					case Leitungsart.wiedere:	strValue = "1";	 break;
					case Leitungsart.direktv:	strValue = "2";	 break;
					case Leitungsart.zubeh:		strValue = "3";	 break;
					case Leitungsart.unused:	strValue = "999";  break; 
					default:			strValue = ((int) kArt).ToString();	break;
				} 
				return	new AttributeValue(strValue);
			}
			return null;
		}
		//..................................................................
		//
		private object Try_Bugfix_SolarType(object _dynValue)
		{
			// the value may arrive as Int32 instead of gbsLib.Leitungsart
			if (_dynValue != null)
			{
				// A value that is already the enum is returned unchanged.
				if (_dynValue.GetType() == typeof(Leitungsart))
				{
					return _dynValue;
				}
				try
				{
					// Example: a boxed int 2 becomes direktv and is written as "2"; the string "3"
					// becomes zubeh.
					return (Leitungsart)System.Convert.ToInt32(_dynValue);
				}
				catch (Exception ex)
				{
					// Values that cannot convert, such as a non-numeric string or a number outside
					// the Int32 range, are logged and fall through to null.
					Debug.Print("Try_Bugfix_SolarType: {0}", ex.Message);
				}

			}
			return null;
		}
	}
}
