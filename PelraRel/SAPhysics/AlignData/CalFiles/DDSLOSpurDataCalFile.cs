using System;
using LinqToDB;
using System.Collections.Generic;
using PelraRel.Physics.Logging;
using System.Linq;
using System.Linq.Expressions;
using System.Diagnostics;
using System.Reflection;

#if MYSQLCOPY
using MySql.Data.MySqlClient;
#else
using System.Data.SqlClient;
#endif

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class DDSLOSpurDataCalFile : BaseCalFile
    {
        #region *** Public interface ***

        /// <summary>
        /// Defines the handler for the ItemChanged event
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The arguments for this event.</param>
        public delegate void ItemChangedEventHandler(object sender, DDSLOSpurDataChangedEventArgs e);

        /// <summary>
        /// This event is raised when an new value is stored or an existing value is modified
        /// </summary>
        public event ItemChangedEventHandler ItemChanged;


        /// <summary>
        /// Nested cal table accessor, get/set by table index. Think of this like an array
        /// that is preserved between test sessions
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public DDSStandardSpurDataCalRow this[int index]
        {
            get
            {
                DDSStandardSpurDataCalRow rtn = GetRow(index);
                if (rtn == null)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
                return rtn;
            }
            set
            {
                bool result = SetRow(index, value, false);
                if (!result)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
            }

        }

        /// <summary>
        /// Get the list of valid indices for this cal file
        /// </summary>
        ///  
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [System.Xml.Serialization.XmlIgnore]
        public List<int> Indices
        {
            get
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    return GetIndices();
                }
            }

        }

        /// <summary>
        /// Gets a specified row from the DDSStandardSpurData cal file table
        /// </summary>
        /// <param name="index">Index of the row to fetch.</param>
        /// <returns>Requested row is returned if it exists, null otherwise.</returns>
        public DDSStandardSpurDataCalRow GetRow(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return GetFileRow(index);
            }
        }

        /// <summary>
        /// Query the entire DDSStandardSpurData cal file table from the database and returns a Dictionary of all rows in the table. 
        /// </summary>
        /// <returns>Returns a Dictionary keyed by the spur high limit DDS frequency</returns>
        public Dictionary<double, DDSStandardSpurDataCalRow> GetFreqIndexTable()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return GetEntireTableByFreq();
            }
        }
        /// <summary>
        /// Add or update a row in the DDSStandardSpurData cal file table.
        /// </summary>
        /// <param name="index">Index of the row to add or update</param>
        /// <param name="value">DDSStandardSpurData Row to add or update.</param>
        /// <param name="addRow">Whether to add the row if it does not already exist.</param>
        /// <returns>True if the row was added or updated, false otherwise. Note that the user is notified of the changes asynchronously.</returns>
        public bool SetRow(int index, DDSStandardSpurDataCalRow value, bool addRow)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return SetFileRow(index, value, addRow);
            }
        }

        /// <summary>
        /// Delete all rows of the DDSStandardSpurData cal file table and notify listeners.
        /// </summary>
        public void ClearAndUpdateTable()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                Copy(new Dictionary<int, DDSStandardSpurDataCalRow>());
            }
            DoNotify();
        }

        #endregion

        #region *** Implementation of abstract methods ***

        /// <summary>
        /// DDSStandardSpurData specific cal file initialization
        /// </summary>
        protected override void Initialize()
        {
            if (!m_Initialized)
            {
                m_InternalTableName = m_FileName;

                if (CurrentValueColumn == null)
                {
                    CurrentValueColumn = "Value";
                }

                // DDSStandardSpurData specific initializations
                m_GenCalTableType = typeof(DDSStandardSpurDataCalTable);
                m_AddNewIndexesGenericMethod = typeof(DDSLOSpurDataCalFile).GetMethod("AddNewIndexes", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m_CopyGenericMethod = typeof(DDSLOSpurDataCalFile).GetMethod("Copy", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(System.Data.Common.DbConnection) }, null);
                m_NotifyAllGenericMethod = typeof(DDSLOSpurDataCalFile).GetMethod("NotifyAll", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m_GetInternalTableGenericMethod = typeof(DDSLOSpurDataCalFile).GetMethod("GetInternalTable", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m_Initialized = true;
            }
        }

        /// <summary>
        /// DDSStandardSpurData specific clear pending routine.
        /// </summary>
        protected override void ClearPendingAdds()
        {
            m_PendingAdds.Clear();
            m_PendingUpdates.Clear();
        }

        /// <summary>
        /// See if there is at least one handler for the ItemChanged event.
        /// </summary>
        protected override bool ValidItemChangedHandler()
        {
            return ItemChanged != null;
        }

        /// <summary>
        /// Flush new and updated DDSStandardSpurData cal file table rows to the database
        /// </summary>
        protected override void FlushTable()
        {
            if (m_FlushNeeded)
            {
                FlushByTableName(m_InternalTableName);
                m_FlushNeeded = false;
            }
        }
        #endregion

        #region *** Private members ***

        /// <summary>
        /// Helper to query a full cal file table row from the database
        /// </summary>
        /// <param name="selectIndex">Index of the row to query</param>
        /// <returns>Query result </returns>
        private IQueryable<DDSStandardSpurDataCalTable> QueryRow(int selectIndex, LinqToDB.Data.DataConnection conn)
        {
            return from calFile in conn.GetTable<DDSStandardSpurDataCalTable>()
                   where calFile.Index.Equals(selectIndex)
                   select calFile;
        }

        /// <summary>
        /// Retrieves a row from the DDSStandardSpurData cal file table
        /// </summary>
        /// <param name="index">Index of the record to retrieve</param>
        /// <returns>Null if row does not exist, a CalRow otherwise</returns>
        private DDSStandardSpurDataCalRow GetFileRow(int index)
        {
            DDSStandardSpurDataCalRow rtn = null;

            // 1. Check for pending updates
            if (m_PendingUpdates.ContainsKey(index))
            {
                rtn = m_PendingUpdates[index];
                return rtn;
            }

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // Query for the row
                var result = QueryRow(index, m_Factory.DataConnection);

                foreach (var k in result)
                {
                    rtn = new DDSStandardSpurDataCalRow(k.SpurLoLimitDdsFreq, k.SpurHiLimitDdsFreq, k.SpurDdsHarm, k.SpurClkHarm, k.AvoidXOnly);
                    break;
                }
            }

            // 2. If a row was retrieved, return it
            if (rtn != null)
            {
                return rtn;
            }

            // 3. If a row is pending and not yet updated, return it.
            if (m_PendingAdds.ContainsKey(index))
            {
                rtn = m_PendingAdds[index];
            }

            // 4. Return 
            return rtn;
        }

        /// <summary>
        /// Adds or updates a row in the DDSStandardSpurData cal file
        /// </summary>
        /// <param name="index">Index to store</param>
        /// <param name="valueRow">Value to store</param>
        /// <param name="addRow">Whether to add the row if it does not already exist.</param>
        /// <returns>True if successful, false otherwise.</returns>
        private bool SetFileRow(int index, DDSStandardSpurDataCalRow valueRow, bool addRow)
        {

            // Helper check for existing
            bool entryExists = false;

            // 1. Check for an existing entry in the database
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var query = QueryRow(index, m_Factory.DataConnection);

                foreach (var k in query)
                {
                    entryExists = true;
                    break;
                }
            }

            // 2. If the entry exists, mark it as pending update
            if (entryExists)
            {
                m_PendingUpdates[index] = valueRow;
                SendItemChanged(index, valueRow);
                return true;
            }

            // 3. Otherwise if entry is pending, update it.
            else if (m_PendingAdds.ContainsKey(index))
            {
                m_PendingAdds[index] = valueRow;
                SendItemChanged(index, valueRow);
                return true;
            }

            // 4. Otherwise, add the row if that is selected
            else if (addRow)
            {
                m_PendingAdds[index] = valueRow;
                SendItemChanged(index, valueRow);
                return true;
            }

            // 5. All other cases failed. 
            return false;
        }

        /// <summary>
        /// Add or update the DDSStandardSpurData cal file
        /// </summary>
        private void AddNewIndexes()
        {
            // 1. Handle pending adds
            foreach (KeyValuePair<int, DDSStandardSpurDataCalRow> pending in m_PendingAdds)
            {
                var newEntry = new DDSStandardSpurDataCalTable
                {
                    Index = pending.Key,
                    SpurLoLimitDdsFreq = pending.Value.SpurLoLimitDdsFreq, SpurHiLimitDdsFreq = pending.Value.SpurHiLimitDdsFreq, SpurDdsHarm = pending.Value.SpurDdsHarm, SpurClkHarm = pending.Value.SpurClkHarm, AvoidXOnly = pending.Value.AvoidXOnly
                };

                m_NeededInserts.Add(newEntry);
                m_FlushNeeded = true;
            }

            m_PendingAdds.Clear();

            // 2. Update any pending updates
            foreach (KeyValuePair<int, DDSStandardSpurDataCalRow> pending in m_PendingUpdates)
            {
                var row = new DDSStandardSpurDataCalTable
                {
                    Index = pending.Key,
                    SpurLoLimitDdsFreq = pending.Value.SpurLoLimitDdsFreq, SpurHiLimitDdsFreq = pending.Value.SpurHiLimitDdsFreq, SpurDdsHarm = pending.Value.SpurDdsHarm, SpurClkHarm = pending.Value.SpurClkHarm, AvoidXOnly = pending.Value.AvoidXOnly
                };

                m_NeededUpdates.Add(row);
                m_FlushNeeded = true;
            }

            m_PendingUpdates.Clear();
        }


        /// <summary>
        /// Provides an optimized copy operation to move an entire table from an external 
        /// data connection into this cal file.
        /// </summary>
        /// <param name="fromDb">External database connection</param>
        private void Copy(System.Data.Common.DbConnection fromDb)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var allEntries = from calFile in m_Factory.DataConnection.GetTable<DDSStandardSpurDataCalTable>()
                                 select calFile;

                m_NeededDeletes.AddRange(allEntries);
            }
            SafeSubmit();

            // Copy the new ones after the delete is complete
            var cmd = fromDb.CreateCommand();
            cmd.CommandText = "SELECT * FROM " + m_InternalTableName;
            cmd.CommandTimeout = 240;

            using (var reader = cmd.ExecuteReader())
            {
                // Needed for the MySQL component
                BaseCalFile.BulkCopyHelper bcp = new BaseCalFile.BulkCopyHelper(m_Factory.ConnectionString);
                try
                {
                    bcp.DestinationTableName = m_InternalTableName;
                    bcp.WriteToServer(reader);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error in Copy" + Environment.NewLine + ex.Message);
                }
            }
        }

        /// <summary>
        /// Provides an optimized copy operation to move an entire table from a Dictionary into
        /// this cal file.
        /// </summary>
        /// <param name="values">An Dictionary containing rows to copy into the cal file table.</param>
        private void Copy(Dictionary<int, DDSStandardSpurDataCalRow> values)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // Delete everything first
                var cmd = m_Factory.DataConnection.CreateCommand();
                cmd.CommandText = "DELETE FROM " + m_InternalTableName;
                cmd.CommandTimeout = 5000;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    PhysicsTrace.Trace(TraceEventType.Critical, "Error deleting table entries: {0}", ex.Message);
                    return;
                }
            }
            foreach (KeyValuePair<int, DDSStandardSpurDataCalRow> entry in values)
            {
                var newEntry = new DDSStandardSpurDataCalTable
                {
                    Index = entry.Key,
                    SpurLoLimitDdsFreq = entry.Value.SpurLoLimitDdsFreq, SpurHiLimitDdsFreq = entry.Value.SpurHiLimitDdsFreq, SpurDdsHarm = entry.Value.SpurDdsHarm, SpurClkHarm = entry.Value.SpurClkHarm, AvoidXOnly = entry.Value.AvoidXOnly
                };

                m_NeededInserts.Add(newEntry);
            }

            SafeSubmit();
        }

        private object GetInternalTable()
        {
            // This function is called to support the copy between cal files

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                return m_Factory.DataConnection.GetTable<DDSStandardSpurDataCalTable>();
            }
        }

        /// <summary>
        /// Sends notifications about all objects in the table. Forces a update event handler to update itself
        /// </summary>
        private void NotifyAll()
        {
            try
            {
                List<DDSStandardSpurDataCalTable> allRows;

                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    var result = from calfile in m_Factory.DataConnection.GetTable<DDSStandardSpurDataCalTable>()
                                 select calfile;

                    allRows = result.ToList<DDSStandardSpurDataCalTable>();
                }

                foreach (var row in allRows)
                {
                    var rowData = (DDSStandardSpurDataCalRow)row;

                    if (m_PendingUpdates.ContainsKey(row.Index))
                    {
                        // See if we have a pending version of this cal value
                        rowData = m_PendingUpdates[row.Index];
                    }

                    SendItemChanged(row.Index, rowData);
                }

                foreach (KeyValuePair<int, DDSStandardSpurDataCalRow> row in m_PendingAdds)
                {
                    SendItemChanged(row.Key, row.Value);
                }
            }
            catch (Exception)
            {
            }
        }

        private List<int> GetIndices()
        {
            List<int> rtnList;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // Reset and load table with new entries
                var result = from calFile in m_Factory.DataConnection.GetTable<DDSStandardSpurDataCalTable>()
                             select calFile.Index;

                rtnList = result.ToList();
            }

            rtnList.AddRange(m_PendingAdds.Keys.ToArray());

            return rtnList;
        }

        private Dictionary<double, DDSStandardSpurDataCalRow> GetEntireTableByFreq()
        {
            Dictionary<double, DDSStandardSpurDataCalRow> rtnVal;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // Reset and load table with new entries
                var result = from calFile in m_Factory.DataConnection.GetTable<DDSStandardSpurDataCalTable>()
                             select calFile;

                rtnVal = result.ToDictionary(k => k.SpurHiLimitDdsFreq, e => (DDSStandardSpurDataCalRow)e);
            }

            return rtnVal;
        }

        #endregion

        #region *** Private Fields ***
        private Dictionary<int, DDSStandardSpurDataCalRow> m_PendingAdds;       // Storage for pending DDSStandardSpurData cal file additions
        private Dictionary<int, DDSStandardSpurDataCalRow> m_PendingUpdates;    // Storage for pending DDSStandardSpurData cal file updates

        private string m_InternalTableName;
        private bool m_FlushNeeded;

        #endregion

        #region *** Ctor/Dtor ***
        public DDSLOSpurDataCalFile()
        {
            m_PendingAdds = new Dictionary<int, DDSStandardSpurDataCalRow>();
            m_PendingUpdates = new Dictionary<int, DDSStandardSpurDataCalRow>();
            m_FileName = "DDSStandardSpurData";
        }

        #endregion

        #region *** SendItemChanged ***

        private void SendItemChanged(int index, DDSStandardSpurDataCalRow value)
        {
            ItemChanged?.Invoke(this, new DDSLOSpurDataChangedEventArgs(index, value));
        }
        #endregion
    }
}
