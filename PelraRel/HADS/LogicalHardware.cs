using System;
using System.Linq;
using System.Text;

using System.Threading;
using System.Reflection;
using System.Diagnostics;
using System.Data;
using System.Text.RegularExpressions;
using System.Net;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Diagnostics.Contracts;
using PelraRel.Physics.Logging;
using Mapack;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;



namespace HADS
{
    /// <summary>
    /// This is the Trigger Out Router
    /// 
    /// It is meant only to interface to the Trigger Out Router.  The client 
    /// of this class is responsible for constructing appropriate ILB Trigger Out IOs.
    ///
    /// Theory of operation:  The individual Trigger Out bits may come from a number
    /// of sources.  The first step is to map the individual bits to their final values.  This happens
    /// immediately.  All subsequent calls will result in a register access.
    /// 
    /// The second feature is that the PXI Line 5 bit is shared by several devices.  Thus, the conversion
    /// from the single bit input to the 4 bit output is done here.  An attempt to set any bit
    /// is really an attempt to update the respective bit and read in all the others.
    /// 
    /// The final bits of control are in the PXI Polarity register.  There is a static 
    /// Polarity class that objects can reference.  If a write to the PXI
    /// Polarity register is needed due to a call to update the static polarity
    /// class, then the static object will contact the client that registered with the
    /// static Polarity class.  The static class just ignores the original source of that
    /// request and updates the PXI Polarity register itself.
    /// </summary>
    public abstract class TriggerOutRouter : LogicalMeasHW
    {
        public virtual PelraRel.Physics.TriggerOutType Trigger1Out  {  set {} }

        public virtual PelraRel.Physics.TriggerOutType Trigger2Out   {  set {} }

        public virtual PelraRel.Physics.TriggerOutType PxiTriggerOut  {  set {} }

        public virtual PelraRel.Physics.TriggerOutPolarity Trigger1OutPolarity
        {
            get { return default(PelraRel.Physics.TriggerOutPolarity); } 
            set { }
        }

        public virtual PelraRel.Physics.TriggerOutPolarity Trigger2OutPolarity
        {
            get { return default(PelraRel.Physics.TriggerOutPolarity); }
            set { }
        }

        public virtual PelraRel.Physics.TriggerOutPolarity PxiTriggerOutPolarity
        {
            get { return default(PelraRel.Physics.TriggerOutPolarity); }
            set { }
        }

        public virtual PelraRel.Physics.TriggerSource Trigger1Source
        {
            get { return default(PelraRel.Physics.TriggerSource); }
            set { }
        }

        public virtual PelraRel.Physics.TriggerSource Trigger2Source
        {
            get { return default(PelraRel.Physics.TriggerSource); }
            set { }
        }

        public virtual int PxiTriggerOutMux
        {
            get { return 0; }
            set { }
        }

        public enum TrigOutputMux
        {
            SweepArm = 0,
            SweepTrigInput = 1,
            ArmQualSweepTrigPulse = 2,
            SweepOn = 3,
            IntSwp = 4,
            CountSweep = 5,
            RxBncOut = 6,
            FrameTrigPulse = 7,
            GateArm = 8,
            GateTrigInput = 9,
            ArmQualGateTrigPulse = 10,
            Gate = 11,
            AuxTrig = 12,
            MagnitudeTrig = 13,
            BucketLSB = 14,
            BucketDonePulse = 15,
            DifEnable = 17,
            CpuOut = 18,
            GateArmNotSynched = 23,
            GateTrigNotSynched = 24,
        };

        public virtual void MeasuringStarted() { }

        public virtual void MeasuringStopped() { }
    }

    /// <summary>
    /// Skips a write to the wrapped latch when the value matches the last one written, so repeated
    /// register writes with the same value cost no hardware access.
    /// </summary>
    public class LatchIncreaseSpeed : Latch
    {
        private UInt64 m_LatchValue;
        private bool m_bInit;

        public LatchIncreaseSpeed()
        {
            m_LatchValue = 0;
            // Forces the first Set of any width through to the hardware, since the cached zero has
            // never been written.
            m_bInit = true;
        }

        /// <summary>
        /// Only the low 8 bits of the cached value are compared. If 0x1FF was cached,
        /// Set((byte)0xFF) matches and is skipped, and the cache keeps 0x1FF.
        /// </summary>
        public override bool Set(byte value, bool bForceWrite = false)
        {
            // When the value matches the cache, true is returned and the wrapped latch is not
            // called, whatever bForceWrite is.
            if ((byte)m_LatchValue != value || m_bInit)
            {
                m_LatchValue = value;
                m_bInit = false;
                return m_InternalLatch.Set(value, bForceWrite);
            }
            else
                return true;
        }

        /// <summary>
        /// Only the low 16 bits of the cached value are compared, as in the byte overload.
        /// </summary>
        public override bool Set(UInt16 value, bool bForceWrite = false)
        {
            if ((UInt16)m_LatchValue != value || m_bInit)            
            {
                m_LatchValue = value;
                m_bInit = false;
                return m_InternalLatch.Set(value, bForceWrite);
            }
            else
                return true;
        }

