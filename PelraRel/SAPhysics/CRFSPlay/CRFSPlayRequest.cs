/*
 * Exposes a request whose settings all live in a CRFSPlayParameters object held in the inherited
 * m_Parameters, with every public property reading and writing straight through to it. The
 * constructor creates that object, links it to the algorithm, fills in defaults and sets up the
 * completion event client under the parameters' Guid. Complete-event subscriptions, software
 * triggers and previews are handed on to the algorithm. ToString and ParsePropertyFromString form
 * a text round trip: one "Name=value" line per setting. List settings are encoded as
 * comma-separated elements, with each element's own text escaped so that it fits on one line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PelraRel.Physics;
using PelraRel.SAPhysics.AudioGenerator;
using PelraRel.SAPhysics.CRFSPlay;

namespace PelraRel.SAPhysics.CRFSPlay
{
	/// <summary>
	/// Carries no settings of its own apart from notifyFlag and m_eventLock; everything else is
	/// forwarded to PhysicsParameters or to m_algorithm.
	/// </summary>
	public class CRFSPlayRequest : PhysicsRequest, ICRFSPlayRequest11, ICRFSPlayRequest
	{
		public bool notifyFlag;

        /// <summary>
        /// The cast uses "as", so if m_Parameters ever held another type this would return null and
        /// every property below would throw NullReferenceException; the constructor sets it to a
        /// CRFSPlayParameters before any property is touched.
        /// </summary>
        public CRFSPlayParameters PhysicsParameters
		{
			get { return m_Parameters as CRFSPlayParameters; }
		}

        /// <summary>
        /// The algorithm receives the result of Clone() rather than m_Parameters itself. Both casts
        /// use "as": a clone that isn't PhysicsParameters is passed on as null, and a result that
        /// isn't CompleteEventArgs comes back as null.
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {
            return
                m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;

        }

		/*****************EXPOSED PROPERTIES********************/
		#region EXPOSED_PROPERTIES

		#region ICRFSPlayParams Properties

        public bool ALCOpenLoop
		{
			// Like every property in this region, this holds no state on the request; reading or
			// writing it goes directly to the matching member of PhysicsParameters.
			get { return PhysicsParameters.ALCOpenLoop; }
			set { PhysicsParameters.ALCOpenLoop = value; }
		}

        public CRFSNextTriggerAction NextTriggerAction
		{
			get { return PhysicsParameters.NextTriggerAction; }
			set { PhysicsParameters.NextTriggerAction = value; }
		}

        public CRFSOperatingMode OperatingMode
        {
			get { return PhysicsParameters.OperatingMode; }
			set { PhysicsParameters.OperatingMode = value; }
		}

        public Guid ResourceHandle
		{
			get { return PhysicsParameters.ResourceHandle; }
			set { PhysicsParameters.ResourceHandle = value; }
		}

        public QUAVIRIXSourceRFIO RFPath
		{
			get { return PhysicsParameters.RFPath; }
			set { PhysicsParameters.RFPath = value; }
		}

        public bool SequencedRFPath
        {
			get { return PhysicsParameters.SequencedRFPath; }
			set { PhysicsParameters.SequencedRFPath = value; }
		}

        /// <summary>
        /// Defaults to null, unlike AfGenerators, which starts as an empty list; ToString and
        /// ParsePropertyFromString treat null and an empty list differently (see below).
        /// </summary>
        public List<TimeStepData> TimeStepData
		{
			get { return PhysicsParameters.TimeStepData; }
			set { PhysicsParameters.TimeStepData = value; }
		}

        public TriggerSlope TriggerInSlope
		{
			get { return PhysicsParameters.TriggerInSlope; }
			set { PhysicsParameters.TriggerInSlope = value; }
		}

        public TriggerOutPolarity TriggerOutPolarity
        {
            get { return PhysicsParameters.TriggerOutPolarity; }
			set { PhysicsParameters.TriggerOutPolarity = value; }
		}

        public int OutputAtten
        {
            get { return PhysicsParameters.OutputAtten; }
			set { PhysicsParameters.OutputAtten = value; }
		}

        public bool UseExternalSwitchBox
        {
            get { return PhysicsParameters.UseExternalSwitchBox; }
			set { PhysicsParameters.UseExternalSwitchBox = value; }
		}

        public bool UseExternalGpsOut
        {
            get { return PhysicsParameters.UseExternalGpsOut; }
			set { PhysicsParameters.UseExternalGpsOut = value; }
		}

        public ExternalSwitchBoxTddMode ExternalSwitchBoxTddMode
        {
            get { return PhysicsParameters.ExternalSwitchBoxTddMode; }
            set { PhysicsParameters.ExternalSwitchBoxTddMode = value; }
        }

        public SyncConfig SyncRoute
        {
            get { return PhysicsParameters.SyncRoute; }
            set { PhysicsParameters.SyncRoute = value; }
        }

        /// <summary>
        /// ParsePropertyFromString can write into the array returned here element by element
        /// instead of assigning a new one, when the parsed count matches its length.
        /// </summary>
        public int[] SyncRouteConnectedModules
        {
            get { return PhysicsParameters.SyncRouteConnectedModules; }
            set { PhysicsParameters.SyncRouteConnectedModules = value; }
        }

        public int RepeatCount
        {
            get { return PhysicsParameters.RepeatCount; }
            set { PhysicsParameters.RepeatCount = value; }
        }

        public double TriggerDelay
        {
            get { return PhysicsParameters.TriggerDelay; }
            set { PhysicsParameters.TriggerDelay = value; }
        }

        public List<AFGenParams> AfGenerators
        {
            get { return PhysicsParameters.AfGenerators; }
            set { PhysicsParameters.AfGenerators = value; }
        }

        public SyncRouteGroup SyncRouteGroup
        {
            get { return PhysicsParameters.SyncRouteGroup; }
            set { PhysicsParameters.SyncRouteGroup = value; }
        }

        public TRPortPathSelection TRPortPathSelect
        {
            get { return PhysicsParameters.TRPortPathSelect; }
            set { PhysicsParameters.TRPortPathSelect = value; }
        }

        public TriggerOutPolarity Trigger2OutPolarity
		{
			get { return PhysicsParameters.Trigger2OutPolarity; }
			set { PhysicsParameters.Trigger2OutPolarity = value; }
		}

        public TriggerOutPolarity Trigger3OutPolarity
        {
            get { return PhysicsParameters.Trigger3OutPolarity; }
            set { PhysicsParameters.Trigger3OutPolarity = value; }
        }

        public double BasebandPower
        {
            get { return PhysicsParameters.BasebandPower; }
            set { PhysicsParameters.BasebandPower = value; }
        }

		#endregion ICRFSPlayParams Properties

		#endregion EXPOSED_PROPERTIES
		/*******************************************************/

		/*****************EXPOSED METHODS***********************/
		#region EXPOSED_METHODS
	    public void SwTrigger(Guid arg0)
		{
            (this.m_algorithm as ICRFSPlayAlgorithm).SwTrigger(arg0);
		}

		#endregion EXPOSED_METHODS
		/*******************************************************/

		/*****************EXPOSED DELEGATES*********************/
		#region EXPOSED_DELEGATES
		#endregion EXPOSED_DELEGATES
		/*******************************************************/

		#region private event support

		protected Object m_eventLock = new Object();

		#endregion

		#region Events

        /// <summary>
        /// Subscriptions are registered with the algorithm under PhysicsParameters.Guid, not kept
        /// on the request. If m_algorithm does not implement ICRFSPlayEventsAlgorithm, the handler
        /// is dropped without any error, so no Complete notifications arrive.
        /// </summary>
        public event CompleteEventHandler Complete { add { lock (m_eventLock) { ICRFSPlayEventsAlgorithm algo = m_algorithm as ICRFSPlayEventsAlgorithm; if (algo != null) algo.AddCompleteEventHandler(value, this.PhysicsParameters.Guid); } }
       // Removal uses the same Guid and the same lock as add, so a handler can only be removed
       // through the request whose parameters it was registered under.
       remove { lock (m_eventLock) { ICRFSPlayEventsAlgorithm algo = m_algorithm as ICRFSPlayEventsAlgorithm; if (algo != null) algo.RemoveCompleteEventHandler(value, this.PhysicsParameters.Guid); } } }

		#endregion Events

		#region - ctors -

        /// <summary>
        /// m_algorithm is read in the body, so it relies on base(algorithm) having run first.
        /// </summary>
        public CRFSPlayRequest(IPhysicsAlgorithm algorithm)
			: base(algorithm)
		{
            // Must come before any use of PhysicsParameters, because that getter casts
            // m_Parameters and every default below goes through it.
            m_Parameters = new CRFSPlayParameters();
			// Links the parameter object back to the same algorithm the request uses.
			m_Parameters.Algorithm = m_algorithm;

            // Set default values
            PhysicsParameters.ALCOpenLoop = false;
            PhysicsParameters.NextTriggerAction = CRFSNextTriggerAction.Next;
            PhysicsParameters.OperatingMode = CRFSOperatingMode.cont;
            PhysicsParameters.ResourceHandle = System.Guid.Empty;
            PhysicsParameters.RFPath = QUAVIRIXSourceRFIO.RFO_1;
            PhysicsParameters.SequencedRFPath = false;
            // A null list is written by ToString as a bare empty line with no name, while
            // AfGenerators gets an empty list and writes "AfGenerators=".
            PhysicsParameters.TimeStepData = null;
            PhysicsParameters.TriggerInSlope = TriggerSlope.Positive;
            PhysicsParameters.TriggerOutPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.OutputAtten = 0;
            PhysicsParameters.UseExternalSwitchBox = false;
            PhysicsParameters.UseExternalGpsOut = false;
            PhysicsParameters.ExternalSwitchBoxTddMode = ExternalSwitchBoxTddMode.Fdd;
            PhysicsParameters.SyncRoute = SyncConfig.None;
            PhysicsParameters.SyncRouteConnectedModules = null;
            PhysicsParameters.RepeatCount = 0;
            PhysicsParameters.TriggerDelay = 0.0;
            // An empty list here does not survive a text round trip: ToString writes
            // "AfGenerators=", and parsing an empty value sets the property to null.
            PhysicsParameters.AfGenerators = new List<AFGenParams>();
            PhysicsParameters.SyncRouteGroup = SyncRouteGroup.None;
            PhysicsParameters.TRPortPathSelect = TRPortPathSelection.HighPowerAttenuationEnable;
            PhysicsParameters.Trigger2OutPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.Trigger3OutPolarity = TriggerOutPolarity.Negative;
            PhysicsParameters.BasebandPower = 0.0;
						
			// Created after the parameters exist so it can take their Guid, the same Guid the
			// Complete event uses when registering handlers.
			m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
		}

		#endregion ctors



        #region - support functions -
        /// <summary>
        /// Writes settings in a fixed order, one "Name=value" line each. Each list element's own
        /// ToString is escaped: '=' becomes '&amp;', each newline becomes '|', then ',' becomes
        /// '%'. For example, an element printing "A=1", newline, "B=2,3" becomes
        /// "A&amp;1|B&amp;2%3". Elements are then joined with commas, so the result stays on one
        /// line and splits cleanly.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("ALCOpenLoop=" + this.ALCOpenLoop);
            sb.AppendLine("NextTriggerAction=" + this.NextTriggerAction);
            sb.AppendLine("OperatingMode=" + this.OperatingMode);
            sb.AppendLine("ResourceHandle=" + this.ResourceHandle);
            sb.AppendLine("RFPath=" + this.RFPath);
            sb.AppendLine("SequencedRFPath=" + this.SequencedRFPath);
            // When the list is null, neither the name nor a value is written; the AppendLine below
            // then emits an empty line.
            if (this.TimeStepData != null)
            {
                bool first = true;
                sb.Append("TimeStepData=");
                foreach (TimeStepData val in this.TimeStepData)
                {
                    // A null element adds nothing between its commas, so [x, null] is written as
                    // "x," and the parser turns the empty piece back into null.
                    if (first) first = false;
                    else sb.Append(",");
                    if (val != null) sb.Append(val.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                }
            }
            sb.AppendLine("");
            sb.AppendLine("TriggerInSlope=" + this.TriggerInSlope);
            sb.AppendLine("TriggerOutPolarity=" + this.TriggerOutPolarity);
            sb.AppendLine("OutputAtten=" + this.OutputAtten);
            sb.AppendLine("UseExternalSwitchBox=" + this.UseExternalSwitchBox);
            sb.AppendLine("UseExternalGpsOut=" + this.UseExternalGpsOut);
            sb.AppendLine("ExternalSwitchBoxTddMode=" + this.ExternalSwitchBoxTddMode);
            sb.AppendLine("SyncRoute=" + this.SyncRoute);
            // A null array is written as an empty value, which ParsePropertyFromString maps back
            // to null; {2, 5} is written as "SyncRouteConnectedModules=2,5".
            if (this.SyncRouteConnectedModules == null)
            {
                sb.AppendLine("SyncRouteConnectedModules=");
            }
            else
            {
                sb.Append("SyncRouteConnectedModules=");
                for (int i = 0; i < this.SyncRouteConnectedModules.Length; i++)
                {
                    sb.Append((i > 0 ? "," : "") + this.SyncRouteConnectedModules[i]);
                }
                sb.AppendLine("");
            }
            sb.AppendLine("RepeatCount=" + this.RepeatCount);
            sb.AppendLine("TriggerDelay=" + this.TriggerDelay);
            // Same element encoding as TimeStepData; a null list again leaves only an empty line.
            if (this.AfGenerators != null)
            {
                bool first = true;
                sb.Append("AfGenerators=");
                foreach (AFGenParams val in this.AfGenerators)
                {
                    if (first) first = false;
                    else sb.Append(",");
                    if (val != null) sb.Append(val.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                }
            }
            sb.AppendLine("");
            sb.AppendLine("SyncRouteGroup=" + this.SyncRouteGroup);
            sb.AppendLine("TRPortPathSelect=" + this.TRPortPathSelect);
            sb.AppendLine("Trigger2OutPolarity=" + this.Trigger2OutPolarity);
            sb.AppendLine("Trigger3OutPolarity=" + this.Trigger3OutPolarity);
            sb.AppendLine("BasebandPower=" + this.BasebandPower);
            return sb.ToString();
        }

        /// <summary>
        /// Sets one setting from the text form that ToString produces. Names are matched with
        /// String.Compare (case-sensitive), and unknown names go to the base class. bool.Parse,
        /// int.Parse, double.Parse, new Guid and Enum.Parse throw on text they can't read, and the
        /// property is then left unchanged.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            if (String.Compare(name, "ALCOpenLoop") == 0)
            {
                this.ALCOpenLoop = bool.Parse(val);
            }
            else if (String.Compare(name, "NextTriggerAction") == 0)
            {
                this.NextTriggerAction = (CRFSNextTriggerAction)Enum.Parse(typeof(CRFSNextTriggerAction), val);
            }
            else if (String.Compare(name, "OperatingMode") == 0)
            {
                this.OperatingMode = (CRFSOperatingMode)Enum.Parse(typeof(CRFSOperatingMode), val);
            }
            else if (String.Compare(name, "ResourceHandle") == 0)
            {
                this.ResourceHandle = new Guid(val);
            }
            else if (String.Compare(name, "RFPath") == 0)
            {
                this.RFPath = (QUAVIRIXSourceRFIO)Enum.Parse(typeof(QUAVIRIXSourceRFIO), val);
            }
            else if (String.Compare(name, "SequencedRFPath") == 0)
            {
                this.SequencedRFPath = bool.Parse(val);
            }
            else if (String.Compare(name, "TimeStepData") == 0)
            {
                // Blank or whitespace-only text gives null rather than an empty list, so an empty
                // list written by ToString comes back as null.
                if (val.Trim() == string.Empty)
                {
                    this.TimeStepData = null;
                }
                else
                {
                    // One piece per element; an element whose escaped text still held a raw comma
                    // would be split into extra elements here.
                    string[] strArr = val.Split(',');
                    if (this.TimeStepData == null)
                    {
                        this.TimeStepData = new List<PelraRel.SAPhysics.CRFSPlay.TimeStepData>();
                    }
                    else
                    {
                        // An existing list is emptied and refilled rather than replaced with a new
                        // one.
                        this.TimeStepData.Clear();
                    }
                    for (int i = 0; i < strArr.Length; i++)
                    {
                        // An empty piece, such as the tail of "x,", becomes a null element,
                        // matching how ToString writes null elements.
                        if (strArr[i] == null || strArr[i].Length == 0)
                        {
                            this.TimeStepData.Add(null);
                        }
                        else
                        {
                            PelraRel.SAPhysics.CRFSPlay.TimeStepData newVal = new PelraRel.SAPhysics.CRFSPlay.TimeStepData();
                            // '|' marks the places where newlines were in the element's own text,
                            // so each piece is one "name&value" pair.
                            string[] subVals = strArr[i].Split('|');
                            foreach (string subVal in subVals)
                            {
                                // The name group is greedy, so the split happens at the last '&':
                                // "A&1" gives A and 1, while "A&B&C" gives name "A&B" and value
                                // "C". The value may be empty, and a piece with no '&' does not
                                // match and is skipped.
                                System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(@"(?<name>.+)&(?<value>.*)",
                                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                System.Text.RegularExpressions.Match m = regEx.Match(subVal);
                                if (m.Success)
                                {
                                    string strName = m.Result("${name}");
                                    // Only '%' is turned back into ','; the element's own
                                    // ParsePropertyFromString receives the name and value
                                    // separately.
                                    string strVal = m.Result("${value}").Replace("%", ",");
                                    newVal.ParsePropertyFromString(strName, strVal);
                                }
                            }
                            this.TimeStepData.Add(newVal);
                        }
                    }
                }
            }
            else if (String.Compare(name, "TriggerInSlope") == 0)
            {
                this.TriggerInSlope = (PelraRel.Physics.TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
            }
            else if (String.Compare(name, "TriggerOutPolarity") == 0)
            {
                this.TriggerOutPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (String.Compare(name, "OutputAtten") == 0)
            {
                this.OutputAtten = int.Parse(val);
            }
            else if (String.Compare(name, "UseExternalSwitchBox") == 0)
            {
                this.UseExternalSwitchBox = bool.Parse(val);
            }
            else if (String.Compare(name, "UseExternalGpsOut") == 0)
            {
                this.UseExternalGpsOut = bool.Parse(val);
            }
            else if (String.Compare(name, "ExternalSwitchBoxTddMode") == 0)
            {
                this.ExternalSwitchBoxTddMode = (PelraRel.Physics.ExternalSwitchBoxTddMode)Enum.Parse(typeof(ExternalSwitchBoxTddMode), val);
            }
            else if (String.Compare(name, "SyncRoute") == 0)
            {
                this.SyncRoute = (PelraRel.Physics.SyncConfig)Enum.Parse(typeof(SyncConfig), val);
            }
            else if (String.Compare(name, "SyncRouteConnectedModules") == 0)
            {
                if (val.Trim() == string.Empty)
                {
                    this.SyncRouteConnectedModules = null;
                }
                else
                {
                    string[] strArr = val.Split(',');
                    // The existing array is reused only when its length matches the number of
                    // pieces. For example, "3,7" parsed into a length-2 array overwrites both
                    // entries in place; any other length gets a fresh array.
                    if (this.SyncRouteConnectedModules == null || this.SyncRouteConnectedModules.Length != strArr.Length)
                    {
                        this.SyncRouteConnectedModules = new int[strArr.Length];
                    }
                    for (int i = 0; i < this.SyncRouteConnectedModules.Length; i++)
                    {
                        // An empty piece such as the tail of "3," makes int.Parse throw, leaving
                        // the array partly overwritten.
                        this.SyncRouteConnectedModules[i] = int.Parse(strArr[i]);
                    }
                }
            }
            else if (String.Compare(name, "RepeatCount") == 0)
            {
                this.RepeatCount = int.Parse(val);
            }
            else if (String.Compare(name, "TriggerDelay") == 0)
            {
                this.TriggerDelay = double.Parse(val);
            }
            else if (String.Compare(name, "AfGenerators") == 0)
            {
                if (val.Trim() == string.Empty)
                {
                    // Unlike the constructor's default of an empty list, blank text sets this to
                    // null.
                    this.AfGenerators = null;
                }
                else
                {
                    string[] strArr = val.Split(',');
                    if (this.AfGenerators == null)
                    {
                        this.AfGenerators = new List<AFGenParams>();
                    }
                    else
                    {
                        this.AfGenerators.Clear();
                    }
                    for (int i = 0; i < strArr.Length; i++)
                    {
                        if (strArr[i] == null || strArr[i].Length == 0)
                        {
                            this.AfGenerators.Add(null);
                        }
                        else
                        {
                            // Decoded exactly like a TimeStepData element: split on '|', pair on
                            // the last '&', and turn '%' back into ','.
                            AFGenParams newVal = new AFGenParams();
                            string[] subVals = strArr[i].Split('|');
                            foreach (string subVal in subVals)
                            {
                                System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(@"(?<name>.+)&(?<value>.*)",
                                    System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                System.Text.RegularExpressions.Match m = regEx.Match(subVal);
                                if (m.Success)
                                {
                                    string strName = m.Result("${name}");
                                    string strVal = m.Result("${value}").Replace("%", ",");
                                    newVal.ParsePropertyFromString(strName, strVal);
                                }
                            }
                            this.AfGenerators.Add(newVal);
                        }
                    }
                }
            }
            else if (String.Compare(name, "SyncRouteGroup") == 0)
            {
                this.SyncRouteGroup = (PelraRel.Physics.SyncRouteGroup)Enum.Parse(typeof(SyncRouteGroup), val);
            }
            else if (String.Compare(name, "TRPortPathSelect") == 0)
            {
                this.TRPortPathSelect = (PelraRel.Physics.TRPortPathSelection)Enum.Parse(typeof(TRPortPathSelection), val);
            }
            else if (String.Compare(name, "Trigger2OutPolarity") == 0)
            {
                this.Trigger2OutPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (String.Compare(name, "Trigger3OutPolarity") == 0)
            {
                this.Trigger3OutPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (String.Compare(name, "BasebandPower") == 0)
            {
                this.BasebandPower = double.Parse(val);
            }
            else
            {
                // Names not handled here, including any settings kept by the base request, are
                // passed up unchanged.
                base.ParsePropertyFromString(name, val);
            }
        }
        #endregion
	}
}
