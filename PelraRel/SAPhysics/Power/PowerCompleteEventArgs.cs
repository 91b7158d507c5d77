/*
 * Carries the outcome of a power acquisition as serializable event data: an ADC over-range flag,
 * the actual IF type, the resolution bandwidth and a power spectrum, plus one ChannelResults per
 * channel. Values go in through set methods and come out through get-only properties. Both classes
 * write their fields under fixed string keys in GetObjectData and read the same keys in their
 * serialization constructors. CompleteEventArgs falls back to defaults for missing keys in two
 * separate groups, the second being the dual-acquisition flag. ChannelResults lets only its power
 * array be absent.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.Power
{
    // Event fired by Physics when the acquisition is complete.
    [Serializable]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs1, ISerializable
    {
        #region Variables and Properties

        // Private data member variables.
        private ICompleteEventArgs m_CompleteEventArgs01;
        /// <summary>
        /// Both self-reference fields point at this instance when it is built normally. After
        /// deserialization, either one becomes null if its group of keys could not be read.
        /// </summary>
        private ICompleteEventArgs1 m_CompleteEventArgs1;
        private ChannelResults[] m_Channels;
        private bool m_ADCOverRange;
        private IFTypes m_ActualIFType;
        private double m_ActualResolutionBW;
        private double[] m_PowerSpectrum ;
        private double m_PowerSpectrumStart;
        private double m_PowerSpectrumStep;
        private bool m_IsDualAcquisition;
        
        // Constructors
        public CompleteEventArgs()
            : base()
        {
            // These defaults match the ones the serialization constructor falls back to, except
            // that here both self references point at this instance instead of being null.
            m_CompleteEventArgs01 = this;
            m_Channels = null;
            m_ADCOverRange = false;
            m_ActualIFType = IFTypes.AutoIF;
            m_ActualResolutionBW = 0.0;
            m_PowerSpectrum = null;
            m_PowerSpectrumStart = 0.0;
            m_PowerSpectrumStep = 0.0;
            this.m_CompleteEventArgs1 = this;
            this.m_IsDualAcquisition = false;
        }


        // Public properties.
        public ICompleteEventArgs CompleteEventArgs01 { get { return m_CompleteEventArgs01; } }
        public ICompleteEventArgs1 CompleteEventArgs1 { get { return m_CompleteEventArgs1; } }
        public ChannelResults[] Channels { get { return m_Channels; } }
        /// <summary>
        /// Stores the caller's array reference as it is, so later changes the caller makes to that
        /// array show through Channels.
        /// </summary>
        public void SetChannels(ChannelResults[] arg) { m_Channels = arg; }
        public bool ADCOverRange { get { return m_ADCOverRange; } }
        public void setADCOverRange(bool arg) { m_ADCOverRange = arg; }
        public IFTypes ActualIFType { get { return m_ActualIFType; } }
        public void setActualIFType(IFTypes arg) { m_ActualIFType = arg; }
        public double ActualResolutionBW { get { return m_ActualResolutionBW; } }
        public void setActualResolutionBW(double arg) { m_ActualResolutionBW = arg; }
        public double[] PowerSpectrum { get { return m_PowerSpectrum; } }
        public void setPowerSpectrum(double[] arg) { m_PowerSpectrum = arg; }
        public double PowerSpectrumStart { get { return m_PowerSpectrumStart; } }
        public void setPowerSpectrumStart(double arg) { m_PowerSpectrumStart = arg; }
        public double PowerSpectrumStep { get { return m_PowerSpectrumStep; } }
        public void setPowerSpectrumStep(double arg) { m_PowerSpectrumStep = arg; }
        public bool IsDualAcquisition { get { return m_IsDualAcquisition; } }
        public void setIsDualAcquisition(bool arg) { m_IsDualAcquisition = arg; }
        #endregion


        #region Additional Constructors

        /// <summary>
        /// The following constructor is only called when the objects are deserialized.
        /// </summary>
        public CompleteEventArgs(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Any failure in this block throws away every value already read in it. For example,
            // if channels, over-range flag, IF type and bandwidth read fine but the power spectrum
            // key is missing, the catch resets all seven data fields to their defaults and
            // CompleteEventArgs01 reads null.
            try
            {
                m_CompleteEventArgs01 = this;
                m_Channels = (ChannelResults[])info.GetValue("CompleteEventArgs+m_Channels", typeof(ChannelResults[]));
                m_ADCOverRange = (bool)info.GetValue("CompleteEventArgs+m_ADCOverRange", typeof(bool));
                m_ActualIFType = (IFTypes)info.GetValue("CompleteEventArgs+m_ActualIFType", typeof(IFTypes));
                m_ActualResolutionBW = (double)info.GetValue("CompleteEventArgs+m_ActualResolutionBW", typeof(double));
                m_PowerSpectrum = (double[])info.GetValue("CompleteEventArgs+m_PowerSpectrum", typeof(double[]));
                m_PowerSpectrumStart = (double)info.GetValue("CompleteEventArgs+m_PowerSpectrumStart", typeof(double));
                m_PowerSpectrumStep = (double)info.GetValue("CompleteEventArgs+m_PowerSpectrumStep", typeof(double));
            }
            catch
            {

                m_CompleteEventArgs01 = null;
                m_Channels = null;
                m_ADCOverRange = false;
                m_ActualIFType = IFTypes.AutoIF;
                m_ActualResolutionBW = 0.0;
                m_PowerSpectrum = null;
                m_PowerSpectrumStart = 0.0;
                m_PowerSpectrumStep = 0.0;
            }
            
            // This is read on its own so that a stream without the dual-acquisition key still
            // keeps the first group's values. In that case IsDualAcquisition is false and
            // CompleteEventArgs1 is null, while CompleteEventArgs01 still points here.
            try
            {
                this.m_CompleteEventArgs1 = this;
                this.m_IsDualAcquisition = (bool)info.GetValue("CompleteEventArgs+m_IsDualAcquisition", typeof(bool)); 
            }
            catch
            {
                this.m_CompleteEventArgs1 = null;
                this.m_IsDualAcquisition = false;
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base class writes its own data first. IsDualAcquisition is always written, so a
            // stream produced here fills both groups that the constructor reads.
            base.GetObjectData(info, context);

            info.AddValue("CompleteEventArgs+m_Channels", m_Channels);
            info.AddValue("CompleteEventArgs+m_ADCOverRange", m_ADCOverRange);
            info.AddValue("CompleteEventArgs+m_ActualIFType", m_ActualIFType);
            info.AddValue("CompleteEventArgs+m_ActualResolutionBW", m_ActualResolutionBW);
            info.AddValue("CompleteEventArgs+m_PowerSpectrum", m_PowerSpectrum);
            info.AddValue("CompleteEventArgs+m_PowerSpectrumStart", m_PowerSpectrumStart);
            info.AddValue("CompleteEventArgs+m_PowerSpectrumStep", m_PowerSpectrumStep);
            info.AddValue("CompleteEventArgs+m_IsDualAcquisition", m_IsDualAcquisition);
        }

        #endregion

    }

    // Results of one channel of a power acquisition.
    [Serializable]
    public class ChannelResults : PhysicsResultEventArgs, IChannelResults3, ISerializable
    {
        #region Variables and Properties

        // Private data member variables.
        private double m_Power ;
        private double m_SampleRate ;
        private double m_ActualAcqTime ;
        private PowerRequestFunction m_Function ;
        private double m_FunctionValue;
        /// <summary>
        /// This is the one ChannelResults field whose key may be missing when deserializing, and
        /// ToString leaves it out.
        /// </summary>
        private float[] m_PowerArray;

        // Public properties
        public double Power { get { return m_Power; } }
        /// <summary>
        /// Each Set method stores its argument without checks, and the matching get-only property
        /// returns it unchanged.
        /// </summary>
        public void SetPower( double arg ) { m_Power = arg; }
        public double SampleRate { get { return m_SampleRate; } }
        public void SetSampleRate( double arg ) { m_SampleRate = arg; }
        public double ActualAcqTime { get { return m_ActualAcqTime; } }
        public void SetActualAcqTime( double arg ) { m_ActualAcqTime = arg; }
        public PowerRequestFunction Function { get { return m_Function; } }
        public void SetFunction( PowerRequestFunction arg ) { m_Function = arg; }
        public double FunctionValue { get { return m_FunctionValue; } }
        public void SetFunctionValue( double arg ) { m_FunctionValue = arg; }
        public float[] PowerArray { get { return m_PowerArray; } }
        public void SetPowerArray( float[] arg ) { m_PowerArray = arg; }
        #endregion

        #region Additional Constructors

        /// <summary>
        /// Leaves every field at its default: zeros, a null power array and the
        /// PowerRequestFunction value numbered zero.
        /// </summary>
        public ChannelResults(): base()
        {
        }

        /// <summary>
        /// The following constructor is only called when the objects are deserialized.
        /// </summary>
        public ChannelResults(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // These keys use the prefix AcquisitionResults+ rather than the class name, and
            // GetObjectData writes the same strings.
            m_Power = (double)info.GetValue("AcquisitionResults+Power", typeof(double));
            m_SampleRate = (double)info.GetValue("AcquisitionResults+SampleRate", typeof(double));
            m_ActualAcqTime = (double)info.GetValue("AcquisitionResults+ActualAcqTime", typeof(double));
            m_Function = (PowerRequestFunction)info.GetValue("AcquisitionResults+Function", typeof(PowerRequestFunction));
            m_FunctionValue = (double)info.GetValue("AcquisitionResults+FunctionValue", typeof(double));
            // Unlike the power event args, there is no fallback for the keys above: any missing one
            // makes deserialization throw. A missing power array reads as null.
            try
            {
                // Only SerializationException is caught here, unlike the catch-all blocks in
                // CompleteEventArgs, so any other exception from this read still propagates.
                m_PowerArray = (float[])info.GetValue("AcquisitionResults+PowerArray", typeof(float[]));
            }
            catch (SerializationException)
            {
                m_PowerArray = null;
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("AcquisitionResults+Power", m_Power);
            info.AddValue("AcquisitionResults+SampleRate", m_SampleRate);
            info.AddValue("AcquisitionResults+ActualAcqTime", m_ActualAcqTime);
            info.AddValue("AcquisitionResults+Function", m_Function);
            info.AddValue("AcquisitionResults+FunctionValue", m_FunctionValue);
            // A null power array is written as a null value, so it reads back as null directly
            // rather than through the catch.
            info.AddValue("AcquisitionResults+PowerArray", m_PowerArray);
        }
        #endregion


        #region Convert to String

        /// <summary>
        /// Return the channel results as a colon separated string
        /// </summary>
        public override string ToString()
        {
            // Joins power, sample rate, acquisition time, function name and function value with
            // colons and ends with a trailing colon; the power array is left out. For example,
            // Power 1.5, SampleRate 1000, ActualAcqTime 0.01 and FunctionValue 2 give
            // "1.5:1000:0.01:", then the function's enum name, then ":2:". The numbers use the
            // current culture's format, so a locale with a comma decimal separator prints 1,5.
            StringBuilder sb = new StringBuilder();

            sb.Append(this.Power.ToString());
            sb.Append(":");
            sb.Append(this.SampleRate.ToString());
            sb.Append(":");
            sb.Append(this.ActualAcqTime.ToString());
            sb.Append(":");
            sb.Append(this.Function.ToString());
            sb.Append(":");
            sb.Append(this.FunctionValue.ToString());
            sb.Append(":");

            return sb.ToString();
        }
        #endregion

    }

}
