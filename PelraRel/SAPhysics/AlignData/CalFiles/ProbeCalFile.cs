/*
 * Serves probe calibration data from three database tables through the factory's shared linq2db
 * connection: the probe master rows ("probes"), per-model defaults ("supportedprobes") and indexed
 * correction filter coefficients ("probecorrectionfiltercoeffsvalues"). Reads check the in-memory
 * change set m_PendingChanges first and fall back to the database, so values set or added since
 * the last write are what callers see. Setters and GetUserProbeInfo only record rows in that
 * change set. WriteProbesDataToDisk (through Update) or WriteBasicProbesDataToDisk then inserts,
 * updates or deletes them and clears the tracking. Almost every public method takes
 * AlignDataFactory.MainDataConnectionLock, which also guards m_PendingChanges.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Reflection;
using MySql.Data.MySqlClient;
using PelraRel.SAPhysics.AlignData.Properties;
using System.ServiceProcess;
using PelraRel.SAPhysics.AlignData.CalFiles;
using LinqToDB.Data;
using System.Data.Common;
using LinqToDB;
using LinqToDB.Configuration;
using LinqToDB.Mapping;
using System.Linq;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
#region Probes

//.......................
public class ProbeCalFile : BaseEfCalFile
{

//.. "Indexer" Interface for managing access to coefficient entries

public double this[ProbeParameters parameters, int index]
{

    // When m_NoDirectAccess is set, reads give NaN instead of throwing, and writes in the setter
    // below are dropped silently.
    get { 
        if(m_NoDirectAccess)return double.NaN;

        double val = GetCoefficientValue(parameters, index);
        // NaN means the probe key matched nothing, no coefficient exists at that index, or the
        // stored value itself is NaN. All three cases are reported the same way.
        if (double.IsNaN(val))
            throw new IndexOutOfRangeException(string.Format("Parameters: {0}; Index: {1}", parameters, index));

        return val;
        }

    set 
        {
        if(m_NoDirectAccess) return;
        // SetCoefficientValue returns false only when the probe key matches neither a pending row
        // nor a database row. A missing index is created, not rejected.
        if (!SetCoefficientValue(parameters, index, value))
            throw new IndexOutOfRangeException(string.Format("Parameters: {0} not in Probe table", parameters ));
        }
}

/// <summary>
/// Listeners get a ProbeRowChangedEventArgs; the Refresh and NotifyListeners paths in this class
/// raise it with a null row and a null value.
/// </summary>
public delegate void ItemChangedEventHandler(object sender, ProbeRowChangedEventArgs e);
public event ItemChangedEventHandler ItemChanged;

#region Transitional Factory model stuff ...



#region Automatically Generated DataConnection Related Code

/// <summary>
/// UniqueID is the identity primary key that linq2db's Update and Delete match on. ProbeID is an
/// ordinary column, so several rows can share it and differ by model, serial, port, gain or
/// impedance.
/// </summary>
[Table("probes")]
public class ProbeRow
{

    [Column]
    [NotNull]
    public int ProbeID { get; set; }

    [Column]
    [Nullable]
    public string ProbeModel { get; set; }

    [Column]
    [Nullable]
    public string ProbeSerialNumber { get; set; }

    [Column]
    [Nullable]
    public double? Attenuation { get; set; }

    [Column]
    [Nullable]
    public string Coupling { get; set; }

    [Column]
    [Nullable]
    public bool? Differential { get; set; }

    [Column]
    [Nullable]
    public double? Impedance { get; set; }

    [Column]
    [Nullable]
    public double? OffsetSlope { get; set; }

    [Column]
    [Nullable]
    public int? MeasuredOffsetDac { get; set; }

    [Column]
    [Nullable]
    public double? Calibrated { get; set; }

    [Column]
    [Nullable]
    public string Description { get; set; }

    [Column]
    [Nullable]
    public int? InputPort { get; set; }

    [Column]
    [Nullable]
    public double? Gain { get; set; }

    /// <summary>
    /// Stays 0 on rows built in memory until InsertWithInt32Identity stores the generated value
    /// back here.
    /// </summary>
    [PrimaryKey, Identity]
    public int UniqueID { get; set; }


}

/// <summary>
/// Composite key (ParentID, Index). ParentID holds the UniqueID of the owning ProbeRow, which is
/// how every query in this class joins coefficients to probes.
/// </summary>
[Table("probecorrectionfiltercoeffsvalues")]
public class ProbeCorrectionFilterCoeffsValue
{
    [PrimaryKey(2)]
    [NotNull]
    public int Index { get; set; }

    [Column]
    [NotNull]
    public double Value { get; set; }
    
    /// <summary>
    /// Set explicitly whenever a row is created here. For a probe that is itself still pending as
    /// Added, it is 0 until the write assigns the new identity.
    /// </summary>
    [PrimaryKey(1)]
    [NotNull]
    public int ParentID { get; set; } = -1;

}

#endregion

/// <summary>
/// Defaults per (ProbeID, ProbeModel). GetUserProbeInfo copies them into a new probes row, and
/// GetNominalProbeAttenuation reads Attenuation from here.
/// </summary>
[Table("supportedprobes")]
public class SupportedProbe
{
    [PrimaryKey(1)]
    [NotNull]
    public int ProbeID { get; set; }

    [PrimaryKey(2)]
    [NotNull]
    public string ProbeModel { get; set; }

    [Column]
    [Nullable]
    public string ProbeSerialNumber { get; set; }

    [Column]
    [Nullable]
    public double? Attenuation { get; set; }

    [Column]
    [Nullable]
    public string Coupling { get; set; }

    [Column]
    [Nullable]
    public bool? Differential { get; set; }

    [Column]
    [Nullable]
    public double? Impedance { get; set; }

    [Column]
    [Nullable]
    public double? OffsetSlope { get; set; }

    [Column]
    [Nullable]
    public int? MeasuredOffsetDac { get; set; }

    [Column]
    [Nullable]
    public double? Calibrated { get; set; }

    [Column]
    [Nullable]
    public string Description { get; set; }
 
}

/// <summary>
/// One tracker type serves both levels. At probe level MasterRow and CoeffRows are used; at
/// coefficient level only Row and ChangeAction are.
/// </summary>
public class ChangeTracker{
    public enum ChangeType { Unchanged = 0, Added = 1, Changed = 2, Deleted = 3};

    public ChangeType ChangeAction { get; set; }
    public ProbeRow MasterRow { get; set; }
    public List<ChangeTracker> CoeffRows { get; set; }
    public ProbeCorrectionFilterCoeffsValue Row { get; set; }
}

/// <summary>
/// Holds every unsaved change, keyed by probe parameters. Lookups use ProbeParameters' Equals and
/// GetHashCode. It is emptied by ClearPendingAdds after a full write, by a copy, or by
/// Refresh(null).
/// </summary>
private Dictionary<ProbeParameters, ChangeTracker> m_PendingChanges = new Dictionary<ProbeParameters, ChangeTracker>();

//.... GetCoefficientIndices : Gets list of indices for EF Table
public List<Int32> GetCoefficientIndices(ProbeParameters parameters)
{
    // Stays null when the probe key matches nothing.
    List<Int32> retVal = null;

    lock (AlignDataFactory.MainDataConnectionLock)
    {
        ProbeRow probeRow;

        if (QueryProbes(parameters, out probeRow))
        {
            // Reads indices from the database only, in ascending order. Coefficients added through
            // SetCoefficientValue but not yet written are not listed.
            retVal = m_Factory.DataConnection.GetTable<ProbeCorrectionFilterCoeffsValue>()
           .Where(r => r.ParentID == probeRow.UniqueID)
           .OrderBy(r => r.Index)
           .Select(r => r.Index)
           .ToList<Int32>();
        }
        return retVal;
    }
}

//.... SetCoefficientValue : sets coefficient value for indexed element
public bool SetCoefficientValue(ProbeParameters parameters, int index, double value)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        ProbeRow probeRow;

        if(m_NoDirectAccess)return false;

        if (QueryProbes(parameters, out probeRow))
        {
            ProbeCorrectionFilterCoeffsValue correctionFilterCoeffsValue = null;

            // A coefficient already set since the last write is reused, so repeated sets of one
            // index change one tracked row.
            if (m_PendingChanges.ContainsKey(parameters))
            {
                var rows = from r in m_PendingChanges[parameters].CoeffRows
                           where r.Row.Index == index
                           select r.Row;

                correctionFilterCoeffsValue = rows.FirstOrDefault();

            }

            if (correctionFilterCoeffsValue == null)
            {
                var rows = m_Factory.DataConnection.GetTable<ProbeCorrectionFilterCoeffsValue>()
                    .Where(r => r.ParentID == probeRow.UniqueID)
                    .Where(coeffs => coeffs.Index == index);

                // Count and First below each run their own query against the table.
                if (rows.Count() == 0)
                {
                    // No stored coefficient at this index: a new row is tracked as Added and
                    // inserted on the next write. For a probe still pending as Added, ParentID is
                    // 0 here and is replaced by the new identity in WriteProbesDataToDisk.
                    correctionFilterCoeffsValue = new ProbeCorrectionFilterCoeffsValue();

                    correctionFilterCoeffsValue.ParentID = probeRow.UniqueID;
                    if (!m_PendingChanges.ContainsKey(parameters))
                        m_PendingChanges[parameters] = new ChangeTracker() { MasterRow = probeRow, ChangeAction = ChangeTracker.ChangeType.Unchanged, CoeffRows = new List<ChangeTracker>() };
                    m_PendingChanges[parameters].CoeffRows.Add(new ChangeTracker() { Row = correctionFilterCoeffsValue, ChangeAction = ChangeTracker.ChangeType.Added });

                    correctionFilterCoeffsValue.Index = index;

                }
                else
                {
                    // The database row becomes the tracked copy. Its Value is changed in memory
                    // only and is sent with Update on the next write.
                    correctionFilterCoeffsValue = rows.First();
                    if (!m_PendingChanges.ContainsKey(parameters))
                        m_PendingChanges[parameters] = new ChangeTracker() { MasterRow = probeRow, ChangeAction = ChangeTracker.ChangeType.Unchanged, CoeffRows = new List<ChangeTracker>() };
                    m_PendingChanges[parameters].CoeffRows.Add(new ChangeTracker() { Row = correctionFilterCoeffsValue, ChangeAction = ChangeTracker.ChangeType.Changed });
                }
            }

            correctionFilterCoeffsValue.Value = value;
            return true;
        }

        return false;
    }
}

//.... GetCoefficientValue : Gets the Coefficient Value for the indexed Element
public double GetCoefficientValue(ProbeParameters parameters, int index)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        ProbeRow probeRow;
        double value = double.NaN;

        if(m_NoDirectAccess)return value;

        if (QueryProbes(parameters, out probeRow))
        {
            // A pending value wins over the stored one. Example: stored 0.5,
            // SetCoefficientValue(p, 2, 0.7), then this returns 0.7 until the write.
            if (m_PendingChanges.ContainsKey(parameters))
            {
                var coeffs = from coeffs1 in m_PendingChanges[parameters].CoeffRows
                             where coeffs1.Row.Index == index
                             select coeffs1.Row.Value;

                if (coeffs.Count() > 0)
                    value = coeffs.First();
            }

            // Also reached when the pending value is NaN, so a NaN set through the setter reads
            // back the stored value.
            if (double.IsNaN(value))
            {
                var rows = m_Factory.DataConnection.GetTable<ProbeCorrectionFilterCoeffsValue>()
                    .Where(t => t.ParentID == probeRow.UniqueID)
                    .Where(coeffs => coeffs.Index == index);

                if (rows.Count() != 0)
                {
                    value = rows.First().Value;
                }
            }
        }
        return value;
    }
}

public ProbeRow[] GetProbeRows(ProbeParameters parameters)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        ProbeRow[] probeRow;

        // The array is never empty: when nothing matches it holds one blank ProbeRow, and the
        // ignored return value is false.
        QueryProbes(parameters, out probeRow);

        return probeRow;
    }
}
public ProbeCalFile.ProbeRow[] GetProbeRowsForPort(int port)
{
    ProbeCalFile.ProbeRow[] retVal = null;

    lock (AlignDataFactory.MainDataConnectionLock)
    {
        // Queries the database only; pending rows for the port are not included. Returns null
        // rather than an empty array when no row has that InputPort.
        var table = m_Factory.DataConnection.GetTable<ProbeRow>().Where(table1 => table1.InputPort == port).AsEnumerable();

        if (table.Count() != 0)
            retVal = table.ToArray();
    }

    return retVal;

}
//.... GetUserProbeInfo
public ProbeParameters GetUserProbeInfo(int id, string model, string serial, int inputPort)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        // Must run before the first query that uses the reflected methods; later calls do nothing.
        Initialize();

        // A null return here looks the same to callers as a probe found in neither table.
        if (m_NoDirectAccess) return null;

        ProbeParameters nonStampParams = BuildSupportedProbeParameters(id, model);

        ProbeParameters probeKey = BuildProbeKeyParameters(id, model, serial, inputPort);

        ProbeRow probeRow;

        // Looks in pending changes first, then the probes table.
        if (!QueryProbes(probeKey, out probeRow))
        {
            SupportedProbe supportedProbeRow = QuerySupportedProbes(nonStampParams);

            // Neither a user probe nor a supported model: the caller gets null instead of a key.
            if (supportedProbeRow == null)
                probeKey = null;
            else
            {
                // populate the probes table with default data from supported probes
                probeRow = new ProbeRow()
                {
                    ProbeID = id,
                    ProbeModel = model,
                    ProbeSerialNumber = serial,
                    InputPort = inputPort,
                    Attenuation = supportedProbeRow.Attenuation,
                    Calibrated = supportedProbeRow.Calibrated,
                    Coupling = supportedProbeRow.Coupling,
                    Description = supportedProbeRow.Description,
                    Differential = supportedProbeRow.Differential,
                    Impedance = supportedProbeRow.Impedance,
                    MeasuredOffsetDac = supportedProbeRow.MeasuredOffsetDac,
                    OffsetSlope = supportedProbeRow.OffsetSlope,
                    Gain = 1
                };

                // The new row is only tracked as Added. It reaches the database on the next Update
                // or WriteProbesDataToDisk, and until then the returned key finds it through
                // m_PendingChanges.
                if (!m_PendingChanges.ContainsKey(probeKey))
                    m_PendingChanges[probeKey] = new ChangeTracker()
                    {
                        ChangeAction = ChangeTracker.ChangeType.Added,
                        CoeffRows = new List<ChangeTracker>()
                    };

                m_PendingChanges[probeKey].MasterRow = probeRow;
            }
        }

        return probeKey;
    }
}

//.... GetUserProbeModel
public string GetUserProbeModel(ProbeParameters key)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        string description = "";
        ProbeRow probeRow;

        if (QueryProbes(key, out probeRow))
        {
            description = probeRow.ProbeModel;
        }

        return description;
    }
}


//.... GetUserProbeSerialNumber
public string GetUserProbeSerialNumber(ProbeParameters key)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        string description = "";
        ProbeRow probeRow;

        if (QueryProbes(key, out probeRow))
        {
            description = probeRow.ProbeSerialNumber;
        }

        return description;
    }
}

//.... GetNominalProbeAttenuation
public double GetNominalProbeAttenuation(int id, string model)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        ProbeParameters nonStampParams = BuildSupportedProbeParameters(id, model);

        // 0.0 when the model is unknown or its Attenuation is null.
        double val = 0.0;

        var row = QuerySupportedProbes(nonStampParams);
        if (row != null)
        {
            if (row.Attenuation != null)
            {
                val = (double)row.Attenuation;
            }
        }
        return val;
    }
}
//.... GetUserProbeAttenuation
public double GetUserProbeAttenuation(ProbeParameters key)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        double val = 0.0;
        ProbeRow probeRow;

        if (QueryProbes(key, out probeRow))
        {
            if (probeRow.Attenuation != null)
            {
                val = (double)probeRow.Attenuation;
            }
        }

        return val;
    }
}

//.... SetUserProbeAttenuation()
public void SetUserProbeAttenuation(ProbeParameters key, double arg)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        ProbeRow probeRow;
        if (QueryProbes(key, out probeRow))
        {
            // A null stored value compares unequal to any arg, so it is always overwritten. An
            // equal value leaves the row untracked.
            if (probeRow.Attenuation != arg)
            {
                probeRow.Attenuation = arg;
                MarkProbeRowDirty(key, probeRow);
            }
        }
    }
}

//.... GetUserProbeCoupling
public string GetUserProbeCoupling(ProbeParameters key)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        string val = "";
        ProbeRow probeRow;

        if (QueryProbes(key, out probeRow))
        {
            // Returns the column as stored, so a found row with a null Coupling gives null rather
            // than an empty string.
            if (probeRow != null) val = probeRow.Coupling;
        }

        return val;
    }
}

//.... SetUserProbeCoupling : Sets User Probe Coupling
public void SetUserProbeCoupling(ProbeParameters key, string arg)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        ProbeRow probeRow;
        if (QueryProbes(key, out probeRow))
        {
            if (probeRow.Coupling != arg)
            {
                probeRow.Coupling = arg;
                MarkProbeRowDirty(key, probeRow);
            }
        }
    }
}

//.... GetUserProbeDifferential
public bool GetUserProbeDifferential(ProbeParameters key)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        bool value = false;
        ProbeRow probeRow;

        if (QueryProbes(key, out probeRow))
        {
            if (probeRow.Differential != null)
            {
                value = (bool)probeRow.Differential;
            }
        }

        return value;
    }
}
//.... GetUserProbeImpedance
public double GetUserProbeImpedance(ProbeParameters key)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        double val = 0.0;
        ProbeRow probeRow;

        if (QueryProbes(key, out probeRow))
        {
            if (probeRow.Impedance != null)
            {
                val = (double)probeRow.Impedance;
            }
        }

        return val;
    }
}

//.... GetMeasuredProbeOffsetDac
public int GetMeasuredProbeOffsetDac(ProbeParameters key)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        // 1 << 15 is 32768, returned when the key is not found or the column is null.
        int val = 1 << 15;
        ProbeRow probeRow;

        if (QueryProbes(key, out probeRow))
        {
            if (probeRow.MeasuredOffsetDac != null)
            {
                val = (int)probeRow.MeasuredOffsetDac;
            }
        }

        return val;
    }
}

//.... SetMeasuredProbeOffsetDac
public void SetMeasuredProbeOffsetDac(ProbeParameters key, int arg)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        ProbeRow row;
        if (QueryProbes(key, out row))
        {
            if (row.MeasuredOffsetDac != arg)
            {
                row.MeasuredOffsetDac = arg;
                MarkProbeRowDirty(key, row);
            }
        }
    }
}

//.... GetUserProbeOffsetSlope
public double GetUserProbeOffsetSlope(ProbeParameters key)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        double value = 0;
        ProbeRow probeRow;

        if (QueryProbes(key, out probeRow))
        {
            if (probeRow.OffsetSlope != null)
            {
                value = (double)probeRow.OffsetSlope;
            }

        }

        return value;
    }
}
//.... GetUserProbeCalibrated
public double GetUserProbeCalibrated(ProbeParameters key)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        double value = 0;
        ProbeRow probeRow;

        if (QueryProbes(key, out probeRow))
        {
            if (probeRow.Calibrated != null)
            {
                value = (double)probeRow.Calibrated;
            }
        }

        return value;
    }
}

//.... SetUserProbeCalibrated
public void SetUserProbeCalibrated(ProbeParameters key, double arg)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        ProbeRow probeRow;
        if (QueryProbes(key, out probeRow))
        {
            if (probeRow.Calibrated != arg)
            {
                probeRow.Calibrated = arg;
                MarkProbeRowDirty(key, probeRow);
            }
        }
    }

}

//.... ClearProbeCorrections
public void ClearProbeCorrections(ProbeRow row)
{
    // Deletes all coefficients of the row at once in the database, bypassing m_PendingChanges.
    // Coefficient trackers already pending for that probe remain and are written on the next
    // write.
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        m_Factory.DataConnection.GetTable<ProbeCorrectionFilterCoeffsValue>().Delete(corr => corr.ParentID == row.UniqueID);

    }

}

/// <summary>
/// Does not lock by itself; every caller already holds MainDataConnectionLock. An Added tracker
/// keeps Added so the row is still inserted rather than updated, and a Deleted one turns into
/// Changed.
/// </summary>
private void MarkProbeRowDirty(ProbeParameters key, ProbeRow row)
{
    if (m_PendingChanges.ContainsKey(key))
    {
        if (m_PendingChanges[key].ChangeAction == ChangeTracker.ChangeType.Unchanged || m_PendingChanges[key].ChangeAction == ChangeTracker.ChangeType.Deleted)
        {
            m_PendingChanges[key].ChangeAction = ChangeTracker.ChangeType.Changed;
        }

    }
    else
    {
        m_PendingChanges[key] = new ChangeTracker()
        {
            MasterRow = row,
            ChangeAction = ChangeTracker.ChangeType.Changed,
            CoeffRows = new List<ChangeTracker>()
        };
    }

}


//.... GetUserProbeDescription
public string GetUserProbeDescription(ProbeParameters key)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        Initialize();

        string description = "";
        ProbeRow probeRow;

        if (QueryProbes(key, out probeRow))
        {
            if (probeRow.Description != null)
            {
                description = probeRow.Description;
            }
        }

        return description;
    }
}
/// <summary>
/// Writes only the probe-level change for this row's key and keeps its coefficient trackers for a
/// later WriteProbesDataToDisk. The row's InputPort must not be null, because
/// BuildProbeKeyParameters casts it to int.
/// </summary>
public void WriteBasicProbesDataToDisk(ProbeRow row)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        // generate key
        ProbeParameters probeParameters = BuildProbeKeyParameters(row.ProbeID, row.ProbeModel, row.ProbeSerialNumber, row.InputPort);

        ProbeRow probeRow;

        // The UniqueID comes from a pending row if one is tracked under the key, otherwise from
        // the database. This lets Update below match an existing record.
        if (QueryProbes(probeParameters, out probeRow, false, m_Factory.DataConnection))
        {
            row.UniqueID = probeRow.UniqueID;
        }

        if (m_PendingChanges.ContainsKey(probeParameters))
        {
            if (m_PendingChanges[probeParameters].ChangeAction == ChangeTracker.ChangeType.Added)
            {
                //Insert Row.
                row.UniqueID = m_Factory.DataConnection.InsertWithInt32Identity(row);
                foreach (ChangeTracker c in m_PendingChanges[probeParameters].CoeffRows)
                    c.Row.ParentID = row.UniqueID;
            }
            else if (m_PendingChanges[probeParameters].ChangeAction == ChangeTracker.ChangeType.Changed)
            {
                //Change Row
                m_Factory.DataConnection.Update(row);
            }
        }

        if (m_PendingChanges.ContainsKey(probeParameters))
        {
            // Drops the tracker when no coefficient change is pending. Otherwise the probe level
            // is set to Unchanged, so a later full write inserts only the coefficients and not the
            // probe a second time.
            if (!m_PendingChanges[probeParameters].CoeffRows.Any(ct => ct.ChangeAction != ChangeTracker.ChangeType.Unchanged))
                m_PendingChanges.Remove(probeParameters);
            else
                m_PendingChanges[probeParameters].ChangeAction = ChangeTracker.ChangeType.Unchanged;
        }
    }
}
/// <summary>
/// Writes every tracked probe and coefficient, flushes the affected table caches, then discards all
/// tracking.
/// </summary>
public void WriteProbesDataToDisk()
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        bool probesTableModified = false;
        bool ECVTableModified = false;

        // Probe-level actions run before coefficient actions within each tracker, so a new probe's
        // identity exists before its coefficients are written.
        foreach (ChangeTracker changes in m_PendingChanges.Values)
        {
            bool bAdded = false;
            bool bDeleted = false;

            switch (changes.ChangeAction)
            {
                case ChangeTracker.ChangeType.Added:
                    {
                        bAdded = true;
                        changes.MasterRow.UniqueID = m_Factory.DataConnection.InsertWithInt32Identity(changes.MasterRow);
                        probesTableModified = true;

                    }
                    break;

                case ChangeTracker.ChangeType.Changed:
                    {
                        m_Factory.DataConnection.Update(changes.MasterRow);
                        probesTableModified = true;
                    }
                    break;

                case ChangeTracker.ChangeType.Deleted:
                    {
                        // Deleting a probe also removes every stored coefficient with its
                        // UniqueID. The tracker's own coefficient entries are skipped through
                        // continue.
                        m_Factory.DataConnection.Delete(changes.MasterRow);
                        m_Factory.DataConnection.GetTable<ProbeCorrectionFilterCoeffsValue>().Delete(coeff => coeff.ParentID == changes.MasterRow.UniqueID);

                        bDeleted = true;
                        probesTableModified = true;
                    }
                    break;
            }

            if (bDeleted)
                continue;

            // Example: a new probe inserted with identity 42 gets ParentID 42 on every tracked
            // coefficient. Unchanged ones are promoted to Changed so they are written with the new
            // parent.
            if (bAdded)
            {
                int parentID = changes.MasterRow.UniqueID;

                foreach (ChangeTracker c in changes.CoeffRows)
                {
                    c.Row.ParentID = parentID;
                    if (c.ChangeAction == ChangeTracker.ChangeType.Unchanged)
                        c.ChangeAction = ChangeTracker.ChangeType.Changed;

                }
            }

            foreach (ChangeTracker coeffs in changes.CoeffRows)
            {
                switch (coeffs.ChangeAction)
                {
                    case ChangeTracker.ChangeType.Added:
                        {

                            m_Factory.DataConnection.Insert(coeffs.Row);
                            ECVTableModified = true;

                        }
                        break;

                    case ChangeTracker.ChangeType.Changed:
                        {

                            m_Factory.DataConnection.Update(coeffs.Row);
                            ECVTableModified = true;

                        }
                        break;

                    case ChangeTracker.ChangeType.Deleted:
                        {

                            m_Factory.DataConnection.Delete(coeffs.Row);
                            ECVTableModified = true;

                        }
                        break;
                }
            }

        }

        // Flushes only the tables that actually received a write.
        if (probesTableModified)
            FlushByTableName("probes");

        if (ECVTableModified)
            FlushByTableName("probecorrectionfiltercoeffsvalues");

    }
    // Runs after the lock is released and discards every tracker, including any whose write above
    // did not complete.
    ClearPendingAdds();
}

public override void Update()
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        // With no direct access nothing is written and pending changes are kept.
        if (m_NoDirectAccess) return;

        Initialize();
        WriteProbesDataToDisk();
    }

}

public override void Refresh()
{
    // A null key means all pending changes are discarded, not one probe.
    Refresh(null);
}

public void Refresh(ProbeParameters parameters)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        if (m_NoDirectAccess) return;

        Initialize();

        // Pending edits for the key are discarded, so later reads return the database values.
        // Listeners are then told with a null row.
        RefreshMasterRowFromDb(parameters);

        SendItemChanged(null, null);

    }

}

#endregion


/// <summary>
/// Looks up, once, the private methods named below by their names. Renaming any of them makes
/// GetMethod return null for it.
/// </summary>
protected override void Initialize()
{

    if (!m_Initialized)
    {

        m_GetInternalTableGenericMethod = typeof(ProbeCalFile).GetMethod("GetEntireTable", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m_NotifyAllGenericMethod = typeof(ProbeCalFile).GetMethod("NotifyListeners", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m_AddNewIndexesGenericMethod = typeof(ProbeCalFile).GetMethod("AddIndices", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m_CopyGenericMethod = typeof(ProbeCalFile).GetMethod("CopyFromDb", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        m_Initialized = true;
    }
}


/// <summary>
/// Clears every tracked change at both levels, for all probes.
/// </summary>
protected override void ClearPendingAdds()
{
    m_PendingChanges.Clear();
}
    
protected override bool ValidItemChangedHandler()
{
    return ItemChanged != null;
}
    
#region Factory-related private methods


// called via Reflection from the base class

private void AddIndices() /* no adding at this level; only at lower ECV level */
{

}

