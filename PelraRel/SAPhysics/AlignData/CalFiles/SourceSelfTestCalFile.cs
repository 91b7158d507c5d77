/*
 * Keeps a calibration table of self-test limits and frequencies keyed by an integer index, backed
 * by a LinqToDB table whose mapped class is emitted at run time. Initialize chooses the table
 * name, builds that class and binds the private generic methods to it. The public GetRow, SetRow
 * and Indices members reach the database only through those bound MethodInfo objects. Writes are
 * held in two dictionaries, pending adds and pending updates, which reads consult before and after
 * the database. AddNewIndexes later moves them into the base-class insert and update lists, and
 * FlushTable passes the table name on. Database access here takes
 * AlignDataFactory.MainDataConnectionLock, and ItemChanged is raised for each accepted write.
 */
using System;
using LinqToDB;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Reflection.Emit;
using System.Diagnostics;
using System.Xml.Serialization;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class SourceSelfTestCalFile : BaseCalFile
    {
        #region Constructors
        /// <summary>
        /// Only the dictionaries are created here; no type is built and no database is touched
        /// until the first call that runs Initialize.
        /// </summary>
        public SourceSelfTestCalFile()
        {
            m_PendingAdds = new Dictionary<int, CalRow>();
            m_PendingUpdates = new Dictionary<int, CalRow>();
            // Each entry becomes one mapped property and column of the emitted class, with the CLR
            // type deciding its DbType; Index is added separately as the key. The emitted class
            // declares ISourceSelfTestCalTable, so these entries together with Index have to cover
            // what that interface requires, or CreateType fails.
            m_TableColumns = new Dictionary<string, Type>();

            m_TableColumns.Add("LowerLimit", typeof(double?));
            m_TableColumns.Add("UpperLimit", typeof(double?));
            m_TableColumns.Add("Frequency", typeof(double?));
            m_TableColumns.Add("LpfFrequency", typeof(double?));
            m_TableColumns.Add("DetectionNode", typeof(String));
            m_TableColumns.Add("TestFrequencyList", typeof(String));
            m_TableColumns.Add("Variables", typeof(String));
        }
        #endregion

        #region Events
        public delegate void ItemChangedEventHandler(Object sender, SourceSelfTestCalFileChangedEventArgs e);
        /// <summary>
        /// Raised synchronously on the calling thread from SendItemChanged, once after SetFileRow
        /// accepts a value and once per stored row in NotifyAll.
        /// </summary>
        public event ItemChangedEventHandler ItemChanged;
        #endregion

        #region Fields
        /// <summary>
        /// Table name chosen in Initialize, reused as the emitted type name, the flush target and
        /// the bulk copy destination.
        /// </summary>
        private string m_InternalTableName;
        /// <summary>
        /// Rows for indices not yet in the database, keyed by index; emptied when AddNewIndexes
        /// queues them or ClearPendingAdds runs.
        /// </summary>
        private Dictionary<int, CalRow> m_PendingAdds;
        /// <summary>
        /// Replacement rows for indices the database already holds; these take precedence over the
        /// stored values in GetFileRow and NotifyAll.
        /// </summary>
        private Dictionary<int, CalRow> m_PendingUpdates;
        private Dictionary<string, Type> m_TableColumns;
        #endregion

        #region Nested Types
        /// <summary>
        /// Detached value holder for one row with no link to the database, so changing a returned
        /// instance has no effect until it is passed back through SetRow.
        /// </summary>
        public class CalRow
        {
            /// <summary>
            /// True only when the full constructor ran, which lets GetFileRow tell a database hit
            /// from the empty default row.
            /// </summary>
            private bool m_RowFound = false;
            #region Constructors
            public CalRow()
            {
            }
            public CalRow(double? lowerLimit, double? upperLimit, double? frequency, double? lpfFrequency, String detectionNode, String testFrequencyList, String variables)
            {
                m_RowFound = true;
                LowerLimit = lowerLimit;
                UpperLimit = upperLimit;
                Frequency = frequency;
                LpfFrequency = lpfFrequency;
                DetectionNode = detectionNode;
                TestFrequencyList = testFrequencyList;
                Variables = variables;
            }
            #endregion

            #region Properties
            private double? m_LowerLimit;
            public double? LowerLimit 
            {
                get { return m_LowerLimit; }
                set { m_LowerLimit = value; }
            }
            
            /// <summary>
            /// Unwraps the nullable value for callers that need a plain double, throwing
            /// NullValueException instead of returning a default when the column is null; the other
            /// three getters below apply the same rule.
            /// </summary>
            public double getLowerLimit()
            {
                if (!m_LowerLimit.HasValue)
                {
                    throw new NullValueException("LowerLimit is null");
                }
                return m_LowerLimit.Value;
            }

            private double? m_UpperLimit;
            public double? UpperLimit 
            {
                get { return m_UpperLimit; }
                set { m_UpperLimit = value; }
            }
            
            public double getUpperLimit()
            {
                if (!m_UpperLimit.HasValue)
                {
                    throw new NullValueException("UpperLimit is null");
                }
                return m_UpperLimit.Value;
            }

            private double? m_Frequency;
            public double? Frequency 
            {
                get { return m_Frequency; }
                set { m_Frequency = value; }
            }
            
            public double getFrequency()
            {
                if (!m_Frequency.HasValue)
                {
                    throw new NullValueException("Frequency is null");
                }
                return m_Frequency.Value;
            }

            private double? m_LpfFrequency;
            public double? LpfFrequency 
            {
                get { return m_LpfFrequency; }
                set { m_LpfFrequency = value; }
            }
            
            public double getLpfFrequency()
            {
                if (!m_LpfFrequency.HasValue)
                {
                    throw new NullValueException("LpfFrequency is null");
                }
                return m_LpfFrequency.Value;
            }

            public String DetectionNode { get; set; }
            public String TestFrequencyList { get; set; }
            public String Variables { get; set; }
            #endregion

            #region Public Field Properties
            public bool RowFound
            {
                get { return m_RowFound; }
            }
            #endregion
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Throws IndexOutOfRangeException for unknown indices on both get and set, so it can only
        /// read or replace rows that already exist or are pending; new rows need SetRow with addRow
        /// true.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CalRow this[int index]
        {
            get 
            {
                CalRow tRow = GetRow(index);
                // A row held in m_PendingAdds may have been made with the empty constructor and so
                // report RowFound false, hence the two dictionary checks before the index is
                // treated as missing. Example: after SetRow(7, new CalRow(), true), this[7]
                // returns that empty row instead of throwing.
                if (!tRow.RowFound && !m_PendingUpdates.ContainsKey(index) && !m_PendingAdds.ContainsKey(index))
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
                return tRow;
            }
            
            set 
            {
                // Passing addRow false means a set on an index absent from both the database and
                // m_PendingAdds is refused and turned into an exception.
                Boolean wasSet = SetRow(index, value, false);
                if (!wasSet)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
            }
        }

        /// <summary>
        /// Closed generic versions of the private methods over the emitted type, filled by
        /// Initialize and null until then.
        /// </summary>
        private MethodInfo m_GetRowGenericMethod;
        private MethodInfo m_SetRowGenericMethod;
        private MethodInfo m_GetIndicesGenericMethod;

        [XmlIgnore()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public List<int> Indices
        {
            get 
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    // Database indices come first, then pending-add keys, as GetIndices builds the
                    // list.
                    return (List<int>)m_GetIndicesGenericMethod.Invoke(this, new object[] { });
                }
            }
        }

        public CalRow GetRow(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                // Invoke is needed because the type argument exists only at run time; an exception
                // thrown inside reaches the caller wrapped in TargetInvocationException.
                return (CalRow)m_GetRowGenericMethod.Invoke(this, new object[] { index });
            }
        }

        public Boolean SetRow(int index, CalRow value, Boolean addRow)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return (Boolean)m_SetRowGenericMethod.Invoke(this, new object[] { index, value, addRow });
            }
        }
        #endregion

        #region Internal protected methods
        /// <summary>
        /// Discards both kinds of pending change without writing them anywhere.
        /// </summary>
        protected override void ClearPendingAdds()
        {
            m_PendingAdds.Clear();
            m_PendingUpdates.Clear();
        }

        protected override Boolean ValidItemChangedHandler()
        {
            return (ItemChanged != null);
        }

        /// <summary>
        /// The body runs once per instance. The family suffix is added only when m_CurrentFamily
        /// appears in m_FamilyList ignoring case. Example: file name Cal, extension _src, family b
        /// and list {A, B} give Cal_src_b; with family C the name stays Cal_src.
        /// </summary>
        protected override void Initialize()
        {
            if (!m_Initialized)
            {
                string tableName = m_FileName + m_FileNameExtension;
                if (m_FamilyList != null && m_CurrentFamily != null)
                {
                    if (m_FamilyList.Contains(m_CurrentFamily, StringComparer.InvariantCultureIgnoreCase))
                    {
                        tableName= m_FileName + m_FileNameExtension + "_" + m_CurrentFamily;
                    }
                }
                m_InternalTableName = tableName;
                // Emits a new dynamic assembly and type each time this runs; the m_Initialized
                // guard limits that to once per instance.
                m_GenCalTableType = BuildCalTableType(tableName);

                m_GetRowGenericMethod = typeof(SourceSelfTestCalFile).GetMethod("GetFileRow",
                    BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(m_GenCalTableType);

                m_SetRowGenericMethod = typeof(SourceSelfTestCalFile).GetMethod("SetFileRow",
                    BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(m_GenCalTableType);

                m_GetIndicesGenericMethod = typeof(SourceSelfTestCalFile).GetMethod("GetIndices",
                    BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(m_GenCalTableType);

                m_AddNewIndexesGenericMethod = typeof(SourceSelfTestCalFile).GetMethod("AddNewIndexes",
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).MakeGenericMethod(m_GenCalTableType);

                m_GetInternalTableGenericMethod = typeof(SourceSelfTestCalFile).GetMethod("GetInternalTable",
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).MakeGenericMethod(m_GenCalTableType);

                m_NotifyAllGenericMethod = typeof(SourceSelfTestCalFile).GetMethod("NotifyAll",
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).MakeGenericMethod(m_GenCalTableType);

                // The parameter-type array selects the Copy overload that takes a DbConnection.
                m_CopyGenericMethod = typeof(SourceSelfTestCalFile).GetMethod("Copy",
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(DbConnection)}, null).MakeGenericMethod(m_GenCalTableType);

                // Set only after every binding above succeeds, so an exception there leaves the
                // instance uninitialized and the next call tries again.
                m_Initialized = true;
            }
        }

        /// <summary>
        /// Set by AddNewIndexes only when it queues something, so FlushTable skips FlushByTableName
        /// when nothing was queued.
        /// </summary>
        private Boolean m_FlushNeeded = false;
        protected override void FlushTable()
        {
            if (m_FlushNeeded)
            {
                FlushByTableName(m_InternalTableName);
                m_FlushNeeded = false;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds a deferred query that runs only when enumerated, which is why callers enumerate
        /// it inside the connection lock.
        /// </summary>
        private System.Linq.IQueryable<T> QueryRow<T>(int selectIndex, LinqToDB.Data.DataConnection conn) where T : class, ISourceSelfTestCalTable
        {
            return from calFile in conn.GetTable<T>()
                                             where calFile.Index.Equals(selectIndex)
                                             select calFile;
        }


        /// <summary>
        /// Lookup order is pending update, then the database, then pending add; a pending update is
        /// returned without any query. The first matching database row is used. When nothing
        /// matches, the empty CalRow with RowFound false comes back rather than null.
        /// </summary>
        private CalRow GetFileRow<T>(int index) where T : class, ISourceSelfTestCalTable
        {
            CalRow result = new CalRow();

            if (m_PendingUpdates.ContainsKey(index))
            {
                result = m_PendingUpdates[index];
                return result;
            }

            // This lock nests inside the one GetRow already holds; Monitor lets the same thread
            // enter it again.
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                System.Linq.IQueryable<T> rows = QueryRow<T>(index, m_Factory.DataConnection);

                foreach (T row in rows)
                {
                    result = new CalRow(row.LowerLimit, row.UpperLimit, row.Frequency, row.LpfFrequency, row.DetectionNode, row.TestFrequencyList, row.Variables);
                    break;
                }
            }

            if (!result.RowFound)
            {
                if (m_PendingAdds.ContainsKey(index))
                {
                    result = m_PendingAdds[index];
                }
            }
            return result;
        }

        /// <summary>
        /// An index stored in the database becomes a pending update, an index already pending as an
        /// add is replaced, and an unknown index becomes a pending add only when addRow is true.
        /// With addRow false in that last case it returns false and raises no event.
        /// </summary>
        private Boolean SetFileRow<T>(int index, CalRow valueRow, Boolean addRow)
            where T : class, ISourceSelfTestCalTable, new()
        {
            Boolean exists = false;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                System.Linq.IQueryable<T> rows = QueryRow<T>(index, m_Factory.DataConnection);

                foreach (T row in rows)
                {
                    exists = true;
                    break;
                }
            }

            if (exists)
            {
                // The stored row is left untouched here; the value reaches the database only after
                // AddNewIndexes and a flush.
                m_PendingUpdates[index] = valueRow;
                SendItemChanged(index, valueRow);
                return true;
            }
            else
            {
                if (m_PendingAdds.ContainsKey(index))
                {
                    m_PendingAdds[index] = valueRow;
                    SendItemChanged(index, valueRow);
                    return true;
                }
                else
                {
                    if (addRow)
                    {
                        m_PendingAdds[index] = valueRow;
                        SendItemChanged(index, valueRow);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Converts each pending CalRow into an instance of the emitted type and hands it to the
        /// base-class insert or update list, then empties both dictionaries; nothing is written
        /// until FlushTable runs.
        /// </summary>
        private void AddNewIndexes<T>()
            where T : class, ISourceSelfTestCalTable, new()
        {
            foreach (KeyValuePair<int, CalRow> pendingAdd in m_PendingAdds)
            {
                T t = new T {
                    Index = pendingAdd.Key,
                    LowerLimit = pendingAdd.Value.LowerLimit,
                    UpperLimit = pendingAdd.Value.UpperLimit,
                    Frequency = pendingAdd.Value.Frequency,
                    LpfFrequency = pendingAdd.Value.LpfFrequency,
                    DetectionNode = pendingAdd.Value.DetectionNode,
                    TestFrequencyList = pendingAdd.Value.TestFrequencyList,
                    Variables = pendingAdd.Value.Variables
                };
                m_NeededInserts.Add(t);
                m_FlushNeeded = true;
            }

            // Cleared after the loop rather than inside it, because a Dictionary cannot be
            // modified while it is being enumerated.
            m_PendingAdds.Clear();

            foreach (KeyValuePair<int, CalRow> pendingUpdate in m_PendingUpdates)
            {
                T t2 = new T {
                    Index = pendingUpdate.Key,
                    LowerLimit = pendingUpdate.Value.LowerLimit,
                    UpperLimit = pendingUpdate.Value.UpperLimit,
                    Frequency = pendingUpdate.Value.Frequency,
                    LpfFrequency = pendingUpdate.Value.LpfFrequency,
                    DetectionNode = pendingUpdate.Value.DetectionNode,
                    TestFrequencyList = pendingUpdate.Value.TestFrequencyList,
                    Variables = pendingUpdate.Value.Variables
                };
                m_NeededUpdates.Add(t2);
                m_FlushNeeded = true;
            }
            m_PendingUpdates.Clear();
        }

        /// <summary>
        /// Replaces the local table's contents with the rows of the same-named table in fromDb.
        /// Every current row is queued for deletion and SafeSubmit is called before the bulk copy
        /// starts.
        /// </summary>
        private void Copy<T>(DbConnection fromDb) where T : class, ISourceSelfTestCalTable
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                IQueryable<T> tempRows = from calFile in m_Factory.DataConnection.GetTable<T>()
                    select calFile;

                // ToList runs the query while the lock is held, so the delete list is a fixed
                // snapshot.
                IEnumerable<T> deleteColl = tempRows.ToList();

                m_NeededDeletes.AddRange(deleteColl);
            }
            SafeSubmit();

            DbCommand cmd = fromDb.CreateCommand();

            // The column list is built from the local connection string, while the command itself
            // runs against fromDb.
            cmd.CommandText = GetSelectStatementWithAllColumnNames(m_InternalTableName, m_Factory.ConnectionString);
            // CommandTimeout is in seconds, so the read may take up to four minutes.
            cmd.CommandTimeout = 240;

            using (DbDataReader reader = cmd.ExecuteReader())
            {
                BulkCopyHelper bulkCopy = new BulkCopyHelper(m_Factory.ConnectionString);
                try
                {
                    bulkCopy.DestinationTableName = m_InternalTableName;
                    bulkCopy.WriteToServer(reader);
                }
                catch (Exception ex)
                {
                    // Only the inner message is kept; the original exception type and stack trace
                    // are not carried into the new Exception.
                    throw new Exception("Error in Copy" + Environment.NewLine + ex.Message);
                }
            }
        }

        /// <summary>
        /// Raises ItemChanged for every stored row, showing a pending update in place of the stored
        /// values; pending adds are not announced. Rows are copied to a list under the lock, and
        /// the events fire after it is released.
        /// </summary>
        private void NotifyAll<T>()
            where T : class, ISourceSelfTestCalTable, new()
        {
            List<T> rows;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                IQueryable<T> tempRows = from calfile in m_Factory.DataConnection.GetTable<T>()
                    select calfile;
                rows = tempRows.ToList();
            }
            foreach (T row in rows)
            {
                CalRow calRow;
                if (m_PendingUpdates.ContainsKey(row.Index))
                {
                    calRow = m_PendingUpdates[row.Index];
                }
                else
                {
                    calRow = new CalRow(row.LowerLimit, row.UpperLimit, row.Frequency, row.LpfFrequency, row.DetectionNode, row.TestFrequencyList, row.Variables);
                }
                SendItemChanged(row.Index, calRow);
            }
        }

        /// <summary>
        /// Pending-add keys are appended after the database indices; no ordering is applied to
        /// either part.
        /// </summary>
        private List<int> GetIndices<T>()
            where T : class, ISourceSelfTestCalTable
        {
            List<int> result;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                result = (from calFile in m_Factory.DataConnection.GetTable<T>()
                          select calFile.Index).ToList();
            }

            result.AddRange(m_PendingAdds.Keys.ToArray());

            return result;
        }

        /// <summary>
        /// Returns the LinqToDB table as object, since callers holding only a MethodInfo have no
        /// static T to type it with.
        /// </summary>
        private object GetInternalTable<T>()
            where T : class, ISourceSelfTestCalTable
        {
            object result;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                result = m_Factory.DataConnection.GetTable<T>();
            }

            return result;
        }

        /// <summary>
        /// Emits a public class named after the table, marked with TableAttribute and implementing
        /// ISourceSelfTestCalTable, with Index as the primary key and one column per m_TableColumns
        /// entry.
        /// </summary>
        private Type BuildCalTableType(string tableName)
        {
            m_InternalTableName = tableName;

            AssemblyName assemblyName = new AssemblyName("GenericCalTable");

            AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);

            ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule(assemblyName.Name);

            TypeBuilder tb = moduleBuilder.DefineType(tableName, TypeAttributes.Public);

            tb.AddInterfaceImplementation(typeof(ISourceSelfTestCalTable));

            Type tableAttrType = typeof(LinqToDB.Mapping.TableAttribute);

            PropertyInfo[] tableAttrProperties = tableAttrType.GetProperties();

            // The table name is assigned to the first property GetProperties returns for
            // TableAttribute, so the mapping depends on that reflection order.
            CustomAttributeBuilder tableAttrBuilder = new CustomAttributeBuilder(typeof(LinqToDB.Mapping.TableAttribute).GetConstructor(Type.EmptyTypes),
                new object[] { },
                new PropertyInfo[] { tableAttrProperties[0] },
                new object[] {
                            tableName});

            tb.SetCustomAttribute(tableAttrBuilder);

            Type columnAttrType = typeof(LinqToDB.Mapping.ColumnAttribute);

            PropertyBuilder pb = BuildFieldAndProperty(tb, "Index", typeof(int), typeof(ISourceSelfTestCalTable));

            // Index is mapped as a non-null Int primary key, and QueryRow filters on it.
            CustomAttributeBuilder customAttr = new CustomAttributeBuilder(columnAttrType.GetConstructor(Type.EmptyTypes),
                new object[] { },
                new PropertyInfo[] { columnAttrType.GetProperty("Storage"), columnAttrType.GetProperty("DbType"), columnAttrType.GetProperty("IsPrimaryKey") },
                new object[] { "m_Index", "Int NOT NULL", true });
            pb.SetCustomAttribute(customAttr);

            foreach (string columnName in m_TableColumns.Keys)
            {
                // DbType is derived from the CLR type name. Example: typeof(double?) prints as
                // System.Nullable`1[System.Double], giving Double with no NOT NULL; typeof(String)
                // gives Varchar(500), also nullable. Int is tested first, so a nullable int maps
                // to Int.
                String colType = m_TableColumns[columnName].ToString();
                StringBuilder sb = new StringBuilder();

                if (colType.Contains("Int"))
                {
                    sb.Append("Int");
                }
                else if (colType.Contains("Double"))
                {
                    sb.Append("Double");
                }
                else if (colType.Contains("Bool"))
                {
                    sb.Append("Bit");
                }
                else if (colType.Contains("String"))
                {
                    sb.Append("Varchar(500)");
                }

                // Only non-nullable value types get NOT NULL; a type matching none of the four
                // names gets an empty type text yet still receives this suffix.
                if (!colType.Contains("Nullable") && !colType.Contains("String"))
                {
                    sb.Append(" NOT NULL");
                }

                pb = BuildFieldAndProperty(tb, columnName, m_TableColumns[columnName], typeof(ISourceSelfTestCalTable));
                customAttr = new CustomAttributeBuilder(columnAttrType.GetConstructor(Type.EmptyTypes),
                    new object[] { },
                    new PropertyInfo[] { columnAttrType.GetProperty("Name"), columnAttrType.GetProperty("Storage"), columnAttrType.GetProperty("DbType") },
                    new object[] { columnName, "m_" + columnName, sb.ToString() });
                pb.SetCustomAttribute(customAttr);
            }
            return tb.CreateType();
        }

        /// <summary>
        /// Events fire synchronously, so a handler that throws ends the caller's write after the
        /// pending dictionary has already been changed.
        /// </summary>
        private void SendItemChanged(int index, CalRow value)
        {
            if (ItemChanged != null)
            {
                ItemChanged(this,
                              new SourceSelfTestCalFileChangedEventArgs(index, value));
            }

        }
        #endregion
    }
}
