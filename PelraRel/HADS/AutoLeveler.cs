using System;

using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using PelraRel.Physics;
using System.Threading.Tasks;




namespace HADS
{
	//************************************************************************
	// SearchSpace
	//************************************************************************
	/// <summary>
	/// Helper class that contains the states to search over.
	/// </summary>
	public class SearchSpace
	{
		//========================================================================
		// State
		//========================================================================
		/// <summary>
		/// Helper class that represents one possible setting for the hardware.
		/// </summary>
		public class State : IRFStateContainer
		//========================================================================
		{
			/// <summary>
			/// The AutoFEGain setting that we'll use when setting up the
			/// analyzer.
			/// </summary>
			private double m_AutoFEGain = 0;

			/// <summary>
			/// Is the preamp enabled?
			/// </summary>
			private bool m_MpaPreampEnabled = false;

			/// <summary>
			/// The RF path corresponding to the settings for this State.
			/// </summary>
			private RFState m_RFState = null;

			public double AutoFEGain
			{
				get { return m_AutoFEGain; }
				set { m_AutoFEGain = value; }

			}

			public bool MpaPreampEnabled
			{
				get { return m_MpaPreampEnabled; }
				set { m_MpaPreampEnabled = value; }
			}

			/// <summary>
			/// Get/set the RF state.
			/// </summary>
			/// <remarks>
			/// XML serialization is explicitly disabled on this property
			/// since it's a byproduct of instantiating the other properties.
			/// There's no need to serialize it; it can be recreated later.
			/// </remarks>
			[System.Xml.Serialization.XmlIgnore()]
			public RFState RFState
			{
				get { return m_RFState; }
			}

			//========================================================================
			// GenerateRFState
			//========================================================================
			/// <summary>
			/// Generate the RFState for our particular gain setting
			/// </summary>
			/// <param name="search">The search object to use</param>
			public void GenerateRFState(SearchSpace search)
			{
				m_RFState = new RFState();
				IDictionary<string, string> parameterNames = search.m_AutoLeveler.ParameterNames;
				GainScheduler gainScheduler = search.m_AutoLeveler.GainScheduler;

				//based on AutoFEGain, determine the ElecAtten and MechAtten levels
				foreach (KeyValuePair<string, object> values in gainScheduler.GetSettings(AutoFEGain))
				{

					if (parameterNames.ContainsKey(values.Key))
					{
						if (values.Key.Equals("FrontEndPreamp"))
						{
							double feAmpValue = (double)values.Value;
							double rfModelFeAmpValue = 31 - feAmpValue;

							m_RFState[parameterNames[values.Key]] = rfModelFeAmpValue;
						}
						else
						{
							m_RFState[parameterNames[values.Key]] = values.Value;
						}
					}
				}

				//set the preamp and bypass values
				m_RFState[search.m_AutoLeveler.MpaPreampParameter] = MpaPreampEnabled;
				m_RFState[search.m_AutoLeveler.MpaBypassParameter] = search.BypassMPA;

			}

		}
		//========================================================================
		// SearchSpace END
		//========================================================================

		private List<State> m_States = null;
		private bool m_BypassMPA = false;

		private AutoLeveler m_AutoLeveler = null;

		public List<State> States
		{
			get { return m_States; }
			set { m_States = value; }
		}

		public bool BypassMPA
		{
			get { return m_BypassMPA; }
			set { m_BypassMPA = value; }
		}

		public void BindTo(AutoLeveler autoLeveler)
		{
			m_AutoLeveler = autoLeveler;
		}

		
		public void GenerateRFStates()
		{
			foreach (State state in States)
			{
				//generate a list RFStates that RFModel uses
				state.GenerateRFState(this);
			}
		}
	}


	//========================================================================
	// AutoLeveler
	//========================================================================
	public class AutoLeveler : LogicalMeasHW
	{

		private string m_MpaBypassParameter = null;
		private string m_MpaPreampParameter = null;

		private double m_MixerMaxPower = 0;

		// The name of the model file.
		private string m_RFModelName = null;

		private RFModel m_RFModel = null;

		private string m_RFModelFilename = null;
		private SerializableDictionary<string, string> m_ParameterNames = null;
		
		private SearchSpace m_DirectStates = null;
		private SearchSpace m_MpaStates = null;

		//lowest gain state
		private SearchSpace.State m_MinimumGainDirectState;
		private SearchSpace.State m_MinimumGainMpaState;


		private double m_MaximumDirectGain = 0;
		private double m_MinimumDirectGain = 0;

		private double m_MaximumMpaGain = 0;
		private double m_MinimumMpaGain = 0;


		// setup when we create the object asynchronously to make our
		// constructor faster
		private Task m_SetupTask = null;

		// Reference to the front End caps.  We use this to report auto ranging support.
		private FECapabilitiesContainer m_FECapabilitiesContainer;
		private GainScheduler m_GainScheduler = null;

