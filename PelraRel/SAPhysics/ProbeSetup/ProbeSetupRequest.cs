using System;
using System.Threading;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.ProbeSetup
{
	/// <summary>
	/// Probe Setup Algorithm control
	/// </summary>
	public class ProbeSetupRequest : PhysicsRequest, IProbeSetupRequest
	{
		public bool notifyFlag;

		/// <summary>
		/// Physical parameters for Probe Setup
		/// </summary>
		public ProbeSetupParameters PhysicsParameters
		{
			get
			{
				return m_Parameters as ProbeSetupParameters;
			}
		}

		/// <summary>
		/// Returns waveform data from a zerospan measurement
		/// </summary>
		/// <param name="channel">
		/// Specifies the measurement_r channel. After measurement, this will be sequential starting at 0.
		/// </param>
		/// <param name="offset">
		/// Specifies an index into the memory of the measurement_r channel from where the data should be read.
		/// </param>
		/// <param name="length">
		/// Specifies the amount of data read from the measurement_r channel starting with index offset.
		/// </param>
		/// <param name="resourceHandle">
		/// Handle referencing data to read.
		/// </param>
		/// <returns>
		/// Waveform data from a zerospan measurement_r.
		/// </returns>
		public double[] DataRead(int channel, int offset, int length, Guid resourceHandle)
		{
			double[] retData = null;

			if(m_algorithm is IPhysicsAlgorithm2)
			{
				retData = ((IPhysicsAlgorithm2)m_algorithm).DataRead(channel, offset, length, resourceHandle);
			}

			return retData;
		}

		/// <summary>
		/// Returns waveform data from a zerospan measurement_r.
		/// </summary>
		/// <param name="channel">
		/// Specifies the measurement_r channel. After measurement, this will be sequential starting at 0.
		/// </param>
		/// <param name="offset">
		/// Specifies an index into the memory of the measurement_r channel from where the data should be read.
		/// </param>
		/// <param name="length">
		/// Specifies the amount of data read from the measurement_r channel starting with index offset.
		/// </param>
		/// <param name="resourceHandle">
		/// Handle referencing data to read.
		/// </param>
		/// <returns>
		/// Waveform data from a zerospan measurement_r.
		/// </returns>
		public float[] DataReadFloat(int channel, int offset, int length, Guid resourceHandle)
		{
			float[] retData = null;

			if(m_algorithm is IPhysicsAlgorithm2)
			{
				retData = ((IPhysicsAlgorithm2)m_algorithm).DataReadFloat(channel, offset, length, resourceHandle);
			}

			return retData;
		}

		/// <summary>
		/// Allows user to preview settings for probe setup and get unique information for the measurement_r.
		/// </summary >
		/// <returns>
		/// User instance of complete event args
		/// </returns> 
		public CompleteEventArgs PreviewSettings()
		{
			return m_algorithm.PreviewSettings(
				m_Parameters.Clone() as PhysicsParameters
				) as CompleteEventArgs;
		}

		/// <summary>
		/// Allows user to return information about the waveform length
		/// </summary >
		/// <value>
		/// Returns the length in sample points of the waveform of the corresponding measurement_r. 
		/// </value>
		public int DataReadLength()
		{
			int retData = 0;

			if(m_algorithm is IPhysicsAlgorithm2)
			{
				retData = ((IPhysicsAlgorithm2)m_algorithm).DataReadLength();
			}

			return retData;
		}


		private object m_eventLock = new object();

		public ProbeSetupRequest(IPhysicsAlgorithm algorithm) : base(algorithm)
		{
			m_Parameters = new ProbeSetupParameters();
			m_Parameters.Algorithm = m_algorithm;
			PhysicsParameters.Attenuation = new double[4]{1.0, 1.0, 1.0, 1.0};
			PhysicsParameters.Coupling = new ProbeCouplingEnum[4];
			PhysicsParameters.Offset = new double[4];
			PhysicsParameters.SetupProbe = new bool[4];
			PhysicsParameters.ClearCalibratioData = new bool[4];
			PhysicsParameters.ResourceHandle = Guid.Empty;
		}

		public double[] Attenuation
		{
			get
			{			
				return PhysicsParameters.Attenuation;
			}
			set
			{
				PhysicsParameters.Attenuation = value;
			}
		}

		public ProbeCouplingEnum[] Coupling
		{
			get
			{			
				return PhysicsParameters.Coupling;
			}
			set
			{		
				PhysicsParameters.Coupling = value;
			}
		}

		public double[] Offset
		{
			get
			{			
				return PhysicsParameters.Offset;
			}
			set
			{		
				PhysicsParameters.Offset = value;
			}
		}	

		public bool[] SetupProbe
		{
			get
			{			
				return PhysicsParameters.SetupProbe;
			}
			set
			{		
				PhysicsParameters.SetupProbe = value;
			}
		}

		public bool[] ClearCalibratioData
		{
			get
			{			
				return PhysicsParameters.ClearCalibratioData;
			}
			set
			{
				PhysicsParameters.ClearCalibratioData = value;
			}
		}

		public Guid ResourceHandle
		{
			get
			{			
				return PhysicsParameters.ResourceHandle;
			}
			set
			{
				PhysicsParameters.ResourceHandle = value;
			}
		}

		/// <summary>
		/// Adds delegate to algorithm dispatch for this measurement
		/// </summary>
		public event CompleteEventHandler Complete
		{
			add
			{
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    ((IProbeSetupEventsAlgorithm)m_algorithm).AddCompleteEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
			}
			remove
			{
				System.Threading.Monitor.Enter(m_eventLock);
				try
				{
					((IProbeSetupEventsAlgorithm)m_algorithm).RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
				}
				finally
				{
					System.Threading.Monitor.Exit(m_eventLock);
				}
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder requestString = new System.Text.StringBuilder();
			
			if(Attenuation == null)
			{
				requestString.Append("Attenuation=" + Environment.NewLine);
			}
			else
			{
				requestString.Append("Attenuation=");
				for(int i = 0; i < Attenuation.Length; i++)
					requestString.Append((i > 0 ? "," : "") + Attenuation[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
				requestString.Append(Environment.NewLine);
			}
			if(Coupling == null)
			{
				requestString.Append("Coupling=" + Environment.NewLine);
			}
			else
			{
				requestString.Append("Coupling=");
				for(int i = 0; i < Coupling.Length; i++)
					requestString.Append((i > 0 ? "," : "") + Coupling[i].ToString());
				requestString.Append(Environment.NewLine);
			}
			if(Offset == null)
			{
				requestString.Append("Offset=" + Environment.NewLine);
			}
			else
			{
				requestString.Append("Offset=");
				for(int i = 0; i < Offset.Length; i++)
					requestString.Append((i > 0 ? "," : "") + Offset[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
				requestString.Append(Environment.NewLine);
			}
			if(SetupProbe == null)
			{
				requestString.Append("SetupProbe=" + Environment.NewLine);
			}
			else
			{
				requestString.Append("SetupProbe=");
				for(int i = 0; i < SetupProbe.Length; i++)
					requestString.Append((i > 0 ? "," : "") + SetupProbe[i].ToString());
				requestString.Append(Environment.NewLine);
			}
			if(ClearCalibratioData == null)
			{
				requestString.Append("ClearCalibratioData=" + Environment.NewLine);
			}
			else
			{
				requestString.Append("ClearCalibratioData=");
				for(int i = 0; i < ClearCalibratioData.Length; i++)
					requestString.Append((i > 0 ? "," : "") + ClearCalibratioData[i].ToString());
				requestString.Append(Environment.NewLine);
			}
			requestString.Append("ResourceHandle=" + ResourceHandle.ToString() + Environment.NewLine);
			return requestString.ToString();
		}

		public override void ParsePropertyFromString(string name, string val)			
		{
			if (String.Compare(name, "Attenuation") == 0)
			{
				if (val == string.Empty)
				{
					Attenuation = null;
				}
				else
				{
					string[] strs = val.Split(',');
					if (Attenuation == null || Attenuation.Length != strs.Length)
					{
						Attenuation = new double[strs.Length];
					}
					for (int i = 0; i < Attenuation.Length; i++)
					{
						Attenuation[i] = Double.Parse(strs[i], System.Globalization.CultureInfo.InvariantCulture);
					}
				}
			}

			if (String.Compare(name, "Coupling") == 0)
			{
				if (val == string.Empty)
				{
					Coupling = null;
				}
				else
				{
					string[] strs = val.Split(',');
					if (Coupling == null || Coupling.Length != strs.Length)
					{
						Coupling = new ProbeCouplingEnum[strs.Length];
					}
					for (int i = 0; i < Coupling.Length; i++)
					{
						Coupling[i] = (ProbeCouplingEnum)Enum.Parse(typeof(ProbeCouplingEnum), strs[i]);
					}
				}
			}

			if (String.Compare(name, "Offset") == 0)
			{
				if (val == string.Empty)
				{
					Offset = null;
				}
				else
				{
					string[] strs = val.Split(',');
					if (Offset == null || Offset.Length != strs.Length)
					{
						Offset = new double[strs.Length];
					}
					for (int i = 0; i < Offset.Length; i++)
					{
						Offset[i] = Double.Parse(strs[i], System.Globalization.CultureInfo.InvariantCulture);
					}
				}
			}

			if (String.Compare(name, "SetupProbe") == 0)
			{
				if (val == string.Empty)
				{
					SetupProbe = null;
				}
				else
				{
					string[] strs = val.Split(',');
					if (SetupProbe == null || SetupProbe.Length != strs.Length)
					{
						SetupProbe = new bool[strs.Length];
					}
					for (int i = 0; i < SetupProbe.Length; i++)
					{
						SetupProbe[i] = Boolean.Parse(strs[i]);
					}
				}
			}

			if (String.Compare(name, "ClearCalibratioData") == 0)
			{
				if (val == string.Empty)
				{
					ClearCalibratioData = null;
				}
				else
				{
					string[] strs = val.Split(',');
					if (ClearCalibratioData == null || ClearCalibratioData.Length != strs.Length)
					{
						ClearCalibratioData = new bool[strs.Length];
					}
					for (int i = 0; i < ClearCalibratioData.Length; i++)
					{
						ClearCalibratioData[i] = Boolean.Parse(strs[i]);
					}
				}
			}

			if (String.Compare(name, "ResourceHandle") == 0)
			{
				ResourceHandle = new Guid(val);
			}
		}
	}
}