        /// <summary>
        /// Only the low 32 bits of the cached value are compared, as in the byte overload.
        /// </summary>
        public override bool Set(UInt32 value, bool bForceWrite = false)
        {
            if ((UInt32)m_LatchValue != value || m_bInit)
            {
                m_LatchValue = value;
                m_bInit = false;
                return m_InternalLatch.Set(value, bForceWrite);
            }
            else
                return true;
        }

        /// <summary>
        /// A negative value is sign-extended into the cache. For example, -1 is stored as
        /// 0xFFFFFFFFFFFFFFFF, and casting that back to Int32 gives -1 again, so the next Set(-1)
        /// is skipped.
        /// </summary>
        public override bool Set(Int32 value, bool bForceWrite = false)
        {
            if ((Int32)m_LatchValue != value || m_bInit)
            {
                m_LatchValue = (UInt64)value;
                m_bInit = false;
                return m_InternalLatch.Set(value, bForceWrite);
            }
            else
                return true;
        }

        /// <summary>
        /// The full 64-bit value is compared, so this overload skips a write only on an exact
        /// match.
        /// </summary>
        public override bool Set(UInt64 value, bool bForceWrite = false)
        {
            if (m_LatchValue != value || m_bInit)
            {
                m_LatchValue = value;
                m_bInit = false;
                return m_InternalLatch.Set(value, bForceWrite);
            }
            else
                return true;
        }
    }
    


    /// <summary>
    /// This is the base class for all SA measurement hardware boards.
    /// </summary>
    public abstract class LogicalMeasHW : IComparable
    {
        /// <summary>
        /// This enumerator defines the fields of the fault detective data
        /// written to the EEPROM.
        /// </summary>
        public enum FaultDetectiveIndices
        {
            /// <summary> Write total fail score here. </summary>
            TotalFailIndex = 1,
            /// <summary> Write likely fail score here. </summary>
            LikelyFailIndex = 2,
            /// <summary> First index of ASCII, of size asciiSize TestName Parameter Values here. </summary>
            FirstASCIIIndex = 3,
            /// <summary> Last index of ASCII, of size asciiSize TestName Parameter Values here. </summary>
            LastASCIIIndex = 106,
        };

        /// <summary>
        /// The fault block is 118 bytes long. Bytes 2..9 hold the date, 10..11 the total score,
        /// 12..13 the likely score, and 14..117 the 104 ASCII bytes, since 14 + 104 = 118.
        /// </summary>
        public const int FAULTDETBYTELEN = 118;
        public const int TOTALSCOREINDEX = 10;
        public const int LIKELYSCOREINDEX = 12;
        public const int ASCIIDATA = 14;
        /// <summary>
        /// The assembly, model and serial-number areas lie inside the ASCII area. They cover bytes
        /// 14..93, 94..105 and 106..117.
        /// </summary>
        public const int LIKELYASSYINDEX = 14;
        public const int ASSYBYTELEN = 80;
        public const int DUTMODELINDEX = 94;
        public const int MODELBYTELEN = 12;
        public const int DUTSNUMINDEX = 106;
        public const int SNUMBYTELEN = 12;

        public string Name;
        protected static LogicalMeasHW[] sm_ILBs;

        protected string m_HardwareSuffix;

        /// <summary>
        /// Defines a list of cards that this object requires.  This must
        /// be empty or a comma separated list of card names.
        /// </summary>
        public string Requires; // required attribute for this object

        /// <summary>
        /// Indicates that this object should be constructed as a software stub.  
        /// This option may only be used when APIs do not exist yet or when a new
        /// card is being developed electronically and not physically and its control
        /// interface drivers are not yet built.  The simulated hardware may have fewer
        /// capabilities than the physical hardware, limiting system operation, such as
        /// measurement range, etc.
        /// </summary>
        public bool SimulatedHardware;

        protected HadsHardwareSettling m_HadsHardwareSettling;

        protected PathModelOptions m_PathModelOptions;

        protected AlignDataFactory m_AlignDataFactory;

        protected global::StatusReporter m_StatusReporter;

        protected PelraRel.Physics.HadsErrorBuilder m_HadsErrorBuilder;

        protected String m_ConstructionPolicyAttribute;

        protected String m_CustomConstructorAttribute;

        /// <summary>
        /// This locking flag is only true when a thread is initializing.  Other threads
        /// are hidden from accessing logical objects until intialization is complete.
        /// </summary>
        protected bool m_sync;

        protected bool m_ReadLatchValue;

        private bool m_AmPreInited;
        private bool m_AmInited;
        private bool m_AmReInited;

        /// <summary>
        /// \w also matches '_', and the first group is greedy. So "ABC_DEF_G" splits into prefix
        /// "ABC_DEF" and suffix "G". The pattern is anchored only at the start, so "A_B-C" gives
        /// suffix "B".
        /// </summary>
        private Regex m_BoardNameSuffixRegex = new Regex("^(?<prefix>\\w+)_(?<suffix>\\w+)");

