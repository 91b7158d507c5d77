using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using LinqToDB;
using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// This is the CalFile class for TDSChunkInfo.cal.  This has RBW, NumberOfBinsPerRBW, and FFTSize
    /// </summary>
    public class TDSChunkInfoCalFile : BaseCalFile
    {
        #region Privates
        private string                                                  m_InternalTableName;
        /// <summary>
        /// Edits to rows that already exist in the table, keyed by Index. Reads prefer these over
        /// stored values; AddNewIndexes turns them into updates.
        /// </summary>
        private Dictionary<int, CalRow>                                 m_PendingUpdates;
        /// <summary>
        /// Rows that exist only in memory, keyed by Index. AddNewIndexes turns them into inserts.
        /// </summary>
        private Dictionary<int, CalRow>                                 m_PendingAdds;
        /// <summary>
        /// Column name to CLR type for the generated row type. The names must match
        /// ITDSChunkCalTable properties.
        /// </summary>
        private Dictionary<string, Type>                                m_TableColumns;
        /// <summary>
        /// Closed over the generated row type in Initialize, because that type only exists at
        /// runtime.
        /// </summary>
        private MethodInfo                                              m_GetRowGenericMethod;
        private MethodInfo                                              m_SetRowGenericMethod;
        private MethodInfo                                              m_GetIndicesGenericMethod;
        /// <summary>
        /// Set when AddNewIndexes queues work. FlushTable flushes once and clears it.
        /// </summary>
        private bool                                                    m_FlushNeeded = false;
        #endregion

        #region Public Delegates

        /// <summary>
        /// Event handler delegate 
        /// </summary>
        public delegate void                                            ItemChangedEventHandler(object sender, TDSChunkInfoCalFileChangedEventArgs e);
        #endregion

        #region Public Events

        public event ItemChangedEventHandler                            ItemChanged;

        #endregion

        #region ICalFile and IOldvsNewCalFile Implemented

        /// <summary>
        /// Drops pending updates as well as pending adds.
        /// </summary>
        protected override void                                         ClearPendingAdds()
        {
            m_PendingUpdates.Clear();
            m_PendingAdds.Clear();
        }

        protected override bool ValidItemChangedHandler()
        {
            return ItemChanged != null;
        }

        /// <summary>
        /// Runs once while m_Initialized is false. With file name "N", extension "E" and listed
        /// family "F" (matched case-insensitively), the table is "NE_F". Otherwise it is "NE".
        /// </summary>
        protected override void                                         Initialize()
        {
            if (m_Initialized == false)
            {
                // build custom table type in memory
                String sqlTableName = m_FileName + m_FileNameExtension;
                if (m_FamilyList != null && (m_CurrentFamily != null))
                {
                    if (m_FamilyList.Contains(m_CurrentFamily, StringComparer.InvariantCultureIgnoreCase))
                    {
                        sqlTableName = m_FileName + m_FileNameExtension + "_" + m_CurrentFamily;
                    }
                }
                m_InternalTableName = sqlTableName;
                m_GenCalTableType = BuildCalTableType(sqlTableName);

                // The methods are found by name at runtime, so renaming one fails here, not at
                // compile time. The private ones need BindingFlags.NonPublic.
                m_GetRowGenericMethod = typeof(TDSChunkInfoCalFile).GetMethod("GetFileRow", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(m_GenCalTableType);
                m_SetRowGenericMethod = typeof(TDSChunkInfoCalFile).GetMethod("SetFileRow", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(m_GenCalTableType);
                m_GetIndicesGenericMethod = typeof(TDSChunkInfoCalFile).GetMethod("GetIndices", BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(m_GenCalTableType);
                m_AddNewIndexesGenericMethod = typeof(TDSChunkInfoCalFile).GetMethod("AddNewIndexes", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).MakeGenericMethod(m_GenCalTableType);
                m_GetInternalTableGenericMethod = typeof(TDSChunkInfoCalFile).GetMethod("GetInternalTable", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).MakeGenericMethod(m_GenCalTableType);
                m_NotifyAllGenericMethod = typeof(TDSChunkInfoCalFile).GetMethod("NotifyAll", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).MakeGenericMethod(m_GenCalTableType);
                // The DbConnection parameter list selects this overload of Copy.
                m_CopyGenericMethod = typeof(TDSChunkInfoCalFile).GetMethod("Copy", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new Type[] { typeof(System.Data.Common.DbConnection) }, null).MakeGenericMethod(m_GenCalTableType);

                m_Initialized = true;
            }
        }

        protected override void                                         FlushTable()
        {
            if (m_FlushNeeded == true)
            {
                base.FlushByTableName(m_InternalTableName);
                m_FlushNeeded = false;
            }
        }
        #endregion

        //*****************************************************************************************************
        //! \brief Queries entire row from database as a table
        private IQueryable<T> QueryRow<T>(int selectIndex, LinqToDB.Data.DataConnection conn) where T : class, ITDSChunkCalTable
        {
            // Deferred query that runs only when enumerated, so callers enumerate it inside
            // MainDataConnectionLock. Index is the primary key, so at most one row matches.
            return from calFile
                           in conn.GetTable<T>()
                           where calFile.Index.Equals(selectIndex)
                           select calFile;
        }

        //*****************************************************************************************************
        //! \brief Build a custom database table type to use
        private Type                                                    BuildCalTableType(String tableName)
        {
            // we rebuild the table if we change families.
            m_InternalTableName = tableName;

            // for fun create DLL.
            AssemblyName assemblyName = new AssemblyName("GenericCalTable");
            // Every call defines a new Run-only dynamic assembly in the current AppDomain. Such
            // assemblies are not unloaded.
            AssemblyBuilder myAssemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
            ModuleBuilder myModuleBuilder = myAssemblyBuilder.DefineDynamicModule(assemblyName.Name);
            TypeBuilder tb = myModuleBuilder.DefineType(
                                        tableName,
                                        TypeAttributes.Public);

            // add interface table
            tb.AddInterfaceImplementation(typeof(ITDSChunkCalTable));

            // Name the table (using attribute)
            Type tableAttributeType = typeof(TableAttribute);
            // Relies on the first property reflection returns for TableAttribute being the one
            // that takes the table name.
            PropertyInfo[] t_pInfo = tableAttributeType.GetProperties();
            CustomAttributeBuilder tableAttributeBuilder = new CustomAttributeBuilder(typeof(TableAttribute).GetConstructor(Type.EmptyTypes),
                                                                                        new object[] { },
                                                                                        new PropertyInfo[] { t_pInfo[0] },
                                                                                        new object[] { tableName });
            tb.SetCustomAttribute(tableAttributeBuilder);

            // Add required properties that we KNOW about.
            Type columnAttributeType = typeof(ColumnAttribute);

            // Required property
            // index
            PropertyBuilder property = base.BuildFieldAndProperty(tb, "Index", typeof(int), typeof(ITDSChunkCalTable));
            // Storage "m_Index" must match the backing field BuildFieldAndProperty creates. Index
            // is the non-null primary key.
            CustomAttributeBuilder attributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes),
                                                                                  new object[] { },
                                                                                  new PropertyInfo[] { 
                                                                                            columnAttributeType.GetProperty("Storage"),
                                                                                            columnAttributeType.GetProperty("DbType"),
                                                                                            columnAttributeType.GetProperty("IsPrimaryKey")
                                                                                          },
                                                                                  new object[] { "m_Index", "Int NOT NULL", true });
            property.SetCustomAttribute(attributeBuilder);

            // variable properties
            foreach (string column in m_TableColumns.Keys)
            {
                string strType = m_TableColumns[column].ToString();
                StringBuilder sbDBType = new StringBuilder();

                // The DB type comes from the CLR type's name. int? prints as
                // "System.Nullable`1[System.Int32]", which gives "Int". int prints as
                // "System.Int32", which gives "Int NOT NULL".
                if (strType.Contains("Int")) // get the low-level db type correct
                {
                    sbDBType.Append("Int");
                }
                else if (strType.Contains("Double"))
                {
                    sbDBType.Append("Double");
                }
                else if (strType.Contains("Bool"))
                {
                    sbDBType.Append("Boolean");
                }

                if (!strType.Contains("Nullable"))
                {
                    sbDBType.Append(" NOT NULL");
                }

                // The property implements the ITDSChunkCalTable member of the same name, and its
                // storage is "m_" plus the column name.
                property = base.BuildFieldAndProperty(tb, column, m_TableColumns[column], typeof(ITDSChunkCalTable));
                attributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes),
                                                                                      new object[] { },
                                                                                      new PropertyInfo[] { 
                                                                                                columnAttributeType.GetProperty("Name"),
                                                                                                columnAttributeType.GetProperty("Storage"),
                                                                                                columnAttributeType.GetProperty("DbType")
                                                                                              },
                                                                                      new object[] { column, 
                                                                                                     "m_" + column, 
                                                                                                     sbDBType.ToString()});
                property.SetCustomAttribute(attributeBuilder);

            }

            return tb.CreateType();
        }

        /// <summary>
        /// Lookup order: pending updates, then the table, then pending adds. The result is null on
        /// a database error, and a CalRow with RowFound false when the row exists nowhere.
        /// </summary>
        private CalRow GetFileRow<T>(int index) where T : class, ITDSChunkCalTable
        {
            CalRow returnCalRow = new CalRow();

            // if we have it in the UPDATES queue, prefer that.
            if (m_PendingUpdates.ContainsKey(index))
            {
                // Returns the stored instance, so changes made by the caller also change the
                // pending update.
                returnCalRow = m_PendingUpdates[index];
                return returnCalRow;
            }

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                try
                {
                    // query
                    IQueryable<T> calFile = QueryRow<T>(index, m_Factory.DataConnection);

                    // query will either have one value or none
                    foreach (T tableRow in calFile)
                    {
                        returnCalRow  = new CalRow(tableRow.RBW, tableRow.NumberOfBinsPerRBW, tableRow.FFTSize, tableRow.TDSEngineSelection, tableRow.RFPreselBandLock, tableRow.EMIRBWType);
                        break;
                    }
                }
                catch (System.Data.Common.DbException e)
                {
                    // if there's a connection error, or the table is missing, return empty.
                    PelraRel.Physics.Logging.PhysicsTrace.TraceException("Exception querying table " + m_InternalTableName, e);
                    m_Factory.LogAlignmentDataConstructionError(String.Format("Error querying table " + m_InternalTableName));
                    // null, rather than an empty CalRow, tells callers the query failed instead of
                    // finding nothing.
                    return null;                    
                }
            }


            // if we didn't find it, make sure we don't have it in the add queue
            if (returnCalRow.RowFound == false)
            {
                if (m_PendingAdds.ContainsKey(index))
                {
                    returnCalRow = m_PendingAdds[index];
                }
            }

            return returnCalRow;
        }

        /// <summary>
        /// Returns false only when the index exists nowhere and addRow is false. Every accepted
        /// change raises ItemChanged.
        /// </summary>
        private bool SetFileRow<T>(int index, CalRow valueRow, bool addRow) where T : class, ITDSChunkCalTable, new()
        {
            bool found = false;

            // if we have it in the UPDATES queue, prefer that.
            if (m_PendingUpdates.ContainsKey(index))
            {
                m_PendingUpdates[index] = valueRow;
                SendItemChanged(index, valueRow);
                return true;
            }

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // query-- if we found it
                IQueryable<T> calFile = QueryRow<T>(index, m_Factory.DataConnection);
                // The values set on the fetched row are not saved here. The change is kept in
                // m_PendingUpdates and written later by AddNewIndexes.
                foreach (T tableRow in calFile)
                {
                    tableRow.RBW = valueRow.RBW;
                    tableRow.NumberOfBinsPerRBW = valueRow.NumberOfBinsPerRBW;
                    tableRow.FFTSize = valueRow.FFTSize;
                    tableRow.TDSEngineSelection = valueRow.TDSEngineSelection;
                    tableRow.RFPreselBandLock = valueRow.RFPreselBandLock;
                    tableRow.EMIRBWType = valueRow.EMIRBWType;
                    found = true;
                    break;
                }
            }

            if (found == true)
            {
                m_PendingUpdates[index] = valueRow;
                SendItemChanged(index, valueRow);
                return true;
            }

            // if we couldn't find it, find it in the pendingadd.
            if (m_PendingAdds.ContainsKey(index))
            {
                m_PendingAdds[index] = valueRow;
                SendItemChanged(index, valueRow);
                return true;
            }

            // An unknown index becomes a new row only when asked for.
            if (addRow == true)
            {
                m_PendingAdds[index] = valueRow;
                SendItemChanged(index, valueRow);
                return true;
            }
            return false;
        }


        /// <summary>
        /// Table indexes in query order, followed by pending adds not already listed. Pending
        /// updates are not consulted.
        /// </summary>
        private List<int> GetIndices<T>() where T : class, ITDSChunkCalTable
        {
            List<Int32> retList;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // query
                retList = (from calFile
                            in m_Factory.DataConnection.GetTable<T>()
                           select calFile.Index).ToList();
            }

            foreach (int index in m_PendingAdds.Keys)
            {
                if (retList.Contains(index) == false)
                {
                    retList.Add(index);
                }
            }

            return retList;
        }

        /// <summary>
        /// Moves both pending queues into m_NeededUpdates and m_NeededInserts and marks a flush as
        /// needed. Nothing reaches the database until FlushTable runs.
        /// </summary>
        private void AddNewIndexes<T>() where T : class, ITDSChunkCalTable, new()
        {
            foreach (int index in m_PendingUpdates.Keys)
            {
                T newRow = new T
                {
                    Index = index,
                    RBW = m_PendingUpdates[index].RBW,
                    NumberOfBinsPerRBW = m_PendingUpdates[index].NumberOfBinsPerRBW,
                    FFTSize = m_PendingUpdates[index].FFTSize,
                    TDSEngineSelection = m_PendingUpdates[index].TDSEngineSelection,
                    RFPreselBandLock = m_PendingUpdates[index].RFPreselBandLock,
                    EMIRBWType = m_PendingUpdates[index].EMIRBWType
                };
                m_NeededUpdates.Add(newRow);
                m_FlushNeeded = true;
            }
            m_PendingUpdates.Clear(); // we dont keep this.

            foreach (int index in m_PendingAdds.Keys)
            {
                T newRow = new T
                {
                    Index = index,
                    RBW = m_PendingAdds[index].RBW,
                    NumberOfBinsPerRBW = m_PendingAdds[index].NumberOfBinsPerRBW,
                    FFTSize = m_PendingAdds[index].FFTSize,
                    TDSEngineSelection = m_PendingAdds[index].TDSEngineSelection,
                    RFPreselBandLock = m_PendingAdds[index].RFPreselBandLock,
                    EMIRBWType = m_PendingAdds[index].EMIRBWType
                };
                m_NeededInserts.Add(newRow);
                m_FlushNeeded = true;
            }
            m_PendingAdds.Clear(); // we dont keep this.
        }

        /// <summary>
        /// Returned as object because callers reach this through the reflected generic method and
        /// cannot name T.
        /// </summary>
        private object GetInternalTable<T>() where T : class, ITDSChunkCalTable
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                return m_Factory.DataConnection.GetTable<T>() as object;            
            }
        }

        private void NotifyAll<T>() where T : class, ITDSChunkCalTable, new()
        {
            IEnumerable<T> calFile;
            // ToList reads the whole table while the lock is held. Events are raised after the
            // lock is released. On a database error, no events are raised.
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                try
                {
                    calFile = (from calfile
                               in m_Factory.DataConnection.GetTable<T>()
                               select calfile).ToList();
                }
                catch (System.Data.Common.DbException e)
                {
                    PelraRel.Physics.Logging.PhysicsTrace.TraceException("Exception querying table " + m_InternalTableName, e);
                    m_Factory.LogAlignmentDataConstructionError(String.Format("Error querying table " + m_InternalTableName));
                    return;
                }
            }

            foreach (T tableRow in calFile)
            {
                CalRow return_value;
                // if we have it in the UPDATES queue, prefer that.
                if (m_PendingUpdates.ContainsKey(tableRow.Index))
                {
                    return_value = m_PendingUpdates[tableRow.Index];
                }
                else
                {
                    return_value = new TDSChunkInfoCalFile.CalRow(tableRow.RBW, tableRow.NumberOfBinsPerRBW, tableRow.FFTSize, tableRow.TDSEngineSelection, tableRow.RFPreselBandLock, tableRow.EMIRBWType);
                }
                // Pending updates whose index is not in the table are not announced here.
                SendItemChanged(tableRow.Index, return_value);
            }

            // also add in all the new rows.
            foreach (int index in m_PendingAdds.Keys)
            {
                SendItemChanged(index, m_PendingAdds[index]);
            }

        }

        /// <summary>
        /// Replaces this table's contents with the rows read from fromDb. Every current row is
        /// queued for deletion and submitted before the bulk copy starts.
        /// </summary>
        private void Copy<T>(System.Data.Common.DbConnection fromDb) where T : class, ITDSChunkCalTable
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var query = from calFile
                               in m_Factory.DataConnection.GetTable<T>()
                            select calFile;
                var list = query.ToList();
                m_NeededDeletes.AddRange(list);
            }

            SafeSubmit();

            var CMD = fromDb.CreateCommand();
            // The select lists the columns taken from m_Factory.ConnectionString for this table,
            // read from fromDb with a 240-second timeout.
            CMD.CommandText = GetSelectStatementWithAllColumnNames(m_InternalTableName, m_Factory.ConnectionString);
            CMD.CommandTimeout = 240; /* 4 minutes */

            using (System.Data.Common.DbDataReader srcReader = CMD.ExecuteReader())
            {
                // The bulk copy runs outside MainDataConnectionLock, using the factory's
                // connection string.
                BulkCopyHelper bulkCopy = new BulkCopyHelper(m_Factory.ConnectionString);
                try
                {
                    bulkCopy.DestinationTableName = m_InternalTableName;
                    bulkCopy.WriteToServer(srcReader);
                }
                catch (Exception ex)
                {
                    // Callers get a plain Exception carrying only the inner message. The original
                    // is not attached as InnerException.
                    throw new Exception("Error in Copy" + Environment.NewLine + ex.Message);
                }

            }

        }


        private void SendItemChanged(int index, TDSChunkInfoCalFile.CalRow value)
        {
            if (ItemChanged != null)
            {
                ItemChanged(this, new TDSChunkInfoCalFileChangedEventArgs(index, value));
            }
        }

        #region Constructor

        //**********************************************************************
        //! \brief Constructor
        public TDSChunkInfoCalFile() : base()
        {
            m_PendingUpdates = new Dictionary<int, CalRow>();
            m_PendingAdds = new Dictionary<int, CalRow>();

            // make instance variables contain all table Column and their value Types
            m_TableColumns = new Dictionary<string, Type>();
            // Nullable types produce nullable columns. EMIRBWType is a plain int, so its column is
            // NOT NULL.
            m_TableColumns.Add("RBW", typeof(double?));
            m_TableColumns.Add("NumberOfBinsPerRBW", typeof(int?));
            m_TableColumns.Add("FFTSize", typeof(int?));
            m_TableColumns.Add("TDSEngineSelection", typeof(int?));
            m_TableColumns.Add("RFPreselBandLock", typeof(string));
            m_TableColumns.Add("EMIRBWType", typeof(int));
        }
        #endregion

        //**************************************************************************
        //! \brief Helper row when returning values
        public class CalRow
        {
            private Double?                                             m_RBW;
            private Int32?                                              m_NumberOfBinsPerRBW;
            private Int32?                                              m_FFTSize;
            private Int32?                                              m_TDSEngineSelection;
            private String                                              m_RFPreselBandLock;
            private int                                                 m_EMIRBWType;

            /// <summary>
            /// True only for a row built with values; the parameterless constructor means nothing
            /// was found.
            /// </summary>
            private bool                                                m_RowFound; // we wouldnt want to add to the database if this doesnt exist
            
            public Double?                                                RBW
            {
                get { return m_RBW; }
                set { m_RBW = value; }
            }
            public Double                                                 getRBW()
            {
                // Throws NullValueException instead of returning a default. Test the nullable
                // property first when a null value is acceptable.
                if (m_RBW.HasValue == false)
                {
                    throw new NullValueException("RBW is null");
                }
                return m_RBW.Value;
            }
            
            public Int32?                                                NumberOfBinsPerRBW
            {
                get { return m_NumberOfBinsPerRBW; }
                set { m_NumberOfBinsPerRBW = value; }
            }
            public Int32                                                 getNumberOfBinsPerRBW()
            {
                if (m_NumberOfBinsPerRBW.HasValue == false)
                {
                    throw new NullValueException("NumberOfBinsPerRBW is null");
                }
                return m_NumberOfBinsPerRBW.Value;
            }

            public Int32?                                                FFTSize
            {
                get { return m_FFTSize; }
                set { m_FFTSize = value; }
            }
            public Int32                                                 getFFTSize()
            {
                if (m_FFTSize.HasValue == false)
                {
                    throw new NullValueException("FFTSize is null");
                }
                return m_FFTSize.Value;
            }

            public Int32?                                                TDSEngineSelection
            {
                get { return m_TDSEngineSelection; }
                set { m_TDSEngineSelection = value; }
            }
            public Int32                                                 getTDSEngineSelection()
            {
                if (m_TDSEngineSelection.HasValue == false)
                {
                    throw new NullValueException("TDSEngineSelection is null");
                }
                return m_TDSEngineSelection.Value;
            }

            public
            String
            RFPreselBandLock
            {
                get { return m_RFPreselBandLock; }
                set { m_RFPreselBandLock = value; }
            }
            /// <summary>
            /// Unlike the numeric getters, this returns null without throwing.
            /// </summary>
            public
            String
            getRFPreselBandLock()
            {
             
                return m_RFPreselBandLock;
            }

            public
            int
            EMIRBWType
            {
                get { return m_EMIRBWType; }
                set { m_EMIRBWType = value; }
            }
            public
            int
            getEMIRBWType()
            {
                return m_EMIRBWType;
            }
            
            public                                                      Boolean                 RowFound
            {
                get { return m_RowFound; }
            }

            //! Constructor initialized with no row found
            public                                                      CalRow()
            {
                m_RowFound = false;
            }

            //! Constructor initialized with Row found data.
            public                                                      CalRow(Double? RBWIn, Int32? NumberOfBinsPerRBWIn, Int32? FFTSizeIn, Int32? TDSEngineSelectionIn, String RFPreselBandLockIn, int EMIRBWTypeIn)
            {
                m_RowFound = true;
                RBW = RBWIn;
                NumberOfBinsPerRBW = NumberOfBinsPerRBWIn;
                FFTSize = FFTSizeIn;
                TDSEngineSelection = TDSEngineSelectionIn;
                RFPreselBandLock = RFPreselBandLockIn;
                EMIRBWType = EMIRBWTypeIn;
            }
        }
    
    }
}
