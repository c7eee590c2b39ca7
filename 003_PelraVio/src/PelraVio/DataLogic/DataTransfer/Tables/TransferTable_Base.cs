using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using gbsLib;
using PelraVio.DataLogic.DataTransfer.Details;
using PelraVio.DataLogic.DataTransfer.Tables.Converter;

namespace PelraVio.DataLogic.DataTransfer.Tables
{
	class TransferTable_Base
	{
		private gbsPropertyType	m_kPageType; 
		private	TransferMap		m_map;
		private TransferMap		m_reverseMap;
		private IList<TransferGroup>	m_lstGroups; // of commond to handle complex items
		//....................................................... 
		//
#region PROPERTIES
		public gbsPropertyType PageType
		{
			get	{	return	m_kPageType;	}
		}
		//....................................................... 
		//
		public TransferMap Map
		{
			get { return m_map; }
		}
		//....................................................... 
		//
		public TransferMap ReverseMap
		{
			get { return m_reverseMap; }
		}
		//....................................................... 
		//
		public IList<TransferGroup> Groups
		{
			get { return m_lstGroups; }
			protected set { m_lstGroups = value; }
		}
#endregion
		//....................................................... 
		//
		public TransferTable_Base(gbsPropertyType _kPageType)
		{
			// Only the two contract page types are kept. Any other type becomes pageUnknown.
			switch (_kPageType)
			{
				case gbsPropertyType.pageKaufvertrag:
				case gbsPropertyType.pageWartungsVertrag:
					m_kPageType	= _kPageType;
					break;
				default:
					m_kPageType = gbsPropertyType.pageUnknown;
					break;
			}
			m_map = new TransferMap();
			m_reverseMap = new TransferMap();
			m_lstGroups = new List<TransferGroup>();
		}

		//............................................................. 
		// this is the method that users use to build the transfer model
		//
		public void AddTransferTableEntry(
			string	_strXdataName, 
			string	_strGbsDataName,
			string	_strGbsPropName,
			Converter_Base _dtConverter)
		{
			// An entry without a gbs data name is skipped silently. A missing Xdata or property
			// name still throws from TransferItem. The map is keyed by the gbs data name, so
			// adding the same name twice throws.
			if (!string.IsNullOrEmpty(_strGbsDataName))
			{
				TransferItem item =
					new TransferItem(_strXdataName, _strGbsDataName, _strGbsPropName, _dtConverter);
				m_map.AddTransferTableEntry(_strGbsDataName, item);
			}
		}
		//............................................................. 
		// this is the method that users use to build the transfer model
		//
		// a most simple and explicit situation
		public void AddTransferTableEntry(
			string	_strXdataName,
			string	_strGbsDataName,
			string	_strGbsPropName,
			object _dynVariedStatus)
		{
			// Same skipping and keying rules as the converter overload.
			if (!string.IsNullOrEmpty(_strGbsDataName))
			{
				TransferItem item =
					new TransferItem(_strXdataName, _strGbsDataName, _strGbsPropName, _dynVariedStatus);
				m_map.AddTransferTableEntry(_strGbsDataName, item);
			}
		}
		//............................................................. 
		// this is the method that users use to build the transfer model
		//
		// a most simple and explicit situation
		public void AddTransferTableEntry(
			string _strXdataName,
			string _strGbsDataName,
			string _strGbsPropName)
		{
			// Same skipping and keying rules as the converter overload.
			if (!string.IsNullOrEmpty(_strGbsDataName))
			{
				TransferItem item =
					new TransferItem(_strXdataName, _strGbsDataName, _strGbsPropName);
				m_map.AddTransferTableEntry(_strGbsDataName, item);
			}
		}
		//
		// returns an Xdatakey or null if not in Map 
		public string XdataKeyFromGbsDataKey(string _strDataKey)
		{
			if (!string.IsNullOrEmpty(_strDataKey))
			{
				TransferMap map = m_map;
				if (map != null)
				{

					// Linear scan with string.Compare, which is culture-aware and case-sensitive.
					// The first matching key wins.
					foreach (KeyValuePair<string, TransferItem> itItem in map.Data)
					{
						// It is enough to compare the keys of the map
						if (string.Compare(itItem.Key, _strDataKey) == 0)
						{
							return itItem.Value.XdataName;
						}
					}
				}
			}
			return null;
		}

		//............................................................. 
		// create reverse lookup table if necessary
		public int InitializeOutputMap()
		{
			try
			{
				// The reverse map may be built only once. A second call throws inside the try, is
				// logged, and returns 0, so 0 means either nothing was mapped or the map was
				// already built.
				if (m_reverseMap.Count > 0)
				{
					throw new NotSupportedException("ReverseMap is already initzialized");
				}
				foreach (KeyValuePair<string, TransferItem> itItem in m_map.Data)
				{
					TransferItem item = itItem.Value;
					if (item != null)
					{
						// The reverse map is keyed by GbsPropName. Two items sharing a property
						// name make Add throw, which leaves m_reverseMap partly filled and the
						// method returning 0.
						m_reverseMap.AddTransferTableEntry(item.GbsPropName, item);
					}
				}
				return m_reverseMap.Count;
			}
			catch (Exception ex)
			{
				Debug.Print("InitializeOutputMap: {0}", ex.Message);
			}
			return 0;
		}
		#region GROUPING
		/// <summary>
		/// Add one member to the map of commands
		/// Aggregate commands now have their own internal map,
		/// because normal table input is also matched against gbs database keys.
		/// This would prevent us from creating macro command names.
		/// </summary>
		/// <param name="_ttGroup"></param>
		public void AddTransferGroup(TransferGroup _ttGroup)
		{
			// Null or invalid groups are dropped without notice. Kept groups go into their own
			// list, apart from the gbs-keyed maps.
			if ((_ttGroup != null) && _ttGroup.IsValid)
			{
				m_lstGroups.Add(_ttGroup);
			}
		}

#endregion
		//
	}
}
