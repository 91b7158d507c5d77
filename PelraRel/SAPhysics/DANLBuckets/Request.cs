/*
 * Builds a DANL buckets measurement request. The constructor creates DANLBucketsParameters, gives
 * every setting a default, then sets up client event support with the parameters' Guid. After
 * that, each public property reads and writes straight through to the parameters object without
 * checks. Complete handlers are passed to the algorithm under the same Guid, but only if the
 * algorithm implements IDANLBucketsEventsAlgorithm. ToString writes one "Name=value" line per
 * setting, and ParsePropertyFromString reads a single name and value back into the matching
 * property.
 */
using System;

namespace PelraRel.SAPhysics.DANLBuckets
{
	public class DANLBucketsRequest : PelraRel.Physics.PhysicsRequest, IDANLBucketsRequest6
	{
		public bool notifyFlag;
		#region Properties
		public DANLBucketsParameters PhysicsParameters
		{
			get { return m_Parameters as DANLBucketsParameters; }
		}

		/// <summary>
		/// applies device settings but doesn't trigger measurements
		/// </summary>
		public CompleteEventArgs PreviewSettings()
		{
			// The algorithm receives a clone rather than the live parameters. The as cast returns
			// null if the algorithm hands back anything other than CompleteEventArgs.
			return m_algorithm.PreviewSettings(m_Parameters.Clone() as PelraRel.Physics.PhysicsParameters) as CompleteEventArgs;
		}

		#endregion
	
		#region Events
		public event CompleteEventHandler Complete
		{
			add
			{
				lock(m_eventLock)
				{
					// Because of the as cast, an algorithm that lacks the events interface makes
					// add and remove silently do nothing, so the handler is never attached through
					// this request.
					IDANLBucketsEventsAlgorithm eventsAlgorithm = m_algorithm as IDANLBucketsEventsAlgorithm;
					if(eventsAlgorithm != null)
					{
						// Add and remove both key the handler by PhysicsParameters.Guid, so
						// removal finds it only if that Guid has not changed in between.
						eventsAlgorithm.AddCompleteEventHandler(value, PhysicsParameters.Guid);
					}
				}
			}
			remove
			{
				lock(m_eventLock)
				{
					IDANLBucketsEventsAlgorithm eventsAlgorithm = m_algorithm as IDANLBucketsEventsAlgorithm;
					if(eventsAlgorithm != null)
					{
						eventsAlgorithm.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
					}
				}
			}
		}
		#endregion

		#region Constructors
		public DANLBucketsRequest(PelraRel.Physics.IPhysicsAlgorithm algorithm)
			: base(algorithm)
		{
			// The parameters object must exist before the defaults below are written and before
			// the client event support reads its Guid.
			m_Parameters = new DANLBucketsParameters();
			// Once the algorithm is attached, every setting gets a default so the request is
			// usable without setting each property. A caller that changes only CenterFrequency
			// still gets Span 1000000, SweepTime .001 and 1001 data points. The defaults are
			// written to PhysicsParameters directly, which matches the wrapper properties since
			// those only forward.
			m_Parameters.Algorithm = m_algorithm;
			(PhysicsParameters).CenterFrequency  =5.0E7;
			(PhysicsParameters).Span  =1000000;
			(PhysicsParameters).SweepTime  =.001;
			(PhysicsParameters).DataAmount  =1001;
			(PhysicsParameters).MechAttenuation  =10;
			(PhysicsParameters).ElecAttenuation  =0;
			(PhysicsParameters).ElecAttBypass = true;
			(PhysicsParameters).PreAmpMode  = PelraRel.Physics.PreAmpMode.Off;
			(PhysicsParameters).UsePreSelector  =true;
			(PhysicsParameters).IFGainState  =false;
			(PhysicsParameters).FFTorSwept  =0;
			(PhysicsParameters).NumDetectors  =1;
			(PhysicsParameters).DetectorMode1 = PelraRel.Physics.DetectorMode.RosenFell;
			(PhysicsParameters).DetectorMode2 = PelraRel.Physics.DetectorMode.RosenFell;
			(PhysicsParameters).DetectorMode3 = PelraRel.Physics.DetectorMode.RosenFell;
			(PhysicsParameters).AvgType = PelraRel.Physics.VBWAverageType.LogPowerAverage;
			(PhysicsParameters).VBW  =1E6;
			(PhysicsParameters).RBW  =1E6;
			(PhysicsParameters).RBWType  = PelraRel.Physics.RBWType.Gaussian;
			(PhysicsParameters).DCCoupled  =false;
			(PhysicsParameters).LowBandSwitchBypass  =false;
			(PhysicsParameters).UseRFPreselector  =false;
			(PhysicsParameters).SignalInput = PelraRel.Physics.SignalInput.FpMainRf;
			(PhysicsParameters).RFPresel_BandLock = PelraRel.Physics.RFPresel_BandLockEnum.None;
			(PhysicsParameters).ADCDither = PelraRel.Physics.ADCDitherMode.Off;
			(PhysicsParameters).SecondInputAttenuation  =20;
			(PhysicsParameters).RFPresel_Filter_Selection = PelraRel.Physics.RFPresel_Filter_Selection.Normal;
			(PhysicsParameters).ImageProtect = PelraRel.Physics.ImageProtectMode.Off;
			(PhysicsParameters).ImageShiftType = PelraRel.Physics.ImageShiftFrequency.None;
		
		// m_CompleteEventClient is built last, once the parameters and their Guid exist, and is
		// tied to the CompleteEventArgs result type.
		m_CompleteEventClient = new PelraRel.Physics.ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
		}
		#endregion
	
