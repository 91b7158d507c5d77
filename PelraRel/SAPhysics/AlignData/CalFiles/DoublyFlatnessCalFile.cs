/*
 * Keeps a calibration table of flatness measurements keyed by an integer index, stored in a
 * LinqToDB table, and holds edits in two pending dictionaries before they reach the database. Each
 * public accessor takes the shared main data connection lock, runs Initialize once, and then calls
 * a private helper that merges database rows with pending updates and pending adds. SetRow sends a
 * change for an existing database row to pending updates, or records a new index in pending adds
 * when addRow is set, and raises ItemChanged each time. AddNewIndexes, Copy, NotifyAll and
 * GetInternalTable are looked up by name through reflection in Initialize and stored in inherited
 * fields. AddNewIndexes moves the pending entries into the inherited insert and update lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Serialization;
using LinqToDB;
using LinqToDB.Data;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class DoublyFlatnessCalFile : BaseCalFile
    {
        /// <summary>
        /// Handlers receive the affected index and its new row inside the event args.
        /// </summary>
        public delegate void ItemChangedEventHandler(object sender, DoublyFlatnessCalFileChangedEventArgs e);

        /// <summary>
        /// Raised once per row by SendItemChanged, both on each successful SetRow and for every row
        /// during NotifyAll; ValidItemChangedHandler reports whether it has any subscribers.
        /// </summary>
        public event ItemChangedEventHandler ItemChanged;

        /// <summary>
        /// Copied from m_FileName during Initialize and concatenated into the raw SQL of both Copy
        /// overloads.
        /// </summary>
        private string m_InternalTableName;

        /// <summary>
        /// Rows given to SetRow for indices that have no database record, keyed by index, until
        /// AddNewIndexes turns them into inserts.
        /// </summary>
        private Dictionary<int, DoublyFlatnessCalRow> m_PendingAdds;
        /// <summary>
        /// Replacement values for indices that already exist in the database; GetFileRow and
        /// NotifyAll prefer these over the stored values.
        /// </summary>
        private Dictionary<int, DoublyFlatnessCalRow> m_PendingUpdates;

        public DoublyFlatnessCalFile() : base()
        {
            m_PendingAdds = new Dictionary<int, DoublyFlatnessCalRow>();
            m_PendingUpdates = new Dictionary<int, DoublyFlatnessCalRow>();
            // Becomes m_InternalTableName in Initialize, so this is the table name used by the raw
            // SELECT and DELETE commands.
            m_FileName = "YtfDoublyFlatnessValues";
        }

        /// <summary>
        /// The getter throws when the index is in neither the database nor either pending
        /// dictionary. The setter calls SetRow with addRow false, so it only replaces existing or
        /// pending rows and throws for a new index.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public DoublyFlatnessCalRow this[int index]
        {
            get
            {
                var selectedItem = GetRow(index);

                if (selectedItem == null)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }

                return selectedItem;
            }

            set
            {
                var retVal = SetRow(index, value);

                if (!retVal)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
            }
        }

        /// <summary>
        /// Lists the database Index values followed by the keys of pending adds; pending updates
        /// add nothing because their indices already come from the database.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [XmlIgnore]
        public List<int> Indices
        {
            get
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    return GetIndices();
                }
            }
        }

        /// <summary>
        /// Unlike the indexer, returns null instead of throwing when the index is not found.
        /// </summary>
        public DoublyFlatnessCalRow GetRow(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return GetFileRow(index);
            }
        }

        /// <summary>
        /// Keyed by (CenterFreq, Band) and built from database rows only, so pending adds and
        /// pending updates are not reflected; ToDictionary throws if two stored rows share the same
        /// frequency and band.
        /// </summary>
        public Dictionary<Tuple<double,int>, DoublyFlatnessCalRow> GetFreqIndexTable()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return GetEntireTableByFreq();
            }
        }

        /// <summary>
        /// With addRow false, only an index already in the database or in pending adds is accepted;
        /// any other index returns false and raises no event.
        /// </summary>
        public bool SetRow(int index, DoublyFlatnessCalRow value, bool addRow = false)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return SetFileRow(index, value, addRow);
            }
        }

        /// <summary>
        /// An empty dictionary makes Copy delete every stored row and insert nothing. DoNotify runs
        /// after the lock is released.
        /// </summary>
        public void ClearAndUpdateTable()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                Copy(new Dictionary<int, DoublyFlatnessCalRow>());
            }

            DoNotify();
        }

        /// <summary>
        /// Matches CenterFreq by exact double equality, so a frequency that differs only by
        /// rounding finds no rows.
        /// </summary>
        public int[] GetIndicesForFreq(double centerFreq)
        {
            lock(AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                var freqDictFromDb = GetFileRows(centerFreq);
                return freqDictFromDb.Keys.ToArray();
            }
        }

        /// <summary>
        /// First throws InvalidOperationException when no row at that frequency has the band; if
        /// several match, the one returned follows dictionary enumeration order.
        /// </summary>
        public int GetIndexForFreqBand(double centerFreq, int band)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                var freqDictFromDb = GetFileRows(centerFreq);
                var selectedIndex = freqDictFromDb.Where(freqRows => freqRows.Value.Band == band)
                        .Select(freqRows => freqRows.Key);

                return selectedIndex.First();
            }
        }

        #region Private Methods

        /// <summary>
        /// Runs only once per instance, guarded by m_Initialized. The lookups find the methods by
        /// their names, so renaming any of them makes GetMethod return null. Copy has two
        /// overloads, and the parameter-type array selects the DbConnection one, because a lookup
        /// by name alone would throw AmbiguousMatchException.
        /// </summary>
        protected override void Initialize()
        {
            if (!m_Initialized)
            {
                m_InternalTableName = m_FileName;

                // Keeps any column name that was set before the first call and defaults to "Value"
                // only when none was set.
                if (CurrentValueColumn == null)
                    CurrentValueColumn = "Value";

                m_GenCalTableType = typeof(DoublyFlatnessCalTable);
                m_AddNewIndexesGenericMethod = typeof(DoublyFlatnessCalFile).GetMethod("AddNewIndexes", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                m_CopyGenericMethod = typeof(DoublyFlatnessCalFile).GetMethod("Copy", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(DbConnection) }, null);
                m_NotifyAllGenericMethod = typeof(DoublyFlatnessCalFile).GetMethod("NotifyAll", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                m_GetInternalTableGenericMethod = typeof(DoublyFlatnessCalFile).GetMethod("GetInternalTable", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);


                m_Initialized = true;
            }
        }

        /// <summary>
        /// Discards both buffers without writing anything to the database.
        /// </summary>
        protected override void ClearPendingAdds()
        {
            m_PendingAdds.Clear();
            m_PendingUpdates.Clear();
        }

        protected override bool ValidItemChangedHandler()
        {
            return ItemChanged != null;
        }

        /// <summary>
        /// Returns a deferred query; it runs when the caller enumerates it, which each caller does
        /// while still holding the lock.
        /// </summary>
        private IQueryable<DoublyFlatnessCalTable> QueryRow(int selectIndex, LinqToDB.Data.DataConnection conn)
        {
            return conn.GetTable<DoublyFlatnessCalTable>()
                .Where(calFile => calFile.Index.Equals(selectIndex));
        }

        private IQueryable<DoublyFlatnessCalTable> QueryRowByFrequency(double selectFreq, LinqToDB.Data.DataConnection conn)
        {
            return conn.GetTable<DoublyFlatnessCalTable>()
                .Where(calFile => calFile.CenterFreq.Equals(selectFreq));
        }

        /// <summary>
        /// Lookup order is pending updates, then the database, then pending adds. For example,
        /// after SetRow(5, r) on a stored index 5, GetFileRow(5) returns r from m_PendingUpdates
        /// without querying.
        /// </summary>
        private DoublyFlatnessCalRow GetFileRow(int index)
        {
            DoublyFlatnessCalRow retVal = null;

            // Check for pending updates first
            if (m_PendingUpdates.ContainsKey(index))
            {
                retVal = m_PendingUpdates[index];
                return retVal;
            }
            else
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    var selectedItem = QueryRow(index, m_Factory.DataConnection);

                    foreach (var item in selectedItem)
                    {
                       // Copies the record's fields into a new row object rather than returning
                       // the LinqToDB entity.
                       retVal = new DoublyFlatnessCalRow(
                       item.AlignmentTime,
                       item.CenterFreq,
                       item.DeltaCenter,
                       item.CenterGain,
                       item.DeltaPeak,
                       item.PeakGain,
                       item.Ripple,
                       item.Band);
                		break; // only one item
                    }
                }

                // Pending adds are consulted only when the database has no record for the index.
                if (retVal == null)
                {
                    // Check for pending adds
                    if (m_PendingAdds.ContainsKey(index))
                    {
                        retVal = m_PendingAdds[index];
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Returns the database rows at the frequency plus matching pending adds; pending updates
        /// are not applied, so a changed row that has not been submitted still shows its stored
        /// values here.
        /// </summary>
        private Dictionary<int, DoublyFlatnessCalRow> GetFileRows(double centerFreq)
        {
            Dictionary<int, DoublyFlatnessCalRow> retVal = null;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var freqRowsFromDb = QueryRowByFrequency(centerFreq, m_Factory.DataConnection);

                // Initialize the returns with information from db
                retVal = freqRowsFromDb.ToDictionary(k => k.Index, v => (DoublyFlatnessCalRow)v);
            }

            // Check for pending adds
            var pendingFreqRows = m_PendingAdds.Where(row => row.Value.CenterFreq == centerFreq);
            foreach(var item in pendingFreqRows)
            {
                // Dictionary.Add throws ArgumentException if an index from pending adds is already
                // among the database keys.
                retVal.Add(item.Key, item.Value);
            }

            return retVal;
        }

        /// <summary>
        /// The fields written to the queried entity are not saved here; the change is kept in
        /// m_PendingUpdates and reaches the database only through AddNewIndexes.
        /// </summary>
        private bool SetFileRow(int index, DoublyFlatnessCalRow valueRow, bool addRow = false)
        {
            bool selected = false;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var selectedItem = QueryRow(index, m_Factory.DataConnection);

                foreach(var item in selectedItem)
                {
                    item.AlignmentTime = valueRow.AlignmentTime;
                    item.CenterFreq = valueRow.CenterFreq;
                    item.DeltaCenter = valueRow.DeltaCenter;
                    item.CenterGain = valueRow.CenterGain;
                    item.DeltaPeak = valueRow.DeltaPeak;
                    item.PeakGain = valueRow.PeakGain;
                    item.Ripple = valueRow.Ripple;
                    item.Band = valueRow.Band;
                    selected = true;
                    break; // only one needed
                }
            }

            // A database row becomes a pending update, an index already in pending adds is
            // replaced, and a new index is added only when addRow is true; everything else returns
            // false.
            if (selected)
            {
                // Update
                m_PendingUpdates[index] = valueRow;
                SendItemChanged(index, valueRow);

                return true;
            }
            else
            {
                // Possibly already pending
                if (m_PendingAdds.ContainsKey(index))
                {
                    m_PendingAdds[index] = valueRow;
                    SendItemChanged(index, valueRow);

                    return true;
                }
                //add new
                else if (addRow)
                {
                    m_PendingAdds[index] = valueRow;
                    SendItemChanged(index, valueRow);

                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Turns both buffers into table entities in the inherited m_NeededInserts and
        /// m_NeededUpdates lists and then clears them, so a second call queues nothing.
        /// </summary>
        private void AddNewIndexes()
        {
            // Handle pending adds
            foreach (var item in m_PendingAdds)
            {
                var newItem = new DoublyFlatnessCalTable
                {
                    Index = item.Key,
                    AlignmentTime = item.Value.AlignmentTime,
                    CenterFreq = item.Value.CenterFreq,
                    DeltaCenter = item.Value.DeltaCenter,
                    CenterGain = item.Value.CenterGain,
                    DeltaPeak = item.Value.DeltaPeak,
                    PeakGain = item.Value.PeakGain,
                    Ripple = item.Value.Ripple,
                    Band = item.Value.Band
                };

                m_NeededInserts.Add(newItem);
            }

            m_PendingAdds.Clear();

            // Handle pending updates
            foreach(var item in m_PendingUpdates)
            {
                var newItem = new DoublyFlatnessCalTable
                {
                    Index = item.Key,
                    AlignmentTime = item.Value.AlignmentTime,
                    CenterFreq = item.Value.CenterFreq,
                    DeltaCenter = item.Value.DeltaCenter,
                    CenterGain = item.Value.CenterGain,
                    DeltaPeak = item.Value.DeltaPeak,
                    PeakGain = item.Value.PeakGain,
                    Ripple = item.Value.Ripple,
                    Band = item.Value.Band
                };

                m_NeededUpdates.Add(newItem);
            }

            m_PendingUpdates.Clear();
        }

        /// <summary>
        /// Queues every current row for deletion and submits it, then reads all rows of the table
        /// with the same name from fromDb and bulk-writes them into this table.
        /// </summary>
        private void Copy(DbConnection fromDb)
        {
            DbCommand cmd;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                m_NeededDeletes.AddRange(m_Factory.DataConnection.GetTable<DoublyFlatnessCalTable>()
                .Select(calFile => calFile).AsEnumerable());
            }

            SafeSubmit();
            cmd = fromDb.CreateCommand();
            cmd.CommandText = "SELECT * FROM " + m_InternalTableName;
            // Allows 240 seconds for the SELECT on the source connection.
            cmd.CommandTimeout = 240;

            using (DbDataReader reader = cmd.ExecuteReader())
            {
                BulkCopyHelper bulk = new BulkCopyHelper(m_Factory.ConnectionString);
                try
                {
                    bulk.DestinationTableName = m_InternalTableName;
                    bulk.WriteToServer(reader);
                }
                catch (Exception ex)
                {
                    // Wraps the failure in an Exception whose message starts with "Error in Copy"
                    // followed by the original message.
                    throw new Exception("Error in Copy" + Environment.NewLine + ex.Message);
                }
            }
        }

        /// <summary>
        /// Empties the table with a raw DELETE on the main data connection, then queues one insert
        /// per dictionary entry and submits them. If the DELETE fails, the error is logged as
        /// critical and the method returns without inserting.
        /// </summary>
        private void Copy(Dictionary<int, DoublyFlatnessCalRow> values)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var cmd = m_Factory.MainDataConnection.CreateCommand();
                cmd.CommandText = "DELETE FROM " + m_InternalTableName;
                // The timeout is in seconds, so the DELETE may run for 5000 seconds.
                cmd.CommandTimeout = 5000;

                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch(Exception ex)
                {
                    PelraRel.Physics.Logging.PhysicsTrace.Trace(TraceEventType.Critical, "Error deleting table entries: {0}", ex.Message);
                    return;
                }
            }

            foreach (var item in values)
            {
                DoublyFlatnessCalTable newItem = new DoublyFlatnessCalTable();
                newItem.Index = item.Key;
                newItem.AlignmentTime = item.Value.AlignmentTime;
                newItem.CenterFreq = item.Value.CenterFreq;
                newItem.DeltaCenter = item.Value.DeltaCenter;
                newItem.CenterGain = item.Value.CenterGain;
                newItem.DeltaPeak = item.Value.DeltaPeak;
                newItem.PeakGain = item.Value.PeakGain;
                newItem.Ripple = item.Value.Ripple;
                newItem.Band = item.Value.Band;

                m_NeededInserts.Add(newItem);
            }

            SafeSubmit();
        }

        /// <summary>
        /// Raises one ItemChanged for each stored row, using the pending update in place of the
        /// stored value where one exists, then one for each pending add. The rows are read while
        /// the lock is held, but the events are raised after it is released.
        /// </summary>
        private void NotifyAll()
        {
            List<DoublyFlatnessCalTable> rows = null;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var fileRows = m_Factory.DataConnection.GetTable<DoublyFlatnessCalTable>()
                .Select(calfile => calfile);

                rows = fileRows.ToList<DoublyFlatnessCalTable>();
            }

            foreach (var item in rows)
            {
                // Converts the table entity to a row through the cast defined between the two
                // types.
                DoublyFlatnessCalRow itemRow = item;

                // changed, use from pending updates
                if (m_PendingUpdates.ContainsKey(item.Index))
                {
                    itemRow = m_PendingUpdates[item.Index];
                }

                SendItemChanged(item.Index, itemRow);
            }

            // Add pending adds
            foreach (var item in m_PendingAdds)
            {
                SendItemChanged(item.Key, item.Value);
            }
        }

        /// <summary>
        /// No order is imposed on the list; database indices come first and pending add keys are
        /// appended after them.
        /// </summary>
        private List<int> GetIndices()
        {
            List<int> retVal = null;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                retVal = m_Factory.DataConnection.GetTable<DoublyFlatnessCalTable>()
                .Select(calFile => calFile.Index).ToList();
            }

            m_PendingAdds.ToList().ForEach(row => retVal.Add(row.Key));

            return retVal;
        }

        private Dictionary<Tuple<double, int>, DoublyFlatnessCalRow> GetEntireTableByFreq()
        {
            Dictionary<Tuple<double, int>, DoublyFlatnessCalRow> retVal = null;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                retVal = m_Factory.DataConnection.GetTable<DoublyFlatnessCalTable>()
                .Select(calFile => calFile).ToDictionary(k => new Tuple<double, int>(k.CenterFreq, k.Band),
                    e => (DoublyFlatnessCalRow)e
                    );
            }
            return retVal;
        }
        
        /// <summary>
        /// Returns the table as object; Initialize stores this method in
        /// m_GetInternalTableGenericMethod.
        /// </summary>
        private object GetInternalTable()
        {
            ITable<DoublyFlatnessCalTable> table;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                table = m_Factory.DataConnection.GetTable<DoublyFlatnessCalTable>();
            }

            return table;
        }
        #region Event Methods

        /// <summary>
        /// The null-conditional invoke means nothing is raised when there are no subscribers.
        /// </summary>
        private void SendItemChanged(int index, DoublyFlatnessCalRow value)
        {
            ItemChanged?.Invoke(this, new DoublyFlatnessCalFileChangedEventArgs(index, value));
        }

        #endregion

        #endregion
    }
}
