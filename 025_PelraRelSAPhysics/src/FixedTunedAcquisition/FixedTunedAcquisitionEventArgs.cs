using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairsStream;
using PelraRel.SAPhysics.FixedTunedAcquisition;

namespace PelraRel.SAPhysics.FixedTunedAcquisition
{
    public class FixedTunedAcquisitionEventArgs : IFixedTunedAcquisitionEventArgs
    {
        /// <summary>
        /// Exactly one of these eight fields is meaningful, the one chosen by m_selector. The
        /// others stay at their default null, and the selector never changes after construction.
        /// </summary>
        private HardwareFFT.CompleteEventArgs m_p0;
        private IQPairs.CompleteEventArgs m_p1;
        private IQPairsStream.CompleteEventArgs m_p2;
        private RealTimeSA.CompleteEventArgs m_p3;
        private EMCTimeDomain.CompleteEventArgs m_p4;
        private EMCMonitorSpectrum.CompleteEventArgs m_p5;
        private Apd.CompleteEventArgs m_p6;
        private Power.CompleteEventArgs m_p7;

        /// <summary>
        /// Tag for which m_pN field holds the live result: 0 HardwareFFT, 1 IQPairs, 2
        /// IQPairsStream, 3 RealTimeSA, 4 EMCTimeDomain, 5 EMCMonitorSpectrum, 6 Apd, 7 Power, and
        /// -1 for none. Every member switches on this value, so renumbering a constructor means
        /// updating every switch in the class.
        /// </summary>
        private int m_selector;
        #region construction
        /// <summary>
        /// Leaves every m_pN field null and the selector at -1. Every accessor and setter here then
        /// throws InvalidOperationException, and Implements returns false.
        /// </summary>
        public FixedTunedAcquisitionEventArgs() {m_selector = -1;}

        /// <summary>
        /// A null argument is stored as-is with the selector still set, so later accessors fail
        /// with NullReferenceException rather than InvalidOperationException. The same holds for
        /// every typed constructor.
        /// </summary>
        public FixedTunedAcquisitionEventArgs(HardwareFFT.CompleteEventArgs pIn){m_p0 = pIn;m_selector=0;}

        public FixedTunedAcquisitionEventArgs(IQPairs.CompleteEventArgs pIn){m_p1 = pIn;m_selector=1;}

        public FixedTunedAcquisitionEventArgs(IQPairsStream.CompleteEventArgs pIn){m_p2 = pIn;m_selector=2;}

        public FixedTunedAcquisitionEventArgs(RealTimeSA.CompleteEventArgs pIn){m_p3 = pIn;m_selector=3;}

        public FixedTunedAcquisitionEventArgs(EMCTimeDomain.CompleteEventArgs pIn){m_p4 = pIn;m_selector=4;}

        public FixedTunedAcquisitionEventArgs(EMCMonitorSpectrum.CompleteEventArgs pIn){m_p5 = pIn;m_selector=5;}

        public FixedTunedAcquisitionEventArgs(Apd.CompleteEventArgs pIn){m_p6 = pIn;m_selector=6;}

        public FixedTunedAcquisitionEventArgs(Power.CompleteEventArgs pIn){m_p7 = pIn;m_selector=7;}
        #endregion

