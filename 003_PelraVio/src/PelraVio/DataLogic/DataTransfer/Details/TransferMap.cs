/*
 * Wraps a dictionary from a string key to a TransferItem. TransferTable_Base keeps one such map
 * keyed by GBS data name and a reverse one keyed by GBS property name.
 */
using System.Collections.Generic;
using System.Collections;

using PelraVio.DataLogic.DataTransfer.Tables.Converter;

namespace PelraVio.DataLogic.DataTransfer.Details
{
	class TransferMap 
	{

		private IDictionary<string, TransferItem> m_map;
		//............................................................. 
		// 
#region PROPERTIES
		public IDictionary<string, TransferItem> Data
		{
			get { return m_map; }
		}
		//....................................................... 
		//
		public int	Count
		{
			get
			{
				return m_map.Count;
			}
			// The setter does nothing; Count is always read from the dictionary.
			private set { }
		}
#endregion
		#region CONSTRUCTORS
		//....................................................... 
		//
		public TransferMap()
		{
			m_map = new Dictionary<string, TransferItem>();
		}
#endregion
		//....................................................... 
		// replaced "this" colection by local member, because of the 
		// limitations of the collection objects
		public void AddTransferTableEntry(
			string	_key,
			TransferItem _value)
		{
			// Dictionary.Add throws on a null or repeated key, so each key can be entered only
			// once.
			m_map.Add(_key, _value);
		}

	}
}
