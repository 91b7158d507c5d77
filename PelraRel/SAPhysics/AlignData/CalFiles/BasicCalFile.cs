using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml.Serialization;
using PelraRel.Physics.Logging;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// This is a specialization of BaseCalFile for use with Cal Files of type double indexed by
    /// an integer (via DB column "index") and has only one value associated with that index
    /// This class is resuable for all such Cal Files since it uses LINQ to query tables for the
    /// data associated with that cal file.  See BaseCalFile for complete documentation of the 
    /// inherited public and protected methods.
    /// </summary>
    public class BasicCalFile : BaseCalFile
    {
        /// <summary>A value of this constant (-99999.0) is required in any row of certain cal files to 
        ///          indicate that the row does not have a valid index.  Each such cal file has its own method for 
        ///          determining, writing, or looking up the indices for that cal file and they will skip over any 
        ///          entry having this value</summary>
        public const double ROW_DISCARD_CAL_VALUE = -99999.0;

        /// <summary>
        /// Event sent when the cal file's index/value dataset is changed either by Pay Load or by SetValue().
        /// </summary>
        public event ItemChangedEventHandler ItemChanged;
        /// <summary>
        /// Event delegate definition
        /// </summary>
        /// <param name="sender">The cal file that sent this event</param>
        /// <param name="e">The event encapsulating the changed index and new value</param>
        public delegate void ItemChangedEventHandler(object sender, CalFileChangedEventArgs e);

        /// <summary>
        /// Event send when Blank() is called on this cal file.
        /// </summary>
        public event BlankedEventHandler Blanked;
        /// <summary>
        /// Delegate for the Blanked event.
        /// </summary>
        /// <param name="sender">The cal file that sent the blanked event</param>
        public delegate void BlankedEventHandler(object sender);

        // This is the field/property name of the index column/property in the table that we are controlling
        private string m_InternalTableName = null;
        // Reflection cached method info
        private MethodInfo m_GetValueGenericMethod = null;
        private MethodInfo m_SetValueGenericMethod = null;
        private MethodInfo m_SetRangeGenericMethod = null;
        private MethodInfo m_GetIndicesGenericMethod = null;
        private MethodInfo m_GetEntireTableGenericMethod = null;
        private MethodInfo m_CopyDictionaryGenericMethod = null;

        // Lists of indexes needing Update or Add
        private Dictionary<int, double> m_PendingAdds = null;
        private Dictionary<int, double> m_PendingUpdates = null;

        //True if an update, insert, or delete exists in the Linq to DB lists.  This is used
        // to determine when a Submit call is really needed.
        private bool m_FlushNeeded = false;

        /// <summary>Default constructor</summary>
        public BasicCalFile()
            : base()
        {
            m_PendingAdds = new Dictionary<int, double>();
            m_PendingUpdates = new Dictionary<int, double>();
        }

        /// <summary>
        /// This is a indexer to select a value in the Cal File based on a specific index.
        /// It's required because we don't know what the column name in the DB is going to be
        /// for set and get. (GetValue and SetValue both require a column name, which we would
        /// have to know in order to use Linq to DB, and the name varies.)
        /// </summary>
        /// <param name="index">The index in the cal file to be indexed into</param>
        /// <returns></returns>
        [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public new double this[int index]
        {
            set
            {
                // The indexer always passes addRow false, so assigning to an index that is neither
                // stored nor pending throws rather than creating a row.
                if (!(SetValue(index, value,false)))
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
            }
            get
            {
                double calFileValue = GetValue(index);
                // NaN is how GetValue reports an index that is not stored, not pending, or could
                // not be read, so the indexer turns it into an exception.
                if (Double.IsNaN(calFileValue))
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                return calFileValue;
            }
        }

        /// <summary>
        /// All indices of this cal file, including the ones that are pending to be added.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [XmlIgnore]
        public List<int> Indices
        {
            get
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    return (List<int>)m_GetIndicesGenericMethod.Invoke(this, new object[0]);
                }
            }
        }

        /// <summary>
        /// Gets the value stored at the given index.
        /// </summary>
        /// <param name="index">The index in the cal file</param>
        /// <returns>The value at that index, or NaN if the index was not found</returns>
        public double GetValue(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return (double)m_GetValueGenericMethod.Invoke(this, new object[] { index });
            }
        }

        /// <summary>
        /// Sets the value stored at the given index.
        /// </summary>
        /// <param name="index">The index in the cal file</param>
        /// <param name="value">The new value</param>
        /// <param name="addRow">True if the index may be added when it does not exist yet</param>
        /// <returns>True if the value was set</returns>
        public bool SetValue(int index, double value, bool addRow = false)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return (bool)m_SetValueGenericMethod.Invoke(this, new object[] { index, value, addRow });
            }
        }

        /// <summary>
        /// Sets the values of a range of indices.
        /// </summary>
        /// <param name="startIndex">First index of the range</param>
        /// <param name="endIndex">Last index of the range</param>
        /// <param name="values">The new values, starting with the value for startIndex</param>
        /// <param name="addRow">True if indices may be added when they do not exist yet</param>
        /// <returns>True if all values were set</returns>
        public bool SetRange(int startIndex, int endIndex, double[] values, bool addRow)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return (bool)m_SetRangeGenericMethod.Invoke(this, new object[] { startIndex, endIndex, values, addRow });
            }
        }

        // Same as GetValue except using reflection cached Method.Invoke
        private double GetFileValue<T>(int index) where T : class, IGenericCalTable
        {
            double calFileValue = Double.NaN;

            // First check if this index is in the pending update or pending add collections
            if (m_PendingUpdates.ContainsKey(index))
            {
                // We'll need to update this value to the database
                calFileValue = m_PendingUpdates[index];
                // Pending updates are checked before pending adds and the database, so the latest
                // unsaved value is what callers read.
                return calFileValue;
            }
            else if (m_PendingAdds.ContainsKey(index)) // Index needs to be added
            {
                // First see if the entry index has been added since the last submit
                if (m_PendingAdds.ContainsKey(index))
                {
                    calFileValue = m_PendingAdds[index];
                }
            }
            else // query it from the table
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    try
                    {
                        // Only the first matching row is used. With Index mapped as the primary
                        // key there is at most one.
                        IQueryable<T> queryResults = QueryTable<T>(index, m_Factory.DataConnection);

                        foreach (T queryEntry in queryResults)
                        {
                            calFileValue = queryEntry.Value;
                            break;
                        }
                    }
                    catch (DbException dbEx)
                    {
                        // A database error is only traced, and the caller gets NaN as if the index
                        // were missing.
                        PhysicsTrace.TraceException("Exception querying table " + m_InternalTableName, dbEx);
                    }
                }
            }

            return calFileValue;
        }

        // Same as SetValue except using Reflection Cached Method.Invoke
        private bool SetFileValue<T>(int index, double value, bool addRow) where T : class, IGenericCalTable, new()
        {
            bool tableHasValue = false;
            IQueryable<T> queryResult = null;

            // First check if this index is in the pending update or pending add collections
            if (m_PendingUpdates.ContainsKey(index))
            {
                // Already added to the cache for updating
                m_PendingUpdates[index] = value;
            }
            else if (m_PendingAdds.ContainsKey(index))
            {
                // Already in the list for adds, so just change the value
                m_PendingAdds[index] = value;
            }
            else // need to check the DB to see if entry exists
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    queryResult = QueryTable<T>(index, m_Factory.DataConnection);
                    try
                    {
                        // Existence decides whether the value becomes a pending update or a
                        // pending add. Nothing is written to the database until the next submit.
                        if (queryResult.Count() > 0)
                        {
                            tableHasValue = true;
                        }
                    }
                    catch (DbException dbEx)
                    {
                        PhysicsTrace.TraceException("Error querying count of table " + m_InternalTableName, dbEx);
                        // On a query error nothing is cached and no ItemChanged event is raised.
                        return false;
                    }
                } // End lock

                // See if we have to do an update, or if we can add the value
                if (tableHasValue)
                {
                    // Add new value to the cache for updating on the next submit call
                    m_PendingUpdates[index] = value;
                }
                else // we can add it if we are allowed to
                {
                    if (addRow)
                    {
                        // Add value to cached add dictionary for later write to DB
                        m_PendingAdds[index] = value;
                    }
                    else
                    {
                        // Without addRow a missing index is rejected, with no cache change and no
                        // event.
                        return false;
                    }
                }

            }
            
            // notify all clients of items changed
            SendItemChanged(index, value);
            return true;
        }

        // Same as SetRange except using reflection cached Method.Invoke
        private bool SetFileRange<T>(int startIndex, int endIndex, double[] values, bool addRow) where T : class, IGenericCalTable, new()
        {
            bool success = true;

            // throw error if not enough values
            if (values.Length < (endIndex - startIndex + 1))
                throw new Exception("Selected index not in values array");

            // get the query Results from the database
            bool[] setTheseValues = new bool[endIndex - startIndex + 1];

            // see if any of these are already in the cache
            for (int i = startIndex, j = 0; i <= endIndex; ++i, ++j)
            {
                // see if this is to be updated rather than added
                if (m_PendingUpdates.ContainsKey(i))
                {
                    // j runs in step with i, so values[j] is always the value for index i.
                    m_PendingUpdates[i] = values[j];
                    setTheseValues[j] = true;
                }
                else if (m_PendingAdds.ContainsKey(i)) // Index needs to be added
                {
                    m_PendingAdds[i] = values[j];
                    setTheseValues[j] = true;
                }

            }
            // get all that were not set yet.
            IEnumerable<int> indicesNotYetSet = setTheseValues.Select((entry, index) => entry ? -1 : index).Where(i => i != -1);

            // if there are some that were not set yet, more work needs to be done
            if (indicesNotYetSet.Count() > 0)
            {
                // to hold results of db query
                List<T> queryResult = null;

                // query the db for all the indices we still need to set
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // A single range query replaces one query per index. Matches are then looked
                    // up in memory.
                    ITable<T> table = m_Factory.DataConnection.GetTable<T>();
                    try
                    {
                        queryResult = table.Where(calFile => calFile.Index >= startIndex && calFile.Index <= endIndex).ToList();
                    }
                    catch (DbException dbEx)
                    {
                        PhysicsTrace.TraceException("Error querying table for SetFileRange: " + m_InternalTableName, dbEx);
                        return false;
                    }
                } // End lock

                // see if the remaining items need to be added or updated
                foreach (int indexToChange in indicesNotYetSet)
                {
                    // Positions are offsets into values, so startIndex is added to get back to the
                    // table index.
                    if (queryResult.Where(i => i.Index == (startIndex + indexToChange)).Count() > 0)
                    {
                        // already in db -- just update it
                        m_PendingUpdates[startIndex + indexToChange] = values[indexToChange];
                        setTheseValues[indexToChange] = true;
                    }
                    else
                    {
                        if (addRow)
                        {
                            // not in db, so add it
                            m_PendingAdds[startIndex + indexToChange] = values[indexToChange];
                            setTheseValues[indexToChange] = true;
                        }
                        else
                        {
                            // A missing index without addRow only clears success. The other
                            // indices in the range are still cached and announced.
                            success = false;
                        }
                    }
                }
            }
            // notify of all changes that were made
            for (int i = 0; i < setTheseValues.Length; ++i)
            {
                if (setTheseValues[i])
                {
                    // Only flagged positions are announced. i + startIndex converts the array
                    // position back to the table index.
                    SendItemChanged(i + startIndex, values[i]);
                }
            }

            return success;
        }

        /// <summary>
        /// Gets the entire contents of this (arbitrary) cal file as a Dictionary of indices and their values.
        /// Has no side effects.  This may take some time depending on the size of the cal file.
        /// There is no guarantee against changes to the cal file while this method is executing.
        /// </summary>
        /// <returns>Unsorted Dictionary of indices and their values</returns>
        public Dictionary<int, double> GetTable()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return (Dictionary<int, double>)m_GetEntireTableGenericMethod.Invoke(this, new object[0]);
            }
        }

        /// <summary>
        /// Replaces the entire contents of this cal file with the given indices and values
        /// and notifies all listeners.
        /// </summary>
        /// <param name="values">The indices and values to write</param>
        public void CopyFrom(Dictionary<int, double> values)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                // Discards unsaved adds and updates first, so they are not applied on top of the
                // copied contents at the next submit.
                Dictionary<int, double> savedAdds = new Dictionary<int, double>(m_PendingAdds);
                Dictionary<int, double> savedUpdates = new Dictionary<int, double>(m_PendingUpdates);
                ClearPendingAdds();
                try
                {
                    m_CopyDictionaryGenericMethod.Invoke(this, new object[] { values });
                }
                catch (TargetInvocationException)
                {
                    m_PendingAdds = savedAdds;
                    m_PendingUpdates = savedUpdates;
                    throw;
                }
            }
            // Listeners are notified after the lock is released, once the copy has been submitted.
            DoNotify();
        }

        // Moves the pending adds and updates to the insert and update lists for the next submit
        private void AddNewIndexes<T>() where T : class, IGenericCalTable, new()
        {
            foreach (KeyValuePair<int, double> entry in m_PendingAdds)
            {
                // The flag is set only when there is something to queue, so empty pending
                // collections never force a flush.
                m_FlushNeeded = true;
                T newEntry = new T() { Index = entry.Key, Value = entry.Value };
                m_NeededInserts.Add(newEntry);
            }
            // Cleared after queueing so the same entries are not queued twice on the next call.
            m_PendingAdds.Clear();

            foreach (KeyValuePair<int, double> entry in m_PendingUpdates)
            {
                m_FlushNeeded = true;
                T updatedEntry = new T() { Index = entry.Key, Value = entry.Value };
                m_NeededUpdates.Add(updatedEntry);
            }
            // Updates are queued with Index as the key, which is why Index is mapped as the
            // primary key.
            m_PendingUpdates.Clear();
        }

        // Deletes all entries of the cal file table and sends the Blanked event
        private void Blank<T>() where T : class, IGenericCalTable, new()
        {
            IEnumerable<T> entriesToDelete;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                IQueryable<T> queryResults = from calFile in m_Factory.DataConnection.GetTable<T>() select calFile;
                entriesToDelete = queryResults.ToList();
            } // End lock

            // Queued inserts and updates are dropped so the submit only deletes and cannot
            // re-create the rows being removed.
            m_NeededDeletes.AddRange(entriesToDelete);
            m_NeededInserts.Clear();
            m_NeededUpdates.Clear();
            SafeSubmit();

            // Raised only after the deletes have been submitted.
            if (Blanked != null)
                Blanked(this);
        }

        // This is an invoke call to CopyHelper method that copies an entire destination table from the values given
        private void Copy<T>(Dictionary<int, double> values) where T : class, IGenericCalTable, new()
        {
            // delete everything in the destination table
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                IDbCommand deleteCmd = m_Factory.DataConnection.CreateCommand();
                // The table name is the one fixed in Initialize, so Initialize must have run
                // before this point.
                deleteCmd.CommandText = "DELETE FROM " + m_InternalTableName;
                // CommandTimeout is in seconds, so a large table may take a long time to clear.
                deleteCmd.CommandTimeout = 5000;

                try
                {
                    deleteCmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    PhysicsTrace.Trace(TraceEventType.Critical, "Error deleting table entries: {0}", ex.Message);
                    // If the delete fails nothing is inserted, so the table keeps its old
                    // contents.
                    throw;
                }

                // add Values from the dictionary to this table
                foreach (KeyValuePair<int, double> entry in values)
                {
                    T newEntry = new T() { Index = entry.Key, Value = entry.Value };

                    // Inserts are only queued here. SafeSubmit writes them while the lock is still
                    // held.
                    m_NeededInserts.Add(newEntry);
                }
                SafeSubmit();
            }
        }


        // Same as Copy Except using Reflection -- copies all entries from the source DB to
        // the cal file table on demand
        private void Copy<T>(DbConnection fromDb) where T : class, IGenericCalTable, new()
        {
            // first delete all entries in the destination table
            Blank<T>();

            // read all entries in the source table
            DbCommand queryCommand = fromDb.CreateCommand();
            // The column list is built from the destination connection string, while the rows are
            // read from fromDb.
            queryCommand.CommandText = GetSelectStatementWithAllColumnNames(m_InternalTableName, m_Factory.ConnectionString);
            queryCommand.CommandTimeout = 240;

            // this has to be in a using because we want it wrapped with queryCommand
            using (DbDataReader queryReader = queryCommand.ExecuteReader())
            {
                // build the destination table from the source table
                BulkCopyHelper table = new BulkCopyHelper(m_Factory.ConnectionString);
                try
                {
                    table.DestinationTableName = m_InternalTableName;
                    // Rows stream straight from the reader into the destination table. Pending
                    // adds and updates are not involved.
                    table.WriteToServer(queryReader);
                }
                catch (Exception ex)
                {
                    // Only the message of the inner error is kept in the new exception.
                    throw new Exception("Error in Copy" + Environment.NewLine + ex.Message);
                }
            }
        }

        // Same as NotifyAll except uses reflection caching -- this is a basic notification
        // method that reads the entire cal file contents into entries and pends them 
        // to the connected views via the ItemChanged event
        private void NotifyAll<T>() where T : class, IGenericCalTable, new()
        {
            List<T> notifyResult;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                try
                {
                    IQueryable<T> queryResults = from calfile in m_Factory.DataConnection.GetTable<T>() select calfile;
                    notifyResult = queryResults.ToList();
                }
                catch (DbException dbEx)
                {
                    PhysicsTrace.TraceException("Exception querying table " + m_InternalTableName, dbEx);
                    // On failure no events are sent at all, so listeners keep whatever they last
                    // saw.
                    m_Factory.LogAlignmentDataConstructionError(String.Format("Error querying table " + m_InternalTableName));
                    return;
                }
            } // End lock

            foreach (T entry in notifyResult)
            {
                // Unsaved updates override the stored value, so listeners see what GetValue would
                // return.
                if (m_PendingUpdates.ContainsKey(entry.Index))
                    SendItemChanged(entry.Index, m_PendingUpdates[entry.Index]);
                else
                    SendItemChanged(entry.Index, entry.Value);
            }

            // Pending adds are not in the table yet, so they are announced separately after the
            // stored rows.
            m_PendingAdds.Keys.ToList().ForEach(key => SendItemChanged(key, m_PendingAdds[key]));
        }

        // See BasicCalFile.Indices
        private List<int> GetIndices<T>() where T : class, IGenericCalTable
        {
            List<int> returnVal;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                try
                {
                    returnVal = (from calFile in m_Factory.DataConnection.GetTable<T>() select calFile.Index).ToList();
                }
                catch (DbException dbEx)
                {
                    PhysicsTrace.TraceException("Error querying indices for table " + m_InternalTableName, dbEx);
                    // A database error makes Indices return null rather than an empty list.
                    return null;
                }
            } // End lock

            // add in the pending adds
            returnVal.AddRange(m_PendingAdds.Keys.ToArray());
            return returnVal;
        }

        // Entire table selection
        private Dictionary<int, double> GetEntireTable<T>() where T : class, IGenericCalTable
        {
            Dictionary<int, double> returnDict;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // ToDictionary relies on Index being unique, which the primary key mapping
                // expresses.
                returnDict = (from calFile in m_Factory.DataConnection.GetTable<T>() select calFile).ToDictionary(k => k.Index, e => e.Value);
            }

            // Overlay order matters: stored rows first, then pending updates, then pending adds,
            // so the newest unsaved value wins.
            foreach (var entry in m_PendingUpdates)
            {
                returnDict[entry.Key] = entry.Value;
            }

            foreach (var entry in m_PendingAdds)
            {
                returnDict[entry.Key] = entry.Value;
            }

            return returnDict;
        }

        private Object GetInternalTable<T>() where T : class, IGenericCalTable
        {
            lock (AlignDataFactory.MainDataConnectionLock)
                return m_Factory.DataConnection.GetTable<T>();
        }

        // For flushing pending updates and deletes to the DB
        protected override void FlushTable()
        {
            // Skips the table flush when nothing has been queued since the last one.
            if (m_FlushNeeded)
            {
                FlushByTableName(m_InternalTableName);
                m_FlushNeeded = false;
            }
        }

        // Query Table given an index, used by Get/SetFileValue
        private IQueryable<T> QueryTable<T>(int selectIndex, DataConnection conn) where T : class, IGenericCalTable
        {
            return conn.GetTable<T>().Where(calFile => calFile.Index.Equals(selectIndex));
        }

        // Helper to send the item changed event
        private void SendItemChanged(int index, double value)
        {
            if (ItemChanged != null)
                ItemChanged(this, new CalFileChangedEventArgs(index, value));
        }

        // Initialize -- The main load job other than the constructor -- builds reflection methods
        // and builds cal file type for use with linq to DB
        protected override void Initialize()
        {
            // Runs once per instance. Every public entry point calls it inside the connection lock
            // before using the cached methods.
            if (!m_Initialized)
            {
                #region "Build Type String"
                // first build a proper tableName 
                string tableName = m_FileName + m_FileNameExtension;

                // this is a hack to fix this problem
                // with RX/TX in a Pxa
                if (m_FamilyList != null && m_CurrentFamily != null)
                {
                    // Deal with UXA where is can be PXAs.
                    if (m_CurrentFamily == "UXA"
                        && !m_FamilyList.Contains("UXA", StringComparer.InvariantCultureIgnoreCase))
                    {
                        if (m_FamilyList.Contains("PXA", StringComparer.InvariantCultureIgnoreCase))
                        {
                            tableName = m_FileName + m_FileNameExtension + "_PXA";
                        }
                    }
                    else if (m_FamilyList.Contains(m_CurrentFamily, StringComparer.InvariantCultureIgnoreCase))
                        tableName = m_FileName + m_FileNameExtension + "_" + m_CurrentFamily;
                }
                // An empty default column falls back to "Value". An explicitly set
                // CurrentValueColumn is never overridden here.
                if (CurrentValueColumn == null)
                {
                    if ((DefaultValueColumn == null) || DefaultValueColumn.Equals(""))
                    {
                        CurrentValueColumn = "Value";
                    }
                    else
                    {
                        CurrentValueColumn = DefaultValueColumn;
                    }

                }
                // Build type
                m_GenCalTableType = BuildCalTableType(tableName);

                #endregion

                #region "Reflection"
                // setup reflection method caches
                MethodInfo gvMethodInfo = typeof(BasicCalFile).GetMethod("GetFileValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // Each generic helper is closed over the generated type once and then called
                // through Invoke. This is needed because the row type exists only at run time.
                m_GetValueGenericMethod = gvMethodInfo.MakeGenericMethod(m_GenCalTableType);

                MethodInfo svMethodInfo = typeof(BasicCalFile).GetMethod("SetFileValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m_SetValueGenericMethod = svMethodInfo.MakeGenericMethod(m_GenCalTableType);

                MethodInfo anMethodInfo = typeof(BasicCalFile).GetMethod("AddNewIndexes", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m_AddNewIndexesGenericMethod = anMethodInfo.MakeGenericMethod(m_GenCalTableType);

                MethodInfo blMethodInfo = typeof(BasicCalFile).GetMethod("Blank", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m_BlankGenericMethod = blMethodInfo.MakeGenericMethod(m_GenCalTableType);

                // Copy has two overloads, so the parameter types are needed to pick one. Without
                // them GetMethod would report an ambiguous match.
                MethodInfo cpMethodInfo = typeof(BasicCalFile).GetMethod("Copy", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(DbConnection) }, null);
                m_CopyGenericMethod = cpMethodInfo.MakeGenericMethod(m_GenCalTableType);

                MethodInfo cpdictMethodInfo = typeof(BasicCalFile).GetMethod("Copy", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(Dictionary<int, double>) }, null);
                m_CopyDictionaryGenericMethod = cpdictMethodInfo.MakeGenericMethod(m_GenCalTableType);

                MethodInfo naMethodInfo = typeof(BasicCalFile).GetMethod("NotifyAll", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m_NotifyAllGenericMethod = naMethodInfo.MakeGenericMethod(m_GenCalTableType);

                MethodInfo giMethodInfo = typeof(BasicCalFile).GetMethod("GetIndices", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m_GetIndicesGenericMethod = giMethodInfo.MakeGenericMethod(m_GenCalTableType);

                MethodInfo gitMethodInfo = typeof(BasicCalFile).GetMethod("GetInternalTable", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m_GetInternalTableGenericMethod = gitMethodInfo.MakeGenericMethod(m_GenCalTableType);

                MethodInfo svrMethodInfo = typeof(BasicCalFile).GetMethod("SetFileRange", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m_SetRangeGenericMethod = svrMethodInfo.MakeGenericMethod(m_GenCalTableType);

                // Matches only non-public methods, which is enough because GetEntireTable is
                // private.
                MethodInfo getEntireTableMethodInfo = typeof(BasicCalFile).GetMethod("GetEntireTable", BindingFlags.Instance | BindingFlags.NonPublic);
                m_GetEntireTableGenericMethod = getEntireTableMethodInfo.MakeGenericMethod(m_GenCalTableType);

                m_Initialized = true;

                #endregion
            }
        }

        /// <summary>
        /// Drops unsaved changes without touching the database or raising events.
        /// </summary>
        protected override void ClearPendingAdds()
        {
            m_PendingAdds.Clear();
            m_PendingUpdates.Clear();
        }

        protected override bool ValidItemChangedHandler()
        {
            return (ItemChanged != null);
        }

        // Type building functions
        private static AssemblyBuilder m_AssemblyBuilder;
        private static ModuleBuilder m_ModuleBuilder;
        /// <summary>
        /// The dynamic module is shared by every instance, so each generated type is named after
        /// its table within that one module.
        /// </summary>
        private Type BuildCalTableType(string tableName)
        {
            m_InternalTableName = tableName;
    
            // Generic assembly name that all tables reside in, build them on demand
            string assemblyName = "GenericCalTable";

            AssemblyName newAssemblyName = new AssemblyName(assemblyName);
            // The assembly and module are created once, on first use, and reused for every later
            // table type.
            if (m_AssemblyBuilder == null)
            {
                m_AssemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(newAssemblyName, AssemblyBuilderAccess.RunAndSave);
                m_ModuleBuilder = m_AssemblyBuilder.DefineDynamicModule(assemblyName);
            }
            // Build our new type with a module

            TypeBuilder newTypeBuilder = m_ModuleBuilder.DefineType(tableName, TypeAttributes.Public);

            // Indicate that we will implement the IGenericCalTable Requirement
            newTypeBuilder.AddInterfaceImplementation(typeof(IGenericCalTable));

            // Add the Index property and the field it works on
            PropertyBuilder indexPropBuilder = BuildFieldAndProperty(newTypeBuilder, "Index",
                typeof(int), typeof(IGenericCalTable));

            // Add the Value Property
            PropertyBuilder valuePropBuilder = BuildFieldAndProperty(newTypeBuilder, "Value",
                typeof(double), typeof(IGenericCalTable));
          

            // Now we'll add the necessary attributes to link the LinqToDB with this table which
            // we are generating
            Type tableAttrType = typeof(TableAttribute);
            PropertyInfo[] tableProperties = tableAttrType.GetProperties();
            CustomAttributeBuilder tableAttrBuilder = new CustomAttributeBuilder(
                typeof(TableAttribute).GetConstructor(Type.EmptyTypes), new object[0],
                new PropertyInfo[] { tableAttrType.GetProperty("Name") },
                new object[] { tableName });

            // Add Table attribute to Class
            newTypeBuilder.SetCustomAttribute(tableAttrBuilder);

            // Add column attribute to the Index
            Type colAttrType = typeof(ColumnAttribute);
            CustomAttributeBuilder indexColumnAttrBuilder = new CustomAttributeBuilder(
                colAttrType.GetConstructor(Type.EmptyTypes), new object[0],
                new PropertyInfo[] { colAttrType.GetProperty("Storage"), colAttrType.GetProperty("DbType"), colAttrType.GetProperty("IsPrimaryKey") },
                new object[] { "m_Index", "Int NOT NULL", true });

            indexPropBuilder.SetCustomAttribute(indexColumnAttrBuilder);

            // Add column attribute
            CustomAttributeBuilder valueColumnAttrBuilder = new CustomAttributeBuilder(
                colAttrType.GetConstructor(Type.EmptyTypes), new object[0],
                new PropertyInfo[] { colAttrType.GetProperty("Name"), colAttrType.GetProperty("Storage"), colAttrType.GetProperty("DbType") },
                new object[] { m_CurrentValueColumn, "m_Value", "Double NOT NULL" });

            valuePropBuilder.SetCustomAttribute(valueColumnAttrBuilder);
            // CreateType finalizes the type. Attributes and members cannot be added after this
            // call.
            return newTypeBuilder.CreateType();

        }
    }
}
