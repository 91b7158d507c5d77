/*
 * Holds the shared state and logic for LO synthesizer hardware: band-break tables, internal LO
 * factor tables, sweep-segment paging and external-mixer configuration. Building tables, tuning
 * and programming segment pages are left to subclasses. Tables are rebuilt lazily: setters that
 * change the IF frequency or the LO/preselector frequency choice set m_BandTableStale and
 * m_newInternalTable, and BandBreaks and UpdateInternalFactors call BindDataTables when the stale
 * flag is set. For external mixing, SetMixerParameters validates and commits a MixerSetup.
 * ConfigureMixerSetup reuses or rebuilds a pair of band tables keyed by GUIDs.
 * BuildYTOPLLBandTables derives the RF range of each mixer band from harmonics, LO limits and
 * cutoffs.
 */
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.ExternalMixing;
using HADS.SigAcq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace HADS
{
  /// <summary>
  /// Subclasses must supply BindDataTables, BandBreaksHt, the RF-band index lookups, Tune and
  /// ProgramSegmentPage. Many virtual hooks below default to neutral values (0, 1, true, false or
  /// no-op); others throw until overridden.
  /// </summary>
  public abstract class Synthesizer : SweptLogicalMeasHW
  {
    // Constants
    public const double NarrowBandIFreq = 322.5E6;
    public const double FortyMHzIFBWIFFreq = 250E6;
    public const double WideBandIFreq = 300E6;
    public const double UltraWideBandIFreq = 750E6;
    public const double DualUltraWideBandIFreq = 877148437.5;  // 2 * 438574218.75 = 877148437.5
    public const double ThreeThirtyMHzIfFreq = 330E6;
    public const double EightFortyMHzIfFreq = 840E6;
    public const double WidebandIFOutputFreq = 5.0E9;
    public const double SecondLOFreq = 4.8E9;
    public const double Band6to7Break = 52.0E9;
    public const double HyraxBand6to7Break = 50.0E9;
    /// <summary>
    /// These two bounds clamp the LO range for mixer bands that do not use the LO doubler in
    /// BuildYTOPLLBandTables. A mixer's LpfMinLoFreq or LpfMaxLoFreq can only narrow that range,
    /// never widen it.
    /// </summary>
    public const double SweptMinYTOLOFreq = 3.75E9;
    public const double SweptMaxYTOLOFreq = 8.7225E9;

    // Instances
    protected SAFrontEnd m_SAFrontEnd;
    // Variables

    protected int m_defaultPageSize = 1024;
    // Band break dictionary and related - defined as abstract methods
    protected Dictionary<int, BandBreakInfo> m_bandBreakDict;

    // Locals for choosing ready-made LO tables
    protected Hashtable m_internalTgAttenuatorBreakHt;
    /// <summary>
    /// Filled by the subclass's BindDataTables. UpdateInternalFactors copies its values into a
    /// caller's list and throws if it is still null at that point.
    /// </summary>
    protected InternalTableContainer m_InternalBandFactors;
    protected List<InternalTable> m_InternalFactorList;
    protected bool m_TGState;
    protected bool m_InternalTGState;
    protected bool m_ListSweepState;
    /// <summary>
    /// Set whenever an input to the tables changes. In this class it is cleared only by
    /// UpdateInternalFactors, so it tells callers that their copied factor list is out of date.
    /// </summary>
    protected bool m_newInternalTable;
    protected double m_CurrentIFreq;
    protected double m_UserIFBW;
    /// <summary>
    /// A paged segment table. StartCounterNeedsReset walks every page, and LoadSegmentPage switches
    /// the current page and has the subclass program it.
    /// </summary>
    protected LOSegmentTable m_LOSegments;

    protected bool m_SweepAccuracyMode;

    // AbortHandler pointer
    protected PelraRel.Physics.AbortHandler m_currentAbortHandler;

    // Status Reporter
    protected StatusReporter m_StatusReporter;

    // Capability Info
    protected string[] m_Capabilities;

    // External Mixing
    protected ExtMixBandInfo m_ExtMixBandInfo;
    /// <summary>
    /// Read by the static RFBandStartFreq and RFBandStopFreq. While it is null, both return 0.0.
    /// </summary>
    protected static Synthesizer thisLO;   // for static methods

    /// <summary>
    /// Specify Explicit LO Frequencies for Bandbreaks
    /// </summary>
    private bool m_SpecifyLOFreqs;
    /// <summary>
    /// Consulted by ReportUnlock and ReportClearUnlock but not by SimulatedLOUnlock, which always
    /// reaches the status reporter when one is set.
    /// </summary>
    private bool m_SuppressUnlockReporting;
    private bool m_LONullingSupported;

    // Mixer Table Event Channels
    private static Synthesizer sm_DataTableEventsConnecter;
    /// <summary>
    /// The handler and the table-name map are static so that one subscription to the defaulted
    /// mixer table-name cal file serves every Synthesizer. The first instance bound becomes
    /// sm_DataTableEventsConnecter and owns them, and only that instance releases them in Shutdown.
    /// </summary>
    private static PelraRel.SAPhysics.AlignData.CalFiles.StringValueCalFile.ItemChangedEventHandler sm_MixerTableNameHandler;
    /// <summary>
    /// Maps a MixerSelection value (as an int) to a cal file name. It is filled by
    /// MixerTableNameChanged and read by GetDefaultedMixerSetup, and it stays null unless external
    /// mixing was supported when the connecter instance bound.
    /// </summary>
    private static Hashtable sm_MixerTableNames;

    private bool m_ExternalMixingSupported;
    private bool m_ReverseMixingMode;

    /// <summary>
    /// Specify Explicit PS Frequencies for Bandbreaks
    /// </summary>
    private bool m_SpecifyPSFreqs;
    private bool m_RFPreselStepMode;
    private bool m_RFPreselUserState;
    private double m_RFPreselDwellTime;
    private bool m_SpecifyPSFreqsForWBTDS;

    /// <summary>
    /// When true, StartCounterNeedsReset also treats zero-span step segments as needing a
    /// start-counter reset.
    /// </summary>
    private bool m_forceResetSSM;
    public bool ForceResetSSM
    {
      get { return m_forceResetSSM; }
      set { m_forceResetSSM = value; }
    }

    /// <summary>
    /// Committed only through SetMixerParameters, which sets it to null when the signal input
    /// leaves Mixer.
    /// </summary>
    private PelraRel.SAPhysics.ExternalMixing.MixerSetup m_MixerSetup;

    /// <summary>
    /// Starts true in the constructor, so the first read of BandBreaks or the first
    /// UpdateInternalFactors triggers BindDataTables.
    /// </summary>
    protected bool m_BandTableStale;

    /// <summary>
    /// When non-null and non-empty, FilterBandTable keeps only the band-break keys found in this
    /// list.
    /// </summary>
    protected List<int> m_FilteredBands;  // Bands 0 through 26, not sure of the purpose

    #region Abstract Functions
    public abstract void PreviewFullSweep(List<SweepSegmentInfo> segments);
    public abstract int MapLOBandToHarmonicBand(int bandBreakIndex);
    /// <summary>
    /// Rebuilds m_bandBreakDict and the related tables from the current settings. It is called
    /// whenever m_BandTableStale is seen, around every committed or rolled-back mixer change, and
    /// when SpecifyPSFreqsForWBTDS toggles.
    /// </summary>
    protected abstract void BindDataTables();
    protected abstract int FirstIndexForRFBand(int rfBand);
    protected abstract int LastIndexForRFBand(int rfBand);
    /// <summary>
    /// Returns the band-break table for a given IF frequency without touching the instance's
    /// current table. The static RF band edge lookups use it to ask about any IF.
    /// </summary>
    protected abstract Dictionary<int, BandBreakInfo> BandBreaksHt(double IFFreq);
    public abstract void Tune(double centerFrequency, LOMode loMode);
    /// <summary>
    /// Called by LoadSegmentPage right after LOSegments switches to a new current page.
    /// </summary>
    protected abstract void ProgramSegmentPage();
    #endregion Abstract Functions

    protected GateMethod m_GateMethod = GateMethod.none;
    protected GateType m_GateType = GateType.Positive;
    protected SoftwarePreselectionConfig m_SoftwarePreselection = null;
    protected PelraRel.Physics.IFTypes m_currentIFType = PelraRel.Physics.IFTypes.NarrowbandIF;

    protected bool m_widebandIFOut = false;

    /// <summary>
    /// Defaults to Frontend. In this class only SetMixerParameters changes it, and only when
    /// entering or leaving Mixer input.
    /// </summary>
    private PelraRel.Physics.SignalInput m_SignalInput = PelraRel.Physics.SignalInput.Frontend;

    protected double m_ExtraGateRecoveryTime = 0.0;
    public double ExtraGateRecoveryTime
    {
      get { return m_ExtraGateRecoveryTime; }
    }

    #region Properties

    public bool LONullingSupported
    {
      get
      {
        return m_LONullingSupported;
      }
    }

    public bool ExternalMixingSupported
    {
      get
      {
        return m_ExternalMixingSupported;
      }
    }

    public bool ReverseMixingMode
    {
      get
      {
        return m_ReverseMixingMode;
      }
    }

    public LOSegmentTable LOSegments
    {
      get { return m_LOSegments; }
      set { m_LOSegments = value; }
    }

    public GateMethod GateMethod
    {
      get { return m_GateMethod; }
      set { m_GateMethod = value; }
    }

    public GateType GateType
    {
      get { return m_GateType; }
      set { m_GateType = value; }
    }

    public bool TGState
    {
      get { return m_TGState; }
      set { m_TGState = value; }
    }

    public bool InternalTGState
    {
      get { return m_InternalTGState; }
      set { m_InternalTGState = value; }
    }

    public bool ListSweepState
    {
      get { return m_ListSweepState; }
      set { m_ListSweepState = value; }
    }

    /// <summary>
    /// Returns the live three-element array, indexed by CapabilityVal. Changes to its elements are
    /// seen by this instance.
    /// </summary>
    public string[] LOCapabilityContainer
    {
      get { return m_Capabilities; }
    }

    /// <summary>
    /// The setter marks the tables stale only when the value actually changes, so assigning the
    /// same value again causes no rebuild.
    /// </summary>
    public bool SpecifyLOFreqs
    {
      get { return m_SpecifyLOFreqs; }
      set
      {
        if (m_SpecifyLOFreqs != value)
        {
          m_SpecifyLOFreqs = value;
          m_BandTableStale = true;
          m_newInternalTable = true;
        }
      }
    }

    public bool SpecifyPSFreqs
    {
      get { return m_SpecifyPSFreqs; }
      set {
        if(m_SpecifyPSFreqs != value)
        {
          m_SpecifyPSFreqs = value;
          m_BandTableStale = true;
          m_newInternalTable = true;
        } 
      }
    }

    /// <summary>
    /// Unlike the other table settings, a change here rebuilds at once through BindDataTables and
    /// does not set m_BandTableStale.
    /// </summary>
    public bool SpecifyPSFreqsForWBTDS
    {
      get { return m_SpecifyPSFreqsForWBTDS; }
      set
      {
        if (m_SpecifyPSFreqsForWBTDS != value)
        {
          m_SpecifyPSFreqsForWBTDS = value;
          BindDataTables();
          m_newInternalTable = true;
        }
      }
    }


    public bool RFPreselStepMode
    {
      get { return m_RFPreselStepMode; }
      set { m_RFPreselStepMode = value; }
    }

    public bool RFPreselUserState
    {
      get { return m_RFPreselUserState; }
      set { m_RFPreselUserState = value; }
    }

    public double RFPreselDwellTime
    {
      get { return m_RFPreselDwellTime; }
      set { m_RFPreselDwellTime = value; }
    }


    public bool PSFreqsInEffect
    {
      get { return SpecifyPSFreqs; }
    }

    public bool PSFreqsInEffectForWBTDS
    {
      get { return SpecifyPSFreqsForWBTDS; }
    }


    /// <summary>
    /// The comparison is exact on a double, so any change at all, even a tiny one, marks both
    /// tables for rebuild.
    /// </summary>
    public double CurrentIFreq
    {
      get { return m_CurrentIFreq; }
      set {
        if (m_CurrentIFreq != value)
        {
          m_CurrentIFreq = value;
          m_BandTableStale = true;
          m_newInternalTable = true;
        } 
      }
    }

    public virtual double UserIFBW
    {
      set { m_UserIFBW = value; }
    }

    public PelraRel.SAPhysics.ExternalMixing.MixerSetup ExternalMixerSetup
    {
      get { return m_MixerSetup; }
    }

    public bool SweepAccuracyMode
    {
      get { return m_SweepAccuracyMode; }
      set { m_SweepAccuracyMode = value; }
    }

    /// <summary>
    /// The setter takes the instance monitor that AbortPending also takes, so a handler swap and an
    /// abort poll on different threads do not overlap.
    /// </summary>
    public PelraRel.Physics.AbortHandler CurrentAbortHandler
    {
      set
      {
        Monitor.Enter(this);
        m_currentAbortHandler = value;
        Monitor.Exit(this);
      }
    }

    public bool SuppressUnlockReporting
    {
      get { return m_SuppressUnlockReporting; }
      set { m_SuppressUnlockReporting = value; }
    }

    /// <summary>
    /// Callers never need to bind first: a stale table is rebuilt before it is returned. The
    /// returned object is the field itself, and FilterBandTable can later replace it with a new
    /// dictionary.
    /// </summary>
    [XmlIgnore]
    public Dictionary<int, BandBreakInfo> BandBreaks
    {
      get
      {
        if (m_BandTableStale)
        {
          BindDataTables();
        }

        return m_bandBreakDict;
      }
    }

    [XmlIgnore]
    public Hashtable InternalTGAttenuatorBreaks
    {
      get
      {
        return m_internalTgAttenuatorBreakHt;
      }
    }

    /// <summary>
    /// A negative value, or any value while external mixing is enabled, is stored as -1 (unlocked).
    /// For example, setting 3 while ExternalMixingEnabled is true stores -1.
    /// </summary>
    public override int BandLock
    {
      get
      {
        return base.BandLock;
      }

      set
      {
        if (value >= 0 && !ExternalMixingEnabled)
        {
          base.BandLock = value;
        }
        else
        {
          base.BandLock = -1;
        }
      }
    }

    /// <summary>
    /// Requires both the Mixer input and the hardware support found in Bind. Selecting Mixer on
    /// hardware without an ExternalMixLo therefore does not count as enabled.
    /// </summary>
    public bool ExternalMixingEnabled
    {
      get
      {
        return (PelraRel.Physics.SignalInput.Mixer == SignalInput) && ExternalMixingSupported;
      }
    }

    #region EXTMIX
    public virtual bool HwAccListIqConfigSupported
    {
      get { return false; }
    }

    /// <summary>
    /// When this is null, ConfigureMixerSetup returns its input unchanged and
    /// RetrieveMixerBandTable skips the cache and always builds a table.
    /// </summary>
    protected virtual System.Collections.Hashtable ExternalMixingBandTables
    {
      get { return null; }
    }

    protected SignalInput SignalInput
    {
      get
      {
        return m_SignalInput;
      }
    }

    /// <summary>
    /// ORs over every segment on every page without stopping early. The result is true if any
    /// segment is stepped or is a hardware-accelerated list sweep, or, with ForceResetSSM, is a
    /// zero-span step segment. With LOSegments null it is false.
    /// </summary>
    protected virtual bool StartCounterNeedsReset
    {
      get
      {
        bool ret = false;

        if (LOSegments != null)
        {
          for (int p = 0; p < LOSegments.NumPages; p++)
          {
            foreach (LODataAcqSegment l in LOSegments.GetPage(p))
            {
              ret |= (LOSweepMode.Stepped == l.SweepMode);
              ret |= l.HwAccListSweep;
              if (ForceResetSSM)
              {
                ret |= l.ZeroSpanStepSegment;
              }
            }
          }
        }

        return ret;
      }
    }
    #endregion EXTMIX

    public SoftwarePreselectionConfig SoftwarePreselection
    {
      get
      {
        return m_SoftwarePreselection;
      }
      set
      {
        m_SoftwarePreselection = value;
      }
    }

    public PelraRel.Physics.IFTypes CurrentIFType
    {
      get
      {
        return m_currentIFType;
      }
      set
      {
        m_currentIFType = value;
      }
    }

    public bool WidebandIFOut
    {
      get
      {
        return m_widebandIFOut;
      }
      set
      {
        m_widebandIFOut = value;
      }
    }

    #endregion Properties

    #region Contructors
    /// <summary>
    /// The capability strings start empty, and m_SpecifyLOFreqs starts true, unlike the other
    /// Specify flags, which start false.
    /// </summary>
    public Synthesizer()
    {
      // set the defaults for these:
      m_CurrentIFreq = NarrowBandIFreq;
      m_UserIFBW = 0;
      m_InternalBandFactors = null;
      m_InternalFactorList = null;
      m_newInternalTable = false;
      m_StatusReporter = null;
      m_SpecifyLOFreqs = true;   // moved from Hydra:BandBreak
      m_currentAbortHandler = null;
      m_ListSweepState = false;

      // External Mixing
      m_forceResetSSM = false;
      m_Capabilities = new string[3];
      m_Capabilities[0] = String.Empty;
      m_Capabilities[1] = String.Empty;
      m_Capabilities[2] = String.Empty;

      m_BandTableStale = true;
      m_FilteredBands = null;
    }
    #endregion Contructors

    #region Initializers

    /// <summary>
    /// Each probe looks the hardware up by name. A missing entry or one of another type makes the
    /// as-cast null, so the feature flag is false and m_SAFrontEnd is null.
    /// </summary>
    public override void Bind(HardwareManager hwMgr)
    {
      m_LONullingSupported = (hwMgr.GetHardware("SwitchedIFFilter") as SwitchedIFFilter) is SwitchedIFFilter;
      m_ExternalMixingSupported = (hwMgr.GetHardware("ExternalMixLo") as ExternalMixLo) is ExternalMixLo;
      m_SAFrontEnd = hwMgr.GetHardware("FrontEnd") as SAFrontEnd;


      // Only the first instance to bind while no connecter exists subscribes the static mixer-name
      // handler. Later instances skip this block, so the handler is attached once.
      if (null == Synthesizer.sm_DataTableEventsConnecter)
      {
        Synthesizer.sm_DataTableEventsConnecter = this;

        if (m_ExternalMixingSupported)
        {
          Synthesizer.sm_MixerTableNames = new Hashtable();
          Synthesizer.sm_MixerTableNameHandler =
            new StringValueCalFile.ItemChangedEventHandler(MixerTableNameChanged);
          (PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("ExternalMixerDefaultedTableNames") as
            StringValueCalFile).ItemChanged +=
            Synthesizer.sm_MixerTableNameHandler;
        }
      }
    }

    /// <summary>
    /// Only the connecter instance detaches the handler and clears the statics. Clearing
    /// sm_DataTableEventsConnecter lets the next Bind become the connecter again.
    /// </summary>
    public override void Shutdown()
    {
      if ((Synthesizer.sm_DataTableEventsConnecter != null) &&
          (this == Synthesizer.sm_DataTableEventsConnecter))
      {
        if (Synthesizer.sm_MixerTableNameHandler != null)
        {
          (PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("ExternalMixerDefaultedTableNames") as
            StringValueCalFile).ItemChanged -=
            Synthesizer.sm_MixerTableNameHandler;

          Synthesizer.sm_MixerTableNameHandler = null;
        }

        if (Synthesizer.sm_MixerTableNames != null)
        {
          Synthesizer.sm_MixerTableNames = null;
        }

        Synthesizer.sm_DataTableEventsConnecter = null;
      }
    }

    public virtual int PageSize()
    {
      return m_defaultPageSize;
    }

    #endregion Initializers

    #region Methods

    /// <summary>
    /// Forces a rebind on the next BandBreaks read or UpdateInternalFactors call. It does not set
    /// m_newInternalTable.
    /// </summary>
    public void SetBandTableStale()
    {
      m_BandTableStale = true;
    }

    //
    // Description: Check to see if the LO supports Dual Loop
    // Input      : none
    // Return     : Whether or not Dual Loop is supported
    //
    public virtual bool DualLoopCapable()
    {
      return false;
    }

    /// <summary>
    /// This method handles any LO-specific setup to enter or exit
    /// an application using the SA UI.
    /// </summary>
    /// <param name="activate"></param>
    public virtual void SetActive(bool activate)
    {
      // do nothing in base class default.
    }


    /// <summary>
    /// Map the LO band defined bands to the harmonic LO bands used throughout Hydra.
    /// This is needed for ARGYLE AMS that has some mappings changed. Should not effect 
    /// other LOs. Default is to not do the mapping so other LOs should not be effected.
    /// </summary>
    /// <param name="bandBreakIndex"></param>
    /// <returns></returns>
    public virtual int MapLoSubBandToHarmonicBand(int bandBreakIndex)
    {
      return -1;
    }

    /// <summary>
    /// A nonzero LO harmonic decides by its sign: a negative harmonic gives NegativeMixing and a
    /// positive one gives PositiveMixing. A zero harmonic on RF band 0 also gives NegativeMixing.
    /// Only a zero harmonic on another RF band falls through to the sign of the multiplier
    /// harmonic. For example, harmonic 0, band 2 and multiplier harmonic -1 give NegativeMixing,
    /// while multiplier harmonic 3 gives PositiveMixing.
    /// </summary>
    protected MixingType DeterminePositiveOrNegativeMixing(int loHarmonic, int loMultiplierHarmonic, int rfBand)
    {
      MixingType ret = MixingType.NegativeMixing;

      if (((loHarmonic == 0) && (rfBand == 0)) ||
          (loHarmonic < 0) ||
          (loHarmonic > 0))
      {
        if ((loHarmonic < 0) || (loHarmonic == 0))
        {
          ret = MixingType.NegativeMixing;
        }
        else
        {
          ret = MixingType.PositiveMixing;
        }
      }
      else
      {
        if (loMultiplierHarmonic < 0)
        {
          ret = MixingType.NegativeMixing;
        }
        else
        {
          ret = MixingType.PositiveMixing;
        }
      }

      return ret;
    }

    #region XSeries - Limit Sweep to a certain band
    /// <summary>
    /// The list is copied, so later changes to the caller's list do not change the filter. Passing
    /// null removes the filter.
    /// </summary>
    public virtual void SetFilteredBand(List<int> newList)
    {
      if (newList != null)
      {
        m_FilteredBands = new List<int>(newList);
      }
      else
      {
        m_FilteredBands = null;
      }
    }
    /// <summary>
    /// A null or empty filter leaves the table as it is. Otherwise a new dictionary is built
    /// holding the same BandBreakInfo objects for the kept keys. For example, keys {0,1,2,3} with
    /// filter [1,3,9] give {1,3}; filter entries with no matching key are ignored.
    /// </summary>
    protected virtual void FilterBandTable()
    {
      if ((m_FilteredBands == null) ||
          (m_FilteredBands.Count == 0))
      {
        return;
      }

      var newBreak = new Dictionary<int, BandBreakInfo>();
      foreach (var bandBreak in m_bandBreakDict)
      {
        if (m_FilteredBands.Contains(bandBreak.Key))
        {
          newBreak.Add(bandBreak.Key, bandBreak.Value);
        }
      }
      m_bandBreakDict = newBreak;
    }
    #endregion XSeries - Limit Sweep to a certain band

    protected void ReportUnlock()
    {
      if (!SuppressUnlockReporting &&
          (m_StatusReporter != null))
      {
        m_StatusReporter.SetLOUnlock();
      }
    }

    protected void ReportClearUnlock()
    {
      if (!SuppressUnlockReporting &&
          (m_StatusReporter != null))
      {
        m_StatusReporter.ClearLOUnlock();
      }
    }

    public void SimulatedLOUnlock(bool unlock)
    {
      if (m_StatusReporter != null)
      {
        if (unlock)
        {
          m_StatusReporter.SetLOUnlock();
        }
        else
        {
          m_StatusReporter.ClearLOUnlock();
        }
      }
    }

    /// <summary>
    /// For a DerivedMixerSetup the IDs are written directly. For a plain MixerSetup the IDs are not
    /// touched here: NumBands is written as 0 and then restored, so the band count ends unchanged
    /// and any effect comes from the base NumBands setter.
    /// </summary>
    private void ClearMixerSetupGuids(PelraRel.SAPhysics.ExternalMixing.MixerSetup setup)
    {
      if (null != setup as Synthesizer.DerivedMixerSetup)
      {
        setup.LOBandID = System.Guid.Empty;
        setup.LOBandSigID = System.Guid.Empty;
      }
      else if (null != setup)
      {
        int numBands = setup.NumBands;

        setup.NumBands = 0;
        setup.NumBands = numBands;
      }
    }

    /// <summary>
    /// Returns the setup unchanged when the existing table pair can be reused, that is, when both
    /// GUIDs resolve and both tables were built for ifFreq. Otherwise any table found under a
    /// single GUID is removed and the GUIDs are cleared. A fresh pair is then built, and a new
    /// MixerSetup carrying the new GUIDs is returned. A pair whose two IFs agree with each other
    /// but differ from ifFreq stays in the map; the size cap below limits how many entries build
    /// up.
    /// </summary>
    public PelraRel.SAPhysics.ExternalMixing.MixerSetup ConfigureMixerSetup(double ifFreq, PelraRel.SAPhysics.ExternalMixing.MixerSetup mixerSetup)
    {
      Hashtable bandTables = ExternalMixingBandTables;

      if (!ExternalMixingSupported || bandTables == null)
      {
        return mixerSetup;
      }

      LockExternalMixingBandTables();

      try
      {
        // If the harmonic or doubler arrays changed since the tables were built, the stored GUIDs
        // no longer describe this setup. Clearing them forces the rebuild path.
        if (mixerSetup.SetupArraysChanged())
        {
          ClearMixerSetupGuids(mixerSetup);
        }

        if ((System.Guid.Empty != mixerSetup.LOBandID) &&
            bandTables.ContainsKey(mixerSetup.LOBandID) &&
            (System.Guid.Empty != mixerSetup.LOBandSigID) &&
            bandTables.ContainsKey(mixerSetup.LOBandSigID))
        {
          ExtMixBandInfo extMixBandInfo = (ExtMixBandInfo)bandTables[mixerSetup.LOBandID];
          double ifFreq1 = extMixBandInfo.IFreqInfo;

          extMixBandInfo = (ExtMixBandInfo)bandTables[mixerSetup.LOBandSigID];
          double ifFreq2 = extMixBandInfo.IFreqInfo;

          if (ifFreq1 != ifFreq2)
          {
            bandTables.Remove(mixerSetup.LOBandID);
            bandTables.Remove(mixerSetup.LOBandSigID);
          }
          else if (ifFreq1 == ifFreq)
          {
            // This early return releases the lock itself because it skips the unlock further down.
            UnlockExternalMixingBandTables();
            return mixerSetup;
          }
        }
        else if ((System.Guid.Empty != mixerSetup.LOBandID) &&
                 bandTables.ContainsKey(mixerSetup.LOBandID))
        {
          bandTables.Remove(mixerSetup.LOBandID);
        }
        else if ((System.Guid.Empty != mixerSetup.LOBandSigID) &&
                 bandTables.ContainsKey(mixerSetup.LOBandSigID))
        {
          bandTables.Remove(mixerSetup.LOBandSigID);
        }

        ClearMixerSetupGuids(mixerSetup);
      }
      catch
      {
        // Any exception while inspecting the map only clears the GUIDs. Execution then continues,
        // so the lock is still released and a new pair is built.
        ClearMixerSetupGuids(mixerSetup);
      }

      // The whole map is cleared, not only the oldest entries. Each call adds two entries after
      // this check, so the map can hold up to 10: with 8 present, 8 is not over the cap, two are
      // added to make 10, and the next call clears the map.
      if (bandTables.Count > SynthConsts.MaxExtMixLOBands)
      {
        bandTables.Clear();
      }

      UnlockExternalMixingBandTables();

      DerivedMixerSetup derivedMixerSetup = new DerivedMixerSetup(mixerSetup);

      return SetupExternalMixerLOBands(ifFreq, derivedMixerSetup, bandTables);
    }

    /// <summary>
    /// Does nothing unless the hardware supports external mixing. Switching to Mixer is acted on
    /// only if the input, the reverse mode or the setup differs from the current state. In that
    /// case the new values are committed, the tables are rebuilt and the bands are validated; on
    /// failure the old values are restored and an exception is thrown.
    /// </summary>
    public void SetMixerParameters(PelraRel.Physics.SignalInput sigInput,
                             PelraRel.SAPhysics.ExternalMixing.MixerSetup mixerSetup,
                             bool reverseMixingMode)
    {
      if (ExternalMixingSupported)
      {
        if (PelraRel.Physics.SignalInput.Mixer == sigInput)
        {
          if ((sigInput != m_SignalInput) || (reverseMixingMode != m_ReverseMixingMode) ||
              (null == m_MixerSetup) || (!m_MixerSetup.Equals(mixerSetup)))
          {
            // Rejects a null setup, MixerID NONE, or OTHER_SETUP with no bands or a zero first
            // harmonic. For example, OTHER_SETUP with NumBands 2 and Harmonic[0] = 0 throws before
            // any state changes.
            if ((null == mixerSetup) ||
                (PelraRel.SAPhysics.ExternalMixing.MixerSelection.NONE == mixerSetup.MixerID) ||
                ((PelraRel.SAPhysics.ExternalMixing.MixerSelection.OTHER_SETUP ==
                      mixerSetup.MixerID) &&
                 (0 >= mixerSetup.NumBands ||
                     0 == mixerSetup.Harmonic[0])))
            {
              throw new System.Exception("Unsupportable MixerSetup Parameter");
            }
            else
            {
              // If there were no exceptions while setting the new mixer params, the
              // new params are kept, when exceptions are generated the old params are
              // restored. 
              PelraRel.Physics.SignalInput oldSigInput = m_SignalInput;
              bool oldReverseMixingMode = m_ReverseMixingMode;
              PelraRel.SAPhysics.ExternalMixing.MixerSetup oldMixerSetup = m_MixerSetup;

              try
              {
                string warn = string.Empty;
                m_SignalInput = sigInput;
                m_ReverseMixingMode = reverseMixingMode;
                m_MixerSetup = mixerSetup;
                BindDataTables();

                // When validation fails the old values are restored and the tables are rebuilt for
                // them before throwing. The thrown message is the warning text chosen by
                // MixerSetupBandsValid.
                if (!MixerSetupBandsValid(m_MixerSetup, ref warn))
                {
                  m_SignalInput = oldSigInput;
                  m_ReverseMixingMode = oldReverseMixingMode;
                  m_MixerSetup = oldMixerSetup;
                  BindDataTables();
                  throw new System.Exception(warn);
                }

                // Set only after validation passes, followed by forcing BandLock to -1. The
                // BandLock setter would also force -1 here, because ExternalMixingEnabled is now
                // true.
                m_newInternalTable = true;
                // external mixing is performed in swept mode for all band breaks.
                // therefore, no band signal can be locked while mixing.
                BandLock = -1;
              }
              catch (System.Exception ex)
              {
                // Restores the three fields before rethrowing. An exception from BindDataTables or
                // from the validity check therefore leaves the previous input, mode and setup in
                // the fields.
                m_SignalInput = oldSigInput;
                m_ReverseMixingMode = oldReverseMixingMode;
                m_MixerSetup = oldMixerSetup;
                throw ex;
              }
            }
          }
        }
        else if (PelraRel.Physics.SignalInput.Mixer == m_SignalInput)
        {
          m_SignalInput = sigInput;
          m_MixerSetup = null;
          BindDataTables();
          m_newInternalTable = true;
        }
      }
    }

    /// <summary>
    /// For each mixer band, computes one RF range, or one per front-end doubler path when the band
    /// uses the doubler and the front end has several paths. Each range is narrowed by cutoffs and
    /// user limits. Each non-empty range is appended to bandInfo as a BandBreakInfo and an
    /// InternalTable under the next consecutive key starting at 0. The setup's clip limits and any
    /// zero Min/MaxFreq entries are written back. bandInfo's two dictionaries must start empty, or
    /// Add throws on the duplicate key 0.
    /// </summary>
    protected void BuildYTOPLLBandTables(DerivedMixerSetup mixerSetup,
                                         ExtMixBandInfo bandInfo,
                                         bool reverseMixing)
    {
      double loFreqMin;
      double loFreqMax;
      double rfFreqMin;
      double rfFreqMax = 0.0;
      int frontEndLoDblrPath;
      int frontEndLoDblrMinPath;
      int frontEndLoDblrMaxPath;
      int extMixBandInfoIndex = 0;
      int extMixNumBands = mixerSetup.NumBands - 1;
      for (int bandIndex = 0; bandIndex <= extMixNumBands; ++bandIndex)
      {
        frontEndLoDblrPath = 0;
        frontEndLoDblrMinPath = 0;
        frontEndLoDblrMaxPath = 0;
        // A zero harmonic cannot form a mix and aborts the build. Reverse mixing flips the sign,
        // and the doubler doubles it afterwards: harmonic 6 with reverse mixing becomes -6, and
        // with the doubler as well it becomes -12.
        int loHarmonic = mixerSetup.Harmonic[bandIndex];
        if (loHarmonic == 0)
        {
          throw new System.Exception("Invalid MixerSetup Harmonic");
        }
        else if (reverseMixing)
        {
          loHarmonic *= -1;
        }
        // With several front-end doubler paths, the do-while below visits paths 1 through Length-1
        // and skips path 0. Otherwise the minimum and maximum paths stay at 0, and the loop body
        // runs once on path 0.
        if (mixerSetup.LODoubler[bandIndex])
        {
          loHarmonic *= 2;
          if (m_SAFrontEnd.HasMultipleLoDoublerPaths)
          {
            frontEndLoDblrPath = 1;
            frontEndLoDblrMinPath = 1;
            frontEndLoDblrMaxPath = m_SAFrontEnd.MaxLOFreqForFrontEndDoubler.Length - 1;
          }
        }
        // Implement mixer tables as a horizontal list.
        // This allows the definition of cutoff frequency bands
        // to avoid higher order or poor mixing in the mixer.
        do
        {
          // Clip the LO Frequency to the IF Frequency
          BandBreakInfo bbInfo = new BandBreakInfo();
          InternalTable intTable = new InternalTable();
          // The index equals the running key, so sorting these tables by InternalTable.CompareTo
          // restores the order in which they were built.
          intTable.Index = extMixBandInfoIndex;
          // Constrain the LO frequency with mixer parameters,
          if (mixerSetup.LODoubler[bandIndex])
          {
            // Takes the larger of the mixer's LPF minimum LO and this doubler path's minimum LO.
            loFreqMin = (mixerSetup.LpfMinLoFreq[bandIndex] >
                          m_SAFrontEnd.MinLOFreqForFrontEndDoubler[frontEndLoDblrPath]) ?
                        mixerSetup.LpfMinLoFreq[bandIndex] :
                        m_SAFrontEnd.MinLOFreqForFrontEndDoubler[frontEndLoDblrPath];

            // rfFreqMin is used to calculate the internal LO frequency.
            // It must have "constant overlap" between front end bands.
            // Detect integer wraparound due to very large maximum LO frequencies
            // with small mixing harmonics.
            if ((0 < frontEndLoDblrMaxPath) &&
                (frontEndLoDblrMinPath < frontEndLoDblrPath) &&
                ((System.Math.Abs((m_SAFrontEnd.MaxLOFreqForFrontEndDoubler[frontEndLoDblrPath - 1] -
                           m_SAFrontEnd.MinLOFreqForFrontEndDoubler[frontEndLoDblrPath]) *
                           loHarmonic) <= (2.0 * bandInfo.IFreqInfo))))
            {
              // When a lower neighbouring path exists and the LO gap to it, times the harmonic, is
              // within twice the IF, the signed harmonic is used: |IF + h·LOmin|. Otherwise IF +
              // |h|·LOmin is used. With IF 322.5 MHz, h = -4 and LOmin 4 GHz, the signed form
              // gives |322.5e6 - 16e9| = 15.6775 GHz and the other form gives 16.3225 GHz.
              rfFreqMin = System.Math.Abs(bandInfo.IFreqInfo + (loHarmonic * loFreqMin));
            }
            else
            {
              rfFreqMin = bandInfo.IFreqInfo + (System.Math.Abs(loHarmonic) * loFreqMin);
            }

            loFreqMax = (0 < mixerSetup.LpfMaxLoFreq[bandIndex]) &&
                        (mixerSetup.LpfMaxLoFreq[bandIndex] <
                          m_SAFrontEnd.MaxLOFreqForFrontEndDoubler[frontEndLoDblrPath]) ?
                        mixerSetup.LpfMaxLoFreq[bandIndex] :
                        m_SAFrontEnd.MaxLOFreqForFrontEndDoubler[frontEndLoDblrPath];
            // rfFreqMax is used to calculate the internal LO frequency.
            // It must have "constant overlap" between front end bands, but
            // must not permit analysis below 3.75GHz (YTO minimum).
            // Detect integer wraparound due to very large maximum LO frequencies
            // with small mixing harmonics.
            if ((frontEndLoDblrPath < frontEndLoDblrMaxPath) &&
                ((System.Math.Abs((m_SAFrontEnd.MaxLOFreqForFrontEndDoubler[frontEndLoDblrPath] -
                           m_SAFrontEnd.MinLOFreqForFrontEndDoubler[frontEndLoDblrPath + 1]) *
                           loHarmonic) <= (2.0 * bandInfo.IFreqInfo))))
            {
              // The same test is applied against the upper neighbouring path. The signed form
              // gives |IF + h·LOmax|, otherwise |IF - |h|·LOmax| is used. With h = 4 and LOmax 8
              // GHz at IF 322.5 MHz the results are 32.3225 GHz and 31.6775 GHz. With h = -4 both
              // forms give 31.6775 GHz.
              rfFreqMax = System.Math.Abs(bandInfo.IFreqInfo + (loHarmonic * loFreqMax));
            }
            else
            {
              rfFreqMax = System.Math.Abs(bandInfo.IFreqInfo - (System.Math.Abs(loHarmonic) * loFreqMax));
            }

            // Maps doubler path 0 to 3 onto RF bands 23 to 26. A path above 3 leaves RFBand at its
            // default of 0.
            switch (frontEndLoDblrPath)
            {
              case 0:
                intTable.RFBand = 23;
                break;
              case 1:
                intTable.RFBand = 24;
                break;
              case 2:
                intTable.RFBand = 25;
                break;
              case 3:
                intTable.RFBand = 26;
                break;
            }
          }
          else
          {
            // Without the doubler, the LO range is the fixed swept range narrowed by the LPF
            // limits. For example, IF 322.5 MHz, h = 2 and LOmin 3.75 GHz give rfFreqMin = 322.5e6
            // + 7.5e9 = 7.8225 GHz.
            loFreqMin = (mixerSetup.LpfMinLoFreq[bandIndex] > Synthesizer.SweptMinYTOLOFreq) ?
                        mixerSetup.LpfMinLoFreq[bandIndex] :
                        Synthesizer.SweptMinYTOLOFreq;

            // rfFreqMin is used to calculate the internal LO frequency.
            // it must be 3.75GHz or greater (YTO minimum).
            rfFreqMin = bandInfo.IFreqInfo + (System.Math.Abs(loHarmonic) * loFreqMin);

            // AMSNew Inevitably we're going to see a problem because
            //         eventually the coil-driver's min-mix model fails.
            //         Who knows what RF frequency the coil-driver-in-charge
            //         has selected. Maybe we should re-check the min-mix
            //         frequencies at sweep time (as opposed to just at set-up).

            if ((1 == bandIndex) &&
                (PelraRel.SAPhysics.ExternalMixing.MixerSelection.A90_XZ == mixerSetup.MixerID) &&
                (0 < mixerSetup.MinFreq[bandIndex]) && (rfFreqMin > mixerSetup.MinFreq[bandIndex]))
            {
              // Only for the second band of an A90_XZ selection, a user MinFreq below the computed
              // minimum lowers rfFreqMin to that user value.
              rfFreqMin = mixerSetup.MinFreq[bandIndex];
            }

            loFreqMax = (0 < mixerSetup.LpfMaxLoFreq[bandIndex]) &&
                        (mixerSetup.LpfMaxLoFreq[bandIndex] < Synthesizer.SweptMaxYTOLOFreq) ?
                        mixerSetup.LpfMaxLoFreq[bandIndex] :
                        Synthesizer.SweptMaxYTOLOFreq;

            // rfFreqMax is used to calculate the internal LO frequency.
            rfFreqMax = System.Math.Abs(bandInfo.IFreqInfo - (System.Math.Abs(loHarmonic) * loFreqMax));

            // With LOmax 8.7225 GHz and h = 2 at IF 322.5 MHz, the maximum above is |322.5e6 -
            // 17.445e9| = 17.1225 GHz. Every non-doubled range is tagged RF band 22.
            intTable.RFBand = 22;
          }

          // The LO minimum is the larger of the computed LO frequency or the Cutoff parameter.
          if (mixerSetup.CutoffMinFreq[bandIndex] > rfFreqMin)
          {
            // A cutoff can only raise the minimum. A zero CutoffMaxFreq means no maximum cutoff,
            // so the maximum is lowered only by a positive cutoff that is below it.
            rfFreqMin = mixerSetup.CutoffMinFreq[bandIndex];
          }

          // The the LO maximum is the smaller of the computed LO frequency or the Cutoff parameter.
          if ((0 < mixerSetup.CutoffMaxFreq[bandIndex]) &&
              (mixerSetup.CutoffMaxFreq[bandIndex] < rfFreqMax))
          {
            rfFreqMax = mixerSetup.CutoffMaxFreq[bandIndex];
          }

          intTable.LOHarmonic = loHarmonic;

          if ((0 == bandIndex) && (frontEndLoDblrPath == frontEndLoDblrMinPath))
          {
            // The clip minimum comes from the first band's first doubler path and the clip maximum
            // from the last band's last doubler path. Together they bound the whole mixer range.
            mixerSetup.ClipMinFreq = rfFreqMin;
          }

          if (((extMixNumBands == bandIndex) && (frontEndLoDblrPath == frontEndLoDblrMaxPath)))
          {
            mixerSetup.ClipMaxFreq = rfFreqMax;
          }

          // Be sure to pass down frequency bounds initially entered by the user.
          if (0 == mixerSetup.MinFreq[bandIndex])
          {
            // A zero user minimum is filled in with the computed one, so later calls see it as
            // user-set. A nonzero user minimum raises rfFreqMin only for bands after band 0.
            mixerSetup.MinFreq[bandIndex] = rfFreqMin;
          }
          else if ((0 != bandIndex) && (0 != mixerSetup.MinFreq[bandIndex]) &&
              (rfFreqMin < mixerSetup.MinFreq[bandIndex]))
          {
            rfFreqMin = mixerSetup.MinFreq[bandIndex];
          }

          // A zero user maximum is filled in only on the last doubler path. A nonzero one lowers
          // rfFreqMax for every band except the last.
          if ((0 == mixerSetup.MaxFreq[bandIndex]) &&
              (frontEndLoDblrPath == frontEndLoDblrMaxPath))
          {
            mixerSetup.MaxFreq[bandIndex] = rfFreqMax;
          }
          else if ((bandIndex < extMixNumBands) && (0 != mixerSetup.MaxFreq[bandIndex]) &&
              (rfFreqMax > mixerSetup.MaxFreq[bandIndex]))
          {
            rfFreqMax = mixerSetup.MaxFreq[bandIndex];
          }

          if (rfFreqMin > rfFreqMax)
          {
            
          }
          else
          {
            // Only ranges with start at or below stop are recorded, and only they advance
            // extMixBandInfoIndex, so the keys stay consecutive from 0. The priority equals the
            // key.
            bbInfo.Start = rfFreqMin;
            bbInfo.Stop = rfFreqMax;
            bbInfo.Priority = extMixBandInfoIndex;

            bandInfo.FreqBandInfo.Add(extMixBandInfoIndex, bbInfo);
            bandInfo.IntTableInfo.Add(extMixBandInfoIndex, intTable);
            extMixBandInfoIndex++;
          }
        }
        while (++frontEndLoDblrPath <= frontEndLoDblrMaxPath);
      }
      // Relies on the consecutive keys set above: TrimMixerFrequencyLimits reads keys 0 and
      // Count-1.
      TrimMixerFrequencyLimits(mixerSetup, bandInfo.FreqBandInfo);
    }

    // Trim mixer limits so that action can occur if external mixer does not contain given numeric range.
    protected void TrimMixerFrequencyLimits(
        PelraRel.SAPhysics.ExternalMixing.MixerSetup mixerSetup, Dictionary<int, BandBreakInfo> freqBandInfo)
    {
      // Rounds the outer limits inward to whole hertz, so the stored range never exceeds the
      // computed one. For example, a clip minimum of 15677500000.4 becomes 15677500001, and a
      // maximum of 31677500000.7 becomes 31677500000.
      if (mixerSetup != null)
      {
        mixerSetup.ClipMinFreq = System.Math.Ceiling(mixerSetup.ClipMinFreq);
        mixerSetup.ClipMaxFreq = System.Math.Floor(mixerSetup.ClipMaxFreq);
      }

      if (freqBandInfo != null && freqBandInfo.Count > 0)
      {
        // Only the first and last entries are trimmed. The keys must run 0 to Count-1, or the
        // indexer throws KeyNotFoundException. An empty or null dictionary is skipped.
        BandBreakInfo bbInfoMin = freqBandInfo[0];
        BandBreakInfo bbInfoMax = freqBandInfo[(freqBandInfo.Count - 1)];

        bbInfoMin.Start = System.Math.Ceiling(bbInfoMin.Start);
        bbInfoMax.Stop = System.Math.Floor(bbInfoMax.Stop);
      }
    }

    public virtual void InitNewSweep(SweepSegmentInfo sweepSegment)
    {
      // The unlock indicator is cleared at the start of every sweep (segment index 0) and whenever
      // a new page had to be programmed. A segment on an already loaded page keeps any unlock
      // status that was reported.
      bool pageChanged = LoadSegmentPage(sweepSegment);

      if ((sweepSegment.Index == 0) || pageChanged)
      {
        ReportClearUnlock();
      }

      PhysicsTrace.Trace(TraceEventType.Resume, "Synthesizer.SetupSweep");
    }

    #region Virtual methods

    public virtual int GetBandBreakIndex(SweepSegmentInfo sweepSegment, int breakCount)
    {
      return breakCount;
    }

    /// <summary>
    /// Returns the smallest per-LO-segment rate, where each rate is divided by the magnitude of its
    /// LO multiplier. A multiplier of 0 leaves the raw rate. For example, rates 2e12 with
    /// multiplier 2 and 5e11 with multiplier -1 give min(1e12, 5e11) = 5e11. With no segments the
    /// result is double.MaxValue.
    /// </summary>
    public virtual double MaximumSweepRate(IList<SweepSegmentInfo> segments)
    {
      double maxRate = double.MaxValue;

      for (int segIdx = 0; segIdx < segments.Count; segIdx++)
      {
        SweepSegmentInfo segment = segments[segIdx];

        for (int loIdx = 0; loIdx < segment.LOSegments.Count; loIdx++)
        {
          LODataAcqSegment acqSegment = (LODataAcqSegment)(segment.LOSegments[loIdx]);
          double minLoContrib = acqSegment.MaximumSweepRate;

          double loMult = acqSegment.LOMultiplier;
          if (loMult != 0.0)
          {
            minLoContrib = Math.Abs(acqSegment.MaximumSweepRate / loMult);
          }
          maxRate = Math.Min(minLoContrib, maxRate);
        }
      }
      return maxRate;
    }

    /// <summary>
    /// Builds the ordered list of (frequency, band key) transition points for the user's span. It
    /// walks the band breaks in ascending key order, starts with the lowest band's start and
    /// appends one switch point per band. Priority, band locks and the preamp route decide whether
    /// a switch falls at this band's stop or the next band's start. BandBreaks must hold at least
    /// one entry; with none, indexing the last list item throws ArgumentOutOfRangeException.
    /// </summary>
    public virtual IList<CapabilityItem> CalculateCapability(LOMode placeholder, PreampSetting preamp)
    {
      List<CapabilityItem> retVal = new List<CapabilityItem>();

      List<int> bandKeys = BandBreaks.Keys.ToList();
      bandKeys.Sort();

      // Create the user defined band breaks
      for (int j = 0; j < bandKeys.Count; j++)
      {
        int key = bandKeys[j];
        BandBreakInfo bbInfo = BandBreaks[key];
        // Keys are unique and sorted, so the binary search always returns j.
        int index = bandKeys.BinarySearch(key);

        // The ref parameter lets an override swap in another BandBreakInfo for this pass only. The
        // entry stored in BandBreaks changes only if the override modifies the object itself.
        AdjustBandBreak(ref bbInfo);

        // Find the next Band
        int nextKey = 0;
        bool isLastBand = IsLastBand(index, key, bandKeys, ref nextKey);

        if (retVal.Count == 0)
        {
          retVal.Add(new CapabilityItem(bbInfo.Start, key));
        }

        // With both a band lock and an LO band lock, every band except the last is skipped. The
        // result is then two items: the first band's start and the last band's stop.
        if (BandLock != -1 && LOBandLock != -1)
        {
          if (isLastBand)
          {
            retVal.Add(new CapabilityItem(bbInfo.Stop + BandLockAdjustStopHz(key), key));
            break;
          }
          else
          {
            continue;
          }
        }
        else if (UserStartCenterFreq >= bbInfo.Start - BandLockAdjustStartHz(key) &&
            UserStopCenterFreq <= bbInfo.Stop + BandLockAdjustStopHz(key))
        {
          // The user's span fits inside this band. A next band that also covers the span decides
          // by priority. When the priority equals this key, the switch stays at this band's stop;
          // otherwise it moves to the next band's start.
          if (!isLastBand)
          {
            int nextPriority = bbInfo.Priority;
            BandBreakInfo nextBandBreakInfo = BandBreaks[nextKey];

            if (UserStartCenterFreq >= nextBandBreakInfo.Start - BandLockAdjustStartHz(nextKey) &&
                UserStopCenterFreq <= bbInfo.Stop + BandLockAdjustStopHz(key))
            {
              if (BandLock != -1)
              {
                nextPriority = SetPriority(key, nextPriority);
              }
              else
              {
                // With the LO-band preamp mode and RFBand0 routing, the priority is stepped down
                // by one. For example, key 2 with priority 3 becomes 2, equal to the key, so the
                // switch falls at band 2's stop.
                if (preamp.Mode == PreAmpMode.LOBand &&
                    GetMixFreqBandRoute(MapLOBandToHarmonicBand(key)) == MixFreqBandRouteSelectEnum.RFBand0 &&
                    nextPriority != key)
                {
                  nextPriority--;
                }
              }

              if (nextPriority == key)
              {
                retVal.Add(new CapabilityItem(bbInfo.Stop + BandLockAdjustStopHz(key), nextKey));
              }
              else
              {
                retVal.Add(new CapabilityItem(nextBandBreakInfo.Start - BandLockAdjustStartHz(nextKey), nextKey));
              }
            }
            else
            {
              retVal.Add(new CapabilityItem(bbInfo.Stop + BandLockAdjustStopHz(key), nextKey));
            }
          }
          else
          {
            retVal.Add(new CapabilityItem(bbInfo.Stop + BandLockAdjustStopHz(key), nextKey));
          }
        }
        else
        {
          // The span is not inside this band. A band whose priority points at itself, or the last
          // band, ends at its own stop. The exception is when the next band covers the span and
          // its start lies beyond the last recorded point. Otherwise the switch moves to the next
          // band's start.
          int currentPriority = bbInfo.Priority;

          if (BandLock != -1)
          {
            currentPriority = SetPriority(key, currentPriority);
          }

          BandBreakInfo nextBandBreakInfo;
          if (!isLastBand)
          {
            nextBandBreakInfo = BandBreaks[nextKey];
          }
          else
          {
            nextBandBreakInfo = null;
          }

          if (currentPriority == key || isLastBand)
          {
            if (nextBandBreakInfo != null &&
                (UserStartCenterFreq >= nextBandBreakInfo.Start - BandLockAdjustStartHz(nextKey)) &&
                (UserStopCenterFreq <= (nextBandBreakInfo.Stop + BandLockAdjustStopHz(nextKey))) &&
                ((nextBandBreakInfo.Start - BandLockAdjustStartHz(nextKey)) > retVal[retVal.Count - 1].Frequency))
            {
              retVal.Add(new CapabilityItem(nextBandBreakInfo.Start - BandLockAdjustStartHz(nextKey), nextKey));
            }
            else
            {
              retVal.Add(new CapabilityItem(bbInfo.Stop + BandLockAdjustStopHz(key), nextKey));
            }
          }
          else
          {
            retVal.Add(new CapabilityItem(nextBandBreakInfo.Start - BandLockAdjustStartHz(nextKey), nextKey));
          }
        }

        if (isLastBand)
        {
          break;
        }
      }

      // The option reach extends only the final point.
      retVal[retVal.Count - 1].Frequency += ExtraReachForOption();

      return retVal;
    }

    #endregion

    #region Static functions

    // Alternative static to get a custom LO table from a tuned LO
    public static double RFBandStartFreq(int band, double IFFreq)
    {
      // Resolves through thisLO rather than an instance. It finds the first table index for the RF
      // band, then that row's start in the table built for IFFreq. It returns 0.0 when thisLO is
      // null, the band is unknown or no table comes back; if the index is missing from the
      // dictionary, the indexer throws.
      double returnVal = 0.0;

      if (null != thisLO)
      {
        int firstIndex = thisLO.FirstIndexForRFBand(band);
        if (0 <= firstIndex)
        {
          Dictionary<int, BandBreakInfo> tempBreakDict = thisLO.BandBreaksHt(IFFreq);
          if (tempBreakDict != null)
          {
            BandBreakInfo bbrow = tempBreakDict[firstIndex];
            returnVal = bbrow.Start;
          }
        }
      }
      return returnVal;
    }

    // Alternative static to get a custom LO table from a tuned LO
    public static double RFBandStopFreq(int band, double IFFreq)
    {
      // Walks down from the band's last index to the nearest key present. For example, a last
      // index of 7 with keys 0 to 5 in the table returns row 5's stop. It returns 0.0 when thisLO
      // is null, the band is unknown or no key is found.
      double returnVal = 0.0;
      if (null != thisLO)
      {
        int lastIndex = thisLO.LastIndexForRFBand(band);
        if (0 <= lastIndex)
        {
          Dictionary<int, BandBreakInfo> tempBreakDict = thisLO.BandBreaksHt(IFFreq);
          if (tempBreakDict != null)
          {
            for (int i = lastIndex; i > -1; i--)
            {
              if (tempBreakDict.ContainsKey(i))
              {
                BandBreakInfo bbrow = tempBreakDict[i];
                returnVal = bbrow.Stop;
                break;
              }
            }
          }
        }
      }
      return returnVal;
    }

    #endregion Static functions
    #endregion Methods

    #region Helper methods

    public static int MapBandEnumToBandNumber(MixFreqBandRouteSelectEnum band)
    {
      int ret;
      // The name of the enum value is compared, so RFBand1, RFBand2 and RFBand3 all collapse to
      // RFBand0's value. Values outside RFBand0 to ExMxBandX2C return -99.
      string enumValueName = string.Format("{0}", band);

      if (0 == string.Compare("RFBand1", enumValueName) ||
          0 == string.Compare("RFBand2", enumValueName) ||
          0 == string.Compare("RFBand3", enumValueName))
      {
        band = MixFreqBandRouteSelectEnum.RFBand0;
      }

      if ((band >= MixFreqBandRouteSelectEnum.RFBand0) &&
          (band <= MixFreqBandRouteSelectEnum.ExMxBandX2C))
      {
        ret = (int)band;
      }
      else
      {
        ret = -99;
      }

      return ret;
    }

    public static bool DualLoop(LOMode mode)
    {
      bool ret = false;
      // True for exactly these six narrow and UHF wideband modes; every other mode returns false.
      if ((LOMode.Narrow == mode) ||
          (LOMode.NarrowHighSensitivity == mode) ||
          (LOMode.NarrowExtended == mode) ||
          (LOMode.NarrowExtendedHighSensitivity == mode) ||
          (LOMode.WidebandUHF == mode) ||
          (LOMode.WidebandUHFHighSensitivity == mode))
      {
        ret = true;
      }
      return ret;
    }

    /// <summary>
    /// Validate the passed in MixerSetup for required attributes.
    /// </summary>
    /// <param name="setup"></param>
    /// <returns></returns>
    public bool MixerSetupBandsValid(PelraRel.SAPhysics.ExternalMixing.MixerSetup setup, ref string warn)
    {
      // A null setup is accepted as valid. Checks stop at the first failure, and warn is written
      // only on failure. Each band needs min below max. After band 0, each band must start no
      // later than the previous band's max, and both its min and max must rise. For example, 1–5
      // GHz then 4–9 GHz passes, but 6–9 GHz after 1–5 GHz fails as not contiguous. 1–9 GHz after
      // 2–5 GHz fails with "Invalid Min Frequency".
      bool bValid = true;

      if (null != setup)
      {
        if (0 >= setup.NumBands)
        {
          bValid = false;
          warn = "Invalid Min & Max Frequencies";
        }
        else
        {
          for (int band = 0; band < setup.NumBands; band++)
          {
            if (setup.MinFreq[band] >= setup.MaxFreq[band])
            {
              bValid = false;
              warn = "Min Frequency >= Max Frequency";
              break;
            }

            if (band > 0)
            {
              if (setup.MinFreq[band] > setup.MaxFreq[band - 1])
              {
                bValid = false;
                warn = "Frequency Bands Not Contiguous";
                break;
              }

              if (setup.MinFreq[band] <= setup.MinFreq[band - 1])
              {
                bValid = false;
                if (setup.MaxFreq[band] <= setup.MaxFreq[band - 1])
                {
                  warn = "Invalid Min & Max Frequencies";
                }
                else
                {
                  warn = "Invalid Min Frequency";
                }
                break;
              }

              if (setup.MaxFreq[band] <= setup.MaxFreq[band - 1])
              {
                bValid = false;
                if (setup.MinFreq[band] <= setup.MinFreq[band - 1])
                {
                  warn = "Invalid Min & Max Frequencies";
                }
                else
                {
                  warn = "Invalid Max Frequency";
                }
                break;
              }

            }
          }
        }
      }

      return bValid;
    }

    /// <summary>
    /// Determine Swept Frequency Extremes and account for frequency overlap between adjacent bands
    /// </summary>
    /// <param name="loBand">[in]</param>
    /// <param name="lowerFreq">[out]</param>
    /// <param name="upperFreq">[out]</param>
    public void GetSweptFrequencyExtremesForRfBand(int loBand, out double lowerFreq, out double upperFreq)
    {
      // Determine Swept Frequency Extremes and
      // account for frequency overlap between adjacent bands
      lowerFreq = RFBandStartFreq(MapLOBandToHarmonicBand(loBand), NarrowBandIFreq);
      upperFreq = RFBandStopFreq(MapLOBandToHarmonicBand(loBand), NarrowBandIFreq);

      // BandLock is set to the harmonic band only while the adjustment hooks run, then restored.
      // Under external mixing the setter stores -1 instead. The bounds come from the static
      // lookups, which use thisLO at the narrowband IF.
      int saveLock = BandLock;
      BandLock = MapLOBandToHarmonicBand(loBand);

      lowerFreq = lowerFreq - BandLockAdjustStartHz(loBand);
      upperFreq = upperFreq + BandLockAdjustStopHz(loBand);

      BandLock = saveLock;
    }
    #region Preview/Full

    /// <summary>
    /// Calling the base version throws an Exception naming the method, so a subclass reached
    /// through this call must override it. The SSM and gating hooks below follow the same pattern.
    /// </summary>
    public virtual void PostPreviewFullSweep(IList<SweepSegmentInfo> segments)
    {
      throw (new Exception("Synthesizer::PostPreviewFullSweep()"));
    }

    public virtual void InitializeFullSweep(IList<SweepSegmentInfo> segments)
    {
      throw (new Exception("Synthesizer::InitializeFullSweep()"));
    }
    #endregion Preview/Full

    #region SSM

    /// <summary>
    /// Like the other SSM hooks, the base version only throws.
    /// </summary>
    public virtual void DisableSSM()
    {
      throw (new Exception("Synthesizer::DisableSSM()"));
    }

    // The way XSeries is currently setup, this is never called.
    public virtual void EnableSSM()
    {
      throw (new Exception("Synthesizer::EnableSSM()"));
    }

    public virtual void ResetStartCounter()
    {
      throw (new Exception("Synthesizer::ResetStartCounter()"));
    }
    #endregion SSM

    #region Gating

    /// <summary>
    /// The base version only throws, so gated sweeps that back up a step need an override.
    /// </summary>
    public virtual void SoftwareGateControlBackupStep()
    {
      throw (new Exception("Synthesizer::SoftwareGateControlBackupStep()"));
    }

    #endregion Gating

    /// <summary>
    /// Description:    Search through the list of break for a band that will cover a center frequency
    /// Parameters:     centerFrequency - the frequency of
    /// Returns:        The index of the band that will being the analysis
    /// </summary>
    /// <param name="centerFrequency"></param>
    /// <returns></returns>
    public virtual int GetBandBreakByCenterFreqForInternalTG(double centerFrequency)
    {
      // The base version always picks band break 0 for the internal tracking generator.
      return 0;
    }

    /// <summary>
    /// Both multiplier hooks default to 1, so the base class applies no extra multiplication.
    /// </summary>
    public virtual int GetFirstLOMultiplierSetting(int bandBreakIndex)
    {
      return 1;
    }

    public virtual int GetVDubbyaMultiplierSetting(int bandBreakIndex)
    {
      return 1;
    }

    public virtual void PreviewFullSweep(List<SweepSegmentInfo> segments, bool isPredictSettings)
    {
      // The base version ignores isPredictSettings and forwards to the abstract one-argument
      // preview.
      PreviewFullSweep(segments);
    }

    protected void BandBreaksRowChanged(
        Dictionary<int, BandBreakInfo> ht,
        CalFileChangedEventArgs e,
        string tableName,
        bool LoFreqsInUse = false,
        int deleteBreak = -1)
    {
      // The cal file is a flat list of three columns per row: index / 3 gives the row and index %
      // 3 the column (0 Start, 1 Stop, 2 Priority). For example, e.Index 7 is row 2, column 1,
      // which is Stop.
      int breaki = e.Index;
      double v = e.Value;

      int i = breaki / 3;
      // The option check uses the row number before any shift for a deleted break. It is skipped
      // when LO frequencies are in use.
      if (!LoFreqsInUse && !CheckBandBreaksAgainstOptions(i, tableName))
      {
        return;
      }

      int dd = breaki % 3;
      int adj = 0;
      // Deleting break d merges row d with row d+1 and shifts the rows above down. For d = 2, row
      // 2 keeps its Start and Priority while its Stop is ignored. Row 3's Start and Priority are
      // ignored, and its Stop (index 10, so i 3 becomes 2) becomes row 2's Stop. Priorities of
      // shifted rows are lowered by one.
      if (0 <= deleteBreak)
      {
        if (i > deleteBreak)
        {
          --i;
          if (deleteBreak == i && (0 == dd || 2 == dd))
          {
            return;
          }
          ++adj;
        }
        else if (deleteBreak == i && 1 == dd)
        {
          return;
        }
      }

      BandBreakInfo bbrow;

      // Rows are created on the first change to any of their columns, so a row can briefly exist
      // with only some of its fields set.
      if (!ht.ContainsKey(i))
      {
        bbrow = new BandBreakInfo();
        ht.Add(i, bbrow);
      }
      else
      { // row already added, just update the changed "column"
        bbrow = ht[i];
      }
      switch (dd)
      {
        case 0:
          bbrow.Start = v;
          break;
        case 1:
          bbrow.Stop = v;
          break;
        case 2:
          // cast to int, then decrement priority if adjacent bands are present
          bbrow.Priority = (int)v - adj;
          break;
      }
    }

    #region SEGMENT TABLE
    // Segment Table bind, eventing, and row change response
    // For layer separation reasons, this method can't be in HADS.SigAcq namespace
    protected void UpdateInternalFactors(
        ref List<InternalTable> intArrPtr)
    {
      // Binds were not happening with each register change because of
      // a Hydra resync optomization. This will force a new table to be built, if any
      // custom band breaks were set by a register command
      if (m_BandTableStale)
      {
        BindDataTables();
      }

      // Update array contents only if the array is valid
      if (null != m_InternalBandFactors)
      {
        // Reuses the caller's list when there is one, so other holders of that list see the
        // refresh. The list is sorted with InternalTable.CompareTo, that is by Index, rather than
        // in dictionary order.
        if (null == intArrPtr)
        {
          intArrPtr = new List<InternalTable>(m_InternalBandFactors.Values);
        }
        else
        {
          intArrPtr.Clear();
          intArrPtr.AddRange(m_InternalBandFactors.Values);
        }
        intArrPtr.Sort();
        m_newInternalTable = false;
      }
      else
      {
        throw (new Exception("Synthesizer::UpdateInternalFactors(); invalid pointer"));
      }
    }

    // constant indices for m_Capabilities
    protected static class CapabilityVal
    {
      /// <summary>
      /// These indices address m_Capabilities, and CapabilityLength matches the three strings the
      /// constructor creates.
      /// </summary>
      public const int LabelIndex = 0;
      public const int SweepModeIndex = 1;
      public const int ModesIndex = 2;
      public const int CapabilityLength = 3;
    }
    #endregion SEGMENT TABLE

    protected bool AbortPending()
    {
      // A null handler or an exception from the handler both count as no abort. The monitor pairs
      // with the CurrentAbortHandler setter.
      bool ret = false;

      Monitor.Enter(this);
      if (null != m_currentAbortHandler)
      {
        try
        {
          ret = m_currentAbortHandler.abortRequested();
        }
        catch
        {
          ret = false;
        }
      }
      Monitor.Exit(this);

      return ret;
    }

    #region External Mixing

    /// <summary>
    /// Reverse mixing looks up LOBandSigID, normal mixing looks up LOBandID. This matches
    /// SetupExternalMixerLOBands, which files the table built with reverseMixing=true under
    /// LOBandSigID. A table is rebuilt when none is found or when its IF differs from the adjusted
    /// IF. The rebuilt table is returned but not stored in the map, and a failed build yields null.
    /// </summary>
    protected ExtMixBandInfo RetrieveMixerBandTable(
        PelraRel.SAPhysics.ExternalMixing.MixerSetup mixerSetup,
        double ifFreq,
        bool reverseMixing)
    {
      ExtMixBandInfo extMixBandInfo = null;

      if (ExternalMixingSupported)
      {
        if (mixerSetup.SetupArraysChanged())
        {
          ClearMixerSetupGuids(mixerSetup);
        }

        Hashtable bandTables = ExternalMixingBandTables;
        if (bandTables != null)
        {
          LockExternalMixingBandTables();
          if (reverseMixing)
          {
            if (System.Guid.Empty != mixerSetup.LOBandSigID &&
                bandTables.ContainsKey(mixerSetup.LOBandSigID))
            {
              extMixBandInfo = (ExtMixBandInfo)bandTables[mixerSetup.LOBandSigID];
            }
          }
          else
          {
            if (System.Guid.Empty != mixerSetup.LOBandID &&
                bandTables.ContainsKey(mixerSetup.LOBandID))
            {
              extMixBandInfo = (ExtMixBandInfo)bandTables[mixerSetup.LOBandID];
            }
          }
          UnlockExternalMixingBandTables();
        }

        // For example, on the aux IF path with an aux frequency of 1.2 GHz, the offset makes the
        // adjusted IF exactly 1.2 GHz, whatever the instrument IF is.
        double adjIfFreq = ifFreq + GetExternalMixerIFOffset(mixerSetup, ifFreq);

        if ((null == extMixBandInfo) || (adjIfFreq != extMixBandInfo.IFreqInfo))
        {
          try
          {
            extMixBandInfo = BuildExternalMixerBandTable(new DerivedMixerSetup(mixerSetup), adjIfFreq, reverseMixing);
          }
          catch
          {
            extMixBandInfo = null;
          }
        }
      }

      return extMixBandInfo;
    }

    /// <summary>
    /// A predefined mixer loads its limits from the cal file named for its ID. A missing name or a
    /// failed load downgrades it to OTHER_SETUP. OTHER_SETUP keeps only harmonics and doublers,
    /// zeroes every limit array and clears the GUIDs. BuildYTOPLLBandTables later fills those zero
    /// limits with computed ones. A setup that ends as NONE is cleared and rejected.
    /// </summary>
    protected void GetDefaultedMixerSetup(DerivedMixerSetup mixerSetup)
    {
      // Setup the mixer based on the mixer selected from the menu
      if ((PelraRel.SAPhysics.ExternalMixing.MixerSelection.NONE != mixerSetup.MixerID) &&
          (PelraRel.SAPhysics.ExternalMixing.MixerSelection.OTHER_SETUP != mixerSetup.MixerID))
      {
        int id = (int)(mixerSetup.MixerID);
        if ((null != sm_MixerTableNames) && (sm_MixerTableNames.ContainsKey(id)))
        {
          string tableName = (string)sm_MixerTableNames[id];
          if ((null == tableName) || (!SetupMixerFromTable(tableName, mixerSetup)))
          {
            mixerSetup.MixerID = PelraRel.SAPhysics.ExternalMixing.MixerSelection.OTHER_SETUP;
          }
        }
        else
        {
          mixerSetup.MixerID = PelraRel.SAPhysics.ExternalMixing.MixerSelection.OTHER_SETUP;
        }
      }

      // Setup the mixer based on what the user programmed in
      if (PelraRel.SAPhysics.ExternalMixing.MixerSelection.OTHER_SETUP == mixerSetup.MixerID)
      {
        if ((0 >= mixerSetup.NumBands) || (0 == mixerSetup.Harmonic[0]))
        {
          mixerSetup.MixerID = PelraRel.SAPhysics.ExternalMixing.MixerSelection.NONE;
        }
        else
        {
          // SCPI Adjusts NumBands
          for (int idx = 0; idx < mixerSetup.NumBands; idx++)
          {
            // The band count is cut at the first zero harmonic. For example, harmonics [2,4,0,6]
            // with NumBands 4 leave NumBands 2.
            if (0 == mixerSetup.Harmonic[idx])
            {
              mixerSetup.NumBands = idx;
              break;
            }
          }

          // Zeroes all MaxBands slots, not just the active ones, so no stale limit from a larger
          // earlier setup survives.
          for (int idx = 0; idx < mixerSetup.MaxBands; idx++)
          {
            mixerSetup.MinFreq[idx] = 0.0;
            mixerSetup.MaxFreq[idx] = 0.0;
            mixerSetup.CutoffMinFreq[idx] = 0.0;
            mixerSetup.CutoffMaxFreq[idx] = 0.0;
            mixerSetup.LpfMinLoFreq[idx] = 0.0;
            mixerSetup.LpfMaxLoFreq[idx] = 0.0;
          }

          mixerSetup.LOBandID = System.Guid.Empty;
          mixerSetup.LOBandSigID = System.Guid.Empty;
        }
      }

      if (PelraRel.SAPhysics.ExternalMixing.MixerSelection.NONE == mixerSetup.MixerID)
      {
        mixerSetup.Clear();
        throw new System.Exception("Unsupportable MixerSetup MixerID");
      }
    }
    // Override if band breaks in cal file do not apply to options
    protected virtual bool CheckBandBreaksAgainstOptions(int index, string tableName)
    {
      // BandBreaksRowChanged drops a cal-file row change when this returns false, unless LO
      // frequencies are in use.
      return true;
    }

    protected virtual bool CheckPSBandBreaksAgainstOptions(int index)
    {
      return true;
    }

    protected virtual bool CheckPSBandBreaksAgainstOptionsForWBTDS(int index)
    {
      return true;
    }

    // Override if priority is modified by options
    protected virtual int SetPriority(int index, int priority)
    {
      // strongly recommended that any override behavior always return one of the two values
      // that are passed into this method:
      //  The original band number (index)
      //  The row up priority (priority).
      return priority;
    }

    /// <summary>
    /// Both adjustments default to zero. CalculateCapability and GetSweptFrequencyExtremesForRfBand
    /// widen band edges by them: the start moves down and the stop moves up.
    /// </summary>
    protected virtual double BandLockAdjustStopHz(int index)
    {
      return 0;
    }

    protected virtual double BandLockAdjustStartHz(int index)
    {
      return 0;
    }

    protected virtual double ExtraReachForOption()
    {
      // Added only to the final capability point.
      return 0;
    }

    // Override if external mixing is supported
    protected virtual ExtMixBandInfo BuildExternalMixerBandTable(
        DerivedMixerSetup mixerSetup,
        double ifFreq,
        bool reverseMixing)
    {
      // SetupExternalMixerLOBands sets BandTableID on the returned object, so ConfigureMixerSetup
      // needs an override that returns a table whenever ExternalMixingBandTables is non-null.
      return null;
    }

    /// <summary>
    /// These paired hooks bracket every access to the external-mixing band-table map in this class.
    /// The base versions do nothing.
    /// </summary>
    protected virtual void LockExternalMixingBandTables()
    {
    }

    protected virtual void UnlockExternalMixingBandTables()
    {
    }

    protected virtual void AdjustBandBreak(ref BandBreakInfo bbInfo)
    {
    }

    /// <summary>
    /// For the last key, nextKey is set to the key itself. For example, with keys [0,2,5], index 1
    /// gives nextKey 5 and false, and index 2 gives nextKey 5 and true.
    /// </summary>
    protected virtual bool IsLastBand(int index, int key, List<int> bandKeys, ref int nextKey)
    {
      bool isLastBand = false;
      nextKey = 0;

      if (index == (bandKeys.Count - 1))
      {
        isLastBand = true;
        nextKey = key;
      }
      else
      {
        nextKey = bandKeys[index + 1];
      }

      return isLastBand;
    }
    #endregion

    #region EXTMIX
    /// <summary>
    /// Sort order puts entries lacking the X-mode tables first, then those lacking the main tables.
    /// Remaining entries are ordered by IF and then by table GUID. Comparing with anything other
    /// than an ExtMixBandInfo throws ArgumentException.
    /// </summary>
    protected class ExtMixBandInfo : System.IComparable
    {
      public System.Guid BandTableID = System.Guid.Empty;
      /// <summary>
      /// The IF the table was built for. ConfigureMixerSetup and RetrieveMixerBandTable compare it
      /// exactly against the requested IF to decide whether the table can be reused.
      /// </summary>
      public double IFreqInfo;
      public Dictionary<int, BandBreakInfo> FreqBandInfo;
      public InternalTableContainer IntTableInfo;
      public Dictionary<int, BandBreakInfo> XModeFreqBandInfo;
      public InternalTableContainer XModeIntTableInfo;

      public int CompareTo(object obj)
      {
        if ((typeof(Synthesizer.ExtMixBandInfo)) == obj.GetType())
        {
          ExtMixBandInfo that = obj as ExtMixBandInfo;

          if ((null == this.XModeFreqBandInfo) && (null != that.XModeFreqBandInfo) ||
              (null == this.XModeIntTableInfo) && (null != that.XModeIntTableInfo))
          {
            return -1;
          }
          else if ((null != this.XModeFreqBandInfo) && (null == that.XModeFreqBandInfo) ||
                   (null != this.XModeIntTableInfo) && (null == that.XModeIntTableInfo))
          {
            return 1;
          }
          else if ((null == this.FreqBandInfo) || (null == this.IntTableInfo))
          {
            return -1;
          }
          else if ((null == that.FreqBandInfo) || (null == that.IntTableInfo))
          {
            return 1;
          }
          
          if (this.IFreqInfo == that.IFreqInfo)
          {
            return this.BandTableID.CompareTo(that.BandTableID);
          }

          return this.IFreqInfo.CompareTo(that.IFreqInfo);
        }

        throw new System.ArgumentException("object is not a ExtMixBandInfo");
      }
    }

    /// <summary>
    /// Gives table-building code writable access to the base setup's protected fields. Each setter
    /// writes its field directly and so skips whatever the base property setters do. Some getters
    /// read the raw fields and others go through the base properties.
    /// </summary>
    protected class DerivedMixerSetup : PelraRel.SAPhysics.ExternalMixing.MixerSetup
    {
      public DerivedMixerSetup(PelraRel.SAPhysics.ExternalMixing.MixerSetup setup)
          : base(setup)
      {
      }

      public override int NumBands
      {
        get { return base.NumBands; }

        set { m_NumBands = value; }
      }

      public override PelraRel.SAPhysics.ExternalMixing.MixerSelection MixerID
      {
        set { m_MixerID = value; }
        get { return base.MixerID; }
      }

      public override int[] Harmonic
      {
        get { return base.Harmonic; }

        set { m_Harmonic = value; }
      }

      public int[] HarmonicShadow
      {
        get { return m_HarmonicShadow; }

        set { m_HarmonicShadow = value; }
      }

      public bool[] LODoublerShadow
      {
        get { return m_LODoublerShadow; }

        set { m_LODoublerShadow = value; }
      }

      public override double[] MinFreq
      {
        get { return m_MinFreq; }

        set { m_MinFreq = value; }
      }

      public override double[] MaxFreq
      {
        get { return m_MaxFreq; }

        set { m_MaxFreq = value; }
      }

      public double[] CutoffMinFreq
      {
        get { return m_CutoffMinFreq; }

        set { m_CutoffMinFreq = value; }
      }

      public double[] CutoffMaxFreq
      {
        get { return m_CutoffMaxFreq; }

        set { m_CutoffMaxFreq = value; }
      }

      public double[] LpfMinLoFreq
      {
        get { return m_LpfMinLoFreq; }

        set { m_LpfMinLoFreq = value; }
      }

      public double[] LpfMaxLoFreq
      {
        get { return m_LpfMaxLoFreq; }

        set { m_LpfMaxLoFreq = value; }
      }

      public override double ClipMinFreq
      {
        get { return base.ClipMinFreq; }

        set { m_ClipMinFreq = value; }
      }

      public override double ClipMaxFreq
      {
        get { return base.ClipMaxFreq; }

        set { m_ClipMaxFreq = value; }
      }

      public override System.Guid LOBandID
      {
        get { return base.LOBandID; }

        set { m_LOBandID = value; }
      }

      public override System.Guid LOBandSigID
      {
        get { return base.LOBandSigID; }

        set { m_LOBandSigID = value; }
      }

      public void SaveSetupArrays()
      {
        // SetupExternalMixerLOBands calls this after filing a new table pair, recording the
        // harmonic and doubler arrays across all MaxBands slots.
        for (int i = 0; i < MaxBands; i++)
        {
          m_HarmonicShadow[i] = m_Harmonic[i];
          m_LODoublerShadow[i] = m_LODoubler[i];
        }
      }
    }

    /// <summary>
    /// A dictionary of InternalTable keyed by index. It adds a cache of the first and last index of
    /// each RF band. Every mutation through the indexer, Add, Remove or Clear marks the cache
    /// dirty, and the lookups rebuild it lazily.
    /// </summary>
    public class InternalTableContainer : System.Collections.Generic.IDictionary<int, InternalTable>
    {
      private Dictionary<int, InternalTable> m_Dictionary;
      private Dictionary<int, Tuple<int, int>> m_BandEdges;
      private bool m_DirtyEdges;

      public InternalTableContainer()
      {
        m_BandEdges = new Dictionary<int, Tuple<int, int>>();
        m_DirtyEdges = true;
        m_Dictionary = new Dictionary<int, InternalTable>();
      }

      //Gets and sets
      public int HighestFreqBand
      {
        get
        {
          // Assumes the keys run 0 to Count-1 and reads the entry at key Count-1. An empty
          // container throws KeyNotFoundException.
          int highKey = Count - 1;
          InternalTable band = this[highKey];
          return band.RFBand;
        }
      }

      #region IDictionary<int, InternalTable> Members
      public ICollection<int> Keys { get { return m_Dictionary.Keys; } }
      public ICollection<InternalTable> Values { get { return m_Dictionary.Values; } }
      public int Count { get { return m_Dictionary.Count; } }
      public bool IsReadOnly { get { return false; } }

      public InternalTable this[int key]
      {
        get { return m_Dictionary[key]; }
        set
        {
          m_DirtyEdges = true;
          m_Dictionary[key] = value;
        }
      }

      // This is horrible.  Can we get RFBand as to be a collected element of InternalTable?
      private void FindBandEdges()
      {
        // Scans keys 0 to Count-1 in order and records each run of equal RFBand as (first, last).
        // Each band is expected to form one contiguous run; a band seen in two runs keeps only its
        // last. For example, [22,22,23,23,23,22] yields 23 → (2,4) and 22 → (5,5).
        int currBand = -1;
        int currBlockStart = 0;

        for (int i = 0; i < Count; ++i)
        {
          int tempBand = this[i].RFBand;
          if (-1 == currBand)
          {
            currBand = tempBand;
          }
          else if (currBand != tempBand)
          {
            m_BandEdges[currBand] = new Tuple<int, int>(currBlockStart, i - 1);
            currBand = tempBand;
            currBlockStart = i;
          }
        }
        if (-1 != currBand)
        {
          m_BandEdges[currBand] = new Tuple<int, int>(currBlockStart, Count - 1);
        }
        m_DirtyEdges = false;
      }

      /// <summary>
      /// Returns -1 when the RF band has no entries. FirstIndexForRFBand below follows the same
      /// rule.
      /// </summary>
      public int LastIndexForRFBand(int rfBand)
      {
        int lastIndex = -1;

        if (m_DirtyEdges)
        {
          FindBandEdges();
        }

        Tuple<int, int> bandTuple;
        if (m_BandEdges.TryGetValue(rfBand, out bandTuple))
        {
          lastIndex = bandTuple.Item2;
        }

        return lastIndex;
      }

      public int FirstIndexForRFBand(int rfBand)
      {
        if (m_DirtyEdges)
        {
          FindBandEdges();
        }

        int firstIndex = -1;
        Tuple<int, int> bandTuple;
        if (m_BandEdges.TryGetValue(rfBand, out bandTuple))
        {
          firstIndex = bandTuple.Item1;
        }

        return firstIndex;
      }

      public bool ContainsKey(int key) { return m_Dictionary.ContainsKey(key); }
      public void Add(int key, InternalTable value)
      {
        m_Dictionary.Add(key, value);
        m_DirtyEdges = true;
      }
      /// <summary>
      /// Marks the cache dirty even when the key was absent.
      /// </summary>
      public bool Remove(int key)
      {
        m_DirtyEdges = true;
        return m_Dictionary.Remove(key);
      }
      public bool TryGetValue(int key, out InternalTable value) { return m_Dictionary.TryGetValue(key, out value); }
      #endregion

      #region ICollection<KeyValuePair<int, InternalTable>> Members
      public void Add(KeyValuePair<int, InternalTable> item)
      {
        m_DirtyEdges = true;
        m_Dictionary.Add(item.Key, item.Value);
      }

      public void Clear()
      {
        m_Dictionary.Clear();
        m_DirtyEdges = true;
      }

      /// <summary>
      /// The dictionary's own Contains for pairs is only an explicit interface member, so this
      /// resolves to LINQ's Enumerable.Contains: a linear scan comparing both key and value.
      /// </summary>
      public bool Contains(KeyValuePair<int, InternalTable> item) { return m_Dictionary.Contains(item); }
      public void CopyTo(KeyValuePair<int, InternalTable>[] array, int arrayIndex) { ((ICollection<KeyValuePair<int, InternalTable>>)m_Dictionary).CopyTo(array, arrayIndex); }
      /// <summary>
      /// Removes by key alone, whatever value is stored under it.
      /// </summary>
      public bool Remove(KeyValuePair<int, InternalTable> item) { return m_Dictionary.Remove(item.Key); }
      #endregion

      #region IEnumerable<KeyValuePair<int, InternalTable>> Members
      public IEnumerator<KeyValuePair<int, InternalTable>> GetEnumerator() { return m_Dictionary.GetEnumerator(); }
      #endregion

      #region IEnumerable Members
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return m_Dictionary.GetEnumerator(); }
      #endregion
    }

    /// <summary>
    /// A list of these sorts by Index. CompareTo throws ArgumentException when the other object's
    /// exact type is not InternalTable, so a sorted list should hold a single exact type.
    /// </summary>
    public class InternalTable : System.IComparable
    {
      public int Index;
      public int LOHarmonic;
      public int VCOHarmonic;
      public int LOBand;
      public int RFBand;
      public int VCOBand;
      public double MaxSweepRateSLN;
      public double MaxSweepRateSLW;

      // For optimization
      public int LOMultiplier;
      /// <summary>
      /// Both multiplier fields relate to GetFirstLOMultiplierSetting and
      /// GetVDubbyaMultiplierSetting, which return 1 in this class.
      /// </summary>
      public int LOMultiplierHarmonic;
      public int FirstLOMultiplier;
      public int VDubbyaMultiplier;

      public virtual int CompareTo(object obj)
      {
        if (typeof(InternalTable) == obj.GetType())
        {
          InternalTable that = obj as InternalTable;
          return this.Index.CompareTo(that.Index);
        }
        throw new System.ArgumentException("object is not a InternalTable");
      }
    }

    public class ScarlettInternalTable : InternalTable
    {
      public int RfFilter;
      public string IfAntiAliasFilter;
      public double IfFrequency;
      public double IfChunkBandwidth;

      public override int CompareTo(object obj)
      {
        if (typeof(ScarlettInternalTable) == obj.GetType())
        {
          ScarlettInternalTable that = obj as ScarlettInternalTable;
          return this.Index.CompareTo(that.Index);
        }
        return base.CompareTo(obj);
      }
    }
    #endregion EXTMIX

    /// <summary>
    /// Dynamic_External_Mixer_Macro_Feature - SETUP EXTERNAL MIXER LO BANDS
    /// </summary>
    /// <param name="ifFreq"></param>
    /// <param name="mixerSetup"></param>
    /// <param name="bandTables"></param>
    /// <returns></returns>
    private PelraRel.SAPhysics.ExternalMixing.MixerSetup SetupExternalMixerLOBands(
            double ifFreq,
            DerivedMixerSetup mixerSetup,
            Hashtable bandTables)
    {
      // Builds two tables from the same setup. The reverseMixing=true table is filed under a new
      // GUID that becomes LOBandSigID, and the false table under another new GUID that becomes
      // LOBandID. The lock is taken after the first build and held through the second.
      ExtMixBandInfo posMixBandInfo = BuildExternalMixerBandTable(mixerSetup, ifFreq, true);
      Guid posBandTableID = System.Guid.NewGuid();
      posMixBandInfo.BandTableID = posBandTableID;
      LockExternalMixingBandTables();
      bandTables.Add(posMixBandInfo.BandTableID, posMixBandInfo);

      ExtMixBandInfo negMixBandInfo = BuildExternalMixerBandTable(mixerSetup, ifFreq, false);
      mixerSetup.LOBandSigID = posBandTableID;
      mixerSetup.LOBandID = System.Guid.NewGuid();
      negMixBandInfo.BandTableID = mixerSetup.LOBandID;
      bandTables.Add(negMixBandInfo.BandTableID, negMixBandInfo);
      UnlockExternalMixingBandTables();

      // Recording the arrays lets the next ConfigureMixerSetup or RetrieveMixerBandTable detect
      // changed harmonics or doublers through SetupArraysChanged.
      mixerSetup.SaveSetupArrays();

      // The caller gets a plain MixerSetup built from the derived one, carrying the new GUIDs and
      // the limits the builds wrote back.
      return new PelraRel.SAPhysics.ExternalMixing.MixerSetup(mixerSetup);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="mixerSetup"></param>
    /// <returns></returns>
    private bool SetupMixerFromTable(string tableName, DerivedMixerSetup mixerSetup)
    {
      // Fills the setup from a mixer cal file, one row per band, with rows beyond MaxBands
      // dropped. A missing file, or any exception while reading, returns false; fields already
      // written stay written.
      bool bSuccess = true;

      try
      {
        int bands = 0;
        MixerCalFile calFile = (PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile(tableName) as
          MixerCalFile);

        if (null != calFile)
        {
          bands = calFile.Indices.Count;
          if (bands > mixerSetup.MaxBands)
          {
            bands = mixerSetup.MaxBands;
          }

          // These sentinels let the first row always win. Strict comparisons keep the earlier band
          // on ties, so the device range below overrides the first band holding the lowest minimum
          // and the first holding the highest maximum.
          double minInitMinFreq = Double.MaxValue;
          double maxInitMaxFreq = (-Double.MaxValue);
          int minBand = 0;
          int maxBand = 0;

          for (int band = 0; band < bands; band++)
          {
            mixerSetup.Harmonic[band] = (int)calFile[band, MixerCalFile.MixerColumn.Harmonic];
            mixerSetup.LODoubler[band] = ((0.0 == calFile[band, MixerCalFile.MixerColumn.LODoubler])
                ? (false) : (true));
            mixerSetup.MinFreq[band] = calFile[band, MixerCalFile.MixerColumn.MinFreq];
            mixerSetup.MaxFreq[band] = calFile[band, MixerCalFile.MixerColumn.MaxFreq];
            mixerSetup.CutoffMinFreq[band] = calFile[band, MixerCalFile.MixerColumn.CutoffMinFreq];
            mixerSetup.CutoffMaxFreq[band] = calFile[band, MixerCalFile.MixerColumn.CutoffMaxFreq];
            mixerSetup.LpfMinLoFreq[band] = calFile[band, MixerCalFile.MixerColumn.LpfMinLoFreq];
            mixerSetup.LpfMaxLoFreq[band] = calFile[band, MixerCalFile.MixerColumn.LpfMaxLoFreq];

            if (mixerSetup.MinFreq[band] < minInitMinFreq)
            {
              minInitMinFreq = mixerSetup.MinFreq[band];
              minBand = band;
            }

            if (mixerSetup.MaxFreq[band] > maxInitMaxFreq)
            {
              maxInitMaxFreq = mixerSetup.MaxFreq[band];
              maxBand = band;
            }
          }

          mixerSetup.NumBands = bands;
          mixerSetup.LOBandID = System.Guid.Empty;
          mixerSetup.LOBandSigID = System.Guid.Empty;

          if ((PelraRel.SAPhysics.ExternalMixing.MixerSelection.A11713_USB == mixerSetup.MixerID) ||
              (PelraRel.SAPhysics.ExternalMixing.MixerSelection.A11713_LAN == mixerSetup.MixerID) ||
              (PelraRel.SAPhysics.ExternalMixing.MixerSelection.A11713_GPB == mixerSetup.MixerID))
          {
            // For the A11713 selections with an active external mixer, the device-reported range
            // replaces the outermost limits. A NaN from the device leaves the cal-file value in
            // place.
            if ((ExternalMixerUSB.ExtMixState == ExternalMixerUSB.ExternalMixerState.Active) ||
                (ExternalMixerUSB.ExtMixState == ExternalMixerUSB.ExternalMixerState.DiagActive))
            {
              if (!double.IsNaN(ExternalMixerUSB.Instance.MinFrequency))
              {
                mixerSetup.MinFreq[minBand] = ExternalMixerUSB.Instance.MinFrequency;
              }

              if (!double.IsNaN(ExternalMixerUSB.Instance.MaxFrequency))
              {
                mixerSetup.MaxFreq[maxBand] = ExternalMixerUSB.Instance.MaxFrequency;
              }
            }
          }
        }
        else
        {
          bSuccess = false;
        }
      }
      catch
      {
        bSuccess = false;
      }

      return bSuccess;
    }

    /// <summary>
    /// Keeps sm_MixerTableNames in step with the defaulted table-name cal file. A null or empty
    /// name is ignored, so a stored name is only ever added or replaced, never removed, by this
    /// handler.
    /// </summary>
    private void MixerTableNameChanged(object sender,
                                      StringValueCalFileChangedEventArgs e)
    {
      int id = e.Index;

      if (null != e.Value)
      {
        string tableName = e.Value;

        if ((tableName.Length > 0) &&
            (null != sm_MixerTableNames))
        {
          if (sm_MixerTableNames.ContainsKey(id))
          {
            sm_MixerTableNames[id] = tableName;
          }
          else
          {
            sm_MixerTableNames.Add(id, tableName);
          }
        }
      }
    }

    public virtual bool ReCalcTransitionSegmentsAfterAifFlatnessAlignment()
    {
      return false;
    }


    /// <summary>
    /// Determine the Second IF frequency for external mixing Band.  
    /// </summary>
    /// <param name="mixerSetup"></param>
    /// <param name="instrumentIFreq"></param>
    /// <returns></returns>
    protected double GetExternalMixerIFOffset(PelraRel.SAPhysics.ExternalMixing.MixerSetup mixerSetup,
                                                double instrumentIFreq)
    {
      // The offset is added to the instrument IF to get the IF that the external mixer band tables
      // are built for. It is zero unless a mixer is selected and the external mixer reports
      // several IF paths. On the dual-conversion path it is the second LO frequency, less twice
      // the IF for a negative sideband. For example, a 5 GHz PLL with IF 322.5 MHz on an A11713
      // gives 4.355 GHz, so the adjusted IF is 4.6775 GHz.
      double additionalFreq = 0f;

      if ((PelraRel.SAPhysics.ExternalMixing.MixerSelection.NONE != mixerSetup.MixerID) &&
          ExternalMixerUSB.Instance.HasMultipleIFPaths)
      {
        switch (mixerSetup.IFPath)
        {
          case (HADS.ExternalMixerIFPath.IFInput):
            additionalFreq = 0f;
            break;
          case (HADS.ExternalMixerIFPath.DualConvPath):
            // Determine 2nd LO Frequency
            // 2nd LO from External Mixer or Frontend
            additionalFreq = this.GetExternalMixerSecondLOFrequency(mixerSetup);
            if (this.GetExternalMixerSecondLOSideband(mixerSetup) < 0)
            {
              additionalFreq -= 2.0 * instrumentIFreq;
            }
            break;
          case (HADS.ExternalMixerIFPath.AuxIF):
            additionalFreq = Math.Abs(mixerSetup.AuxIFFrequency) - instrumentIFreq;
            break;
          default:
            break;
        }
      }

      return additionalFreq;
    }

    /// <summary>
    /// Determine 2nd LO Frequency
    /// 2nd LO from External Mixer or Frontend
    /// </summary>
    /// <param name="mixerSetup"></param>
    /// <returns></returns>
    private double GetExternalMixerSecondLOFrequency(PelraRel.SAPhysics.ExternalMixing.MixerSetup mixerSetup)
    {
      // Only the A11713 selections with the external mixer Active or DiagActive report a second
      // LO. Every other case gives 0, so their dual-conversion offset is 0.
      double additionalFreq = 0.0f;

      switch (mixerSetup.MixerID)
      {
        case (PelraRel.SAPhysics.ExternalMixing.MixerSelection.A11713_USB):
        case (PelraRel.SAPhysics.ExternalMixing.MixerSelection.A11713_LAN):
        case (PelraRel.SAPhysics.ExternalMixing.MixerSelection.A11713_GPB):
          {
            if ((ExternalMixerUSB.ExtMixState == ExternalMixerUSB.ExternalMixerState.Active) ||
                (ExternalMixerUSB.ExtMixState == ExternalMixerUSB.ExternalMixerState.DiagActive))
            {
              additionalFreq = ExternalMixerUSB.Instance.PLLFrequency;
            }
            else
            {
              additionalFreq = 0.0f;
            }
          }
          break;

        default:
          additionalFreq = 0.0f;
          break;
      }

      return additionalFreq;
    }

    private int GetExternalMixerSecondLOSideband(PelraRel.SAPhysics.ExternalMixing.MixerSetup mixerSetup)
    {
      // The A11713 selections report -1 and all others +1. Only the sign matters to
      // GetExternalMixerIFOffset.
      int result = 1;

      switch (mixerSetup.MixerID)
      {
        case (PelraRel.SAPhysics.ExternalMixing.MixerSelection.A11713_USB):
        case (PelraRel.SAPhysics.ExternalMixing.MixerSelection.A11713_LAN):
        case (PelraRel.SAPhysics.ExternalMixing.MixerSelection.A11713_GPB):
          {
            result = -1;
          }
          break;

        default:
          result = 1;
          break;
      }
      return result;
    }

    public virtual bool CheckInvalidLOStepSize(IList<SweepSegmentInfo> sweepSegs)
    {
      return false;
    }

    /// <summary>
    /// Returns false without reprogramming when the segment's page is already loaded. Otherwise it
    /// switches the current page and has the subclass program the hardware before returning true.
    /// LOSegments must be set before sweeps start.
    /// </summary>
    protected virtual bool LoadSegmentPage(SweepSegmentInfo sweepSegment)
    {
      if (LOSegments.IsPageLoaded(sweepSegment))
      {
        return false;
      }
      else
      {
        LOSegments.SetCurrentPage(sweepSegment);
        ProgramSegmentPage();
        return true;
      }
    }
    #endregion Helper methods

    #region X Series
    /// <summary>
    /// Used by XSeries Dynamic Sweep Point Reduction
    ///
    /// Note: Below routines aren't used by any hardware, they are only used by Hydra.cs
    /// </summary>
    /// <param name="segment"></param>
    /// <param name="bucketWidth"></param>
    public virtual void RemapSegment(SweepSegmentInfo segment, double bucketWidth)
    {
    }
    #endregion X Series

    #region ALTERNATIVE BANDS
    /// <summary>
    /// Returns a new empty list on every call, so callers may modify it freely.
    /// </summary>
    public virtual List<Dictionary<int, BandBreakInfo>> GetAlternateBands()
    {
      return new List<Dictionary<int, BandBreakInfo>>();
    }

    public virtual double GetFrequencyByBreakIndex(int breakIndex)
    {
      return 0.0;
    }

    #endregion ALTERNATIVE BANDS

    #region LOOP CONTROL BW - X4 SPECIAL
    /// <summary>
    /// The base version reports 0 for every segment.
    /// </summary>
    protected virtual int LoopControlBandWidth(LODataAcqSegment loSegment)
    {
      return 0;
    }
    #endregion LOOP CONTROL BW - X4 SPECIAL
    /// <summary>
    /// MaxExtMixLOBands is the map size above which ConfigureMixerSetup clears all cached
    /// external-mixer band tables.
    /// </summary>
    private static class SynthConsts
    {
      public const int MaxExtMixLOBands = 8;
    }
  }
}