		private RFModelStore m_ModelStore;

		public AutoLeveler()
		{

			m_SetupTask = new Task(this.Setup);
		}

		//========================================================================
		// Properties for setting from configuration file
		//========================================================================
		public string MpaBypassParameter
		{
			get { return m_MpaBypassParameter; }
			set { m_MpaBypassParameter = value; }

		}

		public string MpaPreampParameter
		{
			get { return m_MpaPreampParameter; }
			set { m_MpaPreampParameter = value; }

		}

		public string RFModelName
		{
			get { return m_RFModelName; }
			set { m_RFModelName = value; }

		}

		public double MixerMaxPower
		{
			get { return m_MixerMaxPower; }
			set { m_MixerMaxPower = value; }

		}

		public string RFModelFilename
		{
			get { return m_RFModelFilename; }
			set { m_RFModelFilename = value; }
		}

		public SerializableDictionary<string, string> ParameterNames
		{
			get { return m_ParameterNames; }
			set { m_ParameterNames = value; }
		}

		public SearchSpace DirectStates
		{
			get { return m_DirectStates; }
			set { m_DirectStates = value; }
		}

		public SearchSpace MpaStates
		{
			get { return m_MpaStates; }
			set { m_MpaStates = value; }
		}
		//========================================================================
		//========================================================================

		
		public GainScheduler GainScheduler
		{
			get { return m_GainScheduler; }
		}

		public override void Bind(HardwareManager hwMgr)
		{
			m_SetupTask.Start();

			m_FECapabilitiesContainer = (FECapabilitiesContainer)hwMgr.GetHardware("FECapabilitiesContainer");
			m_GainScheduler = (GainScheduler)hwMgr.GetHardware("GainScheduler");
		}

		public override void Init()
		{
			m_SetupTask.Wait();
			m_FECapabilitiesContainer.AddFrontEndCapability(FrontEndCapabilityEnum.AutoRfRangePresent, true);

			// First, we'll bind the search spaces so they have access to the AutoLeveler's
			// parameter names and gain scheduler, then generate the RFStates for
			// the AutoRanging code, and finally find the state that has the lowest gain
			// so we don't have to do it on the fly when a level fails (we'll never use those
			// states otherwise).
			m_DirectStates.BindTo(this);
			m_DirectStates.GenerateRFStates();

			m_MpaStates.BindTo(this);
			m_MpaStates.GenerateRFStates();

			double minimum, maximum;

			m_MinimumGainDirectState = FindMinimumGain(m_DirectStates, out minimum, out maximum);
			m_MinimumDirectGain = minimum;
			m_MaximumDirectGain = maximum;

			m_MinimumGainMpaState = FindMinimumGain(m_MpaStates, out minimum, out maximum);
			m_MinimumMpaGain = minimum;
			m_MaximumMpaGain = maximum;
		}
	
		//========================================================================
		// Level
		//========================================================================
		/// <summary>
		/// Auto level to a given signal power.
		/// </summary>
		/// <param name="power">The desired signal level in dBm</param>
		/// <param name="frequency_Hz">The test frequency.</param>
		/// <param name="mode">
		/// Which search method to use.
		/// </param>
		/// <param name="useMPA">True to search over the MPA states instead of the direct states</param>
		/// <param name="settings">
		/// A hashtable to fill in with the settings we selected.  If null,
		/// a hashtable is instantiated.
		///
		/// "AutoFeGain" -> the AutoFEGain value
		/// "NominalPower" -> the power level we selected
		/// "NoiseFigure" -> the noise figure at the level we selected
		/// "ExternalRxPreampOn" -> set to true if the MPA Preamp was on
		///
		/// </param>
		/// <returns>true if we could find a valid setting, false if not.</returns>
		/// <exception cref="ArgumentOutOfRangeException">
		/// If an unexpected value for the mode was encountered.
		/// </exception>
		public bool Level(double power, double frequency_Hz, RangingMode mode, bool useMPA, ref Hashtable settings)
		{
			SearchSpace searchSpace;
			SearchSpace.State minimumGainState;


			RangingMode method = RangingMode.Narrowband;

			//choose the correct searchspace (direct or mpa) and find the SS.state with minimum gain
			//so that we can use it if the autolevel fails.
			if (useMPA)
			{
				searchSpace = m_MpaStates;
				minimumGainState = m_MinimumGainMpaState;
			}
			else
			{
				searchSpace = m_DirectStates;
				minimumGainState = m_MinimumGainDirectState;
			}

			switch (mode)
			{
				case RangingMode.Narrowband:
					method = RangingMode.Narrowband;
					break;
				case RangingMode.Wideband:
					method = RangingMode.Wideband;
					break;
				default:
					string msg = "AutoLeveler::Level(): Unhandled value for Method enum";
					Debug.Fail(msg);
					throw new ArgumentOutOfRangeException("mode", mode, msg);
			}

			
   
                IEnumerable<IRFStateContainer> states = searchSpace.States;
                SearchSpace.State bestState = (SearchSpace.State)AutoRanging.AutoRange(m_RFModel, frequency_Hz, power, method, states);
				
			bool success = bestState != null;
			
			if (!success)
			{
				//no solution found.
				bestState = minimumGainState;
			}

			// we can now fill out the settings table.
			if (settings == null)
			{
				settings = new Hashtable(4);
			}

			settings["AutoFeGain"] = bestState.AutoFEGain;
			settings["ExternalRxPreampOn"] = bestState.MpaPreampEnabled;
			settings["NoiseFigure"] = m_RFModel.NoiseFigure_dB(frequency_Hz, bestState.RFState);
			settings["NominalPower"] = CalculatePower(bestState.AutoFEGain, bestState.MpaPreampEnabled);
			return success;
		}
		//========================================================================
		//========================================================================

