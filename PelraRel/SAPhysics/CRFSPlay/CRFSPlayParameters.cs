/*
 * Holds the settings for a play operation as a serializable parameter object derived from
 * PhysicsParameters, with each value kept in a protected field behind a virtual property. Twelve
 * interface-typed fields point back at the object itself when their group of values is present,
 * and are null when a deserialized stream lacked that group. Values come in through the property
 * setters, through ParsePropertyFromString (one name and text value at a time, in the forms
 * ToString writes), or through the serialization constructor. They go out through ToString and
 * GetObjectData, which writes each optional group only when m_InterfaceChecker reports the
 * matching interface name as supported. Equals, GetHashCode and Clone cover every data field
 * declared here, including the two lists and the int array.
 */
#pragma warning disable 1591

using System;
using System.Text;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;

using PelraRel.Physics;
using PelraRel.SAPhysics.AudioGenerator;

namespace PelraRel.SAPhysics.CRFSPlay
{
    #region CRFSPlayParameters
    /// <summary>
    /// Class holding parameters for CRFSPlay
    /// </summary>
    [Serializable()]
    public class CRFSPlayParameters : PhysicsParameters, ICRFSPlayParams11, ISerializable
	{
        /// <summary>
        /// Self-reference returned by CRFSPlayParams; both constructors set it to this, and Clone
        /// points the copy's field at the copy rather than at the original.
        /// </summary>
        protected ICRFSPlayParams m_CRFSPlayParams;
        protected bool m_ALCOpenLoop;
        protected PelraRel.Physics.CRFSNextTriggerAction m_NextTriggerAction;
        protected PelraRel.Physics.CRFSOperatingMode m_OperatingMode;
        protected System.Guid m_ResourceHandle;
        protected PelraRel.Physics.QUAVIRIXSourceRFIO m_RFPath;
        protected bool m_SequencedRFPath;
        /// <summary>
        /// May be null, and may hold null elements, because ParsePropertyFromString adds a null
        /// entry for each empty comma-separated segment.
        /// </summary>
        protected System.Collections.Generic.List<TimeStepData> m_TimeStepData;
        protected PelraRel.Physics.TriggerSlope m_TriggerInSlope;
        protected PelraRel.Physics.TriggerOutPolarity m_TriggerOutPolarity;
        /// <summary>
        /// Group marker: this field and m_CRFSPlayParams2 through m_CRFSPlayParams11 each hold this
        /// object when their group of values is present; the reading constructor sets a marker to
        /// null when the stream lacked that group, and Clone keeps each marker's null or non-null
        /// state.
        /// </summary>
        protected ICRFSPlayParams1 m_CRFSPlayParams1;
        protected int m_OutputAtten;
        protected ICRFSPlayParams2 m_CRFSPlayParams2;
        protected bool m_UseExternalSwitchBox;
        protected ICRFSPlayParams3 m_CRFSPlayParams3;
        protected bool m_UseExternalGpsOut;
        protected ICRFSPlayParams4 m_CRFSPlayParams4;
        protected PelraRel.Physics.ExternalSwitchBoxTddMode m_ExternalSwitchBoxTddMode;
        protected ICRFSPlayParams5 m_CRFSPlayParams5;
        protected PelraRel.Physics.SyncConfig m_SyncRoute;
        /// <summary>
        /// May be null; ToString writes null and an empty array the same way, so after a text round
        /// trip an empty array comes back as null.
        /// </summary>
        protected int[] m_SyncRouteConnectedModules;
        protected int m_RepeatCount;
        protected ICRFSPlayParams6 m_CRFSPlayParams6;
        protected double m_TriggerDelay;
        protected ICRFSPlayParams7 m_CRFSPlayParams7;
        /// <summary>
        /// Null after the default constructor, but an empty list when a serialized stream lacked
        /// the value.
        /// </summary>
        protected System.Collections.Generic.List<AFGenParams> m_AfGenerators;
        protected ICRFSPlayParams8 m_CRFSPlayParams8;
        protected PelraRel.Physics.SyncRouteGroup m_SyncRouteGroup;
        protected ICRFSPlayParams9 m_CRFSPlayParams9;
        protected PelraRel.Physics.TRPortPathSelection m_TRPortPathSelect;
        protected ICRFSPlayParams10 m_CRFSPlayParams10;
        protected PelraRel.Physics.TriggerOutPolarity m_Trigger2OutPolarity;
        protected ICRFSPlayParams11 m_CRFSPlayParams11;
        protected PelraRel.Physics.TriggerOutPolarity m_Trigger3OutPolarity;
        protected double m_BasebandPower;
        /// <summary>
        /// Returns the self-reference, or null on an object deserialized without the base group;
        /// the reading constructor always sets this one to this.
        /// </summary>
        public ICRFSPlayParams CRFSPlayParams { get { return m_CRFSPlayParams; } }
        public virtual bool ALCOpenLoop
        {
            get
            {
                return m_ALCOpenLoop;
            }
            set
            {
                m_ALCOpenLoop = value;
            }
        }
        public virtual PelraRel.Physics.CRFSNextTriggerAction NextTriggerAction
        {
            get
            {
                return m_NextTriggerAction;
            }
            set
            {
                m_NextTriggerAction = value;
            }
        }
        public virtual PelraRel.Physics.CRFSOperatingMode OperatingMode
        {
            get
            {
                return m_OperatingMode;
            }
            set
            {
                m_OperatingMode = value;
            }
        }
        public virtual System.Guid ResourceHandle
        {
            get
            {
                return m_ResourceHandle;
            }
            set
            {
                m_ResourceHandle = value;
            }
        }
        public virtual PelraRel.Physics.QUAVIRIXSourceRFIO RFPath
        {
            get
            {
                return m_RFPath;
            }
            set
            {
                m_RFPath = value;
            }
        }
        public virtual bool SequencedRFPath
        {
            get
            {
                return m_SequencedRFPath;
            }
            set
            {
                m_SequencedRFPath = value;
            }
        }
        /// <summary>
        /// The setter keeps the caller's list itself, so later changes to that list show through
        /// here; Clone is the path that builds an independent list.
        /// </summary>
        public virtual System.Collections.Generic.List<TimeStepData> TimeStepData
        {
            get
            {
                return m_TimeStepData;
            }
            set
            {
                m_TimeStepData = value;
            }
        }
        public virtual PelraRel.Physics.TriggerSlope TriggerInSlope
        {
            get
            {
                return m_TriggerInSlope;
            }
            set
            {
                m_TriggerInSlope = value;
            }
        }
        public virtual PelraRel.Physics.TriggerOutPolarity TriggerOutPolarity
        {
            get
            {
                return m_TriggerOutPolarity;
            }
            set
            {
                m_TriggerOutPolarity = value;
            }
        }

