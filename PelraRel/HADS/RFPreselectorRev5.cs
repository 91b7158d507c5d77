using System.Collections.Generic;
using System.Diagnostics;
using PelraRel.Physics.Logging;
using PelraRel.Physics;  
using System.Linq;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.AlignData;



namespace HADS
{
    /// <summary>
    /// Rev5 keeps the Rev4 tables and handlers. It overrides sweep setup with the same steps.
    /// </summary>
    public class RFPreselectorRev5 : RFPreselectorRev4
    {

		public RFPreselectorRev5()
			: base()
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace(TraceEventType.Information, "Constructing RF Preselector Filter General Control object");

			m_hardwareStatistics = null;
			m_RFPreselRevName = "RFPreselectorRev5";
			m_RFPreselLONullingIndex = 4;
			m_RFPreselLastBandBreakIndex = 17;

		}

		/// <summary>
		/// Each active preselector segment is paired with the first DataAcq LO segment at or after
		/// its index, to get the RBW for the overload DAC. The forward scan stops at the end of
		/// LOSegments if no DataAcq segment follows; it stops at the last LO segment.
		/// </summary>
		public override void InitializeFullSweep(IList<SweepSegmentInfo> segments)
		{
			List<RFPreselectorSegment> full = new List<RFPreselectorSegment>();
			for (int i = 0; i < segments.Count; i++)
			{
				SweepSegmentInfo seg = segments[i];
				for (int iRpSegCnt = 0; iRpSegCnt < seg.RFPreselectorSegments.Count; iRpSegCnt++)
				{
					RFPreselectorSegment rpsegment = (RFPreselectorSegment)seg.RFPreselectorSegments[iRpSegCnt];
					LODataAcqSegment loSegment = (LODataAcqSegment)seg.LOSegments[iRpSegCnt];
					BandPathHashKey.IFPath bandPath = BandPathHashKey.GetIFPath(rpsegment.IFType);
					MixFreqBandRouteSelectEnum mixFreqBandRoute = seg.MixFreqBandRoute;

					if (rpsegment.RFPreselectorActive)
					{
						for (int offset = 0; iRpSegCnt + offset < seg.LOSegments.Count; offset++)
						{
							loSegment = (LODataAcqSegment)seg.LOSegments[iRpSegCnt + offset];
							if (loSegment.SegmentType == SegmentType.DataAcq)
								break;
						}
						m_isFirstAcquisition = true;

						rpsegment.RFPreselOverloadDac = m_RFPreselOverloadRev3.CalculatedOverloadDacValueWithTempCoeff(rpsegment.Band, 
							rpsegment.StartFreq, 
							rpsegment.StopFreq,
							RfSignalInput2Selected ? RFPreselOverload.InputPortSelectEnum.Port2 : RFPreselOverload.InputPortSelectEnum.Port1, 
							loSegment.ResBw,
							RFPreselBandLock);

						rpsegment.RFPreselDCOffsetDac = GetRFPreselDCOffsetDAC(rpsegment.RFPreselPreampMode, rpsegment.Band, bandPath, mixFreqBandRoute);

						full.Add(rpsegment);
					}
				}
			}
			m_RFPreselectorSegments = full.ToArray();

		}

		/// <summary>
		/// The unused threshold is set to 1023 before the active one, and the overload is reset
		/// after filter setup. The DC offset is written only for conducted bands.
		/// </summary>
		public override void SetupSweep(SweepSegmentInfo segment)
		{
			for (int iRfPreselCount = 0; iRfPreselCount < segment.RFPreselectorSegments.Count; iRfPreselCount++)
			{
				RFPreselectorSegment rfPreselInfo = (RFPreselectorSegment)segment.RFPreselectorSegments[iRfPreselCount];

				RFPreselPreampState = rfPreselInfo.RFPreselPreampMode;

				if (m_rfPreselFilterControl != null && rfPreselInfo.RFPreselectorActive && rfPreselInfo.Band.IsRadiatedBand)
				{
					RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;
					FilterRoute = RFPreselector.FilterPathEnum.Radiated;

					// Need to set the conducted overload threshold to the max value here so we can kill the protection
					m_rfpreselInputControlRev3.ConductedOverloadThreshold = 1023;
					m_rfpreselInputControlRev3.RadiatedOverloadThreshold = rfPreselInfo.RFPreselOverloadDac;
					m_rfPreselFilterControl.SetupSweep(segment);
					m_rfpreselInputControlRev3.ResetHardwareOverload();

				}
				else if (m_rfPreselFilterControl != null && rfPreselInfo.RFPreselectorActive &&
					rfPreselInfo.Band.IsConductedBand)
				{
					RFPreselectorRoute = RFPreselectorRouteSelectEnum.Preselected;
					FilterRoute = RFPreselector.FilterPathEnum.Conducted;

					// Need to set the radiated overload threshold to the max value here so we can kill the protection
					m_rfpreselInputControlRev3.RadiatedOverloadThreshold = 1023;
					m_rfpreselInputControlRev3.ConductedOverloadThreshold = rfPreselInfo.RFPreselOverloadDac;
					m_rfpreselInputControlRev3.DCOffsetDACWriteUpdateDAC = rfPreselInfo.RFPreselDCOffsetDac;
					m_rfPreselFilterControl.SetupSweep(segment);
					m_rfpreselInputControlRev3.ResetHardwareOverload();

				}
				else if (!rfPreselInfo.RFPreselectorActive)
				{
					RFPreselectorRoute = RFPreselectorRouteSelectEnum.Bypassed;
				} 

			}
		}


    }
}