		//========================================================================
		// CalculatePower
		//========================================================================
		/// <summary>
		/// Calculate the power to tune the hardware to the desired input power with the external mixer's noise floor.
		/// </summary>
		/// <param name="autoFEGain">The AutoFEGain value</param>
		/// <param name="mpaPreampEnabled">True if the external RX preamp is being used</param>
		/// <returns>The power level in dBm</returns>
		public double CalculatePower(double autoFEGain, bool mpaPreampEnabled)
		{
			double externalRxPreampGain_dB = 16;
			double power_dBm = m_MixerMaxPower - autoFEGain;
			if (mpaPreampEnabled)
			{
				power_dBm -= externalRxPreampGain_dB;
			}
			return power_dBm;
		}
		//========================================================================
		// 
		//========================================================================
		public double GetMinPower(bool mpaPreampEnabled)
		{
			if (mpaPreampEnabled)
			{
				return m_MixerMaxPower - m_MaximumMpaGain;
			}
			return m_MixerMaxPower - m_MaximumDirectGain;
		}
		//========================================================================
		// 
		//========================================================================
		public double GetMaxPower(bool mpaPreampEnabled)
		{
			if (mpaPreampEnabled)
			{
				return m_MixerMaxPower - m_MinimumMpaGain;
			}
			return m_MixerMaxPower - m_MinimumDirectGain;
		}
		//========================================================================
		//========================================================================
		private SearchSpace.State FindMinimumGain(SearchSpace search, out double minimumGain, out double maximumGain)
		{
			SearchSpace.State state = null;
			minimumGain = double.PositiveInfinity;
			maximumGain = double.NegativeInfinity;


			foreach(SearchSpace.State stateContainer in search.States)
			{
				RFState rfState = new RFState();

				//generate the state from gain scheduler settings (in hardware:: parameters)
				//and use the parameter names to convert to old g3 names for RFModel to use.

				GainScheduler conversion = m_GainScheduler;
				foreach (KeyValuePair<string, object> values in conversion.GetSettings(stateContainer.AutoFEGain))
				{

					if (m_ParameterNames.ContainsKey(values.Key))
					{
						if (values.Key.Equals("FrontEndPreamp"))
						{
							double feAmpValue = (double)values.Value;
							double rfModelFeAmpValue = 31 - feAmpValue;

							rfState[m_ParameterNames[values.Key]] = rfModelFeAmpValue;
						}
						else
						{
							rfState[m_ParameterNames[values.Key]] = values.Value;
						}
					}
				}

				//set the preamp and bypass values
				rfState[MpaPreampParameter] = stateContainer.MpaPreampEnabled;
				rfState[MpaBypassParameter] = search.BypassMPA;

				//ask rfmodel to compute the gain
				double gain = m_RFModel.Gain_dB(50 * 1e6, rfState);

				if (gain > maximumGain)
				{
					maximumGain = gain;
				}

				if (gain < minimumGain)
				{
					minimumGain = gain;
					state = stateContainer;
				}
			}

			return state;
		}
		//========================================================================
		// 
		//========================================================================
		private void Setup()
		{
			string config_path = (string)RegistryAccess.Instance.GetSAPhysicsRegistryValue("HardwarePath");
			config_path += RFModelFilename;

			// Set the culture to something known before trying to load the
			// RFModel.  This is necessary because the RFModel has doubles
			// persisted as strings and we don't want things to flip out in
			// other cultures.
			Thread.CurrentThread.CurrentCulture = PhysicsCulture.DefaultCulture;

			m_ModelStore = RFModelStore.Deserialize(config_path);
			m_ModelStore.Bind();


			// Find the specific model we will be using
			m_RFModel = m_ModelStore.GetRFModel(RFModelName);

		}
	}


}