        public enum CalFileIndices
        {
            DateTimeIndex = 0,
        };

        public LogicalMeasHW()
        {
            m_HadsErrorBuilder = PelraRel.Physics.HadsErrorBuilder.Instance;
            m_HadsHardwareSettling = HadsHardwareSettling.Instance;
            m_PathModelOptions = PathModelOptions.Instance;
            m_AlignDataFactory = AlignDataFactory.Instance;
            m_StatusReporter = global::StatusReporter.Instance;
            m_sync = false;
            m_ReadLatchValue = false;
            
            m_AmInited = false;
            m_AmPreInited = false;
            // Starts as true, so the first InitObject does not take the ReInit path. Only a later
            // ReBind that returns true clears it.
            m_AmReInited = true;

            m_HardwareSuffix = null;
        }

        // Default Control Code Version of 0 in the case older proprietary ILB's are used
        // need to check for '0' in that case

        public virtual UInt16 ControlCodeVersion
        {
            get
            {
                return 0;
            }
        }

        // By default the programmable code is the same as the control code
        //
        public virtual UInt16 ProgramableControlCode
        {
            get
            {
                return ControlCodeVersion;
            }
        }


        /// <summary>
        /// Access all ILB board support in one place.
        /// </summary>
        /// <param name="ILBs">Array of all known ILB board logical representations.</param>
        public static void SetILBs(LogicalMeasHW[] ILBs)
        {
            // Only the first non-null array is kept. Later calls are ignored, so the board list
            // cannot be replaced once set.
            if (sm_ILBs == null)
                sm_ILBs = ILBs;
        }

        public virtual bool Sync 
        {
            get { return m_sync;}
            set { m_sync = value;}
        }

        public virtual bool ReadLatchValue
        {
            get { return m_ReadLatchValue; }
            set { m_ReadLatchValue = value; }
        }

        public string Suffix
        {
            get
            {
                // Name must not be null, because Regex.Match throws on a null input. A name
                // without '_' gives an empty suffix.
                Match match = m_BoardNameSuffixRegex.Match(Name);
                return ((match.Success) ? match.Result("${suffix}") : "");
            }
        }

        public string BaseName
        {
            get
            {
                Match match = m_BoardNameSuffixRegex.Match(Name);
                // A name that does not match the pattern is returned whole as the base name.
                return ((match.Success) ? match.Result("${prefix}") : Name);
            }
        }

        public string HardwareSuffix
        {
            // An explicitly set suffix overrides the one taken from Name. Setting it back to null
            // restores the suffix taken from Name.
            get { return ((null != this.m_HardwareSuffix) ? this.m_HardwareSuffix : Suffix); }
            set { this.m_HardwareSuffix = value; }
        }
        
        
        /// <summary>
        /// Defines a policy for construction of the logicalObject.
        /// </summary>
        [XmlAttribute(AttributeName = "construction")]
        public String ConstructionPolicy
        {
            get { return m_ConstructionPolicyAttribute; }
            set { m_ConstructionPolicyAttribute = value; }
        }

        /// <summary>
        /// Defines a custom constructor for the logicalObject, used in lieu of
        /// other construction policies.
        /// </summary>
        [XmlAttribute(AttributeName = "customConstructor")]
        public String CustomConstructor
        {
            get { return m_CustomConstructorAttribute; }
            set { m_CustomConstructorAttribute = value; }
        }


        /// <summary>
        /// A way to get a handle to the current assembly.
        /// </summary>
        /// <returns>Assembly containing derivative classes.</returns>
        public static Assembly GetAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }

        #region Event Management
        /// <summary>
        /// Fires all delegates associated with an event.
        /// </summary>
        /// <param name="eventHandler">Delegates attached to an event.</param>
        /// <param name="obj">object</param>
        public static void FireEvent(System.EventHandler eventHandler, object obj)
        {
            FireEvent(eventHandler, obj, null);
        }

        /// <summary>
        /// The delegate is locked during the call, so two threads cannot fire the same handler list
        /// at once. Every handler runs even if an earlier one throws. Failures are gathered and
        /// rethrown as one exception after all handlers have run.
        /// </summary>
        public static void FireEvent(System.EventHandler eventHandler, object obj, object args)
        {
            if (eventHandler != null)
            {
                Monitor.Enter(eventHandler);
                try
                {
                    StringBuilder sb = new StringBuilder();
                    Delegate[] events = eventHandler.GetInvocationList();
                    for (int i = 0; i < events.Length; i++)
                    {
                        EventHandler tr = (EventHandler)events[i];
                        try
                        {
                            // An args object that is not an EventArgs reaches the handlers as
                            // null.
                            if (args != null)
                                tr(obj, args as EventArgs);
                            else
                                tr(obj, null);
                        }
                        catch (Exception e)
                        {
                            sb.Append(tr.Method.Name);
                            sb.Append(": ");
                            sb.Append(e.Message);
                            sb.Append(", ");
                        }
                    }
                    if (sb.Length > 0)
                        throw new Exception("LogicalMeasHW.FireEvent() - " + sb.ToString());
                }
                finally { Monitor.Exit(eventHandler); }
            }
        }
        #endregion

