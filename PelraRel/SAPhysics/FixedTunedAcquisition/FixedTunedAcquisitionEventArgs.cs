/*
 * Wraps one of eight kinds of acquisition completion result behind a single set of forwarding
 * members, so code that handles finished fixed-tuned acquisitions can read and write a result from
 * any mode through one object. A constructor overload stores the result in its matching field and
 * records an integer tag. Every property, setter and method then switches on that tag and either
 * forwards to the stored object or throws InvalidOperationException when the tag has no case.
 * Members fall into groups by how many modes they reach: all eight, the first seven, or a single
 * mode. Implements and ContainedObject let callers inspect the wrapped result without catching
 * exceptions.
 */
using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairsStream;
using PelraRel.SAPhysics.FixedTunedAcquisition;

namespace PelraRel.SAPhysics.FixedTunedAcquisition
{
    /// <summary>
    /// Holds no data of its own apart from the eight references and the tag, so each forwarding
    /// property reads the wrapped result at the moment of the call, and two reads can differ if
    /// that object changes in between. A forwarding property with no case for the current tag
    /// throws instead of returning a default, so any zero or false it does return came from the
    /// wrapped result. Tags 0, 1, 2 and 5 reach exactly the same members, while tags 3, 4, 6 and 7
    /// each add members that no other tag reaches.
    /// </summary>
    public class FixedTunedAcquisitionEventArgs : IFixedTunedAcquisitionEventArgs
    {
        /// <summary>
        /// Exactly one of these eight fields is meaningful, the one chosen by m_selector. The
        /// others stay at their default null, and the selector never changes after construction.
        /// </summary>
        private HardwareFFT.CompleteEventArgs m_HardwareFFTArgs;
        /// <summary>
        /// Set only by the tag-1 constructor. Like the HardwareFFT, IQPairsStream and
        /// EMCMonitorSpectrum fields, it is read only by switches that also serve other modes, so
        /// no member of this class is reserved for an IQPairs result.
        /// </summary>
        private IQPairs.CompleteEventArgs m_IQPairsArgs;
        /// <summary>
        /// Set only by the tag-2 constructor. Every switch in the class that has case 1 also has
        /// case 2, and the reverse holds too, so a stream result succeeds and fails on exactly the
        /// same members as an IQPairs result.
        /// </summary>
        private IQPairsStream.CompleteEventArgs m_IQPairsStreamArgs;
        /// <summary>
        /// Set only by the tag-3 constructor. Besides the shared members, it is the sole source for
        /// eight properties, each behind a single-case switch: ActualAmplitudeBins,
        /// ActualFFTOverlapPoints, ActualFFTWindowLength, ActualFrequencyBins, the three
        /// results-update-rate values and MinSignalDurationForFullPOI.
        /// </summary>
        private RealTimeSA.CompleteEventArgs m_RealTimeSAArgs;
        /// <summary>
        /// Set only by the tag-4 constructor. It backs fourteen properties that no other tag
        /// reaches: Data1 to Data4, their Float and Offset companions, EMCDataPoints and
        /// PredictedNoiseTraces. That gives tag 4 more members of its own than any other mode.
        /// </summary>
        private EMCTimeDomain.CompleteEventArgs m_EMCTimeDomainArgs;
        /// <summary>
        /// Set only by the tag-5 constructor. It shares the EMC prefix with the tag-4 field but
        /// none of that field's extra members, so Data1 or EMCDataPoints on a tag-5 wrapper throws.
        /// Its coverage matches tags 0, 1 and 2.
        /// </summary>
        private EMCMonitorSpectrum.CompleteEventArgs m_EMCMonitorSpectrumArgs;
        /// <summary>
        /// Set only by the tag-6 constructor. It answers every member shared by tags 0 through 6,
        /// and it is the only field behind Histogram.
        /// </summary>
        private Apd.CompleteEventArgs m_ApdArgs;
        /// <summary>
        /// Set only by the tag-7 constructor. Eight properties reach it. Three of them
        /// (ActualIFType, ADCOverRange and IsDualAcquisition) work for every mode. The other five
        /// are Power-only: ActualResolutionBW, Channels, PowerSpectrum, PowerSpectrumStart and
        /// PowerSpectrumStep. Their setters and the four methods in the methods region also reach
        /// it.
        /// </summary>
        private Power.CompleteEventArgs m_PowerArgs;

        /// <summary>
        /// Tag for which field holds the live result: 0 HardwareFFT, 1 IQPairs, 2
        /// IQPairsStream, 3 RealTimeSA, 4 EMCTimeDomain, 5 EMCMonitorSpectrum, 6 Apd, 7 Power, and
        /// -1 for none. Every member switches on this value, so renumbering a constructor means
        /// updating every switch in the class.
        /// </summary>
        private int m_selector;
        #region construction
        /// <summary>
        /// Leaves every result field null and the selector at -1. Every accessor and setter here then
        /// throws InvalidOperationException, and Implements returns false.
        /// </summary>
        public FixedTunedAcquisitionEventArgs() {m_selector = -1;}

        /// <summary>
        /// A null argument is stored as-is with the selector still set, so later accessors fail
        /// with NullReferenceException rather than InvalidOperationException. The same holds for
        /// every typed constructor.
        /// </summary>
        public FixedTunedAcquisitionEventArgs(HardwareFFT.CompleteEventArgs pIn){m_HardwareFFTArgs = pIn;m_selector=0;}

        /// <summary>
        /// Tag 1. Example: on a wrapper built from an IQPairs result, reading ActualIFBW takes case
        /// 1 and forwards to that result. Reading Histogram on the same wrapper throws, because
        /// case 1 appears only in switches shared with other modes.
        /// </summary>
        public FixedTunedAcquisitionEventArgs(IQPairs.CompleteEventArgs pIn){m_IQPairsArgs = pIn;m_selector=1;}

        /// <summary>
        /// Tag 2. A producer that moves from IQPairs to IQPairsStream results changes which field
        /// is read but not which members of this wrapper succeed, since cases 1 and 2 always appear
        /// together.
        /// </summary>
        public FixedTunedAcquisitionEventArgs(IQPairsStream.CompleteEventArgs pIn){m_IQPairsStreamArgs = pIn;m_selector=2;}

        /// <summary>
        /// Tag 3. Example: on a wrapper built from a RealTimeSA result, ActualFrequencyBins and
        /// ActualResultsUpdateRate succeed through their single case 3, and so do the members
        /// shared by tags 0 through 6. PowerSpectrum and Data1 throw.
        /// </summary>
        public FixedTunedAcquisitionEventArgs(RealTimeSA.CompleteEventArgs pIn){m_RealTimeSAArgs = pIn;m_selector=3;}

        /// <summary>
        /// Tag 4. The Data1 to Data4 family and EMCDataPoints succeed only for this tag. The
        /// Power-only and RealTimeSA-only members throw for it.
        /// </summary>
        public FixedTunedAcquisitionEventArgs(EMCTimeDomain.CompleteEventArgs pIn){m_EMCTimeDomainArgs = pIn;m_selector=4;}

        /// <summary>
        /// Tag 5. It reaches the same members as tags 0, 1 and 2 and nothing more, so the numbered
        /// Data arrays that tag 4 answers are not available here.
        /// </summary>
        public FixedTunedAcquisitionEventArgs(EMCMonitorSpectrum.CompleteEventArgs pIn){m_EMCMonitorSpectrumArgs = pIn;m_selector=5;}

        /// <summary>
        /// Tag 6. Example: Histogram returns the Apd result's histogram through case 6. The same
        /// read on any other wrapper, tag 3 included, throws.
        /// </summary>
        public FixedTunedAcquisitionEventArgs(Apd.CompleteEventArgs pIn){m_ApdArgs = pIn;m_selector=6;}

        /// <summary>
        /// Tag 7. Most forwarding members have no case 7, so a Power wrapper throws for Data,
        /// AcquisitionPoints, ActualIFBW and the other values shared by tags 0 through 6.
        /// PowerSpectrum, Channels and ActualResolutionBW succeed only here.
        /// </summary>
        public FixedTunedAcquisitionEventArgs(Power.CompleteEventArgs pIn){m_PowerArgs = pIn;m_selector=7;}
        #endregion

