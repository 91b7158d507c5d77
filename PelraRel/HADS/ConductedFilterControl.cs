using System.Diagnostics;
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
	/// <summary>
	/// Represents a RF preselector control using basic V16/V26/V30/V60 conducted filter control signals
	/// </summary>
	public class ConductedFilterControl : SweptLogicalMeasHW
	{
		/// <summary>
		/// The conducted path low frequency filter select latch
		/// </summary>
		public Latch CondLfFilterSelectLatch;

        /// <summary>
        /// The conducted path high frequency filter select latch
        /// </summary>
        public Latch CondHfFilterSelectLatch;

        /// <summary>
        /// Reference to the conducted high band switch
        /// </summary>
        public BasicSwitch m_CondHiBandSwitch;

		/// <summary>
		/// A reference to the currently selected basic preselector band
		/// </summary>
		protected RFPreselectorBand m_FilterBandSelected = new RFPreselectorBand(RFPresel_BandLockEnum.None);

        public ConductedFilterControl()
        {
			PhysicsTrace.Trace(TraceEventType.Information, "Constructing ConductedFilterControl object");
		}

        #region Properties

		/// <summary>
		/// Gets or sets the preselector filter band
		/// </summary>
		public virtual RFPreselectorBand BandSelect
		{
			get
			{
				return m_FilterBandSelected;
			}

			set
			{
				// With m_sync set, the latches are written again even when the band is unchanged,
				// which forces the hardware back into a known state.
				if (m_FilterBandSelected != value || m_sync)
				{
					m_FilterBandSelected = value;
					// The first switch sets the high band switch for the path and clears the other
					// path's latch. Only one filter path may be selected at a time.
					switch (m_FilterBandSelected.EnumeratedValue)
					{
						case RFPresel_BandLockEnum.Band0:
						case RFPresel_BandLockEnum.Band2:
						case RFPresel_BandLockEnum.Band3:
						case RFPresel_BandLockEnum.Band4:
						case RFPresel_BandLockEnum.BypassLowBand:
						{
							if (m_CondHiBandSwitch.SwitchPosition != BasicSwitch.PositionEnum.Opened)
							{
								m_CondHiBandSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
							}

							// Clears the high frequency latch so no high path filter stays
							// selected while a low band is in use.
							CondHfFilterSelectLatch.Set(0);
						}

							break;
						case RFPresel_BandLockEnum.Band1:
						case RFPresel_BandLockEnum.Band5:
						case RFPresel_BandLockEnum.Band6:
						case RFPresel_BandLockEnum.Band7:
						case RFPresel_BandLockEnum.Band8:
						case RFPresel_BandLockEnum.Band9:
						case RFPresel_BandLockEnum.Band10:
						case RFPresel_BandLockEnum.Band11:
						case RFPresel_BandLockEnum.Band12:
						{
							if (m_CondHiBandSwitch.SwitchPosition != BasicSwitch.PositionEnum.Closed)
							{
								m_CondHiBandSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
							}

                            // Clears the low frequency latch so no low path filter stays selected
                            // while a high band is in use.
                            CondLfFilterSelectLatch.Set(0);
						}

							break;
					}

					// The low frequency latch takes one bit per filter (1, 2, 4, 8, 16). The high
					// frequency latch takes a plain index (1 to 9).
					switch (m_FilterBandSelected.EnumeratedValue)
					{
						case RFPresel_BandLockEnum.Band0:
                            CondLfFilterSelectLatch.Set(1);
							break;
						case RFPresel_BandLockEnum.BypassLowBand:
                            CondLfFilterSelectLatch.Set(2);
							break;
						case RFPresel_BandLockEnum.Band2:
                            CondLfFilterSelectLatch.Set(4);
							
							// Increase tarry a little bit 
                            // so there is enough time for the 1/20 relay to close before any sweep starts
                            SystemTimer.Tarry(0.020D);

							// Band2 waits 20 ms on top of the shared 5 ms settle at the end.
							break;
						case RFPresel_BandLockEnum.Band3:
                            CondLfFilterSelectLatch.Set(8);
							break;
						case RFPresel_BandLockEnum.Band4:
                            CondLfFilterSelectLatch.Set(16);
							break;
						case RFPresel_BandLockEnum.Band1:
                            CondHfFilterSelectLatch.Set(1);
							break;
						case RFPresel_BandLockEnum.Band5:
                            CondHfFilterSelectLatch.Set(2);
							break;
						case RFPresel_BandLockEnum.Band6:
                            CondHfFilterSelectLatch.Set(3);
							break;
						case RFPresel_BandLockEnum.Band7:
                            CondHfFilterSelectLatch.Set(4);
							break;
						case RFPresel_BandLockEnum.Band8:
                            CondHfFilterSelectLatch.Set(5);
							break;
						case RFPresel_BandLockEnum.Band9:
                            CondHfFilterSelectLatch.Set(6);
							break;
						case RFPresel_BandLockEnum.Band10:
                            CondHfFilterSelectLatch.Set(7);
							break;
						case RFPresel_BandLockEnum.Band11:
                            CondHfFilterSelectLatch.Set(8);
							break;
						case RFPresel_BandLockEnum.Band12:
                            CondHfFilterSelectLatch.Set(9);
							break;
					}

					// update control latches
					SystemTimer.Tarry(0.005D);
				}
			}
		}

#endregion

		#region BasicPreselHW implementation

		/// <summary>
		/// Binds the objects to its private members
		/// </summary>
		/// <param name="hwMgr">The hw manager to use while binding</param>
		public override void Bind(HardwareManager hwMgr)
		{ 
			// If the hardware entry is missing or is not a BasicSwitch, the cast returns null and
			// the next BandSelect call fails.
			m_CondHiBandSwitch = hwMgr.GetHardware("ConductedHiBandSwitch") as BasicSwitch;

			CondHfFilterSelectLatch.Bind(hwMgr);
		    CondLfFilterSelectLatch.Bind(hwMgr);			
		}

		/// <summary>
		/// Initializes the object
		/// </summary>
		public override void Init()
		{
		}

		/// <summary>
		/// Not implemented
		/// </summary>
		/// <param name="segments">The array of sweep segments</param>
		public virtual void PreviewFullSweep(SweepSegmentInfo[] segments)
		{
		}

		/// <summary>
		/// Not implemented
		/// </summary>
		/// <param name="segments">The array of sweep segments</param>
		public virtual void InitializeFullSweep(SweepSegmentInfo[] segments)
		{
		}

		/// <summary>
		/// Sets up each individual segment of the sweep
		/// </summary>
		/// <param name="segment">The sweep segment</param>
		public virtual void SetupSweep(SweepSegmentInfo segment)
		{
			// Every active conducted segment is applied in turn, so the last one in the list
			// decides the final band.
			for (int i = 0; i < segment.RFPreselectorSegments.Count; i++)
			{
				RFPreselectorSegment preselectorSegment = (RFPreselectorSegment) segment.RFPreselectorSegments[i];
				if (preselectorSegment.RFPreselectorActive && preselectorSegment.Band.IsConductedBand)
				{
					BandSelect = preselectorSegment.Band;
				}
			}
		}

		/// <summary>
		/// Sets up a single segment sweep at the spcefied start frequency, stop frequency, and sweeptime.
		/// </summary>
		/// <param name="startFrequency">The segment start frequency</param>
		/// <param name="stopFrequency">The segment stop frequency</param>
		/// <param name="sweepTime">The segment sweep time</param>
		/// <param name="nBuckets">The secment bucket count</param>
		public override void SetupSweep(double startFrequency, double stopFrequency, double sweepTime, 
            int nBuckets)
		{
		}

		/// <summary>
		/// Tunes the preselector to a given center frequency
		/// </summary>
		/// <param name="centerFrequency">The center frequency to tune the preselector to</param>
		public override void Tune(double centerFrequency)
		{
		}

		#endregion

	}
}