        public ICRFSPlayParams1 CRFSPlayParams1 { get { return m_CRFSPlayParams1; } }
        /// <summary>
        /// Group 1 value: written only when ICRFSPlayParams1 is reported supported, and read back
        /// as 0 when the stream lacks it.
        /// </summary>
        public virtual int OutputAtten
        {
            get
            {
                return m_OutputAtten;
            }
            set
            {
                m_OutputAtten = value;
            }
        }

        public ICRFSPlayParams2 CRFSPlayParams2 { get { return m_CRFSPlayParams2; } }
        public virtual bool UseExternalSwitchBox
        {
            get
            {
                return m_UseExternalSwitchBox;
            }
            set
            {
                m_UseExternalSwitchBox = value;
            }
        }

        public ICRFSPlayParams3 CRFSPlayParams3 { get { return m_CRFSPlayParams3; } }
        public virtual bool UseExternalGpsOut
        {
            get
            {
                return m_UseExternalGpsOut;
            }
            set
            {
                m_UseExternalGpsOut = value;
            }
        }

        public ICRFSPlayParams4 CRFSPlayParams4 { get { return m_CRFSPlayParams4; } }
        public virtual PelraRel.Physics.ExternalSwitchBoxTddMode ExternalSwitchBoxTddMode
        {
            get
            {
                return m_ExternalSwitchBoxTddMode;
            }
            set
            {
                m_ExternalSwitchBoxTddMode = value;
            }
        }

        public ICRFSPlayParams5 CRFSPlayParams5 { get { return m_CRFSPlayParams5; } }
        /// <summary>
        /// SyncRoute, SyncRouteConnectedModules and RepeatCount form group 5, written together and
        /// read together by the serialization code.
        /// </summary>
        public virtual PelraRel.Physics.SyncConfig SyncRoute
        {
            get
            {
                return m_SyncRoute;
            }
            set
            {
                m_SyncRoute = value;
            }
        }
        /// <summary>
        /// The setter stores the given array; a later ParsePropertyFromString call with the same
        /// number of values writes into that same array instead of replacing it.
        /// </summary>
        public virtual int[] SyncRouteConnectedModules
        {
            get
            {
                return m_SyncRouteConnectedModules;
            }
            set
            {
                m_SyncRouteConnectedModules = value;
            }
        }
        public virtual int RepeatCount
        {
            get
            {
                return m_RepeatCount;
            }
            set
            {
                m_RepeatCount = value;
            }
        }

        public ICRFSPlayParams6 CRFSPlayParams6 { get { return m_CRFSPlayParams6; } }
        public virtual double TriggerDelay
        {
            get
            {
                return m_TriggerDelay;
            }
            set
            {
                m_TriggerDelay = value;
            }
        }

        public ICRFSPlayParams7 CRFSPlayParams7 { get { return m_CRFSPlayParams7; } }
        /// <summary>
        /// Each generator receives this object's Algorithm value when GetObjectData runs, so
        /// serializing changes the listed items.
        /// </summary>
        public virtual System.Collections.Generic.List<AFGenParams> AfGenerators
        {
            get
            {
                return m_AfGenerators;
            }
            set
            {
                m_AfGenerators = value;
            }
        }

        public ICRFSPlayParams8 CRFSPlayParams8 { get { return m_CRFSPlayParams8; } }
        public virtual PelraRel.Physics.SyncRouteGroup SyncRouteGroup
        {
            get
            {
                return m_SyncRouteGroup;
            }
            set
            {
                m_SyncRouteGroup = value;
            }
        }

        public ICRFSPlayParams9 CRFSPlayParams9 { get { return m_CRFSPlayParams9; } }
        public virtual PelraRel.Physics.TRPortPathSelection TRPortPathSelect
        {
            get
            {
                return m_TRPortPathSelect;
            }
            set
            {
                m_TRPortPathSelect = value;
            }
        }

        public ICRFSPlayParams10 CRFSPlayParams10 { get { return m_CRFSPlayParams10; } }
        public virtual PelraRel.Physics.TriggerOutPolarity Trigger2OutPolarity
        {
            get
            {
                return m_Trigger2OutPolarity;
            }
            set
            {
                m_Trigger2OutPolarity = value;
            }
        }

        public ICRFSPlayParams11 CRFSPlayParams11 { get { return m_CRFSPlayParams11; } }
        public virtual PelraRel.Physics.TriggerOutPolarity Trigger3OutPolarity
        {
            get
            {
                return m_Trigger3OutPolarity;
            }
            set
            {
                m_Trigger3OutPolarity = value;
            }
        }
        /// <summary>
        /// Shares group 11 with Trigger3OutPolarity; if either is missing from a stream, the
        /// reading constructor resets both.
        /// </summary>
        public virtual double BasebandPower
        {
            get
            {
                return m_BasebandPower;
            }
            set
            {
                m_BasebandPower = value;
            }
        }

        #region Compare and Comparison Support

		/// <summary>
		/// Supports equality (==) compare
		/// </summary>
        public static bool operator ==(CRFSPlayParameters obj1, CRFSPlayParameters obj2)
		{
            // Delegates to the static Equals below, which handles null operands, so comparing a
            // null reference with == does not throw.
            return Equals(obj1, obj2);
		}

		/// <summary>
		/// Supports inequality (!=) compare
		/// </summary>
        public static bool operator !=(CRFSPlayParameters obj1, CRFSPlayParameters obj2)
		{
			// Defined as the negation of ==, so both operators always agree.
			return !(obj1 == obj2);
		}