        #region Backus Interface
        #region Bind, ReBind
        /// <summary>
        /// Associate a physical hardware to this logical object.
        /// </summary>
        /// <param name="hardwareManager">Core hardware resource of the SA card.</param>
        public abstract void Bind(HardwareManager hardwareManager);

        /// <summary>
        /// Associate a physical hardware to this logical object after the first bind.
        /// </summary>
        /// <param name="hardwareManager">Core hardware resource of the SA card.</param>
        /// <returns>
        /// true if derivative class fully implements a valid ReBind() call (generally this
        /// means the last call in the implementation is to base.ReBind(hardwareManager).
        /// </returns>
        public virtual bool ReBind(HardwareManager hardwareManager)
        {
            return false;
        }
        #endregion

        #region PreInit, Init, ReInit
        public virtual void PreInit()
        {
        }

        /// <summary>
        /// Initialize the logical card object on first boot.
        /// </summary>
        public virtual void Init()
        {
            
        }

        /// <summary>
        /// Re-initialized the logical card object on subsequent boots.
        /// </summary>
        public virtual void ReInit()
        {
        	
        }
        #endregion

        #region Cache Management
        /// <summary>
        /// Erases any memory of physical registers held by the logical hardware object
        /// and writes a default value to all instantiated physical object.
        /// </summary>
        public virtual void Dismiss()
        {
        }
        #endregion

        #region Shutdown
        public virtual void Shutdown()
        {
            
        }
        #endregion
        #endregion

        #region Board Update Control
        /// <summary>
        /// If a derivative class supports board software updates, this function executes
        /// the update file.
        /// </summary>
        public virtual void UpdateAssembly(string sourceFile)
        {
            throw new Exception("LogicalMeasHW.UpdateAssembly() - Derived class implementation does not exist");
        }
        #endregion

        #region Cal File Management
        public virtual void WriteCalFile(int calFileNumber, DataTable calFile)
        {
            throw new Exception("LogicalMeasHW.WriteCalFile() - Derived class implementation does not exist");
        }

        public virtual void WriteCalFile(int calFileNumber, BasicCalFile calFile)
        {
            throw new Exception("LogicalMeasHW.WriteCalFile() - Derived class implementation does not exist");
        }

        public virtual void WriteCalFile(int calFileNumber, IntegerCalFile calFile)
        {
            throw new Exception("LogicalMeasHW.WriteCalFile() - Derived class implementation does not exist");
        }

        public virtual void WriteCalFile(int calFileNumber, FlatnessCalFile calFile)
        {
            throw new Exception("LogicalMeasHW.WriteCalFile() - Derived class implementation does not exist");
        }

        public virtual void ReadCalFile(int calFileNumber, FlatnessCalFile calFile)
        {
            throw new Exception("LogicalMeasHW.ReadCalFile() - Derived class implementation does not exist");
        }

        public virtual void ReadCalFile(int calFileNumber, DataTable calFile)
        {
            throw new Exception("LogicalMeasHW.ReadCalFile() - Derived class implementation does not exist");
        }

        public virtual void ReadCalFile(int calFileNumber, BasicCalFile calFile)
        {
            throw new Exception("LogicalMeasHW.ReadCalFile() - Derived class implementation does not exist");
        }

        public virtual void ReadCalFile(int calFileNumber, IntegerCalFile calFile)
        {
            throw new Exception("LogicalMeasHW.ReadCalFile() - Derived class implementation does not exist");
        }

        /// <summary>
        /// Indicates whether or not the ILB is programmable.
        /// </summary>
        public virtual bool IsProgramable() { return false; }

        /// <summary>
        /// Identifies the format for the created programmable code.
        /// </summary>
        public virtual string UpdateFormat() { return "xsvf"; }

        #endregion
        #region "Helpers"

        /// <summary>
        /// A ReBind that returns true clears m_AmReInited. The next InitObject then runs ReInit on
        /// this object. The base ReBind returns false, so a board that does not override it is
        /// never re-initialised.
        /// </summary>
        public void ReBindObject(HardwareManager hardwareManager)
        {
            m_AmReInited = !ReBind(hardwareManager);
        }

