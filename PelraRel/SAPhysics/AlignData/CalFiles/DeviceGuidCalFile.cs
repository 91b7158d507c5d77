/*
 * Stores device GUIDs keyed by serial number, model and last calibration time, in a database table
 * whose LINQ to DB row type is generated at runtime with Reflection.Emit and named after the cal
 * file name plus extension. That row type exists only at runtime, so Initialize builds it once and
 * binds each generic worker method to it with MakeGenericMethod. The public members hold
 * AlignDataFactory.MainDataConnectionLock and call those bound methods through reflection. Writes
 * do not go straight to the database: SetValue stages them in m_PendingAdds or m_PendingUpdates,
 * and reads lay those staged values over the stored rows. AddNewIndexes later turns the staged
 * values into queued insert and update entities, which FlushTable writes out only when something
 * was queued.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;

using PelraRel.Physics.Logging;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;

using PelraRel.SAPhysics.AlignData.CalFiles;

namespace PelraRel.SAPhysics.AlignData
{
    namespace CalFiles
    {
        public class DeviceGuidCalFile : BaseCalFile
        {
            /// <summary>
            /// Composite lookup key in which equality needs all three parts to match, so two
            /// entries for the same device with different calibration times are different keys. It
            /// is the key type of both pending dictionaries and of GetTable's result, and it
            /// matches the three primary-key columns of the generated row type.
            /// </summary>
            public class IdentifierKey : IEquatable<IdentifierKey>
            {
                public string SerialNum
                {
                    get;
                    set;
                }
                public string Model
                {
                    get;
                    set;
                }
                public DateTime LastCalTime
                {
                    get;
                    set;
                }

                public bool Equals(IdentifierKey other)
                {
                    return (SerialNum == other.SerialNum) && (Model == other.Model) && (LastCalTime == other.LastCalTime);
                }

                public override int GetHashCode()
                {
                    // unchecked lets hash * 31 wrap around on overflow instead of throwing in a
                    // checked build.
                    unchecked
                    {
                        // Null strings hash as the empty string, so a key with a missing part can
                        // still be hashed. Multiplying by 31 before adding each part makes the
                        // order of the parts count.
                        int hash = (SerialNum ?? String.Empty).GetHashCode();
                        hash = hash * 31 + (Model ?? String.Empty).GetHashCode();
                        hash = hash * 31 + LastCalTime.GetHashCode();
                        return hash;
                    }
                }
            }

            /// <summary>
            /// Static, so one dynamic assembly and one module are created per AppDomain and shared
            /// by every instance. Each instance defines its own row type in that module under its
            /// table name.
            /// </summary>
            static AssemblyBuilder m_AssemblyBuilder;
            static ModuleBuilder m_ModuleBuilder;

            /// <summary>
            /// Keys set with addRow true that were not found in the database; AddNewIndexes turns
            /// them into inserts.
            /// </summary>
            Dictionary<IdentifierKey, Guid> m_PendingAdds
                = new Dictionary<IdentifierKey, Guid>();
            /// <summary>
            /// Keys already in the database whose GUID has been changed. SetFileValue checks both
            /// dictionaries before querying, so it never puts a key in both.
            /// </summary>
            Dictionary<IdentifierKey, Guid> m_PendingUpdates
                = new Dictionary<IdentifierKey, Guid>();
            /// <summary>
            /// Set by AddNewIndexes when it queues anything and cleared by FlushTable after
            /// flushing, so a flush with nothing queued does nothing.
            /// </summary>
            bool m_FlushNeeded = false;

            /// <summary>
            /// Set by BuildCalTableType to the file name plus extension. It is used in raw SQL, as
            /// the bulk copy destination and in log messages.
            /// </summary>
            String m_InternalTableName = null;

            // Reflection and generic method infos
            MethodInfo m_GetValueGenericMethod = null;
            /// <summary>
            /// Each of these holds a generic worker closed over the generated row type by
            /// Initialize. They stay null until then, which is why every public entry point calls
            /// Initialize first.
            /// </summary>
            MethodInfo m_SetValueGenericMethod = null;
            MethodInfo m_GetIndicesGenericMethod = null;
            MethodInfo m_GetEntireTableGenericMethod = null;
            MethodInfo m_CopyDictionaryGenericMethod = null;

            public DeviceGuidCalFile() : base()
            {
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            [System.Xml.Serialization.XmlIgnore]
            public List<IdentifierKey> Indices
            {
                get
                {
                    // Initialize runs inside the lock so two threads cannot build the row type at
                    // once. The list includes staged adds, and it is null when the database query
                    // fails (see GetIndices).
                    lock(AlignDataFactory.MainDataConnectionLock)
                    {
                        Initialize();
                        return (List<IdentifierKey>)m_GetIndicesGenericMethod.Invoke(this, new object[0]);
                    }
                }
            }
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Guid this[IdentifierKey key]
            {
                get
                {
                    // GetValue reports a missing key as Guid.Empty, and the indexer turns that
                    // into an exception.
                    Guid rt = GetValue(key);
                    if (rt == Guid.Empty)
                        throw new IndexOutOfRangeException("Index was not found in the cal file");
                    else
                        return rt;
                }
                set
                {
                    // addRow is false, so the setter changes only keys that already exist in the
                    // database or are already staged. A new key must be added with SetValue(key,
                    // value, true).
                    if (!SetValue(key, value, false))
                        throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
            }
            /// <returns>Guid.Empty if index not found</returns>
            public Guid GetValue(IdentifierKey index)
            {
                lock(AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();

                    // Invoke wraps exceptions thrown by the worker in TargetInvocationException.
                    // DbExceptions are caught and logged inside GetFileValue before that can
                    // happen.
                    return (Guid)m_GetValueGenericMethod.Invoke(this, new object[] { index });
                }
            }

            /// <summary>
            /// Only stages the change; nothing reaches the database until AddNewIndexes moves the
            /// staged values into the insert and update queues. Returns false when the key is
            /// neither staged nor stored and addRow is false, or when the existence query fails.
            /// </summary>
            public bool SetValue(IdentifierKey index, Guid value, bool addRow)
            {
                lock(AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();

                    return (bool)m_SetValueGenericMethod.Invoke(this, new object[] { index, value, addRow });
                }
            }

            public Dictionary<IdentifierKey, Guid> GetTable()
            {
                lock(AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    // Stored rows come back overlaid with staged updates and adds, so the result
                    // shows values not yet written.
                    return (Dictionary<IdentifierKey, Guid>)m_GetEntireTableGenericMethod.Invoke(this, new object[0]);
                }
            }

            /// <summary>
            /// Replaces the whole table with the given pairs. Staged changes are dropped first so
            /// they cannot be written on top of the copy, and DoNotify runs after the lock is
            /// released.
            /// </summary>
            public void CopyFrom(Dictionary<IdentifierKey, Guid> values)
            {
                lock(AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    //Clear pending adds
                    ClearPendingAdds();
                    m_CopyDictionaryGenericMethod.Invoke(this, new object[] { values });
                }
                this.DoNotify();
            }



            /// <summary>
            /// The flag is cleared only after FlushByTableName returns, so if the flush throws, the
            /// flag stays set for the next call.
            /// </summary>
            protected override void FlushTable()
            {
                if (m_FlushNeeded)
                {
                    FlushByTableName(m_InternalTableName);
                    m_FlushNeeded = false;
                }
            }

            /// <summary>
            /// Runs once per instance, guarded by m_Initialized. m_FileName and m_FileNameExtension
            /// must be set before the first call, because they name both the generated type and the
            /// table.
            /// </summary>
            protected override void Initialize()
            {
                if (!m_Initialized)
                {
                    String tablename = m_FileName + m_FileNameExtension;
                    m_GenCalTableType = BuildCalTableType(tablename);

                    // Some reflection stuff
                    Type calFileType = typeof(DeviceGuidCalFile);

                    // Do the reflection for GetValue
                    MethodInfo getValueMethod = calFileType.GetMethod("GetFileValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    // The worker's T cannot be named at compile time, so the open generic method
                    // is closed over the runtime-built type here.
                    m_GetValueGenericMethod = getValueMethod.MakeGenericMethod(m_GenCalTableType); //Get Reflection information for calling the generic with the right type.

                    //Do the Reflection for SetValue
                    MethodInfo setValueMethod = calFileType.GetMethod("SetFileValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    m_SetValueGenericMethod = setValueMethod.MakeGenericMethod(m_GenCalTableType);

                    //DoReflection for add new Indexes
                    MethodInfo addNewIndexesMethod = calFileType.GetMethod("AddNewIndexes", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    m_AddNewIndexesGenericMethod
                        = addNewIndexesMethod.MakeGenericMethod(m_GenCalTableType);

                    //DoReflection for Blank
                    MethodInfo blankMethod = calFileType.GetMethod("Blank", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    m_BlankGenericMethod
                        = blankMethod.MakeGenericMethod(m_GenCalTableType);

                    //DoReflection for Copy
                    MethodInfo copyMethod = calFileType.GetMethod("Copy", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(DbConnection) }, null);
                    m_CopyGenericMethod = copyMethod.MakeGenericMethod(m_GenCalTableType);

                    MethodInfo copyDictMethod = calFileType.GetMethod("Copy", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(Dictionary<IdentifierKey, Guid>) }, null);
                    m_CopyDictionaryGenericMethod = copyDictMethod.MakeGenericMethod(m_GenCalTableType);

                    // Do Reflection for NotifyAll
                    MethodInfo notifyMethod = calFileType.GetMethod("NotifyAll", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    m_NotifyAllGenericMethod
                        = notifyMethod.MakeGenericMethod(m_GenCalTableType);

                    // Do Reflection for GetIndices
                    MethodInfo getIndicesMethod = calFileType.GetMethod("GetIndices", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    m_GetIndicesGenericMethod = getIndicesMethod.MakeGenericMethod(m_GenCalTableType);

                    // Do Reflection for GetInternalTable
                    MethodInfo getInternalMethod = calFileType.GetMethod("GetInternalTable", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    m_GetInternalTableGenericMethod = getInternalMethod.MakeGenericMethod(m_GenCalTableType);

                    // Do Reflection for GetEntireTable
                    MethodInfo getTable = calFileType.GetMethod("GetEntireTable", BindingFlags.Instance | BindingFlags.NonPublic);
                    m_GetEntireTableGenericMethod =
                        getTable.MakeGenericMethod(m_GenCalTableType);


                    m_Initialized = true;
                }
            }

            /// <summary>
            /// Drops staged changes of both kinds, not only adds.
            /// </summary>
            protected override void ClearPendingAdds()
            {
                m_PendingAdds.Clear();
                m_PendingUpdates.Clear();
            }

            protected override Boolean ValidItemChangedHandler()
            {
                return false;
            }


            #region Generic Functions
            /// <summary>
            /// Looks in staged updates first, then staged adds, then the database, so unsaved
            /// values win over stored ones. A DbException while reading is logged and yields
            /// Guid.Empty, the same result as a missing key.
            /// </summary>
            Guid GetFileValue<T>(IdentifierKey index) where T : class, IDeviceGuidCalTable
            {
                // find our index and set rt, if we can't find it, then return Guid.Empty
                Guid rt = Guid.Empty;
                if (m_PendingUpdates.ContainsKey(index))
                {
                    rt = m_PendingUpdates[index];
                    return rt;
                }
                
                if (m_PendingAdds.ContainsKey(index))
                {
                    if (m_PendingAdds.ContainsKey(index))
                        rt = m_PendingAdds[index];
                    return rt;
                }
                
                lock(AlignDataFactory.MainDataConnectionLock)
                {
                    try
                    {
                        // QueryTable only builds the query; it runs when the foreach enumerates
                        // it, which happens inside the try. The 16 stored ID bytes are turned back
                        // into a Guid with the byte-array constructor, the inverse of the
                        // ToByteArray used when rows are written.
                        var results = QueryTable<T>(index, m_Factory.DataConnection);
                        //results contains just this one item, so it doesn't have to have the where clause again
                        foreach (T i in results)
                        {
                            rt = new Guid(i.ID);
                            break;
                        }
                    }
                    catch (DbException ex)
                    {
                        PhysicsTrace.TraceException("Exception querying table " + m_InternalTableName, ex);
                    }
                }

                return rt;
            }

            /// <summary>
            /// Example: a key that is stored but not staged is queried, found and staged in
            /// m_PendingUpdates. A key absent everywhere is staged in m_PendingAdds only when
            /// addRow is true; otherwise the method returns false and nothing changes. A second
            /// call for the same key hits a dictionary and does not query again.
            /// </summary>
            bool SetFileValue<T>(IdentifierKey index, Guid value, bool addRow) where T : class, IDeviceGuidCalTable, new()
            {
                //if we are updating a row, we cannot also have a pending add
                bool foundInDB = false;
                if (m_PendingUpdates.ContainsKey(index))
                {
                    m_PendingUpdates[index] = value;
                    return true;
                }
                
                if (m_PendingAdds.ContainsKey(index))
                {
                    m_PendingAdds[index] = value;
                    return true;
                }
                
                lock(AlignDataFactory.MainDataConnectionLock)
                {
                    // The query is built outside the try but runs lazily, so database errors come
                    // from Count() inside it.
                    var qResult = QueryTable<T>(index, m_Factory.DataConnection);
                    
                    try
                    {
                        if (qResult.Count() > 0)
                            foundInDB = true;
                    }
                    catch (DbException ex)
                    {
                        PhysicsTrace.TraceException("Error querying count of table " + m_InternalTableName, ex);
                        // A failed existence check gives false, the same result as a missing key
                        // with addRow false.
                        return false;
                    }
                }

                if (foundInDB)
                {
                    m_PendingUpdates[index] = value;
                    return true;
                }
                else if (addRow)
                {
                    m_PendingAdds[index] = value;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Turns each staged key into a row entity of the generated type, with ID holding the
            /// Guid's 16 bytes, and queues it in m_NeededInserts or m_NeededUpdates. Both staging
            /// dictionaries are then emptied so the same change is not queued twice.
            /// </summary>
            void AddNewIndexes<T>() where T : class, IDeviceGuidCalTable, new()
            {
                // !!!DON'T CALL THIS FUNCTION DIRECTLY! call it through Submit()
                // Also assume that this object is locked

                //ADD IN NEW ROWS
                ITable<T> table = m_Factory.DataConnection.GetTable<T>();
                foreach (KeyValuePair<IdentifierKey, Guid> indy in m_PendingAdds)
                {
                    // Set inside the loops, so it stays false when nothing was staged, and
                    // FlushTable then skips the flush.
                    m_FlushNeeded = true;
                    
                    T toAdd = new T()
                    {
                        ID = indy.Value.ToByteArray(),
                        Model = indy.Key.Model,
                        SerialNumber = indy.Key.SerialNum,
                        LastCharacterizationTimestamp = indy.Key.LastCalTime
                    };
                    m_NeededInserts.Add(toAdd);
                }
                m_PendingAdds.Clear();

                foreach (KeyValuePair<IdentifierKey, Guid> indy in m_PendingUpdates)
                {
                    m_FlushNeeded = true;

                    T toUpdate = new T()
                    {
                        ID = indy.Value.ToByteArray(),
                        Model = indy.Key.Model,
                        SerialNumber = indy.Key.SerialNum,
                        LastCharacterizationTimestamp = indy.Key.LastCalTime
                    };
                    m_NeededUpdates.Add(toUpdate);
                }
                m_PendingUpdates.Clear();
            }

            /// <summary>
            /// Loads every row into a list inside the lock, so the query has run before the lock is
            /// released, then queues all of them for deletion. Queued inserts and updates are
            /// dropped so nothing from before the blank survives SafeSubmit. Staged entries in the
            /// pending dictionaries are left as they are.
            /// </summary>
            void Blank<T>() where T : class, IDeviceGuidCalTable, new()
            {
                // CALL SAFE COMMIT AT THE END OF THIS FUNCTION
                // !!!DON'T CALL THIS FUNCTION DIRECTLY! call it through Submit()
                // Also assume that this object is locked

                IEnumerable<T> entities;
                lock(AlignDataFactory.MainDataConnectionLock)
                {
                    var query = from calFile in m_Factory.DataConnection.GetTable<T>()
                                select calFile;
                    entities = query.ToList();
                }
                m_NeededDeletes.AddRange(entities);
                m_NeededInserts.Clear();
                m_NeededUpdates.Clear();
                SafeSubmit();
            }

            /// <summary>
            /// Empties this table through Blank, then streams every row read from fromDb into it
            /// with BulkCopyHelper. The select statement is built from this table's name and the
            /// factory connection string. Any copy error is rethrown as a plain Exception that
            /// carries only the original message.
            /// </summary>
            void Copy<T>(DbConnection fromDb) where T : class, IDeviceGuidCalTable, new()
            {
                // Call Blank - don't just delete
                this.Blank<T>();

                // Now copy
                DbCommand readCmd = fromDb.CreateCommand();
                readCmd.CommandText = GetSelectStatementWithAllColumnNames(m_InternalTableName, m_Factory.ConnectionString);
                // CommandTimeout is in seconds, so the read may take up to four minutes.
                readCmd.CommandTimeout = 240;
                // The using block disposes the reader once WriteToServer returns or throws.
                using(DbDataReader reader = readCmd.ExecuteReader())
                {
                    BulkCopyHelper dbCopy = new BulkCopyHelper(m_Factory.ConnectionString);
                    try
                    {
                        dbCopy.DestinationTableName = this.m_InternalTableName;
                        dbCopy.WriteToServer(reader);
                    }
                    catch (Exception e)
                    {
                        throw new Exception("Error in Copy" + System.Environment.NewLine + e.Message);
                    }
                }
            }

            /// <summary>
            /// Replaces the table contents: a raw DELETE removes every row, then each pair becomes
            /// an insert entity, and SafeSubmit writes them. If the DELETE fails, the error is
            /// logged as Critical and nothing is inserted, so the table keeps its old rows.
            /// </summary>
            void Copy<T>(Dictionary<IdentifierKey, Guid> values) where T : class, IDeviceGuidCalTable, new()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    IDbCommand cmd = m_Factory.DataConnection.CreateCommand();
                    cmd.CommandText = "DELETE FROM " + m_InternalTableName;
                    // In seconds: 5000 s is about 83 minutes.
                    cmd.CommandTimeout = 5000;
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch(Exception exc)
                    {
                        PhysicsTrace.Trace(TraceEventType.Critical, "Error deleting table entries: {0}", exc.Message);
                        return;
                    }

                    ITable<T> table = m_Factory.DataConnection.GetTable<T>();
                    foreach(KeyValuePair<IdentifierKey, Guid> kvp in values)
                    {
                        T toAdd = new T()
                        {
                            Model = kvp.Key.Model,
                            SerialNumber = kvp.Key.SerialNum,
                            LastCharacterizationTimestamp = kvp.Key.LastCalTime,
                            ID = kvp.Value.ToByteArray()
                        };
                        m_NeededInserts.Add(toAdd);
                    }
                    SafeSubmit();
                }
            }

            void NotifyAll<T>() where T : class, IDeviceGuidCalTable, new()
            {
                // We don't care about notifying here, because the Copy functions already do all
                // of the things we need to do with regards to notification.
            }

            /// <summary>
            /// Returns the keys of stored rows followed by the keys of staged adds. Staged updates
            /// are not appended because their keys are already in the database. Returns null on a
            /// DbException.
            /// </summary>
            List<IdentifierKey> GetIndices<T>() where T: class, IDeviceGuidCalTable
            {
                List<IdentifierKey> rt;
                lock(AlignDataFactory.MainDataConnectionLock)
                {
                    try
                    {
                        // ToList runs the projection against the database inside both the lock and
                        // the try.
                        rt = m_Factory.DataConnection.GetTable<T>().Select(r => new IdentifierKey() { Model = r.Model, SerialNum = r.SerialNumber, LastCalTime = r.LastCharacterizationTimestamp }).ToList();

                    }
                    catch (DbException ex)
                    {
                        PhysicsTrace.TraceException("Error querying indices for table " + m_InternalTableName, ex);
                        return null;
                    }

                    rt.AddRange(m_PendingAdds.Keys.ToArray());
                }

                return rt;
            }

            /// <summary>
            /// Builds a dictionary from the stored rows, then lays staged updates and adds over it.
            /// The indexer is used because it replaces the value for an existing key, whereas Add
            /// would throw. Example: stored {A→g1}, update A→g2 and add B→g3 give {A→g2, B→g3}.
            /// DbExceptions are not caught here.
            /// </summary>
            Dictionary<IdentifierKey, Guid> GetEntireTable<T>() where T : class, IDeviceGuidCalTable
            {
                Dictionary<IdentifierKey, Guid> rt;
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // ToDictionary throws on duplicate keys. The three key columns form the
                    // primary key, so stored rows are unique.
                    rt = m_Factory.DataConnection.GetTable<T>().Select(calFile => calFile).ToDictionary(k => new IdentifierKey() { Model = k.Model, SerialNum = k.SerialNumber, LastCalTime = k.LastCharacterizationTimestamp }, k => new Guid(k.ID));
                }

                foreach (KeyValuePair<IdentifierKey, Guid> kvp in m_PendingUpdates)
                {
                    rt[kvp.Key] = kvp.Value;
                }

                foreach (KeyValuePair<IdentifierKey, Guid> kvp in m_PendingAdds)
                {
                    rt[kvp.Key] = kvp.Value;
                }

                return rt;
            }

            /// <summary>
            /// Returned as object because callers that reach it through reflection cannot name T.
            /// GetTable only creates a queryable; no rows are read here.
            /// </summary>
            object GetInternalTable<T>() where T : class, IDeviceGuidCalTable
            {
                ITable<T> internalTable;
                lock(AlignDataFactory.MainDataConnectionLock)
                {
                    internalTable = m_Factory.DataConnection.GetTable<T>();
                }
                return internalTable;
            }
            #endregion


            /// <summary>
            /// Defines a public type named after the table that implements IDeviceGuidCalTable and
            /// carries LINQ to DB mapping attributes, then creates it. Type names must be unique
            /// within the shared module, so each table name can be built only once per AppDomain.
            /// </summary>
            private Type BuildCalTableType(string tableName)
            {
                //Build Dynamic Table
                m_InternalTableName = tableName;
                string assemblyName = "DeviceGuidCalTable";
                AssemblyName thisAssemblyName = new AssemblyName(assemblyName);

                if (m_AssemblyBuilder == null)
                {
                    m_AssemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(thisAssemblyName, AssemblyBuilderAccess.RunAndSave);
                    m_ModuleBuilder = m_AssemblyBuilder.DefineDynamicModule(assemblyName);
                }

                TypeBuilder typeBuilder = m_ModuleBuilder.DefineType(tableName, TypeAttributes.Public);
                Type interfaceType = typeof(IDeviceGuidCalTable);
                typeBuilder.AddInterfaceImplementation(interfaceType);

                //Add Table Attribute for the table name
                Type attributeType = typeof(TableAttribute);
                {
                    // The first property that reflection reports on TableAttribute gets the table
                    // name, so this depends on that property order.
                    PropertyInfo[] properties = { attributeType.GetProperties()[0] };
                    Object[] propertyValues = { tableName };
                    CustomAttributeBuilder caBuilder =
                        new CustomAttributeBuilder(typeof(TableAttribute).GetConstructor(Type.EmptyTypes), new object[] { }
                            , properties, propertyValues);
                    typeBuilder.SetCustomAttribute(caBuilder);
                }

                Type columnAttributeType = typeof(ColumnAttribute);

                // Storage names the member LINQ to DB reads and writes. binary(16) fits the 16
                // bytes from Guid.ToByteArray, and ID is not part of the primary key.
                PropertyBuilder id = BuildFieldAndProperty(typeBuilder, "ID", typeof(Byte[]), interfaceType);
                {
                    CustomAttributeBuilder caBuilder =
                        new CustomAttributeBuilder(
                            columnAttributeType.GetConstructor(Type.EmptyTypes)
                            , new object[] { }
                            , new PropertyInfo[] { columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType") }
                            , new object[] { "m_Id", "binary(16) NOT NULL" });
                    id.SetCustomAttribute(caBuilder);
                }

                // Model, SerialNumber and LastCharacterizationTimestamp all set IsPrimaryKey,
                // forming the composite key that IdentifierKey mirrors.
                PropertyBuilder model = BuildFieldAndProperty(typeBuilder, "Model", typeof(string), interfaceType);
                {
                    CustomAttributeBuilder caBuilder =
                        new CustomAttributeBuilder(
                            columnAttributeType.GetConstructor(Type.EmptyTypes)
                            , new object[] { }
                            , new PropertyInfo[] { columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType"), columnAttributeType.GetProperty("IsPrimaryKey") }
                            , new object[] { "m_Model", "char(6) NOT NULL", true });
                    model.SetCustomAttribute(caBuilder);
                }

                PropertyBuilder serialNumber = BuildFieldAndProperty(typeBuilder, "SerialNumber", typeof(string), interfaceType);
                {
                    CustomAttributeBuilder caBuilder =
                        new CustomAttributeBuilder(
                            columnAttributeType.GetConstructor(Type.EmptyTypes)
                            , new object[] { }
                            , new PropertyInfo[] { columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType"), columnAttributeType.GetProperty("IsPrimaryKey") }
                            , new object[] { "m_SerialNumber", "char(10) NOT NULL", true });
                    serialNumber.SetCustomAttribute(caBuilder);
                }

                PropertyBuilder lct = BuildFieldAndProperty(typeBuilder, "LastCharacterizationTimestamp", typeof(DateTime), interfaceType);
                {
                    CustomAttributeBuilder caBuilder =
                        new CustomAttributeBuilder(
                            columnAttributeType.GetConstructor(Type.EmptyTypes)
                            , new object[] { }
                            , new PropertyInfo[] { columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType"), columnAttributeType.GetProperty("IsPrimaryKey") }
                            , new object[] { "m_LastCharacterizationTimestamp", "DATETIME NOT NULL", true });
                    lct.SetCustomAttribute(caBuilder);
                }

                // The created Type is what Initialize passes to every MakeGenericMethod call.
                return typeBuilder.CreateType();
            }

            /// <summary>
            /// Returns a lazy query that runs only when the caller enumerates it or calls Count().
            /// </summary>
            private IQueryable<T> QueryTable<T>(IdentifierKey selectIndex, DataConnection conn)
                    where T : class, IDeviceGuidCalTable
            {
                // GUARANTEES: same serial number, model and calibration time
                return conn.GetTable<T>().
                    Where(calFile => (selectIndex.SerialNum == calFile.SerialNumber)
                            && (selectIndex.Model == calFile.Model)
                            && (selectIndex.LastCalTime == calFile.LastCharacterizationTimestamp));
            }
        }
    }
}
