/*
 * Forwards one shared set of acquisition settings to whichever of eight parameter objects the
 * integer m_selector picks: 0 IQPairs, 1 HardwareFFT, 2 IQPairsStream, 3 RealTimeSA, 4
 * EMCTimeDomain, 5 EMCMonitorSpectrum, 6 Apd, 7 Power. Each getter and setter switches on
 * m_selector and reads or writes the same-named member of that one object, so m_selector and the
 * matching field must be set before any access. The capture settings in the first region cover
 * kinds 0 to 6 and throw InvalidOperationException for Power. The request bookkeeping members,
 * Recall, ToString and ContainedObject also accept 7. AnalogMuxControl and RfLNA bypass the
 * selector, Implements answers by reflection on the selected object's runtime type, and Clone
 * copies the selector plus every non-null contained object.
 */
using System;
using System.Reflection;

using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.HardwareFFT;
using PelraRel.SAPhysics.IQPairsStream;
using PelraRel.SAPhysics.RealTimeSA;
using PelraRel.SAPhysics.EMCTimeDomain;
using PelraRel.SAPhysics.EMCMonitorSpectrum;
using PelraRel.SAPhysics.Apd;
using PelraRel.SAPhysics.Power;

namespace PelraRel.SAPhysics.FixedTunedAcquisition
{
    public partial class FixedTunedAcquisitionParameters : IFixedTunedAcquisitionInterface
    {
        #region Basic Physics IQ Capture

