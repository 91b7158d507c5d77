/*
 * Gives typed and column-indexed access to one row of hardware capability values, held in a
 * database table whose name is only known at run time. Initialize composes the table name from the
 * file name, extension and optional family, emits a LinqToDB-mapped entity type for it with
 * Reflection.Emit, and binds the private generic helpers to that type, so the public members reach
 * them through MethodInfo.Invoke. Reads prefer a pending update, then the stored row, then a
 * pending add. SetRow does not write to the database; it files the row in m_PendingUpdates or
 * m_PendingAdds and raises ItemChanged, and AddNewIndexes later queues those rows as inserts and
 * updates for FlushTable to write by table name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection.Emit;
using System.Reflection;
using System.Xml.Serialization;
using LinqToDB;
using LinqToDB.Mapping;
using PelraRel.Physics.Logging;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
   /// <summary>
   /// Keeps this instance's unsaved edits in two dictionaries keyed by row index. They stay there
   /// until AddNewIndexes queues them or ClearPendingAdds drops them, so reads through GetRow see
   /// an edit before it reaches the database. Queries against m_Factory.DataConnection are made
   /// while holding AlignDataFactory.MainDataConnectionLock, a lock reached through the type name
   /// and therefore shared by every instance.
   /// </summary>
   public class HwCapabilitiesCalFile : BaseCalFile
   {
      /// <summary>
      /// Signature of ItemChanged; the event args wrap the HwCapabilitiesRow that was just stored
      /// or just read for the current row.
      /// </summary>
      public delegate void ItemChangedEventHandler(object sender, HwCapabilitiesChangedEventArgs e);

      /// <summary>
      /// Raised by SendItemChanged after each successful SetRow and from NotifyAll. When the call
      /// came through a public SetRow, handlers run while MainDataConnectionLock is still held,
      /// because the wrapper keeps the lock around the whole Invoke.
      /// </summary>
      public event ItemChangedEventHandler ItemChanged;

      /// <summary>
      /// Table name the emitted type maps to. BuildCalTableType assigns it, so it is null until
      /// Initialize has run; it appears in error messages, in the DELETE built by Copy and in the
      /// SELECT used for the bulk copy.
      /// </summary>
      private string m_InternalTableName;

      /// <summary>
      /// Closed versions of GetRow&lt;T&gt; and SetRow&lt;T&gt; over the emitted table type,
      /// created once in Initialize. The public wrappers call them through Invoke because T exists
      /// only at run time and cannot be named in source.
      /// </summary>
      private MethodInfo m_GetRowGenericMethod;
      private MethodInfo m_SetRowGenericMethod;

      /// <summary>
      /// Closed GetIndices&lt;T&gt; used by the Indices property; like the other bound methods it
      /// is null until Initialize runs, which is why Indices calls Initialize before using it.
      /// </summary>
      private MethodInfo m_GetIndicesGenericMethod;

      /// <summary>
      /// Rows for indices that had no stored record when SetRow ran. GetRow returns one of these
      /// only when the table still has no row for its index, and AddNewIndexes turns each into an
      /// insert.
      /// </summary>
      private Dictionary<string, HwCapabilitiesRow> m_PendingAdds;
      /// <summary>
      /// Rows for indices that already exist in the table. GetRow returns these before it queries,
      /// so the latest unsaved value wins over the stored one, and AddNewIndexes turns each into an
      /// update.
      /// </summary>
      private Dictionary<string, HwCapabilitiesRow> m_PendingUpdates;
      /// <summary>
      /// Set by AddNewIndexes when it queued at least one insert or update, and cleared by
      /// FlushTable only after FlushByTableName returns. If FlushByTableName throws, the flag stays
      /// set and the next FlushTable tries again.
      /// </summary>
      private bool m_FlushNeeded;

      /// <summary>
      /// Only the two pending dictionaries are created here. The table type and the bound methods
      /// wait for the first Initialize, so constructing an instance does no reflection and no
      /// database work.
      /// </summary>
      public HwCapabilitiesCalFile()
      {
         m_PendingAdds = new Dictionary<string, HwCapabilitiesRow>();
         m_PendingUpdates = new Dictionary<string, HwCapabilitiesRow>();
      }

      #region Interface

      /// <summary>
      /// Column selector for the double indexer. Each member matches the HwCapabilitiesRow property
      /// of the same name; the indexer converts bool and int columns to and from double.
      /// </summary>
      public enum HwCapabilitiesColumn
      {
         MinFreq,
         MaxFreq,
         RFPreamp,
         UWPreamp,
         MinMechAtten,
         MaxMechAtten,
         MechAttenStep,
         MaxRFInputLevel,
         MinExtRefFreq,
         MaxExtRefFreq,
         EAtten,
         EAttenMaxFreq,
         MinEAtten,
         MaxEAtten,
         EAttenStep,
         MaxIFBW,
         MinIFBW,
         RFPreampMaxFreq,
         UWPreampMaxFreq,
         BBIQHwEnabled,
         MaxBBIQ1ChBW,
         MinBBIQ1ChBW,
         LowBandSwitchBypass,
         InternalTGState,
         InternalTGRFOn,
         MinInternalTGOutputLevel,
         MaxInternalTGOutputLevel,
         MinInternalTGAtten,
         MaxInternalTGAtten,
         MinInternalTGFreq,
         MaxInternalTGFreq,
         MinInternalTGSweepTime,
         MaxInternalTGSweepTime,
         MinInternalTGDACValue,
         MaxInternalTGDACValue,
         MaxRFPreselFreq,
         TGCutOffPoint,
         LOOverSweptLimitFreq,
         RFPreampMinFreq,
         RFPreampRFPreselMinFreq,
         IsTuneAndListenSupported,
         PxiTriggerSuppported,
         LowNoisePreampMinFreq,
         /// <summary>
         /// Shares the underlying value of MaxIFBW, so the indexer's MaxIFBW case serves this name
         /// too. Because two names share one value, converting that value back to a name may give
         /// either of them.
         /// </summary>
         IFMaximumBW = MaxIFBW, // name SAAifSignalRoute uses
      };

      /// <summary>
      /// In-memory copy of one table record without its index. The index lives only as a key in the
      /// pending dictionaries and as the Index property of the emitted entity, so the same row
      /// object can be stored under any index.
      /// </summary>
      public class HwCapabilitiesRow
      {
         /// <summary>
         /// Fixed at construction, false for the parameterless constructor and true for the full
         /// one; there is no setter.
         /// </summary>
         private bool m_RowFound;

         public double MinFreq { get; set; }
         public double MaxFreq { get; set; }
         public bool RFPreamp { get; set; }
         public bool UWPreamp { get; set; }
         public double MinMechAtten { get; set; }
         public double MaxMechAtten { get; set; }
         public double MechAttenStep { get; set; }
         public double MaxRFInputLevel { get; set; }
         public double MinExtRefFreq { get; set; }
         public double MaxExtRefFreq { get; set; }
         public bool EAtten { get; set; }
         public double EAttenMaxFreq { get; set; }
         public double MinEAtten { get; set; }
         public double MaxEAtten { get; set; }
         public double EAttenStep { get; set; }
         public double MaxIFBW { get; set; }
         public double MinIFBW { get; set; }
         public double RFPreampMaxFreq { get; set; }
         public double UWPreampMaxFreq { get; set; }
         public bool BBIQHwEnabled { get; set; }
         public double MaxBBIQ1ChBW { get; set; }
         public double MinBBIQ1ChBW { get; set; }
         public bool LowBandSwitchBypass { get; set; }
         public bool InternalTGState { get; set; }
         public bool InternalTGRFOn { get; set; }
         public double MinInternalTGOutputLevel { get; set; }
         public double MaxInternalTGOutputLevel { get; set; }
         public int MinInternalTGAtten { get; set; }
         public int MaxInternalTGAtten { get; set; }
         public double MinInternalTGFreq { get; set; }
         public double MaxInternalTGFreq { get; set; }
         public double MinInternalTGSweepTime { get; set; }
         public double MaxInternalTGSweepTime { get; set; }
         public int MinInternalTGDACValue { get; set; }
         public int MaxInternalTGDACValue { get; set; }
         public double MaxRFPreselFreq { get; set; }
         public double TGCutOffPoint { get; set; }
         public double LOOverSweptLimitFreq { get; set; }
         public double RFPreampMinFreq { get; set; }
         public double RFPreampRFPreselMinFreq { get; set; }
         public bool IsTuneAndListenSupported { get; set; }
         public bool PxiTriggerSuppported { get; set; }
         public double LowNoisePreampMinFreq { get; set; }

         /// <summary>
         /// The indexer throws unless this is true. A row built with the parameterless constructor
         /// and stored through SetRow with addRow true still reads back from m_PendingAdds as not
         /// found, so rows meant to be read through the indexer must come from the full
         /// constructor.
         /// </summary>
         public bool RowFound
         {
            get
            {
               return m_RowFound;
            }
         }

         /// <summary>
         /// The starting value in GetRow&lt;T&gt;; callers receive it when no pending or stored row
         /// matches the index.
         /// </summary>
         public HwCapabilitiesRow()
         {
            m_RowFound = false;
         }

         /// <summary>
         /// Used when loading from the emitted entity. The argument order must match both call
         /// sites, in GetRow&lt;T&gt; and NotifyAll; many neighbouring parameters share the type
         /// double, so a swapped pair would still compile and silently move values between columns.
         /// </summary>
         public HwCapabilitiesRow(double inMinFreq, double inMaxFreq, bool inRFPreamp, bool inUWPreamp, double inMinMechAtten, double inMaxMechAtten, double inMechAttenStep, double inMaxRFInputLevel, double inMinExtRefFreq, double inMaxExtRefFreq, bool inEAtten, double inEAttenMaxFreq, double inMinEAtten, double inMaxEAtten, double inEAttenStep, double inMaxIFBW, double inMinIFBW, double inRFPreampMaxFreq, double inUWPreampMaxFreq, bool inBBIQHwEnabled, double inMaxBBIQ1ChBW, double inMinBBIQ1ChBW, bool inLowBandSwitchBypass, bool inInternalTGState, bool inInternalTGRFOn, double inMinInternalTGOutputLevel, double inMaxInternalTGOutputLevel, int inMinInternalTGAtten, int inMaxInternalTGAtten, double inMinInternalTGFreq, double inMaxInternalTGFreq, double inMinInternalTGSweepTime, double inMaxInternalTGSweepTime, int inMinInternalTGDACValue, int inMaxInternalTGDACValue, double inMaxRFPreselFreq, double inTGCutOffPoint, double inLOOverSweptLimitFreq, double inRFPreampMinFreq, double inRFPreampRFPreselMinFreq, bool inIsTuneAndListenSupported, bool inPxiTriggerSuppported, double inLowNoisePreampMinFreq)
         {
            m_RowFound = true;

            // Each parameter is assigned straight to its property with no range check, so for
            // example a MinFreq above MaxFreq is kept as given.
            MinFreq = inMinFreq;
            MaxFreq = inMaxFreq;
            RFPreamp = inRFPreamp;
            UWPreamp = inUWPreamp;
            MinMechAtten = inMinMechAtten;
            MaxMechAtten = inMaxMechAtten;
            MechAttenStep = inMechAttenStep;
            MaxRFInputLevel = inMaxRFInputLevel;
            MinExtRefFreq = inMinExtRefFreq;
            MaxExtRefFreq = inMaxExtRefFreq;
            EAtten = inEAtten;
            EAttenMaxFreq = inEAttenMaxFreq;
            MinEAtten = inMinEAtten;
            MaxEAtten = inMaxEAtten;
            EAttenStep = inEAttenStep;
            MaxIFBW = inMaxIFBW;
            MinIFBW = inMinIFBW;
            RFPreampMaxFreq = inRFPreampMaxFreq;
            UWPreampMaxFreq = inUWPreampMaxFreq;
            BBIQHwEnabled = inBBIQHwEnabled;
            MaxBBIQ1ChBW = inMaxBBIQ1ChBW;
            MinBBIQ1ChBW = inMinBBIQ1ChBW;
            LowBandSwitchBypass = inLowBandSwitchBypass;
            InternalTGState = inInternalTGState;
            InternalTGRFOn = inInternalTGRFOn;
            MinInternalTGOutputLevel = inMinInternalTGOutputLevel;
            MaxInternalTGOutputLevel = inMaxInternalTGOutputLevel;
            MinInternalTGAtten = inMinInternalTGAtten;
            MaxInternalTGAtten = inMaxInternalTGAtten;
            MinInternalTGFreq = inMinInternalTGFreq;
            MaxInternalTGFreq = inMaxInternalTGFreq;
            MinInternalTGSweepTime = inMinInternalTGSweepTime;
            MaxInternalTGSweepTime = inMaxInternalTGSweepTime;
            MinInternalTGDACValue = inMinInternalTGDACValue;
            MaxInternalTGDACValue = inMaxInternalTGDACValue;
            MaxRFPreselFreq = inMaxRFPreselFreq;
            TGCutOffPoint = inTGCutOffPoint;
            LOOverSweptLimitFreq = inLOOverSweptLimitFreq;
            RFPreampMinFreq = inRFPreampMinFreq;
            RFPreampRFPreselMinFreq = inRFPreampRFPreselMinFreq;
            IsTuneAndListenSupported = inIsTuneAndListenSupported;
            PxiTriggerSuppported = inPxiTriggerSuppported;
            LowNoisePreampMinFreq = inLowNoisePreampMinFreq;
         }
      }

      /// <summary>
      /// Reads or writes one column of the row at CurrentValueRow, chosen by enum. Both accessors
      /// look the row up first and throw IndexOutOfRangeException when it is neither pending nor
      /// stored; the setter then writes the whole row back through SetRow, which raises
      /// ItemChanged.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public double this[HwCapabilitiesColumn col]
      {
         get
         {
            // GetRow takes the lock, runs Initialize and returns a pending update, the stored row,
            // a pending add or an unfound row, in that order of preference.
            HwCapabilitiesRow row = GetRow();
            if (!row.RowFound)
            {
               // The message names CurrentValueRow so a failed lookup shows which index was
               // missing; the setter raises the same text both when the lookup fails and when the
               // write-back fails.
               throw new IndexOutOfRangeException("CurrentValueRow: " + CurrentValueRow + " not found");
            }

            // NaN is returned only for an enum value that no case matches; IFMaximumBW never gets
            // it because its value equals MaxIFBW.
            double retVal = double.NaN;
            switch (col)
            {
               case HwCapabilitiesColumn.MinFreq:
                  retVal = row.MinFreq;
                  break;
               case HwCapabilitiesColumn.MaxFreq:
                  retVal = row.MaxFreq;
                  break;
               case HwCapabilitiesColumn.RFPreamp:
                  // Bool columns read as 1.0 for true and 0.0 for false, so RFPreamp set to true
                  // gives 1.0.
                  retVal = row.RFPreamp ? 1.0 : 0.0;
                  break;
               case HwCapabilitiesColumn.UWPreamp:
                  retVal = row.UWPreamp ? 1.0 : 0.0;
                  break;
               case HwCapabilitiesColumn.MinMechAtten:
                  retVal = row.MinMechAtten;
                  break;
               case HwCapabilitiesColumn.MaxMechAtten:
                  retVal = row.MaxMechAtten;
                  break;
               case HwCapabilitiesColumn.MechAttenStep:
                  retVal = row.MechAttenStep;
                  break;
               case HwCapabilitiesColumn.MaxRFInputLevel:
                  retVal = row.MaxRFInputLevel;
                  break;
               case HwCapabilitiesColumn.MinExtRefFreq:
                  retVal = row.MinExtRefFreq;
                  break;
               case HwCapabilitiesColumn.MaxExtRefFreq:
                  retVal = row.MaxExtRefFreq;
                  break;
               case HwCapabilitiesColumn.EAtten:
                  retVal = row.EAtten ? 1.0 : 0.0;
                  break;
               case HwCapabilitiesColumn.EAttenMaxFreq:
                  retVal = row.EAttenMaxFreq;
                  break;
               case HwCapabilitiesColumn.MinEAtten:
                  retVal = row.MinEAtten;
                  break;
               case HwCapabilitiesColumn.MaxEAtten:
                  retVal = row.MaxEAtten;
                  break;
               case HwCapabilitiesColumn.EAttenStep:
                  retVal = row.EAttenStep;
                  break;
               case HwCapabilitiesColumn.MaxIFBW:
                  retVal = row.MaxIFBW;
                  break;
               case HwCapabilitiesColumn.MinIFBW:
                  retVal = row.MinIFBW;
                  break;
               case HwCapabilitiesColumn.RFPreampMaxFreq:
                  retVal = row.RFPreampMaxFreq;
                  break;
               case HwCapabilitiesColumn.UWPreampMaxFreq:
                  retVal = row.UWPreampMaxFreq;
                  break;
               case HwCapabilitiesColumn.BBIQHwEnabled:
                  retVal = row.BBIQHwEnabled ? 1.0 : 0.0;
                  break;
               case HwCapabilitiesColumn.MaxBBIQ1ChBW:
                  retVal = row.MaxBBIQ1ChBW;
                  break;
               case HwCapabilitiesColumn.MinBBIQ1ChBW:
                  retVal = row.MinBBIQ1ChBW;
                  break;
               case HwCapabilitiesColumn.LowBandSwitchBypass:
                  retVal = row.LowBandSwitchBypass ? 1.0 : 0.0;
                  break;
               case HwCapabilitiesColumn.InternalTGState:
                  retVal = row.InternalTGState ? 1.0 : 0.0;
                  break;
               case HwCapabilitiesColumn.InternalTGRFOn:
                  retVal = row.InternalTGRFOn ? 1.0 : 0.0;
                  break;
               case HwCapabilitiesColumn.MinInternalTGOutputLevel:
                  retVal = row.MinInternalTGOutputLevel;
                  break;
               case HwCapabilitiesColumn.MaxInternalTGOutputLevel:
                  retVal = row.MaxInternalTGOutputLevel;
                  break;
               case HwCapabilitiesColumn.MinInternalTGAtten:
                  // Int columns widen to double without loss, so a stored 30 reads back as exactly
                  // 30.0.
                  retVal = row.MinInternalTGAtten;
                  break;
               case HwCapabilitiesColumn.MaxInternalTGAtten:
                  retVal = row.MaxInternalTGAtten;
                  break;
               case HwCapabilitiesColumn.MinInternalTGFreq:
                  retVal = row.MinInternalTGFreq;
                  break;
               case HwCapabilitiesColumn.MaxInternalTGFreq:
                  retVal = row.MaxInternalTGFreq;
                  break;
               case HwCapabilitiesColumn.MinInternalTGSweepTime:
                  retVal = row.MinInternalTGSweepTime;
                  break;
               case HwCapabilitiesColumn.MaxInternalTGSweepTime:
                  retVal = row.MaxInternalTGSweepTime;
                  break;
               case HwCapabilitiesColumn.MinInternalTGDACValue:
                  retVal = row.MinInternalTGDACValue;
                  break;
               case HwCapabilitiesColumn.MaxInternalTGDACValue:
                  retVal = row.MaxInternalTGDACValue;
                  break;
               case HwCapabilitiesColumn.MaxRFPreselFreq:
                  retVal = row.MaxRFPreselFreq;
                  break;
               case HwCapabilitiesColumn.TGCutOffPoint:
                  retVal = row.TGCutOffPoint;
                  break;
               case HwCapabilitiesColumn.LOOverSweptLimitFreq:
                  retVal = row.LOOverSweptLimitFreq;
                  break;
               case HwCapabilitiesColumn.RFPreampMinFreq:
                  retVal = row.RFPreampMinFreq;
                  break;
               case HwCapabilitiesColumn.RFPreampRFPreselMinFreq:
                  retVal = row.RFPreampRFPreselMinFreq;
                  break;
               case HwCapabilitiesColumn.IsTuneAndListenSupported:
                  retVal = row.IsTuneAndListenSupported ? 1.0 : 0.0;
                  break;
               case HwCapabilitiesColumn.PxiTriggerSuppported:
                  retVal = row.PxiTriggerSuppported ? 1.0 : 0.0;
                  break;
               case HwCapabilitiesColumn.LowNoisePreampMinFreq:
                  retVal = row.LowNoisePreampMinFreq;
                  break;
            }
            return retVal;
         }

         set
         {
            // If GetRow returned an object held in m_PendingUpdates or m_PendingAdds, the switch
            // below changes that stored object in place, so the pending entry already holds the
            // edit before SetRow runs.
            HwCapabilitiesRow row = GetRow();
            if (!row.RowFound)
            {
               throw new IndexOutOfRangeException("CurrentValueRow: " + CurrentValueRow + " not found");
            }

            switch (col)
            {
               case HwCapabilitiesColumn.MinFreq:
                  row.MinFreq = value;
                  break;
               case HwCapabilitiesColumn.MaxFreq:
                  row.MaxFreq = value;
                  break;
               case HwCapabilitiesColumn.RFPreamp:
                  // Any nonzero value sets the flag: 1.0 and 0.5 both give true, and NaN also
                  // gives true because NaN compares unequal to 0.0. Only 0.0 and -0.0 give false.
                  row.RFPreamp = (value != 0.0);
                  break;
               case HwCapabilitiesColumn.UWPreamp:
                  row.UWPreamp = (value != 0.0);
                  break;
               case HwCapabilitiesColumn.MinMechAtten:
                  row.MinMechAtten = value;
                  break;
               case HwCapabilitiesColumn.MaxMechAtten:
                  row.MaxMechAtten = value;
                  break;
               case HwCapabilitiesColumn.MechAttenStep:
                  row.MechAttenStep = value;
                  break;
               case HwCapabilitiesColumn.MaxRFInputLevel:
                  row.MaxRFInputLevel = value;
                  break;
               case HwCapabilitiesColumn.MinExtRefFreq:
                  row.MinExtRefFreq = value;
                  break;
               case HwCapabilitiesColumn.MaxExtRefFreq:
                  row.MaxExtRefFreq = value;
                  break;
               case HwCapabilitiesColumn.EAtten:
                  row.EAtten = (value != 0.0);
                  break;
               case HwCapabilitiesColumn.EAttenMaxFreq:
                  row.EAttenMaxFreq = value;
                  break;
               case HwCapabilitiesColumn.MinEAtten:
                  row.MinEAtten = value;
                  break;
               case HwCapabilitiesColumn.MaxEAtten:
                  row.MaxEAtten = value;
                  break;
               case HwCapabilitiesColumn.EAttenStep:
                  row.EAttenStep = value;
                  break;
               case HwCapabilitiesColumn.MaxIFBW:
                  row.MaxIFBW = value;
                  break;
               case HwCapabilitiesColumn.MinIFBW:
                  row.MinIFBW = value;
                  break;
               case HwCapabilitiesColumn.RFPreampMaxFreq:
                  row.RFPreampMaxFreq = value;
                  break;
               case HwCapabilitiesColumn.UWPreampMaxFreq:
                  row.UWPreampMaxFreq = value;
                  break;
               case HwCapabilitiesColumn.BBIQHwEnabled:
                  row.BBIQHwEnabled = (value != 0.0);
                  break;
               case HwCapabilitiesColumn.MaxBBIQ1ChBW:
                  row.MaxBBIQ1ChBW = value;
                  break;
               case HwCapabilitiesColumn.MinBBIQ1ChBW:
                  row.MinBBIQ1ChBW = value;
                  break;
               case HwCapabilitiesColumn.LowBandSwitchBypass:
                  row.LowBandSwitchBypass = (value != 0.0);
                  break;
               case HwCapabilitiesColumn.InternalTGState:
                  row.InternalTGState = (value != 0.0);
                  break;
               case HwCapabilitiesColumn.InternalTGRFOn:
                  row.InternalTGRFOn = (value != 0.0);
                  break;
               case HwCapabilitiesColumn.MinInternalTGOutputLevel:
                  row.MinInternalTGOutputLevel = value;
                  break;
               case HwCapabilitiesColumn.MaxInternalTGOutputLevel:
                  row.MaxInternalTGOutputLevel = value;
                  break;
               case HwCapabilitiesColumn.MinInternalTGAtten:
                  // The cast truncates toward zero, so 2.9 stores 2 and -2.9 stores -2; reading
                  // the column back then returns 2.0, not 2.9.
                  row.MinInternalTGAtten = (int)value;
                  break;
               case HwCapabilitiesColumn.MaxInternalTGAtten:
                  row.MaxInternalTGAtten = (int)value;
                  break;
               case HwCapabilitiesColumn.MinInternalTGFreq:
                  row.MinInternalTGFreq = value;
                  break;
               case HwCapabilitiesColumn.MaxInternalTGFreq:
                  row.MaxInternalTGFreq = value;
                  break;
               case HwCapabilitiesColumn.MinInternalTGSweepTime:
                  row.MinInternalTGSweepTime = value;
                  break;
               case HwCapabilitiesColumn.MaxInternalTGSweepTime:
                  row.MaxInternalTGSweepTime = value;
                  break;
               case HwCapabilitiesColumn.MinInternalTGDACValue:
                  row.MinInternalTGDACValue = (int)value;
                  break;
               case HwCapabilitiesColumn.MaxInternalTGDACValue:
                  row.MaxInternalTGDACValue = (int)value;
                  break;
               case HwCapabilitiesColumn.MaxRFPreselFreq:
                  row.MaxRFPreselFreq = value;
                  break;
               case HwCapabilitiesColumn.TGCutOffPoint:
                  row.TGCutOffPoint = value;
                  break;
               case HwCapabilitiesColumn.LOOverSweptLimitFreq:
                  row.LOOverSweptLimitFreq = value;
                  break;
               case HwCapabilitiesColumn.RFPreampMinFreq:
                  row.RFPreampMinFreq = value;
                  break;
               case HwCapabilitiesColumn.RFPreampRFPreselMinFreq:
                  row.RFPreampRFPreselMinFreq = value;
                  break;
               case HwCapabilitiesColumn.IsTuneAndListenSupported:
                  row.IsTuneAndListenSupported = (value != 0.0);
                  break;
               case HwCapabilitiesColumn.PxiTriggerSuppported:
                  row.PxiTriggerSuppported = (value != 0.0);
                  break;
               case HwCapabilitiesColumn.LowNoisePreampMinFreq:
                  row.LowNoisePreampMinFreq = value;
                  break;
            }

            // Writes the edited row back with addRow false, so this path changes an existing row
            // but never creates one. The row goes to m_PendingUpdates when the table holds the
            // index, otherwise into its existing m_PendingAdds entry; a false result raises the
            // same exception as a missing row.
            if (!SetRow(row))
            {
               throw new IndexOutOfRangeException("CurrentValueRow: " + CurrentValueRow + " not found");
            }
         }
      }

      /// <summary>
      /// Lists index values through the closed GetIndices&lt;T&gt;; a database error there makes it
      /// return null rather than throw. It is left out of XML serialization and hidden from
      /// debugger variable views.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [XmlIgnore]
      public List<string> Indices
      {
         get
         {
            // Holding the lock across Initialize keeps two threads from emitting and binding the
            // table type at the same time. The generic method takes the same lock again, and C#
            // lock is re-entrant for the owning thread, so that nested lock does not block.
            lock (AlignDataFactory.MainDataConnectionLock)
            {
               Initialize();
               // Invoke wraps any exception thrown inside the generic method in
               // TargetInvocationException, so callers see that type rather than the original one.
               return (List<string>)m_GetIndicesGenericMethod.Invoke(this, new object[] { });
            }
         }
      }

      // Get the row for the current row index.
      public HwCapabilitiesRow GetRow()
      {
         // Returns what GetRow<T> produces for CurrentValueRow: the pending update object itself
         // rather than a copy, a new row built from the stored record, a pending add, an unfound
         // row, or null after a database error.
         lock (AlignDataFactory.MainDataConnectionLock)
         {
            Initialize();
            return (HwCapabilitiesRow)m_GetRowGenericMethod.Invoke(this, new object[] { CurrentValueRow });
         }
      }

      // Sets the row at the current row index.
      public bool SetRow(HwCapabilitiesRow row)
      {
         // Always passes addRow false, so this overload only changes an index that is already
         // stored or pending, and returns false when CurrentValueRow is neither.
         lock (AlignDataFactory.MainDataConnectionLock)
         {
            Initialize();
            return (bool)m_SetRowGenericMethod.Invoke(this, new object[] { CurrentValueRow, row, false });
         }
      }

      // Sets the row at the requested index.
      // Set addRow to true to add row at new index.
      // Set addRow to false to only update row at existing index.
      public bool SetRow(string index, HwCapabilitiesRow row, bool addRow)
      {
         // Passing addRow true for an index that already exists in the table still records an
         // update, not a second insert, because SetRow<T> checks the table first. Example: with
         // index A stored, SetRow for A with addRow true puts the row in m_PendingUpdates.
         lock (AlignDataFactory.MainDataConnectionLock)
         {
            Initialize();
            return (bool)m_SetRowGenericMethod.Invoke(this, new object[] { index, row, addRow });
         }
      }

      #endregion

      #region Internals

      protected override void FlushTable()
      {
         // Skips the flush when AddNewIndexes has queued nothing since the last flush.
         if (m_FlushNeeded)
         {
            FlushByTableName(m_InternalTableName);
            m_FlushNeeded = false;
         }
      }

      /// <summary>
      /// Builds a query for the rows whose Index equals selectIndex. Nothing runs until the caller
      /// enumerates it, which is why each caller enumerates inside its own try block, where a
      /// DbException raised during execution is caught.
      /// </summary>
      private IQueryable<T> GetDataRow<T>(string selectIndex, LinqToDB.Data.DataConnection conn) where T : class, IHwCapabilitiesCalTable
      {
         return conn.GetTable<T>().
             Where(calFile => (calFile.Index.Equals(selectIndex)));
      }

      /// <summary>
      /// Looks up one index with this precedence: pending update, stored row, pending add, else a
      /// new row with RowFound false. A DbException while querying is traced, reported to the
      /// factory as a construction error and turned into a null return.
      /// </summary>
      private HwCapabilitiesRow GetRow<T>(string index) where T : class, IHwCapabilitiesCalTable
      {
         HwCapabilitiesRow retRow = new HwCapabilitiesRow();

         // Checked before the query so an unflushed edit shadows the older stored values. The
         // stored object is returned itself, so any change made to it alters the pending entry
         // directly.
         if (m_PendingUpdates.ContainsKey(index))
         {
            retRow = m_PendingUpdates[index];
            return retRow;
         }

         // Same lock the public wrapper already holds; re-entry by the same thread does not block.
         lock (AlignDataFactory.MainDataConnectionLock)
         {
            try
            {
               IQueryable<T> rows = GetDataRow<T>(index, m_Factory.DataConnection);
               // Only the first matching row is used. Index is declared as the primary key, so at
               // most one match is expected.
               foreach (T calFile in rows)
               {
                  // Every column of the entity goes into the full constructor, so the returned row
                  // has RowFound true.
                  retRow = (new HwCapabilitiesRow(calFile.MinFreq, calFile.MaxFreq, calFile.RFPreamp, calFile.UWPreamp, calFile.MinMechAtten, calFile.MaxMechAtten, calFile.MechAttenStep, calFile.MaxRFInputLevel, calFile.MinExtRefFreq, calFile.MaxExtRefFreq, calFile.EAtten, calFile.EAttenMaxFreq, calFile.MinEAtten, calFile.MaxEAtten, calFile.EAttenStep, calFile.MaxIFBW, calFile.MinIFBW, calFile.RFPreampMaxFreq, calFile.UWPreampMaxFreq, calFile.BBIQHwEnabled, calFile.MaxBBIQ1ChBW, calFile.MinBBIQ1ChBW, calFile.LowBandSwitchBypass, calFile.InternalTGState, calFile.InternalTGRFOn, calFile.MinInternalTGOutputLevel, calFile.MaxInternalTGOutputLevel, calFile.MinInternalTGAtten, calFile.MaxInternalTGAtten, calFile.MinInternalTGFreq, calFile.MaxInternalTGFreq, calFile.MinInternalTGSweepTime, calFile.MaxInternalTGSweepTime, calFile.MinInternalTGDACValue, calFile.MaxInternalTGDACValue, calFile.MaxRFPreselFreq, calFile.TGCutOffPoint, calFile.LOOverSweptLimitFreq, calFile.RFPreampMinFreq, calFile.RFPreampRFPreselMinFreq, calFile.IsTuneAndListenSupported, calFile.PxiTriggerSuppported, calFile.LowNoisePreampMinFreq));
                  break;
               }
            }
            catch (System.Data.Common.DbException err)
            {
               PhysicsTrace.TraceException("Exception querying table " + m_InternalTableName, err);
               m_Factory.LogAlignmentDataConstructionError(string.Format("Error querying table " + m_InternalTableName));
               return null;
            }
         }

         // A pending add is consulted only when the table has no row for the index, so once an add
         // has been flushed the stored row takes over.
         if (retRow.RowFound == false)
         {
            if (m_PendingAdds.ContainsKey(index))
            {
               retRow = m_PendingAdds[index];
            }
         }
         return retRow;
      }

      /// <summary>
      /// Records row for index without writing to the database. It first queries for the index; the
      /// assignments onto the queried entity only establish that the record exists, and the change
      /// itself is carried forward by the pending dictionaries below.
      /// </summary>
      private bool SetRow<T>(string index, HwCapabilitiesRow row, bool addRow) where T : class, IHwCapabilitiesCalTable, new()
      {
         bool rowFound = false;

         lock (AlignDataFactory.MainDataConnectionLock)
         {
            try
            {
               IQueryable<T> rows = GetDataRow<T>(index, m_Factory.DataConnection);
               foreach (T calFile in rows)
               {
                  // These assignments change only the queried entity object; the stored record is
                  // changed later from the m_PendingUpdates entry that this call files.
                  calFile.MinFreq = row.MinFreq;
                  calFile.MaxFreq = row.MaxFreq;
                  calFile.RFPreamp = row.RFPreamp;
                  calFile.UWPreamp = row.UWPreamp;
                  calFile.MinMechAtten = row.MinMechAtten;
                  calFile.MaxMechAtten = row.MaxMechAtten;
                  calFile.MechAttenStep = row.MechAttenStep;
                  calFile.MaxRFInputLevel = row.MaxRFInputLevel;
                  calFile.MinExtRefFreq = row.MinExtRefFreq;
                  calFile.MaxExtRefFreq = row.MaxExtRefFreq;
                  calFile.EAtten = row.EAtten;
                  calFile.EAttenMaxFreq = row.EAttenMaxFreq;
                  calFile.MinEAtten = row.MinEAtten;
                  calFile.MaxEAtten = row.MaxEAtten;
                  calFile.EAttenStep = row.EAttenStep;
                  calFile.MaxIFBW = row.MaxIFBW;
                  calFile.MinIFBW = row.MinIFBW;
                  calFile.RFPreampMaxFreq = row.RFPreampMaxFreq;
                  calFile.UWPreampMaxFreq = row.UWPreampMaxFreq;
                  calFile.BBIQHwEnabled = row.BBIQHwEnabled;
                  calFile.MaxBBIQ1ChBW = row.MaxBBIQ1ChBW;
                  calFile.MinBBIQ1ChBW = row.MinBBIQ1ChBW;
                  calFile.LowBandSwitchBypass = row.LowBandSwitchBypass;
                  calFile.InternalTGState = row.InternalTGState;
                  calFile.InternalTGRFOn = row.InternalTGRFOn;
                  calFile.MinInternalTGOutputLevel = row.MinInternalTGOutputLevel;
                  calFile.MaxInternalTGOutputLevel = row.MaxInternalTGOutputLevel;
                  calFile.MinInternalTGAtten = row.MinInternalTGAtten;
                  calFile.MaxInternalTGAtten = row.MaxInternalTGAtten;
                  calFile.MinInternalTGFreq = row.MinInternalTGFreq;
                  calFile.MaxInternalTGFreq = row.MaxInternalTGFreq;
                  calFile.MinInternalTGSweepTime = row.MinInternalTGSweepTime;
                  calFile.MaxInternalTGSweepTime = row.MaxInternalTGSweepTime;
                  calFile.MinInternalTGDACValue = row.MinInternalTGDACValue;
                  calFile.MaxInternalTGDACValue = row.MaxInternalTGDACValue;
                  calFile.MaxRFPreselFreq = row.MaxRFPreselFreq;
                  calFile.TGCutOffPoint = row.TGCutOffPoint;
                  calFile.LOOverSweptLimitFreq = row.LOOverSweptLimitFreq;
                  calFile.RFPreampMinFreq = row.RFPreampMinFreq;
                  calFile.RFPreampRFPreselMinFreq = row.RFPreampRFPreselMinFreq;
                  calFile.IsTuneAndListenSupported = row.IsTuneAndListenSupported;
                  calFile.PxiTriggerSuppported = row.PxiTriggerSuppported;
                  calFile.LowNoisePreampMinFreq = row.LowNoisePreampMinFreq;
                  // rowFound stays false on an empty result, which sends control to the
                  // pending-add checks below.
                  rowFound = true;
                  break;
               }
            }
            catch (System.Data.Common.DbException err)
            {
               PhysicsTrace.TraceException("Exception querying table " + m_InternalTableName, err);
               m_Factory.LogAlignmentDataConstructionError(string.Format("Error querying table " + m_InternalTableName));
               // On a database error nothing is recorded and no event fires.
               return false;
            }
         }

         // Order matters: a stored row goes to updates even when addRow is true, an index already
         // pending as an add is overwritten whatever addRow says, and only a wholly new index
         // needs addRow true. The caller's object is stored, not a copy, so later changes to it
         // also change the pending entry.
         if (rowFound)
         {
            m_PendingUpdates[index] = row;
            SendItemChanged(row);
            return true;
         }
         else if (m_PendingAdds.ContainsKey(index))
         {
            m_PendingAdds[index] = row;
            SendItemChanged(row);
            return true;
         }
         else if (addRow)
         {
            m_PendingAdds[index] = row;
            SendItemChanged(row);
            return true;
         }

         // False means the index is neither stored nor pending and addRow was false; nothing
         // changed and no event fired.
         return false;
      }

      /// <summary>
      /// Turns every pending add into a new entity in m_NeededInserts and every pending update into
      /// one in m_NeededUpdates, then empties both dictionaries, so each pending row is queued
      /// once. Nothing is written here; FlushTable does the writing later when m_FlushNeeded is
      /// set.
      /// </summary>
      private void AddNewIndexes<T>() where T : class, IHwCapabilitiesCalTable, new()
      {
         foreach (KeyValuePair<string, HwCapabilitiesRow> newRow in m_PendingAdds)
         {
            // A fresh entity of the emitted type; the new() constraint on T is what allows
            // creating it here.
            T row = new T();
            // Index is copied from the dictionary key because HwCapabilitiesRow itself carries no
            // index.
            row.Index = newRow.Key;
            row.MinFreq = newRow.Value.MinFreq;
            row.MaxFreq = newRow.Value.MaxFreq;
            row.RFPreamp = newRow.Value.RFPreamp;
            row.UWPreamp = newRow.Value.UWPreamp;
            row.MinMechAtten = newRow.Value.MinMechAtten;
            row.MaxMechAtten = newRow.Value.MaxMechAtten;
            row.MechAttenStep = newRow.Value.MechAttenStep;
            row.MaxRFInputLevel = newRow.Value.MaxRFInputLevel;
            row.MinExtRefFreq = newRow.Value.MinExtRefFreq;
            row.MaxExtRefFreq = newRow.Value.MaxExtRefFreq;
            row.EAtten = newRow.Value.EAtten;
            row.EAttenMaxFreq = newRow.Value.EAttenMaxFreq;
            row.MinEAtten = newRow.Value.MinEAtten;
            row.MaxEAtten = newRow.Value.MaxEAtten;
            row.EAttenStep = newRow.Value.EAttenStep;
            row.MaxIFBW = newRow.Value.MaxIFBW;
            row.MinIFBW = newRow.Value.MinIFBW;
            row.RFPreampMaxFreq = newRow.Value.RFPreampMaxFreq;
            row.UWPreampMaxFreq = newRow.Value.UWPreampMaxFreq;
            row.BBIQHwEnabled = newRow.Value.BBIQHwEnabled;
            row.MaxBBIQ1ChBW = newRow.Value.MaxBBIQ1ChBW;
            row.MinBBIQ1ChBW = newRow.Value.MinBBIQ1ChBW;
            row.LowBandSwitchBypass = newRow.Value.LowBandSwitchBypass;
            row.InternalTGState = newRow.Value.InternalTGState;
            row.InternalTGRFOn = newRow.Value.InternalTGRFOn;
            row.MinInternalTGOutputLevel = newRow.Value.MinInternalTGOutputLevel;
            row.MaxInternalTGOutputLevel = newRow.Value.MaxInternalTGOutputLevel;
            row.MinInternalTGAtten = newRow.Value.MinInternalTGAtten;
            row.MaxInternalTGAtten = newRow.Value.MaxInternalTGAtten;
            row.MinInternalTGFreq = newRow.Value.MinInternalTGFreq;
            row.MaxInternalTGFreq = newRow.Value.MaxInternalTGFreq;
            row.MinInternalTGSweepTime = newRow.Value.MinInternalTGSweepTime;
            row.MaxInternalTGSweepTime = newRow.Value.MaxInternalTGSweepTime;
            row.MinInternalTGDACValue = newRow.Value.MinInternalTGDACValue;
            row.MaxInternalTGDACValue = newRow.Value.MaxInternalTGDACValue;
            row.MaxRFPreselFreq = newRow.Value.MaxRFPreselFreq;
            row.TGCutOffPoint = newRow.Value.TGCutOffPoint;
            row.LOOverSweptLimitFreq = newRow.Value.LOOverSweptLimitFreq;
            row.RFPreampMinFreq = newRow.Value.RFPreampMinFreq;
            row.RFPreampRFPreselMinFreq = newRow.Value.RFPreampRFPreselMinFreq;
            row.IsTuneAndListenSupported = newRow.Value.IsTuneAndListenSupported;
            row.PxiTriggerSuppported = newRow.Value.PxiTriggerSuppported;
            row.LowNoisePreampMinFreq = newRow.Value.LowNoisePreampMinFreq;
            // Queued for insertion only; nothing reaches the table until FlushTable runs with
            // m_FlushNeeded set.
            m_NeededInserts.Add(row);
            // Set inside the loop, so an empty m_PendingAdds leaves the flag as it was.
            m_FlushNeeded = true;
         }

         // Cleared after the loop rather than inside it, since a Dictionary may not be changed
         // while it is being enumerated.
         m_PendingAdds.Clear();

         // Each update is queued as a new entity carrying the key and every column, so it replaces
         // all 43 stored values, not only the ones that changed.
         foreach (KeyValuePair<string, HwCapabilitiesRow> update in m_PendingUpdates)
         {
            T row = new T();
            row.Index = update.Key;
            row.MinFreq = update.Value.MinFreq;
            row.MaxFreq = update.Value.MaxFreq;
            row.RFPreamp = update.Value.RFPreamp;
            row.UWPreamp = update.Value.UWPreamp;
            row.MinMechAtten = update.Value.MinMechAtten;
            row.MaxMechAtten = update.Value.MaxMechAtten;
            row.MechAttenStep = update.Value.MechAttenStep;
            row.MaxRFInputLevel = update.Value.MaxRFInputLevel;
            row.MinExtRefFreq = update.Value.MinExtRefFreq;
            row.MaxExtRefFreq = update.Value.MaxExtRefFreq;
            row.EAtten = update.Value.EAtten;
            row.EAttenMaxFreq = update.Value.EAttenMaxFreq;
            row.MinEAtten = update.Value.MinEAtten;
            row.MaxEAtten = update.Value.MaxEAtten;
            row.EAttenStep = update.Value.EAttenStep;
            row.MaxIFBW = update.Value.MaxIFBW;
            row.MinIFBW = update.Value.MinIFBW;
            row.RFPreampMaxFreq = update.Value.RFPreampMaxFreq;
            row.UWPreampMaxFreq = update.Value.UWPreampMaxFreq;
            row.BBIQHwEnabled = update.Value.BBIQHwEnabled;
            row.MaxBBIQ1ChBW = update.Value.MaxBBIQ1ChBW;
            row.MinBBIQ1ChBW = update.Value.MinBBIQ1ChBW;
            row.LowBandSwitchBypass = update.Value.LowBandSwitchBypass;
            row.InternalTGState = update.Value.InternalTGState;
            row.InternalTGRFOn = update.Value.InternalTGRFOn;
            row.MinInternalTGOutputLevel = update.Value.MinInternalTGOutputLevel;
            row.MaxInternalTGOutputLevel = update.Value.MaxInternalTGOutputLevel;
            row.MinInternalTGAtten = update.Value.MinInternalTGAtten;
            row.MaxInternalTGAtten = update.Value.MaxInternalTGAtten;
            row.MinInternalTGFreq = update.Value.MinInternalTGFreq;
            row.MaxInternalTGFreq = update.Value.MaxInternalTGFreq;
            row.MinInternalTGSweepTime = update.Value.MinInternalTGSweepTime;
            row.MaxInternalTGSweepTime = update.Value.MaxInternalTGSweepTime;
            row.MinInternalTGDACValue = update.Value.MinInternalTGDACValue;
            row.MaxInternalTGDACValue = update.Value.MaxInternalTGDACValue;
            row.MaxRFPreselFreq = update.Value.MaxRFPreselFreq;
            row.TGCutOffPoint = update.Value.TGCutOffPoint;
            row.LOOverSweptLimitFreq = update.Value.LOOverSweptLimitFreq;
            row.RFPreampMinFreq = update.Value.RFPreampMinFreq;
            row.RFPreampRFPreselMinFreq = update.Value.RFPreampRFPreselMinFreq;
            row.IsTuneAndListenSupported = update.Value.IsTuneAndListenSupported;
            row.PxiTriggerSuppported = update.Value.PxiTriggerSuppported;
            row.LowNoisePreampMinFreq = update.Value.LowNoisePreampMinFreq;
            m_NeededUpdates.Add(row);
            m_FlushNeeded = true;
         }

         // After this, GetRow no longer sees these edits; until the queued writes reach the table,
         // reads return the old stored values.
         m_PendingUpdates.Clear();
      }

      /// <summary>
      /// Replaces the whole table with the same-named table read from fromDb: every current row is
      /// queued for deletion and submitted, then a SELECT of all columns streams from fromDb into
      /// the local table through BulkCopyHelper. Initialize binds this overload, picked by its
      /// DbConnection parameter, into m_CopyGenericMethod.
      /// </summary>
      private void Copy<T>(System.Data.Common.DbConnection fromDb) where T : class, IHwCapabilitiesCalTable
      {
         lock (AlignDataFactory.MainDataConnectionLock)
         {
            // The Select is an identity projection; AddRange enumerates it here, so every current
            // row is read while the lock is held.
            IQueryable<T> values = m_Factory.DataConnection.GetTable<T>().Select(calFile => calFile);
            m_NeededDeletes.AddRange(values);
         }
         // The deletes are submitted before fromDb is read, so if the read or the bulk copy fails
         // afterwards the local table is left without its old rows.
         SafeSubmit();

         System.Data.Common.DbCommand command = fromDb.CreateCommand();
         // The SELECT text comes from GetSelectStatementWithAllColumnNames for
         // m_InternalTableName, so the source table must carry the same name as the table being
         // refilled.
         command.CommandText = GetSelectStatementWithAllColumnNames(m_InternalTableName, m_Factory.ConnectionString);
         // CommandTimeout is in seconds, so the source read may run for up to four minutes.
         command.CommandTimeout = 240;

         // The using block disposes the reader whether the copy succeeds or throws.
         using (System.Data.Common.DbDataReader reader = command.ExecuteReader())
         {
            BulkCopyHelper bulkCopy = new BulkCopyHelper(m_Factory.ConnectionString);
            try
            {
               // The destination is the same name the emitted type maps to, so copied rows become
               // visible to later GetRow queries.
               bulkCopy.DestinationTableName = m_InternalTableName;
               bulkCopy.WriteToServer(reader);
            }
            catch (Exception err)
            {
               // Only the message text of the caught error is kept in the new exception; its type
               // and stack trace are not passed on.
               throw new Exception("Error in Copy" + System.Environment.NewLine + err.Message);
            }
         }
      }

      /// <summary>
      /// Replaces the table contents with the given rows keyed by index: a raw DELETE of every row,
      /// then one queued insert per entry, submitted together. An empty dictionary therefore leaves
      /// the table empty.
      /// </summary>
      private void Copy<T>(Dictionary<string, HwCapabilitiesRow> row) where T : class, IHwCapabilitiesCalTable, new()
      {
         lock (AlignDataFactory.MainDataConnectionLock)
         {
            var deleteCommand = m_Factory.DataConnection.CreateCommand();
            deleteCommand.CommandText = "DELETE FROM " + m_InternalTableName;
            // 5000 seconds, much longer than the 240 used for the bulk read in the other overload.
            deleteCommand.CommandTimeout = 5000;
            try
            {
               deleteCommand.ExecuteNonQuery();
            }
            catch (Exception err)
            {
               // If the DELETE fails, the error is traced as critical and the method returns
               // before queuing anything, so the table keeps its old rows.
               PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "Error deleting table entries: {0}", err.Message);
               return;
            }
         }

         // The inserts are built outside the lock; SafeSubmit then writes them all.
         foreach (KeyValuePair<string, HwCapabilitiesRow> entry in row)
         {
            T newRow = new T();
            newRow.Index = entry.Key;
            newRow.MinFreq = entry.Value.MinFreq;
            newRow.MaxFreq = entry.Value.MaxFreq;
            newRow.RFPreamp = entry.Value.RFPreamp;
            newRow.UWPreamp = entry.Value.UWPreamp;
            newRow.MinMechAtten = entry.Value.MinMechAtten;
            newRow.MaxMechAtten = entry.Value.MaxMechAtten;
            newRow.MechAttenStep = entry.Value.MechAttenStep;
            newRow.MaxRFInputLevel = entry.Value.MaxRFInputLevel;
            newRow.MinExtRefFreq = entry.Value.MinExtRefFreq;
            newRow.MaxExtRefFreq = entry.Value.MaxExtRefFreq;
            newRow.EAtten = entry.Value.EAtten;
            newRow.EAttenMaxFreq = entry.Value.EAttenMaxFreq;
            newRow.MinEAtten = entry.Value.MinEAtten;
            newRow.MaxEAtten = entry.Value.MaxEAtten;
            newRow.EAttenStep = entry.Value.EAttenStep;
            newRow.MaxIFBW = entry.Value.MaxIFBW;
            newRow.MinIFBW = entry.Value.MinIFBW;
            newRow.RFPreampMaxFreq = entry.Value.RFPreampMaxFreq;
            newRow.UWPreampMaxFreq = entry.Value.UWPreampMaxFreq;
            newRow.BBIQHwEnabled = entry.Value.BBIQHwEnabled;
            newRow.MaxBBIQ1ChBW = entry.Value.MaxBBIQ1ChBW;
            newRow.MinBBIQ1ChBW = entry.Value.MinBBIQ1ChBW;
            newRow.LowBandSwitchBypass = entry.Value.LowBandSwitchBypass;
            newRow.InternalTGState = entry.Value.InternalTGState;
            newRow.InternalTGRFOn = entry.Value.InternalTGRFOn;
            newRow.MinInternalTGOutputLevel = entry.Value.MinInternalTGOutputLevel;
            newRow.MaxInternalTGOutputLevel = entry.Value.MaxInternalTGOutputLevel;
            newRow.MinInternalTGAtten = entry.Value.MinInternalTGAtten;
            newRow.MaxInternalTGAtten = entry.Value.MaxInternalTGAtten;
            newRow.MinInternalTGFreq = entry.Value.MinInternalTGFreq;
            newRow.MaxInternalTGFreq = entry.Value.MaxInternalTGFreq;
            newRow.MinInternalTGSweepTime = entry.Value.MinInternalTGSweepTime;
            newRow.MaxInternalTGSweepTime = entry.Value.MaxInternalTGSweepTime;
            newRow.MinInternalTGDACValue = entry.Value.MinInternalTGDACValue;
            newRow.MaxInternalTGDACValue = entry.Value.MaxInternalTGDACValue;
            newRow.MaxRFPreselFreq = entry.Value.MaxRFPreselFreq;
            newRow.TGCutOffPoint = entry.Value.TGCutOffPoint;
            newRow.LOOverSweptLimitFreq = entry.Value.LOOverSweptLimitFreq;
            newRow.RFPreampMinFreq = entry.Value.RFPreampMinFreq;
            newRow.RFPreampRFPreselMinFreq = entry.Value.RFPreampRFPreselMinFreq;
            newRow.IsTuneAndListenSupported = entry.Value.IsTuneAndListenSupported;
            newRow.PxiTriggerSuppported = entry.Value.PxiTriggerSuppported;
            newRow.LowNoisePreampMinFreq = entry.Value.LowNoisePreampMinFreq;
            m_NeededInserts.Add(newRow);
         }
         SafeSubmit();
      }

      /// <summary>
      /// Raises ItemChanged for the current row so subscribers can take its present values. A
      /// pending update wins and no query is made; otherwise the stored row is read. A row that
      /// exists only as a pending add raises no event, and neither does an index with no row at
      /// all.
      /// </summary>
      private void NotifyAll<T>() where T : class, IHwCapabilitiesCalTable, new()
      {
         Initialize();

         if (m_PendingUpdates.ContainsKey(CurrentValueRow))
         {
            // The pending object itself goes to handlers, so a handler that changes it changes the
            // unflushed edit.
            SendItemChanged(m_PendingUpdates[CurrentValueRow]);
         }
         else
         {
            List<T> rows;

            lock (AlignDataFactory.MainDataConnectionLock)
            {
               try
               {
                  IQueryable<T> dataRows = GetDataRow<T>(CurrentValueRow, m_Factory.DataConnection);
                  // ToList runs the query inside the lock and the try block; the events below fire
                  // after this method releases its lock.
                  rows = dataRows.ToList();
               }
               catch (System.Data.Common.DbException err)
               {
                  // On a database error the failure is traced and reported, and no event is
                  // raised.
                  PhysicsTrace.TraceException("Exception querying table " + m_InternalTableName, err);
                  m_Factory.LogAlignmentDataConstructionError(string.Format("Error querying table " + m_InternalTableName));
                  return;
               }
            }

            // Normally zero or one iteration, because Index is the primary key.
            foreach (T calFile in rows)
            {
               HwCapabilitiesRow row = new HwCapabilitiesRow(calFile.MinFreq, calFile.MaxFreq, calFile.RFPreamp, calFile.UWPreamp, calFile.MinMechAtten, calFile.MaxMechAtten, calFile.MechAttenStep, calFile.MaxRFInputLevel, calFile.MinExtRefFreq, calFile.MaxExtRefFreq, calFile.EAtten, calFile.EAttenMaxFreq, calFile.MinEAtten, calFile.MaxEAtten, calFile.EAttenStep, calFile.MaxIFBW, calFile.MinIFBW, calFile.RFPreampMaxFreq, calFile.UWPreampMaxFreq, calFile.BBIQHwEnabled, calFile.MaxBBIQ1ChBW, calFile.MinBBIQ1ChBW, calFile.LowBandSwitchBypass, calFile.InternalTGState, calFile.InternalTGRFOn, calFile.MinInternalTGOutputLevel, calFile.MaxInternalTGOutputLevel, calFile.MinInternalTGAtten, calFile.MaxInternalTGAtten, calFile.MinInternalTGFreq, calFile.MaxInternalTGFreq, calFile.MinInternalTGSweepTime, calFile.MaxInternalTGSweepTime, calFile.MinInternalTGDACValue, calFile.MaxInternalTGDACValue, calFile.MaxRFPreselFreq, calFile.TGCutOffPoint, calFile.LOOverSweptLimitFreq, calFile.RFPreampMinFreq, calFile.RFPreampRFPreselMinFreq, calFile.IsTuneAndListenSupported, calFile.PxiTriggerSuppported, calFile.LowNoisePreampMinFreq);
               SendItemChanged(row);
            }
         }
      }

      /// <summary>
      /// Queries the Index values equal to CurrentValueRow, so the list holds that index when it is
      /// stored and is empty otherwise; pending adds are not included. A DbException yields null.
      /// </summary>
      private List<string> GetIndices<T>() where T : class, IHwCapabilitiesCalTable
      {
         List<string> indices;
         lock (AlignDataFactory.MainDataConnectionLock)
         {
            try
            {
               indices = m_Factory.DataConnection.GetTable<T>().
                  Where(calFile => (calFile.Index.Equals(CurrentValueRow))).
                  Select(calFile => calFile.Index).
                  ToList();
            }
            catch (System.Data.Common.DbException err)
            {
               PhysicsTrace.TraceException("Exception querying table " + m_InternalTableName, err);
               m_Factory.LogAlignmentDataConstructionError(string.Format("Error querying table " + m_InternalTableName));
               return null;
            }
         }
         return indices;
      }

      /// <summary>
      /// Returns the LinqToDB table for the emitted type as object, since callers cannot name T.
      /// The lock covers only obtaining the table; queries made through it later run outside this
      /// method's lock.
      /// </summary>
      private object GetInternalTable<T>() where T : class, IHwCapabilitiesCalTable
      {
         ITable<T> table;
         lock (AlignDataFactory.MainDataConnectionLock)
         {
            table = m_Factory.DataConnection.GetTable<T>();
         }
         return table;
      }

      /// <summary>
      /// Wraps the row in HwCapabilitiesChangedEventArgs and raises ItemChanged on the calling
      /// thread; with no subscribers it does nothing.
      /// </summary>
      private void SendItemChanged(HwCapabilitiesRow row)
      {
         if (ItemChanged != null)
         {
            ItemChanged(this, new HwCapabilitiesChangedEventArgs(row));
         }
      }
      #endregion

      #region private members
      /// <summary>
      /// Runs its body once per instance: composes the table name, picks a default current row,
      /// emits the table type and binds each private generic helper to it. m_Initialized is set
      /// last, so if any step throws, the next call repeats everything, including emitting another
      /// dynamic assembly.
      /// </summary>
      protected override void Initialize()
      {
         if (!m_Initialized)
         {
            string whole_filename;

            // Example: file name Caps with extension .db gives Caps.db, and with current family X
            // found in m_FamilyList the name becomes Caps.db_X.
            whole_filename = m_FileName + m_FileNameExtension;

            if (m_FamilyList != null)
            {
               if (m_CurrentFamily != null)
               {
                  // The comparison ignores case, but m_CurrentFamily is appended as given, so
                  // family x matched against list entry X yields the suffix _x; an unlisted family
                  // gives no suffix at all.
                  if (m_FamilyList.Contains(m_CurrentFamily, StringComparer.InvariantCultureIgnoreCase))
                  {
                     whole_filename = m_FileName + m_FileNameExtension + "_" + m_CurrentFamily;
                  }
               }
            }

            // Only a null current row is replaced; an empty string set earlier is kept. A null or
            // empty DefaultValueRow falls back to the literal Default.
            if (CurrentValueRow == null)
            {
               if ((DefaultValueRow == null) || (DefaultValueRow.Equals("")))
               {
                  CurrentValueRow = "Default";
               }
               else
               {
                  CurrentValueRow = DefaultValueRow;
               }
            }

            // Must come before the MakeGenericMethod calls, which close each helper over this
            // type; BuildCalTableType also sets m_InternalTableName.
            m_GenCalTableType = BuildCalTableType(whole_filename);

            // NonPublic leaves out the public GetRow(), so this finds only the private generic
            // GetRow<T>; widening the flags would let GetMethod find two methods and throw
            // AmbiguousMatchException.
            MethodInfo miGetRow = typeof(HwCapabilitiesCalFile).GetMethod("GetRow", BindingFlags.NonPublic | BindingFlags.Instance);
            m_GetRowGenericMethod = miGetRow.MakeGenericMethod(m_GenCalTableType);

            // Likewise NonPublic leaves out both public SetRow overloads and finds only the
            // private generic one.
            MethodInfo miSetRow = typeof(HwCapabilitiesCalFile).GetMethod("SetRow", BindingFlags.NonPublic | BindingFlags.Instance);
            m_SetRowGenericMethod = miSetRow.MakeGenericMethod(m_GenCalTableType);

            // These flags include Public, which finds a single method here only because
            // AddNewIndexes has one overload; the same holds for NotifyAll, GetIndices and
            // GetInternalTable below.
            MethodInfo miAddNewIndexes = typeof(HwCapabilitiesCalFile).GetMethod("AddNewIndexes", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            m_AddNewIndexesGenericMethod = miAddNewIndexes.MakeGenericMethod(m_GenCalTableType);

            // Copy has two overloads, so the parameter type array selects the one taking
            // DbConnection; the Dictionary overload is not bound by Initialize.
            MethodInfo miCopy = typeof(HwCapabilitiesCalFile).GetMethod("Copy", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, new Type[] { typeof(System.Data.Common.DbConnection) }, null);
            m_CopyGenericMethod = miCopy.MakeGenericMethod(m_GenCalTableType);

            MethodInfo miNotifyAll = typeof(HwCapabilitiesCalFile).GetMethod("NotifyAll", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            m_NotifyAllGenericMethod = miNotifyAll.MakeGenericMethod(m_GenCalTableType);

            MethodInfo miGetIndices = typeof(HwCapabilitiesCalFile).GetMethod("GetIndices", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            m_GetIndicesGenericMethod = miGetIndices.MakeGenericMethod(m_GenCalTableType);

            MethodInfo miGetInternalTable = typeof(HwCapabilitiesCalFile).GetMethod("GetInternalTable", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            m_GetInternalTableGenericMethod = miGetInternalTable.MakeGenericMethod(m_GenCalTableType);

            m_Initialized = true;
         }
      }

      /// <summary>
      /// Drops both pending adds and pending updates, so every unflushed edit is lost and GetRow
      /// returns stored values again.
      /// </summary>
      protected override void ClearPendingAdds()
      {
         m_PendingAdds.Clear();
         m_PendingUpdates.Clear();
      }

      /// <summary>
      /// Reports whether any handler is attached to ItemChanged.
      /// </summary>
      protected override bool ValidItemChangedHandler()
      {
         return (ItemChanged != null);
      }

      // It uses Reflection.Emit to create a type that is templated for the provided qualified name
      // and decorated with the relevant LINQ2DB attributes. This way we can access non-hardcoded
      // database tables through LINQ.
      private Type BuildCalTableType(string tableName)
      {
         // The emitted type takes the composed table name, for example one ending in _X when a
         // family matched.
         var typeSignature = tableName;

         // This is confusing but usually m_InternalTableName == tableName
         // so it's set here in case it doesn't via an override
         m_InternalTableName = tableName;

         // Every call defines a new dynamic assembly named GenericCalTable in the current
         // AppDomain. Run access keeps it in memory only and it is not collectible, so each time
         // Initialize reaches this point one more assembly stays loaded.
         var an = new AssemblyName("GenericCalTable");

         AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(an, AssemblyBuilderAccess.Run);
         ModuleBuilder modBuilder = ab.DefineDynamicModule(an.Name);
         // Public and implementing IHwCapabilitiesCalTable, which the where clauses of the generic
         // helpers require of T.
         TypeBuilder tb = modBuilder.DefineType(typeSignature, TypeAttributes.Public); //Create the class
         tb.AddInterfaceImplementation(typeof(IHwCapabilitiesCalTable));

         // One property per column plus Index, 44 in all, each built with the interface type. Each
         // returned PropertyBuilder is kept so its Column attribute can be attached below; the
         // names here must match the interface members and the Storage names used below.
         PropertyBuilder indexPropertyBuilder = BuildFieldAndProperty(tb, "Index", typeof(string), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder minFreqPropertyBuilder = BuildFieldAndProperty(tb, "MinFreq", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder maxFreqPropertyBuilder = BuildFieldAndProperty(tb, "MaxFreq", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder rFPreampPropertyBuilder = BuildFieldAndProperty(tb, "RFPreamp", typeof(bool), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder uWPreampPropertyBuilder = BuildFieldAndProperty(tb, "UWPreamp", typeof(bool), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder minMechAttenPropertyBuilder = BuildFieldAndProperty(tb, "MinMechAtten", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder maxMechAttenPropertyBuilder = BuildFieldAndProperty(tb, "MaxMechAtten", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder mechAttenStepPropertyBuilder = BuildFieldAndProperty(tb, "MechAttenStep", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder maxRFInputLevelPropertyBuilder = BuildFieldAndProperty(tb, "MaxRFInputLevel", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder minExtRefFreqPropertyBuilder = BuildFieldAndProperty(tb, "MinExtRefFreq", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder maxExtRefFreqPropertyBuilder = BuildFieldAndProperty(tb, "MaxExtRefFreq", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder eAttenPropertyBuilder = BuildFieldAndProperty(tb, "EAtten", typeof(bool), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder eAttenMaxFreqPropertyBuilder = BuildFieldAndProperty(tb, "EAttenMaxFreq", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder minEAttenPropertyBuilder = BuildFieldAndProperty(tb, "MinEAtten", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder maxEAttenPropertyBuilder = BuildFieldAndProperty(tb, "MaxEAtten", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder eAttenStepPropertyBuilder = BuildFieldAndProperty(tb, "EAttenStep", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder maxIFBWPropertyBuilder = BuildFieldAndProperty(tb, "MaxIFBW", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder minIFBWPropertyBuilder = BuildFieldAndProperty(tb, "MinIFBW", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder rFPreampMaxFreqPropertyBuilder = BuildFieldAndProperty(tb, "RFPreampMaxFreq", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder uWPreampMaxFreqPropertyBuilder = BuildFieldAndProperty(tb, "UWPreampMaxFreq", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder bBIQHwEnabledPropertyBuilder = BuildFieldAndProperty(tb, "BBIQHwEnabled", typeof(bool), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder maxBBIQ1ChBWPropertyBuilder = BuildFieldAndProperty(tb, "MaxBBIQ1ChBW", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder minBBIQ1ChBWPropertyBuilder = BuildFieldAndProperty(tb, "MinBBIQ1ChBW", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder lowBandSwitchBypassPropertyBuilder = BuildFieldAndProperty(tb, "LowBandSwitchBypass", typeof(bool), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder internalTGStatePropertyBuilder = BuildFieldAndProperty(tb, "InternalTGState", typeof(bool), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder internalTGRFOnPropertyBuilder = BuildFieldAndProperty(tb, "InternalTGRFOn", typeof(bool), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder minInternalTGOutputLevelPropertyBuilder = BuildFieldAndProperty(tb, "MinInternalTGOutputLevel", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder maxInternalTGOutputLevelPropertyBuilder = BuildFieldAndProperty(tb, "MaxInternalTGOutputLevel", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder minInternalTGAttenPropertyBuilder = BuildFieldAndProperty(tb, "MinInternalTGAtten", typeof(int), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder maxInternalTGAttenPropertyBuilder = BuildFieldAndProperty(tb, "MaxInternalTGAtten", typeof(int), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder minInternalTGFreqPropertyBuilder = BuildFieldAndProperty(tb, "MinInternalTGFreq", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder maxInternalTGFreqPropertyBuilder = BuildFieldAndProperty(tb, "MaxInternalTGFreq", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder minInternalTGSweepTimePropertyBuilder = BuildFieldAndProperty(tb, "MinInternalTGSweepTime", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder maxInternalTGSweepTimePropertyBuilder = BuildFieldAndProperty(tb, "MaxInternalTGSweepTime", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder minInternalTGDACValuePropertyBuilder = BuildFieldAndProperty(tb, "MinInternalTGDACValue", typeof(int), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder maxInternalTGDACValuePropertyBuilder = BuildFieldAndProperty(tb, "MaxInternalTGDACValue", typeof(int), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder maxRFPreselFreqPropertyBuilder = BuildFieldAndProperty(tb, "MaxRFPreselFreq", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder tGCutOffPointPropertyBuilder = BuildFieldAndProperty(tb, "TGCutOffPoint", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder lOOverSweptLimitFreqPropertyBuilder = BuildFieldAndProperty(tb, "LOOverSweptLimitFreq", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder rFPreampMinFreqPropertyBuilder = BuildFieldAndProperty(tb, "RFPreampMinFreq", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder rFPreampRFPreselMinFreqPropertyBuilder = BuildFieldAndProperty(tb, "RFPreampRFPreselMinFreq", typeof(double), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder bIsTuneAndListenSupportedPropertyBuilder = BuildFieldAndProperty(tb, "IsTuneAndListenSupported", typeof(bool), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder pxiTriggerSuppportedPropertyBuilder = BuildFieldAndProperty(tb, "PxiTriggerSuppported", typeof(bool), typeof(IHwCapabilitiesCalTable));
         PropertyBuilder lowNoisePreampMinFreqPropertyBuilder = BuildFieldAndProperty(tb, "LowNoisePreampMinFreq", typeof(double), typeof(IHwCapabilitiesCalTable));

         // LINQ2DB decorations

         // [Table(Name = tableName)]
         Type classAttribute = typeof(TableAttribute);
         // Applies a Table attribute built from the parameterless constructor, setting the first
         // property that GetProperties returns on TableAttribute to tableName; this ties the
         // emitted type to the table Initialize named.
         var classCtorInfo = typeof(TableAttribute).GetConstructor(Type.EmptyTypes);
         var classAttributeProperties = classAttribute.GetProperties();
         var myClassAttributeBuilder = new CustomAttributeBuilder(
             classCtorInfo, new object[] { },
             new System.Reflection.PropertyInfo[] { classAttributeProperties[0] }, // name of the property
             new object[] { tableName });
         tb.SetCustomAttribute(myClassAttributeBuilder);

         // [Column(Storage = "m_Index", DbType = "varchar(255) NOT NULL", IsPrimaryKey = true)]
         Type columnAttribute = typeof(ColumnAttribute);
         // Index is the primary key and a non-null varchar(255). Storage m_Index tells LinqToDB to
         // read and write the member of that name instead of going through the property, so the
         // emitted backing member must be called m_Index.
         var columnIndexAttrBuilder = new CustomAttributeBuilder(
             columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
             new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType"), columnAttribute.GetProperty("IsPrimaryKey") },
             new object[] { "m_Index", "varchar(255) NOT NULL", true });
         indexPropertyBuilder.SetCustomAttribute(columnIndexAttrBuilder);

         //[Column(Name = "MinFreq", Storage = "m_MinFreq", DbType = "Double NOT NULL")]
         var minFreqAttrBuilder = new CustomAttributeBuilder(
             columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
             new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
             new object[] { "MinFreq", "m_MinFreq", "Double NOT NULL" });
         // Columns from MinFreq through UWPreampMaxFreq are declared NOT NULL; each sets Name,
         // Storage and DbType, with Storage following the m_ prefix pattern.
         minFreqPropertyBuilder.SetCustomAttribute(minFreqAttrBuilder);

         //[Column(Name = "MaxFreq", Storage = "m_MaxFreq", DbType = "Double NOT NULL")]
         var maxFreqAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MaxFreq", "m_MaxFreq", "Double NOT NULL" });
         maxFreqPropertyBuilder.SetCustomAttribute(maxFreqAttrBuilder);

         //[Column(Name = "RFPreamp", Storage = "m_RFPreamp", DbType = "Boolean NOT NULL")]
         var rFPreampAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "RFPreamp", "m_RFPreamp", "Boolean NOT NULL" });
         rFPreampPropertyBuilder.SetCustomAttribute(rFPreampAttrBuilder);

         //[Column(Name = "UWPreamp", Storage = "m_UWPreamp", DbType = "Boolean NOT NULL")]
         var uWPreampAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "UWPreamp", "m_UWPreamp", "Boolean NOT NULL" });
         uWPreampPropertyBuilder.SetCustomAttribute(uWPreampAttrBuilder);

         //[Column(Name = "MinMechAtten", Storage = "m_MinMechAtten", DbType = "Double NOT NULL")]
         var minMechAttenAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MinMechAtten", "m_MinMechAtten", "Double NOT NULL" });
         minMechAttenPropertyBuilder.SetCustomAttribute(minMechAttenAttrBuilder);

         //[Column(Name = "MaxMechAtten", Storage = "m_MaxMechAtten", DbType = "Double NOT NULL")]
         var maxMechAttenAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MaxMechAtten", "m_MaxMechAtten", "Double NOT NULL" });
         maxMechAttenPropertyBuilder.SetCustomAttribute(maxMechAttenAttrBuilder);

         //[Column(Name = "MechAttenStep", Storage = "m_MechAttenStep", DbType = "Double NOT NULL")]
         var mechAttenStepAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MechAttenStep", "m_MechAttenStep", "Double NOT NULL" });
         mechAttenStepPropertyBuilder.SetCustomAttribute(mechAttenStepAttrBuilder);

         //[Column(Name = "MaxRFInputLevel", Storage = "m_MaxRFInputLevel", DbType = "Double NOT NULL")]
         var maxRFInputLevelAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MaxRFInputLevel", "m_MaxRFInputLevel", "Double NOT NULL" });
         maxRFInputLevelPropertyBuilder.SetCustomAttribute(maxRFInputLevelAttrBuilder);

         //[Column(Name = "MinExtRefFreq", Storage = "m_MinExtRefFreq", DbType = "Double NOT NULL")]
         var minExtRefFreqAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MinExtRefFreq", "m_MinExtRefFreq", "Double NOT NULL" });
         minExtRefFreqPropertyBuilder.SetCustomAttribute(minExtRefFreqAttrBuilder);

         //[Column(Name = "MaxExtRefFreq", Storage = "m_MaxExtRefFreq", DbType = "Double NOT NULL")]
         var maxExtRefFreqAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MaxExtRefFreq", "m_MaxExtRefFreq", "Double NOT NULL" });
         maxExtRefFreqPropertyBuilder.SetCustomAttribute(maxExtRefFreqAttrBuilder);

         //[Column(Name = "EAtten", Storage = "m_EAtten", DbType = "Boolean NOT NULL")]
         var eAttenAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "EAtten", "m_EAtten", "Boolean NOT NULL" });
         eAttenPropertyBuilder.SetCustomAttribute(eAttenAttrBuilder);

         //[Column(Name = "EAttenMaxFreq", Storage = "m_EAttenMaxFreq", DbType = "Double NOT NULL")]
         var eAttenMaxFreqAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "EAttenMaxFreq", "m_EAttenMaxFreq", "Double NOT NULL" });
         eAttenMaxFreqPropertyBuilder.SetCustomAttribute(eAttenMaxFreqAttrBuilder);

         //[Column(Name = "MinEAtten", Storage = "m_MinEAtten", DbType = "Double NOT NULL")]
         var minEAttenAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MinEAtten", "m_MinEAtten", "Double NOT NULL" });
         minEAttenPropertyBuilder.SetCustomAttribute(minEAttenAttrBuilder);

         //[Column(Name = "MaxEAtten", Storage = "m_MaxEAtten", DbType = "Double NOT NULL")]
         var maxEAttenAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MaxEAtten", "m_MaxEAtten", "Double NOT NULL" });
         maxEAttenPropertyBuilder.SetCustomAttribute(maxEAttenAttrBuilder);

         //[Column(Name = "EAttenStep", Storage = "m_EAttenStep", DbType = "Double NOT NULL")]
         var eAttenStepAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "EAttenStep", "m_EAttenStep", "Double NOT NULL" });
         eAttenStepPropertyBuilder.SetCustomAttribute(eAttenStepAttrBuilder);

         //[Column(Name = "MaxIFBW", Storage = "m_MaxIFBW", DbType = "Double NOT NULL")]
         var maxIFBWAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MaxIFBW", "m_MaxIFBW", "Double NOT NULL" });
         maxIFBWPropertyBuilder.SetCustomAttribute(maxIFBWAttrBuilder);

         //[Column(Name = "MinIFBW", Storage = "m_MinIFBW", DbType = "Double NOT NULL")]
         var minIFBWAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MinIFBW", "m_MinIFBW", "Double NOT NULL" });
         minIFBWPropertyBuilder.SetCustomAttribute(minIFBWAttrBuilder);

         //[Column(Name = "RFPreampMaxFreq", Storage = "m_RFPreampMaxFreq", DbType = "Double NOT NULL")]
         var rFPreampMaxFreqAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "RFPreampMaxFreq", "m_RFPreampMaxFreq", "Double NOT NULL" });
         rFPreampMaxFreqPropertyBuilder.SetCustomAttribute(rFPreampMaxFreqAttrBuilder);

         //[Column(Name = "UWPreampMaxFreq", Storage = "m_UWPreampMaxFreq", DbType = "Double NOT NULL")]
         var uWPreampMaxFreqAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "UWPreampMaxFreq", "m_UWPreampMaxFreq", "Double NOT NULL" });
         uWPreampMaxFreqPropertyBuilder.SetCustomAttribute(uWPreampMaxFreqAttrBuilder);

         //[Column(Name = "BBIQHwEnabled", Storage = "m_BBIQHwEnabled", DbType = "Boolean")]
         var bBIQHwEnabledAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "BBIQHwEnabled", "m_BBIQHwEnabled", "Boolean" });
         // From BBIQHwEnabled on, the DbType strings omit NOT NULL, while the property types stay
         // non-nullable bool, double and int.
         bBIQHwEnabledPropertyBuilder.SetCustomAttribute(bBIQHwEnabledAttrBuilder);

         //[Column(Name = "MaxBBIQ1ChBW", Storage = "m_MaxBBIQ1ChBW", DbType = "Double")]
         var maxBBIQ1ChBWAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MaxBBIQ1ChBW", "m_MaxBBIQ1ChBW", "Double" });
         maxBBIQ1ChBWPropertyBuilder.SetCustomAttribute(maxBBIQ1ChBWAttrBuilder);

         //[Column(Name = "MinBBIQ1ChBW", Storage = "m_MinBBIQ1ChBW", DbType = "Double")]
         var minBBIQ1ChBWAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MinBBIQ1ChBW", "m_MinBBIQ1ChBW", "Double" });
         minBBIQ1ChBWPropertyBuilder.SetCustomAttribute(minBBIQ1ChBWAttrBuilder);

         //[Column(Name = "LowBandSwitchBypass", Storage = "m_LowBandSwitchBypass", DbType = "Boolean")]
         var lowBandSwitchBypassAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "LowBandSwitchBypass", "m_LowBandSwitchBypass", "Boolean" });
         lowBandSwitchBypassPropertyBuilder.SetCustomAttribute(lowBandSwitchBypassAttrBuilder);

         //[Column(Name = "InternalTGState", Storage = "m_InternalTGState", DbType = "Boolean")]
         var internalTGStateAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "InternalTGState", "m_InternalTGState", "Boolean" });
         internalTGStatePropertyBuilder.SetCustomAttribute(internalTGStateAttrBuilder);

         //[Column(Name = "InternalTGRFOn", Storage = "m_InternalTGRFOn", DbType = "Boolean")]
         var internalTGRFOnAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "InternalTGRFOn", "m_InternalTGRFOn", "Boolean" });
         internalTGRFOnPropertyBuilder.SetCustomAttribute(internalTGRFOnAttrBuilder);

         //[Column(Name = "MinInternalTGOutputLevel", Storage = "m_MinInternalTGOutputLevel", DbType = "Double")]
         var minInternalTGOutputLevelAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MinInternalTGOutputLevel", "m_MinInternalTGOutputLevel", "Double" });
         minInternalTGOutputLevelPropertyBuilder.SetCustomAttribute(minInternalTGOutputLevelAttrBuilder);

         //[Column(Name = "MaxInternalTGOutputLevel", Storage = "m_MaxInternalTGOutputLevel", DbType = "Double")]
         var maxInternalTGOutputLevelAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MaxInternalTGOutputLevel", "m_MaxInternalTGOutputLevel", "Double" });
         maxInternalTGOutputLevelPropertyBuilder.SetCustomAttribute(maxInternalTGOutputLevelAttrBuilder);

         //[Column(Name = "MinInternalTGAtten", Storage = "m_MinInternalTGAtten", DbType = "Int")]
         var minInternalTGAttenAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MinInternalTGAtten", "m_MinInternalTGAtten", "Int" });
         // The four TG attenuation and DAC columns use Int, matching the int properties and the
         // truncating casts in the indexer setter.
         minInternalTGAttenPropertyBuilder.SetCustomAttribute(minInternalTGAttenAttrBuilder);

         //[Column(Name = "MaxInternalTGAtten", Storage = "m_MaxInternalTGAtten", DbType = "Int")]
         var maxInternalTGAttenAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MaxInternalTGAtten", "m_MaxInternalTGAtten", "Int" });
         maxInternalTGAttenPropertyBuilder.SetCustomAttribute(maxInternalTGAttenAttrBuilder);

         //[Column(Name = "MinInternalTGFreq", Storage = "m_MinInternalTGFreq", DbType = "Double")]
         var minInternalTGFreqAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MinInternalTGFreq", "m_MinInternalTGFreq", "Double" });
         minInternalTGFreqPropertyBuilder.SetCustomAttribute(minInternalTGFreqAttrBuilder);

         //[Column(Name = "MaxInternalTGFreq", Storage = "m_MaxInternalTGFreq", DbType = "Double")]
         var maxInternalTGFreqAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MaxInternalTGFreq", "m_MaxInternalTGFreq", "Double" });
         maxInternalTGFreqPropertyBuilder.SetCustomAttribute(maxInternalTGFreqAttrBuilder);

         //[Column(Name = "MinInternalTGSweepTime", Storage = "m_MinInternalTGSweepTime", DbType = "Double")]
         var minInternalTGSweepTimeAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MinInternalTGSweepTime", "m_MinInternalTGSweepTime", "Double" });
         minInternalTGSweepTimePropertyBuilder.SetCustomAttribute(minInternalTGSweepTimeAttrBuilder);

         //[Column(Name = "MaxInternalTGSweepTime", Storage = "m_MaxInternalTGSweepTime", DbType = "Double")]
         var maxInternalTGSweepTimeAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MaxInternalTGSweepTime", "m_MaxInternalTGSweepTime", "Double" });
         maxInternalTGSweepTimePropertyBuilder.SetCustomAttribute(maxInternalTGSweepTimeAttrBuilder);

         //[Column(Name = "MinInternalTGDACValue", Storage = "m_MinInternalTGDACValue", DbType = "Int")]
         var minInternalTGDACValueAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MinInternalTGDACValue", "m_MinInternalTGDACValue", "Int" });
         minInternalTGDACValuePropertyBuilder.SetCustomAttribute(minInternalTGDACValueAttrBuilder);

         //[Column(Name = "MaxInternalTGDACValue", Storage = "m_MaxInternalTGDACValue", DbType = "Int")]
         var maxInternalTGDACValueAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MaxInternalTGDACValue", "m_MaxInternalTGDACValue", "Int" });
         maxInternalTGDACValuePropertyBuilder.SetCustomAttribute(maxInternalTGDACValueAttrBuilder);

         //[Column(Name = "MaxRFPreselFreq", Storage = "m_MaxRFPreselFreq", DbType = "Double")]
         var maxRFPreselFreqAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "MaxRFPreselFreq", "m_MaxRFPreselFreq", "Double" });
         maxRFPreselFreqPropertyBuilder.SetCustomAttribute(maxRFPreselFreqAttrBuilder);

         //[Column(Name = "TGCutOffPoint", Storage = "m_TGCutOffPoint", DbType = "Double")]
         var tGCutOffPointAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "TGCutOffPoint", "m_TGCutOffPoint", "Double" });
         tGCutOffPointPropertyBuilder.SetCustomAttribute(tGCutOffPointAttrBuilder);

         //[Column(Name = "LOOverSweptLimitFreq", Storage = "m_LOOverSweptLimitFreq", DbType = "Double")]
         var lOOverSweptLimitFreqAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "LOOverSweptLimitFreq", "m_LOOverSweptLimitFreq", "Double" });
         lOOverSweptLimitFreqPropertyBuilder.SetCustomAttribute(lOOverSweptLimitFreqAttrBuilder);

         //[Column(Name = "RFPreampMinFreq", Storage = "m_RFPreampMinFreq", DbType = "Double")]
         var rFPreampMinFreqAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "RFPreampMinFreq", "m_RFPreampMinFreq", "Double" });
         rFPreampMinFreqPropertyBuilder.SetCustomAttribute(rFPreampMinFreqAttrBuilder);

         //[Column(Name = "RFPreampRFPreselMinFreq", Storage = "m_RFPreampRFPreselMinFreq", DbType = "Double")]
         var rFPreampRFPreselMinFreqAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "RFPreampRFPreselMinFreq", "m_RFPreampRFPreselMinFreq", "Double" });
         rFPreampRFPreselMinFreqPropertyBuilder.SetCustomAttribute(rFPreampRFPreselMinFreqAttrBuilder);

         //[Column(Name = "IsTuneAndListenSupported", Storage = "m_IsTuneAndListenSupported", DbType = "Boolean")]
         var bIsTuneAndListenSupportedAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "IsTuneAndListenSupported", "m_IsTuneAndListenSupported", "Boolean" });
         bIsTuneAndListenSupportedPropertyBuilder.SetCustomAttribute(bIsTuneAndListenSupportedAttrBuilder);

         //[Column(Name = "PxiTriggerSuppported", Storage = "m_PxiTriggerSuppported", DbType = "Boolean")]
         var pxiTriggerSuppportedAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "PxiTriggerSuppported", "m_PxiTriggerSuppported", "Boolean" });
         pxiTriggerSuppportedPropertyBuilder.SetCustomAttribute(pxiTriggerSuppportedAttrBuilder);

         //[Column(Name = "LowNoisePreampMinFreq", Storage = "m_LowNoisePreampMinFreq", DbType = "Double")]
         var lowNoisePreampMinFreqAttrBuilder = new CustomAttributeBuilder(
            columnAttribute.GetConstructor(Type.EmptyTypes), new object[] { },
            new System.Reflection.PropertyInfo[] { columnAttribute.GetProperty("Name"), columnAttribute.GetProperty("Storage"), columnAttribute.GetProperty("DbType") },
            new object[] { "LowNoisePreampMinFreq", "m_LowNoisePreampMinFreq", "Double" });
         lowNoisePreampMinFreqPropertyBuilder.SetCustomAttribute(lowNoisePreampMinFreqAttrBuilder);

         // CreateType completes the type; no members or attributes can be added after this, so
         // every column has to be built above this line.
         return tb.CreateType();
      }

      #endregion
   }
}