		#region IDANLBucketsParams4 Members
		/// <summary>
		/// Each setting below stores its value in PhysicsParameters unchanged. No range checks
		/// happen here, so a zero Span or a negative DataAmount is kept as given.
		/// </summary>
		public double CenterFrequency
		{
			set { PhysicsParameters.CenterFrequency = value;}
			get { return PhysicsParameters.CenterFrequency; }
		}

		public double Span
		{
			set { PhysicsParameters.Span = value;}
			get { return PhysicsParameters.Span; }
		}

		public double SweepTime
		{
			set { PhysicsParameters.SweepTime = value;}
			get { return PhysicsParameters.SweepTime; }
		}

		public int DataAmount
		{
			set { PhysicsParameters.DataAmount = value;}
			get { return PhysicsParameters.DataAmount; }
		}

		public double MechAttenuation
		{
			set { PhysicsParameters.MechAttenuation = value;}
			get { return PhysicsParameters.MechAttenuation; }
		}
	
		public double ElecAttenuation
		{
			set { PhysicsParameters.ElecAttenuation = value;}
			get { return PhysicsParameters.ElecAttenuation; }
		}

		public bool ElecAttBypass
		{
			set { PhysicsParameters.ElecAttBypass = value;}
			get { return PhysicsParameters.ElecAttBypass; }
		}

		public PelraRel.Physics.PreAmpMode PreAmpMode
		{
			set { PhysicsParameters.PreAmpMode = value;}
			get { return PhysicsParameters.PreAmpMode; }
		}

		public bool UsePreSelector
		{
			set { PhysicsParameters.UsePreSelector = value;}
			get { return PhysicsParameters.UsePreSelector; }
		}

		public bool IFGainState
		{
			set { PhysicsParameters.IFGainState = value;}
			get { return PhysicsParameters.IFGainState; }
		}

		public int FFTorSwept
		{
			set { PhysicsParameters.FFTorSwept = value;}
			get { return PhysicsParameters.FFTorSwept; }
		}

		/// <summary>
		/// NumDetectors defaults to 1, yet all three detector modes get a default, so DetectorMode1
		/// to DetectorMode3 each hold a value whatever the count.
		/// </summary>
		public int NumDetectors
		{
			set { PhysicsParameters.NumDetectors = value;}
			get { return PhysicsParameters.NumDetectors; }
		}

		public PelraRel.Physics.DetectorMode DetectorMode1
		{
			set { PhysicsParameters.DetectorMode1 = value;}
			get { return PhysicsParameters.DetectorMode1; }
		}

		public PelraRel.Physics.DetectorMode DetectorMode2
		{
			set { PhysicsParameters.DetectorMode2 = value;}
			get { return PhysicsParameters.DetectorMode2; }
		}

		public PelraRel.Physics.DetectorMode DetectorMode3
		{
			set { PhysicsParameters.DetectorMode3 = value;}
			get { return PhysicsParameters.DetectorMode3; }
		}