        /// <summary>
        /// Pre-initialises every non-null field whose type derives from LogicalMeasHW, depth first,
        /// and then this object. Each object runs PreInit at most once.
        /// </summary>
        public void PreInitObject(StringBuilder sb)
        {
            if (!m_AmPreInited)
            {
                // The flag is set before recursing, so a board reachable through several fields,
                // or through a reference cycle, is visited only once.
                m_AmPreInited = true;

                MemberInfo[] members;
                // Static fields are included, and GetValue ignores the instance for them. A static
                // child shared by many boards is therefore reached from each of them but still
                // pre-initialised once.
                BindingFlags bf = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                Type type = GetType();
                // Walks the declared type and each base class, stopping before LogicalMeasHW
                // itself, so private fields of intermediate classes are found. Inherited fields
                // can be seen more than once, and the flag on the child absorbs the repeats.
                do
                {
                    members = type.GetMembers(bf);
                    for (int i = 0; i < members.Length; i++)
                    {
                        if (members[i].MemberType == MemberTypes.Field)
                        {
                            FieldInfo fi = members[i] as FieldInfo;
                            Type ft = fi.FieldType;
                            if (ft.IsSubclassOf(typeof(LogicalMeasHW)))
                            {
                                LogicalMeasHW logicalHardware = fi.GetValue(this) as LogicalMeasHW;
                                if (logicalHardware != null)
                                {
                                    try
                                    {
                                        logicalHardware.PreInitObject(sb);
                                    }
                                    catch (Exception e)
                                    {
                                        sb.Append(logicalHardware.Name);
                                        sb.Append(": ");
                                        sb.Append(e.Message);
                                        sb.Append(",");
                                    }
                                }
                            }
                        }
                    }
                    type = type.BaseType;
                } while (type != typeof(LogicalMeasHW));

                PreInit();
            }
        }

        /// <summary>
        /// The first call runs Init after the children. Later calls run ReInit only if a ReBind has
        /// asked for it. Otherwise the call does nothing.
        /// </summary>
        public void InitObject(StringBuilder sb)
        {
            // Captured before the flags change, so the Init or ReInit choice reflects the state on
            // entry.
            bool bInit = !m_AmInited;

            if (!m_AmInited || !m_AmReInited)
            {
                // Both flags are set before recursing, so cycles and shared children are entered
                // once per pass.
                m_AmInited = true;
                m_AmReInited = true;

                MemberInfo[] members;
                BindingFlags bf = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
                Type type = GetType();
                do
                {
                    members = type.GetMembers(bf);
                    for (int i = 0; i < members.Length; i++)
                    {
                        if (members[i].MemberType == MemberTypes.Field)
                        {
                            FieldInfo fi = members[i] as FieldInfo;
                            Type ft = fi.FieldType;
                            if (ft.IsSubclassOf(typeof(LogicalMeasHW)))
                            {
                                LogicalMeasHW logicalHardware = fi.GetValue(this) as LogicalMeasHW;
                                if (logicalHardware != null)
                                {
                                    try
                                    {
                                        logicalHardware.InitObject(sb);
                                    }
                                    catch (Exception e)
                                    {
                                        sb.Append(logicalHardware.Name);
                                        sb.Append(": ");
                                        sb.Append(e.Message);
                                        sb.Append(",");
                                    }
                                }
                            }
                        }
                    }
                    type = type.BaseType;
                } while (type != typeof(LogicalMeasHW));

                // Children are always initialised before their parent, so Init and ReInit can rely
                // on them.
                if (bInit)
                    Init();
                else
                    ReInit();  
            }
        }

        /// <summary>
        /// Reports an error through insertReport.
        /// </summary>
        public void insertError(PelraRel.Physics.ReportEnumType reportType, string reportString)
        {
            insertReport(reportType, reportString);
        }

        /// <summary>
        /// Reports a warning through insertReport.
        /// </summary>
        public void insertWarning(PelraRel.Physics.ReportEnumType reportType, string reportString)
        {
            insertReport(reportType, reportString);
        }

        /// <summary>
        /// Passes the report to the HadsErrorBuilder and traces it as an
        /// orphaned report of the logical hardware object.
        /// </summary>
        public void insertReport(PelraRel.Physics.ReportEnumType reportType, string reportString)
        {
            // Every report is also traced at Critical level, whatever reportType says.
            m_HadsErrorBuilder.insertReport(reportType, reportString);

            PhysicsTrace.Trace(TraceEventType.Critical,
                string.Format("LogicalMeasHW.insertReport() - Orphaned error report in logical hardware object: {0} - {1}",
                                reportType.ToString(), reportString));
        }

