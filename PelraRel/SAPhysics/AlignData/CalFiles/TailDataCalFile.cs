

/*
 * Keeps calibration tail data in two tables: master rows keyed by six attenuator and preamp
 * settings, and value rows keyed by parent ID and index. Writes first go to an in-memory map of
 * change trackers keyed by TailDataParameters. SetTailDataValue records added or changed value
 * rows there, and GetValue and GetValues read pending values before the database. Update then
 * writes master rows before their value rows, flushes the tables it touched and clears the map.
 * Refresh, Update, the value accessors and DefaultFile each take
 * AlignDataFactory.MainDataConnectionLock and do nothing when m_NoDirectAccess is set.
 */
using LinqToDB;

using LinqToDB.Data;
using LinqToDB.Mapping;

using MySql.Data.MySqlClient;

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class TailDataCalFile : BaseEfCalFile
    {
        /// <summary>
        /// One master row per settings combination as found by GetData, which must match all six
        /// columns.
        /// </summary>
        [Table("taildata")]
        public class TailData
        {
            /// <summary>
            /// ID stays -1 for a master that exists only as a pending Added tracker, until Update
            /// inserts it and stores the generated identity.
            /// </summary>
            [PrimaryKey, Identity]
            public int ID { get; set; } = -1;

            [Column, NotNull]
            public bool EAttenBypass1 { get; set; }
            [Column, NotNull]
            public int EAtten1 { get; set; }
            [Column, NotNull]
            public bool PreampLow1 { get; set; }

            [Column, NotNull]
            public bool EAttenBypass2 { get; set; }
            [Column, NotNull]
            public int EAtten2 { get; set; }
            [Column, NotNull]
            public bool PreampLow2 { get; set; }
        }

        /// <summary>
        /// A single calibration value; the composite key orders ParentID first and Index second, so
        /// a master row holds at most one stored value per Index.
        /// </summary>
        [Table("taildatavalues")]
        public class TailDataValue
        {
            [PrimaryKey(2), NotNull]
            public int Index { get; set; }

            [Column, NotNull]
            public double Value { get; set; }

            /// <summary>
            /// Value rows made for a master that is not yet inserted take its -1 ID here; Update
            /// rewrites them to the real ID before inserting them.
            /// </summary>
            [PrimaryKey(1), NotNull]
            public int ParentID { get; set; } = -1;
        }

        /// <summary>
        /// Raised with both rows null after Refresh and from NotifyListeners, and with the touched
        /// rows after each SetTailDataValue.
        /// </summary>
        public event ItemChangedEventHandler ItemChanged;
        public delegate void ItemChangedEventHandler(object sender, TailDataCalFileChangedEventArgs e);

        /// <summary>
        /// Holds one master-level tracker per parameter set, and its DataRows list holds one child
        /// tracker per Index set through SetTailDataValue; Update, DefaultFile, Refresh and
        /// CopyFromDb empty it.
        /// </summary>
        Dictionary<TailDataParameters, ChangeTracker> m_PendingChanges = new Dictionary<TailDataParameters, ChangeTracker>();


        public TailDataCalFile() : base() // standard table
        {
        }

        public override void Refresh()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                if (m_NoDirectAccess)
                {
                    return;
                }

                // Discards every pending change, then notifies listeners with null rows so they
                // reload from the tables.
                Initialize();
                RefreshContext();
                SendItemChanged(null, null);
            }
        }

        public override void Update()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                if (m_NoDirectAccess)
                {
                    return;
                }

                // Trackers are written in dictionary order; within each, the master is written
                // before its children so inserted children get the new parent ID.
                Initialize();
                bool dirtyMasterTable = false;
                bool dirtyDataTable = false;

                foreach (var masterChange in m_PendingChanges.Values)
                {
                    bool doBreak = false;
                    switch (masterChange.ActionType)
                    {
                        case ChangeTracker.ChangeType.Added:
                            {
                                // Inserting returns the generated identity, for example 17; the
                                // master and every child tracker are given 17 before the children
                                // are inserted below.
                                var id = m_Factory.DataConnection.InsertWithInt32Identity(masterChange.MasterRow);
                                masterChange.MasterRow.ID = id;
                                masterChange.DataRows.ForEach(ct => ct.Row.ParentID = id); // update the table for all the data
                                dirtyMasterTable = true;
                            }
                            break;
                        // An Unchanged master, as set up by SetTailDataValue for an existing row,
                        // matches no case here, so only its children are written.
                        case ChangeTracker.ChangeType.Changed:
                            {
                                m_Factory.DataConnection.Update(masterChange.MasterRow);
                                dirtyMasterTable = true;
                            }
                            break;
                        case ChangeTracker.ChangeType.Deleted:
                            {
                                m_Factory.DataConnection.Delete(masterChange.MasterRow);
                                // The master's values are removed by ParentID in a single
                                // statement, whether or not they have child trackers.
                                m_Factory.DataConnection.GetTable<TailDataValue>().Delete(t => t.ParentID == masterChange.MasterRow.ID);
                                doBreak = true;
                                dirtyMasterTable = true;
                                dirtyDataTable = true;
                            }
                            break;
                    }

                    if (doBreak)
                    {
                        // The master's rows are all removed, so they need no update; the
                        // trackers after it are still written.
                        continue;
                    }

                    foreach (var child in masterChange.DataRows)
                    {
                        // Unchanged child trackers match no case and are skipped.
                        switch (child.ActionType)
                        {
                            case ChangeTracker.ChangeType.Added:
                                {
                                    m_Factory.DataConnection.Insert(child.Row);
                                    dirtyDataTable = true;
                                }
                                break;
                            case ChangeTracker.ChangeType.Changed:
                                {
                                    m_Factory.DataConnection.Update(child.Row);
                                    dirtyDataTable = true;
                                }
                                break;
                            case ChangeTracker.ChangeType.Deleted:
                                {
                                    m_Factory.DataConnection.Delete(child.Row);
                                    dirtyDataTable = true;
                                }
                                break;
                        }
                    }
                }

                // Only tables that received a write are flushed.
                if (dirtyMasterTable)
                {
                    FlushByTableName("taildata");
                }

                if (dirtyDataTable)
                {
                    FlushByTableName("taildatavalues");
                }

                // The map is cleared only after every write succeeds; if a write throws, the
                // pending changes stay in place and the lock is released on the way out.
                ClearPendingAdds();
            }
        }

        /// <summary>
        /// Nothing reaches the database here; the value is put on a tracked row object that a later
        /// Update writes. The row comes from an existing tracker for the index, else from the table
        /// (tracked as Changed), else it is new (tracked as Added).
        /// </summary>
        public void SetTailDataValue(TailDataParameters parameters, int index, double value)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                if (m_NoDirectAccess)
                {
                    return;
                }

                Initialize();
                TailDataValue newRow = null;

                // check to see if we already have changes
                if (m_PendingChanges.ContainsKey(parameters))
                {
                    // Reusing a matching tracker keeps at most one tracker per Index, so repeated
                    // sets on one index only overwrite Value.
                    var q = m_PendingChanges[parameters].DataRows.Where(r => r.Row.Index == index);
                    var match = q.FirstOrDefault();

                    if (match != null)
                    {   // reuse the pending entry
                        // An Added entry stays Added, so the row not yet in the table is still
                        // inserted; only a stored one becomes Changed.
                        if (match.ActionType != ChangeTracker.ChangeType.Added)
                            match.ActionType = ChangeTracker.ChangeType.Changed;
                        newRow = match.Row;
                    }
                }

                TailData currentRow = null;
                if (newRow == null)
                {   // we didn't get a change, see if we already have a row
                    // Without returnNullIfNotFound a missing master is created as a pending Added
                    // row with ID -1, so the query below then looks for ParentID -1.
                    currentRow = GetMasterRow(parameters);
                    var q = m_Factory.DataConnection.GetTable<TailDataValue>().Where(r => r.ParentID == currentRow.ID).Where(r => r.Index == index);

                    var count = q.Count();

                    // No stored row means a new Added row; otherwise the first stored match is
                    // tracked as Changed.
                    if (count == 0)
                    {   // entry doesn't exist, add it
                        newRow = new TailDataValue()
                        {
                            Index = index
                        };

                        newRow.ParentID = currentRow.ID;

                        // A tracker already exists when GetMasterRow has just added the master,
                        // and it keeps its Added state; otherwise the master is tracked as
                        // Unchanged so Update writes only the child.
                        if (!m_PendingChanges.ContainsKey(parameters))
                        {
                            m_PendingChanges[parameters] = new ChangeTracker
                            {
                                ActionType = ChangeTracker.ChangeType.Unchanged,
                                MasterRow = currentRow,
                                DataRows = new List<ChangeTracker>()
                            };
                        }
                        m_PendingChanges[parameters].DataRows.Add(new ChangeTracker { Row = newRow, ActionType = ChangeTracker.ChangeType.Added });
                    }
                    else
                    {   // already exists, make a change
                        // The queried row object itself is tracked, so setting its Value below is
                        // what Update later writes.
                        newRow = q.First();
                        if (!m_PendingChanges.ContainsKey(parameters))
                        {
                            m_PendingChanges[parameters] = new ChangeTracker
                            {
                                ActionType = ChangeTracker.ChangeType.Unchanged,
                                MasterRow = currentRow,
                                DataRows = new List<ChangeTracker>()
                            };
                        }
                        m_PendingChanges[parameters].DataRows.Add(new ChangeTracker
                        {
                            ActionType = ChangeTracker.ChangeType.Changed,
                            Row = newRow
                        });
                    }
                }

                // All three paths share this object, so GetValue returns the new value before
                // Update runs.
                newRow.Value = value;

                // currentRow is still null when a pending tracker was reused, so listeners then
                // receive only the value row.
                SendItemChanged(currentRow, newRow);  //calls ItemChanged event
            }
        }

        /// <summary>
        /// Returns NaN when there is no direct access, when no master row exists, or when the table
        /// holds zero or several rows for the index.
        /// </summary>
        public double GetValue(TailDataParameters parameters, int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                if (m_NoDirectAccess)
                {
                    {
                        return double.NaN;
                    }
                }

                Initialize();
                IQueryable<double> result = null;

                // Check the pending changes first
                if (m_PendingChanges.ContainsKey(parameters))
                {
                    var match = m_PendingChanges[parameters].DataRows.Where(r => r.Row.Index == index).Select(r => r.Row);

                    // A pending value wins without any query: if index 5 was set to 2.5, 2.5 is
                    // returned even if the table holds another value.
                    if (match.Count() > 0)   //pending values overwrite values stored in table 
                    {
                        return match.First().Value;
                    }
                }

                // Passing true keeps a lookup from creating a master row; a null result leaves
                // result null and leads to NaN.
                var masterRow = GetMasterRow(parameters, true);

                result = null;

                if (masterRow != null)
                {
                    result = m_Factory.DataConnection.GetTable<TailDataValue>().Where(r => r.ParentID == masterRow.ID).Where(x => x.Index == index).Select(x => x.Value);
                }

                // Count and First each run the query; exactly one match is required.
                if (result != null && result.Count() == 1)
                {
                    return result.First();
                }

                return double.NaN;
            }
        }

        /// <summary>
        /// Return all TailDataValue rows for a set of parameters. Takes pending changes into account.
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public TailDataValue[] GetValues(TailDataParameters param)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                if (m_NoDirectAccess)
                {
                    {
                        return null;
                    }
                }

                Initialize();
                var retVal = new List<TailDataValue>();

                // Pending rows are added first and take precedence over stored rows with the same
                // Index.
                if (m_PendingChanges.ContainsKey(param))
                {
                    retVal.AddRange(m_PendingChanges[param].DataRows.Select(t => t.Row));
                }

                var masterRow = GetMasterRow(param, true);

                if (masterRow != null)
                {
                    // Stored rows whose Index already appears among the pending rows are left out:
                    // with pending indices 2 and 3 and stored 1, 2 and 3, the result is pending 2
                    // and 3, then stored 1.
                    var rows = m_Factory.DataConnection.GetTable<TailDataValue>().Where(v => v.ParentID == masterRow.ID && !retVal.Select(e => e.Index).Contains(v.Index));
                    retVal.AddRange(rows);

                    return retVal.ToArray();
                }

                // Null here means neither the pending map nor the table has a master row for these
                // settings.
                return null;
            }
        }

        /// <summary>
        /// Deletes every row of both tables and drops the pending changes without raising
        /// ItemChanged; unlike the other methods, Initialize runs before the m_NoDirectAccess
        /// check.
        /// </summary>
        public void DefaultFile()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                if (m_NoDirectAccess)
                {
                    return;
                }

                m_Factory.DataConnection.GetTable<TailData>().Delete();
                m_Factory.DataConnection.GetTable<TailDataValue>().Delete();

                // clear the pending changes
                ClearPendingAdds();
            }
        }

        protected override void Initialize()
        {
            // Runs once per instance; GetMethod returns null for any of the four names that no
            // longer matches a method of this class.
            if (!m_Initialized)
            {
                m_GetInternalTableGenericMethod = typeof(TailDataCalFile).GetMethod("GetEntireTable", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                m_NotifyAllGenericMethod = typeof(TailDataCalFile).GetMethod("NotifyListeners", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                m_AddNewIndexesGenericMethod = typeof(TailDataCalFile).GetMethod("AddIndices", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                m_CopyGenericMethod = typeof(TailDataCalFile).GetMethod("CopyFromDb", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                m_Initialized = true;
            }
        }

        /// <summary>
        /// Reports whether anyone has subscribed to ItemChanged.
        /// </summary>
        protected override bool ValidItemChangedHandler() => ItemChanged != null;

        /// <summary>
        /// Drops every tracker, not only the added ones.
        /// </summary>
        protected override void ClearPendingAdds()
        {
            m_PendingChanges.Clear();
        }

        private void NotifyListeners()
        {
            SendItemChanged(null, null);
        }

        //Used to implement/call m_GetInternalTableGenericMethod (via reflection in BaseEfCalFile)
        // Return a generic list of type equal to the file being accessed ("taildata" or "taildatavalues")
        private object GetEntireTable()
        {
            object retVal = null;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // FileName is compared case-sensitively; any name other than these two returns
                // null.
                if (FileName == "TailData")
                {
                    retVal = m_Factory.DataConnection.GetTable<TailData>().ToList();
                }
                else if (FileName == "TailDataValues")
                {
                    retVal = m_Factory.DataConnection.GetTable<TailDataValue>().ToList();
                }
            }

            return retVal;
        }

        //Used to implement/call m_AddNewIndexesGenericMethod (via reflection in BaseEfCalFile)
        private void AddIndices()
        {   // As written, this method does nothing, this is purely to get around the lack of interfaces for
            // generics right now.
        }

        /// <summary>
        /// Looks up the master first in the pending trackers, then in the table, and unless
        /// returnNullIfNotFound is set, creates a new pending Added master.
        /// </summary>
        private TailData GetMasterRow(TailDataParameters parameters, bool returnNullIfNotFound = false)
        {
            TailData masterRow = null;
            // Check the changes first
            if (m_PendingChanges.ContainsKey(parameters))
            {
                if (m_PendingChanges[parameters].MasterRow != null)
                {
                    masterRow = m_PendingChanges[parameters].MasterRow;
                }
            }

            if (masterRow == null)
            {
                masterRow = GetData(parameters);
            }

            if (masterRow == null)
            {
                if (!returnNullIfNotFound)
                {
                    masterRow = AddMasterRow(parameters);
                }
            }

            return masterRow;
        }

        // Replaces the contents of our tables with the rows of the same table in the database
        //  given by param fromDb. This takes place when a new calibration is initiated, and we want
        //  to use the *old* calibration values as a starting point for the new calibration.
        private void CopyFromDb(MySqlConnection fromDb)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // The local table named by FileName is emptied before copying, so rows not in the
                // source are lost. Only that table is then copied.
                if (FileName == "TailData")
                {
                    m_Factory.DataConnection.GetTable<TailData>().Delete();
                }
                else if (FileName == "TailDataValues")
                {
                    m_Factory.DataConnection.GetTable<TailDataValue>().Delete();
                }

                // Backticks in the table name are doubled inside the quoted identifier, a null
                // FileName becomes an empty name, and the query may run for up to 240 seconds.
                MySqlCommand mySqlCommand = new MySqlCommand("SELECT * FROM `" + (FileName ?? string.Empty).Replace("`", "``") + "`", fromDb) { CommandTimeout = 240 };
                using (MySqlDataReader mySqlReader = mySqlCommand.ExecuteReader())
                {
                    var bulkCopy = new BulkCopyHelper(m_Factory.ConnectionString);
                    try
                    {
                        bulkCopy.DestinationTableName = FileName;
                        // The reader's rows are streamed into the local table of the same name
                        // through the factory's connection string.
                        bulkCopy.WriteToServer(mySqlReader);
                    }
                    catch (Exception e)
                    {
                        // Any failure is rethrown as a plain Exception carrying only the original
                        // message, without the original exception as InnerException.
                        throw new Exception("Error in Copy" + Environment.NewLine + e.Message);
                    }
                }
                // The pending trackers are cleared so later reads come from the copied rows.
                RefreshContext();
            }
        }

        private void SendItemChanged(TailData masterRow, TailDataValue valueRow)
        {
            // With no subscribers the null-conditional call does nothing.
            ItemChanged?.Invoke(this, new TailDataCalFileChangedEventArgs(masterRow, valueRow));
        }

        // internal routines
        private TailData GetData(TailDataParameters parameters)
        {
            var query = m_Factory.DataConnection.GetTable<TailData>().Where(rows => rows.EAttenBypass1 == parameters.EAttenBypass1 &&
                                                                                rows.EAtten1 == parameters.EAtten1 &&
                                                                                rows.PreampLow1 == parameters.PreampLow1 &&
                                                                                rows.EAttenBypass2 == parameters.EAttenBypass2 &&
                                                                                rows.EAtten2 == parameters.EAtten2 &&
                                                                                rows.PreampLow2 == parameters.PreampLow2);

            // FirstOrDefault gives null when no row matches; if several match, the query sets no
            // order to choose between them.
            return query.FirstOrDefault();
        }

        /// <summary>
        /// The new master is only tracked, not written; the indexer assignment replaces any tracker
        /// already held for these parameters.
        /// </summary>
        private TailData AddMasterRow(TailDataParameters param)
        {
            var m = new TailData
            {
                EAttenBypass1 = param.EAttenBypass1,
                EAtten1 = param.EAtten1,
                PreampLow1 = param.PreampLow1,
                EAttenBypass2 = param.EAttenBypass2,
                EAtten2 = param.EAtten2,
                PreampLow2 = param.PreampLow2
            };

            m_PendingChanges[param] = new ChangeTracker { MasterRow = m, ActionType = ChangeTracker.ChangeType.Added, DataRows = new List<ChangeTracker>() };

            return m;
        }

        private void RefreshContext()
        {
            // When direct access is off, the pending changes are kept.
            if (m_NoDirectAccess)
            {
                return;
            }
            m_PendingChanges.Clear();
        }

        /// <summary>
        /// Helper class for tracking changes to data.  Only track the master rows.  The
        /// list has all the changes for the rows underneath.  Keeps the amount of 
        /// memory as low as possible when writing a lot of data.
        /// </summary>
        public class ChangeTracker
        {
            public enum ChangeType
            {
                Unchanged,
                Changed,
                Added,
                Deleted
            };

            /// <summary>
            /// A master-level tracker uses ActionType, MasterRow and DataRows, and a child tracker
            /// uses ActionType and Row.
            /// </summary>
            public ChangeType ActionType { get; set; }

            public TailData MasterRow { get; set; }

            public List<ChangeTracker> DataRows { get; set; }

            public TailDataValue Row { get; set; }
        }
    }
}