private void NotifyListeners()
{
    SendItemChanged(null, null);

}

/// <summary>
/// Chooses the table by an exact, case-sensitive match on FileName and returns null for any other
/// name. The factory's lookup by name ignores case, but this match does not.
/// </summary>
private Object GetEntireTable()
{
    Object retVal = null;

    lock (AlignDataFactory.MainDataConnectionLock)
    {
        if (FileName == "SupportedProbes")
            retVal = m_Factory.DataConnection.GetTable<SupportedProbe>().ToList<SupportedProbe>();

        else if (FileName == "Probes")
            retVal = m_Factory.DataConnection.GetTable<ProbeRow>().ToList<ProbeRow>();

        else if (FileName == ("ProbeCorrectionFilterCoeffsValues"))
            retVal = m_Factory.DataConnection.GetTable<ProbeCorrectionFilterCoeffsValue>().ToList<ProbeCorrectionFilterCoeffsValue>();

        return retVal;
    }

}

private void SendItemChanged(object row, ProbeCorrectionFilterCoeffsValue value)
{
    if (ItemChanged != null)
    {
        ItemChanged(this, new ProbeRowChangedEventArgs(row, value));
    }
}

private void CopyFromDb(MySqlConnection fromDb)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        // The destination is emptied first. For "Probes" the coefficient table is emptied as well,
        // though only the probes table is copied below.
        if (FileName == "SupportedProbes")
            m_Factory.DataConnection.GetTable<PelraRel.SAPhysics.AlignData.CalFiles.ProbeCalFile.SupportedProbe>().Delete();

        else if (FileName == "Probes")
        {
            m_Factory.DataConnection.GetTable<PelraRel.SAPhysics.AlignData.CalFiles.ProbeCalFile.ProbeRow>().Delete();
            m_Factory.DataConnection.GetTable<PelraRel.SAPhysics.AlignData.CalFiles.ProbeCalFile.ProbeCorrectionFilterCoeffsValue>().Delete();
        }
        else if (FileName == "ProbeCorrectionFilterCoeffsValues")
            m_Factory.DataConnection.GetTable<PelraRel.SAPhysics.AlignData.CalFiles.ProbeCalFile.ProbeCorrectionFilterCoeffsValue>().Delete();

        // Backticks in the name are doubled so it stays one quoted MySQL identifier. The source
        // table must carry the same name as FileName.
        MySqlCommand cmd = new MySqlCommand("SELECT * FROM `" + (FileName ?? "").Replace("`", "``") + "`", fromDb);

        // 240 seconds for reading the whole source table.
        cmd.CommandTimeout = 240;

        using (MySqlDataReader dr = cmd.ExecuteReader())
        {
            // Bulk copy runs through the factory connection string rather than the shared
            // DataConnection.
            BaseCalFile.BulkCopyHelper bc = new BaseCalFile.BulkCopyHelper(m_Factory.ConnectionString);

            try
            {
                bc.DestinationTableName = this.FileName;
                bc.WriteToServer(dr);

            }
            catch (Exception ex)
            {

                // Only the message of the original exception is kept in the new one.
                throw new Exception("Error in Copy" + Environment.NewLine + ex.Message);
            }
        }

        // Pending changes referred to rows that were just replaced, so they are discarded.
        RefreshContext();
    }
}