        /// <summary>
        /// Writes the fault detective values held in the cal file to the EEPROM.
        /// The cal file must hold exactly 107 indices.
        /// </summary>
        /// <param name="file"></param>
        /// <param name="eepromLatch"></param>
        public void WriteFaultDetectiveData(BasicCalFile file, EepromLatch eepromLatch)
        {
            // Exactly 107 indices are required: 0 for the date, 1 and 2 for the scores, and 3..106
            // for the 104 ASCII bytes. Any other count throws before the EEPROM is touched.
            if ((null == file.Indices) || !(107 == file.Indices.Count))
            {
                string errorString = String.Format("LogicalMeasHW.WriteFaultDetectiveData() - {0}; Database table count error",
                    file.FileName);
                throw new Exception(errorString);
            }

            // Setup the byte array that will hold the information
            // to be written
            FaultDetectiveData fdd = new FaultDetectiveData(eepromLatch, FAULTDETBYTELEN);

            // If an index appears twice, the later value overwrites the earlier one.
            foreach (int index in file.Indices)
            {
                double value = file.GetValue(index);
                switch (index)
                {
                    case (int)CalFileIndices.DateTimeIndex:
                        // The double is reinterpreted bit for bit, not converted. Its 8 bytes are
                        // swapped to network (big-endian) order and stored unsigned.
                        DoubleToInt64 dcd = new DoubleToInt64();
                        Int64ToUInt64 dtcast = new Int64ToUInt64();
                        dcd.DoubleField = value;
                        dtcast.Int64Field = IPAddress.HostToNetworkOrder(dcd.Int64Field);
                        fdd.DateTime = dtcast.UInt64Field;
                        break;

                    case (int)FaultDetectiveIndices.TotalFailIndex:
                        // The score is stored in hundredths, rounded by adding 0.5 before
                        // truncating. For example, 12.345 becomes 1234.845 and then 1234. Negative
                        // inputs are truncated toward zero after the +0.5. The scaled value must
                        // fit in Int16, so the score must stay within about ±327.
                        fdd.FailTotal = IPAddress.HostToNetworkOrder((Int16)(100 * value + 0.5));
                        break;

                    case (int)FaultDetectiveIndices.LikelyFailIndex:
                        fdd.FailLikely = (IPAddress.HostToNetworkOrder((Int16)(100 * value + 0.5)));
                        break;

                    default:
                        if ((index >= (int)FaultDetectiveIndices.FirstASCIIIndex) && 
                            (index <= (int)FaultDetectiveIndices.LastASCIIIndex))
                            fdd.AsciiData[index - (int)FaultDetectiveIndices.FirstASCIIIndex] = (byte)value;
                        else 
                            {
                                string errorString = String.Format("LogicalMeasHW.WriteFaultDetectiveData() - {0}; Database table overflow",
                                file.FileName);
                                // An index outside 0..106 throws before anything is written, so
                                // the EEPROM is left as it was.
                                throw new Exception(errorString);                                
                            }
                        break;
                }
            }
            // The checksum is byte-swapped like the other multi-byte fields. It is calculated
            // after every field has been filled in.
            fdd.CheckSum = IPAddress.HostToNetworkOrder(fdd.ComputeCheckSum());

            fdd.Write();
        }

