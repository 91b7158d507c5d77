/*
 * Holds the configuration and database operations for a calibration table stored in MySQL and
 * accessed through LinqToDB. Subclasses supply the table-specific work through Initialize and a
 * set of MethodInfo fields that this class invokes by reflection. Each public operation takes
 * AlignDataFactory.MainDataConnectionLock, calls Initialize, then invokes one of those methods.
 * Update then writes the queued deletes, updates and inserts through SafeSubmit and calls
 * FlushTable. Copy replaces a table's rows from another MySQL connection by blanking the table and
 * passing the rows to BulkCopyHelper, which writes a CSV file and runs LOAD DATA INFILE on it.
 */
using PelraRel.Physics.Logging;
using LinqToDB;
using LinqToDB.Data;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public abstract class BaseCalFile
    {
        private bool                                m_Overwrite;
        private string                              m_AssemblyID;
        private bool                                m_SkipStoreAll;

        /// <summary>
        /// Only read in this class. Once it is true, every guarded configuration setter throws
        /// AlreadyInitializedException, so configuration has to happen before the subclass marks
        /// the file initialized.
        /// </summary>
        protected bool                              m_Initialized;
        protected string                            m_FileName;
        protected string                            m_FileNameExtension;
        /// <summary>
        /// Starts at -1 with m_ValidCalFileNumber false. Any assignment through FileNumber,
        /// including -1, marks the number valid.
        /// </summary>
        private int                                 m_FileNumber;
        private bool                                m_ValidCalFileNumber;

        private bool                                m_SmartStartLoad;

        protected List<string>                      m_FamilyList;
        protected string                            m_CurrentFamily;

        protected List<string>                      m_ValueColumnList;
        protected string                            m_CurrentValueColumn;

        protected List<string>                      m_ValueRowList;
        protected string                            m_CurrentValueRow;

        private string                              m_DefaultValueColumn;
        private string                              m_DefaultValueRow;

        private string                              m_Requires;
        private string                              m_FamilyRequirement;

        /// <summary>
        /// These are invoked with this instance as the target and an empty argument array, except
        /// m_CopyGenericMethod, which receives the source DbConnection. Initialize has to assign
        /// them before any public operation reaches its Invoke call.
        /// </summary>
        protected MethodInfo                        m_GetInternalTableGenericMethod;
        protected MethodInfo                        m_NotifyAllGenericMethod;
        protected MethodInfo                        m_AddNewIndexesGenericMethod;
        protected MethodInfo                        m_CopyGenericMethod;
        protected MethodInfo                        m_BlankGenericMethod;
        protected Type                              m_GenCalTableType;

        private bool                                m_LogToFileOnStore;

        /// <summary>
        /// These are work queues drained by SafeSubmit in the order deletes, updates, inserts. Each
        /// list is emptied after its pass, even when some items failed.
        /// </summary>
        protected List<object>                      m_NeededUpdates;
        protected List<object>                      m_NeededInserts;
        protected List<object>                      m_NeededDeletes;
        /// <summary>
        /// The factory singleton is captured once here. SafeSubmit uses its DataConnection, while
        /// FlushByTableName uses its MainDataConnection.
        /// </summary>
        protected AlignDataFactory                  m_Factory;


        #region constructor

        /// <summary>
        /// Called at the start of every locked operation, so it runs many times for one instance
        /// rather than once.
        /// </summary>
        protected abstract void Initialize();

        /// <summary>
        /// Refresh and CopyFrom call this after Initialize, and CopyFrom calls it before the copy
        /// method runs.
        /// </summary>
        protected abstract void ClearPendingAdds();

        /// <summary>
        /// DoNotify invokes m_NotifyAllGenericMethod only when this returns true; otherwise it
        /// neither takes the lock nor calls Initialize.
        /// </summary>
        protected abstract bool ValidItemChangedHandler();

        /// <summary>
        /// Only the extension, Requires and the family requirement start as empty strings. The file
        /// name, assembly id, lists, current and default selections stay null until they are
        /// assigned.
        /// </summary>
        public BaseCalFile()
        {
            m_Overwrite                 = false;
            m_SkipStoreAll              = false;
            m_Initialized               = false;
            m_FileNameExtension         = "";
            m_ValidCalFileNumber        = false;
            m_SmartStartLoad            = false;
            m_Requires                  = "";
            m_FamilyRequirement         = "";
            m_FileNumber                = -1;
            m_LogToFileOnStore          = false;

            m_NeededInserts             = new List<object>();
            m_NeededUpdates             = new List<object>();
            m_NeededDeletes             = new List<object>();

            m_Factory                   = AlignDataFactory.Instance;
        }

        #endregion


        #region properties


        public string FileName
        {
            get
            { 
                return m_FileName; 
            }
            set
            { 
                // The setter is accepted only while m_Initialized is false.
                if (!m_Initialized)
                    m_FileName = value; 
                else
                    throw new AlreadyInitializedException("Can't set FileName anymore");
            }
        }


        public string FileNameExtension
        {
            get 
            { 
                return m_FileNameExtension; 
            }
            set 
            {
                if (!m_Initialized)
                    m_FileNameExtension = value; 
                else
                    throw new AlreadyInitializedException("Can't set FileNameExtension after table initialized"); 
            }
        }

        public int FileNumber
        {
            get 
            { 
                return m_FileNumber; 
            }
            set 
            { 
                // This setter has no initialization guard, unlike FileName, so the number can
                // change at any time.
                m_FileNumber = value;
                m_ValidCalFileNumber = true; 
            }
        }


        public bool ValidCalFileNumber
        {
            get 
            { 
                return m_ValidCalFileNumber; 
            }
        }


        public bool Overwrite
        {
            get
            {
                return m_Overwrite;
            }
            set
            {
                m_Overwrite = value;
            }
        }


        public string AssemblyID
        {
            get
            {
                return m_AssemblyID;
            }
            set
            {
                m_AssemblyID = value;
            }
        }


        public bool SkipStoreAll
        {
            get
            {
                return m_SkipStoreAll;
            }
            set
            {
                m_SkipStoreAll = value;
            }
        }


        public bool SmartStartLoad
        {
            get
            {
                return m_SmartStartLoad;
            }
            set
            {
                m_SmartStartLoad = value;
            }
        }


        public List<string> FamilyList
        {
            get
            {
                return m_FamilyList;
            }
            set
            {
                if (!m_Initialized)
                    m_FamilyList = value;
                else
                    throw new AlreadyInitializedException("Can't set FamilyList anymore");
            }
        }


        public string CurrentFamily
        {
            get
            {
                return m_CurrentFamily;
            }
            set
            {
                if (!m_Initialized)
                    m_CurrentFamily = value;
                else
                    throw new AlreadyInitializedException("Can't set CurrentFamily anymore");
            }
        }


        public List<string> ValueColumnList
        {
            get
            {
                return m_ValueColumnList;
            }
            set
            {
                if (!m_Initialized)
                    m_ValueColumnList = value;
                else
                    throw new AlreadyInitializedException("Can't set ValueColumnList on initialized cal file");
            }
        }


        public string CurrentValueColumn
        {
            get
            {
                return m_CurrentValueColumn;
            }
            set
            {
                if (!m_Initialized)
                    m_CurrentValueColumn = value;
                else
                    throw new AlreadyInitializedException("Can't set CurrentValueColumn on initialized cal file");
            }
        }


        public List<string> ValueRowList
        {
            get
            {
                return m_ValueRowList;
            }
            set
            {
                if (!m_Initialized)
                    m_ValueRowList = value;
                else
                    throw new AlreadyInitializedException("Can't set ValueRowList on initialized cal file");
            }
        }


        public string CurrentValueRow
        {
            get
            {
                return m_CurrentValueRow;
            }
            set
            {
                if (!m_Initialized)
                    m_CurrentValueRow = value;
                else
                    throw new AlreadyInitializedException("Can't set CurrentValueRow on initialized cal file");
            }
        }


        public string DefaultValueColumn
        {
            get
            {
                return m_DefaultValueColumn;
            }
            set
            {
                if (!m_Initialized)
                    m_DefaultValueColumn = value;
                else
                    throw new AlreadyInitializedException("Can't set DefaultValueColumn on initialized cal file");
            }
        }


        public string DefaultValueRow
        {
            get
            {
                return m_DefaultValueRow;
            }
            set
            {
                if (!m_Initialized)
                    m_DefaultValueRow = value;
                else
                    throw new AlreadyInitializedException("Can't set DefaultValueRow on initialized cal file");
            }
        }


        public string Requires
        {
            get
            {
                return m_Requires;
            }
            set
            {
                if (!m_Initialized)
                    m_Requires = value;
                else
                    throw new AlreadyInitializedException("Can't set Requires on initialized cal file.");
            }
        }


        /// <summary>
        /// Reads and writes m_FamilyRequirement, which is separate from CurrentFamily and
        /// FamilyList.
        /// </summary>
        public string Family
        {
            get
            {
                return m_FamilyRequirement;
            }
            set
            {
                if (!m_Initialized)
                    m_FamilyRequirement = value;
                else
                    throw new AlreadyInitializedException("Can't set Family Requirement on initialized cal file.");
            }
        }


        /// <summary>
        /// Hidden from the debugger's variable views, so inspecting an instance does not evaluate
        /// this getter, which would run Initialize and take the connection lock. The result is
        /// whatever the subclass's generic getter returns, typed as object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual object InternalTable
        {
            get
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    return m_GetInternalTableGenericMethod.Invoke(this, new object[] { });
                }
            }
        }


        public bool LogToFileOnStore
        {
            get 
            { 
                return m_LogToFileOnStore; 
            }
            set
            {
                m_LogToFileOnStore = value;
            }
        }

        #endregion


        #region misc interface

        /// <summary>
        /// updates the database to include pending records
        /// </summary>
        public virtual void Update()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                // The add-indexes method runs before SafeSubmit, so anything it queues is written
                // in the same pass. FlushTable follows and does nothing unless a subclass
                // overrides it.
                m_AddNewIndexesGenericMethod.Invoke(this, new object[] { });
                SafeSubmit();
                FlushTable();
            }
        }


        /// <summary>
        /// clear table in database and forget about previous add
        /// </summary>
        public virtual void Blank()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                // SafeSubmit then writes whatever the blank method left in the three queues.
                m_BlankGenericMethod.Invoke(this, new object[] { });
                SafeSubmit();
            }
        }


        /// <summary>
        /// reload table from database and forget about previous add
        /// </summary>
        public virtual void Refresh()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                // Nothing else happens here; any reloading is up to the subclass's Initialize and
                // ClearPendingAdds.
                ClearPendingAdds();
            }
        }


        public virtual void CopyFrom(DbConnection fromDb)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                ClearPendingAdds();
                m_CopyGenericMethod.Invoke(this, new object[] { fromDb });
            }
            // Notification runs after the lock is released. DoNotify takes the lock again itself
            // if the handler check passes.
            DoNotify();
        }


        public virtual void DoNotify()
        {
            if (ValidItemChangedHandler())
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    m_NotifyAllGenericMethod.Invoke(this, new object[] { });
                }
            }
        }


        /// <summary>
        /// Each item is cast to dynamic so that the generic LinqToDB Delete, Update and Insert bind
        /// at run time to the item's actual row type. A failing item is logged and the loop
        /// continues, and each list is cleared afterwards, so failed rows are not retried. For
        /// example, with two deletes where the first throws, the second is still attempted and
        /// m_NeededDeletes ends empty.
        /// </summary>
        protected void SafeSubmit()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                foreach (object i in m_NeededDeletes)
                {
                    try
                    {
                        DataExtensions.Delete(m_Factory.DataConnection, (dynamic)i);
                    }
                    catch (System.Exception ex)
                    {
                        PhysicsTrace.PostToLog(EventLogEntryType.Error, "Error updating table " + FileName, ex);
                    }
                }
                m_NeededDeletes.Clear();


                foreach (object i in m_NeededUpdates)
                {
                    try
                    {
                        DataExtensions.Update(m_Factory.DataConnection, (dynamic)i);
                    }
                    catch (System.Exception ex)
                    {
                        PhysicsTrace.PostToLog(EventLogEntryType.Error, "Error updating table " + FileName, ex);
                    }
                }
                m_NeededUpdates.Clear();


                foreach (object i in m_NeededInserts)
                {
                    try
                    {
                        DataExtensions.Insert(m_Factory.DataConnection, (dynamic)i);
                    }
                    catch (System.Exception ex)
                    {
                        PhysicsTrace.PostToLog(EventLogEntryType.Error, "Error updating table " + FileName, ex);
                    }
                }
                m_NeededInserts.Clear();
            }
        }

        #endregion


        #region utilities

        /// <summary>
        /// The default does nothing. Update calls this last, so a subclass can override it, for
        /// example with FlushByTableName.
        /// </summary>
        protected virtual void FlushTable()
        {
        }


        protected virtual void FlushByTableName(string tableName)
        {
            // Runs on MainDataConnection with a 240-second timeout. Only DbException is traced and
            // swallowed; other exceptions propagate to the caller.
            DbCommand command        = m_Factory.MainDataConnection.CreateCommand();
            command.CommandTimeout   = 240;
            // Backticks in the name are doubled, so the name stays one quoted identifier; a`b
            // becomes `a``b`. A null name becomes an empty identifier.
            command.CommandText      = string.Format("FLUSH TABLE `{0}`;", (tableName ?? string.Empty).Replace("`", "``"));
            try
            {
                command.ExecuteNonQuery();
            }
            catch (DbException ex) 
            {
                PhysicsTrace.TraceException("Error flushing table to DB", ex);
            }
        }


        protected void Copy<TableType>(MySqlConnection fromDb, string tableName) where TableType : class
        {
            // Blank takes MainDataConnectionLock again. When this is reached from CopyFrom the
            // thread already holds that lock, and a C# lock is reentrant, so it does not block.
            Blank();

            // Source rows are read from fromDb with a 240-second timeout and streamed to the
            // destination table of the same name through BulkCopyHelper.
            MySqlCommand command        = new MySqlCommand("SELECT * FROM " + tableName, fromDb);
            command.CommandTimeout      = 240;
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                BulkCopyHelper bulkCopy = new BulkCopyHelper(m_Factory.ConnectionString);
                try
                {
                    bulkCopy.DestinationTableName = tableName;
                    bulkCopy.WriteToServer(reader);
                }
                catch (System.Exception ex)
                {
                    // A bulk-load failure is rethrown as a new Exception whose message carries the
                    // original message; the original exception is not attached to it.
                    throw new System.Exception("Error in Copy" + Environment.NewLine + ex.Message);
                }
            }
        }


        /// <summary>
        /// Builds an explicit column list for a table by querying a separate connection opened from
        /// targetConnectionString. The function returns null when the column lookup does not yield
        /// exactly one table, and logs and returns null on any exception, so callers must handle
        /// null.
        /// </summary>
        public static string GetSelectStatementWithAllColumnNames(string tableName, string targetConnectionString)
        {
            try
            {
                //Single Query on server to get Column Names from Table
                Dictionary<string, List<string>> tablesAndColumnsNames;
                using (var sqlConnection = new MySqlConnection(targetConnectionString))
                {
                    sqlConnection.Open();
                    tablesAndColumnsNames = AlignData.AlignDataFactory.Instance.GetTablesAndColumnsInfo(sqlConnection, tableName);
                    if (tablesAndColumnsNames.Count != 1)
                    {
                        PhysicsTrace.PostToLog(EventLogEntryType.Warning, "Unable to determine table columns for table: {0}", tableName);
                        return null;
                    }
                }


                var columns = tablesAndColumnsNames.Values.First();
                var selectQuery = new StringBuilder("SELECT ");
                foreach (var name in columns)
                {
                    // Each column name is quoted with backticks, with embedded backticks doubled.
                    selectQuery.AppendFormat("`{0}`,", (name ?? string.Empty).Replace("`", "``")); //the column list from the database is the entirety of the table
                }
                // Drops the comma after the last column. For columns a and b on table t, the
                // result is SELECT `a`,`b` FROM t;
                selectQuery.Remove(selectQuery.Length - 1, 1); //remove ,
                selectQuery.AppendFormat(" FROM {0};", tableName);
                return selectQuery.ToString();
            }
            catch (Exception ex)
            {
                PhysicsTrace.PostToLog(EventLogEntryType.Error, "Exception in GetSelectStatementWithAllColumnNames:", ex);
                return null;
            }
        }


        /// <summary>
        /// Emits a private field m_&lt;name&gt; and a property &lt;name&gt; on the type being
        /// built, with public virtual new-slot accessors. Each accessor is mapped onto the accessor
        /// of the same name in rowInterfaceType, so that interface must declare a property with
        /// this name and type.
        /// </summary>
        protected PropertyBuilder BuildFieldAndProperty(TypeBuilder tb, string name, Type fieldType, Type rowInterfaceType)
        {
            FieldBuilder fBuilder                       = tb.DefineField("m_" + name, fieldType, FieldAttributes.Private);
            PropertyBuilder pBuilder                    = tb.DefineProperty(name, System.Reflection.PropertyAttributes.None, fieldType, null);

            MethodBuilder setDataTableRowValue          = tb.DefineMethod("set_" + name,
                MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig | MethodAttributes.Virtual | MethodAttributes.NewSlot,
                null,
                new Type[] { fieldType });
            ILGenerator generator                       = setDataTableRowValue.GetILGenerator();
            // The setter IL loads this and the value argument, stores the value into the field,
            // and returns.
            generator.Emit(OpCodes.Ldarg_0);
            generator.Emit(OpCodes.Ldarg_1);
            generator.Emit(OpCodes.Stfld, fBuilder);
            generator.Emit(OpCodes.Ret);
            pBuilder.SetSetMethod(setDataTableRowValue);
            tb.DefineMethodOverride(setDataTableRowValue, rowInterfaceType.GetMethod("set_" + name));


            MethodBuilder getDataTableRowValue          = tb.DefineMethod("get_" + name,
                MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig | MethodAttributes.Virtual | MethodAttributes.NewSlot,
                fieldType,
                new Type[] { });
            generator                                   = getDataTableRowValue.GetILGenerator();
            // The getter IL loads this, reads the field onto the stack, and returns it.
            generator.Emit(OpCodes.Ldarg_0);
            generator.Emit(OpCodes.Ldfld, fBuilder);
            generator.Emit(OpCodes.Ret);
            pBuilder.SetGetMethod(getDataTableRowValue);
            tb.DefineMethodOverride(getDataTableRowValue, rowInterfaceType.GetMethod("get_" + name));

            return pBuilder;
        }

        #endregion


        #region BulkCopyHelper

        /// <summary>
        /// Loads rows by writing them to a CSV file and running LOAD DATA INFILE against a
        /// connection it opens for each call.
        /// </summary>
        public class BulkCopyHelper : IDisposable
        {
            private string m_TargetConnectionString;

            /// <summary>
            /// These three values are only placed into the LOAD DATA statement. The file itself is
            /// produced by Rfc4180Writer, which is not given them, so changing them changes only
            /// how the server parses the file.
            /// </summary>
            public string FieldTerminator { get; set; } = ",";
            public char FieldQuotationCharacter { get; set; } = '\"';
            public string LineTerminator { get; set; } = Environment.NewLine;

            public BulkCopyHelper(string targetConnectionString)
            {
                m_TargetConnectionString = targetConnectionString;

                // Starts empty, so it must be set before WriteToServer, as Copy does.
                DestinationTableName = string.Empty;
            }

            public string DestinationTableName { get; set; }

            /// <summary>
            /// Callers may wrap the helper in a using block; it holds nothing between calls, because
            /// each WriteToServer opens, uses and closes its own connection and file.
            /// </summary>
            public void Dispose()
            {
            }

            private void DoBulkLoad(DbConnection dbConnection, string fileName)
            {
                var bulkUpload = new StringBuilder();
                // Backslashes in the path are doubled so that a Windows path survives MySQL's
                // string-literal escaping; c:\temp\x becomes c:\\temp\\x. Without LOCAL, MySQL
                // reads the named file on the database server's host, so the path has to be
                // reachable from there.
                bulkUpload.AppendFormat("LOAD DATA INFILE '{0}' INTO TABLE {1} FIELDS TERMINATED BY '{2}' ENCLOSED BY '{3}' LINES TERMINATED BY '{4}'", fileName.Replace("\\", "\\\\"),
                                        DestinationTableName,
                                        FieldTerminator, FieldQuotationCharacter, LineTerminator);
                var dbCommand = dbConnection.CreateCommand();
                dbCommand.CommandText = bulkUpload.ToString();
                // A failed load is traced and then rethrown, so WriteToServer does not return
                // normally when no rows were loaded.
                try
                {
                    dbCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    PhysicsTrace.TraceException(string.Format("Exception running bulk load query - Query: {0}", bulkUpload.ToString()), ex);
                    throw;
                }
            }

            /// <summary>
            /// Copies all rows from the supplied DataReader to the destination table.
            /// </summary>
            /// <remarks>
            /// Writes the rows to a file and loads it with LOAD DATA INFILE</remarks>
            public void WriteToServer(DbDataReader sourceDataReader)
            {
                string fileName = null;
                using (var loadData = new MemoryStream())
                using (TextWriter writer = new StreamWriter(loadData))
                {
                    // The whole result set is serialized into memory before any file is created.
                    Rfc4180Writer.WriteDataTable(sourceDataReader, writer, true);
                    // Flushing pushes the StreamWriter's buffered text into the MemoryStream;
                    // without it, WriteTo could copy an incomplete file.
                    writer.Flush();
                    // The GUID is appended with no separator and no extension, so the working path
                    // has to end with a directory separator.
                    fileName = AlignDataFactory.Instance.GetWorkingAlignDataPath() + Guid.NewGuid().ToString();
                    try
                    {
                        using (var fileStream = new FileStream(fileName, FileMode.Create))
                        {
                            loadData.WriteTo(fileStream);
                        }
                    }
                    catch //fall back to c:\temp
                    {
                        // Any failure to create or write the file in the working path falls back
                        // to a new GUID name under c:\temp. A failure there propagates to the
                        // caller.
                        fileName = @"c:\temp\" + Guid.NewGuid().ToString();
                        using (var fileStream = new FileStream(fileName, FileMode.Create))
                        {
                            loadData.WriteTo(fileStream);
                        }
                    }
                }

                // This connection is separate from the factory's connections and is disposed as
                // soon as the load finishes.
                using (var dbConnection = new MySqlConnection(m_TargetConnectionString))
                {
                    dbConnection.Open();
                    DoBulkLoad(dbConnection, fileName);
                }
                try
                {
                    // Deletion happens only after a successful load. A failed delete is traced as
                    // Critical rather than thrown.
                    File.Delete(fileName); //cleanup
                }
                catch (System.Exception ex)
                {
                    PhysicsTrace.Trace(TraceEventType.Critical, "Unable to delete db table csv file: {0} - {1}", fileName, ex.Message);
                }
            }

            /// <summary>
            /// Copies all rows from the supplied DataTable to the destination table.
            /// </summary>
            /// <remarks>
            /// Writes the rows to a file and loads it with LOAD DATA INFILE</remarks>
            public void WriteToServer(DataTable sourceData)
            {
                string fileName = null;
                using (var loadData = new MemoryStream())
                using (TextWriter writer = new StreamWriter(loadData))
                {
                    // The flow matches the DbDataReader overload: build the file in memory, write
                    // it to disk with the c:\temp fallback, bulk load it, then delete the file.
                    Rfc4180Writer.WriteDataTable(sourceData, writer, false, true);
                    writer.Flush();
                    fileName = AlignDataFactory.Instance.GetWorkingAlignDataPath() + Guid.NewGuid().ToString();
                    try
                    {
                        using (var fileStream = new FileStream(fileName, FileMode.Create))
                        {
                            loadData.WriteTo(fileStream);
                        }
                    }
                    catch //fall back to c:\temp
                    {
                        fileName = @"c:\temp\" + Guid.NewGuid().ToString();
                        using (var fileStream = new FileStream(fileName, FileMode.Create))
                        {
                            loadData.WriteTo(fileStream);
                        }
                    }
                }

                using (var dbConnection = new MySqlConnection(m_TargetConnectionString))
                {
                    dbConnection.Open();
                    DoBulkLoad(dbConnection, fileName);
                }
                try
                {
                    File.Delete(fileName); //cleanup
                }
                catch (System.Exception ex)
                {
                    PhysicsTrace.Trace(TraceEventType.Critical, "Unable to delete db table csv file: {0} - {1}", fileName, ex.Message);
                }
            }
        }

        #endregion
    }
}