private void RefreshContext()
{
    if (m_NoDirectAccess) return;

    ClearPendingAdds();

}

private void RefreshMasterRowFromDb(ProbeParameters parameters)
{
    if (parameters == null)
    {
        RefreshContext();
        return;

    }

    ProbeRow probeRow;
    // Called with createNewRowIfNeeded true, so an unknown key gets an Added tracker. The removal
    // below drops it again, along with any earlier pending entry for the key.
    QueryProbes(parameters, out probeRow, true);

    if (m_PendingChanges.ContainsKey(parameters))
        m_PendingChanges.Remove(parameters);

}

private SupportedProbe QuerySupportedProbes(ProbeParameters parameters)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        // Count and First run two queries; the first matching row is returned, or null when none
        // matches.
        var rows = m_Factory.DataConnection.GetTable<SupportedProbe>().Where(a => a.ProbeID == parameters.ProbeId && a.ProbeModel == parameters.ProbeModel);

        if (rows.Count() == 0)
            return null;
        else
            return rows.First();

    }
}

IEnumerable<ProbeRow> GetProbeRows(LinqToDB.Data.DataConnection context, ProbeParameters parameters)
{
    // A Gain or Impedance of -1 in the parameters disables that filter. Example: Gain -1 with
    // Impedance 50 matches any gain but only impedance 50.
    return context.GetTable<ProbeRow>()
               .Where(a => a.ProbeID == parameters.ProbeId
                        && a.ProbeModel == parameters.ProbeModel
                        && a.ProbeSerialNumber == parameters.ProbeSerialNumber
                        && a.InputPort == parameters.InputPort
                        && (parameters.Gain != -1 ? a.Gain == parameters.Gain : true)
                        && (parameters.Impedance != -1 ? a.Impedance == parameters.Impedance : true)
                        );
}