        /// <summary>
        /// This function reads the Fault Detective Data from a logical HW
        /// EEPROM and puts it back into a table which is in the logical
        /// object.
        /// </summary>
        /// <param name="file">The source of the data and the check source.</param>
        /// <param name="eepromLatch">The EEPROM latch.</param>
        public void ReadFaultDetectiveData(BasicCalFile file, EepromLatch eepromLatch)
        {
            // A file with the wrong shape is left untouched with no error, unlike
            // WriteFaultDetectiveData, which throws.
            if ((null == file.Indices) || !(107 == file.Indices.Count))
            {
                return;
            }

            // Setup the byte array that will hold the information
            // to be written
            FaultDetectiveData fdd = new FaultDetectiveData(eepromLatch, FAULTDETBYTELEN);
            fdd.Read();

            short eepromCheckSum = IPAddress.NetworkToHostOrder(fdd.CheckSum);
            short calculatedCheckSum = fdd.ComputeCheckSum();
            // A checksum mismatch leaves the file unchanged and reports nothing, so callers cannot
            // tell this from a successful read of unchanged data.
            if (eepromCheckSum != calculatedCheckSum)
            {
                return;
            }

            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    case (int)CalFileIndices.DateTimeIndex:
                        DoubleToInt64 ddd = new DoubleToInt64();
                        Int64ToUInt64 ddt = new Int64ToUInt64();
                        ddt.UInt64Field = fdd.DateTime;
                        // This reverses the write path. The bytes are swapped back from network
                        // order and the 64 bits are reinterpreted as the original double.
                        ddd.Int64Field = IPAddress.NetworkToHostOrder(ddt.Int64Field);
                        file.SetValue(index, ddd.DoubleField);
                        break;
                    case (int)FaultDetectiveIndices.TotalFailIndex:
                        // Divides by 100.0, so the hundredths written earlier come back as a
                        // double. For example, 1234 reads back as 12.34.
                        Double TotF = IPAddress.NetworkToHostOrder(fdd.FailTotal) / 100.0;
                        file.SetValue(index, TotF);
                        break;
                    case (int)FaultDetectiveIndices.LikelyFailIndex:
                        Double LikeF = IPAddress.NetworkToHostOrder(fdd.FailLikely) / 100.0;
                        file.SetValue(index, LikeF);
                        break;

                    default:
                        if ((index >= (int)FaultDetectiveIndices.FirstASCIIIndex) &&
                            (index <= (int)FaultDetectiveIndices.LastASCIIIndex))
                        {
                            Double ASCI = fdd.AsciiData[index - (int)FaultDetectiveIndices.FirstASCIIIndex];
                            file.SetValue(index, ASCI);
                        }
                        else
                        {
                            // An index outside 0..106 ends the read early. Indices handled before
                            // it have already been written into the file.
                            return;
                        }
                        break;
                }
            }
        }
        #endregion 

        /// <summary>
        /// Orders ILB objects by their names.
        /// </summary>
        /// <param name="obj">An ILB object to compare sorting in the display order.</param>
        public int CompareTo(Object obj)
        {
            LogicalMeasHW ilbHardware = obj as LogicalMeasHW;
            // obj must be a LogicalMeasHW with a non-null Name on both sides, or this throws.
            // Names are compared with the culture-sensitive String.CompareTo.
            return (this.Name.CompareTo(ilbHardware.Name));
        }

        protected void FlushIoBuffers()
        {
            if (sm_ILBs != null)
            {
                // Each registered board is cast to ILBControl. A board of any other type throws
                // InvalidCastException, and the boards after it are not flushed.
                foreach (ILBControl ilbControl in sm_ILBs)
                {
                    ilbControl.FlushIo();
                }
            }
        }

        /// <summary>
        /// This class is a helper structure used to correctly compute,
        /// store and overlay values in the EEPROM.
        /// </summary>
        private class FaultDetectiveData : EepromCalData
        {
            ulong m_DateTime;
            short m_FailTotal;
            short m_FailLikely;
            Byte[] m_AsciiData;
            Byte[] m_FailAssy;
            Byte[] m_DutModel;
            Byte[] m_DutSnum;
            
            #region Constructor
            /// <summary>
            /// This is the constructor for an EEPROM eepromLatch.
            /// </summary>
            /// <param name="eepromLatch">The EEPROM eepromLatch on the logical HW ILB.</param>
            public FaultDetectiveData(EepromLatch eepromLatch, int byteCount)
                : base(eepromLatch,byteCount)
            {
                // 104 bytes matches the 104 ASCII indices 3..106, so index - FirstASCIIIndex stays
                // within 0..103.
                m_AsciiData = new Byte[104];
                m_FailAssy = new Byte[ASSYBYTELEN];
                m_DutModel = new Byte[MODELBYTELEN];
                m_DutSnum = new Byte[SNUMBYTELEN];
            }
            #endregion

            #region Public Members
            public ulong DateTime
            {
                get { return m_DateTime; }
                set { m_DateTime = value; }
            }
            public short FailTotal
            {
                get { return m_FailTotal; }
                set { m_FailTotal = value; }
            }
            public short FailLikely
            {
                get { return m_FailLikely; }
                set { m_FailLikely = value; }
            }
            public Byte[]AsciiData
            {
                get { return m_AsciiData; }
                set { m_AsciiData = value; }
            }
            public Byte[] FailAssy
            {
                get { return m_FailAssy; }
                set { m_FailAssy = value; }
            }
            public Byte[] DutModel
            {
                get { return m_DutModel; }
                set { m_DutModel = value; }
            }
            public Byte[] DutSnum
            {
                get { return m_DutSnum; }
                set { m_DutSnum = value; }
            }
            #endregion

            #region Public Overloads
            /// <summary>
            /// This method is used to synchronize variables in this class to the
            /// EEPROM byte array
            /// </summary>
            /// <param name="direction">To or from the EEPROM byte array.</param>
            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    // Bytes 0..1 are not mapped to any field here. The date starts at byte 2.
                    m_DateTime  = BitConverter.ToUInt64(m_EepromData, 2);
                    m_FailTotal = BitConverter.ToInt16( m_EepromData, TOTALSCOREINDEX);
                    m_FailLikely = BitConverter.ToInt16( m_EepromData, LIKELYSCOREINDEX);
                    Buffer.BlockCopy(m_EepromData, ASCIIDATA, m_AsciiData, 0, m_AsciiData.Length);

                    // Reads the assembly, model and serial number as views of parts of the ASCII
                    // area, not as separate storage.
                    Buffer.BlockCopy(m_EepromData, LIKELYASSYINDEX, m_FailAssy, 0, m_FailAssy.Length);
                    Buffer.BlockCopy(m_EepromData, DUTMODELINDEX, m_DutModel, 0, m_DutModel.Length);
                    Buffer.BlockCopy(m_EepromData, DUTSNUMINDEX, m_DutSnum, 0, m_DutSnum.Length);

                }
                else
                {
                    // The copies are done in order, and the later ones overwrite parts of the
                    // ASCII area already copied. Reordering these lines changes which bytes reach
                    // the EEPROM.
                    Buffer.BlockCopy(BitConverter.GetBytes(m_DateTime), 0, m_EepromData, 2, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(m_FailTotal), 0, m_EepromData, TOTALSCOREINDEX, 2);
                    Buffer.BlockCopy(BitConverter.GetBytes(m_FailLikely), 0, m_EepromData, LIKELYSCOREINDEX, 2);
                    Buffer.BlockCopy(m_AsciiData, 0, m_EepromData, ASCIIDATA, m_AsciiData.Length);

                    Buffer.BlockCopy(m_FailAssy, 0, m_EepromData, LIKELYASSYINDEX, m_FailAssy.Length);
                    Buffer.BlockCopy(m_DutModel, 0, m_EepromData, DUTMODELINDEX, m_DutModel.Length);
                    Buffer.BlockCopy(m_DutSnum, 0, m_EepromData, DUTSNUMINDEX, m_DutSnum.Length);

                }
            }
            #endregion

        }


        /// <summary>
        /// Both fields share the same 8 bytes, so writing one and reading the other reinterprets
        /// the bits with no numeric conversion.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        /// <summary>
        /// Decomposes a double into its constitutent 64-bit signed integer bytes.
        /// </summary>
        public struct DoubleToInt64
        {
            /// <summary>
            /// The double value.
            /// </summary>
            [FieldOffset(0)]
            public double DoubleField;
            /// <summary>
            /// The 64-bit signed integer decomposition.
            /// </summary>
            [FieldOffset(0)]
            public Int64 Int64Field;
        }
        [StructLayout(LayoutKind.Explicit)]
        /// <summary>
        /// Decomposes a double into its constitutent 64-bit unsigned integer bytes.
        /// </summary>
        public struct DoubleToUInt64
        {
            /// <summary>
            /// The double value to decompose.
            /// </summary>
            [FieldOffset(0)]
            public double DoubleField;
            /// <summary>
            /// The 64-bit unsigned integer decomposition.
            /// </summary>

            [FieldOffset(0)]
            public UInt64 UInt64Field;
        }
        public class TwoBytesToShort
        {
            private byte[] m_Bytes = new byte[2];
            /// <summary>
            /// Read-only handle to the internal byte array container
            /// </summary>
            public byte[] Bytes { get { return m_Bytes; } }
            /// <summary>
            /// Sign-extended 16-bit signed integer magnitude in 2's complement.
            /// </summary>
            public short Value
            {
                get
                {
                    // Uses the host byte order, which is little-endian on x86. Bytes {0x34, 0x12}
                    // read as 0x1234.
                    return BitConverter.ToInt16(m_Bytes, 0);
                }
                set
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(value), 0, m_Bytes, 0, 2);
                }
            }
        }

        /// <summary>
        /// Array of 4 bytes representing 32-bits of integer.
        /// Used to contruct or access a 32-bit integer.
        /// </summary>
        public class FourBytesToInt
        {
            /// <summary>
            /// The internal data structure of 8-bit bytes.
            /// </summary>
            private byte[] m_Bytes = new byte[4];
            /// <summary>
            /// Read-only handle to the internal byte array container.
            /// </summary>
            public byte[] Bytes
            {
                get
                {
                    return m_Bytes;
                }
            }
            /// <summary>
            /// 32-bit integer in 2's complement,
            /// </summary>
            public Int32 Value
            {
                get
                {
                    return BitConverter.ToInt32(m_Bytes, 0);
                }
                set
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(value), 0, m_Bytes, 0, 4);
                }
            }
        }
        /// <summary>
        /// This and the structs below share storage in the same way. For example, Int16Field = -1
        /// reads back as UInt16Field = 65535.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct FloatToInt32
        {
            [FieldOffset(0)] public float FloatField;
            [FieldOffset(0)] public Int32 Int32Field;

        }
        [StructLayout(LayoutKind.Explicit)]
        public struct FloatToUInt32
        {
            [FieldOffset(0)]
            public float FloatField;

            [FieldOffset(0)]
            public UInt32 UInt32Field;
        }

        [StructLayout(LayoutKind.Explicit)]
        public struct Int16ToUInt16
        {
            [FieldOffset(0)]
            public Int16 Int16Field;

            [FieldOffset(0)]
            public UInt16 UInt16Field;
        }
        [StructLayout(LayoutKind.Explicit)]
        public struct Int32ToUInt32
        {
            [FieldOffset(0)]
            public Int32 Int32Field;

            [FieldOffset(0)]
            public UInt32 UInt32Field;
        }
        [StructLayout(LayoutKind.Explicit)]
        public struct Int64ToUInt64
        {
            [FieldOffset(0)]
            public Int64 Int64Field;

            [FieldOffset(0)]
            public UInt64 UInt64Field;
        }
        public static class BandLockState
        {
            public const Int32 NotBandLocked = -1;
        }
        #region "Old Programmable Stuff"
        /// <summary>
        /// The sum is kept in a byte, so it wraps modulo 256. For example, 200 + 100 gives 44.
        /// byteLen must not exceed data.Length.
        /// </summary>
        protected byte ComputeSpdChecksum(byte[] data, int byteLen)
        {
            byte checkSum = 0;
            for (int index = 0; index < byteLen; index++)
            {
                checkSum += data[index];
            }

            return (checkSum);
        }
        #endregion
    }

    public abstract class LatchBase
    {
        protected bool m_Bound;
        protected string m_Name;
        protected int m_NumberOfBytes;

        public bool Bound
        {
            get { return m_Bound; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public int NumberOfBytes
        {
            get { return m_NumberOfBytes; }
        }
    }
}