        #region properties
        /// <summary>
        /// Available for selectors 0 through 6. A Power result (7) throws, as does the empty
        /// instance.
        /// </summary>
        public int AcquisitionPoints {
                      get{
                        // Reads the tag on every call and caches nothing. Example: on a wrapper
                        // built from a HardwareFFT result reporting AcquisitionPoints of 4096,
                        // case 0 returns 4096. If that result later reports a different value, the
                        // next read here returns the new one.
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.AcquisitionPoints;
                          case 1: return m_IQPairsArgs.AcquisitionPoints;
                          case 2: return m_IQPairsStreamArgs.AcquisitionPoints;
                          case 3: return m_RealTimeSAArgs.AcquisitionPoints;
                          case 4: return m_EMCTimeDomainArgs.AcquisitionPoints;
                          case 5: return m_EMCMonitorSpectrumArgs.AcquisitionPoints;
                          case 6: return m_ApdArgs.AcquisitionPoints;
                          // Reached both for tag 7 and for the tag -1 set by the parameterless
                          // constructor. Every default in this class uses the same message text,
                          // so the exception does not say which case happened. ContainedObject can
                          // tell them apart: it throws for -1 but returns the Power result for 7.
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Same mode coverage as the getter. Writes go straight to the wrapped result and are not
         /// cached here.
         /// </summary>
         public void setAcquisitionPoints(int arg) {
                        // No range check happens here, so zero, negative or very large counts
                        // reach the wrapped result unchanged. The method returns void and reports
                        // nothing about whether the wrapped object kept the value.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setAcquisitionPoints(arg);
                            // The break ends the case. C# does not let control fall from one
                            // non-empty case into the next, so removing it makes the file fail to
                            // compile rather than run the following case.
                            break;
                          case 1: 
                            m_IQPairsArgs.setAcquisitionPoints(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setAcquisitionPoints(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setAcquisitionPoints(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setAcquisitionPoints(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setAcquisitionPoints(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setAcquisitionPoints(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6 only. Power throws.
        /// </summary>
        public double ActualAcqTime {
                      get{
                        // The double passes through with no unit conversion or rounding. A NaN or
                        // infinity held by the wrapped result comes back as NaN or infinity.
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.ActualAcqTime;
                          case 1: return m_IQPairsArgs.ActualAcqTime;
                          case 2: return m_IQPairsStreamArgs.ActualAcqTime;
                          case 3: return m_RealTimeSAArgs.ActualAcqTime;
                          case 4: return m_EMCTimeDomainArgs.ActualAcqTime;
                          case 5: return m_EMCMonitorSpectrumArgs.ActualAcqTime;
                          case 6: return m_ApdArgs.ActualAcqTime;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through to the wrapped result for selectors 0 through 6.
         /// </summary>
         public void setActualAcqTime(double arg) {
                        // Forwards the value as given and rejects nothing, including a negative
                        // time or NaN. Any validation has to happen in the wrapped result or in
                        // the caller.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setActualAcqTime(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setActualAcqTime(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setActualAcqTime(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setActualAcqTime(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setActualAcqTime(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setActualAcqTime(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setActualAcqTime(arg);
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
                        // Read separately from the int AcquisitionPoints, and the wrapper never
                        // derives one from the other. A caller that narrows this value to int
                        // needs a cast. In the default unchecked context, 3000000000 becomes
                        // -1294967296, because values above 2147483647 wrap.
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.ActualAcquisitionPoints64;
                          case 1: return m_IQPairsArgs.ActualAcquisitionPoints64;
                          case 2: return m_IQPairsStreamArgs.ActualAcquisitionPoints64;
                          case 3: return m_RealTimeSAArgs.ActualAcquisitionPoints64;
                          case 4: return m_EMCTimeDomainArgs.ActualAcquisitionPoints64;
                          case 5: return m_EMCMonitorSpectrumArgs.ActualAcquisitionPoints64;
                          case 6: return m_ApdArgs.ActualAcquisitionPoints64;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setActualAcquisitionPoints64(Int64 arg) {
                        // Updates only the 64-bit count. This wrapper does not touch the int
                        // AcquisitionPoints on the wrapped result, so the two can disagree when
                        // only one setter is called.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setActualAcquisitionPoints64(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setActualAcquisitionPoints64(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setActualAcquisitionPoints64(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setActualAcquisitionPoints64(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setActualAcquisitionPoints64(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setActualAcquisitionPoints64(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setActualAcquisitionPoints64(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Only a RealTimeSA result (3) carries this value. Every other mode throws.
        /// </summary>
        public int ActualAmplitudeBins {
                      get{
                        // A switch with a single case: tag 3 returns the RealTimeSA value. Every
                        // other tag goes to the default, including 4 for an EMCTimeDomain result
                        // and 0 for HardwareFFT.
                        switch(m_selector)
                        {
                          case 3: return m_RealTimeSAArgs.ActualAmplitudeBins;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Only RealTimeSA (3) accepts this value.
         /// </summary>
         public void setActualAmplitudeBins(int arg) {
                        // The getter and setter carry one case each. Giving another mode this
                        // value means adding the same case to both switches; otherwise reads and
                        // writes will disagree about which modes support it.
                        switch(m_selector)
                        {
                          case 3: 
                            m_RealTimeSAArgs.setActualAmplitudeBins(arg);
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
                          // Forwarded separately from ActualFFTWindowLength, and nothing here
                          // compares the two. For example, an overlap of 1024 with a window length
                          // of 512 passes through both setters unchanged.
                          case 3: return m_RealTimeSAArgs.ActualFFTOverlapPoints;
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
                          // Like the other RealTimeSA-only setters, this throws for every wrapper
                          // not built from a RealTimeSA result. A caller can guard the call by
                          // checking the type returned by ContainedObject, or by catching
                          // InvalidOperationException.
                          case 3: 
                            m_RealTimeSAArgs.setActualFFTOverlapPoints(arg);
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
                          // Read from the same RealTimeSA object as ActualFFTOverlapPoints. Two
                          // separate reads still see two calls on that object, with nothing here
                          // tying them to one moment.
                          case 3: return m_RealTimeSAArgs.ActualFFTWindowLength;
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
                            m_RealTimeSAArgs.setActualFFTWindowLength(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Only RealTimeSA (3) carries this value.
        /// </summary>
        public int ActualFrequencyBins {
                      // ActualFrequencyBins and ActualAmplitudeBins are independent forwards. This
                      // wrapper does not multiply or otherwise combine them.
                      get{
                        switch(m_selector)
                        {
                          case 3: return m_RealTimeSAArgs.ActualFrequencyBins;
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
                          // Writes only the frequency bin count. ActualAmplitudeBins on the
                          // wrapped result is left as it was by this class.
                          case 3: 
                            m_RealTimeSAArgs.setActualFrequencyBins(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6. Power reports ActualResolutionBW instead.
        /// </summary>
        public double ActualIFBW {
                      // Callers that want a bandwidth from any mode have to branch. ActualIFBW
                      // succeeds for tags 0 through 6 and ActualResolutionBW only for tag 7, so
                      // each throws exactly where the other succeeds, except on the empty wrapper,
                      // where both throw.
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.ActualIFBW;
                          case 1: return m_IQPairsArgs.ActualIFBW;
                          case 2: return m_IQPairsStreamArgs.ActualIFBW;
                          case 3: return m_RealTimeSAArgs.ActualIFBW;
                          case 4: return m_EMCTimeDomainArgs.ActualIFBW;
                          case 5: return m_EMCMonitorSpectrumArgs.ActualIFBW;
                          case 6: return m_ApdArgs.ActualIFBW;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setActualIFBW(double arg) {
                        // Writes only ActualIFBW. For a Power wrapper the matching write is
                        // setActualResolutionBW, and this call throws.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setActualIFBW(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setActualIFBW(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setActualIFBW(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setActualIFBW(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setActualIFBW(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setActualIFBW(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setActualIFBW(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// One of the few values every mode provides, including Power (7).
        /// </summary>
        public PelraRel.Physics.IFTypes ActualIFType {
                      // One of three getters that succeed for every non-empty wrapper; the other
                      // two are ADCOverRange and IsDualAcquisition. Code that must handle any mode
                      // can read these without checking the tag first, provided the wrapped result
                      // is not null.
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.ActualIFType;
                          case 1: return m_IQPairsArgs.ActualIFType;
                          case 2: return m_IQPairsStreamArgs.ActualIFType;
                          case 3: return m_RealTimeSAArgs.ActualIFType;
                          case 4: return m_EMCTimeDomainArgs.ActualIFType;
                          case 5: return m_EMCMonitorSpectrumArgs.ActualIFType;
                          case 6: return m_ApdArgs.ActualIFType;
                          // Case 7 is what separates the all-mode members from the group covering
                          // tags 0 through 6. Without it, a Power wrapper would throw here.
                          case 7: return m_PowerArgs.ActualIFType;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Accepted by all eight modes.
         /// </summary>
         public void setActualIFType(PelraRel.Physics.IFTypes arg) {
                        // Write counterpart of ActualIFType, with the same eight cases. The value
                        // is forwarded as given, with no check here on which values are
                        // acceptable.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setActualIFType(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setActualIFType(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setActualIFType(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setActualIFType(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setActualIFType(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setActualIFType(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setActualIFType(arg);
                            break;
                          case 7: 
                            m_PowerArgs.setActualIFType(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Unsigned 64-bit, so a negative value cannot be represented. Available for selectors 0
        /// through 6.
        /// </summary>
        public UInt64 ActualMaxCaptureSamples {
                      // C# has no implicit conversion between this UInt64 and the Int64 of
                      // ActualAcquisitionPoints64, so comparing them needs a cast. In an unchecked
                      // context, (ulong)(-1L) becomes 18446744073709551615.
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.ActualMaxCaptureSamples;
                          case 1: return m_IQPairsArgs.ActualMaxCaptureSamples;
                          case 2: return m_IQPairsStreamArgs.ActualMaxCaptureSamples;
                          case 3: return m_RealTimeSAArgs.ActualMaxCaptureSamples;
                          case 4: return m_EMCTimeDomainArgs.ActualMaxCaptureSamples;
                          case 5: return m_EMCMonitorSpectrumArgs.ActualMaxCaptureSamples;
                          case 6: return m_ApdArgs.ActualMaxCaptureSamples;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setActualMaxCaptureSamples(UInt64 arg) {
                        // Takes any UInt64, zero included. The wrapper does not compare it with
                        // ActualAcquisitionPoints64 or with any other count.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setActualMaxCaptureSamples(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setActualMaxCaptureSamples(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setActualMaxCaptureSamples(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setActualMaxCaptureSamples(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setActualMaxCaptureSamples(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setActualMaxCaptureSamples(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setActualMaxCaptureSamples(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public int ActualMixerState {
                      // Returns the int exactly as the wrapped result holds it. This class
                      // attaches no meaning to particular values.
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.ActualMixerState;
                          case 1: return m_IQPairsArgs.ActualMixerState;
                          case 2: return m_IQPairsStreamArgs.ActualMixerState;
                          case 3: return m_RealTimeSAArgs.ActualMixerState;
                          case 4: return m_EMCTimeDomainArgs.ActualMixerState;
                          case 5: return m_EMCMonitorSpectrumArgs.ActualMixerState;
                          case 6: return m_ApdArgs.ActualMixerState;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setActualMixerState(int arg) {
                        // Any int reaches the wrapped result, negative values included, because
                        // nothing here limits the range.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setActualMixerState(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setActualMixerState(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setActualMixerState(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setActualMixerState(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setActualMixerState(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setActualMixerState(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setActualMixerState(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public double ActualPreFilterBW {
                      // Another plain double forward for tags 0 through 6, kept separate from
                      // ActualIFBW. Setting one through this wrapper leaves the other as it was.
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.ActualPreFilterBW;
                          case 1: return m_IQPairsArgs.ActualPreFilterBW;
                          case 2: return m_IQPairsStreamArgs.ActualPreFilterBW;
                          case 3: return m_RealTimeSAArgs.ActualPreFilterBW;
                          case 4: return m_EMCTimeDomainArgs.ActualPreFilterBW;
                          case 5: return m_EMCMonitorSpectrumArgs.ActualPreFilterBW;
                          case 6: return m_ApdArgs.ActualPreFilterBW;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setActualPreFilterBW(double arg) {
                        // Writes only ActualPreFilterBW on the wrapped result. ActualIFBW,
                        // MaxSpurFreeBW and MaxDodgableSpurFreeBW are not adjusted here.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setActualPreFilterBW(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setActualPreFilterBW(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setActualPreFilterBW(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setActualPreFilterBW(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setActualPreFilterBW(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setActualPreFilterBW(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setActualPreFilterBW(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Only a Power result (7) carries this value. The other modes expose ActualIFBW.
        /// </summary>
        public double ActualResolutionBW {
                      // A single-case switch on tag 7. A wrapper around any of the other seven
                      // results throws here, the mirror image of ActualIFBW.
                      get{
                        switch(m_selector)
                        {
                          case 7: return m_PowerArgs.ActualResolutionBW;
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
                          // One of ten write paths a Power wrapper accepts: eight set methods for
                          // its eight readable properties, plus setInformation and SetRequestID.
                          case 7: 
                            m_PowerArgs.setActualResolutionBW(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Only RealTimeSA (3) carries this value.
        /// </summary>
        public double ActualResultsUpdateRate {
                      // ActualResultsUpdateRate, its PostFirstSlice variant and
                      // AuxActualResultsUpdateRate are three independent forwards to the
                      // RealTimeSA result. This class never computes one from another, so each has
                      // to be set on its own.
                      get{
                        switch(m_selector)
                        {
                          case 3: return m_RealTimeSAArgs.ActualResultsUpdateRate;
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
                          // Writes only this rate. The PostFirstSlice and Aux rates keep whatever
                          // the wrapped result already holds.
                          case 3: 
                            m_RealTimeSAArgs.setActualResultsUpdateRate(arg);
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
                          // Same single case as ActualResultsUpdateRate. Reading both on a tag-3
                          // wrapper gives whatever two values the RealTimeSA result holds, and
                          // this class enforces no relation between them.
                          case 3: return m_RealTimeSAArgs.ActualResultsUpdateRatePostFirstSlice;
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
                            m_RealTimeSAArgs.setActualResultsUpdateRatePostFirstSlice(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for all eight modes, including Power.
        /// </summary>
        public bool ADCOverRange {
                      // Available for every mode, so code can check this flag for any acquisition
                      // without knowing the tag, as long as the wrapped result is not null.
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.ADCOverRange;
                          case 1: return m_IQPairsArgs.ADCOverRange;
                          case 2: return m_IQPairsStreamArgs.ADCOverRange;
                          case 3: return m_RealTimeSAArgs.ADCOverRange;
                          case 4: return m_EMCTimeDomainArgs.ADCOverRange;
                          case 5: return m_EMCMonitorSpectrumArgs.ADCOverRange;
                          case 6: return m_ApdArgs.ADCOverRange;
                          // The Power case keeps this flag readable for tag 7, unlike
                          // InputClippingLevel, which stops at tag 6.
                          case 7: return m_PowerArgs.ADCOverRange;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Accepted by all eight modes.
         /// </summary>
         public void setADCOverRange(bool arg) {
                        // Has the same eight cases as the getter, so a flag written here can be
                        // read back through this wrapper for any non-empty wrapper, as far as the
                        // wrapped setter and getter agree.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setADCOverRange(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setADCOverRange(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setADCOverRange(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setADCOverRange(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setADCOverRange(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setADCOverRange(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setADCOverRange(arg);
                            break;
                          case 7: 
                            m_PowerArgs.setADCOverRange(arg);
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
                          // The third of the RealTimeSA update rates. Like the other two, it has
                          // no fallback for other tags.
                          case 3: return m_RealTimeSAArgs.AuxActualResultsUpdateRate;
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
                            m_RealTimeSAArgs.setAuxActualResultsUpdateRate(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public double AuxTriggerDelay {
                      // Forwarded unchanged. The wrapper does not relate this delay to
                      // SyncTriggerTime or TriggerInterpolatorTime, which are separate forwards.
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.AuxTriggerDelay;
                          case 1: return m_IQPairsArgs.AuxTriggerDelay;
                          case 2: return m_IQPairsStreamArgs.AuxTriggerDelay;
                          case 3: return m_RealTimeSAArgs.AuxTriggerDelay;
                          case 4: return m_EMCTimeDomainArgs.AuxTriggerDelay;
                          case 5: return m_EMCMonitorSpectrumArgs.AuxTriggerDelay;
                          case 6: return m_ApdArgs.AuxTriggerDelay;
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
                          // Any double, negative included, is forwarded as given, with no check
                          // against the other trigger values.
                          case 0: 
                            m_HardwareFFTArgs.setAuxTriggerDelay(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setAuxTriggerDelay(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setAuxTriggerDelay(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setAuxTriggerDelay(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setAuxTriggerDelay(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setAuxTriggerDelay(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setAuxTriggerDelay(arg);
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
                          // Single case 7. The element type is ChannelResults from the Power
                          // namespace, so code consuming this value depends on that type even when
                          // it reaches the value through this mode-neutral wrapper.
                          case 7: return m_PowerArgs.Channels;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Only Power (7) accepts this value. The array is passed on as given.
         /// </summary>
         public void SetChannels(PelraRel.SAPhysics.Power.ChannelResults[] arg) {
                        // Spelled SetChannels with a capital S, while most single-value setters
                        // here begin with a lower-case set. C# names are case-sensitive, so
                        // setChannels does not exist on this class.
                        switch(m_selector)
                        {
                          case 7: 
                            m_PowerArgs.SetChannels(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public int ChunkCount {
                      // Tags 0 through 6 report a chunk count. Tag 7 has no case and throws, so a
                      // Power wrapper cannot supply a chunk count through this property.
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.ChunkCount;
                          case 1: return m_IQPairsArgs.ChunkCount;
                          case 2: return m_IQPairsStreamArgs.ChunkCount;
                          case 3: return m_RealTimeSAArgs.ChunkCount;
                          case 4: return m_EMCTimeDomainArgs.ChunkCount;
                          case 5: return m_EMCMonitorSpectrumArgs.ChunkCount;
                          case 6: return m_ApdArgs.ChunkCount;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setChunkCount(int arg) {
                        // No minimum is enforced, so a count of zero or a negative count is
                        // forwarded as given.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setChunkCount(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setChunkCount(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setChunkCount(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setChunkCount(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setChunkCount(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setChunkCount(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setChunkCount(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public int ChunkIndex {
                      // Read independently of ChunkCount. Nothing here checks that the index lies
                      // below the count, so an index of 5 with a count of 3 comes back as 5 and 3.
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.ChunkIndex;
                          case 1: return m_IQPairsArgs.ChunkIndex;
                          case 2: return m_IQPairsStreamArgs.ChunkIndex;
                          case 3: return m_RealTimeSAArgs.ChunkIndex;
                          case 4: return m_EMCTimeDomainArgs.ChunkIndex;
                          case 5: return m_EMCMonitorSpectrumArgs.ChunkIndex;
                          case 6: return m_ApdArgs.ChunkIndex;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setChunkIndex(int arg) {
                        // Setting an index does not touch ChunkCount, and no bounds test runs
                        // here. For example, setChunkIndex(-1) is forwarded unchanged.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setChunkIndex(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setChunkIndex(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setChunkIndex(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setChunkIndex(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setChunkIndex(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setChunkIndex(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setChunkIndex(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Returns the wrapped array itself, not a copy. Available for selectors 0 through 6. Power
        /// exposes its samples through PowerSpectrum instead.
        /// </summary>
        public double[] Data {
                      // Double-precision sample buffer for tags 0 through 6. DataFloat is read by
                      // a separate switch, so this class neither converts between the two arrays
                      // nor keeps them in step.
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.Data;
                          case 1: return m_IQPairsArgs.Data;
                          case 2: return m_IQPairsStreamArgs.Data;
                          case 3: return m_RealTimeSAArgs.Data;
                          case 4: return m_EMCTimeDomainArgs.Data;
                          case 5: return m_EMCMonitorSpectrumArgs.Data;
                          case 6: return m_ApdArgs.Data;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setData(double[] arg) {
                        // Forwards an array of any length, empty or null included. The wrapper
                        // does not check it against AcquisitionPoints or
                        // ActualAcquisitionPoints64.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setData(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setData(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setData(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setData(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setData(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setData(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setData(arg);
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
                          // Single case 4. Data1 through Data4 each have their own switch and
                          // their own wrapped member, so reading Data1 tells nothing about whether
                          // Data2 holds anything.
                          case 4: return m_EMCTimeDomainArgs.Data1;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setData1(double[] arg) {
                        // Forwards the array as given, without checking its length against
                        // EMCDataPoints or Data1Offset.
                        switch(m_selector)
                        {
                          case 4: 
                            m_EMCTimeDomainArgs.setData1(arg);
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
                          // Float companion of Data1, read by its own switch. No conversion from
                          // Data1 happens in this class, so the two can differ in length or
                          // content.
                          case 4: return m_EMCTimeDomainArgs.Data1Float;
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
                            m_EMCTimeDomainArgs.setData1Float(arg);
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
                          // Read separately from Data1, and the wrapper does not apply it to
                          // Data1. A caller indexing Data1 at this offset past the array's end,
                          // for example offset 10 in an array of 8, gets IndexOutOfRangeException
                          // from the array access, not from this class.
                          case 4: return m_EMCTimeDomainArgs.Data1Offset;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setData1Offset(int arg) {
                        // Any int is forwarded, negative included, with no check against the
                        // length of Data1.
                        switch(m_selector)
                        {
                          case 4: 
                            m_EMCTimeDomainArgs.setData1Offset(arg);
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
                          // Same single case 4 as Data1. Adding a mode for the numbered arrays
                          // means changing all twelve getters in the Data1 to Data4 family and
                          // their twelve setters.
                          case 4: return m_EMCTimeDomainArgs.Data2;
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
                            // Writes only Data2. Data1, Data3 and Data4 on the wrapped result are
                            // not touched by this call.
                            m_EMCTimeDomainArgs.setData2(arg);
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
                          // Float companion of Data2. This class keeps no link between the two.
                          case 4: return m_EMCTimeDomainArgs.Data2Float;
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
                            m_EMCTimeDomainArgs.setData2Float(arg);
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
                          // The wrapper neither applies this offset to Data2 nor checks it against
                          // Data2's length.
                          case 4: return m_EMCTimeDomainArgs.Data2Offset;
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
                            m_EMCTimeDomainArgs.setData2Offset(arg);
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
                          // Third numbered array, tag 4 only, with its own wrapped member and
                          // switch.
                          case 4: return m_EMCTimeDomainArgs.Data3;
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
                            m_EMCTimeDomainArgs.setData3(arg);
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
                          // Float companion of Data3, forwarded without conversion from the double
                          // array.
                          case 4: return m_EMCTimeDomainArgs.Data3Float;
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
                            m_EMCTimeDomainArgs.setData3Float(arg);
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
                          // Returned as stored. This class does nothing with it when Data3 is
                          // read.
                          case 4: return m_EMCTimeDomainArgs.Data3Offset;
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
                            m_EMCTimeDomainArgs.setData3Offset(arg);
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
                          // Fourth and last numbered array, tag 4 only.
                          case 4: return m_EMCTimeDomainArgs.Data4;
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
                            m_EMCTimeDomainArgs.setData4(arg);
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
                          // Float companion of Data4, forwarded on its own.
                          case 4: return m_EMCTimeDomainArgs.Data4Float;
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
                            m_EMCTimeDomainArgs.setData4Float(arg);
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
                          // Last of the twelve members for tag 4 alone in the numbered-array
                          // family. Like the others, it throws for tags 0 to 3 and 5 to 7.
                          case 4: return m_EMCTimeDomainArgs.Data4Offset;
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
                            m_EMCTimeDomainArgs.setData4Offset(arg);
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
                          // Single-precision buffer for tags 0 through 6, forwarded by its own
                          // switch. A caller that needs both precisions reads Data and DataFloat
                          // separately and gets whatever each wrapped member holds.
                          case 0: return m_HardwareFFTArgs.DataFloat;
                          case 1: return m_IQPairsArgs.DataFloat;
                          case 2: return m_IQPairsStreamArgs.DataFloat;
                          case 3: return m_RealTimeSAArgs.DataFloat;
                          case 4: return m_EMCTimeDomainArgs.DataFloat;
                          case 5: return m_EMCMonitorSpectrumArgs.DataFloat;
                          case 6: return m_ApdArgs.DataFloat;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setDataFloat(float[] arg) {
                        // Writing DataFloat leaves Data as it is on this wrapper's side. No
                        // float-to-double conversion runs here.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setDataFloat(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setDataFloat(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setDataFloat(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setDataFloat(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setDataFloat(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setDataFloat(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setDataFloat(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// The IQPairs DataFormat enum is shared by every mode that reports it, selectors 0 through
        /// 6.
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.DataFormat DataFormat {
                      // The return type comes from the IQPairs namespace for every tag,
                      // HardwareFFT and Apd included. For this switch to compile, each of the
                      // seven wrapped types must expose a DataFormat of that type or one
                      // convertible to it.
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.DataFormat;
                          case 1: return m_IQPairsArgs.DataFormat;
                          case 2: return m_IQPairsStreamArgs.DataFormat;
                          case 3: return m_RealTimeSAArgs.DataFormat;
                          case 4: return m_EMCTimeDomainArgs.DataFormat;
                          case 5: return m_EMCMonitorSpectrumArgs.DataFormat;
                          case 6: return m_ApdArgs.DataFormat;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setDataFormat(PelraRel.SAPhysics.IQPairs.DataFormat arg) {
                        // Forwarded as given. The wrapper does not reinterpret Data or DataFloat
                        // when the format changes.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setDataFormat(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setDataFormat(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setDataFormat(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setDataFormat(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setDataFormat(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setDataFormat(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setDataFormat(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public double DBFS {
                      // A plain double forward for tags 0 through 6. A Power wrapper throws here.
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.DBFS;
                          case 1: return m_IQPairsArgs.DBFS;
                          case 2: return m_IQPairsStreamArgs.DBFS;
                          case 3: return m_RealTimeSAArgs.DBFS;
                          case 4: return m_EMCTimeDomainArgs.DBFS;
                          case 5: return m_EMCMonitorSpectrumArgs.DBFS;
                          case 6: return m_ApdArgs.DBFS;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetDBFS(double arg) {
                        // Spelled SetDBFS with a capital S, unlike setData or setDataFormat, so
                        // callers must match the case exactly.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.SetDBFS(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.SetDBFS(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.SetDBFS(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.SetDBFS(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.SetDBFS(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.SetDBFS(arg);
                            break;
                          case 6: 
                            m_ApdArgs.SetDBFS(arg);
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
                          // Tag 4 only. A tag-4 wrapper also answers AcquisitionPoints, and this
                          // class never compares the two values.
                          case 4: return m_EMCTimeDomainArgs.EMCDataPoints;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setEMCDataPoints(int arg) {
                        // Forwarded without any check against the lengths of Data1 to Data4.
                        switch(m_selector)
                        {
                          case 4: 
                            m_EMCTimeDomainArgs.setEMCDataPoints(arg);
                            break;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                       }
        /// <summary>
        /// Available for selectors 0 through 6.
        /// </summary>
        public bool ExternalAmpCorApplied {
                      // Returns the flag for tags 0 through 6. A false here always means the
                      // wrapped result reported false, because unsupported tags throw instead of
                      // returning a fallback.
                      get{
                        switch(m_selector)
                        {
                          case 0: return m_HardwareFFTArgs.ExternalAmpCorApplied;
                          case 1: return m_IQPairsArgs.ExternalAmpCorApplied;
                          case 2: return m_IQPairsStreamArgs.ExternalAmpCorApplied;
                          case 3: return m_RealTimeSAArgs.ExternalAmpCorApplied;
                          case 4: return m_EMCTimeDomainArgs.ExternalAmpCorApplied;
                          case 5: return m_EMCMonitorSpectrumArgs.ExternalAmpCorApplied;
                          case 6: return m_ApdArgs.ExternalAmpCorApplied;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetExternalAmpCorApplied(bool arg) {
                        // Starts with a capital S, like several other flag setters that follow,
                        // while setInvertedSpectrum and setRealNumbers use lower case.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.SetExternalAmpCorApplied(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.SetExternalAmpCorApplied(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.SetExternalAmpCorApplied(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.SetExternalAmpCorApplied(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.SetExternalAmpCorApplied(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.SetExternalAmpCorApplied(arg);
                            break;
                          case 6: 
                            m_ApdArgs.SetExternalAmpCorApplied(arg);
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
                          // Another flag for tags 0 through 6, read straight from the wrapped
                          // result on each call.
                          case 0: return m_HardwareFFTArgs.ExternalSwitchBoxUsed;
                          case 1: return m_IQPairsArgs.ExternalSwitchBoxUsed;
                          case 2: return m_IQPairsStreamArgs.ExternalSwitchBoxUsed;
                          case 3: return m_RealTimeSAArgs.ExternalSwitchBoxUsed;
                          case 4: return m_EMCTimeDomainArgs.ExternalSwitchBoxUsed;
                          case 5: return m_EMCMonitorSpectrumArgs.ExternalSwitchBoxUsed;
                          case 6: return m_ApdArgs.ExternalSwitchBoxUsed;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetExternalSwitchBoxUsed(bool arg) {
                        // Forwards the flag as given. No other member of this wrapper changes with
                        // it.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.SetExternalSwitchBoxUsed(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.SetExternalSwitchBoxUsed(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.SetExternalSwitchBoxUsed(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.SetExternalSwitchBoxUsed(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.SetExternalSwitchBoxUsed(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.SetExternalSwitchBoxUsed(arg);
                            break;
                          case 6: 
                            m_ApdArgs.SetExternalSwitchBoxUsed(arg);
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
                          // Single case 6. The elements are int counts rather than doubles, so the
                          // element type differs from Data even on an Apd wrapper that answers
                          // both.
                          case 6: return m_ApdArgs.Histogram;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Apd (6) only.
         /// </summary>
         public void setHistogram(int[] arg) {
                        // Apd only. An array of any length, or null, is forwarded, and Data on the
                        // same wrapper is not touched.
                        switch(m_selector)
                        {
                          case 6: 
                            m_ApdArgs.setHistogram(arg);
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
                          // Flag for tags 0 through 6, with no Power case.
                          case 0: return m_HardwareFFTArgs.IFFlatnessExtended;
                          case 1: return m_IQPairsArgs.IFFlatnessExtended;
                          case 2: return m_IQPairsStreamArgs.IFFlatnessExtended;
                          case 3: return m_RealTimeSAArgs.IFFlatnessExtended;
                          case 4: return m_EMCTimeDomainArgs.IFFlatnessExtended;
                          case 5: return m_EMCMonitorSpectrumArgs.IFFlatnessExtended;
                          case 6: return m_ApdArgs.IFFlatnessExtended;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetIFFlatnessExtended(bool arg) {
                        // Forwards the flag. Nothing in this class changes Data or any bandwidth
                        // value in response.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.SetIFFlatnessExtended(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.SetIFFlatnessExtended(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.SetIFFlatnessExtended(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.SetIFFlatnessExtended(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.SetIFFlatnessExtended(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.SetIFFlatnessExtended(arg);
                            break;
                          case 6: 
                            m_ApdArgs.SetIFFlatnessExtended(arg);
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
                          // Stops at tag 6, so a Power wrapper can report ADCOverRange but not
                          // this level.
                          case 0: return m_HardwareFFTArgs.InputClippingLevel;
                          case 1: return m_IQPairsArgs.InputClippingLevel;
                          case 2: return m_IQPairsStreamArgs.InputClippingLevel;
                          case 3: return m_RealTimeSAArgs.InputClippingLevel;
                          case 4: return m_EMCTimeDomainArgs.InputClippingLevel;
                          case 5: return m_EMCMonitorSpectrumArgs.InputClippingLevel;
                          case 6: return m_ApdArgs.InputClippingLevel;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetInputClippingLevel(double arg) {
                        // Any double is forwarded. The wrapper does not compare it with the data
                        // or update ADCOverRange from it.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.SetInputClippingLevel(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.SetInputClippingLevel(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.SetInputClippingLevel(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.SetInputClippingLevel(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.SetInputClippingLevel(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.SetInputClippingLevel(arg);
                            break;
                          case 6: 
                            m_ApdArgs.SetInputClippingLevel(arg);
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
                          // The wrapper does not reverse Data or DataFloat when this flag is true;
                          // it only reports what the wrapped result holds.
                          case 0: return m_HardwareFFTArgs.InvertedSpectrum;
                          case 1: return m_IQPairsArgs.InvertedSpectrum;
                          case 2: return m_IQPairsStreamArgs.InvertedSpectrum;
                          case 3: return m_RealTimeSAArgs.InvertedSpectrum;
                          case 4: return m_EMCTimeDomainArgs.InvertedSpectrum;
                          case 5: return m_EMCMonitorSpectrumArgs.InvertedSpectrum;
                          case 6: return m_ApdArgs.InvertedSpectrum;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setInvertedSpectrum(bool arg) {
                        // Writing the flag changes no array in this class.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setInvertedSpectrum(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setInvertedSpectrum(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setInvertedSpectrum(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setInvertedSpectrum(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setInvertedSpectrum(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setInvertedSpectrum(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setInvertedSpectrum(arg);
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
                          // The third all-mode getter. Its eight cases match setIsDualAcquisition,
                          // so the flag round-trips for any non-empty wrapper, as far as the
                          // wrapped members agree.
                          case 0: return m_HardwareFFTArgs.IsDualAcquisition;
                          case 1: return m_IQPairsArgs.IsDualAcquisition;
                          case 2: return m_IQPairsStreamArgs.IsDualAcquisition;
                          case 3: return m_RealTimeSAArgs.IsDualAcquisition;
                          case 4: return m_EMCTimeDomainArgs.IsDualAcquisition;
                          case 5: return m_EMCMonitorSpectrumArgs.IsDualAcquisition;
                          case 6: return m_ApdArgs.IsDualAcquisition;
                          case 7: return m_PowerArgs.IsDualAcquisition;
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
                            m_HardwareFFTArgs.setIsDualAcquisition(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setIsDualAcquisition(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setIsDualAcquisition(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setIsDualAcquisition(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setIsDualAcquisition(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setIsDualAcquisition(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setIsDualAcquisition(arg);
                            break;
                          case 7: 
                            m_PowerArgs.setIsDualAcquisition(arg);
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
                          // Flag for tags 0 through 6, read on each call with no caching.
                          case 0: return m_HardwareFFTArgs.LowBandSwitchBypassUsed;
                          case 1: return m_IQPairsArgs.LowBandSwitchBypassUsed;
                          case 2: return m_IQPairsStreamArgs.LowBandSwitchBypassUsed;
                          case 3: return m_RealTimeSAArgs.LowBandSwitchBypassUsed;
                          case 4: return m_EMCTimeDomainArgs.LowBandSwitchBypassUsed;
                          case 5: return m_EMCMonitorSpectrumArgs.LowBandSwitchBypassUsed;
                          case 6: return m_ApdArgs.LowBandSwitchBypassUsed;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetLowBandSwitchBypassUsed(bool arg) {
                        // Forwards the flag as given to the wrapped result.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.SetLowBandSwitchBypassUsed(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.SetLowBandSwitchBypassUsed(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.SetLowBandSwitchBypassUsed(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.SetLowBandSwitchBypassUsed(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.SetLowBandSwitchBypassUsed(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.SetLowBandSwitchBypassUsed(arg);
                            break;
                          case 6: 
                            m_ApdArgs.SetLowBandSwitchBypassUsed(arg);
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
                          // Read separately from MaxSpurFreeBW. The wrapper enforces no ordering
                          // between the two bandwidths.
                          case 0: return m_HardwareFFTArgs.MaxDodgableSpurFreeBW;
                          case 1: return m_IQPairsArgs.MaxDodgableSpurFreeBW;
                          case 2: return m_IQPairsStreamArgs.MaxDodgableSpurFreeBW;
                          case 3: return m_RealTimeSAArgs.MaxDodgableSpurFreeBW;
                          case 4: return m_EMCTimeDomainArgs.MaxDodgableSpurFreeBW;
                          case 5: return m_EMCMonitorSpectrumArgs.MaxDodgableSpurFreeBW;
                          case 6: return m_ApdArgs.MaxDodgableSpurFreeBW;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setMaxDodgableSpurFreeBW(double arg) {
                        // Any double is forwarded, with no check against MaxSpurFreeBW or
                        // ActualIFBW.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setMaxDodgableSpurFreeBW(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setMaxDodgableSpurFreeBW(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setMaxDodgableSpurFreeBW(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setMaxDodgableSpurFreeBW(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setMaxDodgableSpurFreeBW(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setMaxDodgableSpurFreeBW(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setMaxDodgableSpurFreeBW(arg);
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
                          // An independent bandwidth forward for tags 0 through 6. Setting
                          // MaxDodgableSpurFreeBW does not change it here.
                          case 0: return m_HardwareFFTArgs.MaxSpurFreeBW;
                          case 1: return m_IQPairsArgs.MaxSpurFreeBW;
                          case 2: return m_IQPairsStreamArgs.MaxSpurFreeBW;
                          case 3: return m_RealTimeSAArgs.MaxSpurFreeBW;
                          case 4: return m_EMCTimeDomainArgs.MaxSpurFreeBW;
                          case 5: return m_EMCMonitorSpectrumArgs.MaxSpurFreeBW;
                          case 6: return m_ApdArgs.MaxSpurFreeBW;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setMaxSpurFreeBW(double arg) {
                        // Writes only this bandwidth on the wrapped result.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setMaxSpurFreeBW(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setMaxSpurFreeBW(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setMaxSpurFreeBW(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setMaxSpurFreeBW(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setMaxSpurFreeBW(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setMaxSpurFreeBW(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setMaxSpurFreeBW(arg);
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
                          // Flag for tags 0 through 6, read from the wrapped result on each call.
                          case 0: return m_HardwareFFTArgs.MechanicalAttenuatorBypassUsed;
                          case 1: return m_IQPairsArgs.MechanicalAttenuatorBypassUsed;
                          case 2: return m_IQPairsStreamArgs.MechanicalAttenuatorBypassUsed;
                          case 3: return m_RealTimeSAArgs.MechanicalAttenuatorBypassUsed;
                          case 4: return m_EMCTimeDomainArgs.MechanicalAttenuatorBypassUsed;
                          case 5: return m_EMCMonitorSpectrumArgs.MechanicalAttenuatorBypassUsed;
                          case 6: return m_ApdArgs.MechanicalAttenuatorBypassUsed;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetMechanicalAttenuatorBypassUsed(bool arg) {
                        // Forwards the flag with no effect on other members of this wrapper.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.SetMechanicalAttenuatorBypassUsed(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.SetMechanicalAttenuatorBypassUsed(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.SetMechanicalAttenuatorBypassUsed(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.SetMechanicalAttenuatorBypassUsed(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.SetMechanicalAttenuatorBypassUsed(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.SetMechanicalAttenuatorBypassUsed(arg);
                            break;
                          case 6: 
                            m_ApdArgs.SetMechanicalAttenuatorBypassUsed(arg);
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
                          // Reports the wrapped value unchanged, zero and negative values
                          // included.
                          case 0: return m_HardwareFFTArgs.MinNumberOfFFTs;
                          case 1: return m_IQPairsArgs.MinNumberOfFFTs;
                          case 2: return m_IQPairsStreamArgs.MinNumberOfFFTs;
                          case 3: return m_RealTimeSAArgs.MinNumberOfFFTs;
                          case 4: return m_EMCTimeDomainArgs.MinNumberOfFFTs;
                          case 5: return m_EMCMonitorSpectrumArgs.MinNumberOfFFTs;
                          case 6: return m_ApdArgs.MinNumberOfFFTs;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setMinNumberOfFFTs(int arg) {
                        // Any int, zero included, is forwarded as given.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setMinNumberOfFFTs(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setMinNumberOfFFTs(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setMinNumberOfFFTs(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setMinNumberOfFFTs(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setMinNumberOfFFTs(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setMinNumberOfFFTs(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setMinNumberOfFFTs(arg);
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
                          // Tag 3 only, like the other RealTimeSA-only members. The value is a
                          // plain double with no conversion here.
                          case 3: return m_RealTimeSAArgs.MinSignalDurationForFullPOI;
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
                            m_RealTimeSAArgs.setMinSignalDurationForFullPOI(arg);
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
                          // Single case 7. The spectrum, its start and its step are three separate
                          // forwards, and this class does not check that the three values belong
                          // together.
                          case 7: return m_PowerArgs.PowerSpectrum;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Power (7) only.
         /// </summary>
         public void setPowerSpectrum(double[] arg) {
                        // Forwards the array as given. PowerSpectrumStart and PowerSpectrumStep
                        // are not rescaled to match its length.
                        switch(m_selector)
                        {
                          case 7: 
                            m_PowerArgs.setPowerSpectrum(arg);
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
                          // Read on its own switch. Changing it does not alter PowerSpectrum or
                          // PowerSpectrumStep.
                          case 7: return m_PowerArgs.PowerSpectrumStart;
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
                            m_PowerArgs.setPowerSpectrumStart(arg);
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
                          // A step of zero or a negative step is returned as stored, since no
                          // check runs here.
                          case 7: return m_PowerArgs.PowerSpectrumStep;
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
                            // Accepts any double, zero and negative included.
                            m_PowerArgs.setPowerSpectrumStep(arg);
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
                          // Single case 4. The List of float arrays lets the wrapped result expose
                          // a variable number of traces.
                          case 4: return m_EMCTimeDomainArgs.PredictedNoiseTraces;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// EMCTimeDomain (4) only.
         /// </summary>
         public void setPredictedNoiseTraces(System.Collections.Generic.List<float[]> arg) {
                        // Passes the list on as given, null included, without checking the lengths
                        // of its arrays.
                        switch(m_selector)
                        {
                          case 4: 
                            m_EMCTimeDomainArgs.setPredictedNoiseTraces(arg);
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
                          // Flag for tags 0 through 6. Its write counterpart is
                          // setPredictSettings, while PreviewSettings has none.
                          case 0: return m_HardwareFFTArgs.PredictSettings;
                          case 1: return m_IQPairsArgs.PredictSettings;
                          case 2: return m_IQPairsStreamArgs.PredictSettings;
                          case 3: return m_RealTimeSAArgs.PredictSettings;
                          case 4: return m_EMCTimeDomainArgs.PredictSettings;
                          case 5: return m_EMCMonitorSpectrumArgs.PredictSettings;
                          case 6: return m_ApdArgs.PredictSettings;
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
                            m_HardwareFFTArgs.setPredictSettings(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setPredictSettings(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setPredictSettings(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setPredictSettings(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setPredictSettings(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setPredictSettings(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setPredictSettings(arg);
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
                          // No setter is declared here, so changing this flag means casting the
                          // result of ContainedObject to its concrete type and using what that
                          // type offers.
                          case 0: return m_HardwareFFTArgs.PreviewSettings;
                          case 1: return m_IQPairsArgs.PreviewSettings;
                          case 2: return m_IQPairsStreamArgs.PreviewSettings;
                          case 3: return m_RealTimeSAArgs.PreviewSettings;
                          case 4: return m_EMCTimeDomainArgs.PreviewSettings;
                          case 5: return m_EMCMonitorSpectrumArgs.PreviewSettings;
                          case 6: return m_ApdArgs.PreviewSettings;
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
                          // Flag for tags 0 through 6. The wrapper does not reshape Data based on
                          // it.
                          case 0: return m_HardwareFFTArgs.RealNumbers;
                          case 1: return m_IQPairsArgs.RealNumbers;
                          case 2: return m_IQPairsStreamArgs.RealNumbers;
                          case 3: return m_RealTimeSAArgs.RealNumbers;
                          case 4: return m_EMCTimeDomainArgs.RealNumbers;
                          case 5: return m_EMCMonitorSpectrumArgs.RealNumbers;
                          case 6: return m_ApdArgs.RealNumbers;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setRealNumbers(bool arg) {
                        // Forwards the flag. Data and DataFloat are left as they are by this
                        // class.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setRealNumbers(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setRealNumbers(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setRealNumbers(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setRealNumbers(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setRealNumbers(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setRealNumbers(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setRealNumbers(arg);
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
                          // Flag for tags 0 through 6, read on each call.
                          case 0: return m_HardwareFFTArgs.RFPreselInputOverload;
                          case 1: return m_IQPairsArgs.RFPreselInputOverload;
                          case 2: return m_IQPairsStreamArgs.RFPreselInputOverload;
                          case 3: return m_RealTimeSAArgs.RFPreselInputOverload;
                          case 4: return m_EMCTimeDomainArgs.RFPreselInputOverload;
                          case 5: return m_EMCMonitorSpectrumArgs.RFPreselInputOverload;
                          case 6: return m_ApdArgs.RFPreselInputOverload;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetRFPreselInputOverload(bool arg) {
                        // Forwards the flag as given to the wrapped result.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.SetRFPreselInputOverload(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.SetRFPreselInputOverload(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.SetRFPreselInputOverload(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.SetRFPreselInputOverload(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.SetRFPreselInputOverload(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.SetRFPreselInputOverload(arg);
                            break;
                          case 6: 
                            m_ApdArgs.SetRFPreselInputOverload(arg);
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
                          // Returns the int as stored. This class gives no meaning to particular
                          // values.
                          case 0: return m_HardwareFFTArgs.RFPreselIOBInput;
                          case 1: return m_IQPairsArgs.RFPreselIOBInput;
                          case 2: return m_IQPairsStreamArgs.RFPreselIOBInput;
                          case 3: return m_RealTimeSAArgs.RFPreselIOBInput;
                          case 4: return m_EMCTimeDomainArgs.RFPreselIOBInput;
                          case 5: return m_EMCMonitorSpectrumArgs.RFPreselIOBInput;
                          case 6: return m_ApdArgs.RFPreselIOBInput;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetRFPreselIOBInput(int arg) {
                        // Any int is forwarded, negative included.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.SetRFPreselIOBInput(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.SetRFPreselIOBInput(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.SetRFPreselIOBInput(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.SetRFPreselIOBInput(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.SetRFPreselIOBInput(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.SetRFPreselIOBInput(arg);
                            break;
                          case 6: 
                            m_ApdArgs.SetRFPreselIOBInput(arg);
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
                          // Returned unchanged for tags 0 through 6. This class does not derive it
                          // from ActualAcqTime or AcquisitionPoints.
                          case 0: return m_HardwareFFTArgs.SampleInterval;
                          case 1: return m_IQPairsArgs.SampleInterval;
                          case 2: return m_IQPairsStreamArgs.SampleInterval;
                          case 3: return m_RealTimeSAArgs.SampleInterval;
                          case 4: return m_EMCTimeDomainArgs.SampleInterval;
                          case 5: return m_EMCMonitorSpectrumArgs.SampleInterval;
                          case 6: return m_ApdArgs.SampleInterval;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setSampleInterval(double arg) {
                        // Any double, zero included, is forwarded. No other timing value is
                        // adjusted here.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setSampleInterval(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setSampleInterval(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setSampleInterval(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setSampleInterval(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setSampleInterval(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setSampleInterval(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setSampleInterval(arg);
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
                          // Unlike every other value here, this is read and written through one
                          // property with get and set blocks, and both blocks use the same seven
                          // cases.
                          case 0: return m_HardwareFFTArgs.ServerPort;
                          case 1: return m_IQPairsArgs.ServerPort;
                          case 2: return m_IQPairsStreamArgs.ServerPort;
                          case 3: return m_RealTimeSAArgs.ServerPort;
                          case 4: return m_EMCTimeDomainArgs.ServerPort;
                          case 5: return m_EMCMonitorSpectrumArgs.ServerPort;
                          case 6: return m_ApdArgs.ServerPort;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
            // Power (7) and the empty instance throw here as in the getter.
            set{
                            // Assigns with property syntax on the wrapped member, so for this to
                            // compile each of the seven wrapped types must expose a writable
                            // ServerPort. Any int, such as -1 or 70000, reaches it unchanged.
                            switch(m_selector)
                            {
                              case 0: 
                                m_HardwareFFTArgs.ServerPort = value;
                                break;
                              case 1: 
                                m_IQPairsArgs.ServerPort = value;
                                break;
                              case 2: 
                                m_IQPairsStreamArgs.ServerPort = value;
                                break;
                              case 3: 
                                m_RealTimeSAArgs.ServerPort = value;
                                break;
                              case 4: 
                                m_EMCTimeDomainArgs.ServerPort = value;
                                break;
                              case 5: 
                                m_EMCMonitorSpectrumArgs.ServerPort = value;
                                break;
                              case 6: 
                                m_ApdArgs.ServerPort = value;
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
                          // Returned as stored for tags 0 through 6, with no link to
                          // AuxTriggerDelay or TriggerInterpolatorTime.
                          case 0: return m_HardwareFFTArgs.SyncTriggerTime;
                          case 1: return m_IQPairsArgs.SyncTriggerTime;
                          case 2: return m_IQPairsStreamArgs.SyncTriggerTime;
                          case 3: return m_RealTimeSAArgs.SyncTriggerTime;
                          case 4: return m_EMCTimeDomainArgs.SyncTriggerTime;
                          case 5: return m_EMCMonitorSpectrumArgs.SyncTriggerTime;
                          case 6: return m_ApdArgs.SyncTriggerTime;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void SetSyncTriggerTime(double arg) {
                        // Forwards the time as given.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.SetSyncTriggerTime(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.SetSyncTriggerTime(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.SetSyncTriggerTime(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.SetSyncTriggerTime(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.SetSyncTriggerTime(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.SetSyncTriggerTime(arg);
                            break;
                          case 6: 
                            m_ApdArgs.SetSyncTriggerTime(arg);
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
                          // Returned unchanged for tags 0 through 6. No other member of this class
                          // uses it.
                          case 0: return m_HardwareFFTArgs.TQTTimeStepSize;
                          case 1: return m_IQPairsArgs.TQTTimeStepSize;
                          case 2: return m_IQPairsStreamArgs.TQTTimeStepSize;
                          case 3: return m_RealTimeSAArgs.TQTTimeStepSize;
                          case 4: return m_EMCTimeDomainArgs.TQTTimeStepSize;
                          case 5: return m_EMCMonitorSpectrumArgs.TQTTimeStepSize;
                          case 6: return m_ApdArgs.TQTTimeStepSize;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setTQTTimeStepSize(double arg) {
                        // Any double, zero or negative included, is forwarded as given.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setTQTTimeStepSize(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setTQTTimeStepSize(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setTQTTimeStepSize(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setTQTTimeStepSize(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setTQTTimeStepSize(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setTQTTimeStepSize(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setTQTTimeStepSize(arg);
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
                          // Returned unchanged for tags 0 through 6.
                          case 0: return m_HardwareFFTArgs.TriggerInterpolatorTime;
                          case 1: return m_IQPairsArgs.TriggerInterpolatorTime;
                          case 2: return m_IQPairsStreamArgs.TriggerInterpolatorTime;
                          case 3: return m_RealTimeSAArgs.TriggerInterpolatorTime;
                          case 4: return m_EMCTimeDomainArgs.TriggerInterpolatorTime;
                          case 5: return m_EMCMonitorSpectrumArgs.TriggerInterpolatorTime;
                          case 6: return m_ApdArgs.TriggerInterpolatorTime;
                          default: throw new InvalidOperationException("Contained type does not implement");
                        }
                      }
                       }

         /// <summary>
         /// Writes through for selectors 0 through 6.
         /// </summary>
         public void setTriggerInterpolatorTime(double arg) {
                        // Forwards the value as given to the wrapped result.
                        switch(m_selector)
                        {
                          case 0: 
                            m_HardwareFFTArgs.setTriggerInterpolatorTime(arg);
                            break;
                          case 1: 
                            m_IQPairsArgs.setTriggerInterpolatorTime(arg);
                            break;
                          case 2: 
                            m_IQPairsStreamArgs.setTriggerInterpolatorTime(arg);
                            break;
                          case 3: 
                            m_RealTimeSAArgs.setTriggerInterpolatorTime(arg);
                            break;
                          case 4: 
                            m_EMCTimeDomainArgs.setTriggerInterpolatorTime(arg);
                            break;
                          case 5: 
                            m_EMCMonitorSpectrumArgs.setTriggerInterpolatorTime(arg);
                            break;
                          case 6: 
                            m_ApdArgs.setTriggerInterpolatorTime(arg);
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
                          // There is no setter for Version on this class. The IVersion returned
                          // for tags 0 through 6 is whatever the wrapped result returns.
                          case 0: return m_HardwareFFTArgs.Version;
                          case 1: return m_IQPairsArgs.Version;
                          case 2: return m_IQPairsStreamArgs.Version;
                          case 3: return m_RealTimeSAArgs.Version;
                          case 4: return m_EMCTimeDomainArgs.Version;
                          case 5: return m_EMCMonitorSpectrumArgs.Version;
                          case 6: return m_ApdArgs.Version;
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
          // A null propertyName is handled differently by tag. For -1 the default returns false
          // before any reflection, while for tags 0 through 7 GetProperty throws
          // ArgumentNullException. A wrapper built from a null result fails earlier, on the
          // GetType call, with NullReferenceException.
          switch(m_selector)
          {
            // GetProperty matches the name case-sensitively and only among public properties. It
            // throws AmbiguousMatchException if the type has more than one property with that
            // name.
            case 0: return m_HardwareFFTArgs.GetType().GetProperty(propertyName) != null;
            // GetProperty also finds public properties that the wrapped type inherits, so a name
            // declared on a base type of the IQPairs result counts as implemented.
            case 1: return m_IQPairsArgs.GetType().GetProperty(propertyName) != null;
            case 2: return m_IQPairsStreamArgs.GetType().GetProperty(propertyName) != null;
            case 3: return m_RealTimeSAArgs.GetType().GetProperty(propertyName) != null;
            case 4: return m_EMCTimeDomainArgs.GetType().GetProperty(propertyName) != null;
            case 5: return m_EMCMonitorSpectrumArgs.GetType().GetProperty(propertyName) != null;
            case 6: return m_ApdArgs.GetType().GetProperty(propertyName) != null;
            case 7: return m_PowerArgs.GetType().GetProperty(propertyName) != null;
            // The constructors of this class set only tags -1 to 7, so only -1 reaches this
            // default. Returning false lets a caller probe an empty wrapper without a try block.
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
          // Unlike Implements, this throws for the empty wrapper. For a wrapper built from a null
          // result it returns null without throwing, because each case returns the field as
          // stored.
          switch(m_selector)
          {
            case 0: return m_HardwareFFTArgs;
            case 1: return m_IQPairsArgs;
            case 2: return m_IQPairsStreamArgs;
            case 3: return m_RealTimeSAArgs;
            case 4: return m_EMCTimeDomainArgs;
            case 5: return m_EMCMonitorSpectrumArgs;
            case 6: return m_ApdArgs;
            case 7: return m_PowerArgs;
            // Tag -1 lands here. Implements returns false for the same wrapper, so a caller has
            // one throwing and one non-throwing way to detect an empty wrapper.
            default: throw new InvalidOperationException("Contained type does not implement");
          }
        }
        

        /// <summary>
        /// Forwarded for all eight modes, including Power (selector 7), unlike most data members.
        /// </summary>
        public void setInformation(PelraRel.Physics.PhysicsInformation[] info)
        {
          // Forwards the array as given. Null and empty arrays pass through without a check.
          switch(m_selector)
          {
            case 0: 
              m_HardwareFFTArgs.setInformation(info);
              break;
            case 1: 
              m_IQPairsArgs.setInformation(info);
              break;
            case 2: 
              m_IQPairsStreamArgs.setInformation(info);
              break;
            case 3: 
              m_RealTimeSAArgs.setInformation(info);
              break;
            case 4: 
              m_EMCTimeDomainArgs.setInformation(info);
              break;
            case 5: 
              m_EMCMonitorSpectrumArgs.setInformation(info);
              break;
            case 6: 
              m_ApdArgs.setInformation(info);
              break;
            case 7: 
              m_PowerArgs.setInformation(info);
              break;
            // Since all eight tags have a case, only the empty wrapper reaches this default.
            default: throw new InvalidOperationException("Contained type does not implement");
          }
        }
                       

        /// <summary>
        /// Stamps the request identifier on whichever result is wrapped. All eight modes accept it.
        /// </summary>
        public void SetRequestID(Guid arg)
        {
          // Guid is a value type, so each wrapped result receives its own copy of the identifier
          // rather than a shared reference.
          switch(m_selector)
          {
            case 0: 
              m_HardwareFFTArgs.SetRequestID(arg);break;
            case 1: 
              m_IQPairsArgs.SetRequestID(arg);break;
            case 2: 
              m_IQPairsStreamArgs.SetRequestID(arg);break;
            case 3: 
              m_RealTimeSAArgs.SetRequestID(arg);break;
            case 4: 
              m_EMCTimeDomainArgs.SetRequestID(arg);break;
            case 5: 
              m_EMCMonitorSpectrumArgs.SetRequestID(arg);break;
            case 6: 
              m_ApdArgs.SetRequestID(arg);break;
            case 7: 
              m_PowerArgs.SetRequestID(arg);break;
            // Only tag -1 reaches this default, so stamping an identifier on an empty wrapper
            // throws rather than being ignored.
            default: throw new InvalidOperationException("Contained type does not implement");
          }
        }
        #endregion
    }
}