// if not found, method will create an empty row and set flag according for
// INSERT during refresh operation
private bool QueryProbes(ProbeParameters parameters, out ProbeRow probeRow, bool createNewRowIfNeeded = false, LinqToDB.Data.DataConnection context = null)
{
    bool bFound = false;
    probeRow = null;

    lock (AlignDataFactory.MainDataConnectionLock)
    {
        if (context == null)
        {
            context = m_Factory.DataConnection;
        }

        //..Step 1: Check pending changes first (could contain added records)
        if (m_PendingChanges.ContainsKey(parameters))
        {
            // A pending row wins even when the database has a match, so unsaved edits are
            // returned.
            probeRow = m_PendingChanges[parameters].MasterRow;
            bFound = true;
        }

        //..Step 2: Check DB for a match
        if (!bFound)
        {
            IEnumerable<ProbeRow> rows = GetProbeRows(context, parameters);

            probeRow = null;
            foreach (var val in rows)
            {
                probeRow = val; bFound = true;
                break; /* just need first one (presuming uniqueness as established within class DDL */
            }

            // if failure, create a new empty ProbeRow
            if (probeRow == null)
            {
                // The caller always receives a non-null row, but fields of this blank row are
                // defaults. Callers must check the return value before trusting them.
                probeRow = new ProbeRow();
            }
        }
        //..Step 3: If needed add new row
        if (!bFound & createNewRowIfNeeded)
        {
            // Built from the key fields only. The return value stays false, since nothing was
            // found.
            probeRow = new ProbeRow()
            {
                ProbeID = parameters.ProbeId,
                ProbeModel = parameters.ProbeModel,
                ProbeSerialNumber = parameters.ProbeSerialNumber,
                InputPort = parameters.InputPort
            };

            m_PendingChanges[parameters] = new ChangeTracker()
            {
                MasterRow = probeRow,
                ChangeAction = ChangeTracker.ChangeType.Added,
                CoeffRows = new List<ChangeTracker>()
            };

        }

        return bFound;
    }
}

