/*
 * Maps a calibration table of string index and string value pairs onto a database table whose row
 * type is emitted at runtime, since the table name and column names are known only from settings.
 * Initialize builds that row type and binds each private generic worker to it by reflection; every
 * public member takes the shared connection lock, calls Initialize, then invokes the bound worker.
 * Edits are held in pending add and update dictionaries that reads overlay on database rows, until
 * AddNewIndexes turns them into queued inserts and updates and FlushTable writes them. Changes
 * raise ItemChanged, and a separate event-args class carries flatness master and value rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml.Serialization;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using PelraRel.Physics.Logging;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    #region String Cal File
	
    public class StringCalFile : BaseCalFile
    {
        public delegate void ItemChangedEventHandler(object sender, StringCalFileChangedEventArgs e);
        public event ItemChangedEventHandler ItemChanged;

        private string m_InternalTableName;
        private string m_IndexColumnName;
        private MethodInfo m_GetValueGenericMethod;
        private MethodInfo m_SetValueGenericMethod;
        private MethodInfo m_GetIndicesGenericMethod;
        private MethodInfo m_GetEntireTableGenericMethod;
        private MethodInfo m_CopyDictionaryGenericMethod;
        private Dictionary<string, string> m_PendingAdds;
        private Dictionary<string, string> m_PendingUpdates;
        private static AssemblyBuilder m_AssemblyBuilder;
        private static ModuleBuilder m_ModuleBuilder;
        private bool m_FlushNeeded;

        public StringCalFile()
        {
            m_PendingAdds = new Dictionary<string, string>();
            m_PendingUpdates = new Dictionary<string, string>();
        }

        /// <summary>
        /// Can only be set before Initialize, because the emitted row type fixes the index column
        /// name in its mapping attribute.
        /// </summary>
        public string IndexColumnName
        {
            get { return m_IndexColumnName; }
            set
            {
                if (!m_Initialized)
                    m_IndexColumnName = value;
                else
                    throw new AlreadyInitializedException("Can't set IndexColumnName anymore");
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string this[string index]
        {
            // GetValue returns null when the index is in neither the database nor the pending
            // edits, and that is turned into an exception here.
            get
            {
                string v = GetValue(index);
                if (v == null)
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                return v;
            }
            // Passes addRow as false, so assigning through the indexer can change an existing
            // index but never create one; use SetValue with addRow true to add.
            set
            {
                if (!SetValue(index, value, false))
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [XmlIgnore]
        public List<string> Indices
        {
            get
            {
                // Initialize runs under the same lock as the query so that the row type and bound
                // methods exist before the call.
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    return (List<string>)m_GetIndicesGenericMethod.Invoke(this, new object[0]);
                }
            }
        }

        public string GetValue(string index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return (string)m_GetValueGenericMethod.Invoke(this, new object[] { index });
            }
        }

        public bool SetValue(string index, string value, bool addRow)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return (bool)m_SetValueGenericMethod.Invoke(this, new object[] { index, value, addRow });
            }
        }

        public Dictionary<string, string> GetTable()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return (Dictionary<string, string>)m_GetEntireTableGenericMethod.Invoke(this, new object[0]);
            }
        }

        /// <summary>
        /// Replaces the whole table with the given pairs; pending edits are dropped first so they
        /// can't overlay the new contents, and DoNotify runs after the lock is released.
        /// </summary>
        public void CopyFrom(Dictionary<string, string> values)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                ClearPendingAdds();
                m_CopyDictionaryGenericMethod.Invoke(this, new object[] { values });
            }
            DoNotify();
        }

        #region Protected methods

        protected override void Initialize()
        {
            if (!m_Initialized)
            {
                // The family suffix is added only when the current family appears in the family
                // list, compared without case: file name "Gain", extension "Ext" and family "a"
                // with "A" in the list give "GainExt_a".
                string tableName = m_FileName + m_FileNameExtension;
                if ((m_FamilyList != null) && (m_CurrentFamily != null))
                {
                    if (m_FamilyList.Contains(m_CurrentFamily, StringComparer.InvariantCultureIgnoreCase))
                    {
                        tableName = m_FileName + m_FileNameExtension + "_" + m_CurrentFamily;
                    }
                }

                // The value column falls back from an explicitly set column, to a non-empty
                // default column, to "Value".
                if (CurrentValueColumn == null)
                {
                    if ((DefaultValueColumn != null) && (DefaultValueColumn.Equals("") == false))
                        CurrentValueColumn = DefaultValueColumn;
                    else
                        CurrentValueColumn = "Value";          // the default column
                }

                if ((IndexColumnName == null)
                    || (String.IsNullOrWhiteSpace(IndexColumnName) == true))
                {
                    m_IndexColumnName = "Index";
                }

                // Also stores the table name in m_InternalTableName, which the raw SQL and bulk
                // copy in the Copy workers depend on.
                m_GenCalTableType = BuildCalTableType(tableName);

                MethodInfo getValueMethod = typeof(StringCalFile).GetMethod("GetFileValue", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                m_GetValueGenericMethod = getValueMethod.MakeGenericMethod(m_GenCalTableType);

                MethodInfo setValueMethod = typeof(StringCalFile).GetMethod("SetFileValue", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                m_SetValueGenericMethod = setValueMethod.MakeGenericMethod(m_GenCalTableType);

                MethodInfo addIndexesMethod = typeof(StringCalFile).GetMethod("AddNewIndexes", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                m_AddNewIndexesGenericMethod = addIndexesMethod.MakeGenericMethod(m_GenCalTableType);

                // The two Copy overloads share a name, so the parameter type array picks the
                // DbConnection one here and the Dictionary one below.
                MethodInfo copyMethod = typeof(StringCalFile).GetMethod("Copy", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new Type[] { typeof(DbConnection) }, null);
                m_CopyGenericMethod = copyMethod.MakeGenericMethod(m_GenCalTableType);

                MethodInfo copyDictionaryMethod = typeof(StringCalFile).GetMethod("Copy", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new Type[] { typeof(Dictionary<string, string>) }, null);
                m_CopyDictionaryGenericMethod = copyDictionaryMethod.MakeGenericMethod(m_GenCalTableType);

                MethodInfo notifyMethod = typeof(StringCalFile).GetMethod("NotifyAll", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                m_NotifyAllGenericMethod = notifyMethod.MakeGenericMethod(m_GenCalTableType);

                MethodInfo getIndicesMethod = typeof(StringCalFile).GetMethod("GetIndices", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                m_GetIndicesGenericMethod = getIndicesMethod.MakeGenericMethod(m_GenCalTableType);

                MethodInfo getInternalTableMethod = typeof(StringCalFile).GetMethod("GetInternalTable", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                m_GetInternalTableGenericMethod = getInternalTableMethod.MakeGenericMethod(m_GenCalTableType);

                // Looked up with Instance and NonPublic flags only, which is enough because
                // GetEntireTable is private.
                MethodInfo getEntireTableMethod = typeof(StringCalFile).GetMethod("GetEntireTable", BindingFlags.Instance | BindingFlags.NonPublic);
                m_GetEntireTableGenericMethod = getEntireTableMethod.MakeGenericMethod(m_GenCalTableType);

                // Set last, so a failure while building the type or binding a method leaves the
                // file uninitialized and the next call tries again.
                m_Initialized = true;
            }
        }

        protected override void FlushTable()
        {
            // The flag is set only when AddNewIndexes queued at least one row, so a file with no
            // edits is not flushed.
            if (m_FlushNeeded)
            {
                FlushByTableName(m_InternalTableName);
                m_FlushNeeded = false;
            }
        }

        /// <summary>
        /// Clears both dictionaries, so pending updates are discarded along with pending adds.
        /// </summary>
        protected override void ClearPendingAdds()
        {
            m_PendingAdds.Clear();
            m_PendingUpdates.Clear();
        }

        /// <summary>
        /// Reports whether anyone is subscribed to ItemChanged.
        /// </summary>
        protected override bool ValidItemChangedHandler()
        {
            return (ItemChanged != null);
        }

        #endregion

        #region Internals

        /// <summary>
        /// Returns a deferred query; it runs only when enumerated, so callers enumerate it while
        /// holding the connection lock.
        /// </summary>
        private IQueryable<T> QueryRow<T>(string selectIndex, DataConnection conn) where T : class, IStringCalTable 
        {
            return from calFile in conn.GetTable<T>()
                   where calFile.Index.Equals(selectIndex)
                   select calFile;
        }

        /// <summary>
        /// Lookup order is pending update, then database row, then pending add: for an index with
        /// database value "1" and pending update "2", the result is "2" and the database is not
        /// queried.
        /// </summary>
        private string GetFileValue<T>(string index) where T : class, IStringCalTable 
        {
            string v = null;
            if(m_PendingUpdates.ContainsKey(index))
            {
                v = m_PendingUpdates[index];
                return v;
            }
            else
            {
                // The caller already holds this lock; Monitor locks are re-entrant, so taking it
                // again does not block.
                lock(AlignDataFactory.MainDataConnectionLock)
                {
                    IQueryable<T> rows = QueryRow<T>(index, m_Factory.DataConnection);
    
                    foreach (T row in rows)
                    {
                        v = row.Value;
                        break;
                    }
                }
    
                if (v == null)
                {
                    if(m_PendingAdds.ContainsKey(index))
                    {
                        v = m_PendingAdds[index];
                    }
                }
            }
            return v;
        }

        /// <summary>
        /// A database match means the index exists; the new value is then recorded as a pending
        /// update, which reads and GetEntireTable return until it is flushed.
        /// </summary>
        private bool SetFileValue<T>(string index, string value, bool addRow) where T : class, IStringCalTable, new()
        {
            bool success = false;

            lock(AlignDataFactory.MainDataConnectionLock)
            {
                IQueryable<T> rows = QueryRow<T>(index, m_Factory.DataConnection);

                // Only the first matching row is used; the index column is the primary key, so at
                // most one row is expected.
                foreach (T row in rows)
                {
                    row.Value = value;
                    success = true;
                    break;
                }
            }

            if (success)
            {
                m_PendingUpdates[index] = value;
                // Called while SetValue still holds the connection lock, so ItemChanged handlers
                // run inside it.
                SendItemChanged(index, value);
                return true;
            }

            // An index added earlier but not yet flushed is changed in place, even when addRow is
            // false.
            if (m_PendingAdds.ContainsKey(index))
            {
                m_PendingAdds[index] = value;
                SendItemChanged(index, value);
                return true;
            }

            if (addRow)
            {
                m_PendingAdds[index] = value;
                SendItemChanged(index, value);
                return true;
            }

            // Reached only when the index is unknown everywhere and addRow is false; the indexer
            // setter turns this into an exception.
            return false;
        }

        /// <summary>
        /// Moves every pending edit into the queued insert and update lists as new row objects and
        /// empties both dictionaries, so a value is queued once per flush cycle.
        /// </summary>
        private void AddNewIndexes<T>() where T : class, IStringCalTable, new()
        {
            foreach (var item in m_PendingAdds)
            {
                T row = new T { Index = item.Key, Value = item.Value };
                m_NeededInserts.Add(row);
                m_FlushNeeded = true;
            }
            m_PendingAdds.Clear();

            foreach (var item in m_PendingUpdates)
            {
                T row = new T { Index = item.Key, Value = item.Value };
                m_NeededUpdates.Add(row);
                m_FlushNeeded = true;
            }
            m_PendingUpdates.Clear();
        }

        /// <summary>
        /// Replaces this table's rows with those of the same-named table in another database: all
        /// current rows are queued for deletion and submitted first, then the source rows are
        /// streamed in by bulk copy.
        /// </summary>
        private void Copy<T>(DbConnection fromDb) where T : class, IStringCalTable 
        {
            lock(AlignDataFactory.MainDataConnectionLock)
            {
                IQueryable<T> query = from calFile in m_Factory.DataConnection.GetTable<T>() select calFile;
                List<T> rows = query.ToList();
                m_NeededDeletes.AddRange(rows);
            }
            
            SafeSubmit();

            DbCommand cmd = fromDb.CreateCommand();
            cmd.CommandText = GetSelectStatementWithAllColumnNames(m_InternalTableName, m_Factory.ConnectionString);
            // Timeout in seconds for the source select.
            cmd.CommandTimeout = 240;

            using (DbDataReader rdr = cmd.ExecuteReader())
            {
                BulkCopyHelper bulkCopy = new BulkCopyHelper(m_Factory.ConnectionString);
                try
                {
                    bulkCopy.DestinationTableName = m_InternalTableName;
                    bulkCopy.WriteToServer(rdr);
                }
                catch (Exception ex)
                {
                    // Only the inner message is kept; the original exception and its stack are not
                    // attached.
                    throw new Exception("Error in Copy" + Environment.NewLine +
                        ex.Message);
                }
            }
        }

        private void Copy<T>(Dictionary<string, string> values) where T : class, IStringCalTable, new()
        {
            // Unlike the DbConnection overload, existing rows are removed with one DELETE
            // statement rather than queued deletes.
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                IDbCommand cmd = m_Factory.DataConnection.CreateCommand();
                cmd.CommandText = "DELETE FROM " + m_InternalTableName;
                cmd.CommandTimeout = 5000;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    // When the delete fails the method logs and returns without inserting, so the
                    // table keeps its old contents and no exception reaches the caller.
                    PhysicsTrace.Trace(TraceEventType.Critical, "Error deleting table entries: {0}", e.Message);
                    return;
                }
            }

            // Each pair becomes a queued insert; SafeSubmit then writes them after the delete has
            // already cleared the table.
            foreach (KeyValuePair<string, string> pair in values)
            {
                T row = new T { Index = pair.Key, Value = pair.Value };
                m_NeededInserts.Add(row);
            }
            SafeSubmit();
        }

        /// <summary>
        /// Raises ItemChanged once for each database row; pending adds are not in the database yet
        /// and so are not announced here.
        /// </summary>
        private void NotifyAll<T>() where T : class, IStringCalTable, new()
        {
            List<T> allRows;
            lock(AlignDataFactory.MainDataConnectionLock)
            {
                IQueryable<T> query = from calfile in m_Factory.DataConnection.GetTable<T>() select calfile;
                allRows = query.ToList();
            }
            // A pending update is sent in place of the database value, which is stale until the
            // next flush.
            foreach (T row in allRows)
            {
                if (m_PendingUpdates.ContainsKey(row.Index))
                {
                    SendItemChanged(row.Index, m_PendingUpdates[row.Index]);
                }
                else
                {
                    SendItemChanged(row.Index, row.Value);
                }
            }
        }

        /// <summary>
        /// Database indices come first, then unflushed pending adds.
        /// </summary>
        private List<string> GetIndices<T>() where T : class, IStringCalTable
        {
            List<string> indices;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                indices = (from calFile in m_Factory.DataConnection.GetTable<T>() select calFile.Index).ToList<string>();
            }
            indices.AddRange(m_PendingAdds.Keys.ToArray<string>());
            return indices;
        }

        /// <summary>
        /// Pending adds are applied after pending updates, so for a key present in both the add
        /// value wins.
        /// </summary>
        private Dictionary<string, string> GetEntireTable<T>() where T : class, IStringCalTable
        {
            Dictionary<string, string> wholeTable;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // ToDictionary needs unique keys, which the primary key on the index column
                // provides.
                wholeTable =
                    (from calFile in m_Factory.DataConnection.GetTable<T>() select calFile)
                        .ToDictionary(k => k.Index, e => e.Value);
            }

            foreach (KeyValuePair<string, string> update in m_PendingUpdates)
            {
                wholeTable[update.Key] = update.Value;
            }
            foreach (KeyValuePair<string, string> add in m_PendingAdds)
            {
                wholeTable[add.Key] = add.Value;
            }
            return wholeTable;
        }

        /// <summary>
        /// Returned as object so it can be passed back through a reflection Invoke without naming
        /// the emitted type.
        /// </summary>
        private object GetInternalTable<T>() where T : class, IStringCalTable 
        {
            ITable<T> table;
            lock(AlignDataFactory.MainDataConnectionLock)
            {
                table = m_Factory.DataConnection.GetTable<T>();
            }
            return table;
        }

        private void SendItemChanged(string index, string value)
        {
            // Does nothing when there are no subscribers.
            if(ItemChanged != null)
            {
                var args = new StringCalFileChangedEventArgs(index, value);
                ItemChanged(this, args);
            }
        }

        #endregion

        #region Cal Table Builder

        /// <summary>
        /// Emits a public row type named after the table that implements IStringCalTable and
        /// carries linq2db Table and Column attributes for the chosen table and column names.
        /// </summary>
        private Type BuildCalTableType(string tableName)
        {
            m_InternalTableName = tableName;
            string assyName = "GenericCalTable";
            var assemblyName = new AssemblyName(assyName);

            // The dynamic assembly and module are static and created once, so every instance
            // defines its row type in the same module.
            if (m_AssemblyBuilder == null)
            {
                m_AssemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.RunAndSave);
                m_ModuleBuilder = m_AssemblyBuilder.DefineDynamicModule(assyName);
            }
            var tb = m_ModuleBuilder.DefineType(tableName, TypeAttributes.Public);
            tb.AddInterfaceImplementation(typeof(IStringCalTable));

            // BuildFieldAndProperty returns the property builders that the column attributes below
            // are attached to.
            PropertyBuilder pbIndex = BuildFieldAndProperty(tb, "Index", typeof(string), typeof(IStringCalTable));
            PropertyBuilder pbValue = BuildFieldAndProperty(tb, "Value", typeof(string), typeof(IStringCalTable));

            // The first public property of TableAttribute returned by GetProperties is set to the
            // table name through a named-property attribute argument.
            Type calTableAttType = typeof(TableAttribute);
            PropertyInfo[] ps = calTableAttType.GetProperties();
            CustomAttributeBuilder cab = new CustomAttributeBuilder
                    (typeof(TableAttribute).GetConstructor(Type.EmptyTypes),
                    new object[] { },
                    new PropertyInfo[]
                    {
                        ps[0]
                    },
                    new object[]
                    {
                        tableName
                    });

            tb.SetCustomAttribute(cab);

            Type columnAttType = typeof(ColumnAttribute);
            // The index property maps to m_IndexColumnName as a varchar(500) primary key, with
            // storage field "m_Index".
            CustomAttributeBuilder cabIndex = new CustomAttributeBuilder
                    (columnAttType.GetConstructor(Type.EmptyTypes),
                    new object[] { },
                    new PropertyInfo[]
                    {
                        columnAttType.GetProperty("Name"),
                        columnAttType.GetProperty("Storage"),
                        columnAttType.GetProperty("DbType"),
                        columnAttType.GetProperty("IsPrimaryKey")
                    },
                    new object[]
                    {
                        m_IndexColumnName,
                        "m_Index",
                        "varchar(500)",
                        true
                    }
                    );
            pbIndex.SetCustomAttribute(cabIndex);
            // The value property maps to the current value column as varchar(500), with storage
            // field "m_Value", and is not a key.
            CustomAttributeBuilder cabValue = new CustomAttributeBuilder
                    (columnAttType.GetConstructor(Type.EmptyTypes),
                    new object[] { },
                    new PropertyInfo[]
                    {
                    columnAttType.GetProperty("Name"),
                    columnAttType.GetProperty("Storage"),
                    columnAttType.GetProperty("DbType")
                    },
                    new object[]
                    {
                        m_CurrentValueColumn,
                        "m_Value",
                        "varchar(500)"
                    }
                    );
            pbValue.SetCustomAttribute(cabValue);

            // Creating the type completes the builder; after this the mapping can't change, which
            // is why IndexColumnName is locked once initialized.
            return tb.CreateType();
        }

        #endregion
    }


    #endregion


    #region Flatness Cal File

    /// <summary>
    /// Event data for a flatness change, pairing the master row with the value row that changed.
    /// </summary>
    public class FlatnessCalFileChangedEventArgs
    {
        #region Cal File Changed Event Args Constructor

        /// <summary>
        /// Stores both rows as given; nothing is copied or checked for null.
        /// </summary>
        public FlatnessCalFileChangedEventArgs(FlatnessCalFile.RFFlatness master, FlatnessCalFile.RFFlatnessValue changed)
        {
            MasterRow = master;
            ChangedRow = changed;
        }

        #endregion

        public FlatnessCalFile.RFFlatness MasterRow;
        public FlatnessCalFile.RFFlatnessValue ChangedRow;
    }

    #endregion
}
