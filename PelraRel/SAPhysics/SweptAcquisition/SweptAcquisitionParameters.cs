/*
 * Exposes a large set of swept-acquisition settings through a wrapper that either holds one
 * SweptBucketsParameters object or holds nothing at all. The mode is fixed when the wrapper is
 * built: with the object, every property read or write goes straight to the same-named member of
 * that object, and built empty, every such call throws before anything is touched. The wrapper
 * keeps no state besides the held reference and the selector, so every read reflects the held
 * object at the moment of the call and every write lands on it directly. Clone, Implements,
 * Recall, ToString and ContainedObject follow the same selector, and Clone also duplicates the
 * held object through that object's own Clone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.SweptAcquisition
{
	/// <summary>
	/// Wraps at most one SweptBucketsParameters and forwards each setting to it. m_selector decides
	/// the mode: 0 forwards to m_SweptBucketsParameters, and any other value, in practice the -1 set by the void
	/// constructor, makes every property, Recall, ToString and ContainedObject throw
	/// InvalidOperationException. Implements answers false when nothing is held, and Clone copies
	/// the mode. No member changes m_selector or m_SweptBucketsParameters after construction except Clone filling in
	/// its new copy, so one wrapper stays in one mode for its whole life. Every forwarding member
	/// has the same switch shape, so a member added later needs its own case 0 to forward at all.
	/// </summary>
	public class SweptAcquisitionParameters : ISweptAcquisitionInterface, IPhysicsParameters4, IPhysicsParameters3, IPhysicsParameters2, IPhysicsParameters, ICloneable
	{
		/// <summary>
		/// The one object every forwarding member reaches through. It is the caller's own reference
		/// from the second constructor, not a copy, or the result of SweptBucketsParameters.Clone
		/// when Clone made this wrapper. It is null in an empty wrapper, and also when that
		/// constructor was given null.
		/// </summary>
		private SweptBuckets.SweptBucketsParameters m_SweptBucketsParameters;
		/// <summary>
		/// Only two values are ever stored here: -1 from the void constructor and 0 from the other
		/// one, and Clone copies whichever value the source has. Every switch in the class treats 0
		/// as the forwarding case and sends anything else to its default branch.
		/// </summary>
		private int m_selector;


		// Void constructor
		public SweptAcquisitionParameters()
		{
			// -1 marks the wrapper as empty. Every property getter and setter then throws
			// InvalidOperationException, Implements answers false, and Clone returns another empty
			// wrapper. m_SweptBucketsParameters keeps its default of null.
			m_selector = -1;
		}

		// Constructor for type SweptAcquisitionParameters
		public SweptAcquisitionParameters( SweptBuckets.SweptBucketsParameters pIn )
		{
			// The reference is kept as given, with no copy and no null check, so the caller and
			// this wrapper share one object. A setting changed through either one shows up through
			// the other.
			m_SweptBucketsParameters = pIn;
			// Set to 0 even when pIn is null, so such a wrapper takes the forwarding branch
			// everywhere and fails with NullReferenceException on first use rather than with
			// InvalidOperationException.
			m_selector = 0;
		}




		// Property Implementation for ADCAutoRangeMode
		public ADCAutoRangeMode ADCAutoRangeMode
		{
			// Each read asks the held object again, so a change made to that object through
			// another reference shows up on the next read; nothing is cached in the wrapper.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ADCAutoRangeMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			// On an empty wrapper the throw comes before any assignment, so a failed set changes
			// nothing anywhere. On a forwarding wrapper the enum value is passed on unchecked,
			// including a value cast from an out-of-range int.
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ADCAutoRangeMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ADCDither
		public ADCDitherMode ADCDither
		{
			// ADCDitherMode values travel both ways without translation. Although the property and
			// its type have different names, the wrapper forwards ADCDither only to ADCDither of
			// the held object.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ADCDither;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ADCDither = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for AnalogOutType
		public AnalogOutType AnalogOutType
		{
			// Reading AnalogOutType from a wrapper around p gives p.AnalogOutType at the moment of
			// the call, and setting it writes p.AnalogOutType directly, with no validation in
			// between.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.AnalogOutType;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.AnalogOutType = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ArbIFOutFreq
		public double ArbIFOutFreq
		{
			// The double is passed through as is in both directions. Values such as NaN, infinity
			// or a negative frequency are not filtered here and are handed to the held object
			// untouched.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ArbIFOutFreq;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ArbIFOutFreq = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for AutoFeGain
		public double AutoFeGain
		{
			// AutoFeGain and AutoFeGainMode below are forwarded independently. The wrapper does
			// not tie one to the other, so any link between them lives in the held object alone.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.AutoFeGain;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.AutoFeGain = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for AutoFeGainMode
		public bool AutoFeGainMode
		{
			// A bool setting, forwarded as read and as written. On an empty wrapper even a read
			// throws, so there is no false default to fall back on.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.AutoFeGainMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.AutoFeGainMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for AutoSweepTime
		public AutoSweepTimeRule AutoSweepTime
		{
			// The AutoSweepTimeRule value is handed through unchanged. This wrapper writes nothing
			// else, so whether setting it affects SweepTime is decided by the held object.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.AutoSweepTime;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.AutoSweepTime = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for AutoTriggerMode
		public bool AutoTriggerMode
		{
			// AutoTriggerMode and AutoTriggerTime are separate forwards, and setting one through
			// the wrapper touches only the matching member of the held object.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.AutoTriggerMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.AutoTriggerMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for AutoTriggerTime
		public double AutoTriggerTime
		{
			// For example, writing 0.5 on a wrapper around p runs p.AutoTriggerTime = 0.5. On a
			// void-constructed wrapper the same write throws InvalidOperationException and no
			// object is touched.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.AutoTriggerTime;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.AutoTriggerTime = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for AuxIFOutType
		public AuxIFOutType AuxIFOutType
		{
			// The enum is forwarded unchecked in both directions. The default branch uses the same
			// exception message for every member, so on an empty wrapper only the stack trace
			// shows which member was called.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.AuxIFOutType;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.AuxIFOutType = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}

		// Property Implementation for BandLock
		public int BandLock
		{
			// The int is handed to the held object with no range check here. Values like -1 or
			// int.MaxValue are forwarded as given, and any rejection has to come from
			// SweptBucketsParameters.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.BandLock;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.BandLock = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for CenterFrequency
		public double CenterFrequency
		{
			// Setting 1e9 on a wrapper around p runs p.CenterFrequency = 1e9 and nothing else. The
			// wrapper changes no other member, such as Span, alongside it.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.CenterFrequency;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.CenterFrequency = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for CompensateZeroSpanTriggerDelay
		public bool CompensateZeroSpanTriggerDelay
		{
			// A bool forward. The wrapper does not look at Span or any other member to decide
			// whether this flag applies; it only reads or writes it.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.CompensateZeroSpanTriggerDelay;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.CompensateZeroSpanTriggerDelay = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for CustomUserPortEnabled
		public bool CustomUserPortEnabled
		{
			// This flag and CustomUserPortLine below are forwarded separately. Enabling the port
			// through the wrapper neither sets nor checks a line number.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.CustomUserPortEnabled;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.CustomUserPortEnabled = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}

		// Property Implementation for CustomUserPortLine
		public int CustomUserPortLine
		{
			// The line number is an int passed through without a bounds check. For example, 0, 7
			// and a negative value are all handed to the held object in the same way.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.CustomUserPortLine;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.CustomUserPortLine = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}

		// Property Implementation for DataAmount
		public int DataAmount
		{
			// Like DataOffset below, this int is forwarded with no range check. The wrapper does
			// not compare the two, or check that DataOffset plus DataAmount stays within any
			// limit.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.DataAmount;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.DataAmount = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for DataFormat
		public SweptBuckets.DataFormat DataFormat
		{
			// The type is written as SweptBuckets.DataFormat, so the wrapper exposes the held
			// object's own format type rather than a translated one. Values move through
			// unchanged.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.DataFormat;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.DataFormat = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for DataMarshallingObject
		public DataMarshalling.DataMarshallingObject DataMarshallingObject
		{
			// A reference type. The getter hands back the same reference the held object returns,
			// and the setter passes on the caller's reference, null included, without copying or
			// checking it.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.DataMarshallingObject;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			// On set, the held object receives the caller's own reference. Later changes the
			// caller makes to that object are not kept apart from the held object by this wrapper.
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.DataMarshallingObject = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}

		// Property Implementation for DataOffset
		public int DataOffset
		{
			// An int forwarded both ways. A write of, say, 128 becomes p.DataOffset = 128 on the
			// held object p, with no adjustment for DataAmount.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.DataOffset;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.DataOffset = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for DataSourceLocation
		public string DataSourceLocation
		{
			// A string forwarded both ways, null included. The wrapper does not test whether it
			// names a real location, and it does not consult DataSourceLocationType.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.DataSourceLocation;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.DataSourceLocation = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for DataSourceLocationType
		public DataSource.LocationType DataSourceLocationType
		{
			// Forwarded independently of DataSourceLocation. The wrapper itself writes only this
			// one member of the held object.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.DataSourceLocationType;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.DataSourceLocationType = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for DataSourceSimulationType
		public DataSource.SimulationType DataSourceSimulationType
		{
			// An enum from DataSource, forwarded unchanged. The wrapper applies no rule of its own
			// to the simulation type.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.DataSourceSimulationType;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.DataSourceSimulationType = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for DCCoupled
		public bool DCCoupled
		{
			// A bool forward. Reading it on an empty wrapper throws InvalidOperationException
			// rather than returning false.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.DCCoupled;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.DCCoupled = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}

		// Property Implementation for DetectorMode1
		public DetectorMode DetectorMode1
		{
			// DetectorMode1, DetectorMode2 and DetectorMode3 each forward only to the held member
			// with the same number. The wrapper does not compare them with NumDetectors.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.DetectorMode1;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.DetectorMode1 = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for DetectorMode2
		public DetectorMode DetectorMode2
		{
			// Same pattern as DetectorMode1. Only the second slot of the held object is read or
			// written, and the enum value is not checked against its declared members.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.DetectorMode2;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.DetectorMode2 = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for DetectorMode3
		public DetectorMode DetectorMode3
		{
			// The third detector slot. Nothing here checks how many detectors are in use, so this
			// slot reads and writes even when NumDetectors reports fewer than three.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.DetectorMode3;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.DetectorMode3 = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for DiagnosticMode
		public bool DiagnosticMode
		{
			// A bool forward with no side effects in the wrapper. Turning it on here changes only
			// the held object's DiagnosticMode.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.DiagnosticMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.DiagnosticMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ElecAttBypass
		public bool ElecAttBypass
		{
			// ElecAttBypass and ElecAttenuation are separate forwards. The wrapper does not zero
			// the attenuation when the bypass is set, nor clear the bypass when an attenuation
			// value is written.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ElecAttBypass;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ElecAttBypass = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ElecAttenuation
		public double ElecAttenuation
		{
			// For example, 10.0 written here becomes p.ElecAttenuation = 10.0 on the held object
			// p. Negative or fractional values go through the same way, with no rounding in the
			// wrapper.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ElecAttenuation;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ElecAttenuation = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for EMIDetInitialSettlingMode
		public bool EMIDetInitialSettlingMode
		{
			// A bool forward. On a wrapper built with a null argument, both accessors reach
			// through a null reference and throw NullReferenceException.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.EMIDetInitialSettlingMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.EMIDetInitialSettlingMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ExternalReferenceFrequency
		public double ExternalReferenceFrequency
		{
			// The double is forwarded as is. The wrapper does not check FrequencyReferenceSource
			// first, so this can be set whichever reference source is chosen.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ExternalReferenceFrequency;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ExternalReferenceFrequency = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ExternalReferenceLockBWType
		public ExternalReferenceLockBWType ExternalReferenceLockBWType
		{
			// An enum forward. No check against ExternalReferenceFrequency or
			// FrequencyReferenceSource happens here; each member stands alone.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ExternalReferenceLockBWType;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ExternalReferenceLockBWType = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ExternalRxInSwitch
		public ExternalSignalInput ExternalRxInSwitch
		{
			// The member's type is ExternalSignalInput. The value is forwarded without mapping to
			// the held member of the same name.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ExternalRxInSwitch;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ExternalRxInSwitch = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ExternalRxPreampOn
		public bool ExternalRxPreampOn
		{
			// A bool forward. As far as this wrapper goes it is independent of PreAmpMode, since
			// neither accessor reads or writes anything else.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ExternalRxPreampOn;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ExternalRxPreampOn = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for FeElectAttenuation
		public double FeElectAttenuation
		{
			// A double forwarded unchanged. It is a separate member from ElecAttenuation above,
			// and writing one through the wrapper never writes the other.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.FeElectAttenuation;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.FeElectAttenuation = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ForceFrameTrigSync
		public bool ForceFrameTrigSync
		{
			// A bool forward. The frame-trigger members that follow are not adjusted when this one
			// is set through the wrapper.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ForceFrameTrigSync;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ForceFrameTrigSync = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for FrameTrigOffsetOnce
		public double FrameTrigOffsetOnce
		{
			// A double forward. Each read asks the held object again and each write assigns again,
			// on every call, with no caching or counting in the wrapper.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.FrameTrigOffsetOnce;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.FrameTrigOffsetOnce = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for FrameTrigPeriod
		public double FrameTrigPeriod
		{
			// A double forwarded without a sign or zero check. For example, 0.0 or -1.0 is handed
			// to the held object exactly as a positive period would be.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.FrameTrigPeriod;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.FrameTrigPeriod = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for FrameTrigSync
		public PeriodTrigSyncSource FrameTrigSync
		{
			// The type is PeriodTrigSyncSource. The value travels through the wrapper unchanged in
			// either direction.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.FrameTrigSync;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.FrameTrigSync = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for FrameTrigSyncGlitchMaskHigh
		public double FrameTrigSyncGlitchMaskHigh
		{
			// The high and low masks are forwarded separately, and the wrapper does not check that
			// one is above the other. Writing High = 1 and then Low = 5 is passed on exactly as
			// written.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.FrameTrigSyncGlitchMaskHigh;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.FrameTrigSyncGlitchMaskHigh = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for FrameTrigSyncGlitchMaskLow
		public double FrameTrigSyncGlitchMaskLow
		{
			// Counterpart of the high mask above. A write here assigns only the held Low member
			// and leaves the ordering of the pair to the held object.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.FrameTrigSyncGlitchMaskLow;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.FrameTrigSyncGlitchMaskLow = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for FrequencyReferenceSource
		public FrequencyReferenceType FrequencyReferenceSource
		{
			// The property is FrequencyReferenceSource but its type is FrequencyReferenceType. The
			// value is forwarded without conversion.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.FrequencyReferenceSource;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.FrequencyReferenceSource = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for FrontEndSetup
		public PowerRanging.IFrontEndSetup FrontEndSetup
		{
			// A PowerRanging.IFrontEndSetup reference, passed through as the same reference in
			// both directions. The wrapper accepts any implementing object, or null.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.FrontEndSetup;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			// Null is forwarded like any other reference, and no test against a concrete setup
			// type is made here.
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.FrontEndSetup = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for GainBalanceMode
		public string GainBalanceMode
		{
			// Although the name ends in Mode, the type is string, forwarded unchanged. No list of
			// allowed strings is checked here, so any text, or null, is handed to the held object.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.GainBalanceMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.GainBalanceMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for GateCompensationMode
		public GateCompensationMode GateCompensationMode
		{
			// An enum forward. The gate members from here to GateType are each forwarded on their
			// own, and none of them reads GateMethod or GateType to decide anything.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.GateCompensationMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.GateCompensationMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for GateDelay
		public double GateDelay
		{
			// A double forward. For example, a write of 1e-6 runs p.GateDelay = 1e-6 on the held
			// object p, and the wrapper writes no other gate member.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.GateDelay;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.GateDelay = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for GateDuration
		public double GateDuration
		{
			// A double passed on unchecked. A zero or negative duration is not rejected here.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.GateDuration;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.GateDuration = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for GateGlitchMaskHigh
		public double GateGlitchMaskHigh
		{
			// As with the frame-trigger masks, the high and low gate masks are separate forwards,
			// with no ordering check between them.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.GateGlitchMaskHigh;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.GateGlitchMaskHigh = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for GateGlitchMaskLow
		public double GateGlitchMaskLow
		{
			// Writes only the held GateGlitchMaskLow. Reading it on an empty wrapper throws rather
			// than giving a default.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.GateGlitchMaskLow;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.GateGlitchMaskLow = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}

		// Property Implementation for GateHoldOff
		public double GateHoldOff
		{
			// The double is forwarded without regard to GateHoldOffMode. Setting a value here does
			// not switch the mode, at least not within the wrapper.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.GateHoldOff;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.GateHoldOff = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for GateHoldOffMode
		public GateHoldOffMode GateHoldOffMode
		{
			// An enum forward, independent of the GateHoldOff value above; the wrapper reads no
			// other member before passing it on.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.GateHoldOffMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.GateHoldOffMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for GateLevel
		public double GateLevel
		{
			// A double forwarded as is, with no unit conversion or clamp. A level of -30.0 is
			// handed to the held object as -30.0.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.GateLevel;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.GateLevel = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for GateMethod
		public GateMethod GateMethod
		{
			// An enum forward. Choosing a method through the wrapper does not enable or disable
			// any other gate member here.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.GateMethod;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.GateMethod = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for GateRecovery
		public double GateRecovery
		{
			// A double forward that shares a name stem with GateRecoveryMode. The two are written
			// separately, and the wrapper ties neither to the other.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.GateRecovery;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.GateRecovery = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for GateRecoveryMode
		public GateRecoveryMode GateRecoveryMode
		{
			// An enum forward. An empty wrapper throws on both read and write, with the same fixed
			// message used everywhere in the class.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.GateRecoveryMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.GateRecoveryMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for GateSlope
		public GateSlope GateSlope
		{
			// An enum forward. A value like (GateSlope)99 cast from an int is not screened with
			// Enum.IsDefined here and is handed to the held object as given.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.GateSlope;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.GateSlope = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for GateSource
		public GateSource GateSource
		{
			// An enum forward. TriggerSource further down is a separate member and is never
			// written when this one is set.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.GateSource;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.GateSource = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for GateType
		public GateType GateType
		{
			// The last of the gate members. Like the others, each call reads or writes exactly one
			// held member.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.GateType;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.GateType = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}

		// Property Implementation for HighPassFilterMode
		public bool HighPassFilterMode
		{
			// A bool forward. The wrapper does not look at DCCoupled or any other member before
			// passing it on.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.HighPassFilterMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.HighPassFilterMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for HWAccListSweepConfig
		public HWAccListSweepInfo[] HWAccListSweepConfig
		{
			// An array of HWAccListSweepInfo, passed by reference both ways. The wrapper copies
			// neither the array nor its elements, so the caller and the held object may share one
			// array instance; null is forwarded too.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.HWAccListSweepConfig;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			// The array given here is passed on as the same instance, and the wrapper does not
			// check its length or its elements.
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.HWAccListSweepConfig = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for IFGain
		public double IFGain
		{
			// A double forward. IFGainOffset below is an int and a separate member, and the
			// wrapper never combines the two.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.IFGain;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.IFGain = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for IFGainOffset
		public int IFGainOffset
		{
			// An int forwarded unchanged. For example, an offset of -3 is assigned as -3, with no
			// clamping or conversion to double here.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.IFGainOffset;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.IFGainOffset = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for IFMixACPFilter
		public bool IFMixACPFilter
		{
			// A bool forward. UseACP further down is a different member, and setting one through
			// the wrapper does not set the other.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.IFMixACPFilter;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.IFMixACPFilter = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for IFWideMax
		public bool IFWideMax
		{
			// A bool forward with no checks. On an empty wrapper, a read throws
			// InvalidOperationException.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.IFWideMax;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.IFWideMax = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ImageProtect
		public ImageProtectMode ImageProtect
		{
			// The property ImageProtect carries an ImageProtectMode value, which is forwarded
			// without mapping.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ImageProtect;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ImageProtect = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ImageShiftMixing
		public bool ImageShiftMixing
		{
			// A bool forward, independent of ImageShiftType below. The wrapper sets only the
			// member named.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ImageShiftMixing;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ImageShiftMixing = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ImageShiftType
		public ImageShiftFrequency ImageShiftType
		{
			// The type is ImageShiftFrequency, not a name matching the property. Values pass
			// straight through.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ImageShiftType;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ImageShiftType = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for InternalTGAttenuatorValue
		public int InternalTGAttenuatorValue
		{
			// An int forwarded without a range check. Like the DAC value below, it is handed to
			// the held object exactly as written.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.InternalTGAttenuatorValue;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.InternalTGAttenuatorValue = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for InternalTGBandLock
		public int InternalTGBandLock
		{
			// An int forward, separate from BandLock and LOBandLock. Writing it through the
			// wrapper touches only InternalTGBandLock of the held object.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.InternalTGBandLock;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.InternalTGBandLock = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for InternalTGBridgeChannel
		public int InternalTGBridgeChannel
		{
			// An int forward. A channel number such as 2 is assigned as 2, with no check that the
			// channel exists.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.InternalTGBridgeChannel;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.InternalTGBridgeChannel = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for InternalTGDACValue
		public int InternalTGDACValue
		{
			// An int forward. For example, 1000 or -1 is assigned unchanged, since the wrapper
			// applies no range of its own.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.InternalTGDACValue;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.InternalTGDACValue = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for InternalTGState
		public bool InternalTGState
		{
			// A bool forward. TGState further down is a separate member, and the wrapper does
			// nothing to keep the two in step.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.InternalTGState;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.InternalTGState = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for InternalTGTemperatureGainSwitch
		public bool InternalTGTemperatureGainSwitch
		{
			// A bool forward. Reads and writes call the held object every time, with nothing
			// cached.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.InternalTGTemperatureGainSwitch;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.InternalTGTemperatureGainSwitch = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for IOBCustomOutput
		public int IOBCustomOutput
		{
			// An int forward. Any bit pattern in the int, negative values included, is passed on
			// as given.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.IOBCustomOutput;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.IOBCustomOutput = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for LISNType
		public LISNType LISNType
		{
			// An enum forward. ProtectiveEarthMode and the transceiver and user-port members
			// further down are each forwarded alone, with no cross-check against this type.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.LISNType;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.LISNType = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for LOBandLock
		public int LOBandLock
		{
			// An int forward, separate from BandLock above. Setting 0 here runs p.LOBandLock = 0
			// and writes nothing else.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.LOBandLock;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.LOBandLock = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for LOMode
		public LOMode LOMode
		{
			// An enum forward with no translation. The wrapper does not consult ParkLO or
			// ParkLOFrequency.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.LOMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.LOMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for LowBandSwitchBypass
		public bool LowBandSwitchBypass
		{
			// A bool forward. On a wrapper built from null, the first access throws
			// NullReferenceException.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.LowBandSwitchBypass;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.LowBandSwitchBypass = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ManualTrackDelayTime
		public double ManualTrackDelayTime
		{
			// A double forward. The wrapper turns no other setting on when a time is written here.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ManualTrackDelayTime;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ManualTrackDelayTime = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for MechanicalAttenuatorBypass
		public bool MechanicalAttenuatorBypass
		{
			// A bool forward. Like ElecAttBypass, it is independent of the matching attenuation
			// value within this wrapper.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.MechanicalAttenuatorBypass;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.MechanicalAttenuatorBypass = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for MechAttenuation
		public double MechAttenuation
		{
			// A double forward. A write of 20.0 becomes p.MechAttenuation = 20.0, with no rounding
			// to any step size here.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.MechAttenuation;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.MechAttenuation = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for MixerSetup
		public ExternalMixing.MixerSetup MixerSetup
		{
			// An ExternalMixing.MixerSetup reference, handed through as the same reference.
			// Changes made to the returned object act on whatever object the held member returned.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.MixerSetup;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			// The setter passes the caller's MixerSetup reference on unchanged, null included.
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.MixerSetup = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for NarrowBurstTrigger
		public bool NarrowBurstTrigger
		{
			// A bool forward. RelativeWBBurstTrigger below is a separate member, and setting one
			// here does not clear the other.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.NarrowBurstTrigger;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.NarrowBurstTrigger = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for NoiseCorrectionLimit
		public double NoiseCorrectionLimit
		{
			// A double forward, unchecked. NoiseCorrectionOn is not read, so a limit can be
			// written while correction is off.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.NoiseCorrectionLimit;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.NoiseCorrectionLimit = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for NoiseCorrectionOn
		public bool NoiseCorrectionOn
		{
			// A bool forward that changes only NoiseCorrectionOn of the held object.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.NoiseCorrectionOn;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.NoiseCorrectionOn = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for NoiseFactorBucketsRequested
		public bool NoiseFactorBucketsRequested
		{
			// A bool forward. Reading it on an empty wrapper throws instead of reporting false.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.NoiseFactorBucketsRequested;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.NoiseFactorBucketsRequested = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for NumDetectors
		public int NumDetectors
		{
			// An int forward, with no check against the three numbered DetectorMode and VideoBW
			// slots. For example, 5 or 0 is passed on as given.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.NumDetectors;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.NumDetectors = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ParkLO
		public ParkLOMode ParkLO
		{
			// The ParkLOMode value moves through unchanged. ParkLOFrequency below is a separate
			// member.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ParkLO;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ParkLO = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ParkLOFrequency
		public double ParkLOFrequency
		{
			// A double forward, whatever ParkLO is set to. The wrapper reads no other member.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ParkLOFrequency;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ParkLOFrequency = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ParkPreselector
		public bool ParkPreselector
		{
			// A bool forward. The wrapper keeps no relation between this and UsePreSelector or
			// PreSelectorOffset.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ParkPreselector;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ParkPreselector = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for PreAmpMode
		public PreAmpMode PreAmpMode
		{
			// An enum forward. VarPreampGain and ExternalRxPreampOn are separate members and are
			// not touched when this one is set.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.PreAmpMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.PreAmpMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for PreSelectorOffset
		public double PreSelectorOffset
		{
			// A double forward. An offset of -2.5 is assigned as -2.5, with no bounds applied
			// here.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.PreSelectorOffset;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.PreSelectorOffset = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ProtectiveEarthMode
		public LISNPEarth ProtectiveEarthMode
		{
			// The property ProtectiveEarthMode carries a LISNPEarth value, which the wrapper
			// forwards unchanged.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ProtectiveEarthMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ProtectiveEarthMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for PxiTriggerOutput
		public TriggerOutType PxiTriggerOutput
		{
			// The TriggerOutType value is forwarded unchanged. PxiTriggerOutputIndex and
			// PxiTriggerOutputPolarity below are separate members with their own forwards.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.PxiTriggerOutput;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.PxiTriggerOutput = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for PxiTriggerOutputIndex
		public int PxiTriggerOutputIndex
		{
			// An int forward. An index such as 7 is assigned as given, with no check that it names
			// an existing output.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.PxiTriggerOutputIndex;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.PxiTriggerOutputIndex = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for PxiTriggerOutputPolarity
		public TriggerOutPolarity PxiTriggerOutputPolarity
		{
			// A TriggerOutPolarity forward. The same enum type serves the Trigger1 and Trigger2
			// polarities further down, but each property maps only to its own held member.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.PxiTriggerOutputPolarity;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.PxiTriggerOutputPolarity = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}

		// Property Implementation for RBWType
		public RBWType RBWType
		{
			// An enum forward. ResolutionBW below is a double in a separate member and is not
			// changed here.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.RBWType;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.RBWType = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for RefLevel
		public double RefLevel
		{
			// A double forward. ScalePerDiv and ScaleType are not read, so a level of, say, -10.0
			// goes through whatever scale is set.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.RefLevel;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.RefLevel = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for RelativeWBBurstTrigger
		public bool RelativeWBBurstTrigger
		{
			// A bool forward. Its peak hold time below is a separate member.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.RelativeWBBurstTrigger;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.RelativeWBBurstTrigger = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for RelativeWBBurstTriggerPeakHoldTime
		public double RelativeWBBurstTriggerPeakHoldTime
		{
			// A double forward. A zero or negative hold time is passed on unchecked.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.RelativeWBBurstTriggerPeakHoldTime;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.RelativeWBBurstTriggerPeakHoldTime = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for Repeat
		public bool Repeat
		{
			// A bool forward. The wrapper runs no loop of its own; it only passes the flag on to
			// the held object.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.Repeat;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.Repeat = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ResolutionBW
		public double ResolutionBW
		{
			// A double forward. For example, 1e3 written here is assigned as 1e3, with no snapping
			// to allowed bandwidth steps in the wrapper.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ResolutionBW;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ResolutionBW = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ResourceHandle
		public System.Guid ResourceHandle
		{
			// A System.Guid value, copied as a struct on the way in and out. The wrapper does not
			// look it up or check that it refers to anything.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ResourceHandle;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ResourceHandle = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for RFPresel_BandLock
		public RFPresel_BandLockEnum RFPresel_BandLock
		{
			// An RFPresel_BandLockEnum forward. The RF preselector members through
			// RFPreselStepMode are each forwarded independently of UseRFPreselector.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.RFPresel_BandLock;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.RFPresel_BandLock = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for RFPresel_CalPath
		public RFPresel_CalPathEnum RFPresel_CalPath
		{
			// An RFPresel_CalPathEnum forward, with no mapping between values.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.RFPresel_CalPath;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.RFPresel_CalPath = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for RFPresel_DDSFrequency
		public double RFPresel_DDSFrequency
		{
			// A double forward with no range check, so any value, including NaN, is passed to the
			// held object.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.RFPresel_DDSFrequency;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.RFPresel_DDSFrequency = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for RFPresel_Filter_Selection
		public RFPresel_Filter_Selection RFPresel_Filter_Selection
		{
			// The property and its type share the name RFPresel_Filter_Selection. The value is
			// forwarded unchanged.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.RFPresel_Filter_Selection;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.RFPresel_Filter_Selection = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for RFPresel_FilterTuningFrequency
		public double RFPresel_FilterTuningFrequency
		{
			// A double forward, independent of RFPresel_DDSFrequency above. Writing one here never
			// writes the other.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.RFPresel_FilterTuningFrequency;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.RFPresel_FilterTuningFrequency = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for RFPreselStepMode
		public bool RFPreselStepMode
		{
			// A bool forward. On an empty wrapper the setter throws before any value is stored.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.RFPreselStepMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.RFPreselStepMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ScalePerDiv
		public double ScalePerDiv
		{
			// A double forward. For example, 10.0 is assigned as 10.0, and the wrapper does not
			// check it against ScaleType.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ScalePerDiv;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ScalePerDiv = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ScaleType
		public ScaleType ScaleType
		{
			// An enum forward. Changing the scale type here does not rescale RefLevel or
			// ScalePerDiv within the wrapper.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ScaleType;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ScaleType = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for SecondInputAttenuation
		public double SecondInputAttenuation
		{
			// A double forward, separate from ElecAttenuation and MechAttenuation. Writing here
			// touches only this member.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.SecondInputAttenuation;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.SecondInputAttenuation = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for SetupOnly
		public bool SetupOnly
		{
			// A bool forward. The wrapper itself neither starts nor skips anything, so the effect
			// of the flag is up to code that reads the held object.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.SetupOnly;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.SetupOnly = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for SignalInput
		public SignalInput SignalInput
		{
			// An enum forward. ExternalRxInSwitch above is another member and is not updated along
			// with this one.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.SignalInput;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.SignalInput = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for SoftwareImageSuppressionInfo
		public IList<SweptBuckets.SoftwareImageSuppressionInfo> SoftwareImageSuppressionInfo
		{
			// An IList of SweptBuckets.SoftwareImageSuppressionInfo, passed by reference both
			// ways. The wrapper makes no copy and no read-only view, so adding to or removing from
			// the returned list acts on that same list object.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.SoftwareImageSuppressionInfo;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			// The list given is passed on as the same IList instance. A read-only list, an array
			// viewed as an IList, or null goes through unchanged.
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.SoftwareImageSuppressionInfo = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for SoftwarePreselectedBandwidth
		public SWPreselectedBandwidth SoftwarePreselectedBandwidth
		{
			// The property name and its type, SWPreselectedBandwidth, differ. The value is
			// forwarded without mapping.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.SoftwarePreselectedBandwidth;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.SoftwarePreselectedBandwidth = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for Span
		public double Span
		{
			// A double forward. For example, Span = 0 is passed on as 0, and the wrapper changes
			// neither CompensateZeroSpanTriggerDelay nor any other member because of it.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.Span;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.Span = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for StimulusResponse
		public bool StimulusResponse
		{
			// A bool forward, independent of the TG members. Setting it here enables nothing else.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.StimulusResponse;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.StimulusResponse = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for StripChartMode
		public bool StripChartMode
		{
			// A bool forward. UpdateInterval is not read or written alongside it.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.StripChartMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.StripChartMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for SweepAccuracyMode
		public bool SweepAccuracyMode
		{
			// A bool forward. SweepTime and AutoSweepTime are separate forwards and are not
			// changed here.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.SweepAccuracyMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.SweepAccuracyMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}

		// Property Implementation for SweepIdentifier
		public System.Guid SweepIdentifier
		{
			// A System.Guid forwarded by value. The wrapper creates no new Guid, so a Clone of the
			// wrapper keeps whatever identifier SweptBucketsParameters.Clone leaves in the copy.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.SweepIdentifier;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}	
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.SweepIdentifier = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for SweepTime
		public double SweepTime
		{
			// A double forward. For example, 0.1 is assigned as 0.1 whatever AutoSweepTime holds,
			// since the wrapper reads no rule before writing.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.SweepTime;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.SweepTime = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TGAmplitudeStart
		public double TGAmplitudeStart
		{
			// TGAmplitudeStart and TGAmplitudeStop are separate forwards. A start above the stop,
			// such as 0.0 and -10.0, is passed on without a check.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TGAmplitudeStart;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TGAmplitudeStart = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TGAmplitudeStop
		public double TGAmplitudeStop
		{
			// Counterpart of TGAmplitudeStart. A write here assigns only the stop value of the
			// held object.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TGAmplitudeStop;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TGAmplitudeStop = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TGFrequencyStart
		public double TGFrequencyStart
		{
			// The start and stop frequencies are forwarded one at a time. The wrapper neither
			// orders them nor checks that start is below stop, so setting 2e9 and then a stop of
			// 1e9 is passed on exactly as written.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TGFrequencyStart;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TGFrequencyStart = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TGFrequencyStop
		public double TGFrequencyStop
		{
			// Counterpart of TGFrequencyStart, with the same unchecked forward.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TGFrequencyStop;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TGFrequencyStop = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TGOffset
		public double TGOffset
		{
			// A double forward. An offset of -1.5 is assigned as -1.5, with no bound applied here.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TGOffset;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TGOffset = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TGRFOn
		public bool TGRFOn
		{
			// A bool forward. TGState and InternalTGState are other members and are not updated
			// with it.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TGRFOn;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TGRFOn = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TGSelectedSource
		public CompatibleSource TGSelectedSource
		{
			// The CompatibleSource value is forwarded unchanged, and whatever kind of type it is,
			// the wrapper adds no copy of its own.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TGSelectedSource;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TGSelectedSource = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TGState
		public bool TGState
		{
			// A bool forward. On a wrapper built from null, both accessors throw
			// NullReferenceException.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TGState;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TGState = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TGTriggerSource
		public SourceTriggerSource TGTriggerSource
		{
			// The type is SourceTriggerSource, not TriggerSource. This member is separate from
			// TriggerSource below, and only this one is written.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TGTriggerSource;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TGTriggerSource = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for Transceiver1Mode
		public LISNTransceiverMode Transceiver1Mode
		{
			// Transceiver1Mode and Transceiver2Mode share the LISNTransceiverMode type, and each
			// forwards only to its own numbered member. TransceiverMode below is a bool and
			// separate again.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.Transceiver1Mode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.Transceiver1Mode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for Transceiver2Mode
		public LISNTransceiverMode Transceiver2Mode
		{
			// The second transceiver slot. A write here never reaches Transceiver1Mode.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.Transceiver2Mode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.Transceiver2Mode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TransceiverMode
		public bool TransceiverMode
		{
			// A bool, unlike the two numbered members above. The wrapper forwards it without
			// relating it to them.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TransceiverMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TransceiverMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for Trigger1Output
		public TriggerOutType Trigger1Output
		{
			// A TriggerOutType forward. The Trigger1 and Trigger2 outputs and polarities are four
			// separate members, each mapped one to one.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.Trigger1Output;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.Trigger1Output = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for Trigger1OutputPolarity
		public TriggerOutPolarity Trigger1OutputPolarity
		{
			// A TriggerOutPolarity forward for the first trigger output only.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.Trigger1OutputPolarity;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.Trigger1OutputPolarity = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for Trigger2Output
		public TriggerOutType Trigger2Output
		{
			// A TriggerOutType forward for the second output. Setting it leaves Trigger1Output
			// alone within the wrapper.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.Trigger2Output;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.Trigger2Output = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for Trigger2OutputPolarity
		public TriggerOutPolarity Trigger2OutputPolarity
		{
			// The polarity for the second output, forwarded unchanged.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.Trigger2OutputPolarity;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.Trigger2OutputPolarity = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TriggerDelay
		public double TriggerDelay
		{
			// A double forward. TriggerDelayMode below is not checked, so a delay of, say, 0.002
			// can be written while the mode flag is false.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TriggerDelay;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TriggerDelay = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TriggerDelayMode
		public bool TriggerDelayMode
		{
			// A bool forward, separate from the TriggerDelay value.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TriggerDelayMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TriggerDelayMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TriggerGlitchMaskHigh
		public double TriggerGlitchMaskHigh
		{
			// As with the gate and frame masks, the high and low trigger masks are forwarded
			// separately, with no ordering check.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TriggerGlitchMaskHigh;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TriggerGlitchMaskHigh = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TriggerGlitchMaskLow
		public double TriggerGlitchMaskLow
		{
			// Writes only TriggerGlitchMaskLow of the held object.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TriggerGlitchMaskLow;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TriggerGlitchMaskLow = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TriggerHoldoff
		public double TriggerHoldoff
		{
			// A double forward. Holdoff here has a lowercase o, unlike GateHoldOff above, and each
			// name maps only to the same-named member of the held object.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TriggerHoldoff;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TriggerHoldoff = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TriggerHoldoffMode
		public bool TriggerHoldoffMode
		{
			// A bool forward, unlike GateHoldOffMode, which is an enum. It is independent of
			// TriggerHoldoff.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TriggerHoldoffMode;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TriggerHoldoffMode = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TriggerLevel
		public double TriggerLevel
		{
			// A double forward. A level of -20.0 is assigned as -20.0, with no unit change or
			// clamp here.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TriggerLevel;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TriggerLevel = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TriggerSlope
		public TriggerSlope TriggerSlope
		{
			// An enum forward. GateSlope is a separate member of a different type.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TriggerSlope;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TriggerSlope = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TriggerSource
		public TriggerSource TriggerSource
		{
			// An enum forward. The TV trigger members below are not written when the source is set
			// here.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TriggerSource;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TriggerSource = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TVTriggerField
		public TVTriggerField TVTriggerField
		{
			// An enum forward. The TV trigger members are each forwarded alone, and none of them
			// reads TriggerSource.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TVTriggerField;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TVTriggerField = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TVTriggerLine
		public int TVTriggerLine
		{
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TVTriggerLine;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TVTriggerLine = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TVTriggerSource
		public TVTriggerSource TVTriggerSource
		{
			// The enum type TVTriggerSource is separate from TriggerSource. The value is forwarded
			// unchanged.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TVTriggerSource;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TVTriggerSource = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TVTriggerStandard
		public TVTriggerStandard TVTriggerStandard
		{
			// An enum forward. Changing the standard here does not recheck TVTriggerLine.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TVTriggerStandard;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TVTriggerStandard = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for UpdateInterval
		public double UpdateInterval
		{
			// A double forward. A zero or negative interval is not rejected here.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.UpdateInterval;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.UpdateInterval = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for UseACP
		public bool UseACP
		{
			// A bool forward, separate from IFMixACPFilter above.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.UseACP;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.UseACP = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for UseExternalSwitchBox
		public bool UseExternalSwitchBox
		{
			// A bool forward. The wrapper opens no device and checks nothing; it only passes the
			// flag on.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.UseExternalSwitchBox;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.UseExternalSwitchBox = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for UsePreSelector
		public bool UsePreSelector
		{
			// A bool forward. PreSelector here has a capital S, unlike UseRFPreselector below;
			// they are two members, and each maps to its own name.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.UsePreSelector;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.UsePreSelector = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for UseRFPreselector
		public bool UseRFPreselector
		{
			// A bool forward. The RFPresel_ members above are not changed when it is set.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.UseRFPreselector;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.UseRFPreselector = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for UserPort1Direction
		public LISNUserPortDirection UserPort1Direction
		{
			// UserPort1Direction and UserPort2Direction carry LISNUserPortDirection, while
			// UserPortDirection below is a bool. The three are separate forwards.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.UserPort1Direction;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.UserPort1Direction = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for UserPort2Direction
		public LISNUserPortDirection UserPort2Direction
		{
			// The second numbered port direction. A write here touches only UserPort2Direction.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.UserPort2Direction;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.UserPort2Direction = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for UserPortDirection
		public bool UserPortDirection
		{
			// The bool member, forwarded without relating it to the two numbered directions above.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.UserPortDirection;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.UserPortDirection = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for UserPortLine
		public UserPortLine UserPortLine
		{
			// The UserPortLine type and the property share one name. This member is separate from
			// CustomUserPortLine, the int above.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.UserPortLine;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.UserPortLine = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for VarPreampGain
		public double VarPreampGain
		{
			// A double forward. PreAmpMode is not read, so a gain can be written whatever the
			// mode.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.VarPreampGain;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.VarPreampGain = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for VBWAverageType1
		public VBWAverageType VBWAverageType1
		{
			// VBWAverageType1 to VBWAverageType3 match VideoBW1 to VideoBW3 and DetectorMode1 to
			// DetectorMode3 only by number in their names. The wrapper forwards each one alone.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.VBWAverageType1;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.VBWAverageType1 = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for VBWAverageType2
		public VBWAverageType VBWAverageType2
		{
			// The second averaging slot, forwarded unchanged.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.VBWAverageType2;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.VBWAverageType2 = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}

		// Property Implementation for VBWAverageType3
		public VBWAverageType VBWAverageType3
		{
			// The third averaging slot. It is written even when NumDetectors is below 3, since
			// nothing here checks it.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.VBWAverageType3;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.VBWAverageType3 = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}

		// Property Implementation for VideoBW1
		public double VideoBW1
		{
			// A double forward. For example, 100.0 is assigned as 100.0, with no check against
			// ResolutionBW.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.VideoBW1;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.VideoBW1 = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for VideoBW2
		public double VideoBW2
		{
			// The second video bandwidth slot, forwarded unchanged and on its own.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.VideoBW2;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.VideoBW2 = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}

		// Property Implementation for VideoBW3
		public double VideoBW3
		{
			// The third slot. As with the others, NaN or a negative value is passed on.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.VideoBW3;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.VideoBW3 = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for YtfLowNoise
		public bool YtfLowNoise
		{
			// A bool forward. On an empty wrapper, a read throws InvalidOperationException.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.YtfLowNoise;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.YtfLowNoise = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}

		// Property Implementation for ClientName
		public string ClientName
		{
			// A string forward. Null or any text is passed on unchecked.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ClientName;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.ClientName = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for RequestID
		public System.Guid RequestID
		{
			// A System.Guid forwarded by value. The wrapper does not generate a new one on Clone,
			// so a clone keeps whatever SweptBucketsParameters.Clone gives it.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.RequestID;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.RequestID = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}

		// Property Implementation for Guid
		public System.Guid Guid
		{
			// A System.Guid forwarded by value. It is separate from RequestID, SweepIdentifier and
			// ResourceHandle, and writing one of them here never writes another.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.Guid;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.Guid = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for AbortRequested
		public bool AbortRequested
		{
			// A bool forward with no lock in the wrapper. A write here is one plain property
			// assignment on the held object, and how that behaves across threads depends on that
			// object alone.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.AbortRequested;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.AbortRequested = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for Algorithm
		public IPhysicsAlgorithm Algorithm
		{
			// An IPhysicsAlgorithm reference, passed through as is. The wrapper neither copies nor
			// checks it.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.Algorithm;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			// Null is forwarded like any other reference. The wrapper itself still holds only
			// m_SweptBucketsParameters and m_selector afterwards.
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.Algorithm = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for ClientVersion
		public IVersion ClientVersion
		{
			// Only a getter exists here, so ClientVersion cannot be assigned through this wrapper.
			// The IVersion reference is returned as the held object gives it.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.ClientVersion;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for CurrentIndex
		public int CurrentIndex
		{
			// An int forward. The wrapper does not check it against TotalCount, so an index of 5
			// with a total of 3 is passed on as is.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.CurrentIndex;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.CurrentIndex = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Property Implementation for TotalCount
		public int TotalCount
		{
			// An int forward. Zero or negative counts are handed to the held object unchanged.
			get
			{
				switch (m_selector)
				{
					case 0:
						return m_SweptBucketsParameters.TotalCount;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
			set
			{
				switch (m_selector)
				{
					case 0:
						m_SweptBucketsParameters.TotalCount = value;
						break;
					default:
						throw new InvalidOperationException("Contained type does not implement");
				}
			}
		}


		// Implementation of Implements()
		public bool Implements( string propertyName )
		{
			// Unlike the properties, this method answers an empty wrapper instead of throwing.
			switch ( m_selector )
			{
				case 0:
					// If the wrapper was built with a null argument, the selector is 0 but m_SweptBucketsParameters is
					// null, and GetType here throws NullReferenceException.
					System.Type t = m_SweptBucketsParameters.GetType();
					// GetProperty(string) searches the public instance and static properties of
					// the runtime type, matching the name case-sensitively. It throws
					// ArgumentNullException for a null name, and AmbiguousMatchException when that
					// type has more than one property of that name, for example one hidden with
					// new in a derived class. Because it looks at the runtime type of m_SweptBucketsParameters, a
					// subclass of SweptBucketsParameters can report properties this wrapper does
					// not forward. A true answer says only that the held object has the property,
					// not that this wrapper has it.
					return t.GetProperty(propertyName) != null;
				// An empty wrapper answers false for every name, null included, because this
				// branch never looks at propertyName.
				default:
					return false;
			}
		}

		// Implementation of Clone()
		public object Clone()
		{
			// Built with the void constructor, so the copy starts empty at -1 and takes the
			// forwarding mode only through the next assignment.
			SweptAcquisitionParameters newObj = new SweptAcquisitionParameters();
			// Copied before the held object is cloned, so the copy's mode matches the source even
			// when the held object is null.
			newObj.m_selector = this.m_selector;
			// Only a held object is cloned. A wrapper built with the void constructor gives a copy
			// that is empty in the same way: selector -1, m_SweptBucketsParameters null, every access refused. A
			// wrapper built with a null argument gives a copy with selector 0 and m_SweptBucketsParameters null.
			if (this.m_SweptBucketsParameters != null)
			{
				// The as cast leaves m_SweptBucketsParameters of the copy null when Clone returns an object that is
				// not a SweptBucketsParameters. The selector copied above stays 0 in that case, so
				// the copy's members then reach through a null reference and throw
				// NullReferenceException rather than InvalidOperationException.
				newObj.m_SweptBucketsParameters = m_SweptBucketsParameters.Clone() as PelraRel.SAPhysics.SweptBuckets.SweptBucketsParameters;
			}
			// The result is always a new wrapper, never this one. Whether its m_SweptBucketsParameters shares any
			// state with the source depends entirely on SweptBucketsParameters.Clone, not on this
			// method.
			return newObj;
		}
	
		// Implementation of Recall( )
		public void Recall( string filename )
		{
			switch ( m_selector )
			{
				case 0:
					// The file name is passed on without any check. Any exception thrown while
					// reading propagates to the caller unchanged. m_SweptBucketsParameters is not replaced here, so
					// every change comes from Recall acting on the object already held, and
					// anything sharing that object sees the recalled values too.
					m_SweptBucketsParameters.Recall( filename );
					break;
				// An empty wrapper throws here without looking at filename.
				default:
					throw new InvalidOperationException("Contained type does not implement");
			}
		}

		// Implementation of ToString()
		public override string ToString()
		{
			// Because this override throws for an empty wrapper, formatting such a wrapper with
			// string interpolation or string.Concat also throws, rather than printing a type name.
			switch (m_selector)
			{
				case 0:
					// The text is whatever the held object's ToString returns; the wrapper adds no
					// prefix.
					return m_SweptBucketsParameters.ToString();
				default:
					throw new InvalidOperationException("Contained type does not implement");
			}
		}

		// Implementation of ContainedObject()
		public object ContainedObject()
		{
			switch (m_selector)
			{
				case 0:
					// The held reference itself, not a copy. A caller can cast it back to
					// SweptBucketsParameters and change it, and every forward in this wrapper then
					// sees the change. A wrapper built from a null argument returns null here
					// instead of throwing.
					return m_SweptBucketsParameters;	
				default:
					throw new InvalidOperationException("Contained type does not implement");
			}
		}
	}
}