        /// <summary>
        /// Reads or writes UserPortLine on the object chosen by m_selector. There is no case for 7
        /// (Power), so both accessors throw InvalidOperationException for Power as well as for any
        /// value outside 0 to 6. The field for the selected kind must be non-null, or the member
        /// access on it throws NullReferenceException.
        /// </summary>
        public Physics.UserPortLine UserPortLine
        {
            get
            {
                // m_selector is read afresh on every access and never cached, so assigning a new
                // selector takes effect at the very next get or set.
                switch (m_selector)
                {
                case 0:   return m_IQPairsParameters.UserPortLine;
                case 1:   return m_HardwareFFTParameters.UserPortLine;
                case 2:   return m_IQPairsStreamParameters.UserPortLine;
                case 3:   return m_RealTimeSAParameters.UserPortLine;
                case 4:   return m_EMCTimeDomainParameters.UserPortLine;
                case 5:   return m_EMCMonitorSpectrumParameters.UserPortLine;
                case 6:   return m_ApdParameters.UserPortLine;
                // This branch is taken for selector 7 as well as for out-of-range values, so code
                // handling a Power request has to avoid this property.
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // The value goes only into the selected object. The other contained objects keep their
            // own UserPortLine, so switching m_selector later exposes whatever that object already
            // held, not this value.
            set
            {
                switch (m_selector)
                {
                case 0:   m_IQPairsParameters.UserPortLine = value;   break;
                case 1:   m_HardwareFFTParameters.UserPortLine = value;   break;
                case 2:   m_IQPairsStreamParameters.UserPortLine = value;   break;
                case 3:   m_RealTimeSAParameters.UserPortLine = value;   break;
                case 4:   m_EMCTimeDomainParameters.UserPortLine = value;   break;
                case 5:   m_EMCMonitorSpectrumParameters.UserPortLine = value;   break;
                case 6:   m_ApdParameters.UserPortLine = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// The double is passed on unchanged, with no range check or unit conversion in this
        /// wrapper; any limits are up to the selected object's own property. It has the same 0 to 6
        /// coverage as UserPortLine, so selector 7 throws.
        /// </summary>
        public double VarPreampGain
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_IQPairsParameters.VarPreampGain;
                case 1:   return m_HardwareFFTParameters.VarPreampGain;
                case 2:   return m_IQPairsStreamParameters.VarPreampGain;
                case 3:   return m_RealTimeSAParameters.VarPreampGain;
                case 4:   return m_EMCTimeDomainParameters.VarPreampGain;
                case 5:   return m_EMCMonitorSpectrumParameters.VarPreampGain;
                case 6:   return m_ApdParameters.VarPreampGain;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // Writing with m_selector at 7 throws before anything is stored, so no contained
            // object is touched on that path.
            set
            {
                switch (m_selector)
                {
                case 0:   m_IQPairsParameters.VarPreampGain = value;   break;
                case 1:   m_HardwareFFTParameters.VarPreampGain = value;   break;
                case 2:   m_IQPairsStreamParameters.VarPreampGain = value;   break;
                case 3:   m_RealTimeSAParameters.VarPreampGain = value;   break;
                case 4:   m_EMCTimeDomainParameters.VarPreampGain = value;   break;
                case 5:   m_EMCMonitorSpectrumParameters.VarPreampGain = value;   break;
                case 6:   m_ApdParameters.VarPreampGain = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// The integer decimation setting is forwarded the same way. Zero or negative values pass
        /// straight through to the selected object because nothing here validates them.
        /// </summary>
        public int    VideoDecimation
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_IQPairsParameters.VideoDecimation;
                case 1:   return m_HardwareFFTParameters.VideoDecimation;
                case 2:   return m_IQPairsStreamParameters.VideoDecimation;
                case 3:   return m_RealTimeSAParameters.VideoDecimation;
                case 4:   return m_EMCTimeDomainParameters.VideoDecimation;
                case 5:   return m_EMCMonitorSpectrumParameters.VideoDecimation;
                case 6:   return m_ApdParameters.VideoDecimation;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_IQPairsParameters.VideoDecimation = value;   break;
                case 1:   m_HardwareFFTParameters.VideoDecimation = value;   break;
                case 2:   m_IQPairsStreamParameters.VideoDecimation = value;   break;
                case 3:   m_RealTimeSAParameters.VideoDecimation = value;   break;
                case 4:   m_EMCTimeDomainParameters.VideoDecimation = value;   break;
                case 5:   m_EMCMonitorSpectrumParameters.VideoDecimation = value;   break;
                case 6:   m_ApdParameters.VideoDecimation = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// VideoDecimationMode and VideoDecimation are forwarded independently. Writing one here
        /// never touches the other, so whatever relation the two must keep is left to the contained
        /// object.
        /// </summary>
        public Physics.AutoManual VideoDecimationMode
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_IQPairsParameters.VideoDecimationMode;
                case 1:   return m_HardwareFFTParameters.VideoDecimationMode;
                case 2:   return m_IQPairsStreamParameters.VideoDecimationMode;
                case 3:   return m_RealTimeSAParameters.VideoDecimationMode;
                case 4:   return m_EMCTimeDomainParameters.VideoDecimationMode;
                case 5:   return m_EMCMonitorSpectrumParameters.VideoDecimationMode;
                case 6:   return m_ApdParameters.VideoDecimationMode;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_IQPairsParameters.VideoDecimationMode = value;   break;
                case 1:   m_HardwareFFTParameters.VideoDecimationMode = value;   break;
                case 2:   m_IQPairsStreamParameters.VideoDecimationMode = value;   break;
                case 3:   m_RealTimeSAParameters.VideoDecimationMode = value;   break;
                case 4:   m_EMCTimeDomainParameters.VideoDecimationMode = value;   break;
                case 5:   m_EMCMonitorSpectrumParameters.VideoDecimationMode = value;   break;
                case 6:   m_ApdParameters.VideoDecimationMode = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// This boolean is forwarded for kinds 0 to 6 only, like the rest of the capture settings
        /// above; Power has no case and throws.
        /// </summary>
        public bool    YtfLowNoise
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_IQPairsParameters.YtfLowNoise;
                case 1:   return m_HardwareFFTParameters.YtfLowNoise;
                case 2:   return m_IQPairsStreamParameters.YtfLowNoise;
                case 3:   return m_RealTimeSAParameters.YtfLowNoise;
                case 4:   return m_EMCTimeDomainParameters.YtfLowNoise;
                case 5:   return m_EMCMonitorSpectrumParameters.YtfLowNoise;
                case 6:   return m_ApdParameters.YtfLowNoise;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_IQPairsParameters.YtfLowNoise = value;   break;
                case 1:   m_HardwareFFTParameters.YtfLowNoise = value;   break;
                case 2:   m_IQPairsStreamParameters.YtfLowNoise = value;   break;
                case 3:   m_RealTimeSAParameters.YtfLowNoise = value;   break;
                case 4:   m_EMCTimeDomainParameters.YtfLowNoise = value;   break;
                case 5:   m_EMCMonitorSpectrumParameters.YtfLowNoise = value;   break;
                case 6:   m_ApdParameters.YtfLowNoise = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// From here on, the bookkeeping members add case 7, so they work for every kind 0 to 7 and
        /// throw InvalidOperationException only for a selector outside that range. A null name is
        /// handed through as it is, without a check.
        /// </summary>
        public string ClientName
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_IQPairsParameters.ClientName;
                case 1:   return m_HardwareFFTParameters.ClientName;
                case 2:   return m_IQPairsStreamParameters.ClientName;
                case 3:   return m_RealTimeSAParameters.ClientName;
                case 4:   return m_EMCTimeDomainParameters.ClientName;
                case 5:   return m_EMCMonitorSpectrumParameters.ClientName;
                case 6:   return m_ApdParameters.ClientName;
                case 7:   return m_PowerParameters.ClientName;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_IQPairsParameters.ClientName = value;   break;
                case 1:   m_HardwareFFTParameters.ClientName = value;   break;
                case 2:   m_IQPairsStreamParameters.ClientName = value;   break;
                case 3:   m_RealTimeSAParameters.ClientName = value;   break;
                case 4:   m_EMCTimeDomainParameters.ClientName = value;   break;
                case 5:   m_EMCMonitorSpectrumParameters.ClientName = value;   break;
                case 6:   m_ApdParameters.ClientName = value;   break;
                case 7:   m_PowerParameters.ClientName = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// The identifier is read from the currently selected object each time. Changing m_selector
        /// therefore changes which RequestID is returned, even though nothing was assigned to
        /// RequestID in between.
        /// </summary>
        public Guid    RequestID
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_IQPairsParameters.RequestID;
                case 1:   return m_HardwareFFTParameters.RequestID;
                case 2:   return m_IQPairsStreamParameters.RequestID;
                case 3:   return m_RealTimeSAParameters.RequestID;
                case 4:   return m_EMCTimeDomainParameters.RequestID;
                case 5:   return m_EMCMonitorSpectrumParameters.RequestID;
                case 6:   return m_ApdParameters.RequestID;
                case 7:   return m_PowerParameters.RequestID;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_IQPairsParameters.RequestID = value;   break;
                case 1:   m_HardwareFFTParameters.RequestID = value;   break;
                case 2:   m_IQPairsStreamParameters.RequestID = value;   break;
                case 3:   m_RealTimeSAParameters.RequestID = value;   break;
                case 4:   m_EMCTimeDomainParameters.RequestID = value;   break;
                case 5:   m_EMCMonitorSpectrumParameters.RequestID = value;   break;
                case 6:   m_ApdParameters.RequestID = value;   break;
                case 7:   m_PowerParameters.RequestID = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Forwarded exactly like RequestID but to a separate member of the contained object.
        /// Setting one of the two Guid properties here does not change the other.
        /// </summary>
        public Guid    Guid
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_IQPairsParameters.Guid;
                case 1:   return m_HardwareFFTParameters.Guid;
                case 2:   return m_IQPairsStreamParameters.Guid;
                case 3:   return m_RealTimeSAParameters.Guid;
                case 4:   return m_EMCTimeDomainParameters.Guid;
                case 5:   return m_EMCMonitorSpectrumParameters.Guid;
                case 6:   return m_ApdParameters.Guid;
                case 7:   return m_PowerParameters.Guid;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_IQPairsParameters.Guid = value;   break;
                case 1:   m_HardwareFFTParameters.Guid = value;   break;
                case 2:   m_IQPairsStreamParameters.Guid = value;   break;
                case 3:   m_RealTimeSAParameters.Guid = value;   break;
                case 4:   m_EMCTimeDomainParameters.Guid = value;   break;
                case 5:   m_EMCMonitorSpectrumParameters.Guid = value;   break;
                case 6:   m_ApdParameters.Guid = value;   break;
                case 7:   m_PowerParameters.Guid = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// The flag lives in the selected object, not in this wrapper. Example: with m_selector 2 a
        /// set of true reaches m_IQPairsStreamParameters; after switching m_selector to 7 the
        /// getter reports m_PowerParameters.AbortRequested, which the earlier set never touched.
        /// </summary>
        public bool    AbortRequested
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_IQPairsParameters.AbortRequested;
                case 1:   return m_HardwareFFTParameters.AbortRequested;
                case 2:   return m_IQPairsStreamParameters.AbortRequested;
                case 3:   return m_RealTimeSAParameters.AbortRequested;
                case 4:   return m_EMCTimeDomainParameters.AbortRequested;
                case 5:   return m_EMCMonitorSpectrumParameters.AbortRequested;
                case 6:   return m_ApdParameters.AbortRequested;
                case 7:   return m_PowerParameters.AbortRequested;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // A set reaches only the one selected object, so an abort flag raised here is not seen
            // by the other contained objects.
            set
            {
                switch (m_selector)
                {
                case 0:   m_IQPairsParameters.AbortRequested = value;   break;
                case 1:   m_HardwareFFTParameters.AbortRequested = value;   break;
                case 2:   m_IQPairsStreamParameters.AbortRequested = value;   break;
                case 3:   m_RealTimeSAParameters.AbortRequested = value;   break;
                case 4:   m_EMCTimeDomainParameters.AbortRequested = value;   break;
                case 5:   m_EMCMonitorSpectrumParameters.AbortRequested = value;   break;
                case 6:   m_ApdParameters.AbortRequested = value;   break;
                case 7:   m_PowerParameters.AbortRequested = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Returns the selected object's algorithm reference as it is. A set forwards the
        /// reference, null included, with no check in this wrapper.
        /// </summary>
        public Physics.IPhysicsAlgorithm Algorithm
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_IQPairsParameters.Algorithm;
                case 1:   return m_HardwareFFTParameters.Algorithm;
                case 2:   return m_IQPairsStreamParameters.Algorithm;
                case 3:   return m_RealTimeSAParameters.Algorithm;
                case 4:   return m_EMCTimeDomainParameters.Algorithm;
                case 5:   return m_EMCMonitorSpectrumParameters.Algorithm;
                case 6:   return m_ApdParameters.Algorithm;
                case 7:   return m_PowerParameters.Algorithm;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_IQPairsParameters.Algorithm = value;   break;
                case 1:   m_HardwareFFTParameters.Algorithm = value;   break;
                case 2:   m_IQPairsStreamParameters.Algorithm = value;   break;
                case 3:   m_RealTimeSAParameters.Algorithm = value;   break;
                case 4:   m_EMCTimeDomainParameters.Algorithm = value;   break;
                case 5:   m_EMCMonitorSpectrumParameters.Algorithm = value;   break;
                case 6:   m_ApdParameters.Algorithm = value;   break;
                case 7:   m_PowerParameters.Algorithm = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Get-only here: unlike its neighbours it has no setter, so callers of this class can read
        /// the client version but cannot assign it through this property. The same eight-way
        /// forwarding applies, including case 7.
        /// </summary>
        public Physics.IVersion ClientVersion
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_IQPairsParameters.ClientVersion;
                case 1:   return m_HardwareFFTParameters.ClientVersion;
                case 2:   return m_IQPairsStreamParameters.ClientVersion;
                case 3:   return m_RealTimeSAParameters.ClientVersion;
                case 4:   return m_EMCTimeDomainParameters.ClientVersion;
                case 5:   return m_EMCMonitorSpectrumParameters.ClientVersion;
                case 6:   return m_ApdParameters.ClientVersion;
                case 7:   return m_PowerParameters.ClientVersion;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// CurrentIndex and TotalCount are forwarded separately, with no check here that the index
        /// stays below the count. For example, TotalCount 10 and CurrentIndex 12 are both accepted
        /// and passed on as they are.
        /// </summary>
        public int    CurrentIndex
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_IQPairsParameters.CurrentIndex;
                case 1:   return m_HardwareFFTParameters.CurrentIndex;
                case 2:   return m_IQPairsStreamParameters.CurrentIndex;
                case 3:   return m_RealTimeSAParameters.CurrentIndex;
                case 4:   return m_EMCTimeDomainParameters.CurrentIndex;
                case 5:   return m_EMCMonitorSpectrumParameters.CurrentIndex;
                case 6:   return m_ApdParameters.CurrentIndex;
                case 7:   return m_PowerParameters.CurrentIndex;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_IQPairsParameters.CurrentIndex = value;   break;
                case 1:   m_HardwareFFTParameters.CurrentIndex = value;   break;
                case 2:   m_IQPairsStreamParameters.CurrentIndex = value;   break;
                case 3:   m_RealTimeSAParameters.CurrentIndex = value;   break;
                case 4:   m_EMCTimeDomainParameters.CurrentIndex = value;   break;
                case 5:   m_EMCMonitorSpectrumParameters.CurrentIndex = value;   break;
                case 6:   m_ApdParameters.CurrentIndex = value;   break;
                case 7:   m_PowerParameters.CurrentIndex = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// The count is stored in the selected object alone. After switching m_selector, this
        /// getter reports the other object's own count, not the value last written here.
        /// </summary>
        public int    TotalCount
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_IQPairsParameters.TotalCount;
                case 1:   return m_HardwareFFTParameters.TotalCount;
                case 2:   return m_IQPairsStreamParameters.TotalCount;
                case 3:   return m_RealTimeSAParameters.TotalCount;
                case 4:   return m_EMCTimeDomainParameters.TotalCount;
                case 5:   return m_EMCMonitorSpectrumParameters.TotalCount;
                case 6:   return m_ApdParameters.TotalCount;
                case 7:   return m_PowerParameters.TotalCount;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_IQPairsParameters.TotalCount = value;   break;
                case 1:   m_HardwareFFTParameters.TotalCount = value;   break;
                case 2:   m_IQPairsStreamParameters.TotalCount = value;   break;
                case 3:   m_RealTimeSAParameters.TotalCount = value;   break;
                case 4:   m_EMCTimeDomainParameters.TotalCount = value;   break;
                case 5:   m_EMCMonitorSpectrumParameters.TotalCount = value;   break;
                case 6:   m_ApdParameters.TotalCount = value;   break;
                case 7:   m_PowerParameters.TotalCount = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        #endregion Basic Physics IQ Capture

        #region SA Forwarding (primarily for acquisition)

        /// <summary>
        /// AnalogMuxControl and RfLNA ignore m_selector and always read or write the IQ capture
        /// settings in m_IQPairsParameters. When m_IQPairsParameters is null the getter returns 0 and the setter silently drops
        /// the value, so a write here never reaches the selected kind unless that kind is 0.
        /// </summary>
        public byte    AnalogMuxControl
        {
            // Unlike the selector-based properties, this getter never throws for any m_selector
            // value, because it only tests m_IQPairsParameters for null.
            get
            {
                if (m_IQPairsParameters != null)  return m_IQPairsParameters.AnalogMuxControl;
                else               return 0;
            }

            set
            {
                if (m_IQPairsParameters != null)  m_IQPairsParameters.AnalogMuxControl = value;
            }
        }

        /// <summary>
        /// Same rule as AnalogMuxControl: always m_IQPairsParameters, returns false when m_IQPairsParameters is null, and a set
        /// with no m_IQPairsParameters is lost without error.
        /// </summary>
        public bool    RfLNA
        {
            // The null test is the only guard here, so this read works even while m_selector names
            // Power or an out-of-range value.
            get
            {
                if (m_IQPairsParameters != null)  return m_IQPairsParameters.RfLNA;
                else               return false;
            }

            set
            {
                if (m_IQPairsParameters != null)  m_IQPairsParameters.RfLNA = value;
            }
        }

        #endregion SA Forwarding

        #region Physics utility methods

        /// <summary>
        /// Reports whether the selected object's runtime type has a public property with the given
        /// name, using Type.GetProperty, which matches names case-sensitively. An unknown selector
        /// yields false instead of an exception. Because the check uses the Power type for selector
        /// 7, Implements("UserPortLine") can return true there even though this wrapper's
        /// UserPortLine still throws for 7.
        /// </summary>
        public bool Implements(string propertyName)
        {
            Type tempType;

            switch (m_selector)
            {
            // Each case calls GetType on the field, so the selected field must be non-null; a null
            // one throws NullReferenceException rather than giving false.
            case 0:   tempType = m_IQPairsParameters.GetType();   break;
            case 1:   tempType = m_HardwareFFTParameters.GetType();   break;
            case 2:   tempType = m_IQPairsStreamParameters.GetType();   break;
            case 3:   tempType = m_RealTimeSAParameters.GetType();   break;
            case 4:   tempType = m_EMCTimeDomainParameters.GetType();   break;
            case 5:   tempType = m_EMCMonitorSpectrumParameters.GetType();   break;
            case 6:   tempType = m_ApdParameters.GetType();   break;
            case 7:   tempType = m_PowerParameters.GetType();   break;
            // This is the only member with a selector switch that answers an out-of-range value
            // with a plain result instead of InvalidOperationException.
            default:  return false;
            }

            // GetProperty returns null when no public property has that name, so this comparison
            // turns the lookup into true or false. A null propertyName makes GetProperty throw
            // ArgumentNullException, and a name shared by several properties makes it throw
            // AmbiguousMatchException.
            return (tempType.GetProperty(propertyName) != null);
        }

        /// <summary>
        /// Builds a new wrapper, copies m_selector, then clones every non-null contained object,
        /// not only the selected one. Example: with m_selector 3 and both m_RealTimeSAParameters
        /// and m_IQPairsParameters set, the copy gets clones of both, so its AnalogMuxControl and
        /// RfLNA keep working.
        /// </summary>
        public Object Clone()
        {
            FixedTunedAcquisitionParameters   copy = new FixedTunedAcquisitionParameters();

            // Copying the selector makes the copy forward to the same kind. Without this line the
            // copy would forward to whatever selector the parameterless constructor leaves in
            // place.
            copy.m_selector = m_selector;

            // Each field is cloned through its own Clone and cast back with as, which yields null
            // instead of throwing if Clone returns some other type. A field that is null in the
            // source is skipped, so the copy keeps whatever the constructor put there.
            if (m_IQPairsParameters != null)  {  copy.m_IQPairsParameters = m_IQPairsParameters.Clone() as IQPairsParameters;                    }
            if (m_HardwareFFTParameters != null)  {  copy.m_HardwareFFTParameters = m_HardwareFFTParameters.Clone() as HardwareFFTParameters;                }
            if (m_IQPairsStreamParameters != null)  {  copy.m_IQPairsStreamParameters = m_IQPairsStreamParameters.Clone() as IQPairsStreamParameters;              }
            if (m_RealTimeSAParameters != null)  {  copy.m_RealTimeSAParameters = m_RealTimeSAParameters.Clone() as RealTimeSAParameters;                 }
            if (m_EMCTimeDomainParameters != null)  {  copy.m_EMCTimeDomainParameters = m_EMCTimeDomainParameters.Clone() as EMCTimeDomainParameters;              }
            if (m_EMCMonitorSpectrumParameters != null)  {  copy.m_EMCMonitorSpectrumParameters = m_EMCMonitorSpectrumParameters.Clone() as EMCMonitorSpectrumParameters;         }
            if (m_ApdParameters != null)  {  copy.m_ApdParameters = m_ApdParameters.Clone() as ApdParameters;                        }
            if (m_PowerParameters != null)  {  copy.m_PowerParameters = m_PowerParameters.Clone() as PowerParameters;                      }

            // The copy is returned as Object, so callers need to cast it back to
            // FixedTunedAcquisitionParameters before they can use its properties.
            return copy;
        }

        /// <summary>
        /// Passes filename to Recall on the selected object only, leaving the other contained
        /// objects as they are. The name is not checked here. A selector outside 0 to 7 throws
        /// InvalidOperationException before any recall starts.
        /// </summary>
        public void Recall(String filename)
        {
            switch (m_selector)
            {
            case 0:   m_IQPairsParameters.Recall(filename);   break;
            case 1:   m_HardwareFFTParameters.Recall(filename);   break;
            case 2:   m_IQPairsStreamParameters.Recall(filename);   break;
            case 3:   m_RealTimeSAParameters.Recall(filename);   break;
            case 4:   m_EMCTimeDomainParameters.Recall(filename);   break;
            case 5:   m_EMCMonitorSpectrumParameters.Recall(filename);   break;
            case 6:   m_ApdParameters.Recall(filename);   break;
            case 7:   m_PowerParameters.Recall(filename);   break;
            default:  throw new InvalidOperationException("Contained type does not implement");
            }
        }

        #endregion Physics utility methods

        #region General object methods

        /// <summary>
        /// Returns the selected object's own text, adding nothing from the wrapper, so two wrappers
        /// holding different kinds print differently. An unknown selector throws here rather than
        /// falling back to a default text.
        /// </summary>
        public override String ToString()
        {
            switch (m_selector)
            {
            case 0:   return m_IQPairsParameters.ToString();
            case 1:   return m_HardwareFFTParameters.ToString();
            case 2:   return m_IQPairsStreamParameters.ToString();
            case 3:   return m_RealTimeSAParameters.ToString();
            case 4:   return m_EMCTimeDomainParameters.ToString();
            case 5:   return m_EMCMonitorSpectrumParameters.ToString();
            case 6:   return m_ApdParameters.ToString();
            case 7:   return m_PowerParameters.ToString();
            default:  throw new InvalidOperationException("Contained type does not implement");
            }
        }

        /// <summary>
        /// Returns the selected field itself, not a copy. The fields are reference types, since
        /// Clone casts them with as, so changes made through the returned reference show up in this
        /// wrapper's properties afterward. A null field is returned as null without an exception,
        /// unlike the property accessors.
        /// </summary>
        public Object ContainedObject()
        {
            switch (m_selector)
            {
            case 0:   return m_IQPairsParameters;
            case 1:   return m_HardwareFFTParameters;
            case 2:   return m_IQPairsStreamParameters;
            case 3:   return m_RealTimeSAParameters;
            case 4:   return m_EMCTimeDomainParameters;
            case 5:   return m_EMCMonitorSpectrumParameters;
            case 6:   return m_ApdParameters;
            case 7:   return m_PowerParameters;
            default:  throw new InvalidOperationException("Contained type does not implement");
            }
        }

        #endregion General object methods
    }
}