		public PelraRel.Physics.VBWAverageType AvgType
		{
			set { PhysicsParameters.AvgType = value;}
			get { return PhysicsParameters.AvgType; }
		}

		public double VBW
		{
			set { PhysicsParameters.VBW = value;}
			get { return PhysicsParameters.VBW; }
		}

		public double RBW
		{
			set { PhysicsParameters.RBW = value;}
			get { return PhysicsParameters.RBW; }
		}

		public PelraRel.Physics.RBWType RBWType
		{
			set { PhysicsParameters.RBWType = value;}
			get { return PhysicsParameters.RBWType; }
		}

		public bool DCCoupled
		{
			set { PhysicsParameters.DCCoupled = value;}
			get { return PhysicsParameters.DCCoupled; }
		}

		public bool LowBandSwitchBypass
		{
			set { PhysicsParameters.LowBandSwitchBypass = value;}
			get { return PhysicsParameters.LowBandSwitchBypass; }
		}

		public bool UseRFPreselector
		{
			set { PhysicsParameters.UseRFPreselector = value;}
			get { return PhysicsParameters.UseRFPreselector; }
		}
		public PelraRel.Physics.SignalInput SignalInput
		{
			set { PhysicsParameters.SignalInput = value;}
			get { return PhysicsParameters.SignalInput; }
		}
		public PelraRel.Physics.RFPresel_BandLockEnum RFPresel_BandLock
		{
			set { PhysicsParameters.RFPresel_BandLock = value;}
			get { return PhysicsParameters.RFPresel_BandLock; }
		}
		public PelraRel.Physics.ADCDitherMode ADCDither
		{
			set { PhysicsParameters.ADCDither = value;}
			get { return PhysicsParameters.ADCDither; }
		}
		public double SecondInputAttenuation
		{
			set { PhysicsParameters.SecondInputAttenuation = value;}
			get { return PhysicsParameters.SecondInputAttenuation; }
		}
		public PelraRel.Physics.RFPresel_Filter_Selection RFPresel_Filter_Selection
		{
			set { PhysicsParameters.RFPresel_Filter_Selection = value;}
			get { return PhysicsParameters.RFPresel_Filter_Selection; }
		}
		#endregion
	#region IDANLBucketsParams5 Members
		/// <summary>
		/// The Category attribute only groups these two image-protection settings for
		/// component-model tools such as a property grid; it does not change how they are stored.
		/// </summary>
		[System.ComponentModel.Category("ImageProtection")]
		public PelraRel.Physics.ImageProtectMode ImageProtect
		{
			set { PhysicsParameters.ImageProtect = value;}
			get { return PhysicsParameters.ImageProtect; }
		}

		[System.ComponentModel.Category("ImageProtection")]
		public PelraRel.Physics.ImageShiftFrequency ImageShiftType
		{
			set { PhysicsParameters.ImageShiftType = value;}
			get { return PhysicsParameters.ImageShiftType; }
		}

		#endregion

		/// <summary>
		/// Field initializers run before the constructor body, so this lock object exists before
		/// any handler can be added, even though it is declared below the event.
		/// </summary>
		private object m_eventLock	= new object();

		#region Overloads

