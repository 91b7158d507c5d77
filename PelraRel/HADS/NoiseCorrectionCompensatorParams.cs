/*
 * Holds acquisition and front-end settings (attenuation, bandwidths, sweep shape, detectors,
 * preamp and flatness values per band) and finds which sweep segment a data bucket falls in.
 * Callers fill it through the properties and the band setters, or take a snapshot of another
 * instance with CopyFrom. Per-band preamp, low-noise preamp and flatness values live in three
 * RFBandDictionary fields keyed by band. GetSegment caches the segment list it looks up on the
 * bucket, together with the table it came from, and GetAifAtten builds on GetSegment to return
 * that segment's AIF attenuation, or 0 when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace HADS
{
    public class NoiseCorrectionCompensatorParams
    {
        private int m_MechAttenSetting;
        private int m_FullBandMechAttenSetting;
        private int m_EAttenSetting;
        private bool m_EAttenState;
        /// <summary>
        /// Defaults to plain swept acquisition; GetSegment widens zero-width segments only when
        /// this is Sweptcw or FFTcw.
        /// </summary>
        private PelraRel.Physics.AcquisitionType m_SweptMode = PelraRel.Physics.AcquisitionType.AcquisitionType_Swept;
		
        private bool m_DCCoupled;
        private int m_NumDetectors;
        private double m_VBW;
        private double m_RBW;
        private double m_NBWFactor;
        private double m_Span;
        private double m_SweepTime;
        private int m_SweepPoints;

		private PelraRel.Physics.DetectorMode m_Detector1 = PelraRel.Physics.DetectorMode.DetectorMode_Normal;
		private PelraRel.Physics.DetectorMode m_Detector2 = PelraRel.Physics.DetectorMode.DetectorMode_Normal;
		private PelraRel.Physics.DetectorMode m_Detector3 = PelraRel.Physics.DetectorMode.DetectorMode_Normal;
        private PelraRel.Physics.DetectorMode m_Detector4 = PelraRel.Physics.DetectorMode.DetectorMode_Normal;
        
        private PelraRel.Physics.VBWAverageType m_AvgType = PelraRel.Physics.VBWAverageType.VideoAverage_Log;
        private PelraRel.Physics.RBWType m_RBWType = PelraRel.Physics.RBWType.RBW_Standard;
        
        private bool m_IFStepGainState;
        private bool m_PreSelectorState;
        private bool m_LowBandSwitchOff;
        private PelraRel.Physics.ADCDitherMode m_ADCDither;
        /// <summary>
        /// Filled through SetFlatnessVariation and read through GetFlatnessVariation; starts empty
        /// in the constructor.
        /// </summary>
        private RFBandDictionary<double> m_FlatnessVariation;
        /// <summary>
        /// Filled through SetPreampGain, keyed by band cast to int; starts empty in the
        /// constructor.
        /// </summary>
        private RFBandDictionary<double> m_PreampGain;
        private double m_NoiseCorrectionLimit;
        private bool m_lowNoisePreampEnabled;
        private PelraRel.Physics.SignalInput m_SignalInput;
        /// <summary>
        /// Stays null until SetIfFlatnessCorr is called, so GetIfFlatnessCorr returns null before
        /// then.
        /// </summary>
        private double[] m_IfFlatnessCorr;
        /// <summary>
        /// Kept free of duplicates by AddMixerType; exposed read-only by reference through
        /// ActiveSweepTypes.
        /// </summary>
        private List<PelraRel.Physics.UserSweepTypeEnum> m_ActiveSweepTypes;
        /// <summary>
        /// Separate from m_PreampGain so the low-noise path keeps its own per-band gains.
        /// </summary>
        private RFBandDictionary<double> m_LowNoisePreampGain;
        private PelraRel.Physics.IFTypes m_IFType;
        private double m_PrefilterBW;

        /// <summary>
        /// Represents the dual IF configuration options for this measurement, 
        /// where either we use both IFs or main IF only to perform the current measurement.
        /// </summary>
        private AIFSignalRouteConfig.DualIFConfiguration m_DualIFSetting;

        /// <summary>
        /// Preselector starts on, ADC dither off and input RF. Counts, attenuations and flags start
        /// at zero or false. The three band dictionaries and the sweep-type list start empty, and
        /// the IF flatness array stays null.
        /// </summary>
        public NoiseCorrectionCompensatorParams( )
        {
            m_MechAttenSetting           = 0;
            m_FullBandMechAttenSetting   = 0;
            m_EAttenSetting              = 0;
            m_NumDetectors               = 0;
            m_IFStepGainState            = false;
            m_PreSelectorState           = true;
            m_EAttenState                = false;
            m_LowBandSwitchOff           = false;
            m_ADCDither                  = PelraRel.Physics.ADCDitherMode.ADCDitherMode_Off;
            m_PreampGain                 = new RFBandDictionary<double>();
            m_FlatnessVariation          = new RFBandDictionary<double>();
            m_SignalInput                = PelraRel.Physics.SignalInput.SignalInput_RF;
            m_ActiveSweepTypes           = new List<PelraRel.Physics.UserSweepTypeEnum>();
            m_LowNoisePreampGain         = new RFBandDictionary<double>();
        }

        #region Properties
        #region Getters and Setters
        public int MechAttenSetting
        {
            get                     {   return m_MechAttenSetting;      }
            set                     {   m_MechAttenSetting = value;     }
        }

        public int FullBandMechAttenSetting
        {
            get                     {   return m_FullBandMechAttenSetting;  }
            set                     {   m_FullBandMechAttenSetting = value; }
        }        

        public int EAttenSetting
        {
            get                     {   return m_EAttenSetting;         }
            set                     {   m_EAttenSetting = value;        }
        }

        public bool EAttenState
        {
            get                     {   return m_EAttenState;       }
            set                     {   m_EAttenState = value;      }
        }

        public bool DCCoupled
        {
            get                     {   return m_DCCoupled;         }
            set                     {   m_DCCoupled = value;        }
        }

        public PelraRel.Physics.AcquisitionType SweptMode
        {
            get                     {   return m_SweptMode;         }
            set                     {   m_SweptMode = value;        }
        }

        public int NumDetectors    
        {
            get                     {   return m_NumDetectors;      }
            set                     {   m_NumDetectors = value;     }
        }

        public int SweepPoints     
        {
            get                     {   return m_SweepPoints;       }
            set                     {   m_SweepPoints= value;        }
        }

        public double SweepTime    
        {
            get                     {   return m_SweepTime;         }
            set                     {   m_SweepTime = value;        }
        }

        public double Span         
        {
            get                     {   return m_Span;              }
            set                     {   m_Span = value;             }
        }

        public double RBW          
        {
            get												      { return m_RBW;      }
            set                     {   m_RBW = value;              }
        }

        public double VBW         
        {
            get                     {   return m_VBW;               }
            set                     {   m_VBW = value;              }
        }

        public double NBWFactor          
        {
            get                     {   return m_NBWFactor;         }
            set                     {   m_NBWFactor = value;        }
        }


        public PelraRel.Physics.RBWType RBWType
        {
            get                     {   return m_RBWType;           }
            set                     {   m_RBWType = value;          }
        }

        public PelraRel.Physics.VBWAverageType AvgType
        {
            get                     {   return m_AvgType;           }
            set                     {   m_AvgType = value;          }
        }
        
        public PelraRel.Physics.DetectorMode Detector1
        {
            get                     {   return m_Detector1;       }
            set                     {   m_Detector1 = value;      }
        }

        public PelraRel.Physics.DetectorMode Detector2
        {
            get                     { return m_Detector2; }
            set                     { m_Detector2 = value; }
        }

        public PelraRel.Physics.DetectorMode Detector3
        {
            get                     { return m_Detector3; }
            set                     { m_Detector3 = value; }
        }

        public PelraRel.Physics.DetectorMode Detector4
        {
            get                     { return m_Detector4; }
            set                     { m_Detector4 = value; }
        }

        public bool IFStepGainState
        {
            get                     {   return m_IFStepGainState;       }
            set                     {   m_IFStepGainState = value;      }
        }

        public double NoiseCorrectionLimit
        {
            get                     {   return m_NoiseCorrectionLimit;  }
            set                     {   m_NoiseCorrectionLimit = value; }
        }

        public bool PreSelectorState
        {
            get                     {   return m_PreSelectorState;      }
            set                     {   m_PreSelectorState = value;     }
        }

        public bool LowBandSwitchOff
        {
            get                     {   return m_LowBandSwitchOff;      }
            set                     {   m_LowBandSwitchOff = value;     }
        }

        public PelraRel.Physics.ADCDitherMode ADCDither
        {
            get                     {   return m_ADCDither;             }
            set                     {   m_ADCDither = value;            }
        }

        public bool LowNoisePreampEnabled
        {
            get                      {   return m_lowNoisePreampEnabled;       }
            set                      {   m_lowNoisePreampEnabled = value;      }
        }

        public PelraRel.Physics.SignalInput SignalInput
        {
            get                      {   return m_SignalInput;                 }
            set                      {   m_SignalInput = value;                }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers that add or clear through it change
        /// this object. CopyFrom replaces the list with a new instance, so a reference taken before
        /// CopyFrom no longer tracks this object afterwards.
        /// </summary>
        public IList<PelraRel.Physics.UserSweepTypeEnum> ActiveSweepTypes
        {
            get                      {   return m_ActiveSweepTypes;            }
        }

        public PelraRel.Physics.IFTypes IFType
        {
            get                      {  return m_IFType;	    }
            set                      {  m_IFType = value;	}
        }
        public double PrefilterBW
        {
            get                      {  return m_PrefilterBW;	    }
            set                      {  m_PrefilterBW = value;	}
        }

        public AIFSignalRouteConfig.DualIFConfiguration DualIFSetting
        {
            get                      { return m_DualIFSetting; }
            set                      { m_DualIFSetting = value; }
        }
        #endregion

        /// <summary>
        /// Call to copy the attriutes of one measurement parameters object to this one.
        /// </summary>
        public void CopyFrom( NoiseCorrectionCompensatorParams source )
        {
            // Copies each scalar setting and builds a new list from source's sweep types, so later
            // edits to either object's list do not reach the other. DC coupling, the dual IF
            // setting, the three per-band dictionaries and the IF flatness array are not assigned
            // here and keep this object's current values.
            this.m_MechAttenSetting         = source.m_MechAttenSetting;
            this.m_EAttenSetting            = source.m_EAttenSetting;
            this.m_EAttenState              = source.m_EAttenState;
            this.m_SweptMode                = source.m_SweptMode;
  
            this.m_NumDetectors             = source.m_NumDetectors;
            this.m_SweepPoints              = source.m_SweepPoints;
            this.m_SweepTime                = source.m_SweepTime;
            this.m_Span                     = source.m_Span;            
            this.m_RBW                      = source.m_RBW;
            this.m_VBW                      = source.m_VBW;
            this.m_NBWFactor                = source.m_NBWFactor;
                      
            this.m_RBWType                  = source.m_RBWType;
            this.m_AvgType                  = source.m_AvgType;
            this.m_Detector1                = source.m_Detector1;
            this.m_Detector2                = source.m_Detector2;
            this.m_Detector3                = source.m_Detector3;
            this.m_Detector4                = source.m_Detector4;

            this.m_IFStepGainState          = source.m_IFStepGainState;
            this.m_NoiseCorrectionLimit     = source.m_NoiseCorrectionLimit;
            this.m_PreSelectorState         = source.m_PreSelectorState;
            this.m_LowBandSwitchOff         = source.m_LowBandSwitchOff;

            this.m_ADCDither                = source.m_ADCDither;

            this.m_SignalInput              = source.m_SignalInput;
            this.m_ActiveSweepTypes         = new List<PelraRel.Physics.UserSweepTypeEnum>( source.m_ActiveSweepTypes );
            this.m_FullBandMechAttenSetting = source.m_FullBandMechAttenSetting;
            this.m_lowNoisePreampEnabled    = source.LowNoisePreampEnabled;
            this.m_IFType                   = source.m_IFType;
            this.m_PrefilterBW              = source.m_PrefilterBW;
        }

        public void SetPreampGain( MixFreqBandRouteSelectEnum band, double preampInDB )
        {
            // The band is cast to int for the key; GetPreampGain reads back the value stored for
            // the same band.
            m_PreampGain[ (int) band ] = preampInDB;
        }

        public double GetPreampGain( MixFreqBandRouteSelectEnum band)
        {
            return m_PreampGain[band];
        }

        public void SetLowNoisePreampGain(MixFreqBandRouteSelectEnum band, double preampInDB)
        {
            m_LowNoisePreampGain[(int)band] = preampInDB;
        }

        public double GetLowNoisePreampGain(MixFreqBandRouteSelectEnum band)
        {
            return m_LowNoisePreampGain[(int)band];
        }

		public void SetFlatnessVariation( MixFreqBandRouteSelectEnum band, double flatnessVar )
		{
			m_FlatnessVariation[ (int) band ] = flatnessVar;
		}

        public double GetFlatnessVariation(MixFreqBandRouteSelectEnum band)
        {
            return m_FlatnessVariation[band];
        }

        public void SetIfFlatnessCorr( double[] ifFlatnessCorrArg )
        {
            // Keeps the caller's array reference, so later changes the caller makes to that array
            // are seen through GetIfFlatnessCorr.
            m_IfFlatnessCorr = ifFlatnessCorrArg;
        }

        public double[] GetIfFlatnessCorr( )
        {
            return m_IfFlatnessCorr;
        }

		public void ClearMixerTypes()
		{
		    // Empties the list before a fresh set of sweep types is added with AddMixerType.
		    m_ActiveSweepTypes.Clear();
		}

        public void AddMixerType(PelraRel.Physics.UserSweepTypeEnum sweepType)
        {
            // Contains keeps each sweep type at most once: adding A, then B, then A again leaves
            // [A, B].
            if ( !m_ActiveSweepTypes.Contains(sweepType ))
            {
                m_ActiveSweepTypes.Add(sweepType);
            }
        }

        /// <summary>
        /// Returns the segment "containing" (may be a range of frequencies)
        /// the specified bucket.
        /// </summary>
        public SweepSegmentInfo GetSegment(DataBucket bucket, SweepSegmentLookupTable segmentTable)
        {
            // With no segment table there is nothing to search, and the method falls through to
            // return null.
            if (segmentTable != null)
            {
                // Optimization to avoid calling the costly
                // SweepSegmentLookupTable::GetSegments method each time we test a given bucket. 
                // Instead we store in bucket the segments values obtained for the first test 
                // and next time we check to see if the segment table wasn't changed and if it 
                // is still the same use the segments stored in bucket directly. 
                IList<SweepSegmentInfo> segments;
                // The cached list is reused only if the bucket already holds one and the table
                // passed in equals the table stored with it. A different table forces a new
                // lookup.
                if (bucket.SegmentInfo != null && segmentTable.Equals(bucket.SegmentTable))
                {
                    segments = bucket.SegmentInfo;
                }
                else
                {
                    // Caches the list and the table on the bucket so the next call with the same
                    // table skips GetSegments.
                    segments = segmentTable.GetSegments(bucket.Frequency);
                    bucket.SegmentInfo = segments;
                    bucket.SegmentTable = segmentTable;
                }

                // A null list from GetSegments means no segment covers the frequency, so the
                // result is null.
                if (segments != null)
                {
                    for (int i = 0; i < segments.Count; i++)
                    {
                        SweepSegmentInfo segmentInfo = segments[i];
                        double segmentStart = segmentInfo.StartFreq;
                        double segmentStop = segmentInfo.StopFreq;

						// In the CW modes a segment can have equal start and stop frequencies. It
						// is then widened to a window of the whole span centred on that frequency:
						// start 1e9 with span 10e6 gives 995e6 to 1005e6.
						if (m_SweptMode == PelraRel.Physics.AcquisitionType.AcquisitionType_Sweptcw || m_SweptMode == PelraRel.Physics.AcquisitionType.AcquisitionType_FFTcw)
						{
							if (segmentInfo.StartFreq == segmentInfo.StopFreq)
							{
								segmentStart = segmentInfo.StartFreq - (m_Span / 2.0);
								segmentStop = segmentInfo.StartFreq + (m_Span / 2.0);
							}
						}

                        // Both ends are inclusive, and the segment's sweep type must equal the
                        // bucket's current mixing mode. The first matching segment in list order
                        // is returned.
                        if (segmentInfo.UserSweepType == bucket.CurrentMixingMode && bucket.Frequency >= segmentStart && bucket.Frequency <= segmentStop)
                        {
                            return segmentInfo;
                        }
                    }
                }            
            }
            // Reached when there is no table, no segment list or no match.
            return null;
         }

        public double GetAifAtten(DataBucket bucket, SweepSegmentLookupTable segmentTable)
        {
            // Stays 0 when there is no table or no matching segment, so callers get zero
            // attenuation instead of an error.
            double result = 0;
            if (segmentTable != null)
            {
                //find the segment the current Data Bucket belongs to 
                SweepSegmentInfo segment = GetSegment(bucket, segmentTable);
                if (segment != null)
                {
                    result = segment.AifAttenValue; 
                }
            }
            return result;
        }
        #endregion
    }
}
