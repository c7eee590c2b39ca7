using System;
using PelraVio.Xdata;

namespace PelraVio.DataLogic.DataTransfer.Tables.Converter
{
	/// <summary>
	/// Base of the value converters between Xdata attributes and gbs values.
	/// By default nothing has to be converted.
	/// </summary>
	class Converter_Base
	{
		/// <summary>
		/// One shared empty value for all converters.
		/// </summary>
		public static readonly AttributeValue	AttributeValue_Empty = new AttributeValue();
		//
		public virtual bool Has_DefaultVarying
		{
			// By default there is no varying value and nothing is converted in either direction.
			get	{	return	false;		}
		}

		public virtual object DefaultVarying
		{
			get { return null; }
		}

		public virtual bool MustConvert_XdataToGbs
		{
			get { return false; }
		}

		public virtual bool MustConvert_GbsToXdata
		{
			get	{ return false;	}
		}
		//....................................................... 
		//
		public virtual object XdataToGbs(AttributeValue _dynValue)
		{
			return _dynValue;
		}
		//....................................................... 
		//
		public virtual AttributeValue GbsToXdata(object _dynValue)
		{
			// Ignores its input and returns a new empty value. Converters that report
			// MustConvert_GbsToXdata override this.
			return new AttributeValue();
		}
	}
}
