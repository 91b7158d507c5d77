/*
 * Stores receiver settings in two hashtables, a current state and a new state, and exposes them
 * through typed holder objects. Each holder property writes class, property and instance names
 * onto a context, then reads or writes through the context's Control. GetValue and SetValue here
 * pick the table from the context's State and use the context's string form as the key.
 * OnHardbopEvent hands a clone of the control to the handler for one event kind. It then copies
 * back only the new-state table, CallAgain, the register list and DoApply. Serialization
 * round-trips both tables, every handler and the scalar fields, with defaults for the later fields
 * when the stream lacks them.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.IQPairs
{
	/// <summary>
	/// Every property below stamps ClassName, PropertyName and InstanceName on the one shared
	/// context right before calling Control. The same context object serves all properties, so it
	/// must carry this property's names at the moment of the call.
	/// </summary>
	public class FeldsparHardbopStateHolder
	{
		private FeldsparHardbopContext m_feldsparHardbopContext = null;
		public FeldsparHardbopStateHolder(FeldsparHardbopContext contextIn)
		{
			m_feldsparHardbopContext = contextIn;
		}

		/// <summary>
		/// Each route is its own bit, so routes combine with |; for example FromAdc_ToFeldA |
		/// FromFeldA_ToMeas0 is 1 + 2 = 3. FromFeldB_ToExt1 is 1 &lt;&lt; 31, which as an int is
		/// -2147483648, so any combination holding it has a negative numeric value.
		/// </summary>
		[FlagsAttribute]
		public enum FeldsparMuxConnectionsEnum
		{
			None = 0,
			FromAdc_ToFeldA = 1 << 0,
			FromFeldA_ToMeas0 = 1 << 1,
			FromMeas0_ToCap0 = 1 << 2,
			FromCap0_ToProc1 = 1 << 3,
			FromAdc_ToFeldB = 1 << 4,
			FromProc_ToFeldA = 1 << 5,
			FromFeldB_ToMeas1 = 1 << 6,
			FromMeas1_ToCap1 = 1 << 7,
			FromCap1_ToProc2 = 1 << 8,
			FromProc_ToDsp = 1 << 9,
			FromCap0_ToDsp = 1 << 10,
			FromDsp_ToFarb = 1 << 11,
			FromDsp_ToProc2 = 1 << 12,
			FromFeldAMagSq_ToMeas0 = 1 << 13,
			FromFeldBMagSq_ToMeas1 = 1 << 14,
			FromFeldA_ToProc1 = 1 << 15,
			FromMeas0_ToProc2 = 1 << 16,
			FromProc_ToCap0 = 1 << 17,
			FromMeas0_ToFastCap = 1 << 18,
			FromFastCap_ToProc1 = 1 << 19,
			FromAdc_ToProc1 = 1 << 20,
			FromFeldB_ToProc2 = 1 << 21,
			FromAdc_ToMeas0 = 1 << 22,
			FromProc_ToProc1 = 1 << 23,
			FromMeas0Ovld_ToCap0 = 1 << 24,
			FromMeas1Ovld_ToCap1 = 1 << 25,
			FromMeas0Ovld_ToFastCap = 1 << 26,
			FromCap0_ToFastIO = 1 << 27,
			FromProc_ToCtrl = 1 << 28,
			FromCap0Cap1_ToHardbop_ToProc1Proc2 = 1 << 29,
			FromFeldA_ToExt0 = 1 << 30,
			FromFeldB_ToExt1 = 1 << 31,
		}

		/// <summary>
		/// If the lookup yields null because nothing was stored under these names, the unboxing
		/// cast to the enum throws NullReferenceException.
		/// </summary>
		public FeldsparReceiverOptionsEnum Options
		{
			get
			{
				m_feldsparHardbopContext.ClassName = "Receiver";
				m_feldsparHardbopContext.PropertyName = "Options";
				m_feldsparHardbopContext.InstanceName = "";
				return (FeldsparReceiverOptionsEnum)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
			}
			set
			{
				m_feldsparHardbopContext.ClassName = "Receiver";
				m_feldsparHardbopContext.PropertyName = "Options";
				m_feldsparHardbopContext.InstanceName = "";
				m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
			}
		}
		/// <summary>
		/// Values are distinct powers of two, so each option occupies its own bit.
		/// </summary>
		public enum FeldsparReceiverOptionsEnum
		{
			None = 0,
			BypassFeldspar = 1,
			BypassInputFilter = 2,
			Hardbop = 4,
		}

		/// <summary>
		/// The cast accepts any stored bit pattern, including combinations that match no single
		/// named member.
		/// </summary>
		public FeldsparMuxConnectionsEnum AuxiliaryMuxConnections
		{
			get
			{
				m_feldsparHardbopContext.ClassName = "Receiver";
				m_feldsparHardbopContext.PropertyName = "AuxiliaryMuxConnections";
				m_feldsparHardbopContext.InstanceName = "";
				return (FeldsparMuxConnectionsEnum)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
			}
			set
			{
				m_feldsparHardbopContext.ClassName = "Receiver";
				m_feldsparHardbopContext.PropertyName = "AuxiliaryMuxConnections";
				m_feldsparHardbopContext.InstanceName = "";
				m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
			}
		}
		/// <summary>
		/// Builds a fresh indexer on each access, handing it this holder's context itself rather
		/// than a copy.
		/// </summary>
		public FeldsparReceiverChannelIndexer Channel
		{
			get
			{
				return new FeldsparReceiverChannelIndexer(m_feldsparHardbopContext);
			}
		}
		/// <summary>
		/// Unboxing null to bool throws, so this getter needs the flag to have been stored in the
		/// selected table first.
		/// </summary>
		public bool MultiCaptureMode
		{
			get
			{
				m_feldsparHardbopContext.ClassName = "Receiver";
				m_feldsparHardbopContext.PropertyName = "MultiCaptureMode";
				m_feldsparHardbopContext.InstanceName = "";
				return (bool)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
			}
			set
			{
				m_feldsparHardbopContext.ClassName = "Receiver";
				m_feldsparHardbopContext.PropertyName = "MultiCaptureMode";
				m_feldsparHardbopContext.InstanceName = "";
				m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
			}
		}
		public enum FeldsparSyncModesEnum
		{
			Slave = 0,
			Master = 1,
		}

		public FeldsparSyncModesEnum SyncMode
		{
			get
			{
				m_feldsparHardbopContext.ClassName = "Receiver";
				m_feldsparHardbopContext.PropertyName = "SyncMode";
				m_feldsparHardbopContext.InstanceName = "";
				return (FeldsparSyncModesEnum)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
			}
			set
			{
				m_feldsparHardbopContext.ClassName = "Receiver";
				m_feldsparHardbopContext.PropertyName = "SyncMode";
				m_feldsparHardbopContext.InstanceName = "";
				m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
			}
		}
		public enum FeldsparSyncScopesEnum
		{
			Local = 0,
			LocalMultiChannel = 1,
			Instrument = 2,
			Global = 3,
		}

		public FeldsparSyncScopesEnum SyncScope
		{
			get
			{
				m_feldsparHardbopContext.ClassName = "Receiver";
				m_feldsparHardbopContext.PropertyName = "SyncScope";
				m_feldsparHardbopContext.InstanceName = "";
				return (FeldsparSyncScopesEnum)m_feldsparHardbopContext.Control.GetValue(m_feldsparHardbopContext);
			}
			set
			{
				m_feldsparHardbopContext.ClassName = "Receiver";
				m_feldsparHardbopContext.PropertyName = "SyncScope";
				m_feldsparHardbopContext.InstanceName = "";
				m_feldsparHardbopContext.Control.SetValue(m_feldsparHardbopContext, value);
			}
		}

	}

	/// <summary>
	/// Writes the requested index onto the context it was given, not onto a copy, so the context
	/// carries whichever index was requested last.
	/// </summary>
	public class FeldsparReceiverChannelIndexer
	{
		private FeldsparHardbopContext m_feldsparHardbopContext = null;
		public FeldsparReceiverChannelIndexer(FeldsparHardbopContext contextIn)
		{
			m_feldsparHardbopContext = contextIn;
		}

		public FeldsparReceiverChannel this[ int index ]
		{
			get
			{
				// Only 0 and 1 pass; for example, -1 or 2 throws IndexOutOfRangeException before
				// the context is touched.
				if ((index < 0) || (index > 1))
				{
					throw new IndexOutOfRangeException();
				}
				// Set before the channel is built, so the new FeldsparReceiverChannel receives a
				// context already holding this index.
				m_feldsparHardbopContext.Channel = index;
				return new FeldsparReceiverChannel(m_feldsparHardbopContext);
			}
		}
	}

	/// <summary>
	/// Through ISerializable, the runtime calls GetObjectData to write and the (SerializationInfo,
	/// StreamingContext) constructor to read. The key strings in both places must match exactly.
	/// </summary>
	[Serializable]
	public class FeldsparHardbopControl : ISerializable
	{
		/// <summary>
		/// Starts with empty tables and both flags false; the data buffer, register list and all
		/// handlers stay null until set.
		/// </summary>
		public FeldsparHardbopControl()
		{
			m_CurrentState = new Hashtable();
			m_NewState = new Hashtable();
			m_CallAgain = false;
			m_DoApply = false;
		}

		/// <summary>
		/// The tables and the nine stage handlers are read unguarded, so a stream missing any of
		/// them throws. The remaining fields are read in two guarded groups, so streams written
		/// without them still load.
		/// </summary>
		public FeldsparHardbopControl( SerializationInfo info, StreamingContext context )
		{
			m_CurrentState = (Hashtable)info.GetValue( "FeldsparHardbopControl+m_CurrentState", (typeof(Hashtable)) );
			m_NewState = (Hashtable)info.GetValue( "FeldsparHardbopControl+m_NewState", (typeof(Hashtable)) );
			EarlyConfigureEvent = (HardbopEventHandler)info.GetValue( "FeldsparHardbopControl+EarlyConfigureEvent", (typeof(HardbopEventHandler)) );
			LateConfigureEvent = (HardbopEventHandler)info.GetValue( "FeldsparHardbopControl+LateConfigureEvent", (typeof(HardbopEventHandler)) );
			PreAlignEvent = (HardbopEventHandler)info.GetValue( "FeldsparHardbopControl+PreAlignEvent", (typeof(HardbopEventHandler)) );
			SetupTriggerEvent = (HardbopEventHandler)info.GetValue( "FeldsparHardbopControl+SetupTriggerEvent", (typeof(HardbopEventHandler)) );
			ArmTriggerEvent = (HardbopEventHandler)info.GetValue( "FeldsparHardbopControl+ArmTriggerEvent", (typeof(HardbopEventHandler)) );
			VerifyTriggerEvent = (HardbopEventHandler)info.GetValue( "FeldsparHardbopControl+VerifyTriggerEvent", (typeof(HardbopEventHandler)) );
			AutoRetrievalEvent = (HardbopEventHandler)info.GetValue( "FeldsparHardbopControl+AutoRetrievalEvent", (typeof(HardbopEventHandler)) );
			PostAcquireEvent = (HardbopEventHandler)info.GetValue( "FeldsparHardbopControl+PostAcquireEvent", (typeof(HardbopEventHandler)) );
			DoneWithHwEvent = (HardbopEventHandler)info.GetValue( "FeldsparHardbopControl+DoneWithHwEvent", (typeof(HardbopEventHandler)) );
			// These five stand or fall together: if any read fails, for example because DataEvent
			// is absent, all five revert to defaults even if earlier ones were read.
			try
			{
				m_DataBuffer = (double[])info.GetValue( "FeldsparHardbopControl+m_DataBuffer", (typeof(double[])) );
				m_CallAgain = (bool)info.GetValue( "FeldsparHardbopControl+m_CallAgain", (typeof(bool)) );
				m_ReadChannel = (int)info.GetValue( "FeldsparHardbopControl+m_ReadChannel", (typeof(int)) );
				m_RegisterReadWriteAddressValuePairs = (ArrayList)info.GetValue( "FeldsparHardbopControl+m_RegisterReadWriteAddressValuePairs", (typeof(ArrayList)) );
				DataEvent = (HardbopEventHandler)info.GetValue( "FeldsparHardbopControl+DataEvent", (typeof(HardbopEventHandler)) );
			}
			catch
			{
				m_DataBuffer = null;
				m_CallAgain = false;
				m_ReadChannel = 0;
				m_RegisterReadWriteAddressValuePairs = null;
				DataEvent = null;
			}
			// Kept in its own try, so a stream that has the group above but lacks m_DoApply loses
			// only this flag.
			try
			{
				m_DoApply = (bool)info.GetValue( "FeldsparHardbopControl+m_DoApply", (typeof(bool)) );
			}
			catch
			{
				m_DoApply = false;
			}
		}

		/// <summary>
		/// Writes each field under the key the deserializing constructor reads. The events are
		/// stored as their delegate fields, so attached handlers and their targets are serialized
		/// along with the state.
		/// </summary>
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( "FeldsparHardbopControl+m_CurrentState", m_CurrentState );
			info.AddValue( "FeldsparHardbopControl+m_NewState", m_NewState );
			info.AddValue( "FeldsparHardbopControl+EarlyConfigureEvent", EarlyConfigureEvent );
			info.AddValue( "FeldsparHardbopControl+LateConfigureEvent", LateConfigureEvent );
			info.AddValue( "FeldsparHardbopControl+PreAlignEvent", PreAlignEvent );
			info.AddValue( "FeldsparHardbopControl+SetupTriggerEvent", SetupTriggerEvent );
			info.AddValue( "FeldsparHardbopControl+ArmTriggerEvent", ArmTriggerEvent );
			info.AddValue( "FeldsparHardbopControl+VerifyTriggerEvent", VerifyTriggerEvent );
			info.AddValue( "FeldsparHardbopControl+AutoRetrievalEvent", AutoRetrievalEvent );
			info.AddValue( "FeldsparHardbopControl+PostAcquireEvent", PostAcquireEvent );
			info.AddValue( "FeldsparHardbopControl+DoneWithHwEvent", DoneWithHwEvent );
			info.AddValue( "FeldsparHardbopControl+m_DataBuffer", m_DataBuffer );
			info.AddValue( "FeldsparHardbopControl+m_CallAgain", m_CallAgain );
			info.AddValue( "FeldsparHardbopControl+m_ReadChannel", m_ReadChannel );
			info.AddValue( "FeldsparHardbopControl+m_RegisterReadWriteAddressValuePairs", m_RegisterReadWriteAddressValuePairs );
			info.AddValue( "FeldsparHardbopControl+DataEvent", DataEvent );
			info.AddValue( "FeldsparHardbopControl+m_DoApply", m_DoApply );
		}

		public static HardbopEventHandler CreateHandler( HardbopEventHandler target )
		{
			return null;
		}

		/// <summary>
		/// Selects which of the ten events OnHardbopEvent raises and IsSubscribed checks.
		/// </summary>
		public enum HardbopEventType
		{
			EarlyConfigure,
			LateConfigure,
			PreAlign,
			SetupTrigger,
			ArmTrigger,
			VerifyTrigger,
			AutoRetrieval,
			PostAcquire,
			DoneWithHw,
			Data,
		}

		[Serializable]
		public struct RegisterAddressValueSpec
		{
			public uint Address;
			public int Value;
			public bool RegisterWrite;
		}

		public event HardbopEventHandler EarlyConfigureEvent;
		public event HardbopEventHandler LateConfigureEvent;
		public event HardbopEventHandler PreAlignEvent;
		public event HardbopEventHandler SetupTriggerEvent;
		public event HardbopEventHandler ArmTriggerEvent;
		public event HardbopEventHandler VerifyTriggerEvent;
		public event HardbopEventHandler AutoRetrievalEvent;
		public event HardbopEventHandler PostAcquireEvent;
		public event HardbopEventHandler DoneWithHwEvent;
		public event HardbopEventHandler DataEvent;
		/// <summary>
		/// The handler works on a clone with CallAgain and DoApply cleared, so it must set them on
		/// each call for them to stay true. Afterwards only m_NewState, CallAgain,
		/// RegisterReadWriteAddressValuePairs and DoApply are taken from the copy. Changes to the
		/// current-state table, ReadChannel or the DataBuffer reference are dropped. Example: a
		/// handler setting sender.NewState.SyncMode = Master and CallAgain = true leaves this
		/// instance with that entry in m_NewState and CallAgain true.
		/// </summary>
		public virtual void OnHardbopEvent( HardbopEventType whichEvent )
		{
			HardbopEventHandler eventObj = null;
			// An enum value outside the listed cases leaves eventObj null, so nothing is raised
			// and no state changes.
			switch (whichEvent)
			{
				case FeldsparHardbopControl.HardbopEventType.EarlyConfigure:
					eventObj = EarlyConfigureEvent;
					break;
				case FeldsparHardbopControl.HardbopEventType.LateConfigure:
					eventObj = LateConfigureEvent;
					break;
				case FeldsparHardbopControl.HardbopEventType.PreAlign:
					eventObj = PreAlignEvent;
					break;
				case FeldsparHardbopControl.HardbopEventType.SetupTrigger:
					eventObj = SetupTriggerEvent;
					break;
				case FeldsparHardbopControl.HardbopEventType.ArmTrigger:
					eventObj = ArmTriggerEvent;
					break;
				case FeldsparHardbopControl.HardbopEventType.VerifyTrigger:
					eventObj = VerifyTriggerEvent;
					break;
				case FeldsparHardbopControl.HardbopEventType.AutoRetrieval:
					eventObj = AutoRetrievalEvent;
					break;
				case FeldsparHardbopControl.HardbopEventType.PostAcquire:
					eventObj = PostAcquireEvent;
					break;
				case FeldsparHardbopControl.HardbopEventType.DoneWithHw:
					eventObj = DoneWithHwEvent;
					break;
				case FeldsparHardbopControl.HardbopEventType.Data:
					eventObj = DataEvent;
					break;
			}
			if (eventObj != null)
			{
				// Clone copies the tables only shallowly and shares other references. The
				// DataBuffer array is shared with this instance, so in-place edits to its elements
				// reach it even though the field is not copied back.
				FeldsparHardbopControl eventCopy = this.Clone();
				eventCopy.CallAgain = false;
				eventCopy.DoApply = false;
				try
				{
					// Passed by ref, so the handler may swap in a different control; the copy-back
					// below reads from whatever eventCopy points to afterwards.
					eventObj(ref eventCopy, whichEvent);
				}
				catch (Exception e)
				{
					Trace.WriteLine( String.Format( "Got exception: {0}", e.Message ) );
				}
				m_NewState = eventCopy.m_NewState;
				this.CallAgain = eventCopy.CallAgain;
				this.RegisterReadWriteAddressValuePairs = eventCopy.RegisterReadWriteAddressValuePairs;
				this.DoApply = eventCopy.DoApply;
			}
		}

		/// <summary>
		/// True when at least one handler is attached to that event; an unlisted enum value gives
		/// false.
		/// </summary>
		public bool IsSubscribed( HardbopEventType whichEvent )
		{
			bool returnVal = false;
			switch (whichEvent)
			{
				case FeldsparHardbopControl.HardbopEventType.EarlyConfigure:
					returnVal = (EarlyConfigureEvent != null);
					break;
				case FeldsparHardbopControl.HardbopEventType.LateConfigure:
					returnVal = (LateConfigureEvent != null);
					break;
				case FeldsparHardbopControl.HardbopEventType.PreAlign:
					returnVal = (PreAlignEvent != null);
					break;
				case FeldsparHardbopControl.HardbopEventType.SetupTrigger:
					returnVal = (SetupTriggerEvent != null);
					break;
				case FeldsparHardbopControl.HardbopEventType.ArmTrigger:
					returnVal = (ArmTriggerEvent != null);
					break;
				case FeldsparHardbopControl.HardbopEventType.VerifyTrigger:
					returnVal = (VerifyTriggerEvent != null);
					break;
				case FeldsparHardbopControl.HardbopEventType.AutoRetrieval:
					returnVal = (AutoRetrievalEvent != null);
					break;
				case FeldsparHardbopControl.HardbopEventType.PostAcquire:
					returnVal = (PostAcquireEvent != null);
					break;
				case FeldsparHardbopControl.HardbopEventType.DoneWithHw:
					returnVal = (DoneWithHwEvent != null);
					break;
				case FeldsparHardbopControl.HardbopEventType.Data:
					returnVal = (DataEvent != null);
					break;
			}
			return returnVal;
		}

		/// <summary>
		/// Empties the table in place, so a reference obtained earlier from CurrentStateTable sees
		/// it emptied too.
		/// </summary>
		public void ClearCurrentState()
		{
			m_CurrentState.Clear();
		}

		public void ClearNewState()
		{
			m_NewState.Clear();
		}

		public bool CallAgain
		{
			get
			{
				return m_CallAgain;
			}
			set
			{
				m_CallAgain = value;
			}
		}

		public bool DoApply
		{
			get
			{
				return m_DoApply;
			}
			set
			{
				m_DoApply = value;
			}
		}

		public double[] DataBuffer
		{
			get
			{
				return m_DataBuffer;
			}
			set
			{
				m_DataBuffer = value;
			}
		}

		public int ReadChannel
		{
			get
			{
				return m_ReadChannel;
			}
			set
			{
				m_ReadChannel = value;
			}
		}

		public ArrayList RegisterReadWriteAddressValuePairs
		{
			get
			{
				return m_RegisterReadWriteAddressValuePairs;
			}
			set
			{
				m_RegisterReadWriteAddressValuePairs = value;
			}
		}

		/// <summary>
		/// Each read builds a new context and holder around this instance. Setting State after the
		/// holder is built still takes effect, because the holder keeps that same context object.
		/// </summary>
		public FeldsparHardbopStateHolder CurrentState
		{
			get
			{
				FeldsparHardbopContext feldsparHardbopContext = new FeldsparHardbopContext(this);
				FeldsparHardbopStateHolder feldsparHardbopStateHolder = new FeldsparHardbopStateHolder(feldsparHardbopContext);
				feldsparHardbopContext.State = FeldsparHardbopContext.StateType.Current;
				return feldsparHardbopStateHolder;
			}
		}
		public FeldsparHardbopStateHolder NewState
		{
			get
			{
				FeldsparHardbopContext feldsparHardbopContext = new FeldsparHardbopContext(this);
				FeldsparHardbopStateHolder feldsparHardbopStateHolder = new FeldsparHardbopStateHolder(feldsparHardbopContext);
				feldsparHardbopContext.State = FeldsparHardbopContext.StateType.New;
				return feldsparHardbopStateHolder;
			}
		}
		/// <summary>
		/// Returns the live table, not a copy, so edits made through it change this control's state
		/// directly.
		/// </summary>
		public Hashtable CurrentStateTable
		{
			get
			{
				return m_CurrentState;
			}
		}
		public Hashtable NewStateTable
		{
			get
			{
				return m_NewState;
			}
		}
		/// <summary>
		/// Picks the table by context.State and looks up the context's string form. Hashtable
		/// yields null for a missing key, and a State other than Current or New also returns null.
		/// </summary>
		public object GetValue( FeldsparHardbopContext context )
		{
			string key = context.ToString();
			switch (context.State)
			{
				case FeldsparHardbopContext.StateType.Current:
					return m_CurrentState[ key ];
				case FeldsparHardbopContext.StateType.New:
					return m_NewState[ key ];
			}
			return null;
		}

		/// <summary>
		/// Adds or replaces the entry under the context's string form; a State other than Current
		/// or New stores nothing and raises no error.
		/// </summary>
		public void SetValue( FeldsparHardbopContext context, object value )
		{
			string key = context.ToString();
			switch (context.State)
			{
				case FeldsparHardbopContext.StateType.Current:
					m_CurrentState[ key ] = value;
					break;
				case FeldsparHardbopContext.StateType.New:
					m_NewState[ key ] = value;
					break;
			}
		}
		/// <summary>
		/// MemberwiseClone copies every field, then the clone gets its own tables, so adding or
		/// removing keys on one side leaves the other alone. The stored values and all other
		/// reference fields, event handlers included, remain shared.
		/// </summary>
		public FeldsparHardbopControl Clone()
		{
			FeldsparHardbopControl clone = this.MemberwiseClone() as FeldsparHardbopControl;
			clone.m_CurrentState = this.m_CurrentState.Clone() as Hashtable;
			clone.m_NewState = this.m_NewState.Clone() as Hashtable;
			return clone;
		}

		/// <summary>
		/// Keys are context strings; values are the boxed enums and bools written by the holder
		/// properties.
		/// </summary>
		private Hashtable m_CurrentState;
		private Hashtable m_NewState;

		private double[] m_DataBuffer;
		/// <summary>
		/// OnHardbopEvent clears m_CallAgain and m_DoApply on each handler's copy and then reads
		/// them back from it.
		/// </summary>
		private bool m_CallAgain;
		private int m_ReadChannel;
		private bool m_DoApply;
		private ArrayList m_RegisterReadWriteAddressValuePairs;
	}
}