        /// <summary>
        /// Regular static object compare
        /// </summary>
        /// <param name="o"></param>
        /// <param name="o2"></param>
        /// <returns></returns>
        public static new bool Equals(Object o, Object o2)
        {
            // Two nulls compare equal; a null against a non-null compares unequal.
            if (o == null)
                return (o2 == null);

            // When both operands are of this type, the field-by-field instance Equals decides.
            if ((o is CRFSPlayParameters) && (o2 is CRFSPlayParameters))
                return (((CRFSPlayParameters)o).Equals((CRFSPlayParameters)o2));

            // Otherwise it falls back to the first object's virtual Equals, so a derived override
            // still applies.
            return o.Equals(o2);
        }
		#endregion

        #region Overriden instance methods

        /// <summary>
        /// Equality compare override
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // The as-cast yields null for other types; the checks below return false before e is
            // used.
            CRFSPlayParameters e = obj as CRFSPlayParameters;

            if (obj == null)
                return false;

            if (!(obj is CRFSPlayParameters))
                return false;

            // Results accumulate with &= instead of returning at the first mismatch, so every
            // field is visited; only the array null or length mismatch returns early.
            bool equality = true;
            equality &= this.ALCOpenLoop == e.ALCOpenLoop;
            equality &= this.NextTriggerAction == e.NextTriggerAction;
            equality &= this.OperatingMode == e.OperatingMode;
            equality &= this.ResourceHandle == e.ResourceHandle;
            equality &= this.RFPath == e.RFPath;
            equality &= this.SequencedRFPath == e.SequencedRFPath;
            // Lists: both null are equal; exactly one null compares references and yields false;
            // equal counts compare element by element in order; different counts give false.
            if (this.TimeStepData == null || e.TimeStepData == null)
                equality &= this.TimeStepData == e.TimeStepData;
            else if (this.TimeStepData.Count == e.TimeStepData.Count)
            {
                IEnumerator iterator1 = this.TimeStepData.GetEnumerator();
                IEnumerator iterator2 = e.TimeStepData.GetEnumerator();
                while (true)
                {
                    // Both lists have the same count here, so both enumerators run out together.
                    if (!iterator1.MoveNext() || !iterator2.MoveNext())
                        break;
                    equality &= iterator1.Current.Equals(iterator2.Current);
                }
            }
            else
                equality = false;
            equality &= this.TriggerInSlope == e.TriggerInSlope;
            equality &= this.TriggerOutPolarity == e.TriggerOutPolarity;
            equality &= this.OutputAtten == e.OutputAtten;
            equality &= this.UseExternalSwitchBox == e.UseExternalSwitchBox;
            equality &= this.UseExternalGpsOut == e.UseExternalGpsOut;
            equality &= this.ExternalSwitchBoxTddMode == e.ExternalSwitchBoxTddMode;
            equality &= this.SyncRoute == e.SyncRoute;
            // When exactly one array is null, or the lengths differ, the result is false at once,
            // which also keeps the indexed loop below inside both arrays.
            if ((this.SyncRouteConnectedModules == null && e.SyncRouteConnectedModules != null) || (this.SyncRouteConnectedModules != null && e.SyncRouteConnectedModules == null))
                return false;
            else if (this.SyncRouteConnectedModules != null && (this.SyncRouteConnectedModules.Length != e.SyncRouteConnectedModules.Length))
                return false;
 
            // Arrays of equal length compare position by position, so the same values in a
            // different order are unequal.
            if (SyncRouteConnectedModules != null)
            {
                for (int k = 0; k < this.SyncRouteConnectedModules.Length; k++)
                {
                    {
                        equality &= this.SyncRouteConnectedModules[k] == e.SyncRouteConnectedModules[k];
                    }
                }
            }
            equality &= this.RepeatCount == e.RepeatCount;
            // Doubles are compared with ==, so only identical values match; for example, 0.1 + 0.2
            // differs from 0.3.
            equality &= this.TriggerDelay == e.TriggerDelay;
            // Same rules as TimeStepData: both null are equal, exactly one null is unequal, and
            // differing counts are unequal.
            if (this.AfGenerators == null || e.AfGenerators == null)
                equality &= this.AfGenerators == e.AfGenerators;
            else if (this.AfGenerators.Count == e.AfGenerators.Count)
            {
                IEnumerator iterator1 = this.AfGenerators.GetEnumerator();
                IEnumerator iterator2 = e.AfGenerators.GetEnumerator();
                while (true)
                {
                    if (!iterator1.MoveNext() || !iterator2.MoveNext())
                        break;
                    equality &= iterator1.Current.Equals(iterator2.Current);
                }
            }
            else
                equality = false;
            // These four values were added with groups 8 through 11 and are compared like any
            // other field, whether or not their group markers are set.
            equality &= this.SyncRouteGroup == e.SyncRouteGroup;
            equality &= this.TRPortPathSelect == e.TRPortPathSelect;
            equality &= this.Trigger2OutPolarity == e.Trigger2OutPolarity;
            equality &= this.Trigger3OutPolarity == e.Trigger3OutPolarity;
            equality &= this.BasebandPower == e.BasebandPower;
            return equality;
        }


