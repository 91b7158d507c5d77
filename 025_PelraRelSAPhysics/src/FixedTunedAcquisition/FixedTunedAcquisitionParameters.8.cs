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
        /// The first five settings dispatch only over selectors 0 to 6; selector 7 (the
        /// PowerParameters case) has no such setting and falls to the default, so both get and set
        /// throw InvalidOperationException while power is selected. Callers can ask Implements
        /// first to avoid the throw.
        /// </summary>
        public Physics.UserPortLine UserPortLine
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_p0.UserPortLine;
                case 1:   return m_p1.UserPortLine;
                case 2:   return m_p2.UserPortLine;
                case 3:   return m_p3.UserPortLine;
                case 4:   return m_p4.UserPortLine;
                case 5:   return m_p5.UserPortLine;
                case 6:   return m_p6.UserPortLine;
                // Any selector outside 0 to 6, including 7, lands here.
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_p0.UserPortLine = value;   break;
                case 1:   m_p1.UserPortLine = value;   break;
                case 2:   m_p2.UserPortLine = value;   break;
                case 3:   m_p3.UserPortLine = value;   break;
                case 4:   m_p4.UserPortLine = value;   break;
                case 5:   m_p5.UserPortLine = value;   break;
                case 6:   m_p6.UserPortLine = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public double VarPreampGain
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_p0.VarPreampGain;
                case 1:   return m_p1.VarPreampGain;
                case 2:   return m_p2.VarPreampGain;
                case 3:   return m_p3.VarPreampGain;
                case 4:   return m_p4.VarPreampGain;
                case 5:   return m_p5.VarPreampGain;
                case 6:   return m_p6.VarPreampGain;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_p0.VarPreampGain = value;   break;
                case 1:   m_p1.VarPreampGain = value;   break;
                case 2:   m_p2.VarPreampGain = value;   break;
                case 3:   m_p3.VarPreampGain = value;   break;
                case 4:   m_p4.VarPreampGain = value;   break;
                case 5:   m_p5.VarPreampGain = value;   break;
                case 6:   m_p6.VarPreampGain = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public int    VideoDecimation
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_p0.VideoDecimation;
                case 1:   return m_p1.VideoDecimation;
                case 2:   return m_p2.VideoDecimation;
                case 3:   return m_p3.VideoDecimation;
                case 4:   return m_p4.VideoDecimation;
                case 5:   return m_p5.VideoDecimation;
                case 6:   return m_p6.VideoDecimation;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_p0.VideoDecimation = value;   break;
                case 1:   m_p1.VideoDecimation = value;   break;
                case 2:   m_p2.VideoDecimation = value;   break;
                case 3:   m_p3.VideoDecimation = value;   break;
                case 4:   m_p4.VideoDecimation = value;   break;
                case 5:   m_p5.VideoDecimation = value;   break;
                case 6:   m_p6.VideoDecimation = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public Physics.AutoManual VideoDecimationMode
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_p0.VideoDecimationMode;
                case 1:   return m_p1.VideoDecimationMode;
                case 2:   return m_p2.VideoDecimationMode;
                case 3:   return m_p3.VideoDecimationMode;
                case 4:   return m_p4.VideoDecimationMode;
                case 5:   return m_p5.VideoDecimationMode;
                case 6:   return m_p6.VideoDecimationMode;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_p0.VideoDecimationMode = value;   break;
                case 1:   m_p1.VideoDecimationMode = value;   break;
                case 2:   m_p2.VideoDecimationMode = value;   break;
                case 3:   m_p3.VideoDecimationMode = value;   break;
                case 4:   m_p4.VideoDecimationMode = value;   break;
                case 5:   m_p5.VideoDecimationMode = value;   break;
                case 6:   m_p6.VideoDecimationMode = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public bool    YtfLowNoise
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_p0.YtfLowNoise;
                case 1:   return m_p1.YtfLowNoise;
                case 2:   return m_p2.YtfLowNoise;
                case 3:   return m_p3.YtfLowNoise;
                case 4:   return m_p4.YtfLowNoise;
                case 5:   return m_p5.YtfLowNoise;
                case 6:   return m_p6.YtfLowNoise;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_p0.YtfLowNoise = value;   break;
                case 1:   m_p1.YtfLowNoise = value;   break;
                case 2:   m_p2.YtfLowNoise = value;   break;
                case 3:   m_p3.YtfLowNoise = value;   break;
                case 4:   m_p4.YtfLowNoise = value;   break;
                case 5:   m_p5.YtfLowNoise = value;   break;
                case 6:   m_p6.YtfLowNoise = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// From here on, settings cover all eight selectors 0 to 7, so they work for every kind
        /// including power.
        /// </summary>
        public string ClientName
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_p0.ClientName;
                case 1:   return m_p1.ClientName;
                case 2:   return m_p2.ClientName;
                case 3:   return m_p3.ClientName;
                case 4:   return m_p4.ClientName;
                case 5:   return m_p5.ClientName;
                case 6:   return m_p6.ClientName;
                case 7:   return m_p7.ClientName;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_p0.ClientName = value;   break;
                case 1:   m_p1.ClientName = value;   break;
                case 2:   m_p2.ClientName = value;   break;
                case 3:   m_p3.ClientName = value;   break;
                case 4:   m_p4.ClientName = value;   break;
                case 5:   m_p5.ClientName = value;   break;
                case 6:   m_p6.ClientName = value;   break;
                case 7:   m_p7.ClientName = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public Guid    RequestID
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_p0.RequestID;
                case 1:   return m_p1.RequestID;
                case 2:   return m_p2.RequestID;
                case 3:   return m_p3.RequestID;
                case 4:   return m_p4.RequestID;
                case 5:   return m_p5.RequestID;
                case 6:   return m_p6.RequestID;
                case 7:   return m_p7.RequestID;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_p0.RequestID = value;   break;
                case 1:   m_p1.RequestID = value;   break;
                case 2:   m_p2.RequestID = value;   break;
                case 3:   m_p3.RequestID = value;   break;
                case 4:   m_p4.RequestID = value;   break;
                case 5:   m_p5.RequestID = value;   break;
                case 6:   m_p6.RequestID = value;   break;
                case 7:   m_p7.RequestID = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public Guid    Guid
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_p0.Guid;
                case 1:   return m_p1.Guid;
                case 2:   return m_p2.Guid;
                case 3:   return m_p3.Guid;
                case 4:   return m_p4.Guid;
                case 5:   return m_p5.Guid;
                case 6:   return m_p6.Guid;
                case 7:   return m_p7.Guid;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_p0.Guid = value;   break;
                case 1:   m_p1.Guid = value;   break;
                case 2:   m_p2.Guid = value;   break;
                case 3:   m_p3.Guid = value;   break;
                case 4:   m_p4.Guid = value;   break;
                case 5:   m_p5.Guid = value;   break;
                case 6:   m_p6.Guid = value;   break;
                case 7:   m_p7.Guid = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public bool    AbortRequested
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_p0.AbortRequested;
                case 1:   return m_p1.AbortRequested;
                case 2:   return m_p2.AbortRequested;
                case 3:   return m_p3.AbortRequested;
                case 4:   return m_p4.AbortRequested;
                case 5:   return m_p5.AbortRequested;
                case 6:   return m_p6.AbortRequested;
                case 7:   return m_p7.AbortRequested;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_p0.AbortRequested = value;   break;
                case 1:   m_p1.AbortRequested = value;   break;
                case 2:   m_p2.AbortRequested = value;   break;
                case 3:   m_p3.AbortRequested = value;   break;
                case 4:   m_p4.AbortRequested = value;   break;
                case 5:   m_p5.AbortRequested = value;   break;
                case 6:   m_p6.AbortRequested = value;   break;
                case 7:   m_p7.AbortRequested = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public Physics.IPhysicsAlgorithm Algorithm
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_p0.Algorithm;
                case 1:   return m_p1.Algorithm;
                case 2:   return m_p2.Algorithm;
                case 3:   return m_p3.Algorithm;
                case 4:   return m_p4.Algorithm;
                case 5:   return m_p5.Algorithm;
                case 6:   return m_p6.Algorithm;
                case 7:   return m_p7.Algorithm;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_p0.Algorithm = value;   break;
                case 1:   m_p1.Algorithm = value;   break;
                case 2:   m_p2.Algorithm = value;   break;
                case 3:   m_p3.Algorithm = value;   break;
                case 4:   m_p4.Algorithm = value;   break;
                case 5:   m_p5.Algorithm = value;   break;
                case 6:   m_p6.Algorithm = value;   break;
                case 7:   m_p7.Algorithm = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Read-only: there is no setter, so the client version can only come from the contained
        /// settings object.
        /// </summary>
        public Physics.IVersion ClientVersion
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_p0.ClientVersion;
                case 1:   return m_p1.ClientVersion;
                case 2:   return m_p2.ClientVersion;
                case 3:   return m_p3.ClientVersion;
                case 4:   return m_p4.ClientVersion;
                case 5:   return m_p5.ClientVersion;
                case 6:   return m_p6.ClientVersion;
                case 7:   return m_p7.ClientVersion;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// CurrentIndex and TotalCount are kept per kind; switching the selector shows the other
        /// kind's values, not the ones set before the switch.
        /// </summary>
        public int    CurrentIndex
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_p0.CurrentIndex;
                case 1:   return m_p1.CurrentIndex;
                case 2:   return m_p2.CurrentIndex;
                case 3:   return m_p3.CurrentIndex;
                case 4:   return m_p4.CurrentIndex;
                case 5:   return m_p5.CurrentIndex;
                case 6:   return m_p6.CurrentIndex;
                case 7:   return m_p7.CurrentIndex;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_p0.CurrentIndex = value;   break;
                case 1:   m_p1.CurrentIndex = value;   break;
                case 2:   m_p2.CurrentIndex = value;   break;
                case 3:   m_p3.CurrentIndex = value;   break;
                case 4:   m_p4.CurrentIndex = value;   break;
                case 5:   m_p5.CurrentIndex = value;   break;
                case 6:   m_p6.CurrentIndex = value;   break;
                case 7:   m_p7.CurrentIndex = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public int    TotalCount
        {
            get
            {
                switch (m_selector)
                {
                case 0:   return m_p0.TotalCount;
                case 1:   return m_p1.TotalCount;
                case 2:   return m_p2.TotalCount;
                case 3:   return m_p3.TotalCount;
                case 4:   return m_p4.TotalCount;
                case 5:   return m_p5.TotalCount;
                case 6:   return m_p6.TotalCount;
                case 7:   return m_p7.TotalCount;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0:   m_p0.TotalCount = value;   break;
                case 1:   m_p1.TotalCount = value;   break;
                case 2:   m_p2.TotalCount = value;   break;
                case 3:   m_p3.TotalCount = value;   break;
                case 4:   m_p4.TotalCount = value;   break;
                case 5:   m_p5.TotalCount = value;   break;
                case 6:   m_p6.TotalCount = value;   break;
                case 7:   m_p7.TotalCount = value;   break;
                default:  throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        #endregion Basic Physics IQ Capture

        #region SA Forwarding (primarily for acquisition)

        /// <summary>
        /// AnalogMuxControl and RfLNA ignore m_selector and always read or write the IQ capture
        /// settings in m_p0. When m_p0 is null the getter returns 0 and the setter silently drops
        /// the value, so a write here never reaches the selected kind unless that kind is 0.
        /// </summary>
        public byte    AnalogMuxControl
        {
            get
            {
                if (m_p0 != null)  return m_p0.AnalogMuxControl;
                else               return 0;
            }

            set
            {
                if (m_p0 != null)  m_p0.AnalogMuxControl = value;
            }
        }

        /// <summary>
        /// Same rule as AnalogMuxControl: always m_p0, returns false when m_p0 is null, and a set
        /// with no m_p0 is lost without error.
        /// </summary>
        public bool    RfLNA
        {
            get
            {
                if (m_p0 != null)  return m_p0.RfLNA;
                else               return false;
            }

            set
            {
                if (m_p0 != null)  m_p0.RfLNA = value;
            }
        }

        #endregion SA Forwarding

        #region Physics utility methods

        /// <summary>
        /// Answers by reflection on the runtime type of the selected settings object, not on this
        /// wrapper, so it reflects what the contained kind really declares. An unknown selector
        /// returns false instead of throwing, unlike the forwarding members. GetProperty matches
        /// the name case-sensitively among public properties.
        /// </summary>
        public bool Implements(string propertyName)
        {
            Type tempType;

            switch (m_selector)
            {
            case 0:   tempType = m_p0.GetType();   break;
            case 1:   tempType = m_p1.GetType();   break;
            case 2:   tempType = m_p2.GetType();   break;
            case 3:   tempType = m_p3.GetType();   break;
            case 4:   tempType = m_p4.GetType();   break;
            case 5:   tempType = m_p5.GetType();   break;
            case 6:   tempType = m_p6.GetType();   break;
            case 7:   tempType = m_p7.GetType();   break;
            default:  return false;
            }

            // If the selected slot is null, GetType throws NullReferenceException before this
            // line; the selector and its slot are expected to be set together.
            return (tempType.GetProperty(propertyName) != null);
        }

        /// <summary>
        /// Copies the selector and every non-null slot, not just the selected one, so a clone keeps
        /// all kinds of settings and can be switched to another kind later with the same values.
        /// Each slot is cloned through its own Clone, and the "as" cast leaves the slot null if
        /// that Clone returns some other type.
        /// </summary>
        public Object Clone()
        {
            FixedTunedAcquisitionParameters   temp = new FixedTunedAcquisitionParameters();

            // The selector is copied first so the clone forwards to the same kind as this object.
            temp.m_selector = m_selector;

            if (m_p0 != null)  {  temp.m_p0 = m_p0.Clone() as IQPairsParameters;                    }
            if (m_p1 != null)  {  temp.m_p1 = m_p1.Clone() as HardwareFFTParameters;                }
            if (m_p2 != null)  {  temp.m_p2 = m_p2.Clone() as IQPairsStreamParameters;              }
            if (m_p3 != null)  {  temp.m_p3 = m_p3.Clone() as RealTimeSAParameters;                 }
            if (m_p4 != null)  {  temp.m_p4 = m_p4.Clone() as EMCTimeDomainParameters;              }
            if (m_p5 != null)  {  temp.m_p5 = m_p5.Clone() as EMCMonitorSpectrumParameters;         }
            if (m_p6 != null)  {  temp.m_p6 = m_p6.Clone() as ApdParameters;                        }
            if (m_p7 != null)  {  temp.m_p7 = m_p7.Clone() as PowerParameters;                      }

            return temp;
        }

        /// <summary>
        /// Loads from file into the selected kind only; the other slots keep their values. Selector
        /// 7 is handled here, unlike the first five settings.
        /// </summary>
        public void Recall(String filename)
        {
            switch (m_selector)
            {
            case 0:   m_p0.Recall(filename);   break;
            case 1:   m_p1.Recall(filename);   break;
            case 2:   m_p2.Recall(filename);   break;
            case 3:   m_p3.Recall(filename);   break;
            case 4:   m_p4.Recall(filename);   break;
            case 5:   m_p5.Recall(filename);   break;
            case 6:   m_p6.Recall(filename);   break;
            case 7:   m_p7.Recall(filename);   break;
            default:  throw new InvalidOperationException("Contained type does not implement");
            }
        }

        #endregion Physics utility methods

        #region General object methods

        /// <summary>
        /// The text comes from the selected kind, so it changes with m_selector; an unknown
        /// selector throws rather than returning a default description.
        /// </summary>
        public override String ToString()
        {
            switch (m_selector)
            {
            case 0:   return m_p0.ToString();
            case 1:   return m_p1.ToString();
            case 2:   return m_p2.ToString();
            case 3:   return m_p3.ToString();
            case 4:   return m_p4.ToString();
            case 5:   return m_p5.ToString();
            case 6:   return m_p6.ToString();
            case 7:   return m_p7.ToString();
            default:  throw new InvalidOperationException("Contained type does not implement");
            }
        }

        /// <summary>
        /// Returns the selected settings object itself, not a copy, so changes made through it show
        /// up in this wrapper. The result is null when the selected slot was never filled.
        /// </summary>
        public Object ContainedObject()
        {
            switch (m_selector)
            {
            case 0:   return m_p0;
            case 1:   return m_p1;
            case 2:   return m_p2;
            case 3:   return m_p3;
            case 4:   return m_p4;
            case 5:   return m_p5;
            case 6:   return m_p6;
            case 7:   return m_p7;
            default:  throw new InvalidOperationException("Contained type does not implement");
            }
        }

        #endregion General object methods
    }
}
