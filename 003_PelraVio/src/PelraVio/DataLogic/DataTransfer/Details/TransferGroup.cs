/*
 * Holds a named group of item keys and turns groups into a lookup table in which the group name
 * and each member key all point to one shared list of those same names. The name and key
 * constructors reject a null or empty name or key collection. The parameterless constructor leaves
 * Name null, so IsValid stays false until Name is set and keys are added through Keys. The
 * instance MakeDict builds the table for one valid group. The static MakeDict merges the per-group
 * tables into one and returns null if a key turns up in two groups.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;

namespace PelraVio.DataLogic.DataTransfer.Details
{
	/// <summary>
	/// Transfer commands may consist of a list of GBS database items.
	/// The peated commands will affect all items in that list.
	/// </summary>
	class TransferGroup
	{
		private IList<string>	m_lstKeys;	// of gbs abstract keys
		private string			m_strName;	// of the macro command
		//....................................................... 
		//
#region PROPERTIES
		/// <summary>
		/// Name of this aggregate command.
		/// </summary>
		public string Name
		{
			get { return m_strName; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					// An empty string is refused as well as null, so a name set here always passes
					// the first IsValid check.
					throw new ArgumentNullException("Key should not be null or empty.");
				}
				m_strName = value;
			}
		}
		//....................................................... 
		//
		public IList<string> Keys
		{
			// Returns the stored list itself, so keys added or removed through it change IsValid
			// and the output of MakeDict.
			get { return m_lstKeys; }
		}
		//....................................................... 
		//
		public bool IsValid
		{
			get
			{
				if (string.IsNullOrEmpty(Name))
				{
					return false;
				}
				if (Keys == null)
				{
					return false;
				}
				if (Keys.Count == 0)
				{
					return false;
				}
				return true;
			}
		}
#endregion
		#region CONSTRUCTORS
		//....................................................... 
		//
		public TransferGroup(
			string		_strName,
			string[]	_arrItems)
		{
			if (string.IsNullOrEmpty(_strName))
			{
				throw new ArgumentNullException("TransferGroup: name should not be null or empty.");
			}
			if (_arrItems == null)
			{
				throw new ArgumentNullException("TransferGroup: itemlist should not be null.");
			}
			if (_arrItems.Length == 0)
			{
				throw new ArgumentException("TransferGroup: itemlist should not be empty.");
			}
			m_strName = _strName;
			m_lstKeys = new List<string>();
			// Elements are copied into a new list, so later changes to the array do not reach the
			// group; repeated or null entries are kept as given.
			for (int ii = 0; ii < _arrItems.Length; ii++)
			{
				this.m_lstKeys.Add(_arrItems[ii]);
			}
		}
		//....................................................... 
		//
		public TransferGroup(
			string			_strName,
			IList<string>	_lstItems)
		{
			if (string.IsNullOrEmpty(_strName))
			{
				throw new ArgumentNullException("TransferGroup: name should not be null or empty.");
			}
			if (_lstItems == null)
			{
				throw new ArgumentNullException("TransferGroup: itemlist should not be null.");
			}
			if (_lstItems.Count == 0)
			{
				throw new ArgumentException("TransferGroup: itemlist should not be empty.");
			}
			m_strName = _strName;
			// The caller's list is stored without copying, so later edits by the caller show up in
			// Keys.
			m_lstKeys = _lstItems;
		}

		//....................................................... 
		//
		public TransferGroup()
		{
			m_lstKeys = new List<string>();
		}
		/// <summary>
		/// Factory method to initialize the grouping lookup table
		/// </summary>
		/// <param name="_lstGroups"></param>
		/// <returns></returns>
		public static IDictionary<string, IList<string>>	MakeDict(IList<TransferGroup>	_lstGroups)
		{
			if (_lstGroups == null)
			{
				return null;
			}
			try
			{
				// Counts groups whose MakeDict returned null because they were not valid.
				int nFailed = 0;		// how mnay faild to convert
				IDictionary<string, IList<string>> dict = new Dictionary<string, IList<string>>();

				foreach (TransferGroup group in _lstGroups)
				{
					// Null entries in the list are skipped.
					if (group != null)
					{
						IDictionary<string, IList<string>> dict2 = group.MakeDict();	// one by one
						if (dict2 == null)
						{
							nFailed++;
						}
						else
						{
							foreach (KeyValuePair<string, IList<string>> pair in dict2)
							{
								if (dict.ContainsKey(pair.Key))
								{
									// The message is printed, then Add throws for the repeated
									// key; the catch below makes the whole method return null.
									Debug.Print("MakeDict: duplicated key found  {0}", pair.Key);
								}
								dict.Add(pair);
							}
						}
					}
				}

				return dict;
			}
			catch (Exception ex)
			{
				Debug.Print("MakeDict: {0}", ex.Message);
			}
			return null;
		}
		/// <summary>
		/// Factory method to initialize the grouping lookup table
		/// </summary>
		/// <returns></returns>
		public IDictionary<string, IList<string>>	MakeDict()
		{
			if (IsValid)
			{
				// Example: name "G" with keys a, b, a and G gives entries G, a and b, all mapped
				// to one list holding G, a and b.
				Dictionary<string, IList<string>> dictGroup = new Dictionary<string, IList<string>>();
				List<string> lstMembers = new List<string>();
				dictGroup.Add(this.Name, lstMembers);

				foreach (string key in this.m_lstKeys)
				{
					// Skips keys equal to the name or already added, because Dictionary.Add would
					// throw on them.
					if (!dictGroup.ContainsKey(key))
					{
						dictGroup.Add(key, lstMembers);
					}
				}

				// The list is filled only after all keys are in, so each entry's list holds the
				// name and every distinct key once; all entries share this one list object.
				foreach (string key in dictGroup.Keys)
				{
					lstMembers.Add(key);
				}
				return dictGroup;
			}
			return null;
		}
#endregion


	}
}
