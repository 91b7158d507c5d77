using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelraRel.Physics.Logging;
using System.Reflection;
using System.Reflection.Emit;
using PelraRel.SAPhysics;
using LinqToDB.Data;
using LinqToDB;
using System.Data.Common;
using System.Xml.Serialization;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
  /// <summary>
  /// Holds one calibration table whose row type is emitted at run time from m_TableColumns. Reads
  /// and writes go through generic methods bound to that type in Initialize. Edits are kept in
  /// m_PendingUpdates and m_PendingAdds until AddNewIndexes hands them to the base class for
  /// flushing.
  /// </summary>
  public class SynthScarlettCalFile : BaseCalFile
  {
    #region "Private Variables"
    private string m_InternalTableName;

    /// <summary>
    /// Rows that already exist in the database and have been edited in memory, keyed by Index.
    /// Entries here take priority over the database in GetFileRow and NotifyAll.
    /// </summary>
    private Dictionary<Int32, CalRow> m_PendingUpdates;
    /// <summary>
    /// Rows whose Index was not in the database when they were set, keyed by Index. They become
    /// inserts only when AddNewIndexes runs.
    /// </summary>
    private Dictionary<Int32, CalRow> m_PendingAdds;

    // we need a dictionary up here just so we can pass it to the BuildCalTableType function
    private Dictionary<String, Type> m_TableColumns;

    private MethodInfo m_GetRowGenericMethod;
    private MethodInfo m_SetRowGenericMethod;
    private MethodInfo m_GetIndicesGenericMethod;
    /// <summary>
    /// Set only by AddNewIndexes when it queues an update or insert. FlushTable skips the database
    /// round trip while this is false.
    /// </summary>
    private bool m_FlushNeeded;
    #endregion

    #region "Public Interface"

    // First Some Holders for data
    public delegate void ItemChangedEventHandler(object sender, SynthScarlettCalFileChangedEventArgs e);
    public event ItemChangedEventHandler ItemChanged;
    public SynthScarlettCalFile()
    {
      m_PendingUpdates = new Dictionary<Int32, CalRow>();
      m_PendingAdds = new Dictionary<Int32, CalRow>();

      // Each key becomes both a property name and a column name on the emitted type, so a key must
      // match an ISynthScarlettCalTable member exactly. The value type also drives the DbType
      // string in BuildCalTableType.
      m_TableColumns = new Dictionary<String, Type>();
      m_TableColumns.Add("LO_Harmonic", typeof(Nullable<Int32>));
      m_TableColumns.Add("VCO_Harmonic", typeof(Nullable<Int32>));
      m_TableColumns.Add("LOBand", typeof(Nullable<Int32>));
      m_TableColumns.Add("RFBand", typeof(Nullable<Int32>));
      m_TableColumns.Add("MaximumSweepRateSLN", typeof(Nullable<Double>));
      m_TableColumns.Add("MaximumSweepRateSLW", typeof(Nullable<Double>));
      m_TableColumns.Add("VCOBand", typeof(Nullable<Int32>));
      m_TableColumns.Add("LO_Multiplier", typeof(Nullable<Int32>));
      m_TableColumns.Add("LO_MultiplierHarmonic", typeof(Nullable<Int32>));
      m_TableColumns.Add("FirstLOMultiplier", typeof(Nullable<Int32>));
      m_TableColumns.Add("VDubbyaMultiplier", typeof(Nullable<Int32>));
      m_TableColumns.Add("RfFilter", typeof(Nullable<Int32>));
      // The only non-nullable entry. BuildCalTableType matches none of Int, Double or Bool for it,
      // so its DbType is " NOT NULL" with no type name in front.
      m_TableColumns.Add("IfAntiAliasFilter", typeof(System.String));
      m_TableColumns.Add("IfFrequency", typeof(Nullable<Double>));
      m_TableColumns.Add("IfChunkBandwidth", typeof(Nullable<Double>));
    }

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    public CalRow this[int index]
    {
      get
      {
        // GetRow returns null when the query fails, and it returns a CalRow with RowFound false
        // when the index is absent. Only the second case is turned into the exception below.
        CalRow row = GetRow(index);
        if (!row.RowFound)
        {
          throw (new IndexOutOfRangeException("Index was not found in the cal file"));
        }
        return row;
      }
      set
      {
        // With addRow false, an index that is not in the database or in the pending adds is
        // rejected rather than created.
        bool status = SetRow(index, value, false);
        if (!status)
        {
          throw (new IndexOutOfRangeException("Index was not found in the cal file"));
        }
      }
    }

    /// <summary>
    /// NOTE: If you add a method in future, remember to add the 
    /// same decorator above!
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    [XmlIgnore()]
    public List<int> Indices
    {
      get
      {
        lock(AlignDataFactory.MainDataConnectionLock)
        {
          // Initialize must run before any bound generic method is used, because the MethodInfo
          // fields are null until then.
          Initialize();
          // The result is the database indices plus any pending adds. Edits that have not been
          // flushed do not change which indices exist.
          return ((List<Int32>)m_GetIndicesGenericMethod.Invoke(this, new object[] { }));
        }
      }
    }

    /// <summary>
    /// Use this to get a reference to a row for bulk reads
    /// NOTE: If you add a method in future, remember to add the 
    /// same decorator above!
    /// </summary>
    /// <param name="index">The row Index</param>
    /// <returns>A CalRow (RowFound is false if index not found), or null if the query failed</returns>
    public CalRow GetRow(int index)
    {
      lock(AlignDataFactory.MainDataConnectionLock)
      {
        Initialize();
        return ((CalRow)m_GetRowGenericMethod.Invoke(this, new object[] { index }));
      }
    }

    /// <summary>
    /// Use this to get a reference to a row for bulk writes
    /// NOTE: No attempt is made to update any of the other tables with the changes
    /// you make here.
    /// No attempt is made to change to family of the device - this has to be changed
    /// via the factory.
    /// NOTE: If you add a method in future, remember to add the 
    /// same decorator above!
    /// </summary>
    /// <param name="index">The row Index</param>
    /// <param name="value">The data</param>
    /// <param name="addRow">If true, and the index is not found, will add a new row, otherwise will do nothing</param>
    /// <returns>True if successfull, false, if Index not found</returns>
    public bool SetRow(int index, CalRow value, bool addRow)
    {
      lock(AlignDataFactory.MainDataConnectionLock)
      {
        Initialize();
        // This is a bool unboxed from Invoke. An exception thrown inside SetFileRow comes back
        // wrapped in a TargetInvocationException.
        return ((bool)m_SetRowGenericMethod.Invoke(this, new object[] { index, value, addRow }));
      }
    }

    // make these visible so we can use the generic methods
    protected override void ClearPendingAdds()
    {
      // Pending updates are discarded together with the adds, so any edits not yet handed to
      // AddNewIndexes are lost.
      m_PendingUpdates.Clear();
      m_PendingAdds.Clear();
    }

    protected override bool ValidItemChangedHandler()
    {
      return (ItemChanged != null);
    }
    #endregion

    #region Public Interface

    /// <summary>
    /// This does the actual work of sorting out the type of the given table
    /// </summary>
    protected override void Initialize()
    {
      // we can be called anytime anything happens
      if (!m_Initialized)
      {
        // first work out the internal table name
        string internalTableName = m_FileName + m_FileNameExtension;
        // The family suffix is used only when the current family is in the family list, compared
        // case-insensitively. Otherwise the unsuffixed name is used. For example, file name
        // "Synth", extension "X" and family "b" give "SynthX_b".
        if ((m_FamilyList != null) && (m_CurrentFamily != null))
        {
          if (m_FamilyList.Contains(m_CurrentFamily, StringComparer.InvariantCultureIgnoreCase))
          {
            internalTableName = m_FileName + m_FileNameExtension + "_" + m_CurrentFamily;
          }
        }
        m_InternalTableName = internalTableName;

        // first get a type representing the structure defined in the cal file
        m_GenCalTableType = BuildCalTableType(internalTableName);

        // then tell .net the types of the methods we are going to use
        m_GetRowGenericMethod = typeof(SynthScarlettCalFile).GetMethod("GetFileRow", BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(m_GenCalTableType);
        m_SetRowGenericMethod = typeof(SynthScarlettCalFile).GetMethod("SetFileRow", BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(m_GenCalTableType);
        m_GetIndicesGenericMethod = typeof(SynthScarlettCalFile).GetMethod("GetIndices", BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(m_GenCalTableType);
        m_AddNewIndexesGenericMethod = typeof(SynthScarlettCalFile).GetMethod("AddNewIndexes", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).MakeGenericMethod(m_GenCalTableType);
        m_GetInternalTableGenericMethod = typeof(SynthScarlettCalFile).GetMethod("GetInternalTable", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).MakeGenericMethod(m_GenCalTableType);
        m_NotifyAllGenericMethod = typeof(SynthScarlettCalFile).GetMethod("NotifyAll", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).MakeGenericMethod(m_GenCalTableType);
        // Copy is looked up by its parameter list because the name alone could match more than one
        // overload.
        m_CopyGenericMethod = typeof(SynthScarlettCalFile).GetMethod("Copy", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, new Type[] { typeof(DbConnection) }, null).MakeGenericMethod(m_GenCalTableType);
        m_Initialized = true;
      }
    }
    
    /// <summary>
    /// flush the inserts and updates collections to the database
    /// </summary>
    protected override void FlushTable()
    {
      // When nothing has been queued since the last flush, the database is not touched.
      if (m_FlushNeeded)
      {
        FlushByTableName(m_InternalTableName);
        m_FlushNeeded = false;
      }
    }

    /// <summary>
    /// Used by all the generic methods to create a reusable query
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="selectIndex"></param>
    /// <param name="conn"></param>
    /// <returns></returns>
    private IQueryable<T> QueryRow<T>(int selectIndex, DataConnection conn) where T : class, ISynthScarlettCalTable
    {
      // Index is the primary key of the emitted type, so this yields at most one row.
      return (conn.GetTable<T>().Where(calFile => calFile.Index.Equals(selectIndex)));
    }

    /// <summary>
    /// Gets a row in the given cal file, using the index
    /// </summary>
    /// <typeparam name="T">The type for the cal table</typeparam>
    /// <param name="index">the index being searched for</param>
    /// <returns>the row, with RowFound false if not found, or null if the query failed</returns>
    private CalRow GetFileRow<T>(int index) where T : class, ISynthScarlettCalTable
    {
      CalRow result = new CalRow();

      // first check if we have it in m_PendingUpdates
      if (m_PendingUpdates.ContainsKey(index))
      {
        result = m_PendingUpdates[index];
        return result;
      }

      // need to lock out everyone while doing this as it may
      //  cause the master tables to update.
      lock(AlignDataFactory.MainDataConnectionLock)
      {
        try
        {
          IQueryable<T> query = QueryRow<T>(index, m_Factory.DataConnection);
          // Only the first matching row is used. If no row matches, result keeps RowFound false.
          foreach (T member in query)
          {
            result = new CalRow(member.LO_Harmonic,
                                member.VCO_Harmonic,
                                member.LOBand,
                                member.RFBand,
                                member.MaximumSweepRateSLN,
                                member.MaximumSweepRateSLW,
                                member.VCOBand,
                                member.LO_Multiplier,
                                member.LO_MultiplierHarmonic,
                                member.FirstLOMultiplier,
                                member.VDubbyaMultiplier,
                                member.RfFilter,
                                member.IfAntiAliasFilter,
                                member.IfFrequency,
                                member.IfChunkBandwidth);
            break;
          }
        }
        catch (DbException e)
        {
          PhysicsTrace.TraceException("Exception querying table " + m_InternalTableName, e);
          m_Factory.LogAlignmentDataConstructionError(String.Format("Error querying table " + m_InternalTableName));
          // Null here is separate from "not found". Callers must check for null before reading
          // RowFound.
          return (null);
        }
      }
      // Pending adds are consulted only when the database has no row for the index, so a stored
      // row always takes priority over an add with the same Index.
      if (!result.RowFound)
      {
        // Check if we have it in our m_PendingAdds
        if (m_PendingAdds.ContainsKey(index))
        {
          result = m_PendingAdds[index];
        }
      }
      return (result);
    }

    /// <summary>
    /// Sets a row in the given cal file, using the index
    /// </summary>
    /// <typeparam name="T">The type for the cal table</typeparam>
    /// <param name="index">The index</param>
    /// <param name="valueRow">The data</param>
    /// <param name="addRow">If true, will add a new row if the index is not found</param>
    /// <returns>True if found and updated, otherwise false.</returns>
    private bool SetFileRow<T>(int index, CalRow valueRow, bool addRow) where T : class, ISynthScarlettCalTable, new()
    {
      bool updated = false;

      // first see if we already have a pending update or pending add for this
      // index. If so, just change that entry and send the notification.
      if (m_PendingUpdates.ContainsKey(index))
      {
        m_PendingUpdates[index] = valueRow;
        SendItemChanged(index, valueRow);
        return (true);
      }

      // need to lock out everyone while doing this as it may
      // cause the master tables to update.
      lock(AlignDataFactory.MainDataConnectionLock)
      {
        IQueryable<T> query = QueryRow<T>(index, m_Factory.DataConnection);
        // The entity is changed only in memory, and these assignments are not written back here.
        // The persisting path is the copy placed in m_PendingUpdates below.
        foreach (T member in query)
        {
          member.LO_Harmonic = valueRow.LOHarmonic;
          member.VCO_Harmonic = valueRow.VCOHarmonic;
          member.LOBand = valueRow.LOBand;
          member.RFBand = valueRow.RFBand;
          member.MaximumSweepRateSLN = valueRow.MaximumSweepRateSLN;
          member.MaximumSweepRateSLW = valueRow.MaximumSweepRateSLW;
          member.VCOBand = valueRow.VCOBand;
          member.LO_Multiplier = valueRow.LO_Multiplier;
          member.LO_MultiplierHarmonic = valueRow.LO_MultiplierHarmonic;
          member.FirstLOMultiplier = valueRow.FirstLOMultiplier;
          member.VDubbyaMultiplier = valueRow.VDubbyaMultiplier;
          member.RfFilter = valueRow.RfFilter;
          member.IfAntiAliasFilter = valueRow.IfAntiAliasFilter;
          member.IfFrequency = valueRow.IfFrequency;
          member.IfChunkBandwidth = valueRow.IfChunkBandwidth;
          updated = true;
          break;
        }
      }
      // add the entry that we just changed the master tables
      // to the pending updates list
      if (updated)
      {
        // The caller's CalRow instance is stored rather than a copy, so later changes the caller
        // makes to it also change the pending value.
        m_PendingUpdates[index] = valueRow;
        SendItemChanged(index, valueRow);
        return (true);
      }
      else if (m_PendingAdds.ContainsKey(index))
      {
        m_PendingAdds[index] = valueRow;
        SendItemChanged(index, valueRow);
        return (true);
      }

      if (addRow)
      {
        // A new index is only recorded here. It appears in the database after AddNewIndexes and a
        // flush.
        m_PendingAdds[index] = valueRow;
        SendItemChanged(index, valueRow);
        return (true);
      }
      // Nothing is stored and no listener is notified.
      return (false);
    }

    /// <summary>
    /// Converts every pending update and add into an instance of the emitted type and queues it
    /// with the base class. Both dictionaries end up empty. An index present in both would be
    /// queued as an update and as an insert.
    /// </summary>
    private void AddNewIndexes<T>() where T : class, ISynthScarlettCalTable, new()
    {
      // don't forget to add any pending master table changes - we may have changed
      // tables in memory but not in the db
      foreach (KeyValuePair<int, CalRow> kvp in m_PendingUpdates)
      {
        T t = Activator.CreateInstance<T>();
        t.Index = kvp.Key;
        t.LO_Harmonic = kvp.Value.LOHarmonic;
        t.VCO_Harmonic = kvp.Value.VCOHarmonic;
        t.LOBand = kvp.Value.LOBand;
        t.RFBand = kvp.Value.RFBand;
        t.MaximumSweepRateSLN = kvp.Value.MaximumSweepRateSLN;
        t.MaximumSweepRateSLW = kvp.Value.MaximumSweepRateSLW;
        t.VCOBand = kvp.Value.VCOBand;
        t.LO_Multiplier = kvp.Value.LO_Multiplier;
        t.LO_MultiplierHarmonic = kvp.Value.LO_MultiplierHarmonic;
        t.FirstLOMultiplier = kvp.Value.FirstLOMultiplier;
        t.VDubbyaMultiplier = kvp.Value.VDubbyaMultiplier;
        t.RfFilter = kvp.Value.RfFilter;
        t.IfAntiAliasFilter = kvp.Value.IfAntiAliasFilter;
        t.IfFrequency = kvp.Value.IfFrequency;
        t.IfChunkBandwidth = kvp.Value.IfChunkBandwidth;
        // Queued as an update, because SetFileRow only puts rows in m_PendingUpdates once it has
        // found them in the database.
        m_NeededUpdates.Add(t);
        // Stays false when both dictionaries are empty, so FlushTable then does nothing.
        m_FlushNeeded = true;
      }
      // we are done with the updates, flush them
      m_PendingUpdates.Clear();

      // now do the adds
      foreach (KeyValuePair<int, CalRow> kvp in m_PendingAdds)
      {
        T t = Activator.CreateInstance<T>();
        t.Index = kvp.Key;
        t.LO_Harmonic = kvp.Value.LOHarmonic;
        t.VCO_Harmonic = kvp.Value.VCOHarmonic;
        t.LOBand = kvp.Value.LOBand;
        t.RFBand = kvp.Value.RFBand;
        t.MaximumSweepRateSLN = kvp.Value.MaximumSweepRateSLN;
        t.MaximumSweepRateSLW = kvp.Value.MaximumSweepRateSLW;
        t.VCOBand = kvp.Value.VCOBand;
        t.LO_Multiplier = kvp.Value.LO_Multiplier;
        t.LO_MultiplierHarmonic = kvp.Value.LO_MultiplierHarmonic;
        t.FirstLOMultiplier = kvp.Value.FirstLOMultiplier;
        t.VDubbyaMultiplier = kvp.Value.VDubbyaMultiplier;
        t.RfFilter = kvp.Value.RfFilter;
        t.IfAntiAliasFilter = kvp.Value.IfAntiAliasFilter;
        t.IfFrequency = kvp.Value.IfFrequency;
        t.IfChunkBandwidth = kvp.Value.IfChunkBandwidth;
        m_NeededInserts.Add(t);
        m_FlushNeeded = true;
      }
      // we are done with the adds, flush them
      m_PendingAdds.Clear();
    }

    /// <summary>
    /// Copies a cal table from one db backend to another (typically main to phone,
    /// or vice versa)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="fromDb"></param>
    private void Copy<T>(DbConnection fromDb) where T : class, ISynthScarlettCalTable
    {
      // remove all the rows in the given table
      lock(AlignDataFactory.MainDataConnectionLock)
      {
        // Every current row is queued for deletion so that the bulk copy fills an empty table and
        // does not collide on Index.
        IQueryable<T> query = m_Factory.DataConnection.GetTable<T>().Select(calFile => calFile);
        List<T> rowsToDelete = query.ToList();
        m_NeededDeletes.AddRange(rowsToDelete);
      }

      // flush the change to the db before we start the next bit
      SafeSubmit();

      // create a command for copying (note that it must be in the
      // flavour for the given, not current connection
      DbCommand copyFrom = fromDb.CreateCommand();
      // The column list is built from the destination connection string, while the command runs on
      // fromDb.
      copyFrom.CommandText = GetSelectStatementWithAllColumnNames(m_InternalTableName, m_Factory.ConnectionString);
      // Timeout in seconds, raised above the usual default because a whole table is read in one
      // command.
      copyFrom.CommandTimeout = 240;

      using (DbDataReader reader = copyFrom.ExecuteReader())
      {
        BulkCopyHelper rowCopy = new BulkCopyHelper(m_Factory.ConnectionString);
        try
        {
          rowCopy.DestinationTableName = m_InternalTableName; // the new in the same
          rowCopy.WriteToServer(reader);
        }
        catch (Exception ex)
        {
          // Only the message text is kept. The original exception type and stack trace are not
          // passed on.
          throw (new Exception("Error in Copy" + Environment.NewLine + ex.Message));
        }
      }
    }

    /// <summary>
    /// This function notifies all listeners of the contents of the full file, typically
    /// used when a device is selected.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    private void NotifyAll<T>() where T : class, ISynthScarlettCalTable, new()
    {
      List<T> calRows;
      lock(AlignDataFactory.MainDataConnectionLock)
      {
        try
        {
          // The rows are read under the lock, but listeners are called after it is released, so
          // handlers do not run while the connection lock is held.
          IQueryable<T> query = m_Factory.DataConnection.GetTable<T>().Select(calfile => calfile);
          calRows = query.ToList();
        }
        catch (DbException e)
        {
          PhysicsTrace.TraceException("Exception querying table " + m_InternalTableName, e);
          m_Factory.LogAlignmentDataConstructionError(String.Format("Error querying table " + m_InternalTableName));
          return;
        }
      }

      foreach (T aRow in calRows)
      {
        CalRow currentRow;
        // first check if the updates contains this member, use that if it does
        if (m_PendingUpdates.ContainsKey(aRow.Index))
        {
          currentRow = m_PendingUpdates[aRow.Index];
        }
        else
        {
          currentRow = new CalRow(aRow.LO_Harmonic,
                                  aRow.VCO_Harmonic,
                                  aRow.LOBand,
                                  aRow.RFBand,
                                  aRow.MaximumSweepRateSLN,
                                  aRow.MaximumSweepRateSLW,
                                  aRow.VCOBand,
                                  aRow.LO_Multiplier,
                                  aRow.LO_MultiplierHarmonic,
                                  aRow.FirstLOMultiplier,
                                  aRow.VDubbyaMultiplier, 
                                  aRow.RfFilter, 
                                  aRow.IfAntiAliasFilter,
                                  aRow.IfFrequency,
                                  aRow.IfChunkBandwidth);
        }
        SendItemChanged(aRow.Index, currentRow);
      }

      // Now the adds that have not been committed yet
      foreach (KeyValuePair<int, CalRow> kvp in m_PendingAdds)
      {
        SendItemChanged(kvp.Key, kvp.Value);
      }
    }

    /// <summary>
    /// Returns a list of all the indices that are currently in the table. NOTE: This relies
    /// on the base table master values being up to date as of the last flush. Any calls
    /// to SetRow that may have triggered a master table update without a flush will not
    /// be reflected here.
    /// </summary>
    private List<Int32> GetIndices<T>() where T : class, ISynthScarlettCalTable
    {
      List<Int32> Indices;
      lock(AlignDataFactory.MainDataConnectionLock)
      {
        Indices = m_Factory.DataConnection.GetTable<T>().Select(calFile => calFile.Index).ToList();
      }
      foreach (KeyValuePair<int, CalRow> kvp in m_PendingAdds)
      {
        // Stops a pending add from being listed twice when its Index is already in the table.
        if (!Indices.Contains(kvp.Key))
        {
          Indices.Add(kvp.Key);
        }
      }
      return (Indices);
    }

    /// <summary>
    /// Returns the ITable for the given table
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    private object GetInternalTable<T>() where T : class, ISynthScarlettCalTable
    {
      ITable<T> t;
      lock(AlignDataFactory.MainDataConnectionLock)
      {
        t = m_Factory.DataConnection.GetTable<T>();
      }
      // The table object is returned after the lock is released. Queries that enumerate it later
      // run outside the lock.
      return t;
    }

    /// <summary>
    /// Builds the typed cal table class - http://stackoverflow.com/questions/1303052/can-you-create-a-class-at-runtime-with-attributes-c-sharp-net-3-5-only is
    /// a good resource here. Note that the PropertyInfo
    /// call there will also give you the input and return types parameters as parameters[0] and parameters[1]
    /// (if this is a set) just in case they are not generic.
    /// </summary>
    /// <param name="tableName"></param>
    /// <returns></returns>
    private Type BuildCalTableType(string tableName)
    {
      // This also sets m_InternalTableName, so it and the emitted Table attribute always name the
      // same table.
      m_InternalTableName = tableName;

      // in the simple case,
      AssemblyName myAssemblyName = new AssemblyName("GenericCalTable");
      // Each call defines a new dynamic assembly. The AssemblyBuilderAccess.Run setting means the
      // type lives only in memory and cannot be saved.
      AssemblyBuilder myAsmBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(myAssemblyName, AssemblyBuilderAccess.Run);
      ModuleBuilder myModuleBuilder = myAsmBuilder.DefineDynamicModule(myAssemblyName.Name);
      TypeBuilder typeBuilder = myModuleBuilder.DefineType(tableName, TypeAttributes.Public);

      typeBuilder.AddInterfaceImplementation(typeof(ISynthScarlettCalTable));

      // first add the class table attribute
      // Set Name Only.
      Type tableAttrType = typeof(LinqToDB.Mapping.TableAttribute);
      PropertyInfo[] tableProperties = tableAttrType.GetProperties();
      // This relies on the first property returned by TableAttribute.GetProperties being the table
      // name. The order of GetProperties is not guaranteed to stay the same.
      CustomAttributeBuilder tableAttrBuilder = new CustomAttributeBuilder(typeof(LinqToDB.Mapping.TableAttribute).GetConstructor(Type.EmptyTypes), new object[] { },
        new PropertyInfo[] { tableProperties[0] },  // the first is the TableName
        new object[] { tableName });
      typeBuilder.SetCustomAttribute(tableAttrBuilder);
      
      // now do an index, index cannot be null
      Type colAttrType = typeof(LinqToDB.Mapping.ColumnAttribute);

      // cannot handle this with the property builder
      PropertyBuilder tbIndex = BuildFieldAndProperty(typeBuilder, "Index", typeof(Int32), typeof(ISynthScarlettCalTable));
      CustomAttributeBuilder tbIndexAttr = new
        CustomAttributeBuilder(colAttrType.GetConstructor(Type.EmptyTypes), new object[] { }, // Constructor throws no exception and takes no arguments.
        new PropertyInfo[] { colAttrType.GetProperty("Storage"), colAttrType.GetProperty("DbType"), colAttrType.GetProperty("IsPrimaryKey") },
        new object[] { "m_Index", "Int NOT NULL", true });
      tbIndex.SetCustomAttribute(tbIndexAttr);

      // now do all the rest
      foreach (string columnName in m_TableColumns.Keys)
      {
        // A nullable type's ToString gives "System.Nullable`1[System.Int32]". That string contains
        // both "Int" and "Nullable", so the result is "Int" with no NOT NULL.
        string theType = m_TableColumns[columnName].ToString();
        StringBuilder theSqlType = new StringBuilder();
        // Int is checked before Double, so a type name containing both would map to Int.
        if (theType.Contains("Int"))
        {
          theSqlType.Append("Int");
        }
        else if (theType.Contains("Double"))
        {
          theSqlType.Append("Double");
        }
        else if (theType.Contains("Bool"))
        {
          theSqlType.Append("Boolean");
        }
        if (!theType.Contains("Nullable"))
        {
          theSqlType.Append(" NOT NULL");
        }
        // The reused builder variable only holds each column's property in turn. The Storage value
        // "m_" plus the column name must match the field that BuildFieldAndProperty creates.
        tbIndex = BuildFieldAndProperty(typeBuilder, columnName, m_TableColumns[columnName], typeof(ISynthScarlettCalTable));
        tbIndexAttr = new
          CustomAttributeBuilder(colAttrType.GetConstructor(Type.EmptyTypes), new object[] { }, // Constructor throws no exception and takes no arguments.
          new PropertyInfo[] { colAttrType.GetProperty("Name"), colAttrType.GetProperty("Storage"), colAttrType.GetProperty("DbType") },
          new object[] { columnName, "m_" + columnName, theSqlType.ToString() });
        tbIndex.SetCustomAttribute(tbIndexAttr);
      }

      // then build our class
      Type calTableType = typeBuilder.CreateType();
      return (calTableType);

    }

    private void SendItemChanged(int index, CalRow value)
    {
      // This is a no-op when there are no subscribers. Handlers run synchronously on the thread
      // that made the change.
      if (ItemChanged != null)
      {
        ItemChanged(this, new SynthScarlettCalFileChangedEventArgs(index, value));
      }
    }
    #endregion

    #region "Row Members"
    /// <summary>
    /// A detached set of values for one row. It carries no Index, so the dictionary key or the
    /// call's index supplies it.
    /// </summary>
    public class CalRow
    {
      private Nullable<Int32>  m_LOHarmonic;
      private Nullable<Int32>  m_RFBand;
      private Nullable<Int32> m_VCOHarmonic;
      private Nullable<Int32> m_LOBand;
      private Nullable<Double> m_MaximumSweepRateSLN;
      private Nullable<Double> m_MaximumSweepRateSLW;
      private Nullable<Int32> m_VCOBand;
      private Nullable<Int32> m_LOMultiplier;
      private Nullable<Int32> m_LOMultiplierHarmonic;
      private Nullable<Int32> m_FirstLOMultiplier;
      private Nullable<Int32> m_VDubbyaMultiplier;
      private Nullable<Int32> m_RfFilter;
      private System.String   m_IfAntiAliasFilter;
      private Nullable<Double> m_IfFrequency;
      private Nullable<Double> m_IfChunkBandwidth;

      private bool m_RowFound;
      #region public interface

      public Int32? LOHarmonic
      {
        get
        {
          return m_LOHarmonic;
        }
        set
        {
          m_LOHarmonic = value;
        }
      }
      /// <summary>
      /// Each get method throws instead of returning null, for callers that need a definite value.
      /// </summary>
      public Int32 getLOHarmonic()
      {
        if (!m_LOHarmonic.HasValue)
        {
          throw new NullValueException("LOHarmonic is null");
        }
        return m_LOHarmonic.Value;
      }

      public Int32? RFBand
      {
        get
        {
          return m_RFBand;
        }
        set
        {
          m_RFBand = value;
        }
      }
      public Int32 getRFBand()
      {
        if (!m_RFBand.HasValue)
        {
          throw new NullValueException("RFBand is null");
        }
        return m_RFBand.Value;
      }
      
      public Int32? VCOHarmonic
      {
        get
        {
          return m_VCOHarmonic;
        }
        set
        {
          m_VCOHarmonic = value;
        }
      }
      public Int32 getVCOHarmonic()
      {
        if (!m_VCOHarmonic.HasValue)
        {
          throw new NullValueException("VCOHarmonic is null");
        }
        return m_VCOHarmonic.Value;
      }
      public Int32? LOBand
      {
        get
        {
          return m_LOBand;
        }
        set
        {
          m_LOBand = value;
        }
      }
      public Int32 getLOBand()
      {
        if (!m_LOBand.HasValue)
        {
          throw new NullValueException("LOBand is null");
        }
        return m_LOBand.Value;
      }
      public Double? MaximumSweepRateSLN
      {
        get
        {
          return m_MaximumSweepRateSLN;
        }
        set
        {
          m_MaximumSweepRateSLN = value;
        }
      }
      public Double getMaximumSweepRateSLN()
      {
        if (!m_MaximumSweepRateSLN.HasValue)
        {
          throw new NullValueException("MaximumSweepRateSLN is null");
        }
        return m_MaximumSweepRateSLN.Value;
      }
      public Double? MaximumSweepRateSLW
      {
        get
        {
          return m_MaximumSweepRateSLW;
        }
        set
        {
          m_MaximumSweepRateSLW = value;
        }
      }
      public Double getMaximumSweepRateSLW()
      {
        if (!m_MaximumSweepRateSLW.HasValue)
        {
          throw new NullValueException("MaximumSweepRateSLW is null");
        }
        return m_MaximumSweepRateSLW.Value;
      }
      public Int32? VCOBand
      {
        get
        {
          return m_VCOBand;
        }
        set
        {
          m_VCOBand = value;
        }
      }
      public Int32 getVCOBand()
      {
        if (!m_VCOBand.HasValue)
        {
          throw new NullValueException("VCOBand is null");
        }
        return m_VCOBand.Value;
      }
      public Int32? LO_Multiplier
      {
        get
        {
          return m_LOMultiplier;
        }
        set
        {
          m_LOMultiplier = value;
        }
      }
      /// <summary>
      /// This method uses the name without an underscore, while the matching property is
      /// LO_Multiplier.
      /// </summary>
      public Int32 getLOMultiplier()
      {
        if (!m_LOMultiplier.HasValue)
        {
          throw new NullValueException("LOMultiplier is null");
        }
        return m_LOMultiplier.Value;
      }
      public Int32? LO_MultiplierHarmonic
      {
        get
        {
          return m_LOMultiplierHarmonic;
        }
        set
        {
          m_LOMultiplierHarmonic = value;
        }
      }
      public Int32 getLOMultiplierHarmonic()
      {
        if (!m_LOMultiplierHarmonic.HasValue)
        {
          throw new NullValueException("LOMultiplierHarmonic is null");
        }
        return m_LOMultiplierHarmonic.Value;
      }
      public Int32? FirstLOMultiplier
      {
        get
        {
          return m_FirstLOMultiplier;
        }
        set
        {
          m_FirstLOMultiplier = value;
        }
      }
      public Int32 getFirstLOMultiplier()
      {
        if (!m_FirstLOMultiplier.HasValue)
        {
          throw new NullValueException("FirstLOMultiplier is null");
        }
        return m_FirstLOMultiplier.Value;
      }
      public Int32? VDubbyaMultiplier
      {
        get
        {
          return m_VDubbyaMultiplier;
        }
        set
        {
          m_VDubbyaMultiplier = value;
        }
      }
      public Int32 getVDubbyaMultiplier()
      {
        if (!m_VDubbyaMultiplier.HasValue)
        {
          throw new NullValueException("VDubbyaMultiplier is null");
        }
        return m_VDubbyaMultiplier.Value;
      }

      public Int32? RfFilter
      {
        get
        {
          return m_RfFilter;
        }
        set
        {
          m_RfFilter = value;
        }
      }

      public System.String IfAntiAliasFilter
      {
        get
        {
          return m_IfAntiAliasFilter;
        }
        set
        {
          m_IfAntiAliasFilter = value;
        }
      }

      public Double? IfFrequency
      {
        get
        {
          return m_IfFrequency;
        }
        set
        {
          m_IfFrequency = value;
        }
      }

      public Double? IfChunkBandwidth
      {
        get
        {
          return m_IfChunkBandwidth;
        }
        set
        {
          m_IfChunkBandwidth = value;
        }
      }
      
      /// <summary>
      /// This has no setter. It is false only for the parameterless constructor, which is how
      /// GetFileRow reports a missing index.
      /// </summary>
      public bool RowFound
      {
        get
        {
          return m_RowFound;
        }
      }

      /// <summary>
      /// A row built this way has every field null and is treated as not found.
      /// </summary>
      public CalRow()
      {
        m_RowFound = false;
      }

      // this is the version that is used to create new rows when the
      // calling code wants to use fields that don't exist in this cal
      // file definition (eg setting an LO_Harmonic property on a SigGen)
      public CalRow(Nullable<Int32> loHarmonicIn,
                    Nullable<Int32> rfBandIn)
      {
        // Every field except LOHarmonic and RFBand stays null here, including the multipliers that
        // default to 1 in the full constructor.
        m_RowFound = true;
        LOHarmonic = loHarmonicIn;
        RFBand = rfBandIn;
      }

      // this is the version that is used to create new rows when the
      // calling code sets a full row (normally when firmware has been read)
      public CalRow(Nullable<Int32> loHarmonicIn,
                    Nullable<Int32> vcoHarmonicIn,
                    Nullable<Int32> loBandIn,
                    Nullable<Int32> rfBandIn,
                    Nullable<Double> slnIn,
                    Nullable<Double> slwIn,
                    Nullable<Int32> vcoBandIn = null,
                    Nullable<Int32> loMultiplierIn = 1,
                    Nullable<Int32> loMultiplierHarmonicIn = 1,
                    Nullable<Int32> firstLOMultiplierIn = 1,
                    Nullable<Int32> vdubbyaMultiplierIn = 1,
                    Nullable<Int32> rfFilterIn = 1,
                    System.String ifAntiAliasFilterIn = "",
                    Nullable<Double> ifFrequencyIn = 330e6,
                    Nullable<Double> ifChunkBandwidthIn = 22e6)
      {
        // When the trailing arguments are omitted, a row gets multipliers and filter of 1, an
        // empty anti-alias filter, an IF of 330e6 and a chunk bandwidth of 22e6. VCOBand stays
        // null.
        m_RowFound = true;
        LOHarmonic = loHarmonicIn;
        VCOHarmonic = vcoHarmonicIn;
        LOBand = loBandIn;
        RFBand = rfBandIn;
        MaximumSweepRateSLN = slnIn;
        MaximumSweepRateSLW = slwIn;
        VCOBand = vcoBandIn;
        LO_Multiplier = loMultiplierIn;
        LO_MultiplierHarmonic = loMultiplierHarmonicIn;
        FirstLOMultiplier = firstLOMultiplierIn;
        VDubbyaMultiplier = vdubbyaMultiplierIn;
        RfFilter = rfFilterIn;
        IfAntiAliasFilter = ifAntiAliasFilterIn;
        IfFrequency = ifFrequencyIn;
        IfChunkBandwidth = ifChunkBandwidthIn;
      }
      #endregion
    }
    #endregion

  }
}
