namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Diagnostics;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Xml.Serialization;
    using PelraRel.Physics.Logging;
    using global::LinqToDB;
    using global::LinqToDB.Data;
    using global::LinqToDB.Mapping;

    /// <summary>
    /// This is the multi-value mixer cal file that takes in an index and returns a row that
    /// contains the LO harmonic, doubler flag, min and max frequencies, cutoff frequencies and
    /// microwave filter LO frequencies for that index.
    /// </summary>
    public class MixerCalFile : BaseCalFile
    {
        /// <summary>
        /// The value returned if an integer is not looked up by the mixer cal files.
        /// </summary>
        public const int IntNaN = -999999999;

        /// <summary>
        /// The mixer row items.
        /// </summary>
        public enum MixerColumn
        {
            /// <summary>
            /// The Local Oscillator harmonic number.
            /// </summary>
            LOHarmonic,

            /// <summary>
            /// The doubler for this table.
            /// </summary>
            Doubler,

            /// <summary>
            /// The minimum Frequency value.
            /// </summary>
            MinFreq,

            /// <summary>
            /// The maximum frequency value.
            /// </summary>
            MaxFreq,

            /// <summary>
            /// The minimum filter cutoff frequency.
            /// </summary>
            CutoffMinFreq,

            /// <summary>
            /// The maximum filter cut off.
            /// </summary>
            CutoffMaxFreq,

            /// <summary>
            /// The minimum LO frequency for the microwave filter.
            /// </summary>
            LPFMinLOFreq,

            /// <summary>
            /// The maximum LO frequency for the microwave filter.
            /// </summary>
            LPFMaxLOFreq,
            Harmonic = LOHarmonic, LODoubler = Doubler, LpfMinLoFreq = LPFMinLOFreq, LpfMaxLoFreq = LPFMaxLOFreq, // names the Synthesizer uses
        }

        /// <summary>
        /// The internal table name.
        /// </summary>
        private string m_InternalTableName;

        /// <summary>
        /// The reflected get row generic method.
        /// </summary>
        private MethodInfo m_GetRowGenericMethod;

        /// <summary>
        /// The reflected set row generic method.
        /// </summary>
        private MethodInfo m_SetRowGenericMethod;

        /// <summary>
        /// The reflected get indices generic method.
        /// </summary>
        private MethodInfo m_GetIndicesGenericMethod;

        /// <summary>
        /// The pending adds not yet flushed to the table.
        /// </summary>
        private Dictionary<int, MixerRow> m_PendingAdds;

        /// <summary>
        /// The pending updates not yet flushed to the table.
        /// </summary>
        private Dictionary<int, MixerRow> m_PendingUpdates;

        /// <summary>
        /// A flag indicating that the file needs to be flushed.
        /// </summary>
        private bool m_FlushNeeded;

        /// <summary>
        /// The mixer row held in this calfile
        /// </summary>
        public class MixerRow
        {
            /// <summary>
            /// Whether or not this row was found in the calfile
            /// </summary>
            private bool m_RowFound;

            /// <summary>
            /// Gets or sets the LO Harmonic
            /// </summary>
            public int LOHarmonic { get; set; }

            /// <summary>
            /// Gets or sets the doubler
            /// </summary>
            public bool Doubler { get; set; }

            /// <summary>
            /// Gets or sets the mixer minimum frequency
            /// </summary>
            public double MinFreq { get; set; }

            /// <summary>
            /// Gets or sets the mixer maximum frequency
            /// </summary>
            public double MaxFreq { get; set; }

            /// <summary>
            /// Gets or sets the mixer cutoff minimum frequency
            /// </summary>
            public double CutoffMinFreq { get; set; }

            /// <summary>
            /// Gets or sets the mixer cutoff maximum frequency
            /// </summary>
            public double CutoffMaxFreq { get; set; }

            /// <summary>
            /// Gets or sets the microwave filter minimum LO frequency
            /// </summary>
            public double LPFMinLOFreq { get; set; }

            /// <summary>
            /// Gets or sets the microwave filter maximum LO frequency
            /// </summary>
            public double LPFMaxLOFreq { get; set; }

            /// <summary>
            /// Gets whether or not the row was found
            /// </summary>
            public bool RowFound
            {
                get { return this.m_RowFound; }
            }

            /// <summary>
            /// Initializes a new instance of the Mixer row object
            /// </summary>
            public MixerRow()
            {
                // This constructor marks the row as not found, and GetFileRow uses it as the
                // missing-row answer.
                this.m_RowFound = false;
            }

            /// <summary>
            /// Initializes a new instance of the Mixer row object
            /// </summary>
            /// <param name="LOHarmonicIn">The LO harmonic</param>
            /// <param name="doublerIn">The doubler</param>
            /// <param name="minFreqIn">The mixer minimum frequency value</param>
            /// <param name="maxFreqIn">The mixer maximum frequency value</param>
            /// <param name="cutoffMinFreqIn">The mixer minimum cutoff frequency</param>
            /// <param name="cutoffMaxFreqIn">The mixer maximum cutoff frequency</param>
            /// <param name="LPFMinLOFreqIn">The microwave filter's minimum LO frequency value</param>
            /// <param name="LPFMaxLOFreqIn">The microwave filter's maximum LO frequency value</param>
            public MixerRow(int LOHarmonicIn, bool doublerIn, double minFreqIn, double maxFreqIn, double cutoffMinFreqIn, double cutoffMaxFreqIn, double LPFMinLOFreqIn, double LPFMaxLOFreqIn)
            {
                this.LOHarmonic = LOHarmonicIn;
                this.Doubler = doublerIn;
                this.MinFreq = minFreqIn;
                this.MaxFreq = maxFreqIn;
                this.CutoffMinFreq = cutoffMinFreqIn;
                this.CutoffMaxFreq = cutoffMaxFreqIn;
                this.LPFMinLOFreq = LPFMinLOFreqIn;
                this.LPFMaxLOFreq = LPFMaxLOFreqIn;
                // Only rows built from full values count as found, including rows made by callers
                // for SetRow.
                this.m_RowFound = true;
            }
        }

        /// <summary>
        /// A delegate for the mixer cal file row when an item is changed
        /// </summary>
        /// <param name="sender">The object sending this notification</param>
        /// <param name="e">The arguments conveyed with this notification</param>
        public delegate void ItemChangedEventHandler(object sender, MixerCalFileChangedEventArgs e);

        /// <summary>
        /// An event to signal when a value is changed in the mixer table
        /// </summary>
        public event ItemChangedEventHandler ItemChanged;

        /// <summary>
        /// Initializes a new instance of the MixerCalFile class
        /// </summary>
        public MixerCalFile()
        {
            this.m_PendingAdds = new Dictionary<int, MixerRow>();
            this.m_PendingUpdates = new Dictionary<int, MixerRow>();
        }
        
        /// <summary>
        /// Gets or sets a mixer row's column
        /// </summary>
        /// <param name="index">The index of the row searched</param>
        /// <param name="column">The column of the row being got or set</param>
        /// <returns>The double value of this cell</returns>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public double this[int index, MixerColumn column]
        {
            get
            {
                double returnValue = double.NaN;
                switch (column)
                {
                    case MixerColumn.LOHarmonic:
                        returnValue = this.GetLOHarmonic(index);
                        // Doubler and LO harmonic return IntNaN for a missing row, which becomes
                        // NaN here so that one missing-row check below covers every column.
                        returnValue = returnValue == IntNaN ? double.NaN : returnValue;
                        break;
                    case MixerColumn.Doubler:
                        returnValue = this.GetDoubler(index);
                        returnValue = returnValue == IntNaN ? double.NaN : returnValue;
                        break;
                    case MixerColumn.MinFreq:
                        returnValue = this.GetMinFreq(index);
                        break;
                    case MixerColumn.MaxFreq:
                        returnValue = this.GetMaxFreq(index);
                        break;
                    case MixerColumn.CutoffMinFreq:
                        returnValue = this.GetCutoffMinFreq(index);
                        break;
                    case MixerColumn.CutoffMaxFreq:
                        returnValue = this.GetCutoffMaxFreq(index);
                        break;
                    case MixerColumn.LPFMinLOFreq:
                        returnValue = this.GetLPFMinLOFreq(index);
                        break;
                    case MixerColumn.LPFMaxLOFreq:
                        returnValue = this.GetLPFMaxLOFreq(index);
                        break;
                }

                // A row that exists but stores NaN in a frequency column also ends up here and
                // throws, just like a missing index.
                if (double.IsNaN(returnValue))
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }

                return returnValue;
            }

            set
            {
                bool returnValue = false;
                switch (column)
                {
                    case MixerColumn.LOHarmonic:
                        // The cast drops the fraction toward zero, so 2.9 is stored as harmonic 2.
                        returnValue = this.SetLOHarmonic(index, (int)value);
                        break;
                    case MixerColumn.Doubler:
                        // Any non-zero value, including NaN, sets the doubler; only exactly 0
                        // clears it.
                        returnValue = this.SetDoubler(index, value != 0);
                        break;
                    case MixerColumn.MinFreq:
                        returnValue = this.SetMinFreq(index, value);
                        break;
                    case MixerColumn.MaxFreq:
                        returnValue = this.SetMaxFreq(index, value);
                        break;
                    case MixerColumn.CutoffMinFreq:
                        returnValue = this.SetCutoffMinFreq(index, value);
                        break;
                    case MixerColumn.CutoffMaxFreq:
                        returnValue = this.SetCutoffMaxFreq(index, value);
                        break;
                    case MixerColumn.LPFMinLOFreq:
                        returnValue = this.SetLPFMinLOFreq(index, value);
                        break;
                    case MixerColumn.LPFMaxLOFreq:
                        returnValue = this.SetLPFMaxLOFreq(index, value);
                        break;
                }

                // The setters only edit rows that already exist, so an unknown index throws here
                // and is never added.
                if (returnValue == false)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
            }
        }

        /// <summary>
        /// Gets or sets a mixer row
        /// </summary>
        /// <param name="index">The index of the row searched</param>
        /// <returns>The record matching this index</returns>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public MixerRow this[int index]
        {
            get
            {
                MixerRow returnValue = this.GetRow(index);
                if (!returnValue.RowFound)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }

                return returnValue;
            }

            set
            {
                // addRow is false, so assigning through the indexer can change an existing or
                // pending row but never create one; call SetRow with true to add.
                bool returnValue = this.SetRow(index, value, false);
                if (!returnValue)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
            }
        }

        /// <summary>
        /// Gets a list of all indices in the mixer file.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [XmlIgnore]
        public List<int> Indices
        {
            get
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    this.Initialize();
                    // The index list is only as current as the most recent call and includes adds
                    // that have not been saved.
                    return (List<int>)this.m_GetIndicesGenericMethod.Invoke(this, new object[] { });
                }
            }
        }

        /// <summary>
        /// Gets the mixer row 
        /// </summary>
        /// <param name="index">The row to search for in the mixer file</param>
        /// <returns>The mixer row at this index.</returns>
        public MixerRow GetRow(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                // If no row matches, a MixerRow with RowFound false is returned instead of null.
                return (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });
            }
        }

        /// <summary>
        /// Gets The LO Harmonic of the mixer at this index
        /// </summary>
        /// <param name="index">The index of the row searched</param>
        /// <returns>THe LO Harmonic at this index</returns>
        public int GetLOHarmonic(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                // IntNaN separates a missing row from a real harmonic, so a stored harmonic equal
                // to -999999999 cannot be told apart from a missing row.
                int returnValue = IntNaN;
                if (requestedRow.RowFound)
                {
                    returnValue = requestedRow.LOHarmonic;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Gets the mixer's doubler flag at this index
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <returns>The doubler flag at this index</returns>
        private int GetDoubler(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                // Returns 1 or 0 for a found row and IntNaN otherwise, so the column indexer can
                // treat this column like the other integer columns.
                int returnValue = IntNaN;
                if (requestedRow.RowFound)
                {
                    if (requestedRow.Doubler)
                    {
                        returnValue = 1;
                    }
                    else
                    {
                        returnValue = 0;
                    }
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Gets the mixer minimum frequency
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <returns>The frequency matching this index</returns>
        public double GetMinFreq(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                // NaN marks a missing index, so callers test with double.IsNaN; comparing with ==
                // is always false.
                double returnValue = double.NaN;
                if (requestedRow.RowFound)
                {
                    returnValue = requestedRow.MinFreq;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Gets the mixer maximum frequency
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <returns>The frequency matching this index</returns>
        public double GetMaxFreq(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                double returnValue = double.NaN;
                if (requestedRow.RowFound)
                {
                    returnValue = requestedRow.MaxFreq;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Gets the mixer cutoff minimum frequency
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <returns>The frequency matching this index</returns>
        public double GetCutoffMinFreq(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                double returnValue = double.NaN;
                if (requestedRow.RowFound)
                {
                    returnValue = requestedRow.CutoffMinFreq;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Gets the mixer cutoff maximum frequency
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <returns>The frequency matching this index</returns>
        public double GetCutoffMaxFreq(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                double returnValue = double.NaN;
                if (requestedRow.RowFound)
                {
                    returnValue = requestedRow.CutoffMaxFreq;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Gets the microwave filter minimum LO frequency
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <returns>The frequency matching this index</returns>
        public double GetLPFMinLOFreq(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                double returnValue = double.NaN;
                if (requestedRow.RowFound)
                {
                    returnValue = requestedRow.LPFMinLOFreq;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Gets the microwave filter maximum LO frequency
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <returns>The frequency matching this index</returns>
        public double GetLPFMaxLOFreq(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                double returnValue = double.NaN;
                if (requestedRow.RowFound)
                {
                    returnValue = requestedRow.LPFMaxLOFreq;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Sets the mixer row at the given index.
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <param name="value">The row to be set</param>
        /// <param name="addRow">A flag indicating whether the row should be added if not found in the file.</param>
        /// <returns>The true value if the row was found and sent to be updated.</returns>
        public bool SetRow(int index, MixerRow value, bool addRow)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                return (bool)this.m_SetRowGenericMethod.Invoke(this, new object[] { index, value, addRow });
            }
        }

        /// <summary>
        /// Sets the LO harmonic of the mixer at this index
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <param name="newValue">The new LO harmonic value</param>
        /// <returns>True if the index was matched and subsequently updated</returns>
        public bool SetLOHarmonic(int index, int newValue)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                if (!requestedRow.RowFound)
                {
                    return false;
                }

                // The row object may be the pending-update instance itself, so the change takes
                // effect in the pending edit right away; the set below then stores it again and
                // notifies listeners.
                requestedRow.LOHarmonic = newValue;
                return (bool)this.m_SetRowGenericMethod.Invoke(this, new object[] { index, requestedRow, false });
            }
        }

        /// <summary>
        /// Sets the doubler flag fitting at this index
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <param name="newValue">The new flag value</param>
        /// <returns>True if the index was matched and subsequently updated</returns>
        public bool SetDoubler(int index, bool newValue)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                if (!requestedRow.RowFound)
                {
                    return false;
                }

                requestedRow.Doubler = newValue;
                return (bool)this.m_SetRowGenericMethod.Invoke(this, new object[] { index, requestedRow, false });
            }
        }

        /// <summary>
        /// Sets the mixer minimum frequency fitting at this index
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <param name="newValue">The new frequency value</param>
        /// <returns>True if the index was matched and subsequently updated</returns>
        public bool SetMinFreq(int index, double newValue)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                if (!requestedRow.RowFound)
                {
                    return false;
                }

                requestedRow.MinFreq = newValue;
                return (bool)this.m_SetRowGenericMethod.Invoke(this, new object[] { index, requestedRow, false });
            }
        }

        /// <summary>
        /// Sets the mixer maximum frequency fitting at this index
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <param name="newValue">The new frequency value</param>
        /// <returns>True if the index was matched and subsequently updated</returns>
        public bool SetMaxFreq(int index, double newValue)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                if (!requestedRow.RowFound)
                {
                    return false;
                }

                requestedRow.MaxFreq = newValue;
                return (bool)this.m_SetRowGenericMethod.Invoke(this, new object[] { index, requestedRow, false });
            }
        }

        /// <summary>
        /// Sets the mixer cutoff minimum frequency fitting at this index
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <param name="newValue">The new frequency value</param>
        /// <returns>True if the index was matched and subsequently updated</returns>
        public bool SetCutoffMinFreq(int index, double newValue)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                if (!requestedRow.RowFound)
                {
                    return false;
                }

                requestedRow.CutoffMinFreq = newValue;
                return (bool)this.m_SetRowGenericMethod.Invoke(this, new object[] { index, requestedRow, false });
            }
        }

        /// <summary>
        /// Sets the mixer cutoff maximum frequency fitting at this index
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <param name="newValue">The new frequency value</param>
        /// <returns>True if the index was matched and subsequently updated</returns>
        public bool SetCutoffMaxFreq(int index, double newValue)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                if (!requestedRow.RowFound)
                {
                    return false;
                }

                requestedRow.CutoffMaxFreq = newValue;
                return (bool)this.m_SetRowGenericMethod.Invoke(this, new object[] { index, requestedRow, false });
            }
        }

        /// <summary>
        /// Sets the microwave filter minimum LO frequency fitting at this index
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <param name="newValue">The new frequency value</param>
        /// <returns>True if the index was matched and subsequently updated</returns>
        public bool SetLPFMinLOFreq(int index, double newValue)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                if (!requestedRow.RowFound)
                {
                    return false;
                }

                requestedRow.LPFMinLOFreq = newValue;
                return (bool)this.m_SetRowGenericMethod.Invoke(this, new object[] { index, requestedRow, false });
            }
        }

        /// <summary>
        /// Sets the microwave filter maximum LO frequency fitting at this index
        /// </summary>
        /// <param name="index">The index searched</param>
        /// <param name="newValue">The new frequency value</param>
        /// <returns>True if the index was matched and subsequently updated</returns>
        public bool SetLPFMaxLOFreq(int index, double newValue)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                this.Initialize();
                MixerRow requestedRow = (MixerRow)this.m_GetRowGenericMethod.Invoke(this, new object[] { index });

                if (!requestedRow.RowFound)
                {
                    return false;
                }

                requestedRow.LPFMaxLOFreq = newValue;
                return (bool)this.m_SetRowGenericMethod.Invoke(this, new object[] { index, requestedRow, false });
            }
        }

        /// <summary>
        /// Flush the mixer table of information.
        /// </summary>
        protected override void FlushTable()
        {
            // The flag is cleared only once FlushByTableName returns, so if the flush throws, the
            // next call tries again.
            if (this.m_FlushNeeded)
            {
                this.FlushByTableName(this.m_InternalTableName);
                this.m_FlushNeeded = false;
            }
        }

        /// <summary>
        /// Query the requested row from the calibration file.
        /// </summary>
        /// <param name="selectIndex">The index that is required to be matched.</param>
        /// <param name="conn">The data connection to use in the query.</param>
        /// <typeparam name="T">The generic type of the calibration table to query</typeparam>
        /// <returns>The query result</returns>
        private IQueryable<T> QueryRow<T>(int selectIndex, DataConnection conn) where T : class, IMixerCalTable
        {
            // Equals on the Index property is turned by linq2db into an SQL equality filter on the
            // key column.
            return conn.GetTable<T>().Where(calFile => calFile.Index.Equals(selectIndex));
        }

        /// <summary>
        /// Gets a mixer row out of the mixer cal file.
        /// </summary>
        /// <param name="index">The index to search in the cal file</param>
        /// <typeparam name="T">The type of the generic cal file table type. This should be a dynamically built type to suit the specific settings of
        /// this row of the CalFile class is looking at.</typeparam>
        /// <returns>The mixer at the given index</returns>
        private MixerRow GetFileRow<T>(int index) where T : class, IMixerCalTable
        {
            MixerRow row = new MixerRow();
            // A pending update takes precedence over the database, so reads see unsaved edits. The
            // stored instance is returned, not a copy, so changing the returned row changes the
            // pending edit.
            if (this.m_PendingUpdates.ContainsKey(index))
            {
                row = this.m_PendingUpdates[index];
                return row;
            }

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var query = this.QueryRow<T>(index, this.m_Factory.DataConnection);
                foreach (var queryItem in query)
                {
                    row = new MixerRow(queryItem.LOHarmonic, queryItem.Doubler, queryItem.MinFreq, queryItem.MaxFreq, queryItem.CutoffMinFreq, queryItem.CutoffMaxFreq, queryItem.LPFMinLOFreq, queryItem.LPFMaxLOFreq);
                    // Index is the primary key, so at most one row can match; the loop only reads
                    // the first one.
                    break;
                }
            }

            // Pending adds are checked only when the database has no row, so a database row wins
            // over a pending add with the same index.
            if (!row.RowFound)
            {
                if (this.m_PendingAdds.ContainsKey(index))
                {
                    row = this.m_PendingAdds[index];
                }
            }

            return row;
        }

        /// <summary>
        /// Sets a row in the mixer file.
        /// </summary>
        /// <param name="index">The table index to modify.</param>
        /// <param name="valueRow">The mixer row to set into the file</param>
        /// <param name="addRow">A boolean value that indicates the row should be added if it is not found.</param>
        /// <typeparam name="T">The type of the generic cal file table type. This should be a dynamically built type to suit the specific settings of
        /// this row of the CalFile class is looking at.</typeparam>
        /// <returns>Whether or not the row was found and modified</returns>
        private bool SetFileRow<T>(int index, MixerRow valueRow, bool addRow) where T : class, IMixerCalTable, new()
        {
            bool found = false;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var query = this.QueryRow<T>(index, this.m_Factory.DataConnection);
                foreach (var self in query)
                {
                    found = true;
                    break;
                }
            }

            // A row that exists in the database always goes to pending updates, whatever addRow
            // says; the value only reaches the table once AddNewIndexes and a flush have run.
            if (found)
            {
                this.m_PendingUpdates[index] = valueRow;
                this.SendItemChanged(index, valueRow);
                return true;
            }

            // An index already waiting to be added is replaced, even when addRow is false, so a
            // pending add can still be edited before it is saved.
            if (this.m_PendingAdds.ContainsKey(index))
            {
                this.m_PendingAdds[index] = valueRow;
                this.SendItemChanged(index, valueRow);
                return true;
            }

            // Only here can a brand-new index be created; the indexer setter and the single-column
            // setters pass false and report failure for unknown indices.
            if (addRow)
            {
                this.m_PendingAdds[index] = valueRow;
                this.SendItemChanged(index, valueRow);
                return true;
            }

            // No listener is notified when nothing was stored.
            return false;
        }
        
        /// <summary>
        /// Add any new indices that are scheduled to be added
        /// </summary>
        /// <typeparam name="T">The type of the generic cal file table type. This should be a dynamically built type to suit the specific settings of
        /// this row of the CalFile class is looking at.</typeparam>
        private void AddNewIndexes<T>() where T : class, IMixerCalTable, new()
        {
            // Adds are queued as inserts and updates as updates, and each dictionary is then
            // cleared, so calling this twice without new edits queues nothing more.
            foreach (var currentDictionaryLine in this.m_PendingAdds)
            {
                T dbTable = new T 
                { 
                    Index = currentDictionaryLine.Key, 
                    LOHarmonic = currentDictionaryLine.Value.LOHarmonic, 
                    Doubler = currentDictionaryLine.Value.Doubler,
                    MaxFreq = currentDictionaryLine.Value.MaxFreq, 
                    MinFreq = currentDictionaryLine.Value.MinFreq, 
                    CutoffMaxFreq = currentDictionaryLine.Value.CutoffMaxFreq,
                    CutoffMinFreq = currentDictionaryLine.Value.CutoffMinFreq, 
                    LPFMaxLOFreq = currentDictionaryLine.Value.LPFMaxLOFreq,
                    LPFMinLOFreq = currentDictionaryLine.Value.LPFMinLOFreq
                };
                
                this.m_NeededInserts.Add(dbTable);
                // The flag is raised only when at least one row was queued, so FlushTable does
                // nothing on an empty pass.
                this.m_FlushNeeded = true;
            }

            this.m_PendingAdds.Clear();

            foreach (var currentUpdateLine in this.m_PendingUpdates)
            {
                T dbTable = new T
                {
                    Index = currentUpdateLine.Key,
                    LOHarmonic = currentUpdateLine.Value.LOHarmonic,
                    Doubler = currentUpdateLine.Value.Doubler,
                    MaxFreq = currentUpdateLine.Value.MaxFreq,
                    MinFreq = currentUpdateLine.Value.MinFreq,
                    CutoffMaxFreq = currentUpdateLine.Value.CutoffMaxFreq,
                    CutoffMinFreq = currentUpdateLine.Value.CutoffMinFreq,
                    LPFMaxLOFreq = currentUpdateLine.Value.LPFMaxLOFreq,
                    LPFMinLOFreq = currentUpdateLine.Value.LPFMinLOFreq
                };

                this.m_NeededUpdates.Add(dbTable);
                this.m_FlushNeeded = true;
            }

            this.m_PendingUpdates.Clear();
        }

        /// <summary>
        /// Copy all data from another database into this one.
        /// </summary>
        /// <param name="fromDb">The other database connection to suck data from.</param>
        /// <typeparam name="T">The type of the generic cal file table type. This should be a dynamically built type to suit the specific settings of
        /// this row of the CalFile class is looking at.</typeparam>
        private void Copy<T>(DbConnection fromDb) where T : class, IMixerCalTable
        {
            List<T> eachRow;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // Every existing row is queued for deletion and submitted before the bulk load
                // starts, so the source rows go into an empty table and do not clash on the Index
                // key.
                var queriedDict = from calFile in this.m_Factory.DataConnection.GetTable<T>() select calFile;
                eachRow = queriedDict.ToList();
                this.m_NeededDeletes.AddRange(eachRow);
            }

            this.SafeSubmit();

            try
            {
                DbCommand selCmd = fromDb.CreateCommand();
                // The select is built from this file's table name and column list, so the source
                // database must hold a table with the same name and matching columns.
                selCmd.CommandText = GetSelectStatementWithAllColumnNames(this.m_InternalTableName, this.m_Factory.ConnectionString);
                selCmd.CommandTimeout = 240;

                using (DbDataReader copyDataReader = selCmd.ExecuteReader())
                {
                    var helper = new BulkCopyHelper(this.m_Factory.ConnectionString);
                    try
                    {
                        helper.DestinationTableName = this.m_InternalTableName;
                        helper.WriteToServer(copyDataReader);
                    }
                    catch (Exception e)
                    {
                        // The new exception keeps only the message of the original one, not its type
                        // or stack trace. The rows deleted above are put back below.
                        throw new Exception("Error in Copy" + Environment.NewLine + e.Message);
                    }
                }
            }
            catch
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    IDbCommand restoreCommand = this.m_Factory.DataConnection.CreateCommand();
                    restoreCommand.CommandText = "DELETE FROM " + this.m_InternalTableName;
                    restoreCommand.CommandTimeout = 5000;
                    restoreCommand.ExecuteNonQuery();
                    this.m_NeededInserts.AddRange(eachRow);
                }

                this.SafeSubmit();
                throw;
            }
        }

        /// <summary>
        /// Clears the table by sending a delete request to the data connection and copies the given values into it.
        /// </summary>
        /// <param name="values">The mixer values to copy into the file</param>
        /// <typeparam name="T">The generic type of the calibration table to query</typeparam>
        private void Copy<T>(Dictionary<int, MixerRow> values) where T : class, IMixerCalTable, new()
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                IDbCommand command = this.m_Factory.DataConnection.CreateCommand();
                // The table is emptied with a direct statement rather than queued deletes; if it
                // fails, the error is traced and no rows are inserted.
                command.CommandText = "DELETE FROM " + this.m_InternalTableName;
                command.CommandTimeout = 5000;
                try
                {
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    PhysicsTrace.Trace(TraceEventType.Critical, "Error deleting table entries: {0}", e.Message);
                    return;
                }
            }

            // An empty dictionary leaves the table empty once the delete has succeeded.
            foreach (var currentKeyGroup in values)
            {
                T transferTable = new T 
                { 
                   Index = currentKeyGroup.Key,
                   LOHarmonic = currentKeyGroup.Value.LOHarmonic,
                   Doubler = currentKeyGroup.Value.Doubler,
                   MaxFreq = currentKeyGroup.Value.MaxFreq,
                   MinFreq = currentKeyGroup.Value.MinFreq,
                   CutoffMaxFreq = currentKeyGroup.Value.CutoffMaxFreq,
                   CutoffMinFreq = currentKeyGroup.Value.CutoffMinFreq,
                   LPFMaxLOFreq = currentKeyGroup.Value.LPFMaxLOFreq,
                   LPFMinLOFreq = currentKeyGroup.Value.LPFMinLOFreq
                };
                this.m_NeededInserts.Add(transferTable);
            }

            this.SafeSubmit();
        }

        /// <summary>
        /// Notify all configured listeners.
        /// </summary>
        /// <typeparam name="T">The generic type of the calibration table to query</typeparam>
        private void NotifyAll<T>() where T : class, IMixerCalTable, new()
        {
            List<T> eachRow;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var queriedRows = from calfile in this.m_Factory.DataConnection.GetTable<T>() select calfile;
                eachRow = queriedRows.ToList();
            }

            foreach (var currentRow in eachRow)
            {
                MixerRow row;
                // For rows with a pending update, listeners get the unsaved values. Rows that
                // exist only as pending adds are not announced, because the loop runs over
                // database rows.
                if (this.m_PendingUpdates.ContainsKey(currentRow.Index))
                {
                    row = this.m_PendingUpdates[currentRow.Index];
                }
                else
                {
                    row = new MixerRow(currentRow.LOHarmonic, currentRow.Doubler, currentRow.MinFreq, currentRow.MaxFreq, currentRow.CutoffMinFreq, currentRow.CutoffMaxFreq, currentRow.LPFMinLOFreq, currentRow.LPFMaxLOFreq);
                }

                this.SendItemChanged(currentRow.Index, row);
            }
        }

        /// <summary>
        /// A utility method that some bulk copying requires.
        /// </summary>
        /// <typeparam name="T">The generic type of the calibration table to query</typeparam>
        /// <returns>A list of all indices in the table and the pending adds.</returns>
        private List<int> GetIndices<T>() where T : class, IMixerCalTable
        {
            List<int> returnList;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                returnList = (from calFile in this.m_Factory.DataConnection.GetTable<T>() select calFile.Index).ToList();
            }

            // Pending adds are appended after the database indices, so the list is not sorted.
            // Since SetFileRow sends an index that is already in the database to updates, not
            // adds, no index should show up twice.
            returnList.AddRange(this.m_PendingAdds.Keys.ToArray());

            return returnList;
        }

        /// <summary>
        /// Returns the fake internal table for this type.
        /// NOTE: This can only be used for serialization.
        /// </summary>
        /// <typeparam name="T">The generic table type to build an internal table of</typeparam>
        /// <returns>The <see cref="ITable"/> for this gencal type.</returns>
        private object GetInternalTable<T>() where T : class, IMixerCalTable
        {
            ITable<T> calFile;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // The returned table is a query object bound to the shared connection, not loaded
                // data.
                calFile = this.m_Factory.DataConnection.GetTable<T>();
            }

            return calFile;
        }

        /// <summary>
        /// Send the mixer cal file item changed event
        /// fired when an item gets updated in the file.
        /// </summary>
        /// <param name="index">The row index that is being modified.</param>
        /// <param name="value">The mixer row that is taking place of the row at the index.</param>
        private void SendItemChanged(int index, MixerRow value)
        {
            // Listeners run on the caller's thread, usually while MainDataConnectionLock is held,
            // so a handler that waits for another thread needing that lock can deadlock.
            if (this.ItemChanged != null)
            {
                this.ItemChanged(this, new MixerCalFileChangedEventArgs(index, value));
            }
        }

        /// <summary>
        /// Initialize the cal file. Called automatically before any internal data call.
        /// </summary>
        protected override void Initialize()
        {
            if (!this.m_Initialized)
            {
                // Reset the file name to the original file name. This may change if a family
                // is requested.
                string newName = this.m_FileName + this.m_FileNameExtension;

                // If a family is requested and the family is within those available,
                // attempt to find the family table.
                if (this.m_FamilyList != null)
                {
                    if (this.m_CurrentFamily != null)
                    {
                        if (this.m_FamilyList.Contains(this.m_CurrentFamily, StringComparer.InvariantCultureIgnoreCase))
                        {
                            // The family table name is the base name plus extension, an underscore
                            // and the family, matched without regard to case; for base "Mix",
                            // extension ".cal" and family "B" the table is "Mix.cal_B".
                            newName = this.m_FileName + this.m_FileNameExtension + "_" + this.m_CurrentFamily;
                        }
                    }
                }

                // The value column is resolved once, the first time this runs: a set
                // CurrentValueColumn wins, then a non-empty DefaultValueColumn, then "Value".
                if (this.CurrentValueColumn == null)
                {
                    // If the value column was not set, prefer the DefaultValueColumn property.
                    if (this.DefaultValueColumn == null || this.DefaultValueColumn.Equals(string.Empty))
                    {
                        this.CurrentValueColumn = "Value";
                    }
                    else
                    {
                        this.CurrentValueColumn = this.DefaultValueColumn;
                    }
                }

                // The table type is built at runtime, so every data method below is closed over it
                // by reflection; the reflected method names must match the private generic methods
                // exactly, or GetMethod returns null and MakeGenericMethod throws a
                // NullReferenceException.
                this.m_GenCalTableType = this.BuildCalTableType(newName);

                MethodInfo tmpGetRow = typeof(MixerCalFile).GetMethod("GetFileRow", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                this.m_GetRowGenericMethod = tmpGetRow.MakeGenericMethod(this.m_GenCalTableType);

                MethodInfo tmpSetRow = typeof(MixerCalFile).GetMethod("SetFileRow", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                this.m_SetRowGenericMethod = tmpSetRow.MakeGenericMethod(this.m_GenCalTableType);

                MethodInfo tmpAddNewIndices = typeof(MixerCalFile).GetMethod("AddNewIndexes", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                this.m_AddNewIndexesGenericMethod = tmpAddNewIndices.MakeGenericMethod(this.m_GenCalTableType);

                // Copy is overloaded, so the parameter list picks the DbConnection overload;
                // without it GetMethod would find two matches and throw an
                // AmbiguousMatchException.
                MethodInfo tmpCopy = typeof(MixerCalFile).GetMethod("Copy", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[] { typeof(DbConnection) }, null);
                this.m_CopyGenericMethod = tmpCopy.MakeGenericMethod(this.m_GenCalTableType);

                MethodInfo tmpNotify = typeof(MixerCalFile).GetMethod("NotifyAll", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                this.m_NotifyAllGenericMethod = tmpNotify.MakeGenericMethod(this.m_GenCalTableType);

                MethodInfo tmpGetIndices = typeof(MixerCalFile).GetMethod("GetIndices", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                this.m_GetIndicesGenericMethod = tmpGetIndices.MakeGenericMethod(this.m_GenCalTableType);

                MethodInfo tmpGetInternalTable = typeof(MixerCalFile).GetMethod("GetInternalTable", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                this.m_GetInternalTableGenericMethod = tmpGetInternalTable.MakeGenericMethod(this.m_GenCalTableType);

                // The flag is set last, so a failure while building the type or resolving a method
                // leaves the file uninitialized and the next call tries again.
                this.m_Initialized = true;
            }
        }

        /// <summary>
        /// Clear any modification before the initialization has begun.
        /// </summary>
        protected override void ClearPendingAdds()
        {
            // Both add and update buffers are dropped, so every unsaved edit is lost, not only the
            // adds.
            this.m_PendingAdds.Clear();
            this.m_PendingUpdates.Clear();
        }

        /// <summary>
        /// Validate that this class has proper handlers established.
        /// </summary>
        /// <returns>A value indicating that the appropriate handlers were established for this object.</returns>
        protected override bool ValidItemChangedHandler()
        {
            // True when at least one listener is attached to ItemChanged.
            return this.ItemChanged != null;
        }
        
        /// <summary>
        /// Build the class type for the given CalFile. Uses ModuleBuilder, System.Reflection, and Reflection.Emit to
        /// dynamically attach values to the table needed to call the appropriate table names and columns.
        /// </summary>
        /// <param name="tableName">The internal table name the class should be modeled after.</param>
        /// <returns>The type build-object.</returns>
        private Type BuildCalTableType(string tableName)
        {
            // The table name is stored here because flushing and both Copy overloads address the
            // table by this name, not by the generated type.
            this.m_InternalTableName = tableName;

            AssemblyName assemblyName = new AssemblyName("GenericCalTable");
            // Every call defines a new dynamic assembly named "GenericCalTable", so each
            // MixerCalFile that initializes gets its own distinct type even when table names
            // repeat.
            AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
            ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule(assemblyName.Name);
            TypeBuilder typeBuilder = moduleBuilder.DefineType(tableName, TypeAttributes.Public);

            typeBuilder.AddInterfaceImplementation(typeof(IMixerCalTable));
            Type calTableTypeInterface = typeof(IMixerCalTable);

            PropertyBuilder pb_Index = BuildFieldAndProperty(typeBuilder, "Index", typeof(int), calTableTypeInterface);
            PropertyBuilder pb_LOHarmonic = BuildFieldAndProperty(typeBuilder, "LOHarmonic", typeof(int), calTableTypeInterface);
            PropertyBuilder pb_Doubler = BuildFieldAndProperty(typeBuilder, "Doubler", typeof(bool), calTableTypeInterface);
            PropertyBuilder pb_MinFreq = BuildFieldAndProperty(typeBuilder, "MinFreq", typeof(double), calTableTypeInterface);
            PropertyBuilder pb_MaxFreq = BuildFieldAndProperty(typeBuilder, "MaxFreq", typeof(double), calTableTypeInterface);
            PropertyBuilder pb_CutoffMinFreq = BuildFieldAndProperty(typeBuilder, "CutoffMinFreq", typeof(double), calTableTypeInterface);
            PropertyBuilder pb_CutoffMaxFreq = BuildFieldAndProperty(typeBuilder, "CutoffMaxFreq", typeof(double), calTableTypeInterface);
            PropertyBuilder pb_LPFMinLOFreq = BuildFieldAndProperty(typeBuilder, "LPFMinLOFreq", typeof(double), calTableTypeInterface);
            PropertyBuilder pb_LPFMaxLOFreq = BuildFieldAndProperty(typeBuilder, "LPFMaxLOFreq", typeof(double), calTableTypeInterface);

            Type t = typeof(TableAttribute);
            PropertyInfo[] pi = t.GetProperties();
            // The table name is set through the first property returned by GetProperties on
            // TableAttribute, so this depends on that property's position in the reflected order.
            CustomAttributeBuilder cb_Table = new CustomAttributeBuilder(typeof(TableAttribute).GetConstructor(Type.EmptyTypes), new object[] { }, new[] { pi[0] }, new object[] { tableName });
            typeBuilder.SetCustomAttribute(cb_Table);

            Type ta = typeof(ColumnAttribute);
            // Index is the only primary key and has no explicit Name, so its column name comes
            // from the property name "Index"; QueryRow filters on it.
            CustomAttributeBuilder cb_Index = new CustomAttributeBuilder(ta.GetConstructor(Type.EmptyTypes), new object[] { }, new[] { ta.GetProperty("Storage"), ta.GetProperty("DbType"), ta.GetProperty("IsPrimaryKey") }, new object[] { "m_Index", "Int NOT NULL", true });
            pb_Index.SetCustomAttribute(cb_Index);

            CustomAttributeBuilder cb_LOHarmonic = new CustomAttributeBuilder(ta.GetConstructor(Type.EmptyTypes), new object[] { }, new[] { ta.GetProperty("Name"), ta.GetProperty("Storage"), ta.GetProperty("DbType") }, new object[] { "LOHarmonic", "m_LOHarmonic", "Int NOT NULL" });
            pb_LOHarmonic.SetCustomAttribute(cb_LOHarmonic);

            CustomAttributeBuilder cb_Doubler = new CustomAttributeBuilder(ta.GetConstructor(Type.EmptyTypes), new object[] { }, new[] { ta.GetProperty("Name"), ta.GetProperty("Storage"), ta.GetProperty("DbType") }, new object[] { "Doubler", "m_Doubler", "Boolean NOT NULL" });
            pb_Doubler.SetCustomAttribute(cb_Doubler);

            CustomAttributeBuilder cb_Value = new CustomAttributeBuilder(ta.GetConstructor(Type.EmptyTypes), new object[] { }, new[] { ta.GetProperty("Name"), ta.GetProperty("Storage"), ta.GetProperty("DbType") }, new object[] { "MinFreq", "m_MinFreq", "Double NOT NULL" });
            pb_MinFreq.SetCustomAttribute(cb_Value);

            CustomAttributeBuilder cb_MaxFreq = new CustomAttributeBuilder(ta.GetConstructor(Type.EmptyTypes), new object[] { }, new[] { ta.GetProperty("Name"), ta.GetProperty("Storage"), ta.GetProperty("DbType") }, new object[] { "MaxFreq", "m_MaxFreq", "Double NOT NULL" });
            pb_MaxFreq.SetCustomAttribute(cb_MaxFreq);

            CustomAttributeBuilder cb_CutoffMinFreq = new CustomAttributeBuilder(ta.GetConstructor(Type.EmptyTypes), new object[] { }, new[] { ta.GetProperty("Name"), ta.GetProperty("Storage"), ta.GetProperty("DbType") }, new object[] { "CutoffMinFreq", "m_CutoffMinFreq", "Double NOT NULL" });
            pb_CutoffMinFreq.SetCustomAttribute(cb_CutoffMinFreq);

            CustomAttributeBuilder cb_CutoffMaxFreq = new CustomAttributeBuilder(ta.GetConstructor(Type.EmptyTypes), new object[] { }, new[] { ta.GetProperty("Name"), ta.GetProperty("Storage"), ta.GetProperty("DbType") }, new object[] { "CutoffMaxFreq", "m_CutoffMaxFreq", "Double NOT NULL" });
            pb_CutoffMaxFreq.SetCustomAttribute(cb_CutoffMaxFreq);

            CustomAttributeBuilder cb_LPFMinLOFreq = new CustomAttributeBuilder(ta.GetConstructor(Type.EmptyTypes), new object[] { }, new[] { ta.GetProperty("Name"), ta.GetProperty("Storage"), ta.GetProperty("DbType") }, new object[] { "LPFMinLOFreq", "m_LPFMinLOFreq", "Double NOT NULL" });
            pb_LPFMinLOFreq.SetCustomAttribute(cb_LPFMinLOFreq);

            CustomAttributeBuilder cb_LPFMaxLOFreq = new CustomAttributeBuilder(ta.GetConstructor(Type.EmptyTypes), new object[] { }, new[] { ta.GetProperty("Name"), ta.GetProperty("Storage"), ta.GetProperty("DbType") }, new object[] { "LPFMaxLOFreq", "m_LPFMaxLOFreq", "Double NOT NULL" });
            pb_LPFMaxLOFreq.SetCustomAttribute(cb_LPFMaxLOFreq);

            // CreateType must come after every property and attribute is defined; anything added
            // to the builder afterwards is not part of the returned type.
            return typeBuilder.CreateType();
        }
    }
}
