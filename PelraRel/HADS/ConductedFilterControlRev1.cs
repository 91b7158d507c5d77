using System;
using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
	/// <summary>
	/// Represents a RF preselector control using basic V16/V26/V30/V60 conducted filter control signals
	/// </summary>
	public class ConductedFilterControlRev1 : ConductedFilterControl
	{
		// The amount of conducted path variable step attenuation
		protected double m_CondVarStepAtt;

		/// <summary>
		/// The RF Conducted Path Variable Step Attenuator latch
		/// </summary>
		public Latch CondVarStepAttLatch;

		/// <summary>
		/// The conducted preamp all switch
		/// </summary>
		private BasicSwitch m_preampAllSwitch;

		/// <summary>
		/// Holds the RF Conducted Path variable step attenuator values for each of the bands to set the varible step attenuator
		/// </summary>
		private Dictionary<RFPreselectorBand, double> m_RfPreselVarStepAtten;

		/// <summary>
		/// The conducted path preamp state
		/// </summary>
		private bool m_ConductedPreampState;


		public ConductedFilterControlRev1()
		{
			m_RfPreselVarStepAtten = new Dictionary<RFPreselectorBand, double>();
		}



		#region Properties

		/// <summary>
		/// Gets or sets the conducted variable step attenuation
		/// </summary>
		public double ConductedVarStepAtt
		{
			get
			{
				return m_CondVarStepAtt;
			}

			set
			{
				if (m_CondVarStepAtt != value || m_sync)
				{
					// Check to see if its in .5 dB precision
					if (System.Math.Ceiling(value / 0.5) != value / 0.5)
					{
						throw new ArgumentException("ConductedFilterControlRev1::set_ConductedVarStepAtt: Invalid " +
							"input. It has to be in 0.5 precision");
					}
					// The value is checked for 0.5 dB steps before clamping, so out-of-range
					// multiples such as 20 or -1 are clamped to 15.5 or 0, not rejected.
					if (value > 15.5)
					{
						value = 15.5;
					}
					else if (value < 0)
					{
						value = 0;
					}

					int latchValue = 0;
					double att_ = 0;

					double[] dividers = { .5, 1, 2, 4, 8 };
					att_ = value;

					// Note: 
					// See switch attenuator data sheet for more information
					// on attenuation states and truth table

					for (int j = dividers.Length - 1; j > -1; j--)
					{
						if (System.Math.Floor(att_ / dividers[j]) > 0)
						{
							att_ = att_ - System.Math.Floor(att_ / dividers[j]) * dividers[j];

							// Apply the latch value
							latchValue += (int)System.Math.Pow(2, j);
						}
					}

					// The clamped value is stored, so the getter returns 15.5, not 20.
					m_CondVarStepAtt = value;
                    CondVarStepAttLatch.Set(latchValue);
					SystemTimer.Tarry(.0001);
				}
			}
		}

		/// <summary>
		/// Gets or sets the Conducted path Preamp state
		/// </summary>
		public bool ConductedPreampState
		{
			get
			{
				return m_ConductedPreampState;
			}

			set
			{
				if (m_ConductedPreampState != value || m_sync)
				{
                    m_ConductedPreampState = value;
					if (m_ConductedPreampState)
					{
						m_preampAllSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
					}
					else
					{
						m_preampAllSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
					}

					// Waits 20 ms after every preamp switch change.
					SystemTimer.Tarry(.02);
				}
			}
		}

		/// <summary>
		/// Gets or sets the band select to select preselector band
		/// </summary>
        public override RFPreselectorBand BandSelect
		{
			get
			{
				return m_FilterBandSelected;
			}

			set
			{
				if (m_FilterBandSelected != value || m_sync)
				{
					m_FilterBandSelected = value;

					// This revision has no BypassLowBand case and uses Band5A and Band5B in place
					// of Band5. The low frequency bit values also shift compared with the base
					// class.
					switch (m_FilterBandSelected.EnumeratedValue)
					{
						case RFPresel_BandLockEnum.Band0:
						case RFPresel_BandLockEnum.Band2:
						case RFPresel_BandLockEnum.Band3:
						case RFPresel_BandLockEnum.Band4:
						{
							if (m_CondHiBandSwitch.SwitchPosition != BasicSwitch.PositionEnum.Opened)
							{
								m_CondHiBandSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
							}

							CondHfFilterSelectLatch.Set(0);
						}

						break;
						case RFPresel_BandLockEnum.Band1:
						case RFPresel_BandLockEnum.Band5A:
						case RFPresel_BandLockEnum.Band5B:
						case RFPresel_BandLockEnum.Band6:
						case RFPresel_BandLockEnum.Band7:
						{
							if (m_CondHiBandSwitch.SwitchPosition != BasicSwitch.PositionEnum.Closed)
							{
								m_CondHiBandSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
							}

							CondLfFilterSelectLatch.Set(0);
						}

						break;
					}

					switch (m_FilterBandSelected.EnumeratedValue)
					{
						case RFPresel_BandLockEnum.Band0:
							CondLfFilterSelectLatch.Set(1);
							break;
						case RFPresel_BandLockEnum.Band2:
							CondLfFilterSelectLatch.Set(2);
							break;
						case RFPresel_BandLockEnum.Band3:
							CondLfFilterSelectLatch.Set(4);
							break;
						case RFPresel_BandLockEnum.Band4:
							CondLfFilterSelectLatch.Set(8);
							break;
						case RFPresel_BandLockEnum.Band1:
							CondHfFilterSelectLatch.Set(1);
							break;
						case RFPresel_BandLockEnum.Band5A:
							CondHfFilterSelectLatch.Set(2);
							break;
						case RFPresel_BandLockEnum.Band5B:
							CondHfFilterSelectLatch.Set(3);
							break;
						case RFPresel_BandLockEnum.Band6:
							CondHfFilterSelectLatch.Set(4);
							break;
						case RFPresel_BandLockEnum.Band7:
							CondHfFilterSelectLatch.Set(5);
							break;
					}

					// update control latches
					SystemTimer.Tarry(.005);
				}

				// Set the variable step attenuation
				double stepAtt;
				if (m_RfPreselVarStepAtten.TryGetValue(value, out stepAtt))
				{
					ConductedVarStepAtt = stepAtt;
				}
			}
		}


	    #endregion


		#region BasicPreselHW implementation

		// Binds the object's private members to the hardware based on the name of the implementing object
		public override void Bind(HardwareManager hwMgr)
		{
			base.Bind(hwMgr);

			CondVarStepAttLatch.Bind(hwMgr);

			m_preampAllSwitch = hwMgr.GetHardware("PreampAllSwitch") as BasicSwitch;

			// Get the latest RF Preselector step attenuator calibration file item added/changed event
			BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("RFPreselStepAttenuator") as BasicCalFile;
			if (calFile != null)
			{
				// The attenuation table is filled only by calibration change events. If the
				// calibration file is missing, no handler is attached and the table stays empty.
				calFile.ItemChanged += RFPreselVarStepAttChanged;
			}
		}

		// Initializes the underlying object
		public override void Init()
		{
			// Forcing m_sync makes the preamp latch write even when the stored state already
			// matches. The caller's sync setting is then put back.
			bool saveState = m_sync;

			// call these functions in a state that will definable set the latches
			// leave them in this state for all preselector applications
			m_sync = true;

			// turn off preamp
			ConductedPreampState = false;

			m_sync = saveState;
		}

		/// <summary>
		/// Rf Preselector variable step attenuator changed event handler
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event object</param>
		private void RFPreselVarStepAttChanged(object sender, CalFileChangedEventArgs e)
		{
			// This changed event gets called when the rf-preselector cal file has changed
			int index = e.Index;
			double newValue = e.Value;

			string bandNumber = index.ToString();

			// Create a band from the latest changed band enum
			RFPreselectorBand band = new RFPreselectorBand((RFPresel_BandLockEnum)index);

			// Update the dictionary, so the correct limits are applied to the CondVarStepAtt property
			m_RfPreselVarStepAtten[band] = newValue;
		}

		#endregion
	}
}