// if not found, method will create an empty row and, if asked, set flag according for
// INSERT during refresh operation
private bool QueryProbes(ProbeParameters parameters, out ProbeRow[] probeRow, bool createNewRowIfNeeded = false, LinqToDB.Data.DataConnection context = null)
{
    lock (AlignDataFactory.MainDataConnectionLock)
    {
        if (context == null)
        {
            context = m_Factory.DataConnection;
        }

        IEnumerable<ProbeRow> result = GetProbeRows(context, parameters);
        List<ProbeRow> listResult = new List<ProbeRow>();
        // Gathers the pending Added or Changed rows for the exact key; Unchanged and Deleted
        // trackers are left out.
        foreach (var ct in m_PendingChanges.Where(ct => ct.Key.Equals(parameters) && (ct.Value.ChangeAction == ChangeTracker.ChangeType.Added || ct.Value.ChangeAction == ChangeTracker.ChangeType.Changed)))
        {
            listResult.Add(ct.Value.MasterRow);
        }

        // Pairs each database row with every pending row and keeps the database rows whose
        // UniqueID equals a pending one's. These are passed to Except, and the rest are appended
        // after the pending rows.
        var intersection = result.SelectMany(r => listResult, (r, a) => new { r, a }).Where(a => a.r.UniqueID == a.a.UniqueID).Select(a => a.r);

        listResult.AddRange(result.Except(intersection.ToList<ProbeRow>()));

        probeRow = listResult.ToArray();

        if (probeRow != null && probeRow.Count() != 0)
            return true;

        // When nothing matches, an empty row is returned as the only element, and the result is
        // false. Only if asked is it tracked as Added under the key.
        ProbeRow probeRowEntry = new ProbeRow();
        probeRow = new ProbeRow[] { probeRowEntry };
        // The blank row is tracked only when asked and only if the key has no tracker yet.
        if (createNewRowIfNeeded && !m_PendingChanges.ContainsKey(parameters))
            m_PendingChanges[parameters] = new ChangeTracker()
            {
                ChangeAction = ChangeTracker.ChangeType.Added,
                MasterRow = probeRowEntry,
                CoeffRows = new List<ChangeTracker>()
            };

        return false;
    }
}



// builds a parameter object for querying the supported table
private ProbeParameters BuildSupportedProbeParameters(int id, string model)
    {
    // Only ProbeId and ProbeModel are set, matching the two key columns of supportedprobes.
    ProbeParameters parameters = new ProbeParameters
        {
        ProbeId = id,
        ProbeModel = model
        };
    return parameters;
    }

static public ProbeParameters BuildProbeKeyParameters(int id, string model, string serial, int? inputPort)
{

    // Gain and Impedance keep ProbeParameters' own defaults. A null inputPort throws
    // InvalidOperationException at the cast.
    return new ProbeParameters { ProbeId = id, ProbeModel = model, ProbeSerialNumber = serial, InputPort = (int) inputPort };
}

static public ProbeParameters BuildCalProbeKeyParameters(int probeID, string probeModel, string probeSerialNumber, int? input,double impedance, double gain)
{
    // Also sets Impedance and Gain, so GetProbeRows filters on them unless either is -1.
    return new ProbeParameters { ProbeId = probeID, ProbeModel = probeModel, ProbeSerialNumber = probeSerialNumber, InputPort = (int) input, Impedance = impedance, Gain = gain };
}

#endregion
}
#endregion
}
