/*
 * Stores integer-indexed string values in a database table whose mapping class is emitted at
 * runtime, so one class can serve any table name and value column. Initialize picks the table and
 * column, builds or reuses the emitted row type, and closes each private generic method over it.
 * The public members then call those methods by reflection while holding
 * AlignDataFactory.MainDataConnectionLock. Writes do not reach the database directly: they go into
 * m_PendingUpdates or m_PendingAdds, and reads lay these over the stored rows. AddNewIndexes later
 * hands both to the base class's insert and update lists, and accepted writes raise ItemChanged.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml.Serialization;
using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.Data;
using PelraRel.Physics.Logging;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class StringValueCalFile : BaseCalFile
    {
        //-------------------------------------------------------------//
        //-- PUBLIC MEMBERS --//
        //-------------------------------------------------------------//

        public delegate void ItemChangedEventHandler(Object sender, StringValueCalFileChangedEventArgs e);

        /// <summary>
        /// A null from GetValue is treated as a missing index, so a row whose stored value is null
        /// also throws here. The setter passes addRow false, so it only changes indices already in
        /// the table or already pending as adds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string this[int index]
        {
            get
            {
                string retValue = GetValue(index);
                if (retValue == null)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
                return retValue;
            }
            set
            {
                if (!SetValue(index, value, false))
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [XmlIgnore]
        public List<int> Indices
        {
            // Returns the stored indices followed by the keys of pending adds, so indices set with
            // addRow but not yet flushed are included.
            get
            {
                // The lock is taken before Initialize, so the one-time type build and the static
                // type cache are touched under the same lock by every public member here. C# lock
                // is reentrant, so the generic methods can lock again on the same thread.
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    return ((List<int>)m_GetIndicesGenericMethod.Invoke(this, new object[] { }));
                }
            }
        }

        //Events
        public event ItemChangedEventHandler ItemChanged;

        //Methods
        public string GetValue(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return (string)m_GetValueGenericMethod.Invoke(this, new object[] { index });
            }
        }

        /// <summary>
        /// With addRow false, an index found neither in the table nor in m_PendingAdds is rejected
        /// with false and nothing is recorded. With addRow true it becomes a pending add.
        /// </summary>
        public bool SetValue(int index, string value, bool addRow)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return ((bool)m_SetValueGenericMethod.Invoke(this, new object[] { index, value, addRow }));
            }
        }

        public bool SetRange(int startIndex, int endIndex, string[] values, bool addRow)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                // A stored index inside the range with no matching slot in values makes
                // SetFileRange throw. Because the call goes through MethodInfo.Invoke, the caller
                // receives it wrapped in a TargetInvocationException.
                return ((bool)m_SetRangeGenericMethod.Invoke(this, new object[] { startIndex, endIndex, values, addRow }));
            }
        }

        public Dictionary<int, string> GetTable()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return ((Dictionary<int, string>)m_GetEntireTableGenericMethod.Invoke(this, new object[] { }));
            }
        }

        /// <summary>
        /// Replaces the whole table with values. Pending adds and updates are dropped first so they
        /// cannot be laid over the new contents, then the table is emptied and refilled, and
        /// DoNotify runs only after the lock is released.
        /// </summary>
        public void CopyFrom(Dictionary<int, string> values)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                ClearPendingAdds();
                m_CopyDictionaryGenericMethod.Invoke(this, new object[] { values });
            }
            DoNotify();
        }

        /// <summary>
        /// Set by BuildCalTableType; FlushTable and both Copy overloads use it as the target table
        /// name.
        /// </summary>
        private string m_InternalTableName;
        /// <summary>
        /// Each MethodInfo here is a private generic method closed over the emitted row type by
        /// Initialize; they stay null until Initialize has run.
        /// </summary>
        private MethodInfo m_GetValueGenericMethod;
        private MethodInfo m_SetValueGenericMethod;
        private MethodInfo m_SetRangeGenericMethod;
        private MethodInfo m_GetIndicesGenericMethod;
        private MethodInfo m_GetEntireTableGenericMethod;
        private MethodInfo m_CopyDictionaryGenericMethod;
        //we need a place to keep track of things as they are made
        private Dictionary<int, string> m_PendingAdds;
        /// <summary>
        /// m_PendingUpdates holds new values for indices found in the database, and m_PendingAdds
        /// holds values for indices that were not.
        /// </summary>
        private Dictionary<int, string> m_PendingUpdates;
        /// <summary>
        /// Set only when AddNewIndexes queues at least one row and cleared by FlushTable, so
        /// FlushTable skips FlushByTableName when nothing was queued.
        /// </summary>
        private bool m_FlushNeeded;

        protected override void FlushTable()
        {
            if (m_FlushNeeded)
            {
                FlushByTableName(m_InternalTableName);
                m_FlushNeeded = false;
            }
        }

        /// <summary>
        /// Builds a deferred query for the rows with the given index. It runs only when the caller
        /// enumerates it, which both callers do inside MainDataConnectionLock.
        /// </summary>
        private IQueryable<T> QueryRow<T>(int selectIndex, DataConnection conn) where T : class, IStringValueCalTable
        {
            IQueryable<T> tCalFile;
            tCalFile = (from calFile in conn.GetTable<T>()
                        where calFile.Index.Equals(selectIndex)
                        select calFile);
            return tCalFile;
        }

        //This method gets the row if it is in the DB then goes through the dictionary to find updates
        private string GetFileValue<T>(int index) where T : class, IStringValueCalTable
        {
            string retValue = null;
            //First check the pending adds and/or updates
            if (m_PendingUpdates.ContainsKey(index))
            {
                retValue = m_PendingUpdates[index];
                return retValue;
            }
            
            // Pending updates win over the stored value. Pending adds are consulted only when the
            // database yields null, which covers both a missing row and a stored null.
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                IQueryable<T> tCalFile = QueryRow<T>(index, m_Factory.DataConnection);
                // Only the first matching row is read before the break.
                foreach (T calFile in tCalFile)
                {
                    retValue = calFile.Value;
                    break;
                }
            }
            if (retValue == null)
            {
                //send dictionary values
                if (m_PendingAdds.ContainsKey(index))
                {
                    retValue = m_PendingAdds[index];
                }
            }
            return retValue;
        }

        //This method sets the row if it is in the DB then it checks the dictionaries
        private bool SetFileValue<T>(int index, string value, bool addRow) where T : class, IStringValueCalTable, new()
        {
            bool flag = false;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                IQueryable<T> tCalFile = QueryRow<T>(index, m_Factory.DataConnection);
                foreach (T calFile in tCalFile)
                {
                    // The value that is kept is the copy recorded in m_PendingUpdates, which
                    // GetFileValue, GetEntireTable and AddNewIndexes read later.
                    calFile.Value = value;
                    flag = true;
                    break;
                }
            }
            //If No updates was done we need to check if it is already in the dictionaries
            //if it is then we need to update it in the pending updates or pending adds
            if (flag == true)
            {
                // Example: index 5 is stored, so SetFileValue(5, "a", false) records 5→"a" here
                // and returns true. Index 9 is neither stored nor pending, so it returns false
                // unless addRow is true, in which case 9→"a" goes to m_PendingAdds.
                m_PendingUpdates[index] = value;
                SendItemChanged(index, value);
                return true;
            }
            else
            {
                if (m_PendingAdds.ContainsKey(index))
                {
                    m_PendingAdds[index] = value;
                    SendItemChanged(index, value);
                    return true;
                }
                else
                {
                    //add the needed values and return flag
                    if (addRow == true)
                    {
                        m_PendingAdds[index] = value;
                        SendItemChanged(index, value);
                        return true;
                    }
                    return false;
                }
            }
        }

        //This method gets the value at startIndex is the first number so if a range is passed in then the second number is the [endIndex]
        //Then this method updates the full index range
        private bool SetFileRange<T>(int startIndex, int endIndex, string[] values, bool addRow) where T : class, IStringValueCalTable, new()
        {
            bool retValue = true;

            bool[] flag = new bool[values.Length];
            IQueryable<T> tCalFiles;
            int valuesIndex;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                //the range of indices is inclusive
                tCalFiles = from calFile in m_Factory.DataConnection.GetTable<T>()
                            where calFile.Index >= startIndex && calFile.Index <= endIndex
                            select calFile;
                foreach (T calFile in tCalFiles)
                {
                    // Example: startIndex 10, endIndex 12, three values, and stored rows 10 and
                    // 12. The rows map to slots 0 and 2, which go to m_PendingUpdates and are
                    // flagged.
                    valuesIndex = calFile.Index - startIndex;
                    if (valuesIndex >= 0 && valuesIndex < values.Length)
                    {
                        m_PendingUpdates[calFile.Index] = values[valuesIndex];
                        flag[valuesIndex] = true;
                    }
                    else
                    {
                        // A stored index inside the range but past the end of values throws here,
                        // for example endIndex 12 with only two values and a row at 12. Updates
                        // already recorded earlier in this loop stay.
                        throw new Exception("Selected index not in values array");
                    }
                }
            }
            // Continuing the example, slot 1 (index 11) is unflagged. With addRow false and no
            // pending add for 11, the result becomes false, yet slots 0 and 2 still raise
            // ItemChanged. Otherwise 11 is written to m_PendingAdds. One rejected slot does not
            // stop the others.
            for (int i = 0; i < flag.Length; i++)
            {
                if (!flag[i] && !m_PendingAdds.ContainsKey(i + startIndex) && !addRow)
                {
                    retValue = false;
                }
                else
                {
                    if (!flag[i])
                    {
                        m_PendingAdds[i + startIndex] = values[i];
                    }
                    SendItemChanged(i + startIndex, values[i]);
                }
            }
            return retValue;
        }

        //This method adds the pending adds to the needed inserts where the calfiles check the 
        //dictionaries only not the DB
        private void AddNewIndexes<T>() where T : class, IStringValueCalTable, new()
        {
            //Inserts...
            foreach (KeyValuePair<int, string> pending in m_PendingAdds)
            {
                // Each pending entry becomes a fresh row object. Updates are queued as whole new
                // rows keyed by Index, not as the objects read from the query.
                T tCalFile = new T();
                tCalFile.Index = pending.Key;
                tCalFile.Value = pending.Value;
                m_NeededInserts.Add(tCalFile);
                m_FlushNeeded = true;
            }
            // Clearing here means a second call queues nothing until new writes arrive.
            m_PendingAdds.Clear();

            //Updates...
            foreach (KeyValuePair<int, string> pendingUpdate in m_PendingUpdates)
            {
                T tCalFile = new T();
                tCalFile.Index = pendingUpdate.Key;
                tCalFile.Value = pendingUpdate.Value;
                m_NeededUpdates.Add(tCalFile);
                m_FlushNeeded = true;
            }
            m_PendingUpdates.Clear();
        }

        //This Method adds the values to the DB depending on the DB connection passed in
        private void Copy<T>(DbConnection fromDb) where T : class, IStringValueCalTable
        {
            //Deletes...
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // Every current row is queued for deletion, and SafeSubmit is called before the
                // source rows are written.
                IQueryable<T> calFilesToDelete = from calFile in m_Factory.DataConnection.GetTable<T>()
                                               select calFile;
                IEnumerable<T> calFilesEnumerable = calFilesToDelete.ToList();
                m_NeededDeletes.AddRange(calFilesEnumerable);
            }
            SafeSubmit();

            DbCommand command = fromDb.CreateCommand();
            command.CommandText = GetSelectStatementWithAllColumnNames(m_InternalTableName, m_Factory.ConnectionString);
            // CommandTimeout is in seconds, so the read may take up to four minutes.
            command.CommandTimeout = 240;
            using (DbDataReader reader = command.ExecuteReader())
            {
                BulkCopyHelper bulkcopy = new BulkCopyHelper(m_Factory.ConnectionString);
                try
                {
                    bulkcopy.DestinationTableName = m_InternalTableName;
                    bulkcopy.WriteToServer(reader);
                }
                catch (Exception ex)
                {
                    // Only the message of the bulk-copy failure is carried into the new exception.
                    throw new Exception("Error in Copy" + Environment.NewLine + ex.Message);
                }
            }
        }

        //This Method adds the dictionary Values to the DB
        private void Copy<T>(Dictionary<int, string> values) where T : class, IStringValueCalTable, new()
        {
            //Deletes...
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // The delete runs at once as raw SQL on MainDataConnection rather than through the
                // queued deletes, with a 5000 second timeout. A failure is traced as critical and
                // rethrown, so no inserts are queued.
                IDbCommand cmd = m_Factory.MainDataConnection.CreateCommand();
                cmd.CommandText = "DELETE FROM " + m_InternalTableName;
                cmd.CommandTimeout = 5000;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    PhysicsTrace.Trace(TraceEventType.Critical, "Error deleting table entries: {0}", e.Message);
                    throw;
                }
            }

            // Each pair becomes a new row queued for insert and written by the SafeSubmit call
            // below. Pending adds and updates were already cleared by CopyFrom.
            foreach (KeyValuePair<int, string> value in values)
            {
                T tCalFile = new T();
                tCalFile.Index = value.Key;
                tCalFile.Value = value.Value;
                m_NeededInserts.Add(tCalFile);
            }
            SafeSubmit();
        }

        //We query the database at the table names given and if there is data it will update the
        //value to the proper and respective outbound value.
        private void NotifyAll<T>() where T : class, IStringValueCalTable, new()
        {
            // Raises ItemChanged for every stored row, using the pending update where one exists,
            // then for every pending add. The rows are read inside the lock, but the events are
            // raised after it is released.
            List<T> calFiles;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                IQueryable<T> tCalFiles = from calfile in m_Factory.DataConnection.GetTable<T>()
                                          select calfile;
                calFiles = tCalFiles.ToList();
            }
            //These are the values that were already in the database we need to make sure that they are set to the updated value
            foreach (T calFile in calFiles)
            {
                if (m_PendingUpdates.ContainsKey(calFile.Index))
                {
                    SendItemChanged(calFile.Index, m_PendingUpdates[calFile.Index]);
                }
                else
                {
                    SendItemChanged(calFile.Index, calFile.Value);
                }
            }

            //These are the new values that are not yet in the database
            foreach (KeyValuePair<int, string> pair in m_PendingAdds)
            {
                SendItemChanged(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Stored indices come first in query order, then pending add keys, with no sorting or
        /// de-duplication.
        /// </summary>
        private List<int> GetIndices<T>() where T : class, IStringValueCalTable
        {
            List<int> retValue;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                IQueryable<int> indices = from calFile in m_Factory.DataConnection.GetTable<T>()
                                          select calFile.Index;
                retValue = indices.ToList();
            }
            retValue.AddRange(m_PendingAdds.Keys.ToArray());
            return retValue;
        }

        /// <summary>
        /// ToDictionary needs each stored Index to be unique, as the primary-key mapping declares.
        /// Updates and then adds are laid over the stored values, so for the same index a pending
        /// add wins.
        /// </summary>
        private Dictionary<int, string> GetEntireTable<T>() where T : class, IStringValueCalTable
        {
            Dictionary<int, string> dict;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                dict = (from calFile in m_Factory.DataConnection.GetTable<T>()
                        select calFile).ToDictionary(k => k.Index, e => e.Value);
                
            }
            foreach (KeyValuePair<int, string> pair in m_PendingUpdates)
            {
                dict[pair.Key] = pair.Value;
            }
            foreach (KeyValuePair<int, string> pair in m_PendingAdds)
            {
                dict[pair.Key] = pair.Value;
            }
            return dict;
        }

        //This method gets the table of the generated type
        private object GetInternalTable<T>()
            where T : class, IStringValueCalTable
        {
            // The table is returned as object so callers holding only the closed MethodInfo can
            // get the typed LinqToDB table without naming T.
            ITable<T> ret;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                ret = m_Factory.DataConnection.GetTable<T>();
            }
            return ret;
        }

        /// <summary>
        /// The pending dictionaries are created here, before Initialize, because ClearPendingAdds
        /// and the generic methods use them.
        /// </summary>
        public StringValueCalFile()
            : base()
        {
            m_PendingAdds = new Dictionary<int, string>();
            m_PendingUpdates = new Dictionary<int, string>();
        }

        /// <summary>
        /// Raises ItemChanged only when a handler is subscribed. From SetValue and SetRange it runs
        /// while MainDataConnectionLock is held, so a handler that blocks holds up other users of
        /// that lock.
        /// </summary>
        private void SendItemChanged(int index, string value)
        {
            if (ItemChanged != null)
            {
                ItemChanged(this, new StringValueCalFileChangedEventArgs(index, value));
            }
        }

        /// <summary>
        /// Does nothing once m_Initialized is set.
        /// </summary>
        protected override void Initialize()
        {
            if (!m_Initialized)
            {
                //Setup the caltable
                string tableName = m_FileName + m_FileNameExtension;
                // Example: file name "Gain", extension "_X", a family list holding "blue" and
                // current family "Blue" give table "Gain_X_Blue". The match ignores case, but the
                // suffix uses the current family as written.
                if (m_FamilyList != null && m_CurrentFamily != null)
                {
                    if (m_FamilyList.Contains(m_CurrentFamily, StringComparer.InvariantCultureIgnoreCase))
                    {
                        tableName = m_FileName + m_FileNameExtension + "_" + m_CurrentFamily;
                    }
                }
                // A column already set is kept. Otherwise DefaultValueColumn is used unless it is
                // null or empty, with "Value" as the last resort.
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
                m_GenCalTableType = BuildCalTableType(tableName);

                // Each lookup finds an open generic method by name and closes it over the emitted
                // type, so its LINQ queries use that type's mapping attributes.
                MethodInfo methodDefinition = null;

                //This is the generic declaration
                methodDefinition = typeof(StringValueCalFile).GetMethod("GetFileValue", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_GetValueGenericMethod = methodDefinition.MakeGenericMethod(m_GenCalTableType);

                methodDefinition = typeof(StringValueCalFile).GetMethod("SetFileValue", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_SetValueGenericMethod = methodDefinition.MakeGenericMethod(m_GenCalTableType);

                methodDefinition = typeof(StringValueCalFile).GetMethod("AddNewIndexes", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_AddNewIndexesGenericMethod = methodDefinition.MakeGenericMethod(m_GenCalTableType);

                // Copy has two overloads, so parameter types are given to pick one; a lookup by
                // name alone would be ambiguous.
                methodDefinition = typeof(StringValueCalFile).GetMethod("Copy", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, new Type[] { typeof(DbConnection) }, null);
                m_CopyGenericMethod = methodDefinition.MakeGenericMethod(m_GenCalTableType);

                methodDefinition = typeof(StringValueCalFile).GetMethod("Copy", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, new Type[] { typeof(Dictionary<int,string>) }, null);
                m_CopyDictionaryGenericMethod = methodDefinition.MakeGenericMethod(m_GenCalTableType);

                methodDefinition = typeof(StringValueCalFile).GetMethod("NotifyAll", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_NotifyAllGenericMethod = methodDefinition.MakeGenericMethod(m_GenCalTableType);

                methodDefinition = typeof(StringValueCalFile).GetMethod("GetIndices", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_GetIndicesGenericMethod = methodDefinition.MakeGenericMethod(m_GenCalTableType);

                methodDefinition = typeof(StringValueCalFile).GetMethod("GetInternalTable", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_GetInternalTableGenericMethod = methodDefinition.MakeGenericMethod(m_GenCalTableType);

                methodDefinition = typeof(StringValueCalFile).GetMethod("SetFileRange", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_SetRangeGenericMethod = methodDefinition.MakeGenericMethod(m_GenCalTableType);

                methodDefinition = typeof(StringValueCalFile).GetMethod("GetEntireTable", BindingFlags.NonPublic | BindingFlags.Instance);
                m_GetEntireTableGenericMethod = methodDefinition.MakeGenericMethod(m_GenCalTableType);

                m_Initialized = true;
            }
        }

        /// <summary>
        /// These are shared by every instance. One dynamic assembly and module hold all emitted row
        /// types, and m_BuiltTypes caches them by table name and value column.
        /// </summary>
        static AssemblyBuilder m_AssemblyBuilder;
        static ModuleBuilder m_ModuleBuilder;
        static Dictionary<string, Type> m_BuiltTypes = new Dictionary<string, Type>();

        /// <summary>
        /// Drops pending updates as well as pending adds, so unflushed writes of both kinds are
        /// lost.
        /// </summary>
        protected override void ClearPendingAdds()
        {
            m_PendingAdds.Clear();
            m_PendingUpdates.Clear();
        }

        /// <summary>
        /// Reports whether any handler is subscribed to ItemChanged.
        /// </summary>
        protected override bool ValidItemChangedHandler()
        {
            return (ItemChanged != null);
        }

        private Type BuildCalTableType(string tableName)
        {
            // This side effect happens even when a cached type is returned below.
            m_InternalTableName = tableName;
            string assemblyName = "GenericCalTable";
            AssemblyName aName;
            aName = new AssemblyName(assemblyName);
            
            if (StringValueCalFile.m_AssemblyBuilder == null)
            {
                // Created by the first instance that builds a type; every later call reuses the
                // same module.
                m_AssemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(aName, AssemblyBuilderAccess.RunAndSave);
                m_ModuleBuilder = m_AssemblyBuilder.DefineDynamicModule(assemblyName);
            }

            // Type names must be unique in the shared module, so a type already built for this
            // table and value column is reused.
            string typeKey = tableName + "|" + m_CurrentValueColumn;
            Type builtType;
            if (m_BuiltTypes.TryGetValue(typeKey, out builtType))
            {
                return builtType;
            }
            string typeName = tableName;
            // Example: "Gain" is built with column "Value", then requested again with column
            // "Alt". The key "Gain|Alt" is not cached, but the name "Gain" is taken in the module,
            // so the new type is named "Gain_1_" plus a fresh GUID.
            while (m_ModuleBuilder.GetType(typeName) != null)
            {
                typeName = tableName + "_" + m_BuiltTypes.Count + "_" + Guid.NewGuid().ToString("N");
            }
            TypeBuilder typeBuilder = m_ModuleBuilder.DefineType(typeName, TypeAttributes.Public);

            //Add the interface to the type builder
            typeBuilder.AddInterfaceImplementation(typeof(IStringValueCalTable));

            //Build the fields and properties
            PropertyBuilder index = BuildFieldAndProperty(typeBuilder, "Index", typeof(int), typeof(IStringValueCalTable));
            PropertyBuilder value = BuildFieldAndProperty(typeBuilder, "Value", typeof(string), typeof(IStringValueCalTable));
            
            //Attributes!
            //TableAttribute
            Type tableAttrType = typeof(TableAttribute);
            // The table name goes into whichever property GetProperties lists first on
            // TableAttribute.
            PropertyInfo[] tableProps = tableAttrType.GetProperties();
            CustomAttributeBuilder tableAttr = new CustomAttributeBuilder(
                typeof(TableAttribute).GetConstructor(Type.EmptyTypes),
                new object[] { },
                new PropertyInfo[] { tableProps[0] },
                new object[] { tableName });
            typeBuilder.SetCustomAttribute(tableAttr);

            //ColumnAttribute
            Type colAttrType = typeof(ColumnAttribute);
            // Index is mapped as a non-null int primary key, stored through the field named
            // m_Index.
            CustomAttributeBuilder colIndex = new CustomAttributeBuilder(
                colAttrType.GetConstructor(Type.EmptyTypes),
                new object[] { },
                new PropertyInfo[] { colAttrType.GetProperty("Storage"), colAttrType.GetProperty("DbType"), colAttrType.GetProperty("IsPrimaryKey") },
                new object[] { "m_Index", "Int NOT NULL", true });
            index.SetCustomAttribute(colIndex);
            
            // Value maps to the column named by m_CurrentValueColumn, so the same property reads a
            // different column for each configuration, through the field named m_Value.
            CustomAttributeBuilder colValue = new CustomAttributeBuilder(
                colAttrType.GetConstructor(Type.EmptyTypes),
                new object[] { },
                new PropertyInfo[] { colAttrType.GetProperty("Name"), colAttrType.GetProperty("Storage"), colAttrType.GetProperty("DbType") },
                new object[] { m_CurrentValueColumn, "m_Value", "varchar(500)" });
            value.SetCustomAttribute(colValue);

            // The type is cached only after CreateType succeeds.
            Type t = typeBuilder.CreateType();
            m_BuiltTypes[typeKey] = t;
            return t;
        }
    }
}
