/*
 * Keeps calibration rows (an integer index with a serial number and checksum) in a database table
 * whose mapped CLR type is emitted at runtime, so that LinqToDB can query a table whose name is
 * known only when the file is opened. Initialize picks the table name, emits the type and closes
 * each private generic method over it; the public members take the shared connection lock,
 * initialize lazily and invoke those closed methods by reflection. Changes are staged in memory:
 * edits to rows that already exist go to pending updates, and new indices go to pending adds.
 * AddNewIndexes turns pending adds into queued inserts and sets a flag that FlushTable checks.
 * ItemChanged is raised for each staged change and for every row in NotifyAll.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using LinqToDB;
using LinqToDB.Mapping;

#endregion

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class CheckSumCalFile : BaseCalFile
    {
        /// <summary>
        /// Handlers receive the index and the staged CalRow; ValidItemChangedHandler reports
        /// whether any handler is attached.
        /// </summary>
        public delegate void ItemChangedEventHandler(object sender, CheckSumCalFileChangedEventArgs e);

        public event ItemChangedEventHandler ItemChanged;

        /// <summary>
        /// Set by Initialize and used as the flush target, in Copy's select statement and as the
        /// bulk copy destination.
        /// </summary>
        private string m_InternalTableName;
        /// <summary>
        /// Keyed by CalIndex; values here override the database values in GetFileRow and NotifyAll.
        /// </summary>
        private Dictionary<int, CalRow> m_PendingUpdates;
        /// <summary>
        /// Holds indices that are not yet in the database; GetIndices includes them, and
        /// AddNewIndexes drains them.
        /// </summary>
        private Dictionary<int, CalRow> m_PendingAdds;

        /// <summary>
        /// Columns beside CalIndex; each entry becomes an emitted property, and its CLR type
        /// selects the DbType string in BuildCalTableType.
        /// </summary>
        private Dictionary<string, Type> m_TableColumns;
        /// <summary>
        /// These closed generic methods stay null until Initialize runs, so every caller runs
        /// Initialize first.
        /// </summary>
        private MethodInfo m_GetRowGenericMethod;
        private MethodInfo m_SetRowGenericMethod;
        private MethodInfo m_GetIndicesGenericMethod;
        private MethodInfo m_GetEntireTableGenericMethod;
        /// <summary>
        /// Raised only when AddNewIndexes queues at least one insert, and cleared after FlushTable
        /// flushes.
        /// </summary>
        private Boolean m_FlushNeeded;

        public CheckSumCalFile()
        {
            m_PendingAdds = new Dictionary<int, CalRow>();
            m_PendingUpdates = new Dictionary<int, CalRow>();

            m_TableColumns = new Dictionary<string, Type>();
            m_TableColumns.Add("SerialNumber", typeof (string));
            m_TableColumns.Add("CheckSum", typeof(string));
        }

        /// <summary>
        /// The getter throws when the index is in neither the pending updates, the database nor the
        /// pending adds. The setter passes addRow false, so it can only change an existing or
        /// pending row; setting an unknown index such as 7 throws instead of adding it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CalRow this[int index]
        {
            get
            {
                var value = GetRow(index);

                if (!value.RowFound)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }

                return value;
            }

            set
            {
                var result = SetRow(index, value, false);

                if (!result)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [XmlIgnore]
        public List<int> Indices
        {
            // Because C# lock is reentrant, the generic methods can take the same lock again while
            // it is held here.
            get
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();

                    // Exceptions thrown inside the invoked method reach the caller wrapped in
                    // TargetInvocationException.
                    return ((List<Int32>) m_GetIndicesGenericMethod.Invoke(this, new object[] {}));
                }
            }
        }

        /// <summary>
        /// Returns a CalRow with RowFound false for an unknown index instead of throwing.
        /// </summary>
        public CalRow GetRow(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();

                return ((CalRow) m_GetRowGenericMethod.Invoke(this, new object[] {index}));
            }
        }

        /// <summary>
        /// Only database rows are returned; pending updates and pending adds are not merged in.
        /// </summary>
        public Dictionary<int, CalRow> GetTable()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();

                return ((Dictionary<int, CalRow>) m_GetEntireTableGenericMethod.Invoke(this, new object[] {}));
            }
        }

        /// <summary>
        /// Returns false only when the index exists nowhere and addRow is false.
        /// </summary>
        public Boolean SetRow(int index, CalRow value, Boolean addRow)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();

                return ((Boolean) m_SetRowGenericMethod.Invoke(this, new object[] {index, value, addRow}));
            }
        }

        /// <summary>
        /// Both dictionaries are cleared, so staged updates are discarded along with the adds.
        /// </summary>
        protected override void ClearPendingAdds()
        {
            m_PendingAdds.Clear();
            m_PendingUpdates.Clear();
        }

        protected override Boolean ValidItemChangedHandler()
        {
            return ItemChanged != null;
        }

        /// <summary>
        /// Runs once per instance; after the first call, changes to the file name, extension or
        /// family no longer alter the table name.
        /// </summary>
        protected override void Initialize()
        {
            if (!m_Initialized)
            {
                String tableName = m_FileName + m_FileNameExtension;

                if (m_FamilyList != null && m_CurrentFamily != null)
                {
                    // The family suffix is added only when the current family appears in the list
                    // (ignoring case): file "Cal", extension "_CS" and family "F1" give
                    // "Cal_CS_F1".
                    if (m_FamilyList.Contains(m_CurrentFamily, StringComparer.InvariantCultureIgnoreCase))
                        tableName = m_FileName + m_FileNameExtension + "_" + m_CurrentFamily;
                }

                m_InternalTableName = tableName;

                // Defines a new dynamic assembly, once for each instance because of the
                // m_Initialized guard.
                m_GenCalTableType = BuildCalTableType(tableName);

                //Build the generic method
                m_GetRowGenericMethod =
                    typeof (CheckSumCalFile).GetMethod("GetFileRow", BindingFlags.NonPublic | BindingFlags.Instance)
                        .MakeGenericMethod(m_GenCalTableType);

                m_SetRowGenericMethod =
                    typeof (CheckSumCalFile).GetMethod("SetFileRow", BindingFlags.NonPublic | BindingFlags.Instance)
                        .MakeGenericMethod(m_GenCalTableType);

                m_GetIndicesGenericMethod =
                    typeof (CheckSumCalFile).GetMethod("GetIndices", BindingFlags.NonPublic | BindingFlags.Instance)
                        .MakeGenericMethod(m_GenCalTableType);

                // The methods are looked up by name string, so renaming one makes GetMethod return
                // null and MakeGenericMethod fail at runtime.
                m_AddNewIndexesGenericMethod =
                    typeof (CheckSumCalFile).GetMethod("AddNewIndexes",
                        BindingFlags.Public | BindingFlags.Instance |
                        BindingFlags.NonPublic).
                        MakeGenericMethod(m_GenCalTableType);

                m_GetInternalTableGenericMethod =
                    typeof (CheckSumCalFile).GetMethod("GetInternalTable",
                        BindingFlags.Public | BindingFlags.Instance |
                        BindingFlags.NonPublic).
                        MakeGenericMethod(m_GenCalTableType);

                m_NotifyAllGenericMethod =
                    typeof (CheckSumCalFile).GetMethod("NotifyAll",
                        BindingFlags.Public | BindingFlags.Instance |
                        BindingFlags.NonPublic).
                        MakeGenericMethod(m_GenCalTableType);

                // The parameter types pick the Copy overload that takes a DbConnection.
                m_CopyGenericMethod =
                    typeof (CheckSumCalFile).GetMethod("Copy",
                        BindingFlags.Public | BindingFlags.Instance |
                        BindingFlags.NonPublic, null,
                        new[] {typeof (System.Data.Common.DbConnection)}, null).
                        MakeGenericMethod(m_GenCalTableType);

                m_GetEntireTableGenericMethod =
                    typeof (CheckSumCalFile).GetMethod("GetEntireTable", BindingFlags.NonPublic | BindingFlags.Instance)
                        .MakeGenericMethod(m_GenCalTableType);

                m_Initialized = true;
            }
        }

        protected override void FlushTable()
        {
            // Only inserts queued by AddNewIndexes set this flag.
            if (m_FlushNeeded)
            {
                FlushByTableName(m_InternalTableName);
                m_FlushNeeded = false;
            }
        }

        /// <summary>
        /// The query is deferred and runs when it is enumerated, so callers enumerate it inside the
        /// lock.
        /// </summary>
        private IQueryable<T> QueryRow<T>(Int32 selectIndex, LinqToDB.Data.DataConnection conn) where T : class, ICheckSumCalTable
        {
            return (from calFile in conn.GetTable<T>() where calFile.CalIndex.Equals(selectIndex) select calFile);
        }

        /// <summary>
        /// Sources are checked in order: pending update, then the database, then pending add. A
        /// default CalRow (RowFound false) means none of them had the index.
        /// </summary>
        private CalRow GetFileRow<T>(int index) where T : class, ICheckSumCalTable
        {
            var returnVal = new CalRow();

            if (m_PendingUpdates.ContainsKey(index))
            {
                returnVal = m_PendingUpdates[index];
                return returnVal;
            }

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var query = QueryRow<T>(index, m_Factory.DataConnection);
                foreach (var row in query)
                {
                    returnVal = new CalRow(row.SerialNumber, row.CheckSum);
                    break;
                }
            }

            if (returnVal.RowFound == false)
            {
                if (m_PendingAdds.ContainsKey(index))
                {
                    returnVal = m_PendingAdds[index];
                }
            }


            return returnVal;
        }

        /// <summary>
        /// Sources are checked in order: an existing pending update, then a database row, then a
        /// pending add, then a new add when addRow is true. Each path after the first raises
        /// ItemChanged.
        /// </summary>
        private Boolean SetFileRow<T>(int index, CalRow valueRow, Boolean addRow) where T : class, ICheckSumCalTable, new()
        {
            var returnVal = false;

            //If there is already a pending update simply update that value in the table and return
            if (m_PendingUpdates.ContainsKey(index))
            {
                m_PendingUpdates[index] = valueRow;
                return true;
            }

            //if the value is actually in the table then update it in a pending update
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var query = QueryRow<T>(index, m_Factory.DataConnection);
                foreach (var row in query)
                {
                    // The fetched row object is changed, but later reads return the CalRow staged
                    // in pending updates.
                    row.SerialNumber = valueRow.SerialNumber;
                    row.CheckSum = valueRow.CheckSum;
                    returnVal = true;
                    break;
                }
            }

            // The staged row always has RowFound true, whatever valueRow held.
            var newRow = new CalRow(valueRow.SerialNumber, valueRow.CheckSum);


            if (returnVal) //was in the table
            {
                m_PendingUpdates[index] = newRow;
                SendItemChanged(index, newRow);
                return true;
            }


            //was not in table but in pending adds so add with the changed value
            if (m_PendingAdds.ContainsKey(index))
            {
                m_PendingAdds[index] = newRow;
                SendItemChanged(index, newRow);
                return true;
            }

            //You tried to set a new row, so add the index
            if (addRow)
            {
                m_PendingAdds[index] = newRow;
                SendItemChanged(index, newRow);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Builds one entity of the emitted type for each pending add and queues it on
        /// m_NeededInserts. Pending adds are then cleared so their indices are not reported twice;
        /// pending updates are left alone.
        /// </summary>
        private void AddNewIndexes<T>() where T : class, ICheckSumCalTable, new()
        {
            foreach (var add in m_PendingAdds)
            {
                var row = new T();
                row.CalIndex = add.Key;
                row.SerialNumber = add.Value.SerialNumber;
                row.CheckSum = add.Value.CheckSum;

                m_NeededInserts.Add(row);
                m_FlushNeeded = true;
            }

            m_PendingAdds.Clear();
        }

        /// <summary>
        /// ToDictionary throws on a duplicate key, and CalIndex is the emitted primary key.
        /// </summary>
        private Dictionary<int, CalRow> GetEntireTable<T>() where T : class, ICheckSumCalTable
        {
            Dictionary<int, CalRow> returnVal;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                returnVal = (from calFile in m_Factory.DataConnection.GetTable<T>() select calFile).ToDictionary(
                    k => k.CalIndex,
                    e => new CalRow(e.SerialNumber, e.CheckSum));
            }
            return returnVal;
        }


        /// <summary>
        /// Queues deletes for every current row and submits them, then streams the source table
        /// into the emptied table with a bulk copy. CommandTimeout is in seconds.
        /// </summary>
        private void Copy<T>(System.Data.Common.DbConnection fromDb) where T : class, ICheckSumCalTable
        {
            //After this executes the target/destination table should be in the same state as the source table
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var query = from calFile in m_Factory.DataConnection.GetTable<T>() select calFile;
                var deleteList = query.ToList<T>();
                m_NeededDeletes.AddRange(deleteList);
            }

            SafeSubmit();

            var selectCommand = fromDb.CreateCommand();
            selectCommand.CommandText = GetSelectStatementWithAllColumnNames(m_InternalTableName, m_Factory.ConnectionString);
            selectCommand.CommandTimeout = 240;

            using (var reader = selectCommand.ExecuteReader())
            {
                var bulkCopy = new BulkCopyHelper(m_Factory.ConnectionString);

                try
                {
                    bulkCopy.DestinationTableName = m_InternalTableName;
                    bulkCopy.WriteToServer(reader);
                }

                catch (Exception ex)
                {
                    // Callers see a plain Exception whose message begins with "Error in Copy"
                    // followed by the original message.
                    throw new Exception("Error in Copy" + Environment.NewLine + ex.Message);
                }
            }
        }

        /// <summary>
        /// Takes a snapshot of the database rows under the lock, then raises events after releasing
        /// it. Staged updates replace database values, and pending adds are raised last.
        /// </summary>
        private void NotifyAll<T>() where T : class, ICheckSumCalTable, new()
        {
            List<T> cachedTable;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var query = from calfile in m_Factory.DataConnection.GetTable<T>() select calfile;
                cachedTable = query.ToList<T>();
            }

            foreach (var row in cachedTable)
            {
                CalRow valueRow;

                if (m_PendingUpdates.ContainsKey(row.CalIndex))
                {
                    valueRow = m_PendingUpdates[row.CalIndex];
                }
                else
                {
                    valueRow = new CalRow(row.SerialNumber, row.CheckSum);
                }

                SendItemChanged(row.CalIndex, valueRow);
            }
            foreach (var pendingAdd in m_PendingAdds)
            {
                SendItemChanged(pendingAdd.Key, pendingAdd.Value);
            }
        }

        private List<int> GetIndices<T>() where T : class, ICheckSumCalTable
        {
            List<Int32> returnVal;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // Example: database indices {1, 2} with pending add 5 give [1, 2, 5].
                returnVal = (from calFile in m_Factory.DataConnection.GetTable<T>() select calFile.CalIndex).ToList()
                    ; //need tolist to make it a copy
            }
            returnVal.AddRange(m_PendingAdds.Keys.ToArray());

            return returnVal;
        }

        /// <summary>
        /// The lock covers only creating the ITable; the query itself runs wherever the caller
        /// enumerates it.
        /// </summary>
        private Object GetInternalTable<T>() where T : class, ICheckSumCalTable
        {
            ITable<T> returnTable;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                returnTable = m_Factory.DataConnection.GetTable<T>();
            }

            return returnTable;
        }


        /// <summary>
        /// The emitted type is named after the table, implements ICheckSumCalTable and carries a
        /// Table attribute plus a Column attribute on each property, so LinqToDB can map it.
        /// </summary>
        private Type BuildCalTableType(String tableName)
        {
            m_InternalTableName = tableName;

            //Build the generic class
            var aName = new AssemblyName("GenericCalTable");
            var ab =
                AppDomain.CurrentDomain.DefineDynamicAssembly(
                    aName,
                    AssemblyBuilderAccess.Run);

            // For a single-module assembly, the module name is usually

            // the assembly name plus an extension.

            var mb = ab.DefineDynamicModule(aName.Name);

            var tb = mb.DefineType(
                tableName,
                TypeAttributes.Public);

            tb.AddInterfaceImplementation(typeof (ICheckSumCalTable));


            //Add the Table Attribute
            //**C# equivalent [Table(Name = "ATE_CAL")]

            var tableAttributeType = typeof (TableAttribute);
            var tableProperties = tableAttributeType.GetProperties();

            var tableAttributes = new PropertyInfo[1];
            // Whichever property GetProperties lists first receives the table name.
            tableAttributes[0] = tableProperties[0];

            var tableValues = new Object[1];
            tableValues[0] = tableName;

            var tableAttribute = new CustomAttributeBuilder(
                typeof (TableAttribute).GetConstructor(Type.EmptyTypes),
                new Object[] {}, tableAttributes, tableValues);
            tb.SetCustomAttribute(tableAttribute);

            var attrType = typeof (ColumnAttribute);


            //ADD THE CALINDEX PRIMARY KEY
            //**C# equivalent [Column(Storage = "m_CalIndex", DbType = "Int NOT NULL", IsPrimaryKey = true)]

            var attrs = new PropertyInfo[3];
            attrs[0] = attrType.GetProperty("Storage");
            attrs[1] = attrType.GetProperty("DbType");
            attrs[2] = attrType.GetProperty("IsPrimaryKey");

            var vals = new Object[3];
            vals[0] = "m_CalIndex";
            vals[1] = "Int NOT NULL";
            vals[2] = true;

            // CalIndex is built before the columns loop and is the only property marked
            // IsPrimaryKey.
            var prop = BuildFieldAndProperty(tb, "CalIndex", typeof (int), typeof (ICheckSumCalTable));
            //This should change the property to a column 
            var ca = new CustomAttributeBuilder(
                attrType.GetConstructor(Type.EmptyTypes),
                new Object[] {}, attrs, vals);
            prop.SetCustomAttribute(ca);


            //ADD THE COLUMNS
            //**C# equivalent for SerialNumber [Column(Name = "SerialNumber", Storage = "m_SerialNumber", DbType = "varchar(500)")]
            //**C# equivalent for CheckSum [Column(Name = "CheckSum", Storage = "m_CheckSum", DbType = "varchar(500)")]
            foreach (string key in m_TableColumns.Keys)
            {
                // Type names are matched by substring: "System.String" gives "varchar(500)",
                // "System.Int32" gives "Int NOT NULL", and a Nullable Int32 gives "Int" without
                // NOT NULL.
                var propertyType = m_TableColumns[key].ToString();
                var sb = new StringBuilder();

                if (propertyType.Contains("String"))
                {
                    sb.Append("varchar(500)");
                }
                else
                {
                    if (propertyType.Contains("Int"))
                    {
                        sb.Append("Int");
                    }
                    else if (propertyType.Contains("Double"))
                    {
                        sb.Append("Double");
                    }
                    else if (propertyType.Contains("Bool"))
                    {
                        sb.Append("Boolean");
                    }

                    if (!propertyType.Contains("Nullable"))
                    {
                        sb.Append(" NOT NULL");
                    }
                }


                var attrs2 = new PropertyInfo[3];
                attrs2[0] = attrType.GetProperty("Name");
                //If i DO NOT specify the Name it seems to default to <Type Name>.<PropertyName>
                attrs2[1] = attrType.GetProperty("Storage");
                attrs2[2] = attrType.GetProperty("DbType");

                var vals2 = new Object[3];
                // Each column is named after its dictionary key, and its storage field is "m_"
                // plus that key.
                vals2[0] = key;
                vals2[1] = "m_" + key;
                vals2[2] = sb.ToString();

                prop = BuildFieldAndProperty(tb, key, m_TableColumns[key], typeof (ICheckSumCalTable));
                var ca2 = new CustomAttributeBuilder(
                    attrType.GetConstructor(Type.EmptyTypes),
                    new Object[] {}, attrs2, vals2);
                prop.SetCustomAttribute(ca2);
            }

            // After CreateType the builder is sealed, and the returned type is what the generic
            // methods are closed over.
            return tb.CreateType();
        }

        private void SendItemChanged(int index, CalRow value)
        {
            // Does nothing when there are no subscribers.
            ItemChanged?.Invoke(this, new CheckSumCalFileChangedEventArgs(index, value));
        }

        /// <summary>
        /// RowFound tells a real or staged row apart from the "not found" result. The fields are
        /// public and mutable.
        /// </summary>
        public class CalRow
        {
            public String SerialNumber;
            public string CheckSum;
            private Boolean m_RowFound;

            public Boolean RowFound
            {
                get { return m_RowFound; }
            }

            //this should only be called from within the generic method to get something not in the table
            public CalRow()
            {
                m_RowFound = false;
            }

            /// <summary>
            /// RowFound is true even when serial or checksum is null.
            /// </summary>
            public CalRow(String serial, String checksum)
            {
                m_RowFound = true;
                SerialNumber = serial;
                CheckSum = checksum;
            }
        }
    }
}
