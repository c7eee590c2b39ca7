using System;

namespace PelraVio.DataLogic.DataTransfer.Tables.Converter
{
	/// <summary>
	/// A number that needs no conversion but has a varying default: 999, the code that stands for
	/// the varying state elsewhere too.
	/// </summary>
	class Converter_DoubleDefaultVarying : Converter_Base
	{
		public static readonly Converter_DoubleDefaultVarying	Instance = new Converter_DoubleDefaultVarying();
		//
		public override bool Has_DefaultVarying
		{
			get	{	return	true;		}
		}

		public override object DefaultVarying
		{
			get { return 999.0; }
		}
	}
}
