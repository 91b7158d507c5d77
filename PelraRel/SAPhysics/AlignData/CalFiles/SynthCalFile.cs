#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Xml.Serialization;
using PelraRel.Physics.Logging;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;

#endregion

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class SynthCalFile : BaseCalFile
    {
        public delegate void ItemChangedEventHandler(object sender, SynthCalFileChangedEventArgs e);
        public event ItemChangedEventHandler ItemChanged;

        private string m_InternalTableName;
        private Dictionary<int, CalRow> m_PendingUpdates;
        private Dictionary<int, CalRow> m_PendingAdds;
        private Dictionary<string, Type> m_TableColumns;

        // Our method to handle indexers does funny things with reflections
        // Since the Linq2DB table is a runtime generated class, we cannot cast it to anything
        // We use reflections, but access to the table is serialized with a global lock object
        // We use the table via the global data context and via its reflection

        // These methods are copies of private methods with a template for the class.
        // The copies are made via reflection and the MethodInfos are cached for later use
        private MethodInfo m_GetRowGenericMethod;
        private MethodInfo m_SetRowGenericMethod;
        private MethodInfo m_GetIndicesGenericMethod;
        private Boolean m_FlushNeeded;

        /// <summary>
        /// An in-memory row of the table. RowFound is false only for the parameterless constructor;
        /// both other constructors set it true even when every value passed is null.
        /// </summary>
        public class CalRow
        {
            private Int32? m_LOHarmonic;

            public Int32? LOHarmonic
            {
                get { return m_LOHarmonic; }
                set { m_LOHarmonic = value; }
            }

            /// <summary>
            /// Gets the LO harmonic for an existing entry
            /// NULL values will result in NullValueExceptioning the process 
            /// so take care to obtain the row correctly.  
            /// Any CalRows we obtain by using RowFound will give the set values 
            /// spec'd in the data table
            /// </summary>
            public Int32 getLOHarmonic()
            {
                if (!m_LOHarmonic.HasValue)
                {
                    throw new NullValueException("LOHarmonic is null");
                }
                return (Int32)m_LOHarmonic;
            }

            private Int32? m_RFBand;

            public Int32? RFBand
            {
                get { return m_RFBand; }
                set { m_RFBand = value; }
            }

            /// <summary>
            /// Gets the RFBand for an existing entry
            /// NULL values will result in NullValueExceptioning the process 
            /// so take care to obtain the row correctly.  
            /// Any CalRows we obtain by using RowFound will give the set values 
            /// spec'd in the data table
            /// </summary>
            public Int32 getRFBand()
            {
                if (!m_RFBand.HasValue)
                {
                    throw new NullValueException("RFBand is null");
                }
                return (Int32)m_RFBand;
            }

            private Int32? m_VCOHarmonic;

            public Int32? VCOHarmonic
            {
                get { return m_VCOHarmonic; }
                set { m_VCOHarmonic = value; }
            }

            /// <summary>
            /// Gets the VCOHarmonic for an existing entry
            /// NULL values will result in NullValueExceptioning the process 
            /// so take care to obtain the row correctly.  
            /// Any CalRows we obtain by using RowFound will give the set values 
            /// spec'd in the data table
            /// </summary>
            public Int32 getVCOHarmonic()
            {
                if (!m_VCOHarmonic.HasValue)
                {
                    throw new NullValueException("VCOHarmonic is null");
                }
                return (Int32)m_VCOHarmonic;
            }

            private Int32? m_LOBand;

            public Int32? LOBand
            {
                get { return m_LOBand; }
                set { m_LOBand = value; }
            }

            /// <summary>
            /// Gets the LOBand for an existing entry
            /// NULL values will result in NullValueExceptioning the process 
            /// so take care to obtain the row correctly.  
            /// Any CalRows we obtain by using RowFound will give the set values 
            /// spec'd in the data table
            /// </summary>
            public Int32 getLOBand()
            {
                if (!m_LOBand.HasValue)
                {
                    throw new NullValueException("LOBand is null");
                }
                return (Int32)m_LOBand;
            }

            private Double? m_MaximumSweepRateSLN;

            public Double? MaximumSweepRateSLN
            {
                get { return m_MaximumSweepRateSLN; }
                set { m_MaximumSweepRateSLN = value; }
            }

            /// <summary>
            /// Gets the MaximumSweepRateSLN for an existing entry
            /// NULL values will result in NullValueExceptioning the process 
            /// so take care to obtain the row correctly.  
            /// Any CalRows we obtain by using RowFound will give the set values 
            /// spec'd in the data table
            /// </summary>
            public Double getMaximumSweepRateSLN()
            {
                if (!m_MaximumSweepRateSLN.HasValue)
                {
                    throw new NullValueException("MaximumSweepRateSLN is null");
                }
                return (Double)m_MaximumSweepRateSLN;
            }

            private Double? m_MaximumSweepRateSLW;

            public Double? MaximumSweepRateSLW
            {
                get { return m_MaximumSweepRateSLW; }
                set { m_MaximumSweepRateSLW = value; }
            }

            /// <summary>
            /// Gets the MaximumSweepRateSLW for an existing entry
            /// NULL values will result in NullValueExceptioning the process 
            /// so take care to obtain the row correctly.  
            /// Any CalRows we obtain by using RowFound will give the set values 
            /// spec'd in the data table
            /// </summary>
            public Double getMaximumSweepRateSLW()
            {
                if (!m_MaximumSweepRateSLW.HasValue)
                {
                    throw new NullValueException("MaximumSweepRateSLW is null");
                }
                return (Double)m_MaximumSweepRateSLW;
            }

            private Int32? m_VCOBand;

            public Int32? VCOBand
            {
                get { return m_VCOBand; }
                set { m_VCOBand = value; }
            }

            /// <summary>
            /// Gets the VCOBand for an existing entry
            /// NULL values will result in NullValueExceptioning the process 
            /// so take care to obtain the row correctly.  
            /// Any CalRows we obtain by using RowFound will give the set values 
            /// spec'd in the data table
            /// </summary>
            public Int32 getVCOBand()
            {
                if (!m_VCOBand.HasValue)
                {
                    throw new NullValueException("VCOBand is null");
                }
                return (Int32)m_VCOBand;
            }

            private Int32? m_LOMultiplier;

            /// <summary>
            /// The property is named LO_Multiplier to match the column, although its field and
            /// typed getter use LOMultiplier.
            /// </summary>
            public Int32? LO_Multiplier
            {
                get { return m_LOMultiplier; }
                set { m_LOMultiplier = value; }
            }

            /// <summary>
            /// Gets the LOMultiplier for an existing entry
            /// NULL values will result in NullValueExceptioning the process 
            /// so take care to obtain the row correctly.  
            /// Any CalRows we obtain by using RowFound will give the set values 
            /// spec'd in the data table
            /// </summary>
            public Int32 getLOMultiplier()
            {
                if (!m_LOMultiplier.HasValue)
                {
                    throw new NullValueException("LOMultiplier is null");
                }
                return (Int32)m_LOMultiplier;
            }

            private Int32? m_LOMultiplierHarmonic;

            public Int32? LO_MultiplierHarmonic
            {
                get { return m_LOMultiplierHarmonic; }
                set { m_LOMultiplierHarmonic = value; }
            }

            /// <summary>
            /// Gets the LOMultiplierHarmonic for an existing entry
            /// NULL values will result in NullValueExceptioning the process 
            /// so take care to obtain the row correctly.  
            /// Any CalRows we obtain by using RowFound will give the set values 
            /// spec'd in the data table
            /// </summary>
            public Int32 getLOMultiplierHarmonic()
            {
                if (!m_LOMultiplierHarmonic.HasValue)
                {
                    throw new NullValueException("LOMultiplierHarmonic is null");
                }
                return (Int32)m_LOMultiplierHarmonic;
            }

            private Int32? m_FirstLOMultiplier;

            public Int32? FirstLOMultiplier
            {
                get { return m_FirstLOMultiplier; }
                set { m_FirstLOMultiplier = value; }
            }

            /// <summary>
            /// Gets the FirstLOMultiplier for an existing entry
            /// NULL values will result in NullValueExceptioning the process 
            /// so take care to obtain the row correctly.  
            /// Any CalRows we obtain by using RowFound will give the set values 
            /// spec'd in the data table
            /// </summary>
            public Int32 getFirstLOMultiplier()
            {
                if (!m_FirstLOMultiplier.HasValue)
                {
                    throw new NullValueException("FirstLOMultiplier is null");
                }
                return (Int32)m_FirstLOMultiplier;
            }

            private Int32? m_VDubbyaMultiplier;

            public Int32? VDubbyaMultiplier
            {
                get { return m_VDubbyaMultiplier; }
                set { m_VDubbyaMultiplier = value; }
            }

            /// <summary>
            /// Gets the VDubbyaMultiplier for an existing entry
            /// NULL values will result in NullValueExceptioning the process 
            /// so take care to obtain the row correctly.  
            /// Any CalRows we obtain by using RowFound will give the set values 
            /// spec'd in the data table
            /// </summary>
            public Int32 getVDubbyaMultiplier()
            {
                if (!m_VDubbyaMultiplier.HasValue)
                {
                    throw new NullValueException("VDubbyaMultiplier is null");
                }
                return (Int32)m_VDubbyaMultiplier;
            }

            private bool m_RowFound;

            /// <summary>
            /// A method to determine if a row was not found when obtained from the Cal file.
            /// If the row was not found, this returns false.
            /// If found, this method returns true.  
            /// </summary>
            public Boolean RowFound
            {
                get { return m_RowFound; }
            }

            /// <summary>
            /// A constructor for a non-found row.  It will return with all NULL values
            /// </summary>
            public CalRow()
            {
                m_RowFound = false;
            }

            /// <summary>
            /// For a row that is nominally not VCO dependent, can be used for entries in
            /// Cal file that do not require VCO harmonics.  
            /// </summary>
            public CalRow(Int32? loHarmonicIn, Int32? rfBandIn)
            {
                m_RowFound = true;
                LOHarmonic = loHarmonicIn;
                RFBand = rfBandIn;

            }

            /// <summary>
            /// A constructor for a VCO-dependent data set. 
            /// </summary>
            public CalRow(Int32? loHarmonicIn, Int32? vcoHarmonicIn
                        , Int32? loBandIn, Int32? rfBandIn
                        , Double? slnIn, Double? slwIn
                        , Int32? vcoBandIn = null
                        , Int32? loMultiplierIn = 1
                        , Int32? loMultiplierHarmonicIn = 1
                        , Int32? firstLOMultiplierIn = 1
                        , Int32? vdubbyaMultiplierIn = 1)
            {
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

            }
        }

        /// <summary>
        /// The column set and the types here define the generated row type; every key has to match
        /// a property of ISynthCalTable.
        /// </summary>
        public SynthCalFile()
        {
            this.m_PendingUpdates = new Dictionary<Int32, CalRow>();
            this.m_PendingAdds = new Dictionary<Int32, CalRow>();
            this.m_TableColumns = new Dictionary<String, Type>();
            this.m_TableColumns.Add("LO_Harmonic", typeof(int?));
            this.m_TableColumns.Add("VCO_Harmonic",typeof(int?));
            this.m_TableColumns.Add("LOBand",typeof(int?));
            this.m_TableColumns.Add("RFBand",typeof(int?));
            this.m_TableColumns.Add("MaximumSweepRateSLN",typeof(double?));
            this.m_TableColumns.Add("MaximumSweepRateSLW",typeof(double?));
            this.m_TableColumns.Add("VCOBand",typeof(int?));
            this.m_TableColumns.Add("LO_Multiplier",typeof(int?));
            this.m_TableColumns.Add("LO_MultiplierHarmonic",typeof(int?));
            this.m_TableColumns.Add("FirstLOMultiplier",typeof(int?));
            this.m_TableColumns.Add("VDubbyaMultiplier",typeof(int?));
        }

        /// <summary>
        /// Indexer to get and set rows
        /// </summary>
        /// <param name="index"> row index </param>
        /// <returns> A CalRow with LO/Harmonic and RF/Harmonic values for this row </returns>
        /// <exception cref="IndexOutOfRangeException"> Index was not found in the cal file </exception>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CalRow this[int index]
        {
            // Reports a missing row as IndexOutOfRangeException, whereas GetRow hands back a
            // CalRow with RowFound false.
            get
            {
                var result = this.GetRow(index);
                if (!result.RowFound)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
                return result;
            }
            // Passes addRow false, so this setter never creates an index; use SetRow with addRow
            // true for that.
            set
            {
                bool result = this.SetRow(index, value, false);
                if (!result)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
            }
        }

        /// <summary>
        /// A list of indices in the cal table
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), XmlIgnore]
        public List<int> Indices 
        {
            get
            {
                // The lock is taken again inside the generic methods; Monitor locks are reentrant
                // on the same thread, so the nesting does not deadlock.
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    this.Initialize();
                    return (List<int>)this.m_GetIndicesGenericMethod.Invoke(this, new object[] { });
                }
            }
        }

        /// <summary>
        /// A public method to get row data elements 
        /// LO/harmonic and RF/harmonic
        /// </summary>
        /// <remarks>
        ///  The CalRow data element will return a bool variable .RowFound
        ///  to determine if we actually found the row in the Cal File or not
        ///  if not, the values are still null and will yield NullValueExceptions
        ///  if they are attempted to be called (can be checked before the fact
        /// </remarks>
        public CalRow GetRow(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                return (CalRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });
            }
        }

        /// <summary>
        /// A public method to get set LO/harmonic and RF/harmonic
        /// </summary>
        public bool SetRow(int index, CalRow value, bool addRow)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize(); 
                // The lock covers Initialize as well, so two threads cannot build the row type
                // twice for one instance.
                return (bool)this.m_SetRowGenericMethod.Invoke(this, new object[] { index, value, addRow });
            }
        }

        /// <summary>
        /// Pending updates are discarded along with the pending adds.
        /// </summary>
        protected override void ClearPendingAdds()
        {
            this.m_PendingUpdates.Clear();
            this.m_PendingAdds.Clear();
        }

        protected override bool ValidItemChangedHandler()
        {
            return this.ItemChanged != null;
        }

        /// <summary>
        /// Runs once per instance. The table name is file name plus extension, with "_" and the
        /// current family appended only when that family is in m_FamilyList, compared ignoring
        /// case. For example a family "A" in the list turns "SynthCal" into "SynthCal_A". Every
        /// generic method is closed over the generated row type here because that type cannot be
        /// named in code.
        /// </summary>
        protected override void Initialize()
        {
            if (!this.m_Initialized)
            {
                string tableName = this.m_FileName + this.m_FileNameExtension;
                if (m_FamilyList != null && m_CurrentFamily != null)
                {
                    if (m_FamilyList.Contains(m_CurrentFamily, StringComparer.InvariantCultureIgnoreCase))
                    {
                        tableName = this.m_FileName + this.m_FileNameExtension + "_" + m_CurrentFamily;
                    }
                }
                this.m_InternalTableName = tableName;
                this.m_GenCalTableType = this.BuildCalTableType(tableName);
                // These private generic methods are found by name, so renaming any of them breaks
                // Initialize at run time, not at compile time.
                this.m_GetRowGenericMethod = typeof(SynthCalFile).GetMethod("GetFileRow", BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(new[] { this.m_GenCalTableType });
                this.m_SetRowGenericMethod = typeof(SynthCalFile).GetMethod("SetFileRow", BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(new[] { this.m_GenCalTableType });
                this.m_GetIndicesGenericMethod = typeof(SynthCalFile).GetMethod("GetIndices", BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(new[] { this.m_GenCalTableType });
                this.m_AddNewIndexesGenericMethod = typeof(SynthCalFile).GetMethod("AddNewIndexes", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(new[] { this.m_GenCalTableType });
                this.m_GetInternalTableGenericMethod = typeof(SynthCalFile).GetMethod("GetInternalTable", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(new[] { this.m_GenCalTableType });
                this.m_NotifyAllGenericMethod = typeof(SynthCalFile).GetMethod("NotifyAll", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(new[] { this.m_GenCalTableType });
                this.m_CopyGenericMethod = typeof(SynthCalFile).GetMethod("Copy", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, new[] { typeof(DbConnection) }, null).MakeGenericMethod(new[] { this.m_GenCalTableType });
                this.m_Initialized = true;
            }
        }

        /// <summary>
        /// Flushes only after AddNewIndexes has queued something, and clears the flag afterwards,
        /// so repeated calls do nothing until new work is queued.
        /// </summary>
        protected override void FlushTable()
        {
            if (this.m_FlushNeeded)
            {
                this.FlushByTableName(this.m_InternalTableName);
                this.m_FlushNeeded = false;
            }

        }
        private IQueryable<T> QueryRow<T>(Int32 selectIndex, DataConnection conn) where T : class, ISynthCalTable
        {
            return from calFile in conn.GetTable<T>() where calFile.Index.Equals(selectIndex) select calFile;
        }

        /// <summary>
        /// Pending updates win over the database, so a row that was set but not yet saved reads
        /// back with its new values. Pending adds are checked only after the database misses, so an
        /// existing row always shadows an add with the same index. On a DbException this returns
        /// null, not a not-found CalRow.
        /// </summary>
        private CalRow GetFileRow<T>(Int32 index) where T : class, ISynthCalTable
        {
            CalRow result = new CalRow();
            if (this.m_PendingUpdates.ContainsKey(index))
            {
                result = this.m_PendingUpdates[index];
                return result;
            }

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                try
                {
                    IQueryable<T> rows = this.QueryRow<T>(index, this.m_Factory.DataConnection);
                    // Only the first matching row is used; Index is the primary key, so at most
                    // one is expected.
                    foreach (ISynthCalTable calFile in rows)
                    {
                        result = new CalRow(calFile.LO_Harmonic, calFile.VCO_Harmonic, calFile.LOBand, calFile.RFBand,
                            calFile.MaximumSweepRateSLN, calFile.MaximumSweepRateSLW, calFile.VCOBand, calFile.LO_Multiplier,
                            calFile.LO_MultiplierHarmonic, calFile.FirstLOMultiplier, calFile.VDubbyaMultiplier);
                        break;
                    }
                }
                catch (DbException ex)
                {
                    PhysicsTrace.TraceException("Exception querying table " + this.m_InternalTableName, ex);
                    m_Factory.LogAlignmentDataConstructionError(
                        String.Format("Error querying table " + this.m_InternalTableName));
                    return null;
                }
            }

            if (!result.RowFound)
            {
                if (this.m_PendingAdds.ContainsKey(index))
                {
                    result = this.m_PendingAdds[index];
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when the value is held as a pending update or add, false when the index is
        /// neither in the table nor pending and addRow is false. The order matters: a pending
        /// update short-circuits the query, a database hit becomes an update, and only then are
        /// pending or new adds considered. Every accepted write raises ItemChanged.
        /// </summary>
        private bool SetFileRow<T>(Int32 index, CalRow valueRow, bool addRow) where T : class, ISynthCalTable, new()
        {
            bool setRes = false;
            if (this.m_PendingUpdates.ContainsKey(index))
            {
                // Read, Update pending updates
                this.m_PendingUpdates[index] = valueRow;
                this.SendItemChanged(index, valueRow);
                return true;
            }

            lock (AlignDataFactory.MainDataConnectionLock)
            {

                // The fields are copied onto the queried object, but the row itself is written
                // only later through AddNewIndexes and the flush. What makes the change stick is
                // recording valueRow in m_PendingUpdates below.
                IQueryable<T> rows = this.QueryRow<T>(index, this.m_Factory.DataConnection);
                foreach (ISynthCalTable calFile in rows)
                {
                    calFile.LO_Harmonic = valueRow.LOHarmonic;
                    calFile.VCO_Harmonic = valueRow.VCOHarmonic;
                    calFile.LOBand = valueRow.LOBand;
                    calFile.RFBand = valueRow.RFBand;
                    calFile.MaximumSweepRateSLN = valueRow.MaximumSweepRateSLN;
                    calFile.MaximumSweepRateSLW = valueRow.MaximumSweepRateSLW;
                    calFile.VCOBand = valueRow.VCOBand;
                    calFile.LO_Multiplier = valueRow.LO_Multiplier;
                    calFile.LO_MultiplierHarmonic = valueRow.LO_MultiplierHarmonic;
                    calFile.FirstLOMultiplier = valueRow.FirstLOMultiplier;
                    calFile.VDubbyaMultiplier = valueRow.VDubbyaMultiplier;
                    setRes = true;
                    break;
                }
            }

            // A row found in the database is held as a pending update from now on, so later sets
            // of the same index skip the query.
            if (setRes)
            {
                this.m_PendingUpdates[index] = valueRow;
                this.SendItemChanged(index, valueRow);
                return true;
            }
            if (this.m_PendingAdds.ContainsKey(index))
            {
                this.m_PendingAdds[index] = valueRow;
                this.SendItemChanged(index, valueRow);
                return true;
            }

            // addRow is what lets a caller create a new index; the indexer setter passes false, so
            // it can only change rows that exist or are already pending.
            if (addRow)
            {
                this.m_PendingAdds[index] = valueRow;
                this.SendItemChanged(index, valueRow);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves every pending change into the update and insert lists and marks the table for
        /// flushing. Both dictionaries end up empty, so calling this twice without new writes
        /// queues nothing the second time. Updates are queued before inserts.
        /// </summary>
        private void AddNewIndexes<T>() where T : class, ISynthCalTable, new()
        {
            // convert these into objects
            // Get all RowIndex's 
            foreach (var row in this.m_PendingUpdates)
            {
                T item = new T();
                item.Index = row.Key;
                item.LO_Harmonic = row.Value.LOHarmonic;
                item.VCO_Harmonic = row.Value.VCOHarmonic;
                item.LOBand = row.Value.LOBand;
                item.RFBand = row.Value.RFBand;
                item.MaximumSweepRateSLN = row.Value.MaximumSweepRateSLN;
                item.MaximumSweepRateSLW = row.Value.MaximumSweepRateSLW;
                item.VCOBand = row.Value.VCOBand;
                item.LO_Multiplier = row.Value.LO_Multiplier;
                item.LO_MultiplierHarmonic = row.Value.LO_MultiplierHarmonic;
                item.FirstLOMultiplier = row.Value.FirstLOMultiplier;
                item.VDubbyaMultiplier = row.Value.VDubbyaMultiplier;
                this.m_NeededUpdates.Add(item);
                this.m_FlushNeeded = true;
            }

            this.m_PendingUpdates.Clear();
            foreach (KeyValuePair<int, CalRow> row in this.m_PendingAdds)
            {
                T item = new T();
                item.Index = row.Key;
                item.LO_Harmonic = row.Value.LOHarmonic;
                item.VCO_Harmonic = row.Value.VCOHarmonic;
                item.LOBand = row.Value.LOBand;
                item.RFBand = row.Value.RFBand;
                item.MaximumSweepRateSLN = row.Value.MaximumSweepRateSLN;
                item.MaximumSweepRateSLW = row.Value.MaximumSweepRateSLW;
                item.VCOBand = row.Value.VCOBand;
                item.LO_Multiplier = row.Value.LO_Multiplier;
                item.LO_MultiplierHarmonic = row.Value.LO_MultiplierHarmonic;
                item.FirstLOMultiplier = row.Value.FirstLOMultiplier;
                item.VDubbyaMultiplier = row.Value.VDubbyaMultiplier;
                this.m_NeededInserts.Add(item);
                this.m_FlushNeeded = true;
            }
            this.m_PendingAdds.Clear();
        }
        /// <summary>
        /// The deletes of every current row are queued and submitted before the bulk copy starts,
        /// so copied rows do not meet old rows with the same Index primary key. Pending updates and
        /// adds held in memory are left untouched here.
        /// </summary>
        private void Copy<T>(DbConnection fromDb) where T : class, ISynthCalTable
        {
            // Delete everything in my table
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                IQueryable<T> rows = from calFile in this.m_Factory.DataConnection.GetTable<T>() select calFile;
                IEnumerable<T> delRows = rows.ToList();
                this.m_NeededDeletes.AddRange(delRows);
            }

            // This must run before WriteToServer; with the order reversed the freshly copied rows
            // would be deleted by the queued deletes.
            this.SafeSubmit();

            // Get table, copy it my table
            DbCommand selectCmd = fromDb.CreateCommand();
            selectCmd.CommandText = GetSelectStatementWithAllColumnNames(this.m_InternalTableName, this.m_Factory.ConnectionString);
            // CommandTimeout is in seconds, so the source select may run for up to four minutes.
            selectCmd.CommandTimeout = 240;
            using (DbDataReader dataReader = selectCmd.ExecuteReader())
            {
                BulkCopyHelper bulkCopy = new BulkCopyHelper(this.m_Factory.ConnectionString);
                try
                {
                    bulkCopy.DestinationTableName = this.m_InternalTableName;
                    bulkCopy.WriteToServer(dataReader);
                }
                catch (Exception ex)
                {
                    // Only the message of the inner exception is kept; its type and stack trace
                    // are not carried into the new exception.
                    throw new Exception("Error in Copy" + Environment.NewLine + ex.Message);
                }
            }
        }

        /// <summary>
        /// Raises ItemChanged once for every stored row and then once for every pending add. A
        /// stored row with a pending update is reported with the pending values. If the query fails
        /// nothing is sent at all.
        /// </summary>
        private void NotifyAll<T>() where T : class, ISynthCalTable, new()
        {

            List<T> rows;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                try
                {
                    IQueryable<T> q = from calfile in this.m_Factory.DataConnection.GetTable<T>() select calfile;
                    rows = q.ToList();
                }
                catch (DbException ex)
                {
                    PhysicsTrace.TraceException("Exception querying table " + this.m_InternalTableName, ex);
                    m_Factory.LogAlignmentDataConstructionError(
                        String.Format("Error querying table " + this.m_InternalTableName));
                    return;
                }
            }

            // Send notification for values in database
            foreach (T item in rows)
            {
                CalRow valueRow;
                if (this.m_PendingUpdates.ContainsKey(item.Index))
                {
                    valueRow = this.m_PendingUpdates[item.Index];
                }
                else
                {
                    valueRow = new CalRow(item.LO_Harmonic, item.VCO_Harmonic, item.LOBand, item.RFBand
                        , item.MaximumSweepRateSLN, item.MaximumSweepRateSLW, item.VCOBand
                        , item.LO_Multiplier, item.LO_MultiplierHarmonic, item.FirstLOMultiplier, item.VDubbyaMultiplier);

                }
                this.SendItemChanged(item.Index, valueRow);
            }

            // Send notification for values added after 
            foreach (KeyValuePair<Int32, CalRow> item in this.m_PendingAdds)
            {
                this.SendItemChanged(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Stored indices come first in database order, then pending adds not already present, in
        /// dictionary order. An add whose index already exists in the table appears only once.
        /// </summary>
        private List<Int32> GetIndices<T>() where T : class, ISynthCalTable
        {
            List<Int32> result;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                result = (from calFile in this.m_Factory.DataConnection.GetTable<T>()
                          select calFile.Index).ToList();
            }

            foreach (KeyValuePair<Int32, CalRow> item in this.m_PendingAdds)
            {
                if (!result.Contains(item.Key))
                {
                    result.Add(item.Key);
                }
            }
            return result;
        }
        private object GetInternalTable<T>() where T : class, ISynthCalTable
        {
            ITable<T> result;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                result = this.m_Factory.DataConnection.GetTable<T>();
            }
            return result;
        }

        /// <summary>
        /// Builds a class named after the table that implements ISynthCalTable and carries the
        /// linq2db mapping attributes, so conn.GetTable&lt;T&gt;() can address a table whose name
        /// is known only at run time. Each call defines a new dynamic assembly, which is why
        /// Initialize guards it with m_Initialized.
        /// </summary>
        private Type BuildCalTableType(String tableName)
        {
            m_InternalTableName = tableName;

            AssemblyName genAsm = new AssemblyName("GenericCalTable");
            AssemblyBuilder asmBldr = System.AppDomain.CurrentDomain.DefineDynamicAssembly(genAsm, AssemblyBuilderAccess.Run);
            ModuleBuilder modBldr = asmBldr.DefineDynamicModule(genAsm.Name);
            TypeBuilder typeBldr = modBldr.DefineType(tableName, TypeAttributes.Public);

            // Implement the ISynthCalTable interface
            typeBldr.AddInterfaceImplementation(typeof(ISynthCalTable));

            // Create the table attribute
            Type taType = typeof(TableAttribute);
            PropertyInfo[] ListOfTypeProps = taType.GetProperties();
            // The table name is assigned to the first property that TableAttribute.GetProperties
            // returns; this depends on that reflection order.
            CustomAttributeBuilder taBldr = new CustomAttributeBuilder(typeof(TableAttribute).GetConstructor(Type.EmptyTypes),
                new object[] { },
                new PropertyInfo[] { ListOfTypeProps[0] },
                new object[] { tableName }
                );
            typeBldr.SetCustomAttribute(taBldr);

            // Create the Index property
            // This property is mapped into the Index column, and identified as the PK
            // Column Attribute
            Type caType = typeof(ColumnAttribute);
            PropertyBuilder propBldr = this.BuildFieldAndProperty(typeBldr, "Index", typeof(Int32));
            // Storage "m_Index" has to match the field name BuildFieldAndProperty makes, which is
            // "m_" plus the property name.
            CustomAttributeBuilder caBldr = new CustomAttributeBuilder(caType.GetConstructor(Type.EmptyTypes),
                new object[] { },
                new PropertyInfo[] { caType.GetProperty("Storage"), caType.GetProperty("DbType"), caType.GetProperty("IsPrimaryKey") },
                new object[] { "m_Index", "Int NOT NULL", true }
                );
            propBldr.SetCustomAttribute(caBldr);

            foreach (var key in this.m_TableColumns.Keys)
            {
                // The DbType comes from the CLR type name. For example typeof(int?) prints as
                // System.Nullable`1[System.Int32], which contains "Int" and "Nullable" and gives
                // "Int"; a plain typeof(int) would give "Int NOT NULL"; typeof(double?) gives
                // "Double".
                string tableType = this.m_TableColumns[key].ToString();
                StringBuilder sb = new StringBuilder();
                if (tableType.Contains("Int"))
                {
                    sb.Append("Int");
                }
                else if (tableType.Contains("Double"))
                {
                    sb.Append("Double");
                }
                else if (tableType.Contains("Bool"))
                {
                    sb.Append("Boolean");
                }
                if (!tableType.Contains("Nullable"))
                {
                    sb.Append(" NOT NULL");
                }
                // Each column key must equal a property name on ISynthCalTable, because
                // BuildFieldAndProperty binds the accessors to get_ and set_ methods of that name.
                propBldr = this.BuildFieldAndProperty(typeBldr, key, this.m_TableColumns[key]);
                caBldr = new CustomAttributeBuilder(caType.GetConstructor(Type.EmptyTypes),
                    new object[] { },
                    new PropertyInfo[] { caType.GetProperty("Name"), caType.GetProperty("Storage"), caType.GetProperty("DbType") },
                    new object[] { key, "m_" + key, sb.ToString() }
                    );
                propBldr.SetCustomAttribute(caBldr);
            }
                        
            return typeBldr.CreateType();
        }

        /// <summary>
        /// Defines a private backing field "m_" plus the name, and public virtual get and set
        /// accessors that explicitly implement the matching ISynthCalTable accessors. If the
        /// interface lacks the property, GetMethod returns null and DefineMethodOverride throws.
        /// </summary>
        private PropertyBuilder BuildFieldAndProperty(TypeBuilder tb, string name, Type fieldType)
        {
            // The minute we pass in a column by Name, this breaks...... so rename it to m_xxx 
            FieldBuilder fieldBuilder = tb.DefineField("m_" + name, fieldType, FieldAttributes.Private);
            PropertyBuilder propertyBuilder = tb.DefineProperty(name, System.Reflection.PropertyAttributes.None, fieldType, null);

            //        set
            //        { 
            //           m_XXX = value;
            //        }

            const MethodAttributes methodAttributes = MethodAttributes.PrivateScope | MethodAttributes.Public
                | MethodAttributes.Virtual | MethodAttributes.HideBySig | MethodAttributes.VtableLayoutMask | MethodAttributes.SpecialName;

            MethodBuilder setterWorker = tb.DefineMethod("set_" + name, methodAttributes, typeof(void), new Type[] { fieldType });
            ILGenerator setter = setterWorker.GetILGenerator();
            // The setter loads this and the value, then stores the value into the backing field.
            setter.Emit(OpCodes.Ldarg_0);
            setter.Emit(OpCodes.Ldarg_1);
            setter.Emit(OpCodes.Stfld, fieldBuilder);
            setter.Emit(OpCodes.Ret);
        
            propertyBuilder.SetSetMethod(setterWorker);
            tb.DefineMethodOverride(setterWorker, typeof(ISynthCalTable).GetMethod("set_" + name));
            

            // getter
            const MethodAttributes getMethodAttributes = MethodAttributes.PrivateScope | MethodAttributes.Public
                | MethodAttributes.Virtual | MethodAttributes.HideBySig | MethodAttributes.VtableLayoutMask | MethodAttributes.SpecialName;

            MethodBuilder getterWorker = tb.DefineMethod("get_" + name, getMethodAttributes, fieldType, Type.EmptyTypes);

            ILGenerator getter = getterWorker.GetILGenerator();
            // The getter loads this and returns the backing field.
            getter.Emit(OpCodes.Ldarg_0);
            getter.Emit(OpCodes.Ldfld, fieldBuilder);
            getter.Emit(OpCodes.Ret);


            propertyBuilder.SetGetMethod(getterWorker);
            tb.DefineMethodOverride(getterWorker, typeof(ISynthCalTable).GetMethod("get_" + name));

            return propertyBuilder;
        }

        /// <summary>
        /// Without a subscriber nothing is raised and the change is only kept in the pending
        /// dictionaries.
        /// </summary>
        private void SendItemChanged(int index, CalRow value)
        {
            if (this.ItemChanged != null)
            {
                this.ItemChanged(this, new SynthCalFileChangedEventArgs(index, value));
            }
        }
    }
}