		/// <summary>
		/// Lines come out in a fixed order under the exact names ParsePropertyFromString matches.
		/// Numbers use ToString with the current culture, and the parse side uses Double.Parse and
		/// Int32.Parse with the current culture, so text round-trips when written and read under
		/// the same culture. Under a dot-decimal culture the defaults give
		/// "CenterFrequency=50000000" and "SweepTime=0.001". Booleans print as True or False and
		/// enums as their names, and the parse methods accept both.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendLine(("CenterFrequency=" + CenterFrequency.ToString()));
			sb.AppendLine(("Span=" + Span.ToString()));
			sb.AppendLine(("SweepTime=" + SweepTime.ToString()));
			sb.AppendLine(("DataAmount=" + DataAmount.ToString()));
			sb.AppendLine(("MechAttenuation=" + MechAttenuation.ToString()));
			sb.AppendLine(("ElecAttenuation=" + ElecAttenuation.ToString()));
			sb.AppendLine(("ElecAttBypass=" + ElecAttBypass.ToString()));
			sb.AppendLine(("PreAmpMode=" + PreAmpMode.ToString()));
			sb.AppendLine(("UsePreSelector=" + UsePreSelector.ToString()));
			sb.AppendLine(("IFGainState=" + IFGainState.ToString()));
			sb.AppendLine(("FFTorSwept=" + FFTorSwept.ToString()));
			sb.AppendLine(("NumDetectors=" + NumDetectors.ToString()));
			sb.AppendLine(("DetectorMode1=" + DetectorMode1.ToString()));
			sb.AppendLine(("DetectorMode2=" + DetectorMode2.ToString()));
			sb.AppendLine(("DetectorMode3=" + DetectorMode3.ToString()));
			sb.AppendLine(("AvgType=" + AvgType.ToString()));
			sb.AppendLine(("VBW=" + VBW.ToString()));
			sb.AppendLine(("RBW=" + RBW.ToString()));
			sb.AppendLine(("RBWType=" + RBWType.ToString()));
			sb.AppendLine(("DCCoupled=" + DCCoupled.ToString()));
			sb.AppendLine(("LowBandSwitchBypass=" + LowBandSwitchBypass.ToString()));
			sb.AppendLine(("UseRFPreselector=" + UseRFPreselector.ToString()));
			sb.AppendLine(("SignalInput=" + SignalInput.ToString()));
			sb.AppendLine(("RFPresel_BandLock=" + RFPresel_BandLock.ToString()));
			sb.AppendLine(("ADCDither=" + ADCDither.ToString()));
			sb.AppendLine(("SecondInputAttenuation=" + SecondInputAttenuation.ToString()));
			sb.AppendLine(("RFPresel_Filter_Selection=" + RFPresel_Filter_Selection.ToString()));
			sb.AppendLine(("ImageProtect=" + ImageProtect.ToString()));
			sb.AppendLine(("ImageShiftType=" + ImageShiftType.ToString()));
			return sb.ToString();
		}