        #region properties
        /// <summary>
        /// Available for selectors 0 through 6. A Power result (7) throws, as does the empty
        /// instance.
        /// </summary>
        public int AcquisitionPoints {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.AcquisitionPoints;
                          case 1: return m_p1.AcquisitionPoints;
                          case 2: return m_p2.AcquisitionPoints;
                          case 3: return m_p3.AcquisitionPoints;
                          case 4: return m_p4.AcquisitionPoints;
                          case 5: return m_p5.AcquisitionPoints;
                          case 6: return m_p6.AcquisitionPoints;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Same mode coverage as the getter. Writes go straight to the wrapped result and are not
         /// cached here.
         /// </summary>
         public void setAcquisitionPoints(int arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setAcquisitionPoints(arg);
                            break;
                          case 1: 
                            m_p1.setAcquisitionPoints(arg);
                            break;
                          case 2: 
                            m_p2.setAcquisitionPoints(arg);
                            break;
                          case 3: 
                            m_p3.setAcquisitionPoints(arg);
                            break;
                          case 4: 
                            m_p4.setAcquisitionPoints(arg);
                            break;
                          case 5: 
                            m_p5.setAcquisitionPoints(arg);
                            break;
                          case 6: 
                            m_p6.setAcquisitionPoints(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6 only. Power throws.
        /// </summary>
        public double ActualAcqTime {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.ActualAcqTime;
                          case 1: return m_p1.ActualAcqTime;
                          case 2: return m_p2.ActualAcqTime;
                          case 3: return m_p3.ActualAcqTime;
                          case 4: return m_p4.ActualAcqTime;
                          case 5: return m_p5.ActualAcqTime;
                          case 6: return m_p6.ActualAcqTime;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through to the wrapped result for selectors 0 through 6.
         /// </summary>
         public void setActualAcqTime(double arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setActualAcqTime(arg);
                            break;
                          case 1: 
                            m_p1.setActualAcqTime(arg);
                            break;
                          case 2: 
                            m_p2.setActualAcqTime(arg);
                            break;
                          case 3: 
                            m_p3.setActualAcqTime(arg);
                            break;
                          case 4: 
                            m_p4.setActualAcqTime(arg);
                            break;
                          case 5: 
                            m_p5.setActualAcqTime(arg);
                            break;
                          case 6: 
                            m_p6.setActualAcqTime(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// This is a 64-bit count, so large captures do not wrap. Available for selectors 0 through
        /// 6.
        /// </summary>
        public Int64 ActualAcquisitionPoints64 {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.ActualAcquisitionPoints64;
                          case 1: return m_p1.ActualAcquisitionPoints64;
                          case 2: return m_p2.ActualAcquisitionPoints64;
                          case 3: return m_p3.ActualAcquisitionPoints64;
                          case 4: return m_p4.ActualAcquisitionPoints64;
                          case 5: return m_p5.ActualAcquisitionPoints64;
                          case 6: return m_p6.ActualAcquisitionPoints64;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setActualAcquisitionPoints64(Int64 arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setActualAcquisitionPoints64(arg);
                            break;
                          case 1: 
                            m_p1.setActualAcquisitionPoints64(arg);
                            break;
                          case 2: 
                            m_p2.setActualAcquisitionPoints64(arg);
                            break;
                          case 3: 
                            m_p3.setActualAcquisitionPoints64(arg);
                            break;
                          case 4: 
                            m_p4.setActualAcquisitionPoints64(arg);
                            break;
                          case 5: 
                            m_p5.setActualAcquisitionPoints64(arg);
                            break;
                          case 6: 
                            m_p6.setActualAcquisitionPoints64(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Only a RealTimeSA result (3) carries this value. Every other mode throws.
        /// </summary>
        public int ActualAmplitudeBins {
                      get{
                        switch(m_selector)
                        {
                          case 3: return m_p3.ActualAmplitudeBins;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Only RealTimeSA (3) accepts this value.
         /// </summary>
         public void setActualAmplitudeBins(int arg) {
                        switch(m_selector)
                        {
                          case 3: 
                            m_p3.setActualAmplitudeBins(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Only RealTimeSA (3) carries this value.
        /// </summary>
        public int ActualFFTOverlapPoints {
                      get{
                        switch(m_selector)
                        {
                          case 3: return m_p3.ActualFFTOverlapPoints;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Only RealTimeSA (3) accepts this value.
         /// </summary>
         public void setActualFFTOverlapPoints(int arg) {
                        switch(m_selector)
                        {
                          case 3: 
                            m_p3.setActualFFTOverlapPoints(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Only RealTimeSA (3) carries this value.
        /// </summary>
        public int ActualFFTWindowLength {
                      get{
                        switch(m_selector)
                        {
                          case 3: return m_p3.ActualFFTWindowLength;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Only RealTimeSA (3) accepts this value.
         /// </summary>
         public void setActualFFTWindowLength(int arg) {
                        switch(m_selector)
                        {
                          case 3: 
                            m_p3.setActualFFTWindowLength(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Only RealTimeSA (3) carries this value.
        /// </summary>
        public int ActualFrequencyBins {
                      get{
                        switch(m_selector)
                        {
                          case 3: return m_p3.ActualFrequencyBins;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Only RealTimeSA (3) accepts this value.
         /// </summary>
         public void setActualFrequencyBins(int arg) {
                        switch(m_selector)
                        {
                          case 3: 
                            m_p3.setActualFrequencyBins(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6. Power reports ActualResolutionBW instead.
        /// </summary>
        public double ActualIFBW {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.ActualIFBW;
                          case 1: return m_p1.ActualIFBW;
                          case 2: return m_p2.ActualIFBW;
                          case 3: return m_p3.ActualIFBW;
                          case 4: return m_p4.ActualIFBW;
                          case 5: return m_p5.ActualIFBW;
                          case 6: return m_p6.ActualIFBW;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setActualIFBW(double arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setActualIFBW(arg);
                            break;
                          case 1: 
                            m_p1.setActualIFBW(arg);
                            break;
                          case 2: 
                            m_p2.setActualIFBW(arg);
                            break;
                          case 3: 
                            m_p3.setActualIFBW(arg);
                            break;
                          case 4: 
                            m_p4.setActualIFBW(arg);
                            break;
                          case 5: 
                            m_p5.setActualIFBW(arg);
                            break;
                          case 6: 
                            m_p6.setActualIFBW(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// One of the few values every mode provides, including Power (7).
        /// </summary>
        public PelraRel.Physics.IFTypes ActualIFType {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.ActualIFType;
                          case 1: return m_p1.ActualIFType;
                          case 2: return m_p2.ActualIFType;
                          case 3: return m_p3.ActualIFType;
                          case 4: return m_p4.ActualIFType;
                          case 5: return m_p5.ActualIFType;
                          case 6: return m_p6.ActualIFType;
                          case 7: return m_p7.ActualIFType;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Accepted by all eight modes.
         /// </summary>
         public void setActualIFType(PelraRel.Physics.IFTypes arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setActualIFType(arg);
                            break;
                          case 1: 
                            m_p1.setActualIFType(arg);
                            break;
                          case 2: 
                            m_p2.setActualIFType(arg);
                            break;
                          case 3: 
                            m_p3.setActualIFType(arg);
                            break;
                          case 4: 
                            m_p4.setActualIFType(arg);
                            break;
                          case 5: 
                            m_p5.setActualIFType(arg);
                            break;
                          case 6: 
                            m_p6.setActualIFType(arg);
                            break;
                          case 7: 
                            m_p7.setActualIFType(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Unsigned 64-bit, so a negative value cannot be represented. Available for selectors 0
        /// through 6.
        /// </summary>
        public UInt64 ActualMaxCaptureSamples {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.ActualMaxCaptureSamples;
                          case 1: return m_p1.ActualMaxCaptureSamples;
                          case 2: return m_p2.ActualMaxCaptureSamples;
                          case 3: return m_p3.ActualMaxCaptureSamples;
                          case 4: return m_p4.ActualMaxCaptureSamples;
                          case 5: return m_p5.ActualMaxCaptureSamples;
                          case 6: return m_p6.ActualMaxCaptureSamples;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setActualMaxCaptureSamples(UInt64 arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setActualMaxCaptureSamples(arg);
                            break;
                          case 1: 
                            m_p1.setActualMaxCaptureSamples(arg);
                            break;
                          case 2: 
                            m_p2.setActualMaxCaptureSamples(arg);
                            break;
                          case 3: 
                            m_p3.setActualMaxCaptureSamples(arg);
                            break;
                          case 4: 
                            m_p4.setActualMaxCaptureSamples(arg);
                            break;
                          case 5: 
                            m_p5.setActualMaxCaptureSamples(arg);
                            break;
                          case 6: 
                            m_p6.setActualMaxCaptureSamples(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public int ActualMixerState {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.ActualMixerState;
                          case 1: return m_p1.ActualMixerState;
                          case 2: return m_p2.ActualMixerState;
                          case 3: return m_p3.ActualMixerState;
                          case 4: return m_p4.ActualMixerState;
                          case 5: return m_p5.ActualMixerState;
                          case 6: return m_p6.ActualMixerState;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setActualMixerState(int arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setActualMixerState(arg);
                            break;
                          case 1: 
                            m_p1.setActualMixerState(arg);
                            break;
                          case 2: 
                            m_p2.setActualMixerState(arg);
                            break;
                          case 3: 
                            m_p3.setActualMixerState(arg);
                            break;
                          case 4: 
                            m_p4.setActualMixerState(arg);
                            break;
                          case 5: 
                            m_p5.setActualMixerState(arg);
                            break;
                          case 6: 
                            m_p6.setActualMixerState(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public double ActualPreFilterBW {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.ActualPreFilterBW;
                          case 1: return m_p1.ActualPreFilterBW;
                          case 2: return m_p2.ActualPreFilterBW;
                          case 3: return m_p3.ActualPreFilterBW;
                          case 4: return m_p4.ActualPreFilterBW;
                          case 5: return m_p5.ActualPreFilterBW;
                          case 6: return m_p6.ActualPreFilterBW;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setActualPreFilterBW(double arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setActualPreFilterBW(arg);
                            break;
                          case 1: 
                            m_p1.setActualPreFilterBW(arg);
                            break;
                          case 2: 
                            m_p2.setActualPreFilterBW(arg);
                            break;
                          case 3: 
                            m_p3.setActualPreFilterBW(arg);
                            break;
                          case 4: 
                            m_p4.setActualPreFilterBW(arg);
                            break;
                          case 5: 
                            m_p5.setActualPreFilterBW(arg);
                            break;
                          case 6: 
                            m_p6.setActualPreFilterBW(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Only a Power result (7) carries this value. The other modes expose ActualIFBW.
        /// </summary>
        public double ActualResolutionBW {
                      get{
                        switch(m_selector)
                        {
                          case 7: return m_p7.ActualResolutionBW;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Only Power (7) accepts this value.
         /// </summary>
         public void setActualResolutionBW(double arg) {
                        switch(m_selector)
                        {
                          case 7: 
                            m_p7.setActualResolutionBW(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Only RealTimeSA (3) carries this value.
        /// </summary>
        public double ActualResultsUpdateRate {
                      get{
                        switch(m_selector)
                        {
                          case 3: return m_p3.ActualResultsUpdateRate;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Only RealTimeSA (3) accepts this value.
         /// </summary>
         public void setActualResultsUpdateRate(double arg) {
                        switch(m_selector)
                        {
                          case 3: 
                            m_p3.setActualResultsUpdateRate(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Only RealTimeSA (3) carries this value.
        /// </summary>
        public double ActualResultsUpdateRatePostFirstSlice {
                      get{
                        switch(m_selector)
                        {
                          case 3: return m_p3.ActualResultsUpdateRatePostFirstSlice;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Only RealTimeSA (3) accepts this value.
         /// </summary>
         public void setActualResultsUpdateRatePostFirstSlice(double arg) {
                        switch(m_selector)
                        {
                          case 3: 
                            m_p3.setActualResultsUpdateRatePostFirstSlice(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for all eight modes, including Power.
        /// </summary>
        public bool ADCOverRange {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.ADCOverRange;
                          case 1: return m_p1.ADCOverRange;
                          case 2: return m_p2.ADCOverRange;
                          case 3: return m_p3.ADCOverRange;
                          case 4: return m_p4.ADCOverRange;
                          case 5: return m_p5.ADCOverRange;
                          case 6: return m_p6.ADCOverRange;
                          case 7: return m_p7.ADCOverRange;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Accepted by all eight modes.
         /// </summary>
         public void setADCOverRange(bool arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setADCOverRange(arg);
                            break;
                          case 1: 
                            m_p1.setADCOverRange(arg);
                            break;
                          case 2: 
                            m_p2.setADCOverRange(arg);
                            break;
                          case 3: 
                            m_p3.setADCOverRange(arg);
                            break;
                          case 4: 
                            m_p4.setADCOverRange(arg);
                            break;
                          case 5: 
                            m_p5.setADCOverRange(arg);
                            break;
                          case 6: 
                            m_p6.setADCOverRange(arg);
                            break;
                          case 7: 
                            m_p7.setADCOverRange(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Only RealTimeSA (3) carries this value.
        /// </summary>
        public double AuxActualResultsUpdateRate {
                      get{
                        switch(m_selector)
                        {
                          case 3: return m_p3.AuxActualResultsUpdateRate;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Only RealTimeSA (3) accepts this value.
         /// </summary>
         public void setAuxActualResultsUpdateRate(double arg) {
                        switch(m_selector)
                        {
                          case 3: 
                            m_p3.setAuxActualResultsUpdateRate(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public double AuxTriggerDelay {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.AuxTriggerDelay;
                          case 1: return m_p1.AuxTriggerDelay;
                          case 2: return m_p2.AuxTriggerDelay;
                          case 3: return m_p3.AuxTriggerDelay;
                          case 4: return m_p4.AuxTriggerDelay;
                          case 5: return m_p5.AuxTriggerDelay;
                          case 6: return m_p6.AuxTriggerDelay;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setAuxTriggerDelay(double arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setAuxTriggerDelay(arg);
                            break;
                          case 1: 
                            m_p1.setAuxTriggerDelay(arg);
                            break;
                          case 2: 
                            m_p2.setAuxTriggerDelay(arg);
                            break;
                          case 3: 
                            m_p3.setAuxTriggerDelay(arg);
                            break;
                          case 4: 
                            m_p4.setAuxTriggerDelay(arg);
                            break;
                          case 5: 
                            m_p5.setAuxTriggerDelay(arg);
                            break;
                          case 6: 
                            m_p6.setAuxTriggerDelay(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Power (7) only. Returns the wrapped array reference, so edits to its elements reach the
        /// wrapped result.
        /// </summary>
        public PelraRel.SAPhysics.Power.ChannelResults[] Channels {
                      get{
                        switch(m_selector)
                        {
                          case 7: return m_p7.Channels;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Only Power (7) accepts this value. The array is passed on as given.
         /// </summary>
         public void SetChannels(PelraRel.SAPhysics.Power.ChannelResults[] arg) {
                        switch(m_selector)
                        {
                          case 7: 
                            m_p7.SetChannels(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public int ChunkCount {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.ChunkCount;
                          case 1: return m_p1.ChunkCount;
                          case 2: return m_p2.ChunkCount;
                          case 3: return m_p3.ChunkCount;
                          case 4: return m_p4.ChunkCount;
                          case 5: return m_p5.ChunkCount;
                          case 6: return m_p6.ChunkCount;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setChunkCount(int arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setChunkCount(arg);
                            break;
                          case 1: 
                            m_p1.setChunkCount(arg);
                            break;
                          case 2: 
                            m_p2.setChunkCount(arg);
                            break;
                          case 3: 
                            m_p3.setChunkCount(arg);
                            break;
                          case 4: 
                            m_p4.setChunkCount(arg);
                            break;
                          case 5: 
                            m_p5.setChunkCount(arg);
                            break;
                          case 6: 
                            m_p6.setChunkCount(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public int ChunkIndex {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.ChunkIndex;
                          case 1: return m_p1.ChunkIndex;
                          case 2: return m_p2.ChunkIndex;
                          case 3: return m_p3.ChunkIndex;
                          case 4: return m_p4.ChunkIndex;
                          case 5: return m_p5.ChunkIndex;
                          case 6: return m_p6.ChunkIndex;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setChunkIndex(int arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setChunkIndex(arg);
                            break;
                          case 1: 
                            m_p1.setChunkIndex(arg);
                            break;
                          case 2: 
                            m_p2.setChunkIndex(arg);
                            break;
                          case 3: 
                            m_p3.setChunkIndex(arg);
                            break;
                          case 4: 
                            m_p4.setChunkIndex(arg);
                            break;
                          case 5: 
                            m_p5.setChunkIndex(arg);
                            break;
                          case 6: 
                            m_p6.setChunkIndex(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Returns the wrapped array itself, not a copy. Available for selectors 0 through 6. Power
        /// exposes its samples through PowerSpectrum instead.
        /// </summary>
        public double[] Data {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.Data;
                          case 1: return m_p1.Data;
                          case 2: return m_p2.Data;
                          case 3: return m_p3.Data;
                          case 4: return m_p4.Data;
                          case 5: return m_p5.Data;
                          case 6: return m_p6.Data;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setData(double[] arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setData(arg);
                            break;
                          case 1: 
                            m_p1.setData(arg);
                            break;
                          case 2: 
                            m_p2.setData(arg);
                            break;
                          case 3: 
                            m_p3.setData(arg);
                            break;
                          case 4: 
                            m_p4.setData(arg);
                            break;
                          case 5: 
                            m_p5.setData(arg);
                            break;
                          case 6: 
                            m_p6.setData(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Data1 through Data4, with their Float and Offset companions, exist only on EMCTimeDomain
        /// results (4). Every other mode throws.
        /// </summary>
        public double[] Data1 {
                      get{
                        switch(m_selector)
                        {
                          case 4: return m_p4.Data1;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setData1(double[] arg) {
                        switch(m_selector)
                        {
                          case 4: 
                            m_p4.setData1(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// EMCTimeDomain (4) only.
        /// </summary>
        public float[] Data1Float {
                      get{
                        switch(m_selector)
                        {
                          case 4: return m_p4.Data1Float;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setData1Float(float[] arg) {
                        switch(m_selector)
                        {
                          case 4: 
                            m_p4.setData1Float(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// EMCTimeDomain (4) only.
        /// </summary>
        public int Data1Offset {
                      get{
                        switch(m_selector)
                        {
                          case 4: return m_p4.Data1Offset;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setData1Offset(int arg) {
                        switch(m_selector)
                        {
                          case 4: 
                            m_p4.setData1Offset(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// EMCTimeDomain (4) only.
        /// </summary>
        public double[] Data2 {
                      get{
                        switch(m_selector)
                        {
                          case 4: return m_p4.Data2;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setData2(double[] arg) {
                        switch(m_selector)
                        {
                          case 4: 
                            m_p4.setData2(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// EMCTimeDomain (4) only.
        /// </summary>
        public float[] Data2Float {
                      get{
                        switch(m_selector)
                        {
                          case 4: return m_p4.Data2Float;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setData2Float(float[] arg) {
                        switch(m_selector)
                        {
                          case 4: 
                            m_p4.setData2Float(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// EMCTimeDomain (4) only.
        /// </summary>
        public int Data2Offset {
                      get{
                        switch(m_selector)
                        {
                          case 4: return m_p4.Data2Offset;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setData2Offset(int arg) {
                        switch(m_selector)
                        {
                          case 4: 
                            m_p4.setData2Offset(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// EMCTimeDomain (4) only.
        /// </summary>
        public double[] Data3 {
                      get{
                        switch(m_selector)
                        {
                          case 4: return m_p4.Data3;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setData3(double[] arg) {
                        switch(m_selector)
                        {
                          case 4: 
                            m_p4.setData3(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// EMCTimeDomain (4) only.
        /// </summary>
        public float[] Data3Float {
                      get{
                        switch(m_selector)
                        {
                          case 4: return m_p4.Data3Float;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setData3Float(float[] arg) {
                        switch(m_selector)
                        {
                          case 4: 
                            m_p4.setData3Float(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// EMCTimeDomain (4) only.
        /// </summary>
        public int Data3Offset {
                      get{
                        switch(m_selector)
                        {
                          case 4: return m_p4.Data3Offset;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setData3Offset(int arg) {
                        switch(m_selector)
                        {
                          case 4: 
                            m_p4.setData3Offset(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// EMCTimeDomain (4) only.
        /// </summary>
        public double[] Data4 {
                      get{
                        switch(m_selector)
                        {
                          case 4: return m_p4.Data4;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setData4(double[] arg) {
                        switch(m_selector)
                        {
                          case 4: 
                            m_p4.setData4(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// EMCTimeDomain (4) only.
        /// </summary>
        public float[] Data4Float {
                      get{
                        switch(m_selector)
                        {
                          case 4: return m_p4.Data4Float;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setData4Float(float[] arg) {
                        switch(m_selector)
                        {
                          case 4: 
                            m_p4.setData4Float(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// EMCTimeDomain (4) only.
        /// </summary>
        public int Data4Offset {
                      get{
                        switch(m_selector)
                        {
                          case 4: return m_p4.Data4Offset;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setData4Offset(int arg) {
                        switch(m_selector)
                        {
                          case 4: 
                            m_p4.setData4Offset(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Single-precision counterpart of Data. Available for selectors 0 through 6.
        /// </summary>
        public float[] DataFloat {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.DataFloat;
                          case 1: return m_p1.DataFloat;
                          case 2: return m_p2.DataFloat;
                          case 3: return m_p3.DataFloat;
                          case 4: return m_p4.DataFloat;
                          case 5: return m_p5.DataFloat;
                          case 6: return m_p6.DataFloat;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setDataFloat(float[] arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setDataFloat(arg);
                            break;
                          case 1: 
                            m_p1.setDataFloat(arg);
                            break;
                          case 2: 
                            m_p2.setDataFloat(arg);
                            break;
                          case 3: 
                            m_p3.setDataFloat(arg);
                            break;
                          case 4: 
                            m_p4.setDataFloat(arg);
                            break;
                          case 5: 
                            m_p5.setDataFloat(arg);
                            break;
                          case 6: 
                            m_p6.setDataFloat(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// The IQPairs DataFormat enum is shared by every mode that reports it, selectors 0 through
        /// 6.
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.DataFormat DataFormat {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.DataFormat;
                          case 1: return m_p1.DataFormat;
                          case 2: return m_p2.DataFormat;
                          case 3: return m_p3.DataFormat;
                          case 4: return m_p4.DataFormat;
                          case 5: return m_p5.DataFormat;
                          case 6: return m_p6.DataFormat;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setDataFormat(PelraRel.SAPhysics.IQPairs.DataFormat arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setDataFormat(arg);
                            break;
                          case 1: 
                            m_p1.setDataFormat(arg);
                            break;
                          case 2: 
                            m_p2.setDataFormat(arg);
                            break;
                          case 3: 
                            m_p3.setDataFormat(arg);
                            break;
                          case 4: 
                            m_p4.setDataFormat(arg);
                            break;
                          case 5: 
                            m_p5.setDataFormat(arg);
                            break;
                          case 6: 
                            m_p6.setDataFormat(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public double DBFS {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.DBFS;
                          case 1: return m_p1.DBFS;
                          case 2: return m_p2.DBFS;
                          case 3: return m_p3.DBFS;
                          case 4: return m_p4.DBFS;
                          case 5: return m_p5.DBFS;
                          case 6: return m_p6.DBFS;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetDBFS(double arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.SetDBFS(arg);
                            break;
                          case 1: 
                            m_p1.SetDBFS(arg);
                            break;
                          case 2: 
                            m_p2.SetDBFS(arg);
                            break;
                          case 3: 
                            m_p3.SetDBFS(arg);
                            break;
                          case 4: 
                            m_p4.SetDBFS(arg);
                            break;
                          case 5: 
                            m_p5.SetDBFS(arg);
                            break;
                          case 6: 
                            m_p6.SetDBFS(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// EMCTimeDomain (4) only.
        /// </summary>
        public int EMCDataPoints {
                      get{
                        switch(m_selector)
                        {
                          case 4: return m_p4.EMCDataPoints;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setEMCDataPoints(int arg) {
                        switch(m_selector)
                        {
                          case 4: 
                            m_p4.setEMCDataPoints(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public bool ExternalAmpCorApplied {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.ExternalAmpCorApplied;
                          case 1: return m_p1.ExternalAmpCorApplied;
                          case 2: return m_p2.ExternalAmpCorApplied;
                          case 3: return m_p3.ExternalAmpCorApplied;
                          case 4: return m_p4.ExternalAmpCorApplied;
                          case 5: return m_p5.ExternalAmpCorApplied;
                          case 6: return m_p6.ExternalAmpCorApplied;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetExternalAmpCorApplied(bool arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.SetExternalAmpCorApplied(arg);
                            break;
                          case 1: 
                            m_p1.SetExternalAmpCorApplied(arg);
                            break;
                          case 2: 
                            m_p2.SetExternalAmpCorApplied(arg);
                            break;
                          case 3: 
                            m_p3.SetExternalAmpCorApplied(arg);
                            break;
                          case 4: 
                            m_p4.SetExternalAmpCorApplied(arg);
                            break;
                          case 5: 
                            m_p5.SetExternalAmpCorApplied(arg);
                            break;
                          case 6: 
                            m_p6.SetExternalAmpCorApplied(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public bool ExternalSwitchBoxUsed {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.ExternalSwitchBoxUsed;
                          case 1: return m_p1.ExternalSwitchBoxUsed;
                          case 2: return m_p2.ExternalSwitchBoxUsed;
                          case 3: return m_p3.ExternalSwitchBoxUsed;
                          case 4: return m_p4.ExternalSwitchBoxUsed;
                          case 5: return m_p5.ExternalSwitchBoxUsed;
                          case 6: return m_p6.ExternalSwitchBoxUsed;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetExternalSwitchBoxUsed(bool arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.SetExternalSwitchBoxUsed(arg);
                            break;
                          case 1: 
                            m_p1.SetExternalSwitchBoxUsed(arg);
                            break;
                          case 2: 
                            m_p2.SetExternalSwitchBoxUsed(arg);
                            break;
                          case 3: 
                            m_p3.SetExternalSwitchBoxUsed(arg);
                            break;
                          case 4: 
                            m_p4.SetExternalSwitchBoxUsed(arg);
                            break;
                          case 5: 
                            m_p5.SetExternalSwitchBoxUsed(arg);
                            break;
                          case 6: 
                            m_p6.SetExternalSwitchBoxUsed(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Only Apd results (6) carry a histogram.
        /// </summary>
        public int[] Histogram {
                      get{
                        switch(m_selector)
                        {
                          case 6: return m_p6.Histogram;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Apd (6) only.
         /// </summary>
         public void setHistogram(int[] arg) {
                        switch(m_selector)
                        {
                          case 6: 
                            m_p6.setHistogram(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public bool IFFlatnessExtended {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.IFFlatnessExtended;
                          case 1: return m_p1.IFFlatnessExtended;
                          case 2: return m_p2.IFFlatnessExtended;
                          case 3: return m_p3.IFFlatnessExtended;
                          case 4: return m_p4.IFFlatnessExtended;
                          case 5: return m_p5.IFFlatnessExtended;
                          case 6: return m_p6.IFFlatnessExtended;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetIFFlatnessExtended(bool arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.SetIFFlatnessExtended(arg);
                            break;
                          case 1: 
                            m_p1.SetIFFlatnessExtended(arg);
                            break;
                          case 2: 
                            m_p2.SetIFFlatnessExtended(arg);
                            break;
                          case 3: 
                            m_p3.SetIFFlatnessExtended(arg);
                            break;
                          case 4: 
                            m_p4.SetIFFlatnessExtended(arg);
                            break;
                          case 5: 
                            m_p5.SetIFFlatnessExtended(arg);
                            break;
                          case 6: 
                            m_p6.SetIFFlatnessExtended(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public double InputClippingLevel {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.InputClippingLevel;
                          case 1: return m_p1.InputClippingLevel;
                          case 2: return m_p2.InputClippingLevel;
                          case 3: return m_p3.InputClippingLevel;
                          case 4: return m_p4.InputClippingLevel;
                          case 5: return m_p5.InputClippingLevel;
                          case 6: return m_p6.InputClippingLevel;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetInputClippingLevel(double arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.SetInputClippingLevel(arg);
                            break;
                          case 1: 
                            m_p1.SetInputClippingLevel(arg);
                            break;
                          case 2: 
                            m_p2.SetInputClippingLevel(arg);
                            break;
                          case 3: 
                            m_p3.SetInputClippingLevel(arg);
                            break;
                          case 4: 
                            m_p4.SetInputClippingLevel(arg);
                            break;
                          case 5: 
                            m_p5.SetInputClippingLevel(arg);
                            break;
                          case 6: 
                            m_p6.SetInputClippingLevel(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public bool InvertedSpectrum {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.InvertedSpectrum;
                          case 1: return m_p1.InvertedSpectrum;
                          case 2: return m_p2.InvertedSpectrum;
                          case 3: return m_p3.InvertedSpectrum;
                          case 4: return m_p4.InvertedSpectrum;
                          case 5: return m_p5.InvertedSpectrum;
                          case 6: return m_p6.InvertedSpectrum;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setInvertedSpectrum(bool arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setInvertedSpectrum(arg);
                            break;
                          case 1: 
                            m_p1.setInvertedSpectrum(arg);
                            break;
                          case 2: 
                            m_p2.setInvertedSpectrum(arg);
                            break;
                          case 3: 
                            m_p3.setInvertedSpectrum(arg);
                            break;
                          case 4: 
                            m_p4.setInvertedSpectrum(arg);
                            break;
                          case 5: 
                            m_p5.setInvertedSpectrum(arg);
                            break;
                          case 6: 
                            m_p6.setInvertedSpectrum(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for all eight modes.
        /// </summary>
        public bool IsDualAcquisition {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.IsDualAcquisition;
                          case 1: return m_p1.IsDualAcquisition;
                          case 2: return m_p2.IsDualAcquisition;
                          case 3: return m_p3.IsDualAcquisition;
                          case 4: return m_p4.IsDualAcquisition;
                          case 5: return m_p5.IsDualAcquisition;
                          case 6: return m_p6.IsDualAcquisition;
                          case 7: return m_p7.IsDualAcquisition;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Accepted by all eight modes.
         /// </summary>
         public void setIsDualAcquisition(bool arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setIsDualAcquisition(arg);
                            break;
                          case 1: 
                            m_p1.setIsDualAcquisition(arg);
                            break;
                          case 2: 
                            m_p2.setIsDualAcquisition(arg);
                            break;
                          case 3: 
                            m_p3.setIsDualAcquisition(arg);
                            break;
                          case 4: 
                            m_p4.setIsDualAcquisition(arg);
                            break;
                          case 5: 
                            m_p5.setIsDualAcquisition(arg);
                            break;
                          case 6: 
                            m_p6.setIsDualAcquisition(arg);
                            break;
                          case 7: 
                            m_p7.setIsDualAcquisition(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public bool LowBandSwitchBypassUsed {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.LowBandSwitchBypassUsed;
                          case 1: return m_p1.LowBandSwitchBypassUsed;
                          case 2: return m_p2.LowBandSwitchBypassUsed;
                          case 3: return m_p3.LowBandSwitchBypassUsed;
                          case 4: return m_p4.LowBandSwitchBypassUsed;
                          case 5: return m_p5.LowBandSwitchBypassUsed;
                          case 6: return m_p6.LowBandSwitchBypassUsed;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetLowBandSwitchBypassUsed(bool arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.SetLowBandSwitchBypassUsed(arg);
                            break;
                          case 1: 
                            m_p1.SetLowBandSwitchBypassUsed(arg);
                            break;
                          case 2: 
                            m_p2.SetLowBandSwitchBypassUsed(arg);
                            break;
                          case 3: 
                            m_p3.SetLowBandSwitchBypassUsed(arg);
                            break;
                          case 4: 
                            m_p4.SetLowBandSwitchBypassUsed(arg);
                            break;
                          case 5: 
                            m_p5.SetLowBandSwitchBypassUsed(arg);
                            break;
                          case 6: 
                            m_p6.SetLowBandSwitchBypassUsed(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public double MaxDodgableSpurFreeBW {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.MaxDodgableSpurFreeBW;
                          case 1: return m_p1.MaxDodgableSpurFreeBW;
                          case 2: return m_p2.MaxDodgableSpurFreeBW;
                          case 3: return m_p3.MaxDodgableSpurFreeBW;
                          case 4: return m_p4.MaxDodgableSpurFreeBW;
                          case 5: return m_p5.MaxDodgableSpurFreeBW;
                          case 6: return m_p6.MaxDodgableSpurFreeBW;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setMaxDodgableSpurFreeBW(double arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setMaxDodgableSpurFreeBW(arg);
                            break;
                          case 1: 
                            m_p1.setMaxDodgableSpurFreeBW(arg);
                            break;
                          case 2: 
                            m_p2.setMaxDodgableSpurFreeBW(arg);
                            break;
                          case 3: 
                            m_p3.setMaxDodgableSpurFreeBW(arg);
                            break;
                          case 4: 
                            m_p4.setMaxDodgableSpurFreeBW(arg);
                            break;
                          case 5: 
                            m_p5.setMaxDodgableSpurFreeBW(arg);
                            break;
                          case 6: 
                            m_p6.setMaxDodgableSpurFreeBW(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public double MaxSpurFreeBW {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.MaxSpurFreeBW;
                          case 1: return m_p1.MaxSpurFreeBW;
                          case 2: return m_p2.MaxSpurFreeBW;
                          case 3: return m_p3.MaxSpurFreeBW;
                          case 4: return m_p4.MaxSpurFreeBW;
                          case 5: return m_p5.MaxSpurFreeBW;
                          case 6: return m_p6.MaxSpurFreeBW;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setMaxSpurFreeBW(double arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setMaxSpurFreeBW(arg);
                            break;
                          case 1: 
                            m_p1.setMaxSpurFreeBW(arg);
                            break;
                          case 2: 
                            m_p2.setMaxSpurFreeBW(arg);
                            break;
                          case 3: 
                            m_p3.setMaxSpurFreeBW(arg);
                            break;
                          case 4: 
                            m_p4.setMaxSpurFreeBW(arg);
                            break;
                          case 5: 
                            m_p5.setMaxSpurFreeBW(arg);
                            break;
                          case 6: 
                            m_p6.setMaxSpurFreeBW(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public bool MechanicalAttenuatorBypassUsed {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.MechanicalAttenuatorBypassUsed;
                          case 1: return m_p1.MechanicalAttenuatorBypassUsed;
                          case 2: return m_p2.MechanicalAttenuatorBypassUsed;
                          case 3: return m_p3.MechanicalAttenuatorBypassUsed;
                          case 4: return m_p4.MechanicalAttenuatorBypassUsed;
                          case 5: return m_p5.MechanicalAttenuatorBypassUsed;
                          case 6: return m_p6.MechanicalAttenuatorBypassUsed;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetMechanicalAttenuatorBypassUsed(bool arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.SetMechanicalAttenuatorBypassUsed(arg);
                            break;
                          case 1: 
                            m_p1.SetMechanicalAttenuatorBypassUsed(arg);
                            break;
                          case 2: 
                            m_p2.SetMechanicalAttenuatorBypassUsed(arg);
                            break;
                          case 3: 
                            m_p3.SetMechanicalAttenuatorBypassUsed(arg);
                            break;
                          case 4: 
                            m_p4.SetMechanicalAttenuatorBypassUsed(arg);
                            break;
                          case 5: 
                            m_p5.SetMechanicalAttenuatorBypassUsed(arg);
                            break;
                          case 6: 
                            m_p6.SetMechanicalAttenuatorBypassUsed(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public int MinNumberOfFFTs {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.MinNumberOfFFTs;
                          case 1: return m_p1.MinNumberOfFFTs;
                          case 2: return m_p2.MinNumberOfFFTs;
                          case 3: return m_p3.MinNumberOfFFTs;
                          case 4: return m_p4.MinNumberOfFFTs;
                          case 5: return m_p5.MinNumberOfFFTs;
                          case 6: return m_p6.MinNumberOfFFTs;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setMinNumberOfFFTs(int arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setMinNumberOfFFTs(arg);
                            break;
                          case 1: 
                            m_p1.setMinNumberOfFFTs(arg);
                            break;
                          case 2: 
                            m_p2.setMinNumberOfFFTs(arg);
                            break;
                          case 3: 
                            m_p3.setMinNumberOfFFTs(arg);
                            break;
                          case 4: 
                            m_p4.setMinNumberOfFFTs(arg);
                            break;
                          case 5: 
                            m_p5.setMinNumberOfFFTs(arg);
                            break;
                          case 6: 
                            m_p6.setMinNumberOfFFTs(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Only RealTimeSA (3) carries this value.
        /// </summary>
        public double MinSignalDurationForFullPOI {
                      get{
                        switch(m_selector)
                        {
                          case 3: return m_p3.MinSignalDurationForFullPOI;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Only RealTimeSA (3) accepts this value.
         /// </summary>
         public void setMinSignalDurationForFullPOI(double arg) {
                        switch(m_selector)
                        {
                          case 3: 
                            m_p3.setMinSignalDurationForFullPOI(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Power (7) only. Bin frequencies follow from PowerSpectrumStart and PowerSpectrumStep;
        /// for example, start 100 with step 2 puts bin 3 at 106.
        /// </summary>
        public double[] PowerSpectrum {
                      get{
                        switch(m_selector)
                        {
                          case 7: return m_p7.PowerSpectrum;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Power (7) only.
         /// </summary>
         public void setPowerSpectrum(double[] arg) {
                        switch(m_selector)
                        {
                          case 7: 
                            m_p7.setPowerSpectrum(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Power (7) only.
        /// </summary>
        public double PowerSpectrumStart {
                      get{
                        switch(m_selector)
                        {
                          case 7: return m_p7.PowerSpectrumStart;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Power (7) only.
         /// </summary>
         public void setPowerSpectrumStart(double arg) {
                        switch(m_selector)
                        {
                          case 7: 
                            m_p7.setPowerSpectrumStart(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Power (7) only.
        /// </summary>
        public double PowerSpectrumStep {
                      get{
                        switch(m_selector)
                        {
                          case 7: return m_p7.PowerSpectrumStep;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Power (7) only.
         /// </summary>
         public void setPowerSpectrumStep(double arg) {
                        switch(m_selector)
                        {
                          case 7: 
                            m_p7.setPowerSpectrumStep(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// EMCTimeDomain (4) only. Returns the wrapped list itself.
        /// </summary>
        public System.Collections.Generic.List<float[]> PredictedNoiseTraces {
                      get{
                        switch(m_selector)
                        {
                          case 4: return m_p4.PredictedNoiseTraces;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setPredictedNoiseTraces(System.Collections.Generic.List<float[]> arg) {
                        switch(m_selector)
                        {
                          case 4: 
                            m_p4.setPredictedNoiseTraces(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public bool PredictSettings {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.PredictSettings;
                          case 1: return m_p1.PredictSettings;
                          case 2: return m_p2.PredictSettings;
                          case 3: return m_p3.PredictSettings;
                          case 4: return m_p4.PredictSettings;
                          case 5: return m_p5.PredictSettings;
                          case 6: return m_p6.PredictSettings;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setPredictSettings(bool arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setPredictSettings(arg);
                            break;
                          case 1: 
                            m_p1.setPredictSettings(arg);
                            break;
                          case 2: 
                            m_p2.setPredictSettings(arg);
                            break;
                          case 3: 
                            m_p3.setPredictSettings(arg);
                            break;
                          case 4: 
                            m_p4.setPredictSettings(arg);
                            break;
                          case 5: 
                            m_p5.setPredictSettings(arg);
                            break;
                          case 6: 
                            m_p6.setPredictSettings(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Read-only through this wrapper. Available for selectors 0 through 6.
        /// </summary>
        public bool PreviewSettings {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.PreviewSettings;
                          case 1: return m_p1.PreviewSettings;
                          case 2: return m_p2.PreviewSettings;
                          case 3: return m_p3.PreviewSettings;
                          case 4: return m_p4.PreviewSettings;
                          case 5: return m_p5.PreviewSettings;
                          case 6: return m_p6.PreviewSettings;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public bool RealNumbers {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.RealNumbers;
                          case 1: return m_p1.RealNumbers;
                          case 2: return m_p2.RealNumbers;
                          case 3: return m_p3.RealNumbers;
                          case 4: return m_p4.RealNumbers;
                          case 5: return m_p5.RealNumbers;
                          case 6: return m_p6.RealNumbers;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setRealNumbers(bool arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setRealNumbers(arg);
                            break;
                          case 1: 
                            m_p1.setRealNumbers(arg);
                            break;
                          case 2: 
                            m_p2.setRealNumbers(arg);
                            break;
                          case 3: 
                            m_p3.setRealNumbers(arg);
                            break;
                          case 4: 
                            m_p4.setRealNumbers(arg);
                            break;
                          case 5: 
                            m_p5.setRealNumbers(arg);
                            break;
                          case 6: 
                            m_p6.setRealNumbers(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public bool RFPreselInputOverload {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.RFPreselInputOverload;
                          case 1: return m_p1.RFPreselInputOverload;
                          case 2: return m_p2.RFPreselInputOverload;
                          case 3: return m_p3.RFPreselInputOverload;
                          case 4: return m_p4.RFPreselInputOverload;
                          case 5: return m_p5.RFPreselInputOverload;
                          case 6: return m_p6.RFPreselInputOverload;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetRFPreselInputOverload(bool arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.SetRFPreselInputOverload(arg);
                            break;
                          case 1: 
                            m_p1.SetRFPreselInputOverload(arg);
                            break;
                          case 2: 
                            m_p2.SetRFPreselInputOverload(arg);
                            break;
                          case 3: 
                            m_p3.SetRFPreselInputOverload(arg);
                            break;
                          case 4: 
                            m_p4.SetRFPreselInputOverload(arg);
                            break;
                          case 5: 
                            m_p5.SetRFPreselInputOverload(arg);
                            break;
                          case 6: 
                            m_p6.SetRFPreselInputOverload(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public int RFPreselIOBInput {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.RFPreselIOBInput;
                          case 1: return m_p1.RFPreselIOBInput;
                          case 2: return m_p2.RFPreselIOBInput;
                          case 3: return m_p3.RFPreselIOBInput;
                          case 4: return m_p4.RFPreselIOBInput;
                          case 5: return m_p5.RFPreselIOBInput;
                          case 6: return m_p6.RFPreselIOBInput;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetRFPreselIOBInput(int arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.SetRFPreselIOBInput(arg);
                            break;
                          case 1: 
                            m_p1.SetRFPreselIOBInput(arg);
                            break;
                          case 2: 
                            m_p2.SetRFPreselIOBInput(arg);
                            break;
                          case 3: 
                            m_p3.SetRFPreselIOBInput(arg);
                            break;
                          case 4: 
                            m_p4.SetRFPreselIOBInput(arg);
                            break;
                          case 5: 
                            m_p5.SetRFPreselIOBInput(arg);
                            break;
                          case 6: 
                            m_p6.SetRFPreselIOBInput(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public double SampleInterval {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.SampleInterval;
                          case 1: return m_p1.SampleInterval;
                          case 2: return m_p2.SampleInterval;
                          case 3: return m_p3.SampleInterval;
                          case 4: return m_p4.SampleInterval;
                          case 5: return m_p5.SampleInterval;
                          case 6: return m_p6.SampleInterval;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setSampleInterval(double arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setSampleInterval(arg);
                            break;
                          case 1: 
                            m_p1.setSampleInterval(arg);
                            break;
                          case 2: 
                            m_p2.setSampleInterval(arg);
                            break;
                          case 3: 
                            m_p3.setSampleInterval(arg);
                            break;
                          case 4: 
                            m_p4.setSampleInterval(arg);
                            break;
                          case 5: 
                            m_p5.setSampleInterval(arg);
                            break;
                          case 6: 
                            m_p6.setSampleInterval(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// The only value forwarded as a property setter rather than a set method. Both directions
        /// cover selectors 0 through 6.
        /// </summary>
        public int ServerPort {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.ServerPort;
                          case 1: return m_p1.ServerPort;
                          case 2: return m_p2.ServerPort;
                          case 3: return m_p3.ServerPort;
                          case 4: return m_p4.ServerPort;
                          case 5: return m_p5.ServerPort;
                          case 6: return m_p6.ServerPort;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
            // Power (7) and the empty instance throw here as in the getter.
            set{
                            switch(m_selector)
                            {
                              case 0: 
                                m_p0.ServerPort = value;
                                break;
                              case 1: 
                                m_p1.ServerPort = value;
                                break;
                              case 2: 
                                m_p2.ServerPort = value;
                                break;
                              case 3: 
                                m_p3.ServerPort = value;
                                break;
                              case 4: 
                                m_p4.ServerPort = value;
                                break;
                              case 5: 
                                m_p5.ServerPort = value;
                                break;
                              case 6: 
                                m_p6.ServerPort = value;
                                break;
                              default: throw new InvalidOperationException("Contained type does not implement");
                            }
                           }
           }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public double SyncTriggerTime {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.SyncTriggerTime;
                          case 1: return m_p1.SyncTriggerTime;
                          case 2: return m_p2.SyncTriggerTime;
                          case 3: return m_p3.SyncTriggerTime;
                          case 4: return m_p4.SyncTriggerTime;
                          case 5: return m_p5.SyncTriggerTime;
                          case 6: return m_p6.SyncTriggerTime;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetSyncTriggerTime(double arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.SetSyncTriggerTime(arg);
                            break;
                          case 1: 
                            m_p1.SetSyncTriggerTime(arg);
                            break;
                          case 2: 
                            m_p2.SetSyncTriggerTime(arg);
                            break;
                          case 3: 
                            m_p3.SetSyncTriggerTime(arg);
                            break;
                          case 4: 
                            m_p4.SetSyncTriggerTime(arg);
                            break;
                          case 5: 
                            m_p5.SetSyncTriggerTime(arg);
                            break;
                          case 6: 
                            m_p6.SetSyncTriggerTime(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public double TQTTimeStepSize {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.TQTTimeStepSize;
                          case 1: return m_p1.TQTTimeStepSize;
                          case 2: return m_p2.TQTTimeStepSize;
                          case 3: return m_p3.TQTTimeStepSize;
                          case 4: return m_p4.TQTTimeStepSize;
                          case 5: return m_p5.TQTTimeStepSize;
                          case 6: return m_p6.TQTTimeStepSize;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setTQTTimeStepSize(double arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setTQTTimeStepSize(arg);
                            break;
                          case 1: 
                            m_p1.setTQTTimeStepSize(arg);
                            break;
                          case 2: 
                            m_p2.setTQTTimeStepSize(arg);
                            break;
                          case 3: 
                            m_p3.setTQTTimeStepSize(arg);
                            break;
                          case 4: 
                            m_p4.setTQTTimeStepSize(arg);
                            break;
                          case 5: 
                            m_p5.setTQTTimeStepSize(arg);
                            break;
                          case 6: 
                            m_p6.setTQTTimeStepSize(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public double TriggerInterpolatorTime {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.TriggerInterpolatorTime;
                          case 1: return m_p1.TriggerInterpolatorTime;
                          case 2: return m_p2.TriggerInterpolatorTime;
                          case 3: return m_p3.TriggerInterpolatorTime;
                          case 4: return m_p4.TriggerInterpolatorTime;
                          case 5: return m_p5.TriggerInterpolatorTime;
                          case 6: return m_p6.TriggerInterpolatorTime;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setTriggerInterpolatorTime(double arg) {
                        switch(m_selector)
                        {
                          case 0: 
                            m_p0.setTriggerInterpolatorTime(arg);
                            break;
                          case 1: 
                            m_p1.setTriggerInterpolatorTime(arg);
                            break;
                          case 2: 
                            m_p2.setTriggerInterpolatorTime(arg);
                            break;
                          case 3: 
                            m_p3.setTriggerInterpolatorTime(arg);
                            break;
                          case 4: 
                            m_p4.setTriggerInterpolatorTime(arg);
                            break;
                          case 5: 
                            m_p5.setTriggerInterpolatorTime(arg);
                            break;
                          case 6: 
                            m_p6.setTriggerInterpolatorTime(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Read-only. Available for selectors 0 through 6.
        /// </summary>
        public IVersion Version {
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_p0.Version;
                          case 1: return m_p1.Version;
                          case 2: return m_p2.Version;
                          case 3: return m_p3.Version;
                          case 4: return m_p4.Version;
                          case 5: return m_p5.Version;
                          case 6: return m_p6.Version;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }
        #endregion

        #region methods
        /// <summary>
        /// Answers by reflection on the wrapped object's runtime type, so it reports public
        /// properties of the contained result, not of this wrapper. A property can exist here and
        /// still throw, or be absent here and exist on the contained type. With no contained result
        /// (selector -1) it returns false instead of throwing, so callers can probe before reading.
        /// </summary>
        public bool Implements(string propertyName)
        {
          switch(m_selector)
          {
            // GetProperty matches the name case-sensitively and only among public properties. It
            // throws AmbiguousMatchException if the type has more than one property with that
            // name.
            case 0: return m_p0.GetType().GetProperty(propertyName) != null;
            case 1: return m_p1.GetType().GetProperty(propertyName) != null;
            case 2: return m_p2.GetType().GetProperty(propertyName) != null;
            case 3: return m_p3.GetType().GetProperty(propertyName) != null;
            case 4: return m_p4.GetType().GetProperty(propertyName) != null;
            case 5: return m_p5.GetType().GetProperty(propertyName) != null;
            case 6: return m_p6.GetType().GetProperty(propertyName) != null;
            case 7: return m_p7.GetType().GetProperty(propertyName) != null;
            default: return false;
          }
        }
        

        /// <summary>
        /// Returns the wrapped result as object, so callers can cast to the concrete type for
        /// members this wrapper does not forward. The reference is the live instance, so changes
        /// made through it are visible through this wrapper.
        /// </summary>
        public object ContainedObject()
        {
          switch(m_selector)
          {
            case 0: return m_p0;
            case 1: return m_p1;
            case 2: return m_p2;
            case 3: return m_p3;
            case 4: return m_p4;
            case 5: return m_p5;
            case 6: return m_p6;
            case 7: return m_p7;
            default: throw new InvalidOperationException("Contained type does not implement");
          }
        }
        

        /// <summary>
        /// Forwarded for all eight modes, including Power (selector 7), unlike most data members.
        /// </summary>
        public void setInformation(PelraRel.Physics.PhysicsInformation[] info)
        {
          switch(m_selector)
          {
            case 0: 
              m_p0.setInformation(info);
              break;
            case 1: 
              m_p1.setInformation(info);
              break;
            case 2: 
              m_p2.setInformation(info);
              break;
            case 3: 
              m_p3.setInformation(info);
              break;
            case 4: 
              m_p4.setInformation(info);
              break;
            case 5: 
              m_p5.setInformation(info);
              break;
            case 6: 
              m_p6.setInformation(info);
              break;
            case 7: 
              m_p7.setInformation(info);
              break;
            default: throw new InvalidOperationException("Contained type does not implement");
          }
        }
                       

        /// <summary>
        /// Stamps the request identifier on whichever result is wrapped. All eight modes accept it.
        /// </summary>
        public void SetRequestID(Guid arg)
        {
          switch(m_selector)
          {
            case 0: 
              m_p0.SetRequestID(arg);break;
            case 1: 
              m_p1.SetRequestID(arg);break;
            case 2: 
              m_p2.SetRequestID(arg);break;
            case 3: 
              m_p3.SetRequestID(arg);break;
            case 4: 
              m_p4.SetRequestID(arg);break;
            case 5: 
              m_p5.SetRequestID(arg);break;
            case 6: 
              m_p6.SetRequestID(arg);break;
            case 7: 
              m_p7.SetRequestID(arg);break;
            default: throw new InvalidOperationException("Contained type does not implement");
          }
        }
        #endregion
    }
}
