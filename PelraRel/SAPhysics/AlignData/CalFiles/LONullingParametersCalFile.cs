/*
 * Reads and writes per-IF-path LO nulling alignment parameters held in database tables through
 * LinqToDB, and exposes each path's values as a ParameterSet. A set is built from one row of the
 * extended parameter table, keyed by IF path, plus that path's frequency and attenuation rows and
 * one DAC range value shared by all paths. Writing a set back updates those same tables. Sets for
 * paths with no row yet wait in a pending dictionary until AddNewIndexes inserts them. Database
 * access is serialized on AlignDataFactory.MainDataConnectionLock, and every live ParameterSet is
 * tracked in a weak registry so Update and Refresh can write or reload all of them at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Serialization;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Every lookup key is the integer IFPath column value, so the int indexer and the IFPath
    /// indexer reach the same rows. For example, this[2] and this[IFPath.Aif40] both select the row
    /// whose IFPath column is 2, because Aif40 follows None=0 and Narrowband=1.
    /// </summary>
    public class LONullingParametersCalFile : BaseEfCalFile
    {
        /// <summary>
        /// Holds sets assigned through SetRow for IF path values that have no database row yet,
        /// keyed by that value. They count in GetIndices and NotifyAll but stay out of the database
        /// until AddNewIndexes inserts them or ClearPendingAdds drops them.
        /// </summary>
        private Dictionary<int, ParameterSet> m_PendingAdds;

        /// <summary>
        /// Initializes a new instance of the <see cref="LONullingParametersCalFile"/> class.
        /// Create a new LO Nulling Parameters cal file instance.
        /// </summary>
        public LONullingParametersCalFile()
        {
            m_PendingAdds = new Dictionary<int, ParameterSet>();
        }

        /// <summary>
        /// Member values run from None=0 to Aif255=4 and are stored as the integer IFPath column,
        /// so reordering or inserting members changes which rows a given member reads.
        /// </summary>
        public enum IFPath
        {
            None,
            Narrowband,
            Aif40,
            Aif140,
            Aif255
        }

        /// <summary>
        /// Provides direct access to a single parameter set. This property expects the 0-based calfile index as the index key.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The paremter set.</returns>
        /// <exception cref="System.IndexOutOfRangeException"></exception>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ParameterSet this[int index]
        {
            get
            {
                // When NoDirectAccess is set, the getter returns null instead of throwing, so
                // callers must check for null as well as catch IndexOutOfRangeException.
                if (NoDirectAccess)
                {
                    return null;
                }

                // GetRow returns ParameterSet.Empty rather than null for a missing row, which is
                // why RowFound is tested here.
                var retVal = GetRow(index);
                if (!retVal.RowFound)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }

                return retVal;
            }

            set
            {
                if (NoDirectAccess)
                {
                    return;
                }

                // addRow is false, so an index with neither a database row nor a pending entry is
                // rejected and surfaces as IndexOutOfRangeException. Call SetRow with addRow true
                // to create one.
                var wasSet = SetRow(index, value, false);
                if (!wasSet)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
            }
        }

        /// <summary>
        /// Provides direct access to a single parameter set. This property expects the IF path as the index key.
        /// </summary>
        /// <param name="ifPath">The enumeration index.</param>
        /// <returns>The paremter set.</returns>
        /// <exception cref="System.IndexOutOfRangeException"></exception>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ParameterSet this[IFPath ifPath]
        {
            get
            {
                if (NoDirectAccess)
                {
                    return null;
                }

                // The lock is taken here and again inside GetRow. C# locks are reentrant for the
                // same thread, so the nested acquisition does not block.
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    var retVal = GetRow(ifPath);
                    if (!retVal.RowFound)
                    {
                        throw new IndexOutOfRangeException("Index was not found in the cal file");
                    }

                    return retVal;
                }
            }

            set
            {
                if (NoDirectAccess)
                {
                    return;
                }

                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    int index;
                    var query = QueryExtRow(ifPath);
                    // Single throws InvalidOperationException both for zero rows and for more than
                    // one. The catch therefore re-runs the query with Any to tell the two cases
                    // apart in the message.
                    try
                    {
                        index = query.Single().IFPath;
                    }
                    catch (InvalidOperationException exc)
                    {
                        if (query.Any())
                        {
                            throw new IndexOutOfRangeException("Lookup was not unique in the cal file", exc);
                        }

                        throw new IndexOutOfRangeException("Lookup was not found in the cal file", exc);
                    }

                    // The resolved value equals (int)ifPath, so this is the same write the int
                    // indexer performs with addRow false.
                    var wasSet = SetRow(index, value, false);
                    if (!wasSet)
                    {
                        throw new IndexOutOfRangeException("Lookup was not found in the cal file");
                    }
                }
            }
        }

        /// <summary>
        /// Gets the list of available indices.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [XmlIgnore]
        public List<int> Indices
        {
            get
            {
                if (NoDirectAccess)
                {
                    return new List<int>();
                }

                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Initialize does its reflection lookups only on the first call. GetIndices
                    // calls it again, which costs nothing because of the m_Initialized guard.
                    Initialize();

                    return GetIndices();
                }
            }
        }

        /// <summary>
        /// Handlers receive the cal file as sender and the changed set in the arguments. The event
        /// is raised by SetRow and NotifyAll.
        /// </summary>
        public delegate void ItemChangedEventHandler(object sender, LONullingParametersCalFileChangedEventArgs e);

        /// <summary>
        /// An item in the navigator changed.
        /// </summary>
        public event ItemChangedEventHandler ItemChanged;

        /// <summary>
        /// Discards pending sets without inserting them, so their indices disappear from GetIndices
        /// and NotifyAll.
        /// </summary>
        protected override void ClearPendingAdds()
        {
            m_PendingAdds.Clear();
        }

        /// <summary>
        /// True when at least one handler is subscribed to ItemChanged.
        /// </summary>
        protected override bool ValidItemChangedHandler()
        {
            return ItemChanged != null;
        }

        /// <summary>
        /// Writes the object memory to the cal data.
        /// </summary>
        public override void Update()
        {
            if (NoDirectAccess)
            {
                return;
            }

            // Writes every live ParameterSet in the registry, including those produced by other
            // instances, before the base class runs its own update. Sets with no bound row return
            // without writing.
            ParameterSet.UpdateAll(m_Factory.DataConnection);
            base.Update();
        }

        /// <summary>
        /// Refreshes the data from cal file in object memory.
        /// </summary>
        public override void Refresh()
        {
            if (NoDirectAccess)
            {
                return;
            }

            // The base refresh runs first. Then every live set reloads its DAC range, frequencies
            // and attenuations from the database, and its four scalar values from the row object
            // it holds.
            base.Refresh();

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                ParameterSet.RefreshAll(m_Factory.DataConnection);
            }
        }

        protected override void Initialize()
        {
            if (!m_Initialized)
            {
                // Looks up the private AddNewIndexes, GetInternalTable, NotifyAll and Copy methods
                // by name and stores them in fields declared outside this class. Renaming one
                // makes GetMethod return null for it. The Copy lookup names its single
                // DbConnection parameter to select that signature.
                BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
                var type = typeof(LONullingParametersCalFile);
                m_AddNewIndexesGenericMethod = type.GetMethod("AddNewIndexes", flags);
                m_GetInternalTableGenericMethod = type.GetMethod("GetInternalTable", flags);
                m_NotifyAllGenericMethod = type.GetMethod("NotifyAll", flags);
                m_CopyGenericMethod = type.GetMethod("Copy", flags, null, new[] { typeof(DbConnection) }, null);

                m_Initialized = true;
            }
        }

        /// <summary>
        /// Both overloads filter the extended table on the IFPath column, and the enum overload
        /// casts to int first. The queries are deferred, and every caller enumerates them while
        /// holding the connection lock.
        /// </summary>
        private IQueryable<LONullingAlignmentExtendedParameter> QueryExtRow(IFPath path)
        {
            var data = m_Factory.DataConnection.GetTable<LONullingAlignmentExtendedParameter>();
            return data.Where(row => row.IFPath == (int)path);
        }

        private IQueryable<LONullingAlignmentExtendedParameter> QueryExtRow(int path)
        {
            var data = m_Factory.DataConnection.GetTable<LONullingAlignmentExtendedParameter>();
            return data.Where(row => row.IFPath == path);
        }

        /// <summary>
        /// Selects shared parameter rows by their Index key. Only LegacyQuery and LegacyUpdate use
        /// it.
        /// </summary>
        private IQueryable<LONullingAlignmentParameter> QueryLegacyRow(int index)
        {
            var data = m_Factory.DataConnection.GetTable<LONullingAlignmentParameter>();
            return data.Where(row => row.Index.Equals(index));
        }

        /// <summary>
        /// Gets a row from the caldata.
        /// </summary>
        /// <param name="index">Index of the row.</param>
        /// <returns>The row.</returns>
        public ParameterSet GetRow(int index)
        {
            if (NoDirectAccess)
            {
                return null;
            }

            Initialize();

            // The index is compared with the IFPath column, so it is an IF path value, not a
            // position. FirstOrDefault yields null when no row matches.
            return GetRow(() => QueryExtRow(index).FirstOrDefault());
        }

        /// <summary>
        /// Gets the row from the caldata.
        /// </summary>
        /// <param name="ifPath">The if path enumeration.</param>
        /// <returns>The row.</returns>
        public ParameterSet GetRow(IFPath ifPath)
        {
            if (NoDirectAccess)
            {
                return null;
            }

            Initialize();

            return GetRow(() => QueryExtRow(ifPath).FirstOrDefault());
        }

        /// <summary>
        /// Gets the row.
        /// </summary>
        /// <param name="getRow">The function to query against the connection.</param>
        /// <returns>The row retrieved.</returns>
        private ParameterSet GetRow(Func<LONullingAlignmentExtendedParameter> getRow)
        {
            // The query delegate runs while the lock is held. So does the ParameterSet
            // constructor, which reads the DAC, frequency and attenuation rows.
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var row = getRow();
                if (row == null)
                {
                    // A fresh Empty instance is returned on each miss. Its RowFound is false, and
                    // it is also added to the weak registry.
                    return ParameterSet.Empty;
                }

                return new ParameterSet(row, m_Factory.DataConnection);
            }
        }

        /// <summary>
        /// Sets a row to the cal data.
        /// </summary>
        /// <param name="index">The row index.</param>
        /// <param name="valueRow">The value row.</param>
        /// <param name="addRow">if set to <c>true</c> new rows will be added when an existing row is not found.</param>
        /// <returns>If the row was set or not.</returns>
        public bool SetRow(int index, ParameterSet valueRow, bool addRow)
        {
            if (NoDirectAccess)
            {
                return false;
            }

            Initialize();

            bool retVal = false;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var query = QueryExtRow(index);
                if (query.Any())
                {
                    // UpdateRow binds the passed set to the found row and writes its values.
                    // Afterwards valueRow belongs to this row, even if it was obtained for another
                    // path.
                    valueRow.UpdateRow(query.First(), m_Factory.DataConnection);

                    retVal = true;
                }
            }

            // Events are raised after the lock is released, so a slow handler does not hold the
            // connection lock.
            if (retVal)
            {
                SendItemChanged(index, valueRow);
                return true;
            }
            else if (m_PendingAdds.ContainsKey(index))
            {
                m_PendingAdds[index] = valueRow;
                SendItemChanged(index, valueRow);
                return true;
            }
            else if (addRow)
            {
                m_PendingAdds[index] = valueRow;
                SendItemChanged(index, valueRow);
                return true;
            }

            // Reached only when the index is neither in the database nor pending and addRow is
            // false.
            return false;
        }

        private void AddNewIndexes()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // Pending sets are inserted as new rows keyed by their index and bound to them.
                foreach (var pending in m_PendingAdds)
                {
                    // Each pending key becomes a new extended row whose scalar columns start at
                    // their defaults. UpdateRow then binds the set to that row, overwrites those
                    // columns with the set's values and inserts its frequency and attenuation
                    // rows.
                    var newRow = new LONullingAlignmentExtendedParameter { IFPath = pending.Key };
                    m_Factory.DataConnection.Insert(newRow);
                    pending.Value.UpdateRow(newRow, m_Factory.DataConnection);
                }

                // After the inserts, every live set is written. The pending entries are cleared
                // only once all of that completes. An exception leaves them pending, and rows
                // inserted before the failure are not removed here.
                ParameterSet.UpdateAll(m_Factory.DataConnection);
                m_PendingAdds.Clear();
            }
        }

        private void Copy(DbConnection fromDb)
        {
            if (NoDirectAccess)
            {
                return;
            }

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // Replaces the four LO nulling tables with the contents of fromDb. Each table is
                // dropped and recreated empty from its mapping class. Drop failures, such as a
                // missing table with throwExceptionIfNotExists true, are swallowed so the create
                // still runs.
                try
                {
                    m_Factory.DataConnection.DropTable<LONullingAlignmentExtendedParameter>(throwExceptionIfNotExists: true);
                }
                catch
                {
                }

                m_Factory.DataConnection.CreateTable<LONullingAlignmentExtendedParameter>();

                try
                {
                    m_Factory.DataConnection.DropTable<LONullingAlignmentEAtten>(throwExceptionIfNotExists: true);
                }
                catch
                {
                }

                m_Factory.DataConnection.CreateTable<LONullingAlignmentEAtten>();

                try
                {
                    m_Factory.DataConnection.DropTable<LONullingAlignmentFrequency>(throwExceptionIfNotExists: true);
                }
                catch
                {
                }

                m_Factory.DataConnection.CreateTable<LONullingAlignmentFrequency>();

                try
                {
                    m_Factory.DataConnection.DropTable<LONullingAlignmentParameter>(throwExceptionIfNotExists: true);
                }
                catch
                {
                }

                m_Factory.DataConnection.CreateTable<LONullingAlignmentParameter>();
                // The bulk copies start only after all four tables exist again.
                CopyTable(fromDb, "LoNullingAlignmentExtendedParameters");
                CopyTable(fromDb, "LoNullingAlignmentParameters");
                CopyTable(fromDb, "LONullingAlignmentFrequencies");
                CopyTable(fromDb, "LONullingAlignmentEAttens");
            }
        }

        /// <summary>
        /// Streams every row of the named table from fromDb into the same-named table at
        /// m_Factory.ConnectionString through BulkCopyHelper. The SELECT has a 240-second timeout.
        /// A bulk copy failure is rethrown with its message prefixed by "Error in Copy", keeping
        /// the original as InnerException, while a failure opening the reader propagates as is.
        /// </summary>
        private void CopyTable(DbConnection fromDb, string tableName)
        {
            var command = fromDb.CreateCommand();
            command.CommandText = "SELECT * FROM " + tableName;
            command.CommandTimeout = 240;
            using (var dataReader = command.ExecuteReader())
            {
                var bulkCopy = new BulkCopyHelper(m_Factory.ConnectionString);

                try
                {
                    bulkCopy.DestinationTableName = tableName;

                    bulkCopy.WriteToServer(dataReader);
                }
                catch (Exception exc)
                {
                    throw new System.Exception("Error in Copy" + Environment.NewLine + exc.Message, exc);
                }
            }
        }

        private void NotifyAll()
        {
            List<LONullingAlignmentExtendedParameter> data;

            // Rows are snapshotted under the lock and the events are raised after it is released.
            // Each database row produces a freshly loaded ParameterSet, and then each pending set
            // is raised as stored.
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                data = m_Factory.DataConnection
                    .GetTable<LONullingAlignmentExtendedParameter>()
                    .ToList();
            }

            foreach (var row in data)
            {
                ParameterSet set = new ParameterSet(row, m_Factory.DataConnection);
                SendItemChanged(row.IFPath, set);
            }

            foreach (var row in m_PendingAdds)
            {
                SendItemChanged(row.Key, row.Value);
            }
        }

        /// <summary>
        /// Gets the indices (guaranteed consistent at the moment of the call).
        /// </summary>
        /// <returns>The current collection of indices.</returns>
        public List<int> GetIndices()
        {
            Initialize();

            List<int> indices;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // Database IFPath values come first, followed by pending keys, in a new list the
                // caller may change freely. For example, rows for 1 and 2 plus a pending 4 give
                // those three values, with 4 last.
                indices = m_Factory.DataConnection
                    .GetTable<LONullingAlignmentExtendedParameter>()
                    .Select(row => row.IFPath)
                    .ToList();
            }

            indices.AddRange(m_PendingAdds.Keys);
            return indices;
        }

        private object GetInternalTable()
        {
            // Always returns null. Initialize finds this method by name.
            return null;
        }

        private void SendItemChanged(int index, ParameterSet value)
        {
            // Handlers get the set as ChangedRow. The null-conditional call makes raising the
            // event a no-op when nothing is subscribed.
            ItemChanged?.Invoke(this, new LONullingParametersCalFileChangedEventArgs { ChangedRow = value });
        }

        /// <summary>
        /// Reads a shared parameter by its Index key and returns 0 when no row exists, so a missing
        /// row and a stored 0 look the same to the caller.
        /// </summary>
        private double LegacyQuery(int index)
        {
            var row = QueryLegacyRow(index).FirstOrDefault();
            if (row != null)
            {
                return row.Value;
            }

            return 0;
        }

        private void LegacyUpdate(int index, double value)
        {
            // Changes Value on the fetched object when a row exists and does nothing otherwise.
            var row = QueryLegacyRow(index).FirstOrDefault();
            if (row != null)
            {
                row.Value = value;
            }
        }

        /// <summary>
        /// In-memory copy of one IF path's values, bound to its extended row through m_Row.
        /// Property changes stay in memory until UpdateRow writes them, and RefreshRow overwrites
        /// them.
        /// </summary>
        public class ParameterSet
        {
            /// <summary>
            /// Weak references to every ParameterSet constructed, shared by all cal file instances.
            /// UpdateAll and RefreshAll can reach live sets through it without keeping them alive.
            /// The set itself serves as its lock.
            /// </summary>
            private static HashSet<WeakReference> m_Registry;
            private LONullingAlignmentExtendedParameter m_Row;

            static ParameterSet()
            {
                m_Registry = new HashSet<WeakReference>();
            }

            public static ParameterSet Empty
            {
                // Each access builds a new unbound set whose RowFound is false and whose lists are
                // null.
                get { return new ParameterSet(); }
            }

            internal static void UpdateAll(DataConnection db)
            {
                DoToAll(target => target.UpdateRow(db));
            }

            internal static void RefreshAll(DataConnection db)
            {
                DoToAll(target => target.RefreshRow(db));
            }

            private static void DoToAll(Action<ParameterSet> action)
            {
                List<WeakReference> live;
                lock (m_Registry)
                {
                    // Dead references are pruned and a snapshot is taken under the registry lock.
                    // The action then runs outside that lock, so sets created during the run are
                    // not visited this round.
                    m_Registry.RemoveWhere(x => !x.IsAlive);
                    live = m_Registry.ToList();
                }

                foreach (var refVal in live)
                {
                    ParameterSet val;
                    try
                    {
                        // A weak reference can lose its target between the prune and this read, so
                        // the cast may yield null and that instance is then skipped.
                        val = (ParameterSet)refVal.Target;
                    }
                    catch (InvalidOperationException)
                    {
                        continue;
                    }

                    if (val == null)
                    {
                        continue;
                    }

                    action(val);
                }
            }

            /// <summary>
            /// Every construction path registers the instance, because the public constructor
            /// chains to this one.
            /// </summary>
            private ParameterSet()
            {
                lock (m_Registry)
                {
                    m_Registry.Add(new WeakReference(this));
                }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="ParameterSet"/> class.
            /// </summary>
            /// <param name="row">The row.</param>
            /// <param name="db">The database.</param>
            public ParameterSet(LONullingAlignmentExtendedParameter row, DataConnection db) : this()
            {
                // All properties load at construction, so a new set reflects the database at the
                // moment it is created.
                m_Row = row;

                RefreshRow(db);
            }

            /// <summary>
            /// False for unbound sets such as Empty. For those, UpdateRow and RefreshRow return
            /// without touching the database.
            /// </summary>
            [Browsable(false)]
            public bool RowFound
            {
                get { return m_Row != null; }
            }

            /// <summary>
            /// Reads the bound row, so on an unbound set such as Empty it throws
            /// NullReferenceException.
            /// </summary>
            public IFPath IFPath => (IFPath)m_Row.IFPath;

            /// <summary>
            /// DacRange holds the shared parameter at Index 2 as an int. The two lists hold this
            /// path's frequency and attenuation values.
            /// </summary>
            public int DacRange { get; set; }
            public int AlignIFBW { get; set; }
            public double AcquisitionTime { get; set; }
            public double IFAttenuation { get; set; }
            public double NullOffset { get; set; }
            public List<double> AlignFrequencies { get; set; }
            public List<int> AlignEAttens { get; set; }

            public void RefreshRow(DataConnection db)
            {
                if (!RowFound)
                {
                    return;
                }

                // The DAC range is the shared row with Index 2, cast toward zero (3.9 becomes 3).
                // It is 0 when that row is missing, and it is the same for every IF path.
                DacRange = db
                    .GetTable<LONullingAlignmentParameter>()
                    .Where(row => row.Index.Equals(2))
                    .Select(row => (int)row.Value)
                    .FirstOrDefault();

                // These four values come from the held row object, not from a new database read. A
                // change made in the database after that object was fetched is not picked up here.
                AlignIFBW = m_Row.IFBW;
                AcquisitionTime = m_Row.AcquisitionTime;
                IFAttenuation = m_Row.IFAttenuation;
                NullOffset = m_Row.NullOffset;

                // Both lists are re-queried into new List instances, discarding any unsaved edits
                // to the old ones.
                AlignFrequencies = db
                    .GetTable<LONullingAlignmentFrequency>()
                    .Where(f => f.IFPath == m_Row.IFPath)
                    .Select(f => f.Frequency)
                    .ToList();

                AlignEAttens = db
                    .GetTable<LONullingAlignmentEAtten>()
                    .Where(e => e.IFPath == m_Row.IFPath)
                    .Select(e => e.EAtten)
                    .ToList();
            }

            public void UpdateRow(LONullingAlignmentExtendedParameter row, DataConnection db)
            {
                // Rebinding before writing is how SetRow and AddNewIndexes attach a set to a
                // different or newly inserted row.
                m_Row = row;
                UpdateRow(db);
            }

            public void UpdateRow(DataConnection db)
            {
                if (!RowFound)
                {
                    return;
                }

                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Single requires exactly one shared row with Index 2 and throws
                    // InvalidOperationException otherwise. The comparison uses the truncated
                    // value, so a stored 3.5 against a DacRange of 3 is left alone. Every set
                    // writes to this row, so the last set written decides the shared value.
                    var dacRow = db
                        .GetTable<LONullingAlignmentParameter>()
                        .Single(row => row.Index.Equals(2));

                    if ((int)dacRow.Value != DacRange)
                    {
                        // The shared row is changed and written back to the database.
                        dacRow.Value = DacRange;
                        db.Update(dacRow);
                    }

                    // The four scalar columns are written in one update of the held row, matched
                    // by its IFPath key.
                    m_Row.IFBW = AlignIFBW;
                    m_Row.AcquisitionTime = AcquisitionTime;
                    m_Row.IFAttenuation = IFAttenuation;
                    m_Row.NullOffset = NullOffset;
                    db.Update(m_Row);

                    // The attenuation and frequency lists are synced as sets of values rather than
                    // by position, so reordering a list changes nothing in the database.
                    var oldAttens = db
                        .GetTable<LONullingAlignmentEAtten>()
                        .Where(r => r.IFPath == m_Row.IFPath)
                        .ToList();
                    UpdateCollection(
                        db,
                        oldAttens,
                        AlignEAttens,
                        (LONullingAlignmentEAtten x) => x.EAtten,
                        value => new LONullingAlignmentEAtten { EAtten = value, IFPath = m_Row.IFPath });

                    var rows = db
                        .GetTable<LONullingAlignmentFrequency>()
                        .Where(r => r.IFPath == m_Row.IFPath)
                        .ToList();
                    UpdateCollection(
                        db,
                        rows,
                        AlignFrequencies,
                        (LONullingAlignmentFrequency x) => x.Frequency, 
                        value => new LONullingAlignmentFrequency { Frequency = value, IFPath = m_Row.IFPath });
                }
            }

            /// <summary>
            /// Inserts a row for each value in update that no existing row holds, and deletes each
            /// existing row whose value update lacks. Rows whose value stays are untouched. For
            /// example, existing 10 and 20 with update [20, 30, 30] inserts one 30, because Except
            /// removes duplicates, and deletes the row for 10. update must not be null, since
            /// Except throws ArgumentNullException on a null source. Doubles are compared exactly.
            /// </summary>
            private static void UpdateCollection<TRow, TData>(DataConnection db, ICollection<TRow> collection, List<TData> update, Func<TRow, TData> get, Func<TData, TRow> constructor) where TRow : class
            {
                var newCollection = update;

                var added = newCollection
                    .Except(collection.Select(get)).Select(constructor)
                    .ToList();
                var removed = collection
                    .Where(x => !newCollection.Contains(get(x)))
                    .ToList();

                // Inserts run before deletes. This method uses no transaction, so a failure
                // partway leaves the earlier inserts or deletes in place.
                added.ForEach(r => db.Insert(r));
                removed.ForEach(r => db.Delete(r));
            }
        }

        /// <summary>
        /// Carries only the changed set, as ChangedRow.
        /// </summary>
        public class LONullingParametersCalFileChangedEventArgs
        {
            public ParameterSet ChangedRow { get; set; }
        }

        /// <summary>
        /// These mapping classes define the four tables Copy recreates. Attenuations and
        /// frequencies have identity keys and link to a path through IFPath. The extended table is
        /// keyed by IFPath. The shared parameter table is keyed by Index, where Index 2 holds the
        /// DAC range.
        /// </summary>
        [TableAttribute("lonullingalignmenteattens")]
        public class LONullingAlignmentEAtten
        {
            /// <summary>
            /// Gets or sets an auto-generated primary key.
            /// </summary>
            [PrimaryKeyAttribute]
            [IdentityAttribute]
            public int Index { get; set; }

            /// <summary>
            /// Gets or sets IFPath.
            /// </summary>
            [ColumnAttribute]
            [NotNullAttribute]
            public int IFPath { get; set; }

            /// <summary>
            /// Gets or sets EAtten.
            /// </summary>
            [ColumnAttribute]
            [NotNullAttribute]
            public int EAtten { get; set; }
        }

        /// <summary>
        /// Lo nulling alignment parameters for a single IF path.
        /// </summary>
        [TableAttribute("lonullingalignmentextendedparameters")]
        public class LONullingAlignmentExtendedParameter
        {
            /// <summary>
            /// Gets or sets IFPath, the primary key.
            /// </summary>
            [PrimaryKeyAttribute]
            [NotNullAttribute]
            public int IFPath { get; set; }

            /// <summary>
            /// Gets or sets AcquisitionTime.
            /// </summary>
            [ColumnAttribute]
            [NotNullAttribute]
            public double AcquisitionTime { get; set; }

            /// <summary>
            /// Gets or sets IFBW.
            /// </summary>
            [ColumnAttribute]
            [NotNullAttribute]
            public int IFBW { get; set; }

            /// <summary>
            /// Gets or sets IFAttenuation.
            /// </summary>
            [ColumnAttribute]
            [NotNullAttribute]
            public double IFAttenuation { get; set; }

            /// <summary>
            /// Gets or sets the nulling offset.
            /// </summary>
            [ColumnAttribute]
            [NotNullAttribute]
            public double NullOffset { get; set; }
        }

        /// <summary>
        /// Lo nulling alignment frequency.
        /// </summary>
        [TableAttribute("lonullingalignmentfrequencies")]
        public class LONullingAlignmentFrequency
        {
            /// <summary>
            /// Gets or sets an auto-generated primary key.
            /// </summary>
            [PrimaryKeyAttribute]
            [IdentityAttribute]
            public int Index { get; set; }

            /// <summary>
            /// Gets or sets IFPath.
            /// </summary>
            [ColumnAttribute]
            [NotNullAttribute]
            public int IFPath { get; set; }

            /// <summary>
            /// Gets or sets Frequency.
            /// </summary>
            [ColumnAttribute]
            [NotNullAttribute]
            public double Frequency { get; set; }
        }

        /// <summary>
        /// Lo nulling alignment parameters shared by all IF paths.
        /// </summary>
        [TableAttribute("lonullingalignmentparameters")]
        public class LONullingAlignmentParameter
        {
            /// <summary>
            /// Gets or sets Value.
            /// </summary>
            [ColumnAttribute]
            [NotNullAttribute]
            public double Value { get; set; }

            /// <summary>
            /// Gets or sets Index.
            /// </summary>
            [ColumnAttribute]
            [PrimaryKeyAttribute]
            [NotNullAttribute]
            public int Index { get; set; }
        }
    }
}