		/// <summary>
		/// Names are compared case-sensitively and the first match wins. A name that matches
		/// nothing leaves every setting unchanged and raises no error. A malformed value throws
		/// from its Parse call: FormatException for numbers and booleans, ArgumentException for
		/// unknown enum names. In either case that setting keeps its old value.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{
			if(String.Compare(name, "CenterFrequency") == 0)
				{
					CenterFrequency = Double.Parse(val);
				}
				else if(String.Compare(name, "Span") == 0)
				{
					Span = Double.Parse(val);
				}
				else if(String.Compare(name, "SweepTime") == 0)
				{
					SweepTime = Double.Parse(val);
				}
				else if(String.Compare(name, "DataAmount") == 0)
				{
					// DataAmount needs whole-number text: "1001" parses, while "1001.0" or "1e3"
					// throws FormatException.
					DataAmount = Int32.Parse(val);
				}
				else if(String.Compare(name, "MechAttenuation") == 0)
				{
					MechAttenuation = Double.Parse(val);
				}
				else if(String.Compare(name, "ElecAttenuation") == 0)
				{
					ElecAttenuation = Double.Parse(val);
				}
				else if(String.Compare(name, "ElecAttBypass") == 0)
				{
					// Boolean.Parse ignores case, so "true", "TRUE" and the "True" that ToString
					// writes all work.
					ElecAttBypass = Boolean.Parse(val);
				}
				else if(String.Compare(name, "PreAmpMode") == 0)
				{
					// Enum.Parse here is case-sensitive, so "off" fails where "Off" succeeds.
					// Numeric text such as "0" is also accepted.
					PreAmpMode = (PelraRel.Physics.PreAmpMode)Enum.Parse(typeof(PelraRel.Physics.PreAmpMode), (val));
				}
				else if(String.Compare(name, "UsePreSelector") == 0)
				{
					UsePreSelector = Boolean.Parse(val);
				}
				else if(String.Compare(name, "IFGainState") == 0)
				{
					IFGainState = Boolean.Parse(val);
				}
				else if(String.Compare(name, "FFTorSwept") == 0)
				{
					// FFTorSwept is read as an integer like DataAmount, so "0" works but "0.0"
					// throws.
					FFTorSwept = Int32.Parse(val);
				}
				else if(String.Compare(name, "NumDetectors") == 0)
				{
					NumDetectors = Int32.Parse(val);
				}
				else if(String.Compare(name, "DetectorMode1") == 0)
				{
					DetectorMode1 = (PelraRel.Physics.DetectorMode)Enum.Parse(typeof(PelraRel.Physics.DetectorMode), (val));
				}
				else if(String.Compare(name, "DetectorMode2") == 0)
				{
					DetectorMode2 = (PelraRel.Physics.DetectorMode)Enum.Parse(typeof(PelraRel.Physics.DetectorMode), (val));
				}
				else if(String.Compare(name, "DetectorMode3") == 0)
				{
					DetectorMode3 = (PelraRel.Physics.DetectorMode)Enum.Parse(typeof(PelraRel.Physics.DetectorMode), (val));
				}
				else if(String.Compare(name, "AvgType") == 0)
				{
					AvgType = (PelraRel.Physics.VBWAverageType)Enum.Parse(typeof(PelraRel.Physics.VBWAverageType), (val));
				}
				else if(String.Compare(name, "VBW") == 0)
				{
					VBW = Double.Parse(val);
				}
				else if(String.Compare(name, "RBW") == 0)
				{
					RBW = Double.Parse(val);
				}
				else if(String.Compare(name, "RBWType") == 0)
				{
					RBWType = (PelraRel.Physics.RBWType)Enum.Parse(typeof(PelraRel.Physics.RBWType), (val));
				}
				else if(String.Compare(name, "DCCoupled") == 0)
				{
					DCCoupled = Boolean.Parse(val);
				}
				else if(String.Compare(name, "LowBandSwitchBypass") == 0)
				{
					LowBandSwitchBypass = Boolean.Parse(val);
				}
				else if(String.Compare(name, "UseRFPreselector") == 0)
				{
					UseRFPreselector = Boolean.Parse(val);
				}
				else if( String.Compare(name, "SignalInput") == 0)
				{
					// SignalInput, RFPresel_BandLock and ADCDither follow the same enum pattern,
					// and their text must match the member names exactly as ToString writes them.
					SignalInput = (PelraRel.Physics.SignalInput)Enum.Parse(typeof(PelraRel.Physics.SignalInput), (val));
				}
				else if( String.Compare(name, "RFPresel_BandLock") == 0)
				{
					RFPresel_BandLock = (PelraRel.Physics.RFPresel_BandLockEnum)Enum.Parse(typeof(PelraRel.Physics.RFPresel_BandLockEnum), (val));
				}
				else if( String.Compare(name, "ADCDither") == 0)
				{
					ADCDither = (PelraRel.Physics.ADCDitherMode)Enum.Parse(typeof(PelraRel.Physics.ADCDitherMode), (val));
				}
				else if(String.Compare(name, "SecondInputAttenuation") == 0)
				{
					SecondInputAttenuation = Double.Parse(val);
				}
				else if( String.Compare(name, "RFPresel_Filter_Selection") == 0)
				{
					RFPresel_Filter_Selection = (PelraRel.Physics.RFPresel_Filter_Selection)Enum.Parse(typeof(PelraRel.Physics.RFPresel_Filter_Selection), (val));
				}
				else if(String.Compare(name, "ImageProtect") == 0)
				{
					// The two image-protection settings are handled last and, like the rest, only
					// when their exact name is given.
					ImageProtect = (PelraRel.Physics.ImageProtectMode)Enum.Parse(typeof(PelraRel.Physics.ImageProtectMode), (val));
				}
				else if(String.Compare(name, "ImageShiftType") == 0)
				{
					ImageShiftType = (PelraRel.Physics.ImageShiftFrequency)Enum.Parse(typeof(PelraRel.Physics.ImageShiftFrequency), (val));
				}
  
		}
		#endregion
	}

	#region EventHandlerShim

	public class EventShim : PelraRel.Physics.PhysicsResultShim
	{
		/// <summary>
		/// creates a CompleteEventHandler that trims the sender from the outside and calls the target method with the inner eventargs.
		/// </summary>
		static public CompleteEventHandler Create(CompleteEventHandler target)
		{
			// The returned handler comes entirely from EventShim1.Create; this class adds no
			// behavior of its own.
			return EventShim1.Create(target);
		}
	}
	#endregion
}
