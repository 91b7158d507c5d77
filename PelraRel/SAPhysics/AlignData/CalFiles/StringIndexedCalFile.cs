using System;
using System.Collections.Generic;
using LinqToDB;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.Reflection.Emit;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Event changed that describes a data change for a specified
    /// string index.
    /// </summary>
    public class StringIndexedCalFileChangedEventArgs
    {
        /// <summary>
        /// Column 1 value of the changed row.
        /// </summary>
        private string m_Index;

        /// <summary>
        /// Column 2 value of the changed row.
        /// </summary>
        private double m_Value;

        /// <summary>
        /// Public access of Index value.
        /// </summary>
        public string Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        /// <summary>
        /// Public access to Value.
        /// </summary>
        public double Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        /// <summary>
        /// Constructs event data args.
        /// </summary>
        public StringIndexedCalFileChangedEventArgs()
        {
            // nothing to do.
        }

        /// <summary>
        /// Constructs event data args with initial values.
        /// </summary>
        /// <param name="indexIn">Default index string</param>
        /// <param name="valueIn">Default value</param>
        public StringIndexedCalFileChangedEventArgs(string indexIn, double valueIn)
        {
            m_Index = indexIn;
            m_Value = valueIn;
        }
    }	// end of StringIndexedCalFileChangedEventArgs

    /// <summary>
    /// Tag a interface will direct access to the calibration files.
    /// </summary>
    /// <remarks>
    /// This class uses the <see cref="LinqToDB"/> database access library.
    /// This library queries data without caching.  Linq is available but
    /// this class queries data by direct table addressing.  If using <b>Linq</b>
    /// into the file, lock the access mutex to avoid thread collisions.
    /// <para/>
    /// GenCal Table files are databases consisting of two columns.  The first
    /// is a string table index called <see cref="StringIndexedCalTable.Index"/>.
    /// This string uniquely identifies the row.  The second column is the
    /// data value stored in the row.  The class accesses information by
    /// calling <see cref="StringIndexedCalFile.GetValue"/> and
    /// <see cref="StringIndexedCalFile.SetValue"/>.  The index may be any
    /// string up to 255 characters in length.  Storage is limited to the
    /// database.
    /// <para/>
    /// The class generally serves as a template for a new file.  The
    /// caller should:
    /// <list type="">
    /// <item>
    /// set the file name and extension in the Xml configuration file
    /// with a tag name of the derived class.
    /// </item>
    /// <item>
    /// Establish unique access to the file using the
    /// <see cref="AlignDataFactory"/> properties
    /// <see cref="AlignDataFactory.MainDataConnectionLock"/>,
    /// <see cref="AlignDataFactory.MainDataConnection"/>, and
    /// <see cref="AlignDataFactory.MainDataConnectionString"/>.
    /// </item>
    /// </list>
    /// </remarks>
    public class StringIndexedCalFile : BaseCalFile
    {
        /// <summary>
        /// Private storage for generic method invokation of get calibration value.
        /// </summary>
        private System.Reflection.MethodInfo m_GetValueGenericMethod;
        /// <summary>
        /// Private storage for generic method invokation of set calibration value.
        /// </summary>
        private System.Reflection.MethodInfo m_SetValueGenericMethod;
        /// <summary>
        /// Private storage for generic method invokation of list database indices.
        /// </summary>
        private System.Reflection.MethodInfo m_GetIndicesGenericMethod;

        /// <summary>
        /// Set of adds to the database that have not been flushed.
        /// </summary>
        private Dictionary<string, double> m_PendingAdds;

        /// <summary>
        /// Set of updates to the database that have not been flushed.
        /// </summary>
        private Dictionary<string, double> m_PendingUpdates;

        /// <summary>
        /// Internal storage of the database table name.
        /// </summary>
        private string m_InternalTableName;

        /// <summary>
        /// Flag to acknowledge a change has been queued with the <see cref="LinqToDB"/>
        /// interface.
        /// </summary>
        private bool m_FlushNeeded;

        /// <summary>
        /// Delegate type used to notify subscribed receivers that
        /// data has changed.
        /// </summary>
        /// <param name="sender">Reference to this instance of the file class.</param>
        /// <param name="e">Two changed items: an index value and the data value.</param>
        public delegate void StringIndexedItemChangedEventHandler(
            object sender, StringIndexedCalFileChangedEventArgs e);

        /// <summary>
        /// Event interface used to transmit data changes.
        /// </summary>
        public event StringIndexedItemChangedEventHandler ItemChanged;

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        /// <remarks>
        /// Constructor only declares objects used by the class.  The caller
        /// must assign initial values to establish file access.
        /// </remarks>
        public StringIndexedCalFile()
        {
            m_PendingAdds = new Dictionary<string, double>();
            m_PendingUpdates = new Dictionary<string, double>();
        }

        /// <summary>
        /// Query database to obtain value stored at the specified index.
        /// </summary>
        /// <remarks>
        /// If an error occurs during the process (e.g. no matching row),
        /// the routine returns <see cref="Double.NaN"/>.
        /// </remarks>
        /// <param name="index">Specifies the locator for one column value pair row in the database.</param>
        /// <returns>Data value corresponding to the passed index.</returns>
        public double GetValue(string index)
        {
            // Guard database access from other threads.
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                // The bound method reads pending updates first and NaN means no value was found,
                // so callers must test with Double.IsNaN and not with ==.
                return (double)m_GetValueGenericMethod.Invoke(this, new object[] { index });
            }
        }	// end of GetValue

        /// <summary>
        /// Update the database with a new value.
        /// </summary>
        /// <remarks>
        /// If the <see cref="addRow"/> flag is <b>true</b> this routine adds
        /// a new row to the database.  The data value cannot be stored to the
        /// database until another call to <see cref="SetValue"/> sets the
        /// <b>addRow</b> flag to <b>false</b>.  The two calls cause the
        /// database change to be submitted thorough LinqToDB and the database
        /// to save the value.
        /// <para/>
        /// The return value shows the result of the routine call.  A
        /// method error produces a return value of <b>false</b>.
        /// </remarks>
        /// <param name="index">Identifies the row to be updated.</param>
        /// <param name="value">New value to be written to the row.</param>
        /// <param name="addRow">Flag to add the row to the database.</param>
        /// <returns>Success of the operation.</returns>
        public bool SetValue(string index, double value, bool addRow)
        {
            // Guard database access from other threads.
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return (bool)m_SetValueGenericMethod.Invoke(this,
                    new object[] { index, value, addRow });
            }
        }	// end of SetValue

        /// <summary>
        /// Obtains a list of all table indices.
        /// </summary>
        /// <remarks>
        /// Returns a list of object type strings that enumerate all
        /// index values in the database.  The database retrieval task
        /// may take a signficant amount of time to complete.
        /// </remarks>
        /// <returns>List of strings</returns>
        [XmlIgnore]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public List<string> Indices
        {
            get
            {
                // Guard database access from other threads.
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Without a connection string the list is not queried and null is returned, so
                    // callers must allow for null as well as an empty list.
                    if (m_Factory.ConnectionString != null)
                    {
                        Initialize();
                        return (List<string>)m_GetIndicesGenericMethod.Invoke(this, new object[0]);
                    }
                }
                return null;
            }
        }	// end of Indices

        /// <summary>
        /// Initializes access to the database.
        /// </summary>
        /// <remarks>
        /// Implements the generic structure:
        /// <code>
        /// var table = m_Factory.DataConnection.GetTable&lt;T>();
        /// </code>
        ///	where <c>T</c> is represented by a new calibration file database
        /// access type.
        /// </remarks>
        protected override void Initialize()
        {
            if (!m_Initialized)
            {
                // Without a family, the table name is the file name plus extension; a listed
                // family adds "_" and the family name, giving each family its own table.
                string tableName = m_FileName + m_FileNameExtension;
                if ((FamilyList != null) && (CurrentFamily != null) &&
                    FamilyList.Contains(CurrentFamily))
                {
                    tableName = m_FileName + m_FileNameExtension + "_" + CurrentFamily;
                }

                // A value column chosen earlier is kept; otherwise the default is used, and
                // "Value" when the default is null or empty.
                if (CurrentValueColumn == null)
                {
                    if (DefaultValueColumn == null || DefaultValueColumn.Equals(""))
                    {
                        CurrentValueColumn = "Value";
                    }
                    else
                    {
                        CurrentValueColumn = DefaultValueColumn;
                    }
                }

                // The table type is built before any generic method is bound, because every bound
                // method is made generic over this type.
                m_GenCalTableType = BuildCalTableType(tableName);
                m_InternalTableName = tableName;

                MethodInfo getValue = typeof(StringIndexedCalFile).GetMethod("GetFileValue",
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                m_GetValueGenericMethod = getValue.MakeGenericMethod(m_GenCalTableType);

                MethodInfo setValue = typeof(StringIndexedCalFile).GetMethod("SetFileValue",
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                m_SetValueGenericMethod = setValue.MakeGenericMethod(m_GenCalTableType);

                MethodInfo addNewIndexes = typeof(StringIndexedCalFile).GetMethod("AddNewIndexes",
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                m_AddNewIndexesGenericMethod = addNewIndexes.MakeGenericMethod(m_GenCalTableType);

                // Copy is overloaded, so the DbConnection parameter type is given to pick the
                // overload that copies from another database.
                MethodInfo copy = typeof(StringIndexedCalFile).GetMethod("Copy",
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                    null, new Type[] { typeof(System.Data.Common.DbConnection) }, null);
                m_CopyGenericMethod = copy.MakeGenericMethod(m_GenCalTableType);

                MethodInfo notifyAll = typeof(StringIndexedCalFile).GetMethod("NotifyAll",
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                m_NotifyAllGenericMethod = notifyAll.MakeGenericMethod(m_GenCalTableType);

                MethodInfo getIndex = typeof(StringIndexedCalFile).GetMethod("GetIndices",
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                m_GetIndicesGenericMethod = getIndex.MakeGenericMethod(m_GenCalTableType);

                MethodInfo getInternalTable = typeof(StringIndexedCalFile).GetMethod("GetInternalTable",
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                m_GetInternalTableGenericMethod = getInternalTable.MakeGenericMethod(m_GenCalTableType);

                // The flag is set only after every method has been bound. An exception partway
                // leaves it false, so the next call rebuilds everything.
                m_Initialized = true;
            }	// end of if not initialized
        }	// end of Initialize

        /// <summary>
        /// Flushes the accumulated table changes to the database.
        /// </summary>
        /// <remarks>
        /// Returns without action if there are no pending changes.
        /// </remarks>
        protected override void FlushTable()
        {
            // The flag is cleared only after the flush returns, so a throwing flush leaves it set
            // and the next call tries again.
            if (m_FlushNeeded)
            {
                FlushByTableName(m_InternalTableName);
                m_FlushNeeded = false;
            }
        }	// end of FlushTable

        /// <summary>
        /// Clears the pending adds.
        /// </summary>
        protected override void ClearPendingAdds()
        {
            // Both pending sets are cleared although the name mentions only adds; queued values
            // not yet moved to the insert and update lists are lost.
            m_PendingAdds.Clear();
            m_PendingUpdates.Clear();
        }	// end of ClearPendingAdds

        /// <summary>
        /// Determines if there are any subscribers to the <see cref="ItemChanged"/> event
        /// handler.
        /// </summary>
        /// <remarks>This method prevents the module from sending
        /// the notic if there are no subscribers</remarks>
        /// <returns><b>true</b> if subscribers are present</returns>
        protected override bool ValidItemChangedHandler()
        {
            return (ItemChanged != null);
        }	// end of ValidItemChangedHandler

        /// <summary>
        /// Gets a value for the specified index assuming a provided type.
        /// </summary>
        /// <typeparam name="T">BValue type, typically <see cref="SqlServerTableStringIndexedCalBValue"/>
        /// or <see cref="MySqlTableStringIndexedCalBValue"/></typeparam>
        /// <param name="index">Table index</param>
        /// <returns>Requested value</returns>
        private double GetFileValue<T>(string index) where T : class, IStringIndexedCalTable
        {
            double value = Double.NaN;

            // A pending update wins over the stored row, so readers see a value that has been set
            // but not yet flushed.
            if (m_PendingUpdates.ContainsKey(index))
            {
                value = m_PendingUpdates[index];
                return value;
            }   // end if its a pending update

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                IQueryable<T> rowset = QueryRow<T>(index, m_Factory.DataConnection);
                foreach (T row in rowset)
                {
                    value = row.Value;
                    break;
                }
            }

            // Pending adds are checked only when no stored row was found; an add for an index that
            // already exists in the table is hidden by the stored value.
            if (Double.IsNaN(value))
            {
                if (m_PendingAdds.ContainsKey(index))
                {
                    value = m_PendingAdds[index];
                }
            }   // end if error
            return value;
        }	// end of GetFileValue

        /// <summary>
        /// Sets the calibration value at the specified index.
        /// </summary>
        /// <remarks>
        /// If the <see cref="addRow"/> flag is set, and the
        /// <see cref="SubmitChanges"/> flag is not set, changes from
        /// successive calls of this method accumulate.  When the
        /// <b>addRow</b> flag is cleared, the accumulated changes
        /// are written to the file.  The return flag will indicate
        /// success if this method is defined by both <b>SubmitChanges</b>
        /// and <b>addRow</b> flags.
        /// </remarks>
        /// <typeparam name="T">Specifies the <see cref="LinqToDB"/> value type.</typeparam>
        /// <param name="index">Specifies the row.</param>
        /// <param name="value">Specifies the value for that row.</param>
        /// <param name="addRow">Add a new row to the database.  New rows must have unique indexes.</param>
        /// <returns>Success of the operation.</returns>
        private bool SetFileValue<T>(string index, double value, bool addRow) where T : class, IStringIndexedCalTable, new()
        {
            bool success = false;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                IQueryable<T> query = QueryRow<T>(index, m_Factory.DataConnection);

                // Changing the row object only edits the queried copy; the value reaches the
                // database later through the pending update.
                foreach (var row in query)
                {
                    row.Value = value;
                    success = true;
                    break;
                }
            }
            // An existing row is updated first, then an index already pending add, and a new add
            // only when addRow is true; otherwise nothing is stored and false is returned.
            if (success)
            {
                m_PendingUpdates[index] = value;
                SendItemChanged(index, value);
                return true;
            }   // end if row is present
            else if (m_PendingAdds.ContainsKey(index))
            {
                m_PendingAdds[index] = value;
                SendItemChanged(index, value);
                return true;
            }	// end if there is a pending add
            else if (addRow)
            {
                // A repeated add of the same index overwrites the earlier pending value instead of
                // making a second row.
                m_PendingAdds[index] = value;
                SendItemChanged(index, value);
                return true;
            }	// end if there is a row to be added
            else
                return false;
        }	// end of SetFileValue

        /// <summary>
        /// Implements addition of new rows to the table.
        /// </summary>
        /// <typeparam name="T">Value type for data.</typeparam>
        private void AddNewIndexes<T>() where T : class, IStringIndexedCalTable, new()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // interface required to manipulate database tables
                var calFile = m_Factory.DataConnection.GetTable<T>();

                foreach (var entry in m_PendingAdds)
                {
                    T quadPort = new T();
                    quadPort.Index = entry.Key;
                    quadPort.Value = entry.Value;

                    // Rows move into the insert list and the pending set is cleared below, so
                    // later reads of these indices go to the database and return NaN until the
                    // flush.
                    m_NeededInserts.Add(quadPort);
                    m_FlushNeeded = true;
                }	// end of foreach entry to be added

                m_PendingAdds.Clear();

                // updates are empty unless the query row adds the values to the
                // pending update list.  This chunk of the method is called
                // only in that circumstance.
                foreach (var entry in m_PendingUpdates)
                {
                    // Each update is queued as a new object holding only index and value, so the
                    // row is matched by its primary key index.
                    T quadPort = new T();
                    quadPort.Index = entry.Key;
                    quadPort.Value = entry.Value;

                    m_NeededUpdates.Add(quadPort);
                    m_FlushNeeded = true;
                }	// end of foreach entry to be updated

                m_PendingUpdates.Clear();
            }
        }	// end of AddNewIndexes

        /// <summary>
        /// Copies the entire database from the file referenced by the connection
        /// string to the local file.
        /// </summary>
        /// <param name="fromDb">Database connection to the file reference.</param>
        private void Copy<T>(System.Data.Common.DbConnection fromDb) where T : class, IStringIndexedCalTable
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                IQueryable<T> rowset =
                    from calFile in m_Factory.DataConnection.GetTable<T>()
                    select calFile;
                // All local rows are queued for delete and submitted before the source rows are
                // read, so an insert never meets an existing key.
                m_NeededDeletes.AddRange(rowset);
            }
            SafeSubmit();

            // The source connection is always read through the MySQL provider, whatever database
            // type the source really is.
            using (LinqToDB.Data.DataConnection fromConn =
                        new LinqToDB.Data.DataConnection(LinqToDB.DataProvider.MySql.MySqlTools.GetDataProvider(LinqToDB.DataProvider.MySql.MySqlVersion.MariaDB10, LinqToDB.DataProvider.MySql.MySqlProvider.MySqlData), fromDb))
            {
                var calFileTable = fromConn.GetTable<T>();
                var rowSet =
                    from calFile in calFileTable
                    select calFile;
                m_NeededInserts.AddRange(rowSet);
            }

            SafeSubmit();

        }	// end of Copy

        /// <summary>
        /// Copies the contents of the provided dictionary to the database table.
        /// </summary>
        /// <remarks>
        /// This method is used to manipulate the CalFile Buffer and restore
        /// rows from the database.
        /// </remarks>
        /// <param name="values">Table index - Table contents pairs</param>
        private void Copy<T>(Dictionary<string, double> values) where T : class, IStringIndexedCalTable, new()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // extract the access control table
                var calFileTable = m_Factory.DataConnection.GetTable<T>();

                // queue the scrub delete of the database
                IQueryable<T> rowSet =
                    from calFile in calFileTable
                    select calFile;
                // The rows are read into a list before any deletes are queued, so the table is not
                // changed while it is being read.
                List<T> scrubRows = rowSet.ToList();
                foreach (T row in scrubRows)
                    m_NeededDeletes.Add(row);		// scrub the table
                // Deletes are submitted before the inserts, so rows that share an index with the
                // new values do not collide on the primary key.
                SafeSubmit();					// complete submission

                // queue the copy of data into the database
                foreach (var row in values)
                {	// queue a copy of the value at each index in the table
                    T calRow = new T();
                    calRow.Index = row.Key;
                    calRow.Value = row.Value;
                    m_NeededInserts.Add(calRow);
                }
                SafeSubmit();					// complete submission
            }
        }	// end of Copy

        /// <summary>
        /// Notifies all observers that the file has been reloaded.
        /// </summary>
        /// <typeparam name="T"><see cref="StringIndexedCalTable"/>boxed type
        /// used to store data in the <see cref="LinqToDB"/> database.</typeparam>
        private void NotifyAll<T>() where T : class, IStringIndexedCalTable, new()
        {
            List<T> scrubRows;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // extract the cal file table
                var calFileTable = m_Factory.DataConnection.GetTable<T>();

                // read all rows from the table
                IQueryable<T> rowSet =
                    from calfile in calFileTable
                    select calfile;
                // The rows are read inside the lock and listeners are called after it is released,
                // so a slow handler never holds the connection lock.
                scrubRows = rowSet.ToList();			// complete pull of rows from the table
            }	// end of connection mutex lock

            foreach (T row in scrubRows)
            {
                // A pending update replaces the stored value in the notice, so listeners see the
                // same value GetValue would return.
                if (m_PendingUpdates.ContainsKey(row.Index))
                {
                    SendItemChanged(row.Index, m_PendingUpdates[row.Index]);
                }
                else
                {
                    SendItemChanged(row.Index, row.Value);
                }
            }   // end of foreach row in table

            // Pending adds are not in the table yet, so they are sent separately. An index that is
            // both stored and pending add is sent twice.
            foreach (KeyValuePair<string, double> dicRow in m_PendingAdds)
            {
                SendItemChanged(dicRow.Key, dicRow.Value);
            }   // end of foreach pending add row

        }	// end of NotifyAll

        private List<string> GetIndices<T>() where T : class, IStringIndexedCalTable
        {
            List<String> cols;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // returns only the indexes from the database
                cols = (from s in m_Factory.DataConnection.GetTable<T>()
                        select s.Index).ToList();
            }

            // Add previously added items that are pending database submission
            cols.AddRange(m_PendingAdds.Keys.ToArray());

            return cols;
        }	// end of GetIndices

        /// <summary>
        /// Provides testing diagnostics.
        /// </summary>
        /// <remarks>
        /// This debug method is used by some of the nunit tests to verify
        /// the correct calfile is loaded into the database.
        /// </remarks>
        /// <typeparam name="T"><see cref="StringIndexedCalTable"/>Boxed value type
        /// used in the <see cref="LinqToDB"/> database.</typeparam>
        /// <returns>LinqToDB table interface.</returns>
        private object GetInternalTable<T>() where T : class, IStringIndexedCalTable
        {
            ITable<T> table;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                table = m_Factory.DataConnection.GetTable<T>();
            }   // end lock database column reference

            return table;
        }	// end of GetInternalTable

        /// <summary>Queries the database on the entire dataset and selects rows
        /// that are pertinent to the specified query.</summary>
        /// <typeparam name="T"><see cref="StringIndexedCalTable"/> boxed type used to store
        /// two column tabular data.</typeparam>
        /// <param name="selectIndex">Index of the row being queried.</param>
        /// <param name="conn">Database connection to query.</param>
        /// <returns>List of table values that match the specified row index.</returns>
        private IQueryable<T> QueryRow<T>(string selectIndex, LinqToDB.Data.DataConnection conn)
            where T : class, IStringIndexedCalTable
        {
            // Index is the primary key, so at most one row should match; callers still read only
            // the first row.
            return conn.GetTable<T>().Where(calFile => calFile.Index.Equals(selectIndex));
        }	// end QueryRow

        /// <summary>
        /// Delivers a notice that data has changed in either the index or value column.
        /// </summary>
        /// <param name="index">Table index</param>
        /// <param name="value">Table value</param>
        private void SendItemChanged(string index, double value)
        {
            // tell any subscribers what changed
            if (ItemChanged != null)
                ItemChanged(this, new StringIndexedCalFileChangedEventArgs(index, value));
        }

        /// <summary>
        /// Constructs a typed database interface based on the table name
        /// </summary>
        /// <remarks>
        /// Manipulation of the <see cref="PelraRel.LorneVo.AlignData.CalFiles.GenCalTableAttribute"/>
        /// to use a unique database table name requires that the type used to instantiate
        /// the database connection module <b>T</b> must be identified as having a generic
        /// connection attribute.
        /// <para/>
        /// This method uses extensive use of Reflection to construct an instance of the
        /// typed database table.  The C#, or CBuilder, compiler typically requires the type
        /// at compile time, but Reflection defers the determination to run time.  At the
        /// expense of structural clarity, this extensive use of Reflection is employed.
        ///
        /// This section of code was extensively modified to follow the LinqToDB model.
        /// </remarks>
        /// <param name="tableName">Fully expanded cal file name</param>
        /// <returns>Type of constructed object</returns>
        private Type BuildCalTableType(string tableName)
        {
            // construct the object that represents an assembly
            AssemblyName myAssemblyName = new AssemblyName("GenericCalTable");

            // now use reflection to allocate a dynamic assembly
            AssemblyBuilder myAssemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(myAssemblyName,
                AssemblyBuilderAccess.Run);

            // construct a name that identifies the name of the module being created
            ModuleBuilder myModuleBuilder = myAssemblyBuilder.DefineDynamicModule(
                myAssemblyName.Name);
            // issue a standard type definition request from .Net Reflection,
            // purposefully using the type as the target name for the data table
            TypeBuilder tb = myModuleBuilder.DefineType(tableName,
                TypeAttributes.Public);

            // specify the interface implementations required for functions, methods
            tb.AddInterfaceImplementation(typeof(IStringIndexedCalTable));

            // specify the internal & external storage name for the table index, along
            // with property accessors.
            PropertyBuilder indexPropertyBuilder = BuildFieldAndProperty(tb, "Index",
                typeof(string), typeof(IStringIndexedCalTable));

            // specify the internal & external storage name for the table value, along
            // with property accessors.
            PropertyBuilder valuePropertyBuilder = BuildFieldAndProperty(tb, "Value",
                typeof(double), typeof(IStringIndexedCalTable));

            // Construct any additional Reflection access required to perform any modifications
            // to the attributes of the property that are appended to the type.

            // get the type of the attribute
            Type TableAttribute = typeof(LinqToDB.Mapping.TableAttribute);
            // look at the properties
            PropertyInfo[] tableProperties = TableAttribute.GetProperties();

            // create a new attribute that contains additional information about how the
            // property and field are defined into the contructed type.
            CustomAttributeBuilder attTableTableAttribute = new CustomAttributeBuilder(
                    // the constructor defined on the table attribute
                    typeof(LinqToDB.Mapping.TableAttribute).GetConstructor(Type.EmptyTypes),
                    // no constructor values specified
                    new object[] { },
                    // produce a mapping between the property name passed into constructor
                    // above & the explicit value below
                    new PropertyInfo[]{
				tableProperties[0]
			},
                    // property value for the table property
                    new object[]{
				tableName
				});

            // the built type is used to specify a type that is a data description file
            tb.SetCustomAttribute(attTableTableAttribute);

            // get the type of the attribute
            Type ColumnAttribute = typeof(LinqToDB.Mapping.ColumnAttribute);

            // create a new attribute that contains additional information about how the
            // property and field are defined into the contructed type.
            CustomAttributeBuilder attIndexColumnAttribute = new CustomAttributeBuilder(
                    // the constructor defined on the column attribute
                    ColumnAttribute.GetConstructor(Type.EmptyTypes),
                    // no constructor values specified
                    new object[] { },
                    // produce a mapping between the property name passed into constructor
                    // above & the explicit value below
                    new PropertyInfo[]{
				ColumnAttribute.GetProperty("Storage"),
				ColumnAttribute.GetProperty("DbType"),
				ColumnAttribute.GetProperty("IsPrimaryKey")
			},
                    // property values for the column properties
                    new object[]{
				"m_Index",
				"varchar(255) NOT NULL",
				true
				});

            // attach the column attribute to the index property.
            indexPropertyBuilder.SetCustomAttribute(attIndexColumnAttribute);

            // create a new attribute that contains additional information about how the
            // property and field are defined into the contructed type.
            CustomAttributeBuilder attValueColumnAttribute = new CustomAttributeBuilder(
                    // the constructor defined on the column attribute
                    ColumnAttribute.GetConstructor(Type.EmptyTypes),
                    // no constructor values specified
                    new object[] { },
                    // produce a mapping between the property name passed into constructor
                    // above & the explicit value below
                    new PropertyInfo[]{
				ColumnAttribute.GetProperty("Name"),
				ColumnAttribute.GetProperty("Storage"),
				ColumnAttribute.GetProperty("DbType")
			},
                    // property values for the column properties
                    new object[]{
				m_CurrentValueColumn,
				"m_Value",
				"Double NOT NULL"
				});

            // attach the column attribute to the value property.
            valuePropertyBuilder.SetCustomAttribute(attValueColumnAttribute);

            // Each call defines a new dynamic assembly and type with the same name; every type
            // built is a separate Type and stays loaded for the life of the AppDomain.
            return tb.CreateType();
        }	// end of BuildCalTableType
    }	// end of StringIndexedCalFile
}
