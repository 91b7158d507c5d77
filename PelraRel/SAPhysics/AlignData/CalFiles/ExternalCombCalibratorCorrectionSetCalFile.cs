/*
 * Stores external comb calibrator correction sets in five linked database tables. Set rows and
 * state rows are keyed by 16-byte GUIDs, and each state points at its set through SetID.
 * Path-element, metadata and data rows are keyed by an integer Index: a path element points at a
 * state through StateID, and metadata and data rows point at a path element through PathElementID.
 * On first use Initialize emits one mapped row type per table at run time and wraps each in a
 * nested table class whose generic private methods are bound to that type by reflection. Edits are
 * staged per table as pending adds, pending updates and queued deletes, and Update turns them into
 * insert and update objects that each table's SafeSubmit applies before FlushTable runs. Database
 * work runs under AlignDataFactory.MainDataConnectionLock, and most public members return early,
 * false or a blank row when NoDirectAccess is set, while ItemChanged, ItemDeleted and Blanked
 * report changes to listeners.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using PelraRel.Physics.Logging;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Cal file whose content spans five tables. The set-level members treat a set row plus its
    /// States list as one record across the set and state tables, while path elements and their
    /// metadata and data rows are handled through separate index-based calls.
    /// </summary>
    public class ExternalCombCalibratorCorrectionSetCalFile : BaseCalFile
    {
        /// <summary>
        /// Each of these names is used twice by BuildCalTableType: as the name of the emitted row
        /// type and as the value of its TableAttribute. They need to be set before the first call
        /// that runs Initialize, because the types and table wrappers are built only once. The set
        /// table's name is not set here; Initialize derives it from the file name.
        /// </summary>
        public string StateTableName;
        public string ElementTableName;
        public string MetaDataTableName;
        public string DataTableName;
        /// <summary>
        /// When true, Initialize does nothing and the set-level members skip the database. The
        /// indexer returns a blank row and ignores writes, and IDs is empty. DeleteRow, SetRow and
        /// AddPathElements return false, InternalTable returns a bare object, and Update, Blank,
        /// CopyFrom and DoNotify do nothing.
        /// </summary>
        public bool NoDirectAccess;
        /// <summary>
        /// Table wrappers created together by Initialize; they stay null until then. Members that
        /// do not call Initialize themselves, such as GetPathElements and RemovePathElements, need
        /// an earlier call to have built them.
        /// </summary>
        CorrectionSetTable m_SetTable;
        CorrectionStateTable m_StateTable;
        CorrectionPathElementTable m_PathElementTable;
        CorrectionMetaDataTable m_CorrectionMetaDataTable;
        CorrectionDataTable m_CorrectionDataTable;

        /// <summary>
        /// Emitted row types for the state, path-element, metadata and data tables; the set table's
        /// type goes into the inherited m_GenCalTableType instead. Each is handed to its table
        /// wrapper, which closes its generic methods over it.
        /// </summary>
        Type m_StateCalTableType;
        Type m_PathElementCalTableType;
        Type m_MetaDataCalTableType;
        Type m_DataCalTableType;
        /// <summary>
        /// Next free Index for new path-element, metadata and data rows, where -1 means not yet
        /// seeded. The first request reads the table's largest stored Index and adds one, and later
        /// requests count up in memory, so several rows staged before Update get distinct indices.
        /// Example: with data rows stored up to Index 41, three new data rows get 42, 43 and 44.
        /// </summary>
        int m_NextPathElementIndex;
        int m_NextMetaDataElementIndex;
        int m_NextDataElementIndex;

        /// <summary>
        /// ItemChanged carries a set ID and its row, both after a successful SetRow and for each
        /// set during DoNotify. ItemDeleted carries a set ID with either Guid.Empty, for removal of
        /// the whole set, or the ID of the removed state. Blanked fires after Blank has emptied the
        /// set and state tables.
        /// </summary>
        public event ItemChangedEventHandler ItemChanged;
        public event ItemDeletedEventHander ItemDeleted;
        public event BlankedEventHandler Blanked;

        /// <summary>
        /// Signature of ItemChanged listeners; the event args hold the set ID and the set row with
        /// its States list.
        /// </summary>
        public delegate void ItemChangedEventHandler(object sender, ExternalCombCalibratorCorrectionSetChangedEventArgs e);

        /// <summary>
        /// Signature of ItemDeleted listeners; a Guid.Empty state ID in the args stands for removal
        /// of the whole set.
        /// </summary>
        public delegate void ItemDeletedEventHander(object sender, ExternalCombCalibratorCorrectionSetDeletedEventArgs e);

        /// <summary>
        /// Blanked passes only the sender, because every set and state is gone and there is no
        /// single ID to report.
        /// </summary>
        public delegate void BlankedEventHandler(object sender);

        /// <summary>
        /// Counters start at -1 so that the first GetNext...Index call seeds them from the database
        /// instead of starting at zero over rows that already exist.
        /// </summary>
        public ExternalCombCalibratorCorrectionSetCalFile()
        {
            m_NextPathElementIndex = -1;
            m_NextMetaDataElementIndex = -1;
            m_NextDataElementIndex = -1;
        }

        /// <summary>
        /// Gets or sets the set row with the given guid identifier
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ExternalCombCalibratorCorrectionSetRow this[Guid id]
        {
            // Throws IndexOutOfRangeException when GetRow finds the set neither stored nor staged.
            // With NoDirectAccess set it returns an empty row instead of throwing.
            get
            {
                if (NoDirectAccess == false)
                {
                    ExternalCombCalibratorCorrectionSetRow row = GetRow(id);
                    if (row.RowFound == false)
                        throw new IndexOutOfRangeException("Index was not found in the cal file");
                    return row;
                }
                return new ExternalCombCalibratorCorrectionSetRow();
            }
            // Writes through SetRow with addRow false, so only a set that is already stored or
            // already pending can be replaced. States of the stored set that are absent from the
            // new value are queued for deletion. The setter throws when SetRow reports failure,
            // which includes a value carrying a state that is neither stored nor pending. With
            // NoDirectAccess set the write is dropped without notice.
            set
            {
                if (NoDirectAccess == false)
                {
                    bool returnResult = SetRow(id, value, false, false);
                    if (returnResult == false)
                        throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
            }
        }

        /// <summary>
        /// List of each set ID in the cal file
        /// </summary>
        [XmlIgnore()]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public List<Guid> IDs
        {
            get
            {
                // Starts as an empty list so that NoDirectAccess callers get an empty list rather
                // than null.
                List<Guid> ids = new List<Guid>();
                if (NoDirectAccess == false)
                {
                    lock (AlignDataFactory.MainDataConnectionLock)
                    {
                        Initialize();
                        // Comes from the set table: stored IDs followed by IDs only staged as
                        // pending adds. A set added but not yet submitted is therefore listed, and
                        // a set whose delete is only queued still appears until the next Update.
                        ids = m_SetTable.IDs;
                    }
                }
                return ids;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public override object InternalTable
        {
            // Builds the tables before handing out a viewer over this file, so the viewer finds
            // them ready. With NoDirectAccess set a bare object is returned instead.
            get
            {
                if (NoDirectAccess == false)
                {
                    lock (AlignDataFactory.MainDataConnectionLock)
                    {
                        Initialize();
                    }
                    return new ExternalCombCalibrationCalFileViewer(this);
                }
                return new object();
            }
        }

        /// <summary>
        /// Lets the base class check whether anyone listens for ItemChanged before it does any
        /// notification work.
        /// </summary>
        protected override bool ValidItemChangedHandler()
        {
            return ItemChanged != null;
        }

        /// <summary>
        /// Clears only the set table's pending adds and updates. The state table clears its own
        /// pending entries inside its CopyFrom.
        /// </summary>
        protected override void ClearPendingAdds()
        {
            if ((m_SetTable != null))
                m_SetTable.ClearPendingAdds();
        }

        /// <summary>
        /// Pushes every set, with its stored states attached, to ItemChanged listeners, one event
        /// per set. When no listener is attached, nothing runs and the set and state queries are
        /// skipped entirely.
        /// </summary>
        public override void DoNotify()
        {
            //notify parent file handler
            if (NoDirectAccess == false)
            {
                if (ValidItemChangedHandler())
                {
                    lock (AlignDataFactory.MainDataConnectionLock)
                    {
                        Initialize();

                        //Tell the parent file to update the records
                        foreach (Guid id in m_SetTable.IDs)
                        {
                            // Taken from the set table directly, so a pending update wins over the
                            // stored values, and IDs that exist only as pending adds are still
                            // reported.
                            ExternalCombCalibratorCorrectionSetRow row = m_SetTable.GetRow(id);
                            // States are read from the stored table only, so states still pending
                            // as adds are not attached to the reported set.
                            foreach (Guid stateid in m_StateTable.GetStatesBySet(id))
                            {
                                ExternalCombCalibratorCorrectionStateRow stateRow = m_StateTable.GetRow(stateid);
                                row.States.Add(stateRow);
                            }
                            if (ItemChanged != null)
                                ItemChanged(this, new ExternalCombCalibratorCorrectionSetChangedEventArgs(id, row));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes a whole set by queuing a delete for each stored state of the set and then for
        /// the set row, and raises ItemDeleted with Guid.Empty as the state ID. The rows leave the
        /// database only at the next Update. Returns false when the set is neither stored nor
        /// staged.
        /// </summary>
        public bool DeleteRow(Guid id)
        {
            if (NoDirectAccess)
                return false;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();

                ExternalCombCalibratorCorrectionSetRow row = m_SetTable.GetRow(id);
                if (row.RowFound == true)
                {
                    // Listed from the stored table, so only states that are already in the
                    // database get a queued delete here.
                    List<Guid> states = m_StateTable.GetStatesBySet(id);
                    //Remove each set row for the variable states
                    foreach (Guid stateid in states)
                    {
                        m_StateTable.DeleteRow(stateid);
                    }
                    // Also drops a pending add with the same ID, so a set created and deleted
                    // between two Updates is never inserted.
                    m_SetTable.DeleteRow(row);
                    if (ItemDeleted != null)
                        ItemDeleted(this, new ExternalCombCalibratorCorrectionSetDeletedEventArgs(id, Guid.Empty)); //Delete the selector based on the set id
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Removes one state from a set. The state must be found and its SetID must equal setId;
        /// otherwise nothing is queued and the method returns false. When the state is the set's
        /// only stored state, the set row is also queued for deletion, and ItemDeleted fires twice:
        /// first with Guid.Empty for the set, then with the state ID.
        /// </summary>
        public bool DeleteRow(Guid setId, Guid stateId)
        {
            if (NoDirectAccess)
                return false;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();

                ExternalCombCalibratorCorrectionSetRow setRow = m_SetTable.GetRow(setId);
                if (setRow.RowFound == true)
                {
                    ExternalCombCalibratorCorrectionStateRow stateRow = m_StateTable.GetRow(stateId);
                    if (stateRow.RowFound == true)
                    {
                        if (stateRow.SetID == setId)
                        {
                            // Counted before this state's delete is queued. Queued deletes are not
                            // visible to the query, so a count of 1 that includes this state means
                            // it is the only stored state.
                            List<Guid> storedStates = m_StateTable.GetStatesBySet(setId);
                            int stateCount = storedStates.Count;
                            // Example: for a set whose only stored state is S, the list is [S],
                            // its count is 1 and it contains S, so the set row is deleted too.
                            // With stored states S and T the count is 2, and only S is deleted.
                            if (stateCount == 1 && storedStates.Contains(stateId))
                            {
                                m_SetTable.DeleteRow(setRow);
                                if (ItemDeleted != null)
                                    ItemDeleted(this, new ExternalCombCalibratorCorrectionSetDeletedEventArgs(setId, Guid.Empty)); //Delete the selector based on the set id
                            }
                            // The state delete is queued after the set delete. Both reach the
                            // database at the next Update, where the set table submits before the
                            // state table.
                            m_StateTable.DeleteRow(stateId);
                            if (ItemDeleted != null)
                                ItemDeleted(this, new ExternalCombCalibratorCorrectionSetDeletedEventArgs(setId, stateId));
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Reads the stored path elements whose StateID matches stateId; pending adds are not
        /// included. The wrapped method is an iterator, so the query runs when the caller
        /// enumerates the result rather than inside this call.
        /// </summary>
        public IEnumerable<ExternalCombCalibratorCorrectionPathElementRow> GetPathElements(Guid stateId)
        {
            return m_PathElementTable.GetPathElements(stateId);
        }

        /// <summary>
        /// Stages a state's path elements together with their metadata and data rows; nothing
        /// reaches the database until the next Update. The result is true whenever the work ran,
        /// and false only when NoDirectAccess is set.
        /// </summary>
        public bool AddPathElements(Guid stateId, IList<ExternalCombCalibratorCorrectionPathRow> newPathElements)
        {
            bool results = false;
            if (NoDirectAccess == false)
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    // Maps each incoming path-element row to itself, keyed by whatever equality
                    // that row type defines. ToDictionary throws ArgumentException when two
                    // incoming rows are equal under that equality.
                    Dictionary<ExternalCombCalibratorCorrectionPathElementRow, ExternalCombCalibratorCorrectionPathElementRow> existingElementRow = new Dictionary<ExternalCombCalibratorCorrectionPathElementRow, ExternalCombCalibratorCorrectionPathElementRow>
                        (newPathElements.ToDictionary(x => x.PathElementRow, y => y.PathElementRow));
                    // For each stored element of this state that equals an incoming row, the
                    // incoming row takes over the stored Index. The loop below then treats it as a
                    // replacement instead of a new element.
                    foreach (ExternalCombCalibratorCorrectionPathElementRow e in m_PathElementTable.GetPathElements(stateId))
                    {
                        if (existingElementRow.ContainsKey(e))
                        {
                            existingElementRow[e].Index = e.Index;
                        }
                    }

                    foreach (ExternalCombCalibratorCorrectionPathRow p in newPathElements)
                    {
                        // Index -1 marks a new element. It gets the next free path-element index
                        // and is staged as a pending add, and each of its metadata and data rows
                        // gets a fresh index of its own plus a PathElementID pointing at the new
                        // element. Example: with stored path elements up to 9 and metadata up to
                        // 4, the element gets Index 10 and its two metadata rows get 5 and 6, both
                        // with PathElementID 10.
                        if (p.PathElementRow.Index == -1)
                        {
                            p.PathElementRow.Index = GetNextPathElementIndex();
                            // Staged with addRow true, because a freshly counted index is neither
                            // stored nor pending yet and would otherwise be refused.
                            m_PathElementTable.SetRow(p.PathElementRow, true);
                            foreach (ExternalCombCalibratorCorrectionMetaDataRow m in p.MetaDataRows)
                            {
                                m.Index = GetNextMetaDataIndex();
                                m.PathElementID = p.PathElementRow.Index;
                                m_CorrectionMetaDataTable.SetRow(m, true);
                            }
                            foreach (ExternalCombCalibratorCorrectionDataRow d in p.DataRows)
                            {
                                d.Index = GetNextDataIndex();
                                d.PathElementID = p.PathElementRow.Index;
                                m_CorrectionDataTable.SetRow(d, true);
                            }
                        }
                        else
                        {
                            // First delete
                            m_CorrectionMetaDataTable.DeleteRowsByPathElement(p.PathElementRow.Index);
                            m_CorrectionDataTable.DeleteRowsByPathElement(p.PathElementRow.Index);
                            // An existing element keeps its Index, and its own row is not staged
                            // again. Its stored metadata and data rows were queued for deletion
                            // just above and are replaced by the incoming ones under fresh
                            // indices. SafeSubmit runs deletes before inserts, so the old rows are
                            // gone before the new ones arrive.
                            foreach (ExternalCombCalibratorCorrectionMetaDataRow m in p.MetaDataRows)
                            {
                                m.Index = GetNextMetaDataIndex();
                                m.PathElementID = p.PathElementRow.Index;
                                m_CorrectionMetaDataTable.SetRow(m, true);
                            }
                            foreach (ExternalCombCalibratorCorrectionDataRow d in p.DataRows)
                            {
                                d.Index = GetNextDataIndex();
                                d.PathElementID = p.PathElementRow.Index;
                                m_CorrectionDataTable.SetRow(d, true);
                            }
                        }
                    }
                    results = true;
                }
            }
            return results;
        }

        /// <summary>
        /// Queues deletes for the stored path element with this Index and for every stored metadata
        /// and data row that points at it. Nothing changes in the database until Update.
        /// </summary>
        public void RemovePathElements(ExternalCombCalibratorCorrectionPathElementRow row)
        {
            m_PathElementTable.DeleteRow(row.Index);
            m_CorrectionMetaDataTable.DeleteRowsByPathElement(row.Index);
            m_CorrectionDataTable.DeleteRowsByPathElement(row.Index);
        }

        /// <summary>
        /// Searches the stored path elements that share the row's StateID and returns the Index of
        /// the first one that Match accepts, or -1 when none does. Pending adds are not searched.
        /// </summary>
        public int FindPathElementIndex(ExternalCombCalibratorCorrectionPathElementRow pathElement)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                ExternalCombCalibratorCorrectionPathElementRow e = m_PathElementTable.FindMatchingRow(pathElement);
                if (e.RowFound)
                    return e.Index;
                else
                    return -1;
            }
        }

        /// <summary>
        /// Returns the stored data rows whose PathElementID equals index. The rows are read while
        /// the caller enumerates the result, and staged rows are not included.
        /// </summary>
        public IEnumerable<ExternalCombCalibratorCorrectionDataRow> GetCorrectionData(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return m_CorrectionDataTable.GetRowsByPathElement(index);
            }
        }

        /// <summary>
        /// Builds the five row types and the table wrappers once per instance. m_Initialized is set
        /// only after all of them exist, so an exception partway through leaves it false and the
        /// next call starts over.
        /// </summary>
        protected override void Initialize()
        {
            if ((m_Initialized == false && NoDirectAccess == false))
            {
                // Example: file name "Comb" with extension ".x" and current family "B", where the
                // family list contains "b" (compared ignoring case), gives the set table
                // "Comb.x_B". Without a family list, or when the family is not listed, the name is
                // "Comb.x".
                string SetTableName = m_FileName + m_FileNameExtension;
                if ((m_FamilyList != null) && m_CurrentFamily != null)
                {
                    if ((m_FamilyList.Contains(m_CurrentFamily, StringComparer.InvariantCultureIgnoreCase)))
                        SetTableName = m_FileName + m_FileNameExtension + "_" + m_CurrentFamily;
                }
                // Chooses the value column only once: DefaultValueColumn when it is set and
                // non-empty, otherwise "Value". An already set CurrentValueColumn is left alone.
                if ((CurrentValueColumn == null))
                {
                    if ((DefaultValueColumn == null) || (DefaultValueColumn.Equals("")))
                        CurrentValueColumn = "Value";
                    else
                        CurrentValueColumn = DefaultValueColumn;
                }
                // Each TableData names a column, the property type on the emitted row type, and
                // the DB type text placed in its ColumnAttribute. Passing true below gives the set
                // table a 16-byte GUID key in addition to these columns.
                List<TableData> setSettings = new List<TableData>();
                setSettings.Add(new TableData("Name", typeof(string), "vchar(50)"));
                setSettings.Add(new TableData("CalibratorType", typeof(string), "char(15) NOT NULL"));
                setSettings.Add(new TableData("Port", typeof(string), "char(15) NOT NULL"));
                setSettings.Add(new TableData("FrequencyOffset", typeof(double), "Double NOT NULL"));
                m_GenCalTableType = BuildCalTableType(SetTableName, typeof(ICombCalibratorCorrectionSetCalTable), setSettings, true);

                // SetID holds the owning set's GUID as 16 bytes; GetStatesBySet compares it with
                // setId.ToByteArray().
                List<TableData> stateSettings = new List<TableData>();
                stateSettings.Add(new TableData("SetID", typeof(byte[]), "BINARY(16) NOT NULL"));
                stateSettings.Add(new TableData("Name", typeof(string), "varchar(50)"));
                stateSettings.Add(new TableData("UserEnabled", typeof(bool), "BIT NOT NULL"));
                stateSettings.Add(new TableData("CalibrationType", typeof(string), "varchar(15) NOT NULL"));
                stateSettings.Add(new TableData("FrequencyStart", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("FrequencyStop", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("FrequencyStep", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("IFType", typeof(string), "varchar(500) NOT NULL"));
                stateSettings.Add(new TableData("LOMode", typeof(string), "varchar(500) NOT NULL"));
                stateSettings.Add(new TableData("PreAmpMode", typeof(string), "varchar(500) NOT NULL"));
                stateSettings.Add(new TableData("UsePreselector", typeof(bool), "BIT NOT NULL"));
                stateSettings.Add(new TableData("UseRFPreselector", typeof(bool), "BIT NOT NULL"));
                stateSettings.Add(new TableData("DCCoupled", typeof(bool), "BIT NOT NULL"));
                stateSettings.Add(new TableData("LowBandSwitchBypass", typeof(bool), "BIT NOT NULL"));
                stateSettings.Add(new TableData("MatchState", typeof(bool), "BIT NOT NULL"));
                stateSettings.Add(new TableData("LastCalibration", typeof(DateTime), "TIMESTAMP NOT NULL"));
                stateSettings.Add(new TableData("MechanicalAttenuatorRangeType", typeof(string), "varchar(15) NOT NULL"));
                stateSettings.Add(new TableData("MechanicalAttenuatorRangeStart", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("MechanicalAttenuatorRangeStop", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("MechanicalAttenuatorRangeStep", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("ElectricalAttenuatorRangeType", typeof(string), "varchar(15) NOT NULL"));
                stateSettings.Add(new TableData("ElectricalAttenuatorRangeStart", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("ElectricalAttenuatorRangeStop", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("ElectricalAttenuatorRangeStep", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("IFAttenuatorRangeType", typeof(string), "varchar(15) NOT NULL"));
                stateSettings.Add(new TableData("IFAttenuatorRangeStart", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("IFAttenuatorRangeStop", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("IFAttenuatorRangeStep", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("SecondInputAttenuatorRangeType", typeof(string), "varchar(15) NOT NULL"));
                stateSettings.Add(new TableData("SecondInputAttenuatorRangeStart", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("SecondInputAttenuatorRangeStop", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("SecondInputAttenuatorRangeStep", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("IFStepGain", typeof(bool), "BIT NOT NULL"));
                stateSettings.Add(new TableData("PreFilterEnable", typeof(bool), "BIT NOT NULL"));
                stateSettings.Add(new TableData("PreFilterBandwidth", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("ImageShiftType", typeof(string), "VARCHAR(500) NOT NULL"));
                stateSettings.Add(new TableData("ImageShiftFrequency", typeof(double), "Double NOT NULL"));
                stateSettings.Add(new TableData("MixerSetup", typeof(byte[]), "Blob NOT NULL"));
                m_StateCalTableType = BuildCalTableType(StateTableName, typeof(ICombCalibratorCorrectionStateCalTable), stateSettings, true);

                // Path elements get an integer Index key from the false flag below, and hold their
                // state's GUID in StateID, which QueryByStateID matches.
                List<TableData> pathElementSettings = new List<TableData>();
                pathElementSettings.Add(new TableData("StateID", typeof(byte[]), "BINARY(16) NOT NULL"));
                pathElementSettings.Add(new TableData("IFType", typeof(string), "varchar(50) NOT NULL"));
                pathElementSettings.Add(new TableData("LOMode", typeof(string), "varchr(50) NOT NULL"));
                pathElementSettings.Add(new TableData("PreAmpMode", typeof(string), "varchar(50) NOT NULL"));
                pathElementSettings.Add(new TableData("MechanicalAttenuation", typeof(double), "Double NOT NULL"));
                pathElementSettings.Add(new TableData("MechanicalAttenuatorBypass", typeof(bool), "BIT NOT NULL"));
                pathElementSettings.Add(new TableData("ElectricalAttenuation", typeof(double), "Double NOT NULL"));
                pathElementSettings.Add(new TableData("ElectricalAttenuatorBypass", typeof(bool), "BIT NOT NULL"));
                pathElementSettings.Add(new TableData("IFAttenuation", typeof(double), "Double NOT NULL"));
                pathElementSettings.Add(new TableData("BandBreak", typeof(int), "Int NOT NULL"));
                pathElementSettings.Add(new TableData("SecondInputAttenuation", typeof(double), "Double NOT NULL"));
                pathElementSettings.Add(new TableData("ImageShiftType", typeof(string), "varchar(50) NOT NULL"));
                m_PathElementCalTableType = BuildCalTableType(ElementTableName, typeof(ICombCalibratorCorrectionPathElementCalTable), pathElementSettings, false);

                // Metadata and data rows carry their path element's Index in PathElementID, the
                // column that DeleteRowsByPathElement and GetRowsByPathElement filter on.
                List<TableData> metaDataSettings = new List<TableData>();
                metaDataSettings.Add(new TableData("PathElementID", typeof(int), "Int NOT NULL"));
                metaDataSettings.Add(new TableData("TypeID", typeof(int), "Int NOT NULL"));
                metaDataSettings.Add(new TableData("Value", typeof(double), "Double NOT NULL"));
                metaDataSettings.Add(new TableData("StringValue", typeof(string), "varchar(50) NOT NULL"));
                m_MetaDataCalTableType = BuildCalTableType(MetaDataTableName, typeof(ICombCalibratorCorrectionMetaDataCalTable), metaDataSettings, false);

                List<TableData> dataSettings = new List<TableData>();
                dataSettings.Add(new TableData("PathElementID", typeof(int), "Int NOT NULL"));
                dataSettings.Add(new TableData("Frequency", typeof(double), "Double NOT NULL"));
                dataSettings.Add(new TableData("Magnitude", typeof(double), "Double NOT NULL"));
                dataSettings.Add(new TableData("Phase", typeof(double), "Double NOT NULL"));
                dataSettings.Add(new TableData("CenterFrequency", typeof(double), "Double NOT NULL"));
                m_DataCalTableType = BuildCalTableType(DataTableName, typeof(ICombCalibratorCorrectionDataCalTable), dataSettings, false);

                // Each wrapper reflects over its row type in its constructor, so the types have to
                // be built first. Each wrapper gets the same table name that was given to its
                // emitted type.
                m_SetTable = new CorrectionSetTable(SetTableName, m_GenCalTableType);
                m_StateTable = new CorrectionStateTable(StateTableName, m_StateCalTableType);
                m_PathElementTable = new CorrectionPathElementTable(ElementTableName, m_PathElementCalTableType);
                m_CorrectionMetaDataTable = new CorrectionMetaDataTable(MetaDataTableName, m_MetaDataCalTableType);
                m_CorrectionDataTable = new CorrectionDataTable(DataTableName, m_DataCalTableType);

                m_Initialized = true;
            }
        }

        /// <summary>
        /// Emits a public type named tableName in a fresh run-only dynamic assembly, declares that
        /// it implements rowType, adds the key column and one property per TableData, and returns
        /// the finished type. Each column property gets a LinqToDB ColumnAttribute whose Name is
        /// the column name, whose Storage is "m_" plus that name, and whose DbType is the given
        /// text. Example: ("Port", string, "char(15) NOT NULL") yields a Port property mapped with
        /// Storage "m_Port".
        /// </summary>
        Type BuildCalTableType(string tableName, Type rowType, List<TableData> tableSettings, bool GuidIndexer)
        {
            AssemblyName assemblyName = new AssemblyName("GenericCalTable");
            AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
            ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule(assemblyName.Name);
            TypeBuilder typeBuilder = moduleBuilder.DefineType(tableName, TypeAttributes.Public);
            // The wrappers constrain their generic methods to these interfaces, and
            // MakeGenericMethod throws for a type that does not satisfy the constraint, so the
            // emitted type must declare the matching interface.
            typeBuilder.AddInterfaceImplementation(rowType);
            // true gives the GUID-keyed set and state tables a byte[] ID key; false gives the
            // other three tables an int Index key.
            if (GuidIndexer)
                BuildGuidIndexerColumn(tableName, typeBuilder, rowType);
            else
                BuildIntIndexerColumn(tableName, typeBuilder, rowType);

            Type ColumnType = typeof(LinqToDB.Mapping.ColumnAttribute);
            foreach (TableData item in tableSettings)
            {
                PropertyBuilder fieldBuilder = BuildFieldAndProperty(typeBuilder, item.PropertyName, item.PropertyType, rowType);
                CustomAttributeBuilder customAttributeBuilder = new CustomAttributeBuilder(ColumnType.GetConstructor(Type.EmptyTypes), new object[] { }, new PropertyInfo[] { ColumnType.GetProperty("Name"), ColumnType.GetProperty("Storage"), ColumnType.GetProperty("DbType") }, new object[] { item.PropertyName, "m_" + item.PropertyName, item.DbType });
                fieldBuilder.SetCustomAttribute(customAttributeBuilder);
            }
            return typeBuilder.CreateType();
        }

        /// <summary>
        /// Adds the int Index property as the primary key with DbType "Int NOT NULL". It also puts
        /// a TableAttribute on the type, setting the first property that GetProperties reports for
        /// TableAttribute to tableName.
        /// </summary>
        void BuildIntIndexerColumn(string tableName, TypeBuilder tb, Type rowType)
        {
            PropertyBuilder fieldBuilder = BuildFieldAndProperty(tb, "Index", typeof(int), rowType);
            Type TableType = typeof(LinqToDB.Mapping.TableAttribute);
            PropertyInfo[] PropType = TableType.GetProperties();
            CustomAttributeBuilder customTableAttributeBuilder = new CustomAttributeBuilder(typeof(LinqToDB.Mapping.TableAttribute).GetConstructor(Type.EmptyTypes), new object[] { }, new PropertyInfo[] { PropType[0] }, new object[] { tableName });
            tb.SetCustomAttribute(customTableAttributeBuilder);
            Type IndexerAttributeType = typeof(LinqToDB.Mapping.ColumnAttribute);
            CustomAttributeBuilder idIndexerCustomAttributeBuilder = new CustomAttributeBuilder(IndexerAttributeType.GetConstructor(Type.EmptyTypes), new object[] { }, new PropertyInfo[] { IndexerAttributeType.GetProperty("Storage"), IndexerAttributeType.GetProperty("DbType"), IndexerAttributeType.GetProperty("IsPrimaryKey") }, new object[] { "m_Index", "Int NOT NULL", true });
            fieldBuilder.SetCustomAttribute(idIndexerCustomAttributeBuilder);
        }

        /// <summary>
        /// Works like the int version, except that the key is an ID byte array stored as
        /// Binary(16), the size that Guid.ToByteArray produces.
        /// </summary>
        void BuildGuidIndexerColumn(string tableName, TypeBuilder tb, Type rowType)
        {
            PropertyBuilder fieldBuilder = BuildFieldAndProperty(tb, "ID", typeof(byte[]), rowType);
            Type TableType = typeof(LinqToDB.Mapping.TableAttribute);
            PropertyInfo[] PropType = TableType.GetProperties();
            CustomAttributeBuilder customTableAttributeBuilder = new CustomAttributeBuilder(typeof(LinqToDB.Mapping.TableAttribute).GetConstructor(Type.EmptyTypes), new object[] { }, new PropertyInfo[] { PropType[0] }, new object[] { tableName });
            tb.SetCustomAttribute(customTableAttributeBuilder);
            Type IndexerAttributeType = typeof(LinqToDB.Mapping.ColumnAttribute);
            CustomAttributeBuilder idIndexerCustomAttributeBuilder = new CustomAttributeBuilder(IndexerAttributeType.GetConstructor(Type.EmptyTypes), new object[] { }, new PropertyInfo[] { IndexerAttributeType.GetProperty("Storage"), IndexerAttributeType.GetProperty("DbType"), IndexerAttributeType.GetProperty("IsPrimaryKey") }, new object[] { "m_ID", "Binary(16) NOT NULL", true });
            fieldBuilder.SetCustomAttribute(idIndexerCustomAttributeBuilder);
        }

        /// <summary>
        /// Replaces the contents of the set and state tables with the rows read from fromDb, then
        /// reports every set through DoNotify. The path-element, metadata and data tables are not
        /// copied. DoNotify runs after the lock is released and takes the lock again itself.
        /// </summary>
        public override void CopyFrom(DbConnection fromDb)
        {
            // Must by synchronized before initialize must be called before copy
            if (NoDirectAccess == false)
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    // Each table's copy first clears its own pending edits, deletes its stored
                    // rows and then bulk-loads from fromDb, so the set table is fully replaced
                    // before the states are.
                    m_SetTable.CopyFrom(fromDb);
                    m_StateTable.CopyFrom(fromDb);
                    ClearPendingAdds();
                }

                DoNotify();
            }
        }

        /// <summary>
        /// Writes all staged edits. Every table first turns its pending adds and updates into
        /// insert and update objects, and only then is each table submitted. The submit order is
        /// set, state, path element, metadata, data, so parent rows are inserted before the rows
        /// that point at them. FlushTable runs last, for the tables that had inserts or updates.
        /// </summary>
        public override void Update()
        {
            if (NoDirectAccess == false)
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    // All five AddNewIds calls run before any SafeSubmit, so every table's inserts
                    // and updates are queued before the first table writes.
                    m_SetTable.AddNewIds();
                    m_StateTable.AddNewIds();
                    m_PathElementTable.AddNewIds();
                    m_CorrectionMetaDataTable.AddNewIds();
                    m_CorrectionDataTable.AddNewIds();
                    m_SetTable.SafeSubmit();
                    m_StateTable.SafeSubmit();
                    m_PathElementTable.SafeSubmit();
                    m_CorrectionMetaDataTable.SafeSubmit();
                    m_CorrectionDataTable.SafeSubmit();
                    FlushTable();
                }
            }
        }

        /// <summary>
        /// Empties the set and state tables immediately rather than at the next Update, because
        /// each BlankTable submits itself. Path-element, metadata and data rows are not touched.
        /// Blanked fires after the lock is released.
        /// </summary>
        public override void Blank()
        {
            if (NoDirectAccess == false)
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    m_SetTable.Blank();
                    m_StateTable.Blank();
                }
                if (Blanked != null)
                    Blanked(this);
            }
        }

        /// <summary>
        /// Returns the set row with its stored states attached, or a row with RowFound false when
        /// the set is neither stored nor staged. With NoDirectAccess set it returns a blank row.
        /// </summary>
        public ExternalCombCalibratorCorrectionSetRow GetRow(Guid id)
        {
            if (NoDirectAccess == true)
                return new ExternalCombCalibratorCorrectionSetRow();
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                ExternalCombCalibratorCorrectionSetRow row = m_SetTable.GetRow(id);
                if (row.RowFound == true)
                {
                    List<Guid> states = m_StateTable.GetStatesBySet(row.ID);
                    foreach (Guid stateid in states)
                    {
                        // A row that comes from pending updates is the value given to SetRow and
                        // can already list its states, so only states that are not yet in the list
                        // are added. This keeps a state from appearing twice in the returned row.
                        if (!row.States.Any(s => s.ID == stateid))
                            row.States.Add(m_StateTable.GetRow(stateid));
                    }
                }
                return row;
            }
        }

        /// <summary>
        /// Stages a set and its states. addRow lets a set or state that is neither stored nor
        /// pending be created. addStatesOnly skips removing stored states that the value leaves
        /// out. Returns true only when the set and every state were staged; it stops at the first
        /// failing state, leaves the earlier ones staged and raises no event. On success
        /// ItemChanged fires outside the lock.
        /// </summary>
        public bool SetRow(Guid id, ExternalCombCalibratorCorrectionSetRow value, bool addRow, bool addStatesOnly)
        {
            if (NoDirectAccess == true)
                return false;
            else
            {
                bool returnResult = false;
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    //Remove each set row for the variable states that cannot be found in the value set
                    ExternalCombCalibratorCorrectionSetRow existingSetWithStates = GetRow(id);
                    if (existingSetWithStates.RowFound == true && addStatesOnly == false)
                    {
                        // Example: stored states A, B and C with a value holding A, C and D queue
                        // a delete for B. A and C become pending updates, and D becomes a pending
                        // add only when addRow is true; otherwise SetRow returns false at D.
                        HashSet<Guid> statesInSet = new HashSet<Guid>();

                        foreach (ExternalCombCalibratorCorrectionStateRow state in value.States)
                        {
                            statesInSet.Add(state.ID);
                        }
                        // Delete existing states that are not in the value set
                        foreach (ExternalCombCalibratorCorrectionStateRow state in existingSetWithStates.States)
                        {
                            if (!statesInSet.Contains(state.ID))
                            {

                                m_StateTable.DeleteRow(state.ID);
                            }
                        }
                    }

                    // Keep track of the result during the update for return
                    // We want to update what is possible in the event any fail
                    returnResult = m_SetTable.SetRow(id, value, addRow);
                    // States are staged only after the set row was accepted, so a refused set
                    // leaves the state table unchanged apart from the deletes queued above.
                    if (returnResult == true)
                    {
                        foreach (ExternalCombCalibratorCorrectionStateRow state in value.States)
                        {
                            returnResult = m_StateTable.SetRow(state.ID, state, addRow);
                            if (returnResult == false)
                                break;
                        }
                    }
                }

                // call notification if something changed
                if (returnResult == true)
                {
                    ExternalCombCalibratorCorrectionSetChangedEventArgs e = new ExternalCombCalibratorCorrectionSetChangedEventArgs(id, value);
                    if (ItemChanged != null)
                        ItemChanged(this, e);
                }
                return returnResult;
            }
        }

        /// <summary>
        /// Calls FlushByTableName for each table whose FlushNeeded flag is set, then clears that
        /// flag. Only AddNewIDs sets the flag, and only when the table had pending adds or updates.
        /// </summary>
        protected override void FlushTable()
        {
            if (NoDirectAccess == false)
            {
                if (m_SetTable.FlushNeeded == true)
                {
                    FlushByTableName(m_SetTable.TableName);
                    m_SetTable.FlushNeeded = false;
                }
                if (m_StateTable.FlushNeeded == true)
                {
                    FlushByTableName(m_StateTable.TableName);
                    m_StateTable.FlushNeeded = false;
                }
                if (m_PathElementTable.FlushNeeded == true)
                {
                    FlushByTableName(m_PathElementTable.TableName);
                    m_PathElementTable.FlushNeeded = false;
                }
                if (m_CorrectionMetaDataTable.FlushNeeded == true)
                {
                    FlushByTableName(m_CorrectionMetaDataTable.TableName);
                    m_CorrectionMetaDataTable.FlushNeeded = false;
                }
                if (m_CorrectionDataTable.FlushNeeded == true)
                {
                    FlushByTableName(m_CorrectionDataTable.TableName);
                    m_CorrectionDataTable.FlushNeeded = false;
                }
            }
        }

        /// <summary>
        /// Example: an empty path-element table makes MaxIndex return -1, so the first call returns
        /// 0 and the next returns 1. The counter lives as long as this instance and is not read
        /// again from the table after later Updates.
        /// </summary>
        private int GetNextPathElementIndex()
        {
            if (m_NextPathElementIndex == -1)
                m_NextPathElementIndex = m_PathElementTable.MaxIndex() + 1;
            int thisIndex = m_NextPathElementIndex;
            m_NextPathElementIndex++;
            return thisIndex;
        }

        /// <summary>
        /// Seeds itself in the same way as the path-element counter, but from the metadata table.
        /// </summary>
        private int GetNextMetaDataIndex()
        {
            if (m_NextMetaDataElementIndex == -1)
                m_NextMetaDataElementIndex = m_CorrectionMetaDataTable.MaxIndex() + 1;
            int thisIndex = m_NextMetaDataElementIndex;
            m_NextMetaDataElementIndex++;
            return thisIndex;
        }

        /// <summary>
        /// Seeds itself in the same way from the data table; AddPathElements draws a value from it
        /// for every data row it stages.
        /// </summary>
        private int GetNextDataIndex()
        {
            if (m_NextDataElementIndex == -1)
                m_NextDataElementIndex = m_CorrectionDataTable.MaxIndex() + 1;
            int thisIndex = m_NextDataElementIndex;
            m_NextDataElementIndex++;
            return thisIndex;
        }

        /// <summary>
        /// Wrapper over the emitted data-row type. Its public members take the lock and invoke
        /// private generic methods that MakeGenericMethod closed over the runtime type, because
        /// LinqToDB's GetTable&lt;T&gt; needs that type as a generic argument.
        /// </summary>
        class CorrectionDataTable : CorrectionTable
        {
            Type m_RowType;
            MethodInfo m_Delete;
            MethodInfo m_DeleteByPathElementIDs;
            MethodInfo m_MaxIndex;
            MethodInfo m_SetRow;
            MethodInfo m_AddNewIDs;
            MethodInfo m_GetRowsByPath;

            /// <summary>
            /// Staged rows are keyed by Index, so staging the same Index again replaces the earlier
            /// entry instead of adding a second row.
            /// </summary>
            Dictionary<int, ExternalCombCalibratorCorrectionDataRow> m_PendingAdds;
            Dictionary<int, ExternalCombCalibratorCorrectionDataRow> m_PendingUpdates;
            /// <summary>
            /// Set by AddNewIDs whenever it queues anything; FlushTable reads and clears it.
            /// </summary>
            bool m_FlushNeeded;

            internal bool FlushNeeded
            {
                get { return m_FlushNeeded; }
                set { m_FlushNeeded = value; }
            }

            public CorrectionDataTable(string tableNameIn, Type rowTypeIn) : base(tableNameIn)
            {
                m_RowType = rowTypeIn;
                m_Factory = AlignDataFactory.Instance;
                m_PendingAdds = new Dictionary<int, ExternalCombCalibratorCorrectionDataRow>();
                m_PendingUpdates = new Dictionary<int, ExternalCombCalibratorCorrectionDataRow>();

                //Get the generic method information.
                MethodInfo deleteTableRowMethod = typeof(CorrectionDataTable).GetMethod("DeleteTableRow",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                // Looks up each private generic method by name and closes it over m_RowType once,
                // so later calls only need Invoke. The name strings must match the method names
                // below; otherwise GetMethod returns null and this constructor throws.
                m_Delete = deleteTableRowMethod.MakeGenericMethod(m_RowType);

                MethodInfo deleteTableRowsByPathElementMethod = typeof(CorrectionDataTable).GetMethod("DeleteTableRowsByPathElement",
               BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_DeleteByPathElementIDs = deleteTableRowsByPathElementMethod.MakeGenericMethod(m_RowType);

                MethodInfo maxIndexValueMethod = typeof(CorrectionDataTable).GetMethod("MaxIndexValue",
              BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_MaxIndex = maxIndexValueMethod.MakeGenericMethod(m_RowType);

                MethodInfo setTableRowMethod = typeof(CorrectionDataTable).GetMethod("SetTableRow",
             BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_SetRow = setTableRowMethod.MakeGenericMethod(m_RowType);

                MethodInfo addNewIDsMethod = typeof(CorrectionDataTable).GetMethod("AddNewIDs",
            BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_AddNewIDs = addNewIDsMethod.MakeGenericMethod(m_RowType);

                MethodInfo getRowsByPathIDMethod = typeof(CorrectionDataTable).GetMethod("GetRowsByPathID",
            BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_GetRowsByPath = getRowsByPathIDMethod.MakeGenericMethod(m_RowType);
            }

            public void DeleteRow(int id)
            {
                // Queues the stored row with this Index for deletion at the next SafeSubmit. A row
                // that is only staged as a pending add is not affected.
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Invoke the method.
                    m_Delete.Invoke(this, new object[] { id });
                }
            }
            public void DeleteRowsByPathElement(int pathElementId)
            {
                // Queues every stored data row that points at this path element; AddPathElements
                // calls this before it stages the element's data again.
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Invoke the method.
                    m_DeleteByPathElementIDs.Invoke(this, new object[] { pathElementId });
                }
            }
            /// <summary>
            /// Sets the given index to the given ExternalComCalibratorCorrectionDataRow.
            /// </summary>
            /// <param name="value"></param>
            /// <param name="addRow"></param>
            /// <returns></returns>
            public bool SetRow(ExternalCombCalibratorCorrectionDataRow value, bool addRow)
            {
                bool results = false;
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // The row's own Index serves as the key, so it has to be assigned before this
                    // call, as AddPathElements does.
                    results = (bool)m_SetRow.Invoke(this, new object[] { value.Index, value, addRow });
                }
                return results;
            }
            /// <summary>
            /// Finds the index in the given table.
            /// </summary>
            /// <returns></returns>
            public int MaxIndex()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // The largest Index of an empty table comes back as null and is reported as
                    // -1, so the counters then start at 0.
                    int? result = (int?)m_MaxIndex.Invoke(this, new object[] { });
                    if (result != null)
                        return (int)result;
                    else
                        return -1;
                }
            }
            public void AddNewIds()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Moves the staged rows into the insert and update queues; Update calls this
                    // before any table submits.
                    m_AddNewIDs.Invoke(this, new object[] { });
                }
            }
            public IEnumerable<ExternalCombCalibratorCorrectionDataRow> GetRowsByPathElement(int elementId)
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // The invoked method is an iterator, so the query runs when the caller
                    // enumerates the result.
                    return (IEnumerable<ExternalCombCalibratorCorrectionDataRow>)m_GetRowsByPath.Invoke(this, new object[] { elementId });
                }
            }

            #region "Private Methods"

            private IQueryable<T> QueryRow<T>(int selectId, DataConnection conn) where T : class, ICombCalibratorCorrectionDataCalTable
            {
                return conn.GetTable<T>().Where(calFile => calFile.Index == selectId);
            }

            private IQueryable<T> QueryByPathElementID<T>(int selectId, DataConnection conn) where T : class, ICombCalibratorCorrectionDataCalTable
            {
                return conn.GetTable<T>().Where(calFile => calFile.PathElementID == selectId);
            }

            private IEnumerable<ExternalCombCalibratorCorrectionDataRow> GetRowsByPathID<T>(int elementId) where T : class, ICombCalibratorCorrectionDataCalTable
            {
                // Inside an iterator the lock is taken on the first MoveNext and held until
                // enumeration finishes or the enumerator is disposed, so callers should finish or
                // dispose the sequence promptly.
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    IQueryable<T> query = QueryByPathElementID<T>(elementId, m_Factory.DataConnection);
                    foreach (T row in query)
                        yield return new ExternalCombCalibratorCorrectionDataRow(row);
                }
            }

            /// <summary>
            /// Queues each stored row with this Index for deletion; because Index is the primary
            /// key, at most one row is expected.
            /// </summary>
            private void DeleteTableRow<T>(int id) where T : class, ICombCalibratorCorrectionDataCalTable, new()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    IQueryable<T> query = QueryRow<T>(id, m_Factory.DataConnection);
                    foreach (T calFile in query)
                    {
                        m_NeededDeletes.Add(calFile);
                    }
                }
            }

            private void DeleteTableRowsByPathElement<T>(int id) where T : class, ICombCalibratorCorrectionDataCalTable, new()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    IQueryable<T> query = QueryByPathElementID<T>(id, m_Factory.DataConnection);
                    foreach (T calFile in query)
                    {
                        m_NeededDeletes.Add(calFile);
                    }
                }
            }

            private int? MaxIndexValue<T>() where T : class, ICombCalibratorCorrectionDataCalTable
            {
                // The cast to int? makes Max return null for an empty table instead of throwing.
                return m_Factory.DataConnection.GetTable<T>().Select(calFile => calFile.Index).Max(i => (int?)i);
            }

            /// <summary>
            /// Stages a data row under index. A stored row with that Index turns it into a pending
            /// update, and an Index already pending as an add has its entry replaced. Otherwise it
            /// becomes a pending add only when addRow is true, and false is returned. Example:
            /// Index 7, neither stored nor pending, with addRow false returns false and stages
            /// nothing.
            /// </summary>
            private bool SetTableRow<T>(int index, ExternalCombCalibratorCorrectionDataRow valueRow, bool addRow) where T : class, ICombCalibratorCorrectionDataCalTable, new()
            {
                bool existingRow = false;
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    IQueryable<T> query = QueryRow<T>(index, m_Factory.DataConnection);
                    foreach (T calFile in query)
                    {
                        valueRow.CopyTo(calFile);
                        existingRow = true;
                        break;
                    }
                }
                if (existingRow == true)
                {
                    m_PendingUpdates[index] = valueRow;
                    return true;
                }
                else if (m_PendingAdds.ContainsKey(index))
                {
                    m_PendingAdds[index] = valueRow;
                    return true;
                }
                else if (addRow)
                {
                    //new row
                    m_PendingAdds[index] = valueRow;
                    return true;
                }

                return false;
            }

            //Technically this what makes it a concurrent update call
            private void AddNewIDs<T>() where T : class, ICombCalibratorCorrectionDataCalTable, new()
            {
                // Each staged row is copied into a new instance of the emitted type, an object
                // SafeSubmit can hand to LinqToDB. Both dictionaries are emptied afterwards, so a
                // second call with no new edits queues nothing.
                foreach (KeyValuePair<int, ExternalCombCalibratorCorrectionDataRow> pendingAdd in m_PendingAdds)
                {
                    T calFile = new T();
                    pendingAdd.Value.CopyTo(calFile);
                    m_NeededInserts.Add(calFile);
                    m_FlushNeeded = true;
                }
                m_PendingAdds.Clear();
                foreach (KeyValuePair<int, ExternalCombCalibratorCorrectionDataRow> pendingUpdate in m_PendingUpdates)
                {
                    T calFile = new T();
                    pendingUpdate.Value.CopyTo(calFile);
                    m_NeededUpdates.Add(calFile);
                    m_FlushNeeded = true;
                }
                m_PendingUpdates.Clear();
            }

            #endregion
        }

        /// <summary>
        /// Wrapper over the emitted path-element type. It uses the same pending-edit scheme as the
        /// data table and adds lookups by state and by Match.
        /// </summary>
        class CorrectionPathElementTable : CorrectionTable
        {
            Type m_RowType;
            MethodInfo m_GetRow;
            MethodInfo m_SetRow;
            MethodInfo m_MaxIndex;
            MethodInfo m_FindMatchingRow;
            MethodInfo m_GetTablePathElements;
            MethodInfo m_AddNewIDs;
            MethodInfo m_Delete;

            /// <summary>
            /// Keyed by Index, like the data table's dictionaries, so staging an index twice keeps
            /// only the last row.
            /// </summary>
            Dictionary<int, ExternalCombCalibratorCorrectionPathElementRow> m_PendingAdds;
            Dictionary<int, ExternalCombCalibratorCorrectionPathElementRow> m_PendingUpdates;
            bool m_FlushNeeded;

            internal bool FlushNeeded
            {
                get { return m_FlushNeeded; }
                set { m_FlushNeeded = value; }
            }

            public CorrectionPathElementTable(string tableNameIn, Type rowTypeIn) : base(tableNameIn)
            {
                m_RowType = rowTypeIn;
                m_Factory = AlignDataFactory.Instance;
                m_PendingAdds = new Dictionary<int, ExternalCombCalibratorCorrectionPathElementRow>();
                m_PendingUpdates = new Dictionary<int, ExternalCombCalibratorCorrectionPathElementRow>();
                //Get the generic method information.
                MethodInfo getTableRowMethod = typeof(CorrectionPathElementTable).GetMethod("GetTableRow",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_GetRow = getTableRowMethod.MakeGenericMethod(m_RowType);

                MethodInfo setTableRowMethod = typeof(CorrectionPathElementTable).GetMethod("SetTableRow",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_SetRow = setTableRowMethod.MakeGenericMethod(m_RowType);

                MethodInfo maxIndexValueMethod = typeof(CorrectionPathElementTable).GetMethod("MaxIndexValue",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_MaxIndex = maxIndexValueMethod.MakeGenericMethod(m_RowType);

                MethodInfo findMatchingTableRowMethod = typeof(CorrectionPathElementTable).GetMethod("FindMatchingTableRow",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_FindMatchingRow = findMatchingTableRowMethod.MakeGenericMethod(m_RowType);

                MethodInfo getTablePathElementsMethod = typeof(CorrectionPathElementTable).GetMethod("GetTablePathElements",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_GetTablePathElements = getTablePathElementsMethod.MakeGenericMethod(m_RowType);

                MethodInfo addNewIDsMethod = typeof(CorrectionPathElementTable).GetMethod("AddNewIDs",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_AddNewIDs = addNewIDsMethod.MakeGenericMethod(m_RowType);

                MethodInfo deleteTableRowMethod = typeof(CorrectionPathElementTable).GetMethod("DeleteTableRow",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_Delete = deleteTableRowMethod.MakeGenericMethod(m_RowType);
            }
            public int MaxIndex()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // The largest Index of an empty table comes back as null and becomes -1, so
                    // the first new path element gets Index 0.
                    int? result = (int?)m_MaxIndex.Invoke(this, new object[] { });
                    if (result != null)
                        return (int)result;
                    else
                        return -1;
                }
            }
            /// <summary>
            /// Returns the first stored element of the same state that Match accepts, or an empty
            /// row with RowFound false.
            /// </summary>
            public ExternalCombCalibratorCorrectionPathElementRow FindMatchingRow(ExternalCombCalibratorCorrectionPathElementRow row)
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Invoke the method.
                    return (ExternalCombCalibratorCorrectionPathElementRow)m_FindMatchingRow.Invoke(this, new object[] { row });
                }
            }
            /// <summary>
            /// Returns a lazy sequence; the stored rows are read while the caller enumerates it.
            /// </summary>
            public IEnumerable<ExternalCombCalibratorCorrectionPathElementRow> GetPathElements(Guid stateId)
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Invoke the method.
                    return (IEnumerable<ExternalCombCalibratorCorrectionPathElementRow>)m_GetTablePathElements.Invoke(this, new object[] { stateId });
                }
            }
            public bool SetRow(ExternalCombCalibratorCorrectionPathElementRow value, bool addRow)
            {
                bool results = false;
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Keyed by the row's Index, which AddPathElements assigns before staging.
                    results = (bool)m_SetRow.Invoke(this, new object[] { value.Index, value, addRow });
                }
                return results;
            }
            public void AddNewIds()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    m_AddNewIDs.Invoke(this, new object[] { });
                }
            }
            public void DeleteRow(int id)
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Queues the stored element with this Index for deletion. Its metadata and
                    // data rows are handled separately by RemovePathElements.
                    m_Delete.Invoke(this, new object[] { id });
                }
            }

            #region "Private Methods"

            /// <summary>
            /// Lookup order: a pending update wins, then the stored row, then a pending add when
            /// nothing is stored.
            /// </summary>
            private ExternalCombCalibratorCorrectionPathElementRow GetTableRow<T>(int index) where T : class, ICombCalibratorCorrectionPathElementCalTable
            {
                ExternalCombCalibratorCorrectionPathElementRow configRow = new ExternalCombCalibratorCorrectionPathElementRow();
                if (m_PendingUpdates.ContainsKey(index))
                {
                    configRow = m_PendingUpdates[index];
                    return configRow;
                }
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    IQueryable<T> query = QueryRow<T>(index, m_Factory.DataConnection);
                    foreach (T row in query)
                    {
                        configRow = new ExternalCombCalibratorCorrectionPathElementRow(row);
                        break;
                    }
                }
                if (configRow.RowFound == false)
                {
                    //Look for a pending add if the row cannot be found in the database
                    if (m_PendingAdds.ContainsKey(index))
                        configRow = m_PendingAdds[index];
                }
                return configRow;
            }

            /// <summary>
            /// Uses the same three-way staging as the data table: a stored index becomes a pending
            /// update, an index already pending as an add is replaced, and otherwise a new entry is
            /// made only with addRow.
            /// </summary>
            private bool SetTableRow<T>(int index, ExternalCombCalibratorCorrectionPathElementRow valueRow, bool addRow) where T : class, ICombCalibratorCorrectionPathElementCalTable, new()
            {
                bool existingRow = false;
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    IQueryable<T> query = QueryRow<T>(index, m_Factory.DataConnection);
                    foreach (T calFile in query)
                    {
                        valueRow.CopyTo(calFile);
                        existingRow = true;
                        break;
                    }
                }
                if (existingRow == true)
                {
                    m_PendingUpdates[index] = valueRow;
                    return true;
                }
                else if (m_PendingAdds.ContainsKey(index))
                {
                    m_PendingAdds[index] = valueRow;
                    return true;
                }
                else if (addRow)
                {
                    //new row
                    m_PendingAdds[index] = valueRow;
                    return true;
                }

                return false;
            }

            private IQueryable<T> QueryRow<T>(int selectId, DataConnection conn) where T : class, ICombCalibratorCorrectionPathElementCalTable
            {
                return conn.GetTable<T>().Where(calFile => calFile.Index == selectId);
            }

            /// <summary>
            /// Turns the GUID into its 16-byte form so that it can be compared with the BINARY(16)
            /// StateID column.
            /// </summary>
            private IQueryable<T> QueryByStateID<T>(Guid selectId, DataConnection conn) where T : class, ICombCalibratorCorrectionPathElementCalTable
            {
                byte[] idBytes = selectId.ToByteArray();
                return conn.GetTable<T>().Where(calFile => calFile.StateID.Equals(idBytes));
            }

            private int? MaxIndexValue<T>() where T : class, ICombCalibratorCorrectionPathElementCalTable
            {
                return m_Factory.DataConnection.GetTable<T>().Select(calFile => calFile.Index).Max(i => (int?)i);
            }

            /// <summary>
            /// Scans the state's stored elements in query order and stops at the first one that
            /// Match accepts.
            /// </summary>
            private ExternalCombCalibratorCorrectionPathElementRow FindMatchingTableRow<T>(ExternalCombCalibratorCorrectionPathElementRow row)
                where T : class, ICombCalibratorCorrectionPathElementCalTable
            {
                IQueryable<T> query = QueryByStateID<T>(row.StateID, m_Factory.DataConnection);
                foreach (T tableRow in query)
                {
                    if (row.Match(tableRow))
                    {
                        return new ExternalCombCalibratorCorrectionPathElementRow(tableRow);
                    }
                }
                return new ExternalCombCalibratorCorrectionPathElementRow();
            }

            /// <summary>
            /// An iterator: the query runs and rows are wrapped only as the caller enumerates.
            /// </summary>
            private IEnumerable<ExternalCombCalibratorCorrectionPathElementRow> GetTablePathElements<T>(Guid stateId)
                where T : class, ICombCalibratorCorrectionPathElementCalTable
            {
                IQueryable<T> query = QueryByStateID<T>(stateId, m_Factory.DataConnection);
                foreach (T tableRow in query)
                {
                    yield return new ExternalCombCalibratorCorrectionPathElementRow(tableRow);
                }
            }

            //Technically this what makes it a concurrent update call
            private void AddNewIDs<T>() where T : class, ICombCalibratorCorrectionPathElementCalTable, new()
            {
                // Copies each pending add and update into a new emitted-type object for
                // SafeSubmit, then empties both dictionaries.
                foreach (KeyValuePair<int, ExternalCombCalibratorCorrectionPathElementRow> pendingAdd in m_PendingAdds)
                {
                    T calFile = new T();
                    pendingAdd.Value.CopyTo(calFile);
                    m_NeededInserts.Add(calFile);
                    m_FlushNeeded = true;
                }
                m_PendingAdds.Clear();
                foreach (KeyValuePair<int, ExternalCombCalibratorCorrectionPathElementRow> pendingUpdate in m_PendingUpdates)
                {
                    T calFile = new T();
                    pendingUpdate.Value.CopyTo(calFile);
                    m_NeededUpdates.Add(calFile);
                    m_FlushNeeded = true;
                }
                m_PendingUpdates.Clear();
            }

            private void DeleteTableRow<T>(int id) where T : class, ICombCalibratorCorrectionPathElementCalTable, new()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Queues each stored element with this Index; at most one is expected, because
                    // Index is the key.
                    IQueryable<T> query = QueryRow<T>(id, m_Factory.DataConnection);
                    foreach (T calFile in query)
                    {
                        m_NeededDeletes.Add(calFile);
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Wrapper over the emitted metadata type. It exposes staging, deletes and MaxIndex but no
        /// read method.
        /// </summary>
        class CorrectionMetaDataTable : CorrectionTable
        {
            Type m_RowType;
            MethodInfo m_Delete;
            MethodInfo m_DeleteByPathElementIDs;
            MethodInfo m_MaxIndex;
            MethodInfo m_SetRow;
            MethodInfo m_AddNewIDs;
            Dictionary<int, ExternalCombCalibratorCorrectionMetaDataRow> m_PendingAdds;
            Dictionary<int, ExternalCombCalibratorCorrectionMetaDataRow> m_PendingUpdates;
            bool m_FlushNeeded;

            internal bool FlushNeeded
            {
                get { return m_FlushNeeded; }
                set { m_FlushNeeded = value; }
            }

            public CorrectionMetaDataTable(string tableNameIn, Type rowTypeIn) : base(tableNameIn)
            {
                m_RowType = rowTypeIn;
                m_Factory = AlignDataFactory.Instance;
                m_PendingAdds = new Dictionary<int, ExternalCombCalibratorCorrectionMetaDataRow>();
                m_PendingUpdates = new Dictionary<int, ExternalCombCalibratorCorrectionMetaDataRow>();

                //Get the generic method information.
                MethodInfo deleteTableRowMethod = typeof(CorrectionMetaDataTable).GetMethod("DeleteTableRow",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_Delete = deleteTableRowMethod.MakeGenericMethod(m_RowType);

                MethodInfo deleteTableRowsByPathElementMethod = typeof(CorrectionMetaDataTable).GetMethod("DeleteTableRowsByPathElement",
               BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_DeleteByPathElementIDs = deleteTableRowsByPathElementMethod.MakeGenericMethod(m_RowType);

                MethodInfo maxIndexValueMethod = typeof(CorrectionMetaDataTable).GetMethod("MaxIndexValue",
              BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_MaxIndex = maxIndexValueMethod.MakeGenericMethod(m_RowType);

                MethodInfo setTableRowMethod = typeof(CorrectionMetaDataTable).GetMethod("SetTableRow",
             BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_SetRow = setTableRowMethod.MakeGenericMethod(m_RowType);

                MethodInfo addNewIDsMethod = typeof(CorrectionMetaDataTable).GetMethod("AddNewIDs",
            BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_AddNewIDs = addNewIDsMethod.MakeGenericMethod(m_RowType);
            }

            public void DeleteRow(int id)
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Invoke the method.
                    m_Delete.Invoke(this, new object[] { id });
                }
            }
            /// <summary>
            /// Queues every stored metadata row of the path element; AddPathElements calls this
            /// before it stages the element's metadata again.
            /// </summary>
            public void DeleteRowsByPathElement(int pathElementId)
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Invoke the method.
                    m_DeleteByPathElementIDs.Invoke(this, new object[] { pathElementId });
                }
            }
            public bool SetRow(ExternalCombCalibratorCorrectionMetaDataRow value, bool addRow)
            {
                bool results = false;
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Keyed by the row's Index, which AddPathElements assigns from the metadata
                    // counter.
                    results = (bool)m_SetRow.Invoke(this, new object[] { value.Index, value, addRow });
                }
                return results;
            }
            public int MaxIndex()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // An empty metadata table gives -1, so the first metadata row gets Index 0.
                    int? result = (int?)m_MaxIndex.Invoke(this, new object[] { });
                    if (result != null)
                        return (int)result;
                    else
                        return -1;
                }
            }
            public void AddNewIds()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    m_AddNewIDs.Invoke(this, new object[] { });
                }
            }
            #region "Private Methods"

            private IQueryable<T> QueryRow<T>(int selectId, DataConnection conn) where T : class, ICombCalibratorCorrectionMetaDataCalTable
            {
                return conn.GetTable<T>().Where(calFile => calFile.Index == selectId);
            }

            private IQueryable<T> QueryByPathElementID<T>(int selectId, DataConnection conn) where T : class, ICombCalibratorCorrectionMetaDataCalTable
            {
                return conn.GetTable<T>().Where(calFile => calFile.PathElementID == selectId);
            }

            private void DeleteTableRow<T>(int id) where T : class, ICombCalibratorCorrectionMetaDataCalTable, new()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    IQueryable<T> query = QueryRow<T>(id, m_Factory.DataConnection);
                    foreach (T calFile in query)
                    {
                        m_NeededDeletes.Add(calFile);
                    }
                }
            }

            private void DeleteTableRowsByPathElement<T>(int id) where T : class, ICombCalibratorCorrectionMetaDataCalTable, new()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    IQueryable<T> query = QueryByPathElementID<T>(id, m_Factory.DataConnection);
                    foreach (T calFile in query)
                    {
                        m_NeededDeletes.Add(calFile);
                    }
                }
            }

            private int? MaxIndexValue<T>() where T : class, ICombCalibratorCorrectionMetaDataCalTable
            {
                return m_Factory.DataConnection.GetTable<T>().Select(calFile => calFile.Index).Max(i => (int?)i);
            }

            /// <summary>
            /// Uses the same three-way staging as the other index-keyed tables, keyed by the
            /// metadata row's Index.
            /// </summary>
            private bool SetTableRow<T>(int index, ExternalCombCalibratorCorrectionMetaDataRow valueRow, bool addRow) where T : class, ICombCalibratorCorrectionMetaDataCalTable, new()
            {
                bool existingRow = false;
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    IQueryable<T> query = QueryRow<T>(index, m_Factory.DataConnection);
                    foreach (T calFile in query)
                    {
                        valueRow.CopyTo(calFile);
                        existingRow = true;
                        break;
                    }
                }
                if (existingRow == true)
                {
                    m_PendingUpdates[index] = valueRow;
                    return true;
                }
                else if (m_PendingAdds.ContainsKey(index))
                {
                    m_PendingAdds[index] = valueRow;
                    return true;
                }
                else if (addRow)
                {
                    //new row
                    m_PendingAdds[index] = valueRow;
                    return true;
                }

                return false;
            }

            //Technically this what makes it a concurrent update call
            private void AddNewIDs<T>() where T : class, ICombCalibratorCorrectionMetaDataCalTable, new()
            {
                // Copies staged metadata rows into emitted-type objects for insert or update, then
                // empties both dictionaries.
                foreach (KeyValuePair<int, ExternalCombCalibratorCorrectionMetaDataRow> pendingAdd in m_PendingAdds)
                {
                    T calFile = new T();
                    pendingAdd.Value.CopyTo(calFile);
                    m_NeededInserts.Add(calFile);
                    m_FlushNeeded = true;
                }
                m_PendingAdds.Clear();
                foreach (KeyValuePair<int, ExternalCombCalibratorCorrectionMetaDataRow> pendingUpdate in m_PendingUpdates)
                {
                    T calFile = new T();
                    pendingUpdate.Value.CopyTo(calFile);
                    m_NeededUpdates.Add(calFile);
                    m_FlushNeeded = true;
                }
                m_PendingUpdates.Clear();
            }

            #endregion
        }

        /// <summary>
        /// Immutable description of one emitted column: the property name, the CLR type of that
        /// property, and the DB type text for its ColumnAttribute.
        /// </summary>
        class TableData
        {
            string m_PropertyName;
            Type m_PropertyType;
            string m_DbType;
            public string PropertyName { get { return m_PropertyName; } }
            public Type PropertyType { get { return m_PropertyType; } }
            public string DbType { get { return m_DbType; } }

            public TableData(string nameIn, Type typeIn, string dbTypeIn)
            {
                m_PropertyName = nameIn;
                m_PropertyType = typeIn;
                m_DbType = dbTypeIn;
            }
        }

        /// <summary>
        /// Wrapper over the emitted set type, keyed by GUID. Besides staging, it lists IDs, copies
        /// the whole table from another connection and blanks the table.
        /// </summary>
        class CorrectionSetTable : CorrectionTable
        {
            Type m_RowType;
            /// <summary>
            /// Keyed by set GUID; AddNewIDs converts the key into the 16-byte ID column when it
            /// queues the row.
            /// </summary>
            Dictionary<Guid, ExternalCombCalibratorCorrectionSetRow> m_PendingAdds;
            Dictionary<Guid, ExternalCombCalibratorCorrectionSetRow> m_PendingUpdates;
            bool m_FlushNeeded;
            MethodInfo m_GetRow;
            MethodInfo m_SetRow;
            MethodInfo m_GetIDs;
            MethodInfo m_AddNewIDs;
            MethodInfo m_Copy;
            MethodInfo m_Blank;
            MethodInfo m_Delete;

            /// <summary>
            /// Invoked without a lock here; GetIDs takes the lock itself around its query.
            /// </summary>
            public List<Guid> IDs
            {
                get
                {
                    // Invoke the method.
                    return (List<Guid>)m_GetIDs.Invoke(this, new object[] { });
                }
            }
            internal bool FlushNeeded
            {
                get { return m_FlushNeeded; }
                set { m_FlushNeeded = value; }
            }

            public CorrectionSetTable(string tableNameIn, Type rowTypeIn) : base(tableNameIn)
            {
                m_RowType = rowTypeIn;
                m_Factory = AlignDataFactory.Instance;
                m_FlushNeeded = false;
                m_PendingAdds = new Dictionary<Guid, ExternalCombCalibratorCorrectionSetRow>();
                m_PendingUpdates = new Dictionary<Guid, ExternalCombCalibratorCorrectionSetRow>();
                //Get the generic method information.
                MethodInfo getTableRowMethod = typeof(CorrectionSetTable).GetMethod("GetTableRow",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_GetRow = getTableRowMethod.MakeGenericMethod(m_RowType);

                MethodInfo setTableRowMethod = typeof(CorrectionSetTable).GetMethod("SetTableRow",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_SetRow = setTableRowMethod.MakeGenericMethod(m_RowType);

                //Get the generic method information.
                MethodInfo getIDsMethod = typeof(CorrectionSetTable).GetMethod("GetIDs",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_GetIDs = getIDsMethod.MakeGenericMethod(m_RowType);

                MethodInfo addNewIDsMethod = typeof(CorrectionSetTable).GetMethod("AddNewIDs",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_AddNewIDs = addNewIDsMethod.MakeGenericMethod(m_RowType);

                MethodInfo copyMethod = typeof(CorrectionSetTable).GetMethod("Copy",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, new Type[] { typeof(DbConnection) }, null);
                // Copy is looked up by name together with its single DbConnection parameter before
                // it is closed over the row type.
                m_Copy = copyMethod.MakeGenericMethod(m_RowType);

                MethodInfo blankTableMethod = typeof(CorrectionSetTable).GetMethod("BlankTable",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_Blank = blankTableMethod.MakeGenericMethod(m_RowType);

                MethodInfo deleteTableRowMethod = typeof(CorrectionSetTable).GetMethod("DeleteTableRow",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_Delete = deleteTableRowMethod.MakeGenericMethod(m_RowType);
            }

            public ExternalCombCalibratorCorrectionSetRow GetRow(Guid id)
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Invoke the method.
                    return (ExternalCombCalibratorCorrectionSetRow)m_GetRow.Invoke(this, new object[] { id });
                }
            }
            public bool SetRow(Guid id, ExternalCombCalibratorCorrectionSetRow value, bool addRow)
            {
                bool results = false;
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    //Invoke the method.
                    results = (bool)m_SetRow.Invoke(this, new object[] { id, value, addRow });
                }
                return results;
            }
            public void AddNewIds()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    m_AddNewIDs.Invoke(this, new object[] { });
                }
            }
            /// <summary>
            /// Drops pending adds and pending updates only; deletes, inserts and updates already
            /// queued in the base lists stay.
            /// </summary>
            public void ClearPendingAdds()
            {
                m_PendingAdds.Clear();
                m_PendingUpdates.Clear();
            }
            public void DeleteRow(ExternalCombCalibratorCorrectionSetRow row)
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Deletes by the row's ID, which also removes a pending add under that ID.
                    m_Delete.Invoke(this, new object[] { row.ID });
                }
            }
            public void CopyFrom(DbConnection fromDb)
            {
                // Pending edits are dropped first, so that a later Update does not write them over
                // the copied rows.
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // delete pending items
                    ClearPendingAdds();
                    // Invoke the method.
                    m_Copy.Invoke(this, new object[] { fromDb });
                }
            }
            public void Blank()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    m_Blank.Invoke(this, new object[] { });
                }
            }

            #region "Private Methods"

            /// <summary>
            /// Lookup order: a pending update wins, then the stored row, then a pending add when
            /// nothing is stored.
            /// </summary>
            private ExternalCombCalibratorCorrectionSetRow GetTableRow<T>(Guid id) where T : class, ICombCalibratorCorrectionSetCalTable
            {
                ExternalCombCalibratorCorrectionSetRow configRow = new ExternalCombCalibratorCorrectionSetRow();
                if (m_PendingUpdates.ContainsKey(id))
                {
                    configRow = m_PendingUpdates[id];
                    return configRow;
                }
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    IQueryable<T> query = QueryRow<T>(id, m_Factory.DataConnection);
                    foreach (T row in query)
                    {
                        configRow = new ExternalCombCalibratorCorrectionSetRow(row);
                        break;
                    }
                }
                if (configRow.RowFound == false)
                {
                    //Look for a pending add if the row cannot be found in the database
                    if (m_PendingAdds.ContainsKey(id))
                        configRow = m_PendingAdds[id];
                }
                return configRow;
            }

            /// <summary>
            /// Stages a set row by GUID. A stored ID becomes a pending update, an ID already
            /// pending as an add is replaced, and otherwise the row is added only when addRow is
            /// true.
            /// </summary>
            private bool SetTableRow<T>(Guid id, ExternalCombCalibratorCorrectionSetRow valueRow, bool addRow) where T : class, ICombCalibratorCorrectionSetCalTable, new()
            {
                bool existingRow = false;
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    //Determine if the row is part of the database
                    IQueryable<T> query = QueryRow<T>(id, m_Factory.DataConnection);
                    foreach (T calFile in query)
                    {
                        valueRow.CopyTo(calFile);
                        existingRow = true;
                        break;
                    }
                }
                if (existingRow == true)
                {
                    m_PendingUpdates[id] = valueRow;
                    return true;
                }
                else if (m_PendingAdds.ContainsKey(id))
                {
                    //The row wasn't found but has been added to pending add
                    m_PendingAdds[id] = valueRow;
                    return true;
                }
                else if (addRow)
                {
                    //The row wasn't found, add it
                    m_PendingAdds[id] = valueRow;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Stored IDs come first, then IDs only staged as adds. new Guid(byte[]) reverses the
            /// ToByteArray form used when the IDs are written.
            /// </summary>
            private List<Guid> GetIDs<T>() where T : class, ICombCalibratorCorrectionSetCalTable
            {
                List<Guid> results;
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    results = m_Factory.DataConnection.GetTable<T>().Select(calFile => new Guid(calFile.ID)).ToList();
                }

                results.AddRange(m_PendingAdds.Keys.ToArray());
                return results;
            }

            /// <summary>
            /// The GUID is compared in the same 16-byte form that AddNewIDs writes into the ID
            /// column.
            /// </summary>
            private IQueryable<T> QueryRow<T>(Guid selectId, DataConnection conn) where T : class, ICombCalibratorCorrectionSetCalTable
            {
                byte[] idBytes = selectId.ToByteArray();
                return conn.GetTable<T>().Where(calFile => calFile.ID.Equals(idBytes));
            }

            //Technically this what makes it a concurrent update call
            private void AddNewIDs<T>() where T : class, ICombCalibratorCorrectionSetCalTable, new()
            {
                // ID is set from the dictionary key first, then CopyTo copies the row's values, so
                // each queued object carries its key as the primary key.
                foreach (KeyValuePair<Guid, ExternalCombCalibratorCorrectionSetRow> pendingAdd in m_PendingAdds)
                {
                    T calFile = new T() { ID = pendingAdd.Key.ToByteArray() };
                    pendingAdd.Value.CopyTo(calFile);
                    m_NeededInserts.Add(calFile);
                    m_FlushNeeded = true;
                }
                m_PendingAdds.Clear();
                foreach (KeyValuePair<Guid, ExternalCombCalibratorCorrectionSetRow> pendingUpdate in m_PendingUpdates)
                {
                    T calFile = new T() { ID = pendingUpdate.Key.ToByteArray() };
                    pendingUpdate.Value.CopyTo(calFile);
                    m_NeededUpdates.Add(calFile);
                    m_FlushNeeded = true;
                }
                m_PendingUpdates.Clear();
            }

            /// <summary>
            /// Replaces the table's contents from fromDb. All stored rows are queued for deletion
            /// and submitted, then every column of the same-named table is read from fromDb and
            /// bulk-written into this connection's table. The reader command may run for up to 240
            /// seconds. A failure during the bulk load is rethrown with its message after "Error in
            /// Copy".
            /// </summary>
            void Copy<T>(DbConnection fromDb) where T : class, ICombCalibratorCorrectionSetCalTable
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Clear the table by adding deletes for all of the rows
                    var query = m_Factory.DataConnection.GetTable<T>().Select(calFile => calFile);
                    // AddRange enumerates the query here, so the rows are read while the lock is
                    // held.
                    m_NeededDeletes.AddRange(query);
                }

                //We will wait for the events to finish here so that
                //it doesn't try to do inserts after our copy that will fail on the PK
                SafeSubmit();

                DbCommand command = fromDb.CreateCommand();
                command.CommandText = BaseCalFile.GetSelectStatementWithAllColumnNames(m_TableName, m_Factory.ConnectionString);
                command.CommandTimeout = 240;
                using (DbDataReader rd = command.ExecuteReader())
                {
                    // The bulk loader targets the factory's connection string and writes into a
                    // destination table with the same name as the one the rows were read from.
                    BaseCalFile.BulkCopyHelper bulkLoader = new BaseCalFile.BulkCopyHelper(m_Factory.ConnectionString);
                    try
                    {
                        bulkLoader.DestinationTableName = m_TableName;
                        bulkLoader.WriteToServer(rd);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Error in Copy" + Environment.NewLine + ex.Message);
                    }
                }
            }

            void BlankTable<T>() where T : class, ICombCalibratorCorrectionSetCalTable, new()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Clear the table by adding deletes for all of the rows
                    var query = m_Factory.DataConnection.GetTable<T>().Select(calFile => calFile).ToList();
                    m_NeededDeletes.AddRange(query);
                }
                // Queued inserts and updates are discarded so that they cannot bring rows back
                // right after the blank.
                m_NeededInserts.Clear();
                m_NeededUpdates.Clear();
                //Insted of waiting for the events to finish
                //we want to make sure we complete the blank for
                //this table at its instatiation
                SafeSubmit();
            }
            void DeleteTableRow<T>(Guid id) where T : class, ICombCalibratorCorrectionSetCalTable, new()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Removing the pending add too means a set added and then deleted before
                    // Update is never inserted; the stored row, if there is one, is queued for
                    // deletion.
                    m_PendingAdds.Remove(id);
                    IQueryable<T> query = QueryRow<T>(id, m_Factory.DataConnection);
                    foreach (T calFile in query)
                    {
                        m_NeededDeletes.Add(calFile);
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Wrapper over the emitted state type. It mirrors the set table and adds GetStatesBySet
        /// for finding a set's states.
        /// </summary>
        class CorrectionStateTable : CorrectionTable
        {
            Type m_RowType;
            MethodInfo m_GetRow;
            MethodInfo m_SetRow;
            MethodInfo m_AddNewIDs;
            MethodInfo m_Copy;
            MethodInfo m_GetStateBySet;
            MethodInfo m_Blank;
            MethodInfo m_Delete;

            /// <summary>
            /// Keyed by state GUID; AddNewIDs writes the key into the ID column.
            /// </summary>
            Dictionary<Guid, ExternalCombCalibratorCorrectionStateRow> m_PendingAdds;
            Dictionary<Guid, ExternalCombCalibratorCorrectionStateRow> m_PendingUpdates;
            bool m_FlushNeeded;

            internal bool FlushNeeded
            {
                get { return m_FlushNeeded; }
                set { m_FlushNeeded = value; }
            }

            public CorrectionStateTable(string tableNameIn, Type rowTypeIn) : base(tableNameIn)
            {
                m_RowType = rowTypeIn;
                m_Factory = AlignDataFactory.Instance;
                m_PendingAdds = new Dictionary<Guid, ExternalCombCalibratorCorrectionStateRow>(); m_PendingUpdates = new Dictionary<Guid, ExternalCombCalibratorCorrectionStateRow>();

                //Get the generic method information.
                MethodInfo getTableRowMethod = typeof(CorrectionStateTable).GetMethod("GetTableRow",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_GetRow = getTableRowMethod.MakeGenericMethod(m_RowType);

                MethodInfo setTableRowMethod = typeof(CorrectionStateTable).GetMethod("SetTableRow",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_SetRow = setTableRowMethod.MakeGenericMethod(m_RowType);

                MethodInfo addNewIDsMethod = typeof(CorrectionStateTable).GetMethod("AddNewIDs",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_AddNewIDs = addNewIDsMethod.MakeGenericMethod(m_RowType);

                MethodInfo getTableRowsBySetMethod = typeof(CorrectionStateTable).GetMethod("GetTableRowsBySet",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_GetStateBySet = getTableRowsBySetMethod.MakeGenericMethod(m_RowType);

                MethodInfo copyMethod = typeof(CorrectionStateTable).GetMethod("Copy",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, new Type[] { typeof(DbConnection) }, null);
                m_Copy = copyMethod.MakeGenericMethod(m_RowType);

                MethodInfo blankTableMethod = typeof(CorrectionStateTable).GetMethod("BlankTable",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_Blank = blankTableMethod.MakeGenericMethod(m_RowType);

                MethodInfo deleteTableRowMethod = typeof(CorrectionStateTable).GetMethod("DeleteTableRow",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                m_Delete = deleteTableRowMethod.MakeGenericMethod(m_RowType);
            }

            public ExternalCombCalibratorCorrectionStateRow GetRow(Guid id)
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Invoke the method.
                    return (ExternalCombCalibratorCorrectionStateRow)m_GetRow.Invoke(this, new object[] { id });
                }
            }
            public bool SetRow(Guid id, ExternalCombCalibratorCorrectionStateRow value, bool addRow)
            {
                bool results = false;
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    results = (bool)m_SetRow.Invoke(this, new object[] { id, value, addRow });
                }
                return results;
            }
            /// <summary>
            /// Returns the IDs of the stored states whose SetID equals setId; staged states are not
            /// included.
            /// </summary>
            public List<Guid> GetStatesBySet(Guid setId)
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    return (List<Guid>)m_GetStateBySet.Invoke(this, new object[] { setId });
                }
            }
            public void CopyFrom(DbConnection fromDb)
            {
                // Pending state edits are dropped before the copy, so a later Update does not
                // write them over the copied rows.
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // delete pending items
                    ClearPendingAdds();
                    // Invoke the method.
                    m_Copy.Invoke(this, new object[] { fromDb });
                }
            }
            public void AddNewIds()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    m_AddNewIDs.Invoke(this, new object[] { });
                }
            }
            public void ClearPendingAdds()
            {
                m_PendingAdds.Clear();
                m_PendingUpdates.Clear();
            }
            public void DeleteRow(Guid id)
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    m_Delete.Invoke(this, new object[] { id });
                }
            }
            public void Blank()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    m_Blank.Invoke(this, new object[] { });
                }
            }

            #region "Private Methods"

            /// <summary>
            /// Lookup order: a pending update wins, then the stored row, then a pending add when
            /// nothing is stored.
            /// </summary>
            private ExternalCombCalibratorCorrectionStateRow GetTableRow<T>(Guid id) where T : class, ICombCalibratorCorrectionStateCalTable
            {
                ExternalCombCalibratorCorrectionStateRow configRow = new ExternalCombCalibratorCorrectionStateRow();
                if (m_PendingUpdates.ContainsKey(id))
                {
                    configRow = m_PendingUpdates[id];
                    return configRow;
                }
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    IQueryable<T> query = QueryRow<T>(id, m_Factory.DataConnection);
                    foreach (T row in query)
                    {
                        configRow = new ExternalCombCalibratorCorrectionStateRow(row);
                        break;
                    }
                }
                if (configRow.RowFound == false)
                {
                    //Look for a pending add if the row cannot be found in the database
                    if (m_PendingAdds.ContainsKey(id))
                        configRow = m_PendingAdds[id];
                }
                return configRow;
            }

            /// <summary>
            /// Stages a state row by GUID. A stored ID becomes a pending update, an ID already
            /// pending as an add is replaced, and otherwise the row is added only with addRow.
            /// </summary>
            private bool SetTableRow<T>(Guid id, ExternalCombCalibratorCorrectionStateRow valueRow, bool addRow) where T : class, ICombCalibratorCorrectionStateCalTable, new()
            {
                bool existingRow = false;
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    IQueryable<T> query = QueryRow<T>(id, m_Factory.DataConnection);
                    foreach (T calFile in query)
                    {
                        valueRow.CopyTo(calFile);
                        existingRow = true;
                        break;
                    }
                }
                if (existingRow == true)
                {
                    m_PendingUpdates[id] = valueRow;
                    return true;
                }
                else if (m_PendingAdds.ContainsKey(id))
                {
                    m_PendingAdds[id] = valueRow;
                    return true;
                }
                else if (addRow)
                {
                    //new row
                    m_PendingAdds[id] = valueRow;
                    return true;
                }
                return false;
            }

            private IQueryable<T> QueryRow<T>(Guid selectId, DataConnection conn) where T : class, ICombCalibratorCorrectionStateCalTable
            {
                byte[] idBytes = selectId.ToByteArray();
                return conn.GetTable<T>().Where(calFile => calFile.ID.Equals(idBytes));
            }

            //Technically this what makes it a concurrent update call
            private void AddNewIDs<T>() where T : class, ICombCalibratorCorrectionStateCalTable, new()
            {
                // ID is set from the dictionary key before CopyTo copies the state's values, so
                // each queued object carries its key as the primary key.
                foreach (KeyValuePair<Guid, ExternalCombCalibratorCorrectionStateRow> pendingAdd in m_PendingAdds)
                {
                    T calFile = new T() { ID = pendingAdd.Key.ToByteArray() };
                    pendingAdd.Value.CopyTo(calFile);
                    m_NeededInserts.Add(calFile);
                    m_FlushNeeded = true;
                }
                m_PendingAdds.Clear();
                foreach (KeyValuePair<Guid, ExternalCombCalibratorCorrectionStateRow> pendingUpdate in m_PendingUpdates)
                {
                    T calFile = new T() { ID = pendingUpdate.Key.ToByteArray() };
                    pendingUpdate.Value.CopyTo(calFile);
                    m_NeededUpdates.Add(calFile);
                    m_FlushNeeded = true;
                }
                m_PendingUpdates.Clear();
            }

            List<Guid> GetTableRowsBySet<T>(Guid setId) where T : class, ICombCalibratorCorrectionStateCalTable
            {
                List<Guid> results;
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Compares SetID with setId's 16-byte form and turns each matching ID back
                    // into a Guid.
                    var query = m_Factory.DataConnection.GetTable<T>().Where(calFile => calFile.SetID.Equals(setId.ToByteArray())).Select(calFile => new Guid(calFile.ID));
                    results = query.ToList();
                }
                return results;
            }

            void Copy<T>(DbConnection fromDb) where T : class, ICombCalibratorCorrectionStateCalTable
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Clear the table by adding deletes for all of the rows
                    var query = m_Factory.DataConnection.GetTable<T>().Select(calFile => calFile);
                    // Every stored state is queued for deletion and submitted before the bulk
                    // load, so the copied rows do not collide with existing keys.
                    m_NeededDeletes.AddRange(query);
                }

                //We will wait for the events to finish here so that
                //it doesn't try to do inserts after our copy that will fail on the PK
                SafeSubmit();

                DbCommand command = fromDb.CreateCommand();
                command.CommandText = BaseCalFile.GetSelectStatementWithAllColumnNames(m_TableName, m_Factory.ConnectionString);
                command.CommandTimeout = 240;
                using (DbDataReader rd = command.ExecuteReader())
                {
                    BaseCalFile.BulkCopyHelper bulkLoader = new BaseCalFile.BulkCopyHelper(m_Factory.ConnectionString);
                    try
                    {
                        bulkLoader.DestinationTableName = m_TableName;
                        bulkLoader.WriteToServer(rd);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Error in Copy" + Environment.NewLine + ex.Message);
                    }
                }
            }

            /// <summary>
            /// Empties the state table immediately: stored rows are queued for deletion, queued
            /// inserts and updates are discarded, and SafeSubmit runs at once.
            /// </summary>
            void BlankTable<T>() where T : class, ICombCalibratorCorrectionStateCalTable, new()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Clear the table by adding deletes for all of the rows
                    var query = m_Factory.DataConnection.GetTable<T>().Select(calFile => calFile).ToList();
                    m_NeededDeletes.AddRange(query);
                }
                m_NeededInserts.Clear();
                m_NeededUpdates.Clear();
                //Insted of waiting for the events to finish
                //we want to make sure we complete the blank for
                //this table at its instatiation
                SafeSubmit();
            }

            void DeleteTableRow<T>(Guid id) where T : class, ICombCalibratorCorrectionStateCalTable, new()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    // Removing the pending add too means a state added and then deleted before
                    // Update is never inserted; the stored row, if there is one, is queued for
                    // deletion.
                    m_PendingAdds.Remove(id);
                    IQueryable<T> query = QueryRow<T>(id, m_Factory.DataConnection);
                    foreach (T calFile in query)
                    {
                        m_NeededDeletes.Add(calFile);
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Base for the five wrappers. It holds the table name and three queues of emitted-type row
        /// objects waiting for deletion, update and insertion; subclasses fill the queues and
        /// SafeSubmit empties them against the factory's connection.
        /// </summary>
        protected class CorrectionTable
        {
            protected string m_TableName;
            protected List<object> m_NeededInserts;
            protected List<object> m_NeededDeletes;
            protected List<object> m_NeededUpdates;
            protected AlignDataFactory m_Factory;

            public string TableName
            {
                get { return m_TableName; }
            }

            public CorrectionTable(string tableNameIn)
            {
                m_TableName = tableNameIn;
                m_Factory = AlignDataFactory.Instance;
                m_NeededDeletes = new List<object>();
                m_NeededInserts = new List<object>();
                m_NeededUpdates = new List<object>();
            }

            /// <summary>
            /// Applies the queued deletes, then updates, then inserts, one row at a time. Deletes
            /// run first, so a row queued for deletion is gone before any insert that reuses its
            /// key.
            /// </summary>
            public void SafeSubmit()
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    foreach (object o in m_NeededDeletes)
                    {
                        try
                        {
                            // The dynamic cast makes DataExtensions.Delete bind at run time with
                            // the emitted type as its generic argument, so LinqToDB reads that
                            // type's mapping attributes instead of seeing only object.
                            DataExtensions.Delete(m_Factory.DataConnection, (dynamic)o);
                        }
                        catch (System.Exception ex)
                        {
                            // A failing row is logged and skipped; the rest of the queue still
                            // runs.
                            PhysicsTrace.PostToLog(EventLogEntryType.Error, "Error updating table " + m_TableName, ex);
                        }
                    }
                    // Each queue is cleared after its pass whether or not rows failed, so a failed
                    // row is not tried again.
                    m_NeededDeletes.Clear();
                    foreach (object o in m_NeededUpdates)
                    {
                        try
                        {
                            DataExtensions.Update(m_Factory.DataConnection, (dynamic)o);
                        }
                        catch (System.Exception ex)
                        {
                            PhysicsTrace.PostToLog(EventLogEntryType.Error, "Error updating table " + m_TableName, ex);
                        }
                    }
                    m_NeededUpdates.Clear();
                    foreach (object o in m_NeededInserts)
                    {
                        try
                        {
                            DataExtensions.Insert(m_Factory.DataConnection, (dynamic)o);
                        }
                        catch (System.Exception ex)
                        {
                            PhysicsTrace.PostToLog(EventLogEntryType.Error, "Error updating table " + m_TableName, ex);
                        }
                    }
                    m_NeededInserts.Clear();
                }
            }
        }
    }
}
