using System;
using LinqToDB;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using PelraRel.Physics.Logging;		//PhysicsTrace

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	/// <summary>
	/// This class holds a simple set of integers with a given index.  The values are accessed as an array, using the index as
	/// the array index.  It is similar to the <see cref="StringCalFile"/> class and just uses integers as the values, rather
	/// than strings.
	/// </summary>
	public class IntegerCalFile : BaseCalFile
	{
		public delegate void ItemChangedEventHandler(Object sender, IntegerCalFileChangedEventArgs e);
		
		public event ItemChangedEventHandler ItemChanged;

		/// <summary>return value for an invalid integer value</summary>
		public const int InvalidInteger = -9999;
		/// <summary>name of the table create on the fly to handle current family storage</summary>
		private String m_InternalTableName = null;
		/// <summary>stored closed GetValue generic method that will be called news we know the table to use</summary>
		private MethodInfo m_GetValueGenericMethod = null;
		/// <summary>stored closed SetValue generic method that will be called news we know the table to use</summary>
		private MethodInfo m_SetValueGenericMethod = null;
		/// <summary>stored closed SetFileRange generic method that will be called news we know the table to use</summary>
		private MethodInfo m_SetRangeGenericMethod = null;
		/// <summary>stored closed GetIndices generic method that will be called news we know the table to use</summary>
		private MethodInfo m_GetIndicesGenericMethod = null;
		/// <summary>stored closed GetEntireTable generic method that will be called news we know the table to use</summary>
		private MethodInfo m_GetEntireTableGenericMethod = null;
		/// <summary>stored closed CopyFromDictionary generic method that will be called news we know the table to use</summary>
		private MethodInfo m_CopyDictionaryGenericMethod = null;
		/// <summary>contains any pending additions to the cal table</summary>
		private Dictionary<int, int> m_PendingAdds = null;
		/// <summary>contains any pending updates for the cal table.  these need to be updated individually since there is not
		/// an upsert option available in sqlite</summary>
		private Dictionary<int, int> m_PendingUpdates = null;
		/// <summary>dynamic assembly that can be reused for each class we need to build</summary>
		private static AssemblyBuilder m_AssemblyBuilder = null;
		/// <summary>ModuleBuilder for new table</summary>
		private static ModuleBuilder m_ModuleBuilder = null;
		/// <summary>flag to determine if we can do a flush or not</summary>
		private bool m_FlushNeeded = false;

		/// <summary>
		/// default constructor for integer cal file.  Doesn't need to call base constructor since there isn't anything
		/// that needs a default value yet.
		/// </summary>
		public IntegerCalFile() : base()
		{

			m_PendingAdds = new Dictionary<int, int>();
			m_PendingUpdates = new Dictionary<int, int>();
		}

		/// <summary>
		/// array accessor for the int value at the given index
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public int this[int index]
		{
			// Reading an index that has no row, no pending update and no pending add yields
			// InvalidInteger, so a stored value that really is -9999 also throws here.
			get
			{
				int val = GetValue(index);
				if (val == InvalidInteger)
				{
					throw new IndexOutOfRangeException("Index was not found in the cal file");
				}
				return (val);
			}
			set
			{
				// The indexer never adds rows, so only indexes already in the table or already
				// pending can be set through it.
				if (!SetValue(index, value, false))
				{
					throw new IndexOutOfRangeException("Index was not found in the cal file");
				}
			}
		}

		/// <summary>List of indices that are registered in the cal file</summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.Xml.Serialization.XmlIgnore]
		public List<int> Indices
		{
			get
			{
				lock (AlignDataFactory.MainDataConnectionLock)
				{
					Initialize();
					// The closed generic methods exist only after Initialize, which builds the row
					// type from the table name, so every public entry point calls Initialize
					// first.
					List<int> indices = (List<int>)m_GetIndicesGenericMethod.Invoke(this, new object[] {  });
					return (indices);
				}
			}
		}

		/// <summary>
		/// Returns the value of the cal file at the given index
		/// </summary>
		public int GetValue(int index)
		{
			//synchronized
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				Initialize();
				int val = (int)m_GetValueGenericMethod.Invoke(this, new object[] { index });
				return (val);
			}
		}

		/// <summary>
		/// Sets the value of the cal file at the given index.  If the table doesn't already contain a row at the given index, it
		/// is added to a pending addition list.
		/// </summary>
		public bool SetValue(int index, int value, bool addRow)
		{
			//synchronized
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				Initialize();
				return ((bool)m_SetValueGenericMethod.Invoke(this, new object[] { index, value, addRow }));
			}
		}

		/// <summary>
		/// Sets the range of values.  This will work on the set of values indicated from start to end.  Not all of the
		/// values need to be preset in the cal file since new ones will be added if addRow is true.
		/// </summary>
		public bool SetRange(int startIndex, int endIndex, int[] values, bool addRow)
		{
			//synchronized
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				Initialize();
				return ((bool)m_SetRangeGenericMethod.Invoke(this, new object[] { startIndex, endIndex, values, addRow }));
			}
		}

		/// <summary>
		/// dumps the entire table to a dictionary for use around the program
		/// </summary>
		public Dictionary<int, int> GetTable()
		{
			//synchronized
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				Initialize();
				Dictionary<int, int> dict = (Dictionary<int, int>)m_GetEntireTableGenericMethod.Invoke(this, new object[] { });
				return (dict);
			}
		}

		/// <summary>
		/// copies the values from the dictionary passed in to the current selected table.  All values present in the current
		/// table will be deleted, so be careful with this function.
		/// </summary>
		public void CopyFrom(Dictionary<int, int> values)
		{
			//synchronized
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				Initialize();
				ClearPendingAdds();
				// Pending adds and updates are dropped before the copy so that older edits are not
				// written over the new table contents on the next flush.
				m_CopyDictionaryGenericMethod.Invoke(this, new object[] { values });
			}

			//be safe.  copy from will NULL the table, so it is better to just resend all values.  if the environment
			//let the function know that the value was actually different, we would have to loop through all values
			//anyway
			DoNotify();
		}

		/// <summary>
		/// flushes the table, submitting any changes to our database
		/// </summary>
		protected override void FlushTable()
		{
			//need to flush our generic table we are using since the generic method doesn't know anything specific about it
			if (m_FlushNeeded)
			{
				// The dynamic row type is unknown to the base class, so the flush is done by table
				// name, and only when AddNewIndexes queued work.
				base.FlushByTableName(m_InternalTableName);
				m_FlushNeeded = false;
			}
		}

		/// <summary>
		/// initializes the class variables and generic versions of our functions.  this finds the best table
		/// to use in the database based on the current, default, and family settings.  it is a bit of a hierarchy.
		/// </summary>
		protected override void Initialize()
		{
			if (!m_Initialized)
			{
				// Example: a file name of "Gain", an extension of ".cal" and a current family of
				// "B" that is in the family list give the table "Gain.cal_B". Without such a match
				// the table name has no family suffix.
				String tableName = m_FileName + m_FileNameExtension;
				if (m_FamilyList != null && m_CurrentFamily != null)
				{
					// Family names are matched without regard to case, but the suffix uses
					// m_CurrentFamily exactly as it was given.
					if (m_FamilyList.Contains(m_CurrentFamily, StringComparer.InvariantCultureIgnoreCase))
					{
						tableName = m_FileName + m_FileNameExtension + "_" + m_CurrentFamily;
					}
				}
				//determine value column
				if (CurrentValueColumn == null)
				{
					// The value column is picked only once. A null or empty DefaultValueColumn
					// falls back to "Value", and this must be set before BuildCalTableType because
					// the column attribute reads it.
					if (DefaultValueColumn == null || DefaultValueColumn.Equals(""))
					{
						CurrentValueColumn = "Value";
					}
					else
					{
						CurrentValueColumn = DefaultValueColumn;
					}
				}
				m_GenCalTableType = BuildCalTableType(tableName);
				// GetMethod looks these methods up by name string, so renaming one of the private
				// generic methods breaks Initialize at run time rather than at compile time.
				MethodInfo openMethodGetValue = typeof(IntegerCalFile).GetMethod("GetFileValue", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				m_GetValueGenericMethod = openMethodGetValue.MakeGenericMethod(m_GenCalTableType);
				MethodInfo openMethodSetValue = typeof(IntegerCalFile).GetMethod("SetFileValue", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				m_SetValueGenericMethod = openMethodSetValue.MakeGenericMethod(m_GenCalTableType);
				MethodInfo openMethodAddNewIndexes = typeof(IntegerCalFile).GetMethod("AddNewIndexes", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				m_AddNewIndexesGenericMethod = openMethodAddNewIndexes.MakeGenericMethod(m_GenCalTableType);
				//there are two copy variants, so we need to specify the type of the parameter list
				MethodInfo openMethodCopyTable = typeof(IntegerCalFile).GetMethod("Copy", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new[] { typeof(DbConnection) }, null);
				m_CopyGenericMethod = openMethodCopyTable.MakeGenericMethod(m_GenCalTableType);
				MethodInfo openMethodCopyDictionary = typeof(IntegerCalFile).GetMethod("Copy", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new[] { typeof(Dictionary<int,int>) }, null);
				m_CopyDictionaryGenericMethod = openMethodCopyDictionary.MakeGenericMethod(m_GenCalTableType);
				MethodInfo openMethodNotifyAll = typeof(IntegerCalFile).GetMethod("NotifyAll", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				m_NotifyAllGenericMethod = openMethodNotifyAll.MakeGenericMethod(m_GenCalTableType);
				MethodInfo openMethodGetIndices = typeof(IntegerCalFile).GetMethod("GetIndices", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				m_GetIndicesGenericMethod = openMethodGetIndices.MakeGenericMethod(m_GenCalTableType);
				MethodInfo openMethodGetInternalTable = typeof(IntegerCalFile).GetMethod("GetInternalTable", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				m_GetInternalTableGenericMethod = openMethodGetInternalTable.MakeGenericMethod(m_GenCalTableType);
				MethodInfo openMethodSetRange = typeof(IntegerCalFile).GetMethod("SetFileRange", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				m_SetRangeGenericMethod = openMethodSetRange.MakeGenericMethod(m_GenCalTableType);
				MethodInfo openMethodGetEntireTable = typeof(IntegerCalFile).GetMethod("GetEntireTable", BindingFlags.NonPublic | BindingFlags.Instance);
				m_GetEntireTableGenericMethod = openMethodGetEntireTable.MakeGenericMethod(m_GenCalTableType);

				// After this the table, the row type and the value column stay fixed until
				// m_Initialized is cleared.
				m_Initialized = true;
			}
		}

		/// <summary>
		/// this will clear out any adds or updates that are pending.  this can come up if columns are being switched, since
		/// data will be loaded from that column type, and would overwrite the pending entries.  Copy from will call this
		/// for example, since we are overwriting the entire table and want to clear out any pending changes.
		/// </summary>
		protected override void ClearPendingAdds()
		{
			// Both the adds and the updates are cleared, even though the name mentions only adds.
			m_PendingAdds.Clear();
			m_PendingUpdates.Clear();
		}

		/// <summary>
		/// determines if the items changes event is available to be called.  if a listener is available, there will be a method
		/// that can handle the event
		/// </summary>
		/// <returns>true if the eventhandler is not null</returns>
		protected override Boolean ValidItemChangedHandler()
		{
			return (ItemChanged != null);
		}

		/// <summary>
		/// determines what table to select the items from based on the current setting of the m_FileNameExtension.
		/// </summary>
		/// <param name="selectIndex">the cal table index</param>
		/// <param name="conn">DataConnection instance to use</param>
		/// <returns>list of items from the cal table selected from the datatable</returns>
		private IQueryable<T> QueryTable<T>(int selectIndex, LinqToDB.Data.DataConnection conn) where T : class, IIntegerCalTable
		{
			IQueryable<T> queryTable = from calFile in conn.GetTable<T>()
										 where calFile.Index.Equals(selectIndex)
										 select calFile;
			return (queryTable);
		}

		/// <summary>
		/// the generic version of the GetValue function since m_InternalTableName holds the appropriate table to use.  the
		/// function will query the table to retrieve the value.
		/// </summary>
		/// <typeparam name="T">a class that has a definable index and value; for example, GenericCalTable</typeparam>
		/// <param name="index">the cal table index</param>
		/// <returns>value for the selected cal file table</returns>
		private int GetFileValue<T>(int index) where T : class, IIntegerCalTable
		{
			int retVal = InvalidInteger;
			//check for pending updates (no new index's can exist in updates)
			if (m_PendingUpdates.ContainsKey(index))
			{
				// A pending update takes priority over the database value. An index appears in the
				// updates only after it has been found in the table.
				retVal = m_PendingUpdates[index];
			}
			else
			{
				//query table for the value.
				//synchronized
				lock (AlignDataFactory.MainDataConnectionLock)
				{
					IQueryable<T> queryTable = QueryTable<T>(index, m_Factory.DataConnection);

					// Only the first matching row is used. Index is the primary key, so there
					// should be at most one.
					foreach (T item in queryTable)
					{
						retVal = item.Value;
						break;
					}
				}

				// Pending adds are checked only when the table has no value, because a pending add
				// is only recorded for an index the table did not contain.
				if (retVal == InvalidInteger)
				{
					//check pending adds
					if (m_PendingAdds.ContainsKey(index))
					{
						retVal = m_PendingAdds[index];
					}
				}
			}	//if (m_PendingUpdates.ContainsKey(index))
			return (retVal);
		}

		/// <summary>
		/// the generic version of the SetValue function since m_InternalTableName holds the appropriate table to use.  the
		/// function will query the table to retrieve the value.  if an index is encountered in the pending update or adds
		/// tables, the index will immediately be updated.  if a new index is encountered and the addrow flag is true, a new
		/// row will be added in the corresponding function.
		/// </summary>
		/// <typeparam name="T">a class that has a definable index and value; for example, GenericCalTable</typeparam>
		/// <param name="index">the cal table index</param>
		/// <param name="value">the cal table value being updated</param>
		/// <param name="addRow">a boolean to determine whether to add a new index to the cal table or not.  If false, and the
		/// selected index does not exist, the function will return false.</param>
		/// <returns>boolean to indicate whether the index was found or not</returns>
		private bool SetFileValue<T>(int index, int value, bool addRow) where T : class, IIntegerCalTable, new()
		{
			bool foundIndex = false;

			//check pending updates
			if (m_PendingUpdates.ContainsKey(index))
			{
				// Setting a value calls SendItemChanged on every successful path, even when the
				// new value equals the old one.
				m_PendingUpdates[index] = value;
				//notify user
				//we already know that this index is in the update list
				SendItemChanged(index, value);
				return (true);
			}
			else
			{
				//try update first
				//synchronized
				lock (AlignDataFactory.MainDataConnectionLock)
				{
					IQueryable<T> queryTable = QueryTable<T>(index, m_Factory.DataConnection);
					foreach (T item in queryTable)
					{
						//we are using the same dataconnection, that caused the existing exception.  there should be no
						//way that this dataconnection would be disposed / modified by another thread, so it shouldn't be
						//an issue.  it is possible that a different dataconnection object could be created, so locking
						//might be an issue.  in the past, alignpath could call getmaincolumn (which the thread wouldn't
						//be using own dataconnection).  regular processing would be done on the main thread, so the
						//alignpath updates would be trying to use a dataconnection.  this could block the main thread
						//from using its own dataconnection.
						item.Value = value;
						foundIndex = true;
						break;
					}
				}

				if (foundIndex)
				{
					m_PendingUpdates[index] = value;
					//notify user
					SendItemChanged(index, value);
					return (true);
				}
				else
				{
					if (m_PendingAdds.ContainsKey(index))
					{
						m_PendingAdds[index] = value;
						//notify user
						SendItemChanged(index, value);
						return (true);
					}
					else
					{
						// When addRow is false and the index is unknown, nothing is changed and no
						// event is raised.
						if (addRow)
						{
							//need to add to list pending adds to list
							m_PendingAdds[index] = value;
							//notify user
							SendItemChanged(index, value);
							return (true);
						}
						else
						{
							return (false);
						}
					}
				}

			}	//if (m_PendingUpdates.ContainsKey(index))
		}

		/// <summary>
		/// the generic version of the SetRange function since m_InternalTableName holds the appropriate table to use.  the
		/// function will query the table to retrieve all the values in bulk.  each index will immediately be updated.  if the
		/// start and end index passed in doesn't exactly match all indices presently in the table, a new table entry will be
		/// created for each pending add.
		/// </summary>
		/// <typeparam name="T">a class that has a definable index and value; for example, GenericCalTable</typeparam>
		/// <param name="startIndex">starting index for the cal table range</param>
		/// <param name="endIndex">ending index for the cal table range</param>
		/// <param name="values">array of values for the selected cal table indices to be updated with.  it is up to the calling
		/// function to set the index range to match the same number of elements in the array.</param>
		/// <param name="addRow">a boolean to determine whether to add a new index to the cal table or not.  If false, and the
		/// selected index does not exist, the function will return false.</param>
		/// <returns>boolean to indicate whether the indices were found or not.  it is possible that some were found, in which
		/// case it will return true.  it should never be false and would throw an exception if for some reason it did.</returns>
		private bool SetFileRange<T>(int startIndex, int endIndex, int[] values, bool addRow) where T : class, IIntegerCalTable, new()
		{
			bool retVal = true;
			// foundIndices[i] corresponds to index startIndex + i. Example: startIndex 10 and 5
			// values cover indexes 10 to 14.
			bool[] foundIndices = new bool[values.Length];

			//synchronized
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				IQueryable<T> queryTable = from calFile in m_Factory.DataConnection.GetTable<T>()
										   where calFile.Index >= startIndex && calFile.Index <= endIndex
										   select calFile;
				foreach (T item in queryTable)
				{
					// A row inside startIndex..endIndex can fall outside the values array when
					// endIndex - startIndex + 1 is greater than values.Length. That row throws,
					// and any updates already queued in this loop stay pending.
					int valueIndex = item.Index - startIndex;
					if (valueIndex >= 0 && valueIndex < values.Length)
					{
						// Rows that are found are recorded as pending updates without raising an
						// event here. Their events are sent in the loop below, in index order.
						m_PendingUpdates[item.Index] = values[valueIndex];
						foundIndices[valueIndex] = true;
					}
					else
					{
						throw new Exception("Selected index not in values array");
					}
				}
			}

			for (int i = 0; i < foundIndices.Length; i++)
			{
				//if we find a false, it means that the table entry in the range was not found
				if (!foundIndices[i])
				{
					if (m_PendingAdds.ContainsKey(i + startIndex))
					{
						m_PendingAdds[i + startIndex] = values[i];
						SendItemChanged(i + startIndex, values[i]);
					}
					else
					{
						if (addRow)
						{
							//need to add to list pending adds to list
							m_PendingAdds.Add(i + startIndex, values[i]);
							SendItemChanged(i + startIndex, values[i]);
						}
						else
						{
							// A missing index with addRow false makes the result false, but the
							// remaining indexes are still processed.
							retVal = false;
						}
					}
				}
				else
				{
					SendItemChanged(i + startIndex, values[i]);
				}
			}
			return (retVal);
		}

		/// <summary>
		/// the generic version of the AddNewIndexes function since m_InternalTableName holds the appropriate table to use.  the
		/// function will iterate through the pending additions and create new table entries for them.  it will then clear out
		/// the pending additions list.
		/// </summary>
		/// <typeparam name="T">a class that has a definable index and value; for example, GenericCalTable</typeparam>
		private void AddNewIndexes<T>() where T : class, IIntegerCalTable, new()
		{
			// This turns pending adds into queued inserts and pending updates into queued updates.
			// Nothing is written until the table is flushed.
			foreach (KeyValuePair<int, int> p in m_PendingAdds)
			{
				T calFile = new T();
				calFile.Index = p.Key;
				calFile.Value = p.Value;
				m_NeededInserts.Add(calFile);
				m_FlushNeeded = true;
			}
			m_PendingAdds.Clear();

			//insert updates as individual rows since upsert isn't supported in this version
			foreach (KeyValuePair<int, int> p in m_PendingUpdates)
			{
				T calFile = new T();
				calFile.Index = p.Key;
				calFile.Value = p.Value;
				m_NeededUpdates.Add(calFile);
				m_FlushNeeded = true;
			}
			//clear pending updates
			m_PendingUpdates.Clear();
		}

		/// <summary>
		/// the generic version of the copy function that copies from another dbconnection, such as a sqlite file.
		/// it will delete out all previous table entries and copy over the new set of entries.  do not use this unless
		/// download is called so the correct configuration of the class is established.
		/// </summary>
		/// <typeparam name="T">a class that has a definable index and value; for example, GenericCalTable</typeparam>
		/// <param name="fromDb">the DbConnection to copy the cal table information from</param>
		private void Copy<T>(DbConnection fromDb) where T : class, IIntegerCalTable
		{
			//synchronized
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				IQueryable<T> deleteTable = from calFile in m_Factory.DataConnection.GetTable<T>()
											select calFile;
				// The rows are materialised before being queued for deletion, so the query is not
				// enumerated again after SafeSubmit.
				IEnumerable<T> rowsToDelete = deleteTable.ToList<T>();
				m_NeededDeletes.AddRange(rowsToDelete);
			}
			//submit deletions so it is done before copying
			SafeSubmit();

			//setup a select all query
			DbCommand cmd = fromDb.CreateCommand();
			// The select names every column of the internal table, so the source database must
			// have a table with the same name and columns.
			cmd.CommandText = GetSelectStatementWithAllColumnNames(m_InternalTableName, this.m_Factory.ConnectionString);
			cmd.CommandTimeout = 240;
			using (DbDataReader reader = cmd.ExecuteReader())
			{
				using (var sqlCopy = new BulkCopyHelper(m_Factory.ConnectionString))
				{
					try
					{
						sqlCopy.DestinationTableName = m_InternalTableName;
						sqlCopy.WriteToServer(reader);
					}
					catch (Exception e)
					{
						// The exception is rewrapped with only the message, so the inner exception
						// and its stack trace are lost.
						throw new Exception(String.Format("Error in Copy{0}{1}", Environment.NewLine, e.Message));
					}
				}
			}
		}

		/// <summary>
		/// the generic version of the copy function that copies from another dictionary.
		/// it will delete out all previous table entries and copy over the new set of entries.  do not use this unless
		/// download is called so the correct configuration of the class is established.
		/// </summary>
		/// <typeparam name="T">a class that has a definable index and value; for example, GenericCalTable</typeparam>
		/// <param name="values">the dictionary to copy the entries from</param>
		private void Copy<T>(Dictionary<int, int> values) where T : class, IIntegerCalTable, new()
		{
			//synchronized
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				IDbCommand cmd = m_Factory.MainDataConnection.CreateCommand();
				// The table name is joined straight into the SQL text. It comes from the file
				// name, extension and family set in Initialize.
				cmd.CommandText = "DELETE FROM " + m_InternalTableName;
				cmd.CommandTimeout = 5000;
				try
				{
					cmd.ExecuteNonQuery();
				}
				catch (Exception e)
				{
					PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "Error deleting table entries: {0}", e.Message);
					//conversions using multiple cal table types with the same datafactory and no transaction will
					//create some family changes and updates.  for the family no longer used, it will cause
					//the table to not be found and a DELETE will fail.
					return;
				}

				LinqToDB.ITable<T> t = m_Factory.DataConnection.GetTable<T>();

				//copy all values in from dictionary
				foreach (KeyValuePair<int, int> kp in values)
				{
					T calFile = new T();
					calFile.Index = kp.Key;
					calFile.Value = kp.Value;
					m_NeededInserts.Add(calFile);
				}
			}
			//submit deletions so it is done before copying
			SafeSubmit();
		}

		/// <summary>
		/// the generic version of the notifyall function that iterates through the table entries and pending entries
		/// sending an ItemChanged event for each index value as it is encountered.
		/// </summary>
		/// <typeparam name="T">a class that has a definable index and value; for example, GenericCalTable</typeparam>
		private void NotifyAll<T>() where T : class, IIntegerCalTable, new()
		{
			List<T> calTable;
			//synchronized
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				IQueryable<T> queryTable = from calFile in m_Factory.DataConnection.GetTable<T>()
										   select calFile;
				// The rows are materialised inside the lock, so events are raised after the lock
				// is released.
				calTable = queryTable.ToList();

			}
			//notify changes from datatable
			foreach (T item in calTable)
			{
				// Pending updates are sent instead of the stored values, so listeners see what
				// GetValue would return.
				if (m_PendingUpdates.ContainsKey(item.Index))
				{
					SendItemChanged(item.Index, m_PendingUpdates[item.Index]);
				}
				else
				{
					SendItemChanged(item.Index, item.Value);
				}
			}
			//notify changes from pending list
			foreach (KeyValuePair<int, int> keyValueP in m_PendingAdds)
			{
				SendItemChanged(keyValueP.Key, keyValueP.Value);
			}
		}

		/// <summary>
		/// the generic version of the get indices function that will select all indices from the cal table.
		/// </summary>
		/// <typeparam name="T">a class that has a definable index and value; for example, GenericCalTable</typeparam>
		/// <returns>list of indices found in the cal table</returns>
		private List<int> GetIndices<T>() where T : class, IIntegerCalTable
		{
			List<int> retVal;
			//synchronized
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				IQueryable<int> queryTable = from calFile in m_Factory.DataConnection.GetTable<T>()
										   select (calFile.Index);
				retVal = queryTable.ToList();
			}
			// Pending adds are appended to the database indexes. They never overlap, because an
			// add is only recorded for an index not found in the table.
			retVal.AddRange(m_PendingAdds.Keys.ToList<int>());
			return (retVal);
		}

		/// <summary>
		/// the generic version of the get entire table function that will all data from the table and return it as a dictionary
		/// </summary>
		/// <typeparam name="T">a class that has a definable index and value; for example, GenericCalTable</typeparam>
		/// <returns>dictionary holding all the values from the cal table</returns>
		private Dictionary<int, int> GetEntireTable<T>() where T : class, IIntegerCalTable
		{
			Dictionary<int, int> retVal;
			//synchronized
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				IQueryable<T> queryTable = from calFile in m_Factory.DataConnection.GetTable<T>()
										   select calFile;
				// Pending adds are not merged in, unlike in GetIndices, so indexes that have not
				// yet been saved are missing from the result.
				retVal = queryTable.ToDictionary(k => k.Index, e => e.Value);
			}
			//update using pending updates
			foreach (KeyValuePair<int, int> keyVal in m_PendingUpdates)
			{
				retVal[keyVal.Key] = keyVal.Value;
			}
			return (retVal);
		}

		/// <summary>
		/// the generic method to return this functions generic table as an object.  This should only be used for validating
		/// settings!
		/// </summary>
		/// <typeparam name="T">a class that has a definable index and value; for example, GenericCalTable</typeparam>
		/// <returns>the linq2db table for the current cal table type</returns>
		private Object GetInternalTable<T>() where T : class, IIntegerCalTable
		{
			LinqToDB.ITable<T> table;
			//synchronized
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				table = m_Factory.DataConnection.GetTable<T>();
			}
			return (table);
		}

		/// <summary>
		/// convenience function to raise the ItemChanged event
		/// </summary>
		/// <param name="index">cal file index to be sent in the event</param>
		/// <param name="value">cal file value to be sent in the event</param>
		private void SendItemChanged(int index, int value)
		{
			// The delegate is read twice, so a listener removed by another thread between the
			// check and the call can cause a null reference.
			if (ItemChanged != null)
			{
				ItemChanged(this, new IntegerCalFileChangedEventArgs(index, value));
			}
		}
		
		/// <summary>
		/// this method is designed to build a type at runtime that can be used to define a generic table that we want to use for
		/// a cal table.
		/// </summary>
		/// <param name="tableName">the table name we want to create a class for</param>
		/// <returns>the type that was created</returns>
		private Type BuildCalTableType(string tableName)
		{
			/*
			begin building our dynamic class that matches the IIntegerCalTable interface.
			we want the tables to have the following structure:
			m_Index int (primary key)
			m_Value int

			*/

			//save table name so we can use it to build the select commands
			m_InternalTableName = tableName;
			// All types share one static dynamic module, so each type gets a unique name there; the
			// table name itself is carried by the TableAttribute.
			Type tblType;
			//name of the cal table
			string ourTableName = "GenericCalTable";

			AssemblyName assemblyName = new AssemblyName(ourTableName);

			if (m_AssemblyBuilder == null)
			{
				m_AssemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.RunAndSave);
				m_ModuleBuilder = m_AssemblyBuilder.DefineDynamicModule(ourTableName);
			}

			//build our type.  it must be public for frameworks to find the attributes later.
			TypeBuilder typeBuilder = m_ModuleBuilder.DefineType(tableName + "_" + Guid.NewGuid().ToString("N"), TypeAttributes.Public);
			//inherit from our IIntegerCalTable interface so it follows the declared pattern / structure
			typeBuilder.AddInterfaceImplementation(typeof(IIntegerCalTable));
			//build the fields and properties used in our class
			PropertyBuilder propBuilderIndex = BuildFieldAndProperty(typeBuilder, "Index", typeof(int), typeof(IIntegerCalTable));
			// Index and Value implement IIntegerCalTable, and their backing fields must be named
			// m_Index and m_Value to match the Storage settings below.
			PropertyBuilder propBuilderValue = BuildFieldAndProperty(typeBuilder, "Value", typeof(int), typeof(IIntegerCalTable));

			// build the attributes we need for linq2db to map our type
			// define the type attribute
			Type ourAttrType = typeof(LinqToDB.Mapping.TableAttribute);
			PropertyInfo[] propertyInfos = ourAttrType.GetProperties();
			// propertyInfos[0] relies on reflection order to find the TableAttribute property that
			// receives the table name, and that order is not guaranteed.
			CustomAttributeBuilder attrBuilderType = new CustomAttributeBuilder(typeof(LinqToDB.Mapping.TableAttribute).GetConstructor(Type.EmptyTypes), new object[] { }, new[] { propertyInfos[0] }, new object[] { tableName });

			//set the attribute on our class
			typeBuilder.SetCustomAttribute(attrBuilderType);

			Type colAttrType = typeof(LinqToDB.Mapping.ColumnAttribute);
			//define our index column information
			CustomAttributeBuilder attrBuilderIndex = new CustomAttributeBuilder(colAttrType.GetConstructor(Type.EmptyTypes), new object[] { },
																					 new[] { colAttrType.GetProperty("Storage"), colAttrType.GetProperty("DbType"), colAttrType.GetProperty("IsPrimaryKey") },
																					 new object[] { "m_Index", "Int NOT NULL", true }
																				   );
			//define our value column information.  The name is determined by the table name so we also need to set the name
			//inside the attribute.
			CustomAttributeBuilder attrBuilderValue = new CustomAttributeBuilder(colAttrType.GetConstructor(Type.EmptyTypes), new object[] { },
																					 new[] { colAttrType.GetProperty("Name"), colAttrType.GetProperty("Storage"), colAttrType.GetProperty("DbType") },
																					 new object[] { m_CurrentValueColumn, "m_Value", "Int NOT NULL" }
																				   );

			//set the attributes on the class
			propBuilderIndex.SetCustomAttribute(attrBuilderIndex);
			// Only the Value column gets an explicit Name, because its database column changes
			// with CurrentValueColumn. Index maps to its property name.
			propBuilderValue.SetCustomAttribute(attrBuilderValue);

			//create the type.  all type methods must be made / defined prior to calling create.
			tblType = typeBuilder.CreateType();

			//return the created type
			return (tblType);
		}
	}
}