        /// <summary>
        /// Get hash code implementation
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Combines every field that Equals compares with XOR, so objects that compare equal
            // produce the same hash.
            int hc = 0;
            hc ^= ALCOpenLoop.GetHashCode();
            hc ^= NextTriggerAction.GetHashCode();
            hc ^= OperatingMode.GetHashCode();
            hc ^= ResourceHandle.GetHashCode();
            hc ^= RFPath.GetHashCode();
            hc ^= SequencedRFPath.GetHashCode();
            // XOR ignores order and cancels pairs: two list items with the same hash h add h ^ h =
            // 0, the same as an empty or null list.
            if (this.TimeStepData != null)
            foreach (TimeStepData enumeratorItem in this.TimeStepData)
            {
                hc ^= enumeratorItem.GetHashCode();
            }
            hc ^= TriggerInSlope.GetHashCode();
            hc ^= TriggerOutPolarity.GetHashCode();
            hc ^= OutputAtten.GetHashCode();
            hc ^= UseExternalSwitchBox.GetHashCode();
            hc ^= UseExternalGpsOut.GetHashCode();
            hc ^= ExternalSwitchBoxTddMode.GetHashCode();
            hc ^= SyncRoute.GetHashCode();
            if (SyncRouteConnectedModules != null)
            {
                // Because XOR ignores order, arrays {1,2} and {2,1} give the same hash even though
                // Equals treats them as different.
                for (int k = 0; k < SyncRouteConnectedModules.Length; k++)
                {
                    hc ^= SyncRouteConnectedModules[k].GetHashCode();
                }
            }
            hc ^= RepeatCount.GetHashCode();
            hc ^= TriggerDelay.GetHashCode();
            if (AfGenerators != null)
            foreach (AFGenParams enumeratorItem in AfGenerators)
            {
                hc ^= enumeratorItem.GetHashCode();
            }
            hc ^= SyncRouteGroup.GetHashCode();
            hc ^= TRPortPathSelect.GetHashCode();
            hc ^= Trigger2OutPolarity.GetHashCode();
            hc ^= Trigger3OutPolarity.GetHashCode();
            hc ^= BasebandPower.GetHashCode();
            // Base-class fields play no part in the hash, in the same way that Equals leaves them
            // out.
            return hc;
        }

        /// <summary>
        /// Parsing serialized CRFSPlayParameters
        /// </summary>
        /// <param name="name"></param>
        /// <param name="val"></param>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Names are matched by String.Compare, which is case-sensitive; any name not handled
            // here is passed to the base class at the end.
            if (String.Compare(name, "ALCOpenLoop") == 0)
                ALCOpenLoop = Boolean.Parse(val);
            else if (String.Compare(name, "NextTriggerAction") == 0)
                NextTriggerAction = (PelraRel.Physics.CRFSNextTriggerAction)System.Enum.Parse(typeof(PelraRel.Physics.CRFSNextTriggerAction), val);
            else if (String.Compare(name, "OperatingMode") == 0)
                OperatingMode = (PelraRel.Physics.CRFSOperatingMode)System.Enum.Parse(typeof(PelraRel.Physics.CRFSOperatingMode), val);
            else if (String.Compare(name, "ResourceHandle") == 0)
                ResourceHandle = new System.Guid(val);
            else if (String.Compare(name, "RFPath") == 0)
                RFPath = (PelraRel.Physics.QUAVIRIXSourceRFIO)System.Enum.Parse(typeof(PelraRel.Physics.QUAVIRIXSourceRFIO), val);
            else if (String.Compare(name, "SequencedRFPath") == 0)
                SequencedRFPath = Boolean.Parse(val);
            else if (String.Compare(name, "TimeStepData") == 0)
            {
                // Blank or whitespace-only text sets the list to null, matching the empty value
                // ToString leaves for a null list.
                if (val.Trim() == String.Empty)
                    this.TimeStepData = null;
                else
                {
                    // Each comma-separated segment becomes one element; an existing list is
                    // cleared and reused instead of being replaced.
                    String[] subVals = val.Split(new Char[] { ',' });
                    if (this.TimeStepData == null)
                        this.TimeStepData = new System.Collections.Generic.List<TimeStepData>();
                    else
                        this.TimeStepData.Clear();

                    for (int i = 0; i < subVals.Length; i++)
                    {
                        // Split never yields null, so an empty segment lands here and becomes a
                        // null element; for example, "a,,b" gives element, null, element.
                        if (subVals[i] == null || subVals[i].Length == 0)
                            this.TimeStepData.Add(null);
                        else
                        {
                            TimeStepData subObj = new TimeStepData();
                            // Inside a segment, '|' separates the element's properties, each
                            // written as name&value, with '%' standing for a comma in the value.
                            String[] varList = subVals[i].Split(new Char[] { '|' });
                            foreach (String var in varList)
                            {
                                // The greedy name group splits at the last '&'; for example,
                                // "Gain&5" gives name "Gain" and value "5", and "a&b&c" gives name
                                // "a&b" and value "c".
                                System.Text.RegularExpressions.Regex ruleRegEx = new System.Text.RegularExpressions.Regex("(?<name>.+)&(?<value>.*)", 
                                                                                                                          System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                System.Text.RegularExpressions.Match ruleMatch = ruleRegEx.Match(var);
                                // Pieces without '&', including the empty one left by a trailing
                                // '|', fail to match and are skipped.
                                if (ruleMatch.Success)
                                {
                                    String n = ruleMatch.Result("${name}");
                                    // Reverses ToString's comma escaping; for example, "x%y"
                                    // becomes "x,y" before it is handed to the element's own
                                    // parser.
                                    String v =  ruleMatch.Result("${value}").Replace("%", ",");
                                    subObj.ParsePropertyFromString(n, v);
                                }
                            }
                            this.TimeStepData.Add(subObj);
                        }
                    }
                }
            }
            else if (String.Compare(name, "TriggerInSlope") == 0)
                TriggerInSlope = (PelraRel.Physics.TriggerSlope)System.Enum.Parse(typeof(PelraRel.Physics.TriggerSlope), val);
            else if (String.Compare(name, "TriggerOutPolarity") == 0)
                TriggerOutPolarity = (PelraRel.Physics.TriggerOutPolarity)System.Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val);
            else if (String.Compare(name, "OutputAtten") == 0)
                OutputAtten = Int32.Parse(val);
            else if (String.Compare(name, "UseExternalSwitchBox") == 0)
                UseExternalSwitchBox = Boolean.Parse(val);
            else if (String.Compare(name, "UseExternalGpsOut") == 0)
                UseExternalGpsOut = Boolean.Parse(val);
            else if (String.Compare(name, "ExternalSwitchBoxTddMode") == 0)
                ExternalSwitchBoxTddMode = (PelraRel.Physics.ExternalSwitchBoxTddMode)System.Enum.Parse(typeof(PelraRel.Physics.ExternalSwitchBoxTddMode), val);
            else if (String.Compare(name, "SyncRoute") == 0)
                SyncRoute = (PelraRel.Physics.SyncConfig)System.Enum.Parse(typeof(PelraRel.Physics.SyncConfig), val);
            else if (String.Compare(name, "SyncRouteConnectedModules") == 0)
            {
                // Blank text sets the array to null; otherwise each comma-separated value is
                // parsed, so "3,5" gives {3,5}.
                if (val.Trim() == String.Empty)
                    SyncRouteConnectedModules = null;
                else
                {
                    String[] subVals = val.Split(new Char[] { ',' });
                    // An existing array of matching length is refilled in place; any other length
                    // gets a new array.
                    if (SyncRouteConnectedModules == null || (SyncRouteConnectedModules.Length != subVals.Length))
                        SyncRouteConnectedModules = new int[subVals.Length];

                    for (int i = 0; i < SyncRouteConnectedModules.Length; i++)
                    {
                        // Int32.Parse throws FormatException on an empty segment such as the
                        // middle of "3,,5", leaving earlier entries already written.
                        SyncRouteConnectedModules[i] = Int32.Parse(subVals[i]);
                    }
                }
            }
            else if (String.Compare(name, "RepeatCount") == 0)
                RepeatCount = Int32.Parse(val);
            else if (String.Compare(name, "TriggerDelay") == 0)
                TriggerDelay = Double.Parse(val);
            else if (String.Compare(name, "AfGenerators") == 0)
            {
                // Parsed with the same rules as TimeStepData: blank text gives null, commas
                // separate elements, '|' separates properties, and '%' restores commas.
                if (val.Trim() == String.Empty)
                    this.AfGenerators = null;
                else
                {
                    String[] subVals = val.Split(new Char[] { ',' });
                    if (this.AfGenerators == null)
                        this.AfGenerators = new System.Collections.Generic.List<AFGenParams>();
                    else
                        this.AfGenerators.Clear();

                    for (int i = 0; i < subVals.Length; i++)
                    {
                        if (subVals[i] == null || subVals[i].Length == 0)
                            this.AfGenerators.Add(null);
                        else
                        {
                            AFGenParams subObj = new AFGenParams();
                            String[] varList = subVals[i].Split(new Char[] { '|' });
                            foreach (String var in varList)
                            {
                                System.Text.RegularExpressions.Regex ruleRegEx = new System.Text.RegularExpressions.Regex("(?<name>.+)&(?<value>.*)", 
                                                                                                                          System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                System.Text.RegularExpressions.Match ruleMatch = ruleRegEx.Match(var);
                                if (ruleMatch.Success)
                                {
                                    String n = ruleMatch.Result("${name}");
                                    String v =  ruleMatch.Result("${value}").Replace("%", ",");
                                    subObj.ParsePropertyFromString(n, v);
                                }
                            }
                            this.AfGenerators.Add(subObj);
                        }
                    }
                }
            }
            else if (String.Compare(name, "SyncRouteGroup") == 0)
                SyncRouteGroup = (PelraRel.Physics.SyncRouteGroup)System.Enum.Parse(typeof(PelraRel.Physics.SyncRouteGroup), val);
            else if (String.Compare(name, "TRPortPathSelect") == 0)
                TRPortPathSelect = (PelraRel.Physics.TRPortPathSelection)System.Enum.Parse(typeof(PelraRel.Physics.TRPortPathSelection), val);
            else if (String.Compare(name, "Trigger2OutPolarity") == 0)
                Trigger2OutPolarity = (PelraRel.Physics.TriggerOutPolarity)System.Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val);
            else if (String.Compare(name, "Trigger3OutPolarity") == 0)
                Trigger3OutPolarity = (PelraRel.Physics.TriggerOutPolarity)System.Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val);
            else if (String.Compare(name, "BasebandPower") == 0)
                BasebandPower = Double.Parse(val);
            else
                base.ParsePropertyFromString(name, val);  
        }

        /// <summary>
        /// Object info string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Writes one "Name=value" line per property, in the text forms ParsePropertyFromString
            // reads back.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("ALCOpenLoop=" + ALCOpenLoop.ToString());
            sb.AppendLine("NextTriggerAction=" + NextTriggerAction.ToString());
            sb.AppendLine("OperatingMode=" + OperatingMode.ToString());
            sb.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
            sb.AppendLine("RFPath=" + RFPath.ToString());
            sb.AppendLine("SequencedRFPath=" + SequencedRFPath.ToString());
            // A null list writes nothing here and no TimeStepData entry appears; otherwise
            // elements are joined by commas and each null element leaves an empty segment.
            if (this.TimeStepData != null)
            {
                Boolean firstPart = true;
                sb.Append("TimeStepData=");
                foreach (TimeStepData v in this.TimeStepData)
                {
                    if (!firstPart)
                        sb.Append(",");
                    else firstPart = false;

                    if(v != null)
                        sb.Append(v.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                }
            }


            // Ends the TimeStepData line; when the list is null this adds a blank line instead.
            sb.AppendLine("");
            sb.AppendLine("TriggerInSlope=" + TriggerInSlope.ToString());
            sb.AppendLine("TriggerOutPolarity=" + TriggerOutPolarity.ToString());
            sb.AppendLine("OutputAtten=" + OutputAtten.ToString());
            sb.AppendLine("UseExternalSwitchBox=" + UseExternalSwitchBox.ToString());
            sb.AppendLine("UseExternalGpsOut=" + UseExternalGpsOut.ToString());
            sb.AppendLine("ExternalSwitchBoxTddMode=" + ExternalSwitchBoxTddMode.ToString());
            sb.AppendLine("SyncRoute=" + SyncRoute.ToString());
            // A null array writes an empty value, which the parser turns back into null.
            if (this.SyncRouteConnectedModules == null)
                sb.AppendLine("SyncRouteConnectedModules=");
            else
            {
                sb.Append("SyncRouteConnectedModules=");
                // Values are joined by commas with no spaces; for example, {3,5} writes "3,5".
                for (int k = 0; k < this.SyncRouteConnectedModules.Length; k++)
                {
                    if (k > 0)
                        sb.Append(",");
                    sb.Append(SyncRouteConnectedModules[k].ToString());
                }
                sb.AppendLine("");
            }
            sb.AppendLine("RepeatCount=" + RepeatCount.ToString());
            // Uses the current culture's default double format, which Double.Parse reads back
            // under the same culture.
            sb.AppendLine("TriggerDelay=" + TriggerDelay.ToString());
            // Written with the same escaping and null handling as TimeStepData.
            if (this.AfGenerators != null)
            {
                Boolean firstPart = true;
                sb.Append("AfGenerators=");
                foreach (AFGenParams v in this.AfGenerators)
                {
                    if (!firstPart)
                        sb.Append(",");
                    else firstPart = false;

                    if(v != null)
                        sb.Append(v.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                }
            }


            // Ends the AfGenerators line, or writes a blank line when the list is null.
            sb.AppendLine("");
            sb.AppendLine("SyncRouteGroup=" + SyncRouteGroup.ToString());
            sb.AppendLine("TRPortPathSelect=" + TRPortPathSelect.ToString());
            sb.AppendLine("Trigger2OutPolarity=" + Trigger2OutPolarity.ToString());
            sb.AppendLine("Trigger3OutPolarity=" + Trigger3OutPolarity.ToString());
            sb.AppendLine("BasebandPower=" + BasebandPower.ToString());
            // Base-class properties are not included in this text.
            return sb.ToString();
        }
        #endregion

        #region ICloneable Members

        public override System.Object Clone()
        {
            // MemberwiseClone copies every field shallowly, so the self-reference markers and the
            // lists and array at first still belong to the original.
            CRFSPlayParameters clone = this.MemberwiseClone() as CRFSPlayParameters;
            // Re-points each non-null marker at the copy while keeping absent groups null, so the
            // copy reports the same groups as the original.
            clone.m_CRFSPlayParams = (m_CRFSPlayParams == null) ? null : clone;
            clone.m_CRFSPlayParams1 = (m_CRFSPlayParams1 == null) ? null : clone;
            clone.m_CRFSPlayParams2 = (m_CRFSPlayParams2 == null) ? null : clone;
            clone.m_CRFSPlayParams3 = (m_CRFSPlayParams3 == null) ? null : clone;
            clone.m_CRFSPlayParams4 = (m_CRFSPlayParams4 == null) ? null : clone;
            clone.m_CRFSPlayParams5 = (m_CRFSPlayParams5 == null) ? null : clone;
            clone.m_CRFSPlayParams6 = (m_CRFSPlayParams6 == null) ? null : clone;
            clone.m_CRFSPlayParams7 = (m_CRFSPlayParams7 == null) ? null : clone;
            clone.m_CRFSPlayParams8 = (m_CRFSPlayParams8 == null) ? null : clone;
            clone.m_CRFSPlayParams9 = (m_CRFSPlayParams9 == null) ? null : clone;
            clone.m_CRFSPlayParams10 = (m_CRFSPlayParams10 == null) ? null : clone;
            clone.m_CRFSPlayParams11 = (m_CRFSPlayParams11 == null) ? null : clone;
            if (this.TimeStepData != null)
            {
                // Builds a new list and clones each element, keeping null elements null, so edits
                // to the copy's items do not reach the original.
                clone.TimeStepData = new System.Collections.Generic.List<TimeStepData>();
                foreach (TimeStepData obj in this.TimeStepData)
                {
                    clone.TimeStepData.Add(obj == null ? null : (TimeStepData)obj.Clone());
                }
            }
            if (SyncRouteConnectedModules != null)
            {
                // Copies the array so the copy owns its own storage.
                clone.SyncRouteConnectedModules = new int[SyncRouteConnectedModules.Length];
                Array.Copy(SyncRouteConnectedModules, clone.SyncRouteConnectedModules, SyncRouteConnectedModules.Length);
            }
            // Rebuilds the generator list the same way as TimeStepData, cloning each element.
            if (this.AfGenerators != null)
            {
                clone.AfGenerators = new System.Collections.Generic.List<AFGenParams>();
                foreach (AFGenParams obj in this.AfGenerators)
                {
                    clone.AfGenerators.Add(obj == null ? null : (AFGenParams)obj.Clone());
                }
            }
            return clone;
        }
        #endregion


        #region Construction/Destruction
        /// <summary>
        /// Default constructor
        /// </summary>
        public CRFSPlayParameters()
        {
            // A new object marks all twelve groups as present, so GetObjectData can write each
            // group that m_InterfaceChecker reports supported.
            m_CRFSPlayParams = this;
            m_CRFSPlayParams1 = this;
            m_CRFSPlayParams2 = this;
            m_CRFSPlayParams3 = this;
            m_CRFSPlayParams4 = this;
            m_CRFSPlayParams5 = this;
            m_CRFSPlayParams6 = this;
            m_CRFSPlayParams7 = this;
            m_CRFSPlayParams8 = this;
            m_CRFSPlayParams9 = this;
            m_CRFSPlayParams10 = this;
            m_CRFSPlayParams11 = this;
        }

        /// <summary> 
        /// Creates CRFSPlayParameters based on existing serialized data
        /// </summary> 
        /// <param name="info">Serialize Info</param>   
        /// <para/>
        /// <param name="context">Serialize Context</param> 
        public CRFSPlayParameters(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The base group is read without protection; SerializationInfo.GetValue throws
            // SerializationException when a name is missing, so a stream without these values
            // cannot be read.
            m_ALCOpenLoop = (bool)info.GetValue("CRFSPlayParameters+m_ALCOpenLoop", typeof(bool));
            m_NextTriggerAction = (PelraRel.Physics.CRFSNextTriggerAction)info.GetValue("CRFSPlayParameters+m_NextTriggerAction", typeof(PelraRel.Physics.CRFSNextTriggerAction));
            m_OperatingMode = (PelraRel.Physics.CRFSOperatingMode)info.GetValue("CRFSPlayParameters+m_OperatingMode", typeof(PelraRel.Physics.CRFSOperatingMode));
            m_ResourceHandle = (System.Guid)info.GetValue("CRFSPlayParameters+m_ResourceHandle", typeof(System.Guid));
            m_RFPath = (PelraRel.Physics.QUAVIRIXSourceRFIO)info.GetValue("CRFSPlayParameters+m_RFPath", typeof(PelraRel.Physics.QUAVIRIXSourceRFIO));
            m_SequencedRFPath = (bool)info.GetValue("CRFSPlayParameters+m_SequencedRFPath", typeof(bool));
            m_TimeStepData = (System.Collections.Generic.List<TimeStepData>)info.GetValue("CRFSPlayParameters+m_TimeStepData", typeof(System.Collections.Generic.List<TimeStepData>));
       
            m_TriggerInSlope = (PelraRel.Physics.TriggerSlope)info.GetValue("CRFSPlayParameters+m_TriggerInSlope", typeof(PelraRel.Physics.TriggerSlope));
            m_TriggerOutPolarity = (PelraRel.Physics.TriggerOutPolarity)info.GetValue("CRFSPlayParameters+m_TriggerOutPolarity", typeof(PelraRel.Physics.TriggerOutPolarity));
       
            // The base marker is always set, because the reads above either succeed or end
            // construction.
            m_CRFSPlayParams = this;

            // Each later group is read in its own try block; a missing group sets its marker to
            // null and its fields to defaults instead of failing.
            try
            {
                m_OutputAtten = (int)info.GetValue("CRFSPlayParameters+m_OutputAtten", typeof(int));
                m_CRFSPlayParams1 = this;
            }
            catch 
            { 
                  m_CRFSPlayParams1 = null;
                  m_OutputAtten = 0;
            }

            try
            {
                m_UseExternalSwitchBox = (bool)info.GetValue("CRFSPlayParameters+m_UseExternalSwitchBox", typeof(bool));
                m_CRFSPlayParams2 = this;
            }
            catch 
            { 
                  m_CRFSPlayParams2 = null;
                  m_UseExternalSwitchBox = false;
            }

            try
            {
                m_UseExternalGpsOut = (bool)info.GetValue("CRFSPlayParameters+m_UseExternalGpsOut", typeof(bool));
                m_CRFSPlayParams3 = this;
            }
            catch 
            { 
                  m_CRFSPlayParams3 = null;
                  m_UseExternalGpsOut = false;
            }

            try
            {
                m_ExternalSwitchBoxTddMode = (PelraRel.Physics.ExternalSwitchBoxTddMode)info.GetValue("CRFSPlayParameters+m_ExternalSwitchBoxTddMode", typeof(PelraRel.Physics.ExternalSwitchBoxTddMode));
                m_CRFSPlayParams4 = this;
            }
            catch 
            { 
                  m_CRFSPlayParams4 = null;
                  m_ExternalSwitchBoxTddMode = PelraRel.Physics.ExternalSwitchBoxTddMode.Fdd;
            }

            // The three group-5 values are read as one unit: if m_RepeatCount is missing, an
            // m_SyncRoute value that was read successfully is still reset to None.
            try
            {
                m_SyncRoute = (PelraRel.Physics.SyncConfig)info.GetValue("CRFSPlayParameters+m_SyncRoute", typeof(PelraRel.Physics.SyncConfig));
                m_SyncRouteConnectedModules = (int[])info.GetValue("CRFSPlayParameters+m_SyncRouteConnectedModules", typeof(int[]));
                m_RepeatCount = (int)info.GetValue("CRFSPlayParameters+m_RepeatCount", typeof(int));
                m_CRFSPlayParams5 = this;
            }
            catch 
            { 
                  m_CRFSPlayParams5 = null;
                  m_SyncRoute = PelraRel.Physics.SyncConfig.None;
                  m_SyncRouteConnectedModules = null;
                  m_RepeatCount = 0;
            }

            try
            {
                m_TriggerDelay = (double)info.GetValue("CRFSPlayParameters+m_TriggerDelay", typeof(double));
                m_CRFSPlayParams6 = this;
            }
            catch 
            { 
                  m_CRFSPlayParams6 = null;
                  m_TriggerDelay = 0;
            }

            try
            {
                m_AfGenerators = (System.Collections.Generic.List<AFGenParams>)info.GetValue("CRFSPlayParameters+m_AfGenerators", typeof(System.Collections.Generic.List<AFGenParams>));
                m_CRFSPlayParams7 = this;
            }
            catch 
            { 
                  m_CRFSPlayParams7 = null;
                  // The fallback is an empty list, not null, unlike a freshly constructed object.
                  m_AfGenerators = new System.Collections.Generic.List<AFGenParams>();
            }

            try
            {
                m_SyncRouteGroup = (PelraRel.Physics.SyncRouteGroup)info.GetValue("CRFSPlayParameters+m_SyncRouteGroup", typeof(PelraRel.Physics.SyncRouteGroup));
                m_CRFSPlayParams8 = this;
            }
            catch 
            { 
                  m_CRFSPlayParams8 = null;
                  m_SyncRouteGroup = PelraRel.Physics.SyncRouteGroup.None;
            }

            try
            {
                m_TRPortPathSelect = (PelraRel.Physics.TRPortPathSelection)info.GetValue("CRFSPlayParameters+m_TRPortPathSelect", typeof(PelraRel.Physics.TRPortPathSelection));
                m_CRFSPlayParams9 = this;
            }
            catch 
            { 
                  m_CRFSPlayParams9 = null;
                  // Each group has its own default; Trigger2OutPolarity falls back to Positive and
                  // Trigger3OutPolarity to Negative.
                  m_TRPortPathSelect = PelraRel.Physics.TRPortPathSelection.HighPowerAttenuationEnable;
            }

            try
            {
                m_Trigger2OutPolarity = (PelraRel.Physics.TriggerOutPolarity)info.GetValue("CRFSPlayParameters+m_Trigger2OutPolarity", typeof(PelraRel.Physics.TriggerOutPolarity));
                m_CRFSPlayParams10 = this;
            }
            catch 
            { 
                  m_CRFSPlayParams10 = null;
                  m_Trigger2OutPolarity = PelraRel.Physics.TriggerOutPolarity.Positive;
            }

            // Both group-11 values must be present; if either is missing, both are reset.
            try
            {
                m_Trigger3OutPolarity = (PelraRel.Physics.TriggerOutPolarity)info.GetValue("CRFSPlayParameters+m_Trigger3OutPolarity", typeof(PelraRel.Physics.TriggerOutPolarity));
                m_BasebandPower = (double)info.GetValue("CRFSPlayParameters+m_BasebandPower", typeof(double));
                m_CRFSPlayParams11 = this;
            }
            catch 
            { 
                  m_CRFSPlayParams11 = null;
                  m_Trigger3OutPolarity = PelraRel.Physics.TriggerOutPolarity.Negative;
                  m_BasebandPower = 0;
            }

       }

        #endregion Construction/Destruction

        #region ISerializable Members

        /// <summary> 
        /// Supports interface ISerializable to allow serializer to stuff, flatten and unstuff object state 
        /// </summary> 
        /// <param name="info">Serialize Info</param>   
        /// <para/>
        /// <param name="context">Serialize Context</param> 
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Because the class lists ISerializable itself, calls through that interface reach
            // this method even though it hides the base method rather than overriding it; it
            // writes the base state first.
            base.GetObjectData(info, context);

            info.AddValue("CRFSPlayParameters+m_ALCOpenLoop", this.m_ALCOpenLoop);
            info.AddValue("CRFSPlayParameters+m_NextTriggerAction", this.m_NextTriggerAction);
            info.AddValue("CRFSPlayParameters+m_OperatingMode", this.m_OperatingMode);
            info.AddValue("CRFSPlayParameters+m_ResourceHandle", this.m_ResourceHandle);
            info.AddValue("CRFSPlayParameters+m_RFPath", this.m_RFPath);
            info.AddValue("CRFSPlayParameters+m_SequencedRFPath", this.m_SequencedRFPath);
            // Copies this object's Algorithm value onto each non-null step before the list is
            // stored, so serializing changes the list's items.
            if (TimeStepData != null)
            {
                foreach (TimeStepData obj in TimeStepData)
                {
                    if (obj != null)
                    obj.Algorithm = Algorithm;
                }
            }
            // The list is added as an object, so the serializer stores the items along with it.
            info.AddValue("CRFSPlayParameters+m_TimeStepData", this.m_TimeStepData);
       
            info.AddValue("CRFSPlayParameters+m_TriggerInSlope", this.m_TriggerInSlope);
            info.AddValue("CRFSPlayParameters+m_TriggerOutPolarity", this.m_TriggerOutPolarity);

            // Optional groups are written only when m_InterfaceChecker reports the interface name
            // as supported; a skipped group reads back through the constructor's fallback path
            // with its marker set to null.
            if(this.m_InterfaceChecker.TypeInterfaceSupported("ICRFSPlayParams1"))
            info.AddValue("CRFSPlayParameters+m_OutputAtten", this.m_OutputAtten);

            if(this.m_InterfaceChecker.TypeInterfaceSupported("ICRFSPlayParams2"))
            info.AddValue("CRFSPlayParameters+m_UseExternalSwitchBox", this.m_UseExternalSwitchBox);

            if(this.m_InterfaceChecker.TypeInterfaceSupported("ICRFSPlayParams3"))
            info.AddValue("CRFSPlayParameters+m_UseExternalGpsOut", this.m_UseExternalGpsOut);

            if(this.m_InterfaceChecker.TypeInterfaceSupported("ICRFSPlayParams4"))
            info.AddValue("CRFSPlayParameters+m_ExternalSwitchBoxTddMode", this.m_ExternalSwitchBoxTddMode);

            // All three group-5 values are written under one check, matching the single try block
            // that reads them.
            if(this.m_InterfaceChecker.TypeInterfaceSupported("ICRFSPlayParams5"))
            {
            info.AddValue("CRFSPlayParameters+m_SyncRoute", this.m_SyncRoute);
            info.AddValue("CRFSPlayParameters+m_SyncRouteConnectedModules", this.m_SyncRouteConnectedModules);
            info.AddValue("CRFSPlayParameters+m_RepeatCount", this.m_RepeatCount);
            }

            if(this.m_InterfaceChecker.TypeInterfaceSupported("ICRFSPlayParams6"))
            info.AddValue("CRFSPlayParameters+m_TriggerDelay", this.m_TriggerDelay);

            // The Algorithm value is copied onto each generator before the list is written, as is
            // done for TimeStepData.
            if(this.m_InterfaceChecker.TypeInterfaceSupported("ICRFSPlayParams7"))
            {
                if (AfGenerators != null)
                {
                    foreach (AFGenParams obj in AfGenerators)
                    {
                        obj.Algorithm = Algorithm;
                    }
                }
                info.AddValue("CRFSPlayParameters+m_AfGenerators", this.m_AfGenerators);
            }

            if(this.m_InterfaceChecker.TypeInterfaceSupported("ICRFSPlayParams8"))
            info.AddValue("CRFSPlayParameters+m_SyncRouteGroup", this.m_SyncRouteGroup);

            if(this.m_InterfaceChecker.TypeInterfaceSupported("ICRFSPlayParams9"))
            info.AddValue("CRFSPlayParameters+m_TRPortPathSelect", this.m_TRPortPathSelect);

            if(this.m_InterfaceChecker.TypeInterfaceSupported("ICRFSPlayParams10"))
            info.AddValue("CRFSPlayParameters+m_Trigger2OutPolarity", this.m_Trigger2OutPolarity);

            // Both group-11 values are written under one check, matching the single try block that
            // reads them back.
            if(this.m_InterfaceChecker.TypeInterfaceSupported("ICRFSPlayParams11"))
            {
            info.AddValue("CRFSPlayParameters+m_Trigger3OutPolarity", this.m_Trigger3OutPolarity);
            info.AddValue("CRFSPlayParameters+m_BasebandPower", this.m_BasebandPower);
            }

        }
        #endregion
    }
    #endregion
}
#pragma warning restore 1591
