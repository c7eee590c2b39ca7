using System;

using PelraVio.DataLogic.DataTransfer.Tables.Converter;

namespace PelraVio.DataLogic.DataTransfer.Details
{
	/// <summary>
	/// represents one lnk between Xdata and GBS table
	/// </summary>
	/// <remarks>
	/// It is most obvious that the Gbs property name can be found in
	/// many elements of the hierarchical gbs base model. 
	/// In attributes, in tables or in Auftragsdaten or other classification.
	/// some Auftragsdaten have nested data, wher item keys are doubled.
	/// We can reliably exploit that fact to separate the cases.
	/// </remarks>
	class TransferItem
	{
		private	string	xdataname;
		private string	gbsdataname;
		private string	gbspropname;
		private Converter_Base m_dtConverter;
		private object	variedstatus;		// if we have a varying status
		private Type	m_XdataType;	// we want to check current type was varying is stored

#region PROPERTIES
		public string XdataName
		{
			get { return xdataname; }
			set { xdataname = value; }
		}
		public string GbsDataName
		{
			get { return gbsdataname; }
			set { gbsdataname = value; }
		}
		public string GbsPropName
		{
			get { return gbspropname; }
			set { gbspropname = value; }
		}
		public Converter_Base DataConverter
		{
			get { return m_dtConverter; }
			set { m_dtConverter = value; }
		}
		public object VariedStatus
		{
			get { return variedstatus; }
			set { variedstatus = value; }
		}
#endregion
		#region CONSTRUCTORS
		/// <summary>
		/// Carries a varying status but no converter, so DataConverter stays null.
		/// </summary>
		public TransferItem(
			string	_strXdataName, 
			string	_strGbsDataName,
			string	_strGbsPropName,
			object	_dynVariedStatus)
			: this(_strXdataName, _strGbsDataName, _strGbsPropName)
		{
			VariedStatus = _dynVariedStatus;
		}

		/// <summary>
		/// Carries a converter but no varying status, so VariedStatus stays null.
		/// </summary>
		public TransferItem(
			string	_strXdataName,
			string	_strGbsDataName,
			string	_strGbsPropName,
			Converter_Base _dtConverter)
			: this(_strXdataName, _strGbsDataName, _strGbsPropName)
		{
			m_dtConverter = _dtConverter;
		}
		/// <summary>
		/// All three names are required. An empty string is rejected like null, with
		/// ArgumentNullException.
		/// </summary>
		public TransferItem(
			string	_strXdataName, 
			string	_strGbsDataName, 
			string	_strGbsPropName)
		{
			if (string.IsNullOrEmpty(_strXdataName))
				throw new ArgumentNullException("_strXdataName");
			if (string.IsNullOrEmpty(_strGbsDataName))
				throw new ArgumentNullException("_strGbsDataName");
			if (string.IsNullOrEmpty(_strGbsPropName))
				throw new ArgumentNullException("_strGbsPropName");
			GbsPropName = _strGbsPropName;
			GbsDataName = _strGbsDataName;
			XdataName	= _strXdataName;
		}
#endregion
		/// <summary>
		/// Joins the three names and the status with spaces. A null status prints as "null".
		/// </summary>
		private string DebugDisplay()
		{
			object[] arrParams = { xdataname, gbsdataname, gbspropname,
				((variedstatus != null) ?  variedstatus.ToString() : "null") };

			return string.Format("{0:s} {1:s} {2:s} {3:s}", arrParams);
		}
	}
}
