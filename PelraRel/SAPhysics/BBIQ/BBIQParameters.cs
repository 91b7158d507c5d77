/*
 * Holds one complete set of BBIQ acquisition settings and carries it between several forms: typed
 * properties, a Name=value text block, a copy with its own arrays, and binary serialization.
 * Equality, hashing, text output, text parsing and cloning each walk the settings one field at a
 * time in the same order, so a new setting has to be added to each of them and to both
 * serialization methods to stay consistent. Settings are grouped by interface level. The
 * IBBIQParams1, IBBIQParams2 and IBBIQParams3 references point back at the object itself, and are
 * null when a deserialized stream lacked that level's keys, which tells callers which levels were
 * actually loaded.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Globalization;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.BBIQ
{ 
    /// <summary>
    /// Implements all four interface levels directly and keeps one self reference per level, so one
    /// instance can be handed out as any of them. The parameterless constructor marks every level
    /// present. The serialization constructor marks a higher level present only when all of its
    /// keys were read without error, and Clone carries that pattern over to the copy. Array-valued
    /// settings are independent of one another: nothing in this class checks that related arrays
    /// share a length or that their values fall in any range.
    /// </summary>
    [Serializable]
    public class BBIQParameters : PhysicsParameters,IBBIQParams3, IBBIQParams2, IBBIQParams1, IBBIQParams, ISerializable 
    {
        #region Member Variables

        #region Physics object of this class
        /// <summary>
        /// Self reference returned by BBIQParams. Both constructors set it to this, and Clone
        /// repoints it at the copy, so after construction it refers to the object that holds it. It
        /// is not written during serialization; the serialization constructor rebuilds it instead.
        /// </summary>
        protected IBBIQParams m_BBIQParams;
        #endregion

        #region Protected variables
		#region Protected members of class IBBIQParams
        /// <summary>
        /// Settings of the base IBBIQParams level start here. The parameterless constructor assigns
        /// none of them, so arrays begin as null, bools as false, numbers as 0, Guids as Guid.Empty
        /// and enums as the enum value 0.
        /// </summary>
        protected AccumulationModeEnum[] m_AccumulationMode;
        protected bool m_ADCDirect;
        protected bool m_ADCDither;
        protected int[] m_BlocksPerCapture;
        protected int[] m_BlockSize;
        protected double[] m_CenterFrequency;
        protected int[] m_CenterFrequencyRatioDenominator;
        protected int[] m_CenterFrequencyRatioNumerator;
        protected double[] m_ChannelFilterAlpha;
        protected double[] m_ChannelFilterBandwidth;
        protected double[] m_ChannelFilterDelay;
        protected int[] m_ChannelFilterTapCount;
        protected ChannelFilterShapeEnum[] m_ChannelFilterShape;
        protected double[] m_ChannelFilterTapsReceiverChA;
        protected double[] m_ChannelFilterTapsReceiverChB;
        /// <summary>
        /// Plain flag with no link to DeepCapture; the two are stored, compared and serialized
        /// separately, and setting one never changes the other.
        /// </summary>
        protected bool m_ContinuousAcqMode;
        /// <summary>
        /// Free text that may be null. ParsePropertyFromString turns an empty value into null, and
        /// ToString writes null and the empty string the same way, so the two cannot be told apart
        /// after a trip through text.
        /// </summary>
        protected string m_DataSourceLocation;
        protected DataSource.LocationType m_DataSourceLocationType;
        protected DataSource.SimulationType m_DataSourceSimulationType;
        protected double[] m_ExternalAtten;
        protected double m_ExternalReferenceFrequency;
        protected FrequencyReferenceType m_FrequencyReferenceSource;
        protected double[] m_GainRange;
        protected int[] m_HistogramXCount;
        protected int[] m_HistogramYCount;
        protected double[] m_HistogramXGain;
        protected double[] m_HistogramYGain;
        protected InputConfigEnum[] m_InputConfig;
        protected InputImpedanceEnum[] m_InputImpedance;
        protected InputModeEnum[] m_InputMode;
        protected bool m_LowFreqAnalyzerScaling;
        protected OutputDataTypeEnum[] m_OutputDataType;
        protected double[] m_PhaseShift;
        /// <summary>
        /// Single value, not an array, although most neighbouring settings are per-entry arrays; it
        /// is parsed with Enum.Parse from one name.
        /// </summary>
        protected OffLowMedHigh m_RecycleData;
        protected double[] m_SampleRate;
        protected double[] m_Skew;
        protected TriggerOutType m_Trigger1Output;
        protected TriggerOutPolarity m_Trigger1OutputPolarity;
        protected TriggerOutType m_Trigger2Output;
        protected TriggerOutPolarity m_Trigger2OutputPolarity;
        protected double m_TriggerDelay;
        protected double m_TriggerHoldoff;
        protected double m_TriggerLevel;
        protected double m_TriggerLevelStable;
        protected TriggerModeEnum m_TriggerMode;
        /// <summary>
        /// Plain int, so its text form is read with Int32.Parse and a fractional value cannot be
        /// stored here.
        /// </summary>
        protected int m_TriggerPeriod;
        protected double m_TriggerPeriodTimeShiftIncrement;
        protected TriggerSlope m_TriggerSlope;
        protected TriggerSource m_TriggerSource;
        protected double m_TriggerTimeout;
        /// <summary>
        /// Guid.Empty until assigned. ParsePropertyFromString builds it with new Guid(val), so
        /// blank or malformed text throws instead of clearing it.
        /// </summary>
        protected Guid m_ResourceHandle;
        protected bool m_DeepCapture;
        protected DataFormat m_DataFormat;
		#endregion Protected members of class IBBIQParams

		#region Protected members of class IBBIQParams1
        /// <summary>
        /// Self reference for the IBBIQParams1 level, returned by BBIQParams1. Null means the
        /// object was deserialized from a stream without this level's four keys; the fields below
        /// then hold the fallback values set in the serialization constructor.
        /// </summary>
        protected IBBIQParams1 m_BBIQParams1;
        protected ExternalReferenceLockBWType m_ExternalReferenceLockBWType;
        protected Guid m_CaptureID;
        protected string m_CaptureName;
        /// <summary>
        /// Null after the parameterless constructor, but a two-element Pack64Bits array when a
        /// stream lacks the IBBIQParams1 keys, so a new object and an object read from such a
        /// stream compare unequal on this setting alone.
        /// </summary>
        protected CaptureBitPackingEnum[] m_CaptureBitPacking;
		#endregion Protected members of class IBBIQParams1

		#region Protected members of class IBBIQParams2
        /// <summary>
        /// Self reference for the IBBIQParams2 level; null after reading a stream without the data
        /// marshalling key.
        /// </summary>
        protected IBBIQParams2 m_BBIQParams2;
        /// <summary>
        /// Reached only through its property, Clone and the two serialization methods. Equals,
        /// GetHashCode, ToString and ParsePropertyFromString do not touch it, so two objects that
        /// differ only here compare equal and hash alike.
        /// </summary>
        protected PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject m_DataMarshallingObject;
		#endregion Protected members of class IBBIQParams2

		#region Protected members of class IBBIQParams3
        /// <summary>
        /// Self reference for the IBBIQParams3 level; null after reading a stream without the
        /// ChannelFilterMode key.
        /// </summary>
        protected IBBIQParams3 m_BBIQParams3;
        /// <summary>
        /// Null after the parameterless constructor; when a stream lacks its key, the serialization
        /// constructor fills a two-element array holding the enum value 0 in each entry.
        /// </summary>
        protected ChannelFilterTapMode[] m_ChannelFilterMode;
		#endregion Protected members of class IBBIQParams3

        #endregion Protected variables

        #endregion

		#region IBBIQParams object
		/// <summary>
		/// This is the version of properties defined in IBBIQParams that are part of the physics object
		/// IBBIQParams object, for types that implement either IBBIQParams2 or IBBIQParams3 interfaces, the objects
		/// returned can be cast to the higher version.
		/// </summary>
		/// <value>Intance of the physics object, of class IBBIQParams</value>
        public IBBIQParams BBIQParams 
		{ 
			// Returns the object itself in normal use. Because the class implements every level,
			// casting this result to a higher interface always succeeds and so says nothing about
			// which levels were loaded; test BBIQParams1, BBIQParams2 and BBIQParams3 for null for
			// that.
			get 
			{ 
				return m_BBIQParams; 
			} 
		}
		#endregion IBBIQParams object

        #region IBBIQParams members

        /// <summary>
        /// This mode controls how accumulation of traces is done, currently this is
        /// only used by the RSA306.
        /// 
        /// Below is a description of the accumulation modes and trace display settings:
        /// 
        /// When DisplayAccumulatedTrace is false (Most recent trace)
        /// 
        ///     In pulse count trigger mode, we apply accumulation and overlap 
        ///     mode in the same manner.
        ///     AccumulationModeEnum.Last - The most recent trace is displayed.
        ///     AccumulationModeEnum.Minimum - The minimum value over the last
        ///     AccumulationDepth traces is calculated for each individual bin.
        ///     The result is reset and then we gather up a new set of AccumulationDepth
        ///     traces.  This mean that sometimes we will display a trace that shows
        ///     the minimum over NumToAccumulate traces, the next acquisition will
        ///     show the minimum over only 1 trace as we start over gathering the
        ///     next group of AccumulationDepth traces.
        ///     AccumulationModeEnum.Maximum - The maximum value over the last
        ///     AccumulationDepth traces is displayed for each individual bin The result 
        ///     is reset and then we gather up a new set of AccumulationDepth traces.  
        ///     This means that sometimes we will display a trace that shows
        ///     the maximum over NumToAccumulate traces, the next acquisition will
        ///     show the maximum over only 1 trace as we start over gathering the
        ///     next group of AccumulationDepth traces.
        ///     AccumulationModeEnum.Average - The arithmetic mean of the power values (in mW)
        ///     over the last AccumulationDepth traces is displayed for each individual bin.  
        ///     When we reach AccumulationDepth traces, we effectively start over with the most
        ///     recent trace and move on until we reach AccumulationDepth traces again.  
        ///     This means that sometimes we will display a trace that shows
        ///     the average of AccumulationDepth traces, the next acquisition will
        ///     show the average over only 1 trace as we start over gathering the
        ///     next group of AccumulationDepth traces.         
        ///     AccumulationModeEnum.MinimumConverted - the minumum (in dBm) over the last AccumulationDepth
        ///     traces is displayed.
        ///     AccumulationModeEnum.MaximumConverted - the maximum (in dBm) over the last AccumulationDepth
        ///     traces is displayed.
        ///     AccumulationModeEnum.AverageConverted - the power-averaged value (all converted value are in mW 
        ///     before avgeraging, then converted back to dBm) over the last AccumulationDepth traces is displayed.
        ///     
        /// When DisplayAccumulatedTrace is true. (Accumulated trace display)
        /// 
        ///     In Auto trigger mode
        ///     AccumulationModeEnum.Last - No difference from Max Trace display.
        ///     AccumulationModeEnum.Minimum - The minimum value since last trace count restart is calculated
        ///     for each individual bin.
        ///     AccumulationModeEnum.Maximum - The maximum value since last trace count restart is displayed
        ///     for each individual bin.
        ///     AccumulationModeEnum.Average - The arithmetic mean of the power values (in Amplitude)
        ///     since last trace count restart is displayed for each individual bin.
        ///     AccumulationModeEnum.MinimumConverted - the minumum (in dBm) ) is displayed since last trace count restart
        ///     AccumulationModeEnum.MaximumConverted - the maximum (in dBm) ) is displayed since last trace count restart
        ///     AccumulationModeEnum.AverageConverted - the power-averaged value (all converted value are in mW 
        ///     before avgeraging, then converted back to dBm) is displayed since last trace count restart
        /// 
        ///         In Pulse trigger mode
        ///         if OverlapProcessingInPulseTriggerMode = false (no overlap)
        ///         
        ///         AccumulationModeEnum.Last - New acquisition will replace the accumulated result and
        ///         trace display count will be reset to 0        
        ///         AccumulationModeEnum.Minimum - The result is incremented, the minimum of 
        ///         each individual bin is calculated between the last acquisition and 
        ///         last accumulated result and the resulting minimum is accumulated and displayed again.        
        ///         AccumulationModeEnum.Maximum - The result is incremented, the maximum of 
        ///         each individual bin is calculated between the last acquisition and 
        ///         last accumulated result and the resulting maximum is accumulated and displayed again.
        ///         AccumulationModeEnum.Average - The result is incremented, the power-averaged value (in mW)
        ///         of each individual bin is calculated between the last acquisition and 
        ///         last accumulated result and the resulting average is accumulated and displayed again.
        ///         AccumulationModeEnum.MinimumConverted - The result is incremented, the dBm minimum of 
        ///         each individual bin is calculated between the last acquisition and 
        ///         last accumulated result and the resulting minimum is accumulated and displayed again.        
        ///         AccumulationModeEnum.MaximumConverted - The result is incremented, the dBm maximum of 
        ///         each individual bin is calculated between the last acquisition and 
        ///         last accumulated result and the resulting maximum is accumulated and displayed again.
        ///         AccumulationModeEnum.AverageConverted - The result is incremented, the power-averaged value (in dBm)
        ///         of each individual bin is calculated between the last acquisition and 
        ///         last accumulated result and the resulting average is accumulated and displayed again.        
        /// 
        ///         
        ///         if OverlapProcessingInPulseTriggerMode = true (overlapped)
        ///         
        ///         AccumulationModeEnum.Last - New acquisition will replace the accumulated result and
        ///         trace display count will be reset to 0
        ///         AccumulationModeEnum.Minimum - In continuous trigger mode, only 1/2 throw out by UseSegmentStart
        ///         and 1/2 by UseSegmentEnd.
        ///         In pulsed trigger mode, a full acquisition results in 1/2 of the acquisition results
        ///         being removed from the end of the trace and 1/2 of the acquisition result being removed from the start of the
        ///         trace.        
        ///         AccumulationModeEnum.Maximum - In continuous trigger mode, only 1/2 throw out by UseSegmentStart
        ///         and 1/2 by UseSegmentEnd.
        ///         In pulsed trigger mode, a full acquisition results in 1/2 of the acquisition results
        ///         being removed from the end of the trace and 1/2 of the acquisition result being removed from the start of the
        ///         trace.           
        ///         AccumulationModeEnum.Average - In continuous trigger mode, only 1/2 throw out by UseSegmentStart
        ///         and 1/2 by UseSegmentEnd.
        ///         In pulsed trigger mode, a full acquisition results in 1/2 of the acquisition results
        ///         being removed from the end of the trace and 1/2 of the acquisition result being removed from the start of the
        ///         trace.        
        ///         AccumulationModeEnum.MinimumConverted - In continuous trigger mode, only 1/2 throw out by UseSegmentStart
        ///         and 1/2 by UseSegmentEnd.
        ///         In pulsed trigger mode, a full acquisition results in 1/2 of the acquisition results
        ///         being removed from the end of the trace and 1/2 of the acquisition result being removed from the start of the
        ///         trace.             
        ///         AccumulationModeEnum.MaximumConverted - In continuous trigger mode, only 1/2 throw out by UseSegmentStart
        ///         and 1/2 by UseSegmentEnd.
        ///         In pulsed trigger mode, a full acquisition results in 1/2 of the acquisition results
        ///         being removed from the end of the trace and 1/2 of the acquisition result being removed from the start of the
        ///         trace.        
        ///         AccumulationModeEnum.AverageConverted - In continuous trigger mode, only 1/2 throw out by UseSegmentStart
        ///         and 1/2 by UseSegmentEnd.
        ///         In pulsed trigger mode, a full acquisition results in 1/2 of the acquisition results
        ///         being removed from the end of the trace and 1/2 of the acquisition result being removed from the start of the
        ///         trace.         
        /// </summary>        
        public virtual AccumulationModeEnum[] AccumulationMode 
        { 
            // Returns the stored array itself, not a copy, as every array getter here does.
            // Editing an element through the returned reference changes this object's Equals
            // result, hash code and ToString output, which matters if the object is kept as a key
            // in a hash-based collection.
            get 
            { 
                return m_AccumulationMode;
            } 
            // Stores the caller's array by reference without checking length or contents. Caller
            // and object then share it until Clone, a new assignment, or a parse with a different
            // element count replaces it; a parse with the same count writes into the shared array.
            set 
            { 
                m_AccumulationMode = value;                            
            } 
        }
        /// <summary> 
        /// This mode control wether to use the ADC Direct mode or not
        /// </summary> 
        public virtual bool ADCDirect 
        { 
            get 
            { 
                return m_ADCDirect;
            } 
            // Only the field changes; no other setting is adjusted, and the value is not checked
            // against the ADCDither flag or any other setting.
            set 
            { 
                m_ADCDirect = value;                            
            } 
        }
        /// <summary> 
        /// Toggle Dither mode of the A/D converter
        /// </summary> 
        public virtual bool ADCDither 
        { 
            get 
            { 
                return m_ADCDither;
            } 
            set 
            { 
                m_ADCDither = value;                            
            } 
        }
        /// <summary>
        /// Set the number of blocks to capture in the next acquisition
        /// </summary> 
        public virtual int[] BlocksPerCapture 
        { 
            // Counts are not range-checked; zero and negative values are stored and survive a text
            // round trip like any other int.
            get 
            { 
                return m_BlocksPerCapture;
            } 
            set 
            { 
                m_BlocksPerCapture = value;                            
            } 
        }
        /// <summary> 
        /// This is the Span Per Acquisition command.  This allows control over the 
        /// size of the waveforms we capture.
        /// Due to FPGA limitations, the minimum span per acquisition is 3.125 Hz.
        /// In In Pulse Trigger Mode, the value is used to set the actual Span Per Acquisition
        /// in Hz since we do not know the Sample Rate until we see the trigger event that
        /// is expected to occur at the prescribed trigger rate.  Once we determine the
        /// Sample Rate, the recalculated Span Per Acquisition is returned in the response.
        /// The actual sample rate in hz is the second parameter returned in the response.        
        /// Once this command is executed, the Span Per Acquisition value will be the value
        /// used for the next Acquisition.        
        /// </summary> 
        public virtual int[] BlockSize 
        { 
            // The stored values are plain ints and this class applies no minimum or conversion to
            // them; whatever meaning the summary gives them is left to the code that reads the
            // settings.
            get 
            { 
                return m_BlockSize;
            } 
            set 
            { 
                m_BlockSize = value;                            
            } 
        }
        /// <summary> 
        /// Set the center frequency
        /// </summary> 
        public virtual double[] CenterFrequency 
        { 
            // Entries are compared with == in Equals, so values that differ only by rounding, such
            // as 1.0 and 1.0000000001, are unequal. The text form uses the invariant culture, so a
            // period is always the decimal mark.
            get 
            { 
                return m_CenterFrequency;
            } 
            set 
            { 
                m_CenterFrequency = value;                            
            } 
        }
        /// <summary> 
        /// Set the center frequency ratio denominator
        /// </summary> 
        public virtual int[] CenterFrequencyRatioDenominator 
        { 
            // Denominators are stored as given; zero is accepted, and nothing in this class
            // divides by them.
            get 
            { 
                return m_CenterFrequencyRatioDenominator;
            } 
            set 
            { 
                m_CenterFrequencyRatioDenominator = value;                            
            } 
        }
        /// <summary> 
        /// Set the center frequency ratio numerator
        /// </summary> 
        public virtual int[] CenterFrequencyRatioNumerator 
        { 
            // Set, compared and parsed independently of CenterFrequencyRatioDenominator, so
            // nothing here keeps the two arrays the same length.
            get 
            { 
                return m_CenterFrequencyRatioNumerator;
            } 
            set 
            { 
                m_CenterFrequencyRatioNumerator = value;                            
            } 
        }
        /// <summary> 
        /// Channel Filter
        /// </summary> 
        public virtual double[] ChannelFilterAlpha 
        { 
            // Each channel filter setting is its own array; no setter checks one against another
            // or against ChannelFilterTapCount.
            get 
            { 
                return m_ChannelFilterAlpha;
            } 
            set 
            { 
                m_ChannelFilterAlpha = value;                            
            } 
        }
        /// <summary> 
        /// Channel Filter
        /// </summary> 
        public virtual double[] ChannelFilterBandwidth 
        { 
            get 
            { 
                return m_ChannelFilterBandwidth;
            } 
            set 
            { 
                m_ChannelFilterBandwidth = value;                            
            } 
        }
        /// <summary> 
        /// Channel Filter
        /// </summary> 
        public virtual double[] ChannelFilterDelay 
        { 
            get 
            { 
                return m_ChannelFilterDelay;
            } 
            set 
            { 
                m_ChannelFilterDelay = value;                            
            } 
        }
        /// <summary> 
        /// Channel Filter
        /// </summary> 
        public virtual int[] ChannelFilterTapCount 
        { 
            // A tap count does not resize ChannelFilterTapsReceiverChA or
            // ChannelFilterTapsReceiverChB, and assigning those arrays does not update this count.
            get 
            { 
                return m_ChannelFilterTapCount;
            } 
            set 
            { 
                m_ChannelFilterTapCount = value;                            
            } 
        }
        /// <summary> 
        /// Channel Filter
        /// </summary> 
        public virtual ChannelFilterShapeEnum[] ChannelFilterShape 
        { 
            get 
            { 
                return m_ChannelFilterShape;
            } 
            set 
            { 
                m_ChannelFilterShape = value;                            
            } 
        }
        /// <summary> 
        /// Channel Filter
        /// </summary> 
        public virtual double[] ChannelFilterTapsReceiverChA 
        { 
            // Coefficients are written to text with the invariant culture and read back the same
            // way, so the period decimal mark cannot be confused with the comma that separates
            // elements.
            get 
            { 
                return m_ChannelFilterTapsReceiverChA;
            } 
            set 
            { 
                m_ChannelFilterTapsReceiverChA = value;                            
            } 
        }
        /// <summary> 
        /// Channel Filter
        /// </summary> 
        public virtual double[] ChannelFilterTapsReceiverChB 
        { 
            get 
            { 
                return m_ChannelFilterTapsReceiverChB;
            } 
            set 
            { 
                m_ChannelFilterTapsReceiverChB = value;                            
            } 
        }
        /// <summary> 
        /// Turns on or off continuous acquisition mode, when turned off, algorithm will
        /// stop digitizing after one capture.
        /// </summary> 
        public virtual bool ContinuousAcqMode 
        { 
            get 
            { 
                return m_ContinuousAcqMode;
            } 
            set 
            { 
                m_ContinuousAcqMode = value;                            
            } 
        }
        /// <summary> 
        /// Data source Location
        /// </summary> 
        public virtual string DataSourceLocation 
        { 
            // May be null. Equals compares it with string ==, which is ordinal and case-sensitive
            // and treats two nulls as equal, and GetHashCode skips it when null.
            get 
            { 
                return m_DataSourceLocation;
            } 
            set 
            { 
                m_DataSourceLocation = value;                            
            } 
        }
        /// <summary> 
        /// Data source Location type
        /// </summary> 
        public virtual DataSource.LocationType DataSourceLocationType 
        { 
            // Enum settings are written by name and read back with Enum.Parse, which also accepts
            // a numeric string; an undefined number parses without error and is stored as that
            // value.
            get 
            { 
                return m_DataSourceLocationType;
            } 
            set 
            { 
                m_DataSourceLocationType = value;                            
            } 
        }
        /// <summary> 
        /// Data source simulation type
        /// </summary> 
        public virtual DataSource.SimulationType DataSourceSimulationType 
        { 
            get 
            { 
                return m_DataSourceSimulationType;
            } 
            set 
            { 
                m_DataSourceSimulationType = value;                            
            } 
        }
        /// <summary> 
        /// Sets the external attenuation of the RF input
        /// </summary> 
        public virtual double[] ExternalAtten 
        { 
            // Entries are not checked for sign or range; a negative attenuation is stored like any
            // other double.
            get 
            { 
                return m_ExternalAtten;
            } 
            set 
            { 
                m_ExternalAtten = value;                            
            } 
        }
        /// <summary> 
        /// Sets the external reference frequency used when using an external reference
        /// </summary> 
        public virtual double ExternalReferenceFrequency 
        { 
            // Unlike the double arrays, this scalar goes to text by string concatenation and back
            // by Double.Parse without a culture argument, so both directions use the current
            // culture; text has to be read under the culture it was written in.
            get 
            { 
                return m_ExternalReferenceFrequency;
            } 
            set 
            { 
                m_ExternalReferenceFrequency = value;                            
            } 
        }
        /// <summary> 
        /// Set the frequency reference used by the device
        /// </summary> 
        public virtual FrequencyReferenceType FrequencyReferenceSource 
        { 
            get 
            { 
                return m_FrequencyReferenceSource;
            } 
            set 
            { 
                m_FrequencyReferenceSource = value;                            
            } 
        }
        /// <summary> 
        /// Set the current gain range value
        /// </summary> 
        public virtual double[] GainRange 
        { 
            get 
            { 
                return m_GainRange;
            } 
            set 
            { 
                m_GainRange = value;                            
            } 
        }
        /// <summary> 
        /// Set the Number of pixels for the X-axis of the 2D spectrum
        /// 
        /// This has no actual effect and is simply stored for
        /// retrieval by Get2DSpectrumParameters
        /// 
        /// This value also has an impact on how much data the
        /// Get2DSpectrum command returns
        /// </summary> 
        public virtual int[] HistogramXCount 
        { 
            // Stored only; nothing in this class derives other values from the histogram counts or
            // gains.
            get 
            { 
                return m_HistogramXCount;
            } 
            set 
            { 
                m_HistogramXCount = value;                            
            } 
        }
        /// <summary> 
        /// Set the Number of pixels for the Y-axis of the 2D spectrum
        /// 
        /// This has no actual effect and is simply stored for
        /// retrieval by Get2DSpectrumParameters
        /// 
        /// This value also has an impact on how much data the
        /// Get2DSpectrum command returns
        /// </summary> 
        public virtual int[] HistogramYCount 
        { 
            get 
            { 
                return m_HistogramYCount;
            } 
            set 
            { 
                m_HistogramYCount = value;                            
            } 
        }
        /// <summary> 
        /// Set the XGain for the 2D spectrum
        /// 
        /// This has no actual effect and is simply stored for
        /// retrieval by Get2DSpectrumParameters
        /// </summary> 
        public virtual double[] HistogramXGain 
        { 
            get 
            { 
                return m_HistogramXGain;
            } 
            set 
            { 
                m_HistogramXGain = value;                            
            } 
        }
        /// <summary> 
        /// Set the YGain for the 2D spectrum
        /// 
        /// This has no actual effect and is simply stored for
        /// retrieval by Get2DSpectrumParameters
        /// </summary> 
        public virtual double[] HistogramYGain 
        { 
            get 
            { 
                return m_HistogramYGain;
            } 
            set 
            { 
                m_HistogramYGain = value;                            
            } 
        }
        /// <summary> 
        /// Set the input configuration for the input RF connector
        /// </summary> 
        public virtual InputConfigEnum[] InputConfig 
        { 
            get 
            { 
                return m_InputConfig;
            } 
            set 
            { 
                m_InputConfig = value;                            
            } 
        }
        /// <summary> 
        /// Sets the input impedance for the RF input to either 50 OHM or 75 OHM.  Impedance matching is not
        /// performed by the instrument in an automatic fashion (user specifies the value he expects),
        /// unless performed by the user manually via the getImpedanceOffset and setImpedanceOffset
        /// </summary> 
        public virtual InputImpedanceEnum[] InputImpedance 
        { 
            get 
            { 
                return m_InputImpedance;
            } 
            set 
            { 
                m_InputImpedance = value;                            
            } 
        }
        /// <summary> 
        /// Set the input mode for the RF input. Note that not setting it with a valid input will result in failure
        /// </summary> 
        public virtual InputModeEnum[] InputMode 
        { 
            // No check happens on assignment; null and empty arrays are accepted here, and any
            // failure for an invalid mode happens outside this class.
            get 
            { 
                return m_InputMode;
            } 
            set 
            { 
                m_InputMode = value;                            
            } 
        }
        /// <summary> 
        /// Sets wether or not low frequency scaling is active or not, if a low frequency instrument is present.
        /// 
        /// For both of these 2:
        /// Turning the low frequency mux OFF means the signal is scalled 
        /// When the low frequency mux is ON, the spectrum is flat across the span and the amplitude 
        /// is unchanged. 
        /// </summary> 
        public virtual bool LowFreqAnalyzerScaling 
        { 
            get 
            { 
                return m_LowFreqAnalyzerScaling;
            } 
            set 
            { 
                m_LowFreqAnalyzerScaling = value;                            
            } 
        }
        /// <summary> 
        /// Sets the data output type for the next acquisition.
        /// </summary> 
        public virtual OutputDataTypeEnum[] OutputDataType 
        { 
            get 
            { 
                return m_OutputDataType;
            } 
            set 
            { 
                m_OutputDataType = value;                            
            } 
        }
        /// <summary> 
        /// This command provides a method to impose phase shift delays on the two separate
        /// IF bandwidths (ChannelFilter commands) provided by the algothrim.  The phase
        /// shift is relative and effect both filters. A separate gain control is provided
        /// for the CA216 signal and the CS201 signal
        /// </summary> 
        public virtual double[] PhaseShift 
        { 
            get 
            { 
                return m_PhaseShift;
            } 
            set 
            { 
                m_PhaseShift = value;                            
            } 
        }
        /// <summary> 
        /// Sets recycle data mode for the acquisition, this is required when the m_DataSourceLocationType = DataSource.LocationType.SimulationData.
        /// </summary> 
        public virtual OffLowMedHigh RecycleData 
        { 
            // Independent of DataSourceLocationType here: choosing simulation data does not change
            // this value, and nothing in this class ties the two together.
            get 
            { 
                return m_RecycleData;
            } 
            set 
            { 
                m_RecycleData = value;                            
            } 
        }
        /// <summary> 
        /// Set the required Sample Rate in Hz
        /// </summary> 
        public virtual double[] SampleRate 
        { 
            // Zero or negative rates are stored without complaint; nothing in this class derives a
            // block size or span from them.
            get 
            { 
                return m_SampleRate;
            } 
            set 
            { 
                m_SampleRate = value;                            
            } 
        }
        /// <summary> 
        /// Set the amount of skew that will be applied to the measurement, must be between -10E-9 and 10E-9
        /// </summary> 
        public virtual double[] Skew 
        { 
            // The range in the summary is not enforced here; any double, including NaN, is stored
            // as given.
            get 
            { 
                return m_Skew;
            } 
            set 
            { 
                m_Skew = value;                            
            } 
        }
        /// <summary> 
        /// Set the physical TRIGGER OUT (one of two) behavior
        /// </summary> 
        public virtual TriggerOutType Trigger1Output 
        { 
            // The two trigger outputs are separate fields of the same types; nothing prevents both
            // from carrying the same setting or polarity.
            get 
            { 
                return m_Trigger1Output;
            } 
            set 
            { 
                m_Trigger1Output = value;                            
            } 
        }
        /// <summary> 
        /// Set the physical TRIGGER OUT polarity (one of two) behavior
        /// </summary> 
        public virtual TriggerOutPolarity Trigger1OutputPolarity 
        { 
            get 
            { 
                return m_Trigger1OutputPolarity;
            } 
            set 
            { 
                m_Trigger1OutputPolarity = value;                            
            } 
        }
        /// <summary> 
        /// Set the physical TRIGGER OUT (one of two) behavior
        /// </summary> 
        public virtual TriggerOutType Trigger2Output 
        { 
            get 
            { 
                return m_Trigger2Output;
            } 
            set 
            { 
                m_Trigger2Output = value;                            
            } 
        }
        /// <summary> 
        /// Set the physical TRIGGER OUT polarity (one of two) behavior
        /// </summary> 
        public virtual TriggerOutPolarity Trigger2OutputPolarity 
        { 
            get 
            { 
                return m_Trigger2OutputPolarity;
            } 
            set 
            { 
                m_Trigger2OutputPolarity = value;                            
            } 
        }
        /// <summary> 
        /// Set the delay in seconds of the input trigger
        /// </summary> 
        public virtual double TriggerDelay 
        { 
            // Negative values are kept as given; the text form uses the current culture like the
            // other scalar doubles.
            get 
            { 
                return m_TriggerDelay;
            } 
            set 
            { 
                m_TriggerDelay = value;                            
            } 
        }
        /// <summary> 
        /// Set the Holdoff of the Trigger in seconds
        /// </summary> 
        public virtual double TriggerHoldoff 
        { 
            get 
            { 
                return m_TriggerHoldoff;
            } 
            set 
            { 
                m_TriggerHoldoff = value;                            
            } 
        }
        /// <summary> 
        /// Set the level for the trigger in volts, this must be between -1.5 and +1.5VDC
        /// </summary> 
        public virtual double TriggerLevel 
        { 
            // The voltage bound in the summary is not checked on assignment.
            get 
            { 
                return m_TriggerLevel;
            } 
            set 
            { 
                m_TriggerLevel = value;                            
            } 
        }
        /// <summary> 
        /// Set the trigger level in volts of CS201
        /// </summary> 
        public virtual double TriggerLevelStable 
        { 
            get 
            { 
                return m_TriggerLevelStable;
            } 
            set 
            { 
                m_TriggerLevelStable = value;                            
            } 
        }
        /// <summary> 
        /// Set the trigger mode for the Analog Trigger In
        /// </summary> 
        public virtual TriggerModeEnum TriggerMode 
        { 
            get 
            { 
                return m_TriggerMode;
            } 
            set 
            { 
                m_TriggerMode = value;                            
            } 
        }
        /// <summary> 
        /// Sets the time of Trigger in pulses
        /// </summary> 
        public virtual int TriggerPeriod 
        { 
            get 
            { 
                return m_TriggerPeriod;
            } 
            set 
            { 
                m_TriggerPeriod = value;                            
            } 
        }
        /// <summary> 
        /// Set the time shift increment for periodic trigger mode in Seconds
        /// </summary> 
        public virtual double TriggerPeriodTimeShiftIncrement 
        { 
            get 
            { 
                return m_TriggerPeriodTimeShiftIncrement;
            } 
            set 
            { 
                m_TriggerPeriodTimeShiftIncrement = value;                            
            } 
        }
        /// <summary> 
        /// Set the polarity level for the trigger in volts
        /// </summary> 
        public virtual TriggerSlope TriggerSlope 
        { 
            get 
            { 
                return m_TriggerSlope;
            } 
            set 
            { 
                m_TriggerSlope = value;                            
            } 
        }
        /// <summary> 
        /// This set the source of the trigger used for data capturing.  This method only
        /// sets the trigger source to the external input.  In this case the TriggerLevel
        /// command can be used to adjust the exteral input trigger to an arbitrary level.
        /// </summary> 
        public virtual TriggerSource TriggerSource 
        { 
            get 
            { 
                return m_TriggerSource;
            } 
            set 
            { 
                m_TriggerSource = value;                            
            } 
        }
        /// <summary> 
        /// Timeout time in millisecond, this allows to limit bit rate
        /// </summary> 
        public virtual double TriggerTimeout 
        { 
            // The summaries give this in milliseconds while TriggerDelay and TriggerHoldoff are in
            // seconds; the class performs no unit conversion between them.
            get 
            { 
                return m_TriggerTimeout;
            } 
            set 
            { 
                m_TriggerTimeout = value;                            
            } 
        }
        /// <summary> 
        /// Sets the resource handle to use during capture to do the resource locking
        /// </summary> 
        public virtual Guid ResourceHandle 
        { 
            // Compared and hashed as a Guid value; Guid.Empty is its value after the parameterless
            // constructor.
            get 
            { 
                return m_ResourceHandle;
            } 
            set 
            { 
                m_ResourceHandle = value;                            
            } 
        }
        /// <summary> 
        /// Sets deep capture mode to true or false.  It is different from continuous
        /// acquisiiton mode in that turning on deep capture mode allow collecting more
        /// than 512M samples in one capture.
        /// </summary> 
        public virtual bool DeepCapture 
        { 
            get 
            { 
                return m_DeepCapture;
            } 
            set 
            { 
                m_DeepCapture = value;                            
            } 
        }
        /// <summary> 
        /// Set the data format for capture data
        /// </summary> 
        public virtual DataFormat DataFormat 
        { 
            get { return m_DataFormat; } 
            set { m_DataFormat = value; } 
        }
        #endregion IBBIQParams members

        #region IBBIQParams1 members
        /// <summary>
		/// This is the version of properties defined in IBBIQParams1 that are part of the physics object
		/// BBIQParams object, for types that implement either IBBIQParams2 or IBBIQParams3 interfaces, the objects
		/// returned can be cast to the higher version.
		/// </summary>
		/// <value>Intance of the physics object, of class IBBIQParams1</value>
        public IBBIQParams1 BBIQParams1 
		{ 
			// Null when a deserialized stream lacked the IBBIQParams1 keys, so test it before
			// relying on members added at that level; the properties themselves still work and
			// return the fallback values.
			get 
			{ 
				return m_BBIQParams1; 
			} 
		}
        /// <summary> 
        /// Set bandwidth to use when using the external reference.  When using a wide bandwidth
        /// external reference source (hard to find one this narrow) switching to wide mode can
        /// conceivably decrease measurement time.
        /// </summary> 
        public virtual ExternalReferenceLockBWType ExternalReferenceLockBWType 
        { 
            // Falls back to Narrow when a stream lacks IBBIQParams1 data, while the parameterless
            // constructor leaves it at the enum value 0, so the two starting points can differ.
            get 
            { 
                return m_ExternalReferenceLockBWType;
            } 
            set 
            { 
                m_ExternalReferenceLockBWType = value;                            
            } 
        }
        /// <summary> 
        /// Sets the capture ID that will be associated with the next capture resulting
        /// from StartCaptureResults.  If more than one capture occurs the same capture
        /// ID will be associated with all of the captures for a certain time window.
        /// </summary> 
        public virtual Guid CaptureID 
        { 
            // Guid.Empty both after the parameterless constructor and as the fallback for streams
            // without IBBIQParams1 data.
            get 
            { 
                return m_CaptureID;
            } 
            set 
            { 
                m_CaptureID = value;                            
            } 
        }
        /// <summary> 
        /// Sets the capture name that will be associated with the next capture resulting
        /// from StartCaptureResults.  If more than one capture occurs the same capture
        /// name will be associated with all of the captures for a certain time window.
        /// </summary> 
        public virtual string CaptureName 
        { 
            // Starts as null, but the fallback for streams without IBBIQParams1 data is the empty
            // string. ToString writes both as an empty value and parsing an empty value gives
            // null, while Equals treats null and empty as different.
            get 
            { 
                return m_CaptureName;
            } 
            set 
            { 
                m_CaptureName = value;                            
            } 
        }
        /// <summary> 
        /// Sets the capture options that will be associated with the next capture resulting
        /// from StartCaptureResults.  The first is the Q data following the I data.  The 
        /// second is the bit packing of the first IQ trace.  The third is the bit packing 
        /// of the second IQ trace.
        /// </summary> 
        public virtual CaptureBitPackingEnum[] CaptureBitPacking 
        { 
            // No length is enforced; the deserialization fallback supplies two entries, both
            // Pack64Bits.
            get 
            { 
                return m_CaptureBitPacking;
            } 
            set 
            { 
                m_CaptureBitPacking = value;                            
            } 
        }
        #endregion IBBIQParams1 members

        #region IBBIQParams2 members
        /// <summary>
        /// This is the version of properties defined in IBBIQParams2 that are part of the physics object
        /// BBIQParams object, for types that implement IBBIQParams2 or IBBIQParams3 interfaces, the objects
        /// returned can be cast to the higher version.
        /// </summary>
        /// <value>Intance of the physics object, of class IBBIQParams2</value>
        public IBBIQParams2 BBIQParams2
        {
            // Null when the stream lacked the data marshalling key; DataMarshallingObject then
            // holds a newly constructed default instead of null.
            get
            {
                return m_BBIQParams2;
            }
        }
        /// <summary> 
        /// This sets the desired data marshalling attributes.
        /// </summary> 
        public virtual PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject 
        { 
            // Returns the held instance itself, so changes made through it alter this object.
            // Clone gives the copy the object returned by that instance's own Clone.
            get 
            { 
                return m_DataMarshallingObject;
            } 
            set 
            { 
                // Null is accepted; Clone checks for null before cloning it, and GetObjectData
                // writes whatever is held.
                m_DataMarshallingObject = value;                            
            } 
        }
        #endregion IBBIQParams2 members

        #region IBBIQParams3 members
        /// <summary>
        /// This is the version of properties defined in IBBIQParams3 that are part of the physics object
        /// BBIQParams object, for types that implement IBBIQParams2 or IBBIQParams3 interfaces, the objects
        /// returned can be cast to the higher version.
        /// </summary>
        /// <value>Intance of the physics object, of class IBBIQParams3</value>
        public IBBIQParams3 BBIQParams3
        {
            // Null after reading a stream without the ChannelFilterMode key.
            get
            {
                return m_BBIQParams3;
            }
        }
        /// <summary> 
        /// Sets the channel filter mode to either use IIR or FIR filter
        /// </summary> 
        public virtual ChannelFilterTapMode[] ChannelFilterMode 
        { 
            // Each entry is one enum value, per position; after a stream without this key the
            // array holds two entries of the enum value 0.
            get 
            { 
                return m_ChannelFilterMode;
            } 
            set 
            { 
                m_ChannelFilterMode = value;                            
            } 
        }
        #endregion IBBIQParams3 members

        #region Equals and == operators
        /// <summary>
        /// Goes through the static Equals so null operands are handled before any member is
        /// touched: null == null is true and null == x is false.
        /// </summary>
        public static bool operator ==(BBIQParameters obj1, BBIQParameters obj2) 
        { 
            return BBIQParameters.Equals(obj1, obj2); 
        }
        /// <summary>
        /// Defined as the negation of ==, so it has the same null handling.
        /// </summary>
        public static bool operator !=(BBIQParameters obj1, BBIQParameters obj2) 
        { 
            return !(obj1 == obj2); 
        }
        /// <summary>
        /// Hides object.Equals(object, object) with new. When the first argument is not null and
        /// both are BBIQParameters, the instance comparison runs; otherwise the first argument's
        /// own Equals decides, so comparing a BBIQParameters with null still reaches the instance
        /// method and yields false.
        /// </summary>
        public static new bool Equals(object o, object o2)
        {
            if (o == null)
                return o2 == null;
            if (o is BBIQParameters && o2 is BBIQParameters)
                return ((BBIQParameters)o).Equals((BBIQParameters)o2);
            // Reached when either argument is not a BBIQParameters, so for mixed types the result
            // depends on the first argument's Equals and argument order can matter.
            return o.Equals(o2);
        }
        /// <summary>
        /// Compares the settings field by field; DataMarshallingObject and base-class state take no
        /// part. Arrays must agree in null-ness and length before elements are examined, and such a
        /// mismatch returns false at once. Element and scalar differences only clear the running
        /// flag, so the method keeps comparing to the end before returning. The comparison is
        /// exact: doubles use == and strings use ordinal equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as-cast runs before the null test; when obj is null or of another type, one of
            // the next two checks returns false before settings is used.
            BBIQParameters settings = obj as BBIQParameters;
            if (obj == null)
                return false;
            if (!(obj is BBIQParameters))
                return false;
            // Running result; each later comparison is ANDed into it, so one false anywhere makes
            // the final answer false.
            bool result_BBIQParameters =  true;
            // Array rule used for every array below: both null is equal, one null is unequal, and
            // both present need the same length. For example {1,2} against {1,2,3} returns false
            // here without comparing elements, and null against an empty array also returns false,
            // although ToString writes both identically.
            if (((AccumulationMode == null &&  settings.AccumulationMode != null) || (AccumulationMode != null &&  settings.AccumulationMode == null))
                || ((AccumulationMode != null &&  settings.AccumulationMode != null ) && (AccumulationMode.Length !=  settings.AccumulationMode.Length)))
            {
                return false;
            }
            if (AccumulationMode != null)
            {
                // Elements are compared by position, so order matters: {Last, Maximum} and
                // {Maximum, Last} are unequal.
                for(int nIndex = 0; nIndex <  AccumulationMode.Length; nIndex++)
                {
                    result_BBIQParameters &= AccumulationMode[nIndex] == settings.AccumulationMode[nIndex];
                }
            }
            // Bool and enum settings are compared by value with ==.
            result_BBIQParameters &= (ADCDirect == settings.ADCDirect);
            result_BBIQParameters &= (ADCDither == settings.ADCDither);
            if (((BlocksPerCapture == null &&  settings.BlocksPerCapture != null) || (BlocksPerCapture != null &&  settings.BlocksPerCapture == null))
                || ((BlocksPerCapture != null &&  settings.BlocksPerCapture != null ) && (BlocksPerCapture.Length !=  settings.BlocksPerCapture.Length)))
            {
                return false;
            }
            if (BlocksPerCapture != null)
            {
                for(int nIndex = 0; nIndex <  BlocksPerCapture.Length; nIndex++)
                {
                    result_BBIQParameters &= BlocksPerCapture[nIndex] == settings.BlocksPerCapture[nIndex];
                }
            }
            if (((BlockSize == null &&  settings.BlockSize != null) || (BlockSize != null &&  settings.BlockSize == null))
                || ((BlockSize != null &&  settings.BlockSize != null ) && (BlockSize.Length !=  settings.BlockSize.Length)))
            {
                return false;
            }
            if (BlockSize != null)
            {
                for(int nIndex = 0; nIndex <  BlockSize.Length; nIndex++)
                {
                    result_BBIQParameters &= BlockSize[nIndex] == settings.BlockSize[nIndex];
                }
            }
            if (((CenterFrequency == null &&  settings.CenterFrequency != null) || (CenterFrequency != null &&  settings.CenterFrequency == null))
                || ((CenterFrequency != null &&  settings.CenterFrequency != null ) && (CenterFrequency.Length !=  settings.CenterFrequency.Length)))
            {
                return false;
            }
            if (CenterFrequency != null)
            {
                for(int nIndex = 0; nIndex <  CenterFrequency.Length; nIndex++)
                {
                    // Exact double equality; NaN never equals NaN, so an object with a NaN entry
                    // here is unequal even to its own clone.
                    result_BBIQParameters &= CenterFrequency[nIndex] == settings.CenterFrequency[nIndex];
                }
            }
            if (((CenterFrequencyRatioDenominator == null &&  settings.CenterFrequencyRatioDenominator != null) || (CenterFrequencyRatioDenominator != null &&  settings.CenterFrequencyRatioDenominator == null))
                || ((CenterFrequencyRatioDenominator != null &&  settings.CenterFrequencyRatioDenominator != null ) && (CenterFrequencyRatioDenominator.Length !=  settings.CenterFrequencyRatioDenominator.Length)))
            {
                return false;
            }
            if (CenterFrequencyRatioDenominator != null)
            {
                for(int nIndex = 0; nIndex <  CenterFrequencyRatioDenominator.Length; nIndex++)
                {
                    result_BBIQParameters &= CenterFrequencyRatioDenominator[nIndex] == settings.CenterFrequencyRatioDenominator[nIndex];
                }
            }
            if (((CenterFrequencyRatioNumerator == null &&  settings.CenterFrequencyRatioNumerator != null) || (CenterFrequencyRatioNumerator != null &&  settings.CenterFrequencyRatioNumerator == null))
                || ((CenterFrequencyRatioNumerator != null &&  settings.CenterFrequencyRatioNumerator != null ) && (CenterFrequencyRatioNumerator.Length !=  settings.CenterFrequencyRatioNumerator.Length)))
            {
                return false;
            }
            if (CenterFrequencyRatioNumerator != null)
            {
                for(int nIndex = 0; nIndex <  CenterFrequencyRatioNumerator.Length; nIndex++)
                {
                    result_BBIQParameters &= CenterFrequencyRatioNumerator[nIndex] == settings.CenterFrequencyRatioNumerator[nIndex];
                }
            }
            if (((ChannelFilterAlpha == null &&  settings.ChannelFilterAlpha != null) || (ChannelFilterAlpha != null &&  settings.ChannelFilterAlpha == null))
                || ((ChannelFilterAlpha != null &&  settings.ChannelFilterAlpha != null ) && (ChannelFilterAlpha.Length !=  settings.ChannelFilterAlpha.Length)))
            {
                return false;
            }
            if (ChannelFilterAlpha != null)
            {
                for(int nIndex = 0; nIndex <  ChannelFilterAlpha.Length; nIndex++)
                {
                    result_BBIQParameters &= ChannelFilterAlpha[nIndex] == settings.ChannelFilterAlpha[nIndex];
                }
            }
            if (((ChannelFilterBandwidth == null &&  settings.ChannelFilterBandwidth != null) || (ChannelFilterBandwidth != null &&  settings.ChannelFilterBandwidth == null))
                || ((ChannelFilterBandwidth != null &&  settings.ChannelFilterBandwidth != null ) && (ChannelFilterBandwidth.Length !=  settings.ChannelFilterBandwidth.Length)))
            {
                return false;
            }
            if (ChannelFilterBandwidth != null)
            {
                for(int nIndex = 0; nIndex <  ChannelFilterBandwidth.Length; nIndex++)
                {
                    result_BBIQParameters &= ChannelFilterBandwidth[nIndex] == settings.ChannelFilterBandwidth[nIndex];
                }
            }
            if (((ChannelFilterDelay == null &&  settings.ChannelFilterDelay != null) || (ChannelFilterDelay != null &&  settings.ChannelFilterDelay == null))
                || ((ChannelFilterDelay != null &&  settings.ChannelFilterDelay != null ) && (ChannelFilterDelay.Length !=  settings.ChannelFilterDelay.Length)))
            {
                return false;
            }
            if (ChannelFilterDelay != null)
            {
                for(int nIndex = 0; nIndex <  ChannelFilterDelay.Length; nIndex++)
                {
                    result_BBIQParameters &= ChannelFilterDelay[nIndex] == settings.ChannelFilterDelay[nIndex];
                }
            }
            if (((ChannelFilterTapCount == null &&  settings.ChannelFilterTapCount != null) || (ChannelFilterTapCount != null &&  settings.ChannelFilterTapCount == null))
                || ((ChannelFilterTapCount != null &&  settings.ChannelFilterTapCount != null ) && (ChannelFilterTapCount.Length !=  settings.ChannelFilterTapCount.Length)))
            {
                return false;
            }
            if (ChannelFilterTapCount != null)
            {
                for(int nIndex = 0; nIndex <  ChannelFilterTapCount.Length; nIndex++)
                {
                    result_BBIQParameters &= ChannelFilterTapCount[nIndex] == settings.ChannelFilterTapCount[nIndex];
                }
            }
            if (((ChannelFilterShape == null &&  settings.ChannelFilterShape != null) || (ChannelFilterShape != null &&  settings.ChannelFilterShape == null))
                || ((ChannelFilterShape != null &&  settings.ChannelFilterShape != null ) && (ChannelFilterShape.Length !=  settings.ChannelFilterShape.Length)))
            {
                return false;
            }
            if (ChannelFilterShape != null)
            {
                for(int nIndex = 0; nIndex <  ChannelFilterShape.Length; nIndex++)
                {
                    result_BBIQParameters &= ChannelFilterShape[nIndex] == settings.ChannelFilterShape[nIndex];
                }
            }
            if (((ChannelFilterTapsReceiverChA == null &&  settings.ChannelFilterTapsReceiverChA != null) || (ChannelFilterTapsReceiverChA != null &&  settings.ChannelFilterTapsReceiverChA == null))
                || ((ChannelFilterTapsReceiverChA != null &&  settings.ChannelFilterTapsReceiverChA != null ) && (ChannelFilterTapsReceiverChA.Length !=  settings.ChannelFilterTapsReceiverChA.Length)))
            {
                return false;
            }
            if (ChannelFilterTapsReceiverChA != null)
            {
                for(int nIndex = 0; nIndex <  ChannelFilterTapsReceiverChA.Length; nIndex++)
                {
                    result_BBIQParameters &= ChannelFilterTapsReceiverChA[nIndex] == settings.ChannelFilterTapsReceiverChA[nIndex];
                }
            }
            if (((ChannelFilterTapsReceiverChB == null &&  settings.ChannelFilterTapsReceiverChB != null) || (ChannelFilterTapsReceiverChB != null &&  settings.ChannelFilterTapsReceiverChB == null))
                || ((ChannelFilterTapsReceiverChB != null &&  settings.ChannelFilterTapsReceiverChB != null ) && (ChannelFilterTapsReceiverChB.Length !=  settings.ChannelFilterTapsReceiverChB.Length)))
            {
                return false;
            }
            if (ChannelFilterTapsReceiverChB != null)
            {
                for(int nIndex = 0; nIndex <  ChannelFilterTapsReceiverChB.Length; nIndex++)
                {
                    result_BBIQParameters &= ChannelFilterTapsReceiverChB[nIndex] == settings.ChannelFilterTapsReceiverChB[nIndex];
                }
            }
            result_BBIQParameters &= (ContinuousAcqMode == settings.ContinuousAcqMode);
            // String == is ordinal and case-sensitive; null matches null but not the empty string.
            result_BBIQParameters &= (DataSourceLocation == settings.DataSourceLocation);
            result_BBIQParameters &= (DataSourceLocationType == settings.DataSourceLocationType);
            result_BBIQParameters &= (DataSourceSimulationType == settings.DataSourceSimulationType);
            if (((ExternalAtten == null &&  settings.ExternalAtten != null) || (ExternalAtten != null &&  settings.ExternalAtten == null))
                || ((ExternalAtten != null &&  settings.ExternalAtten != null ) && (ExternalAtten.Length !=  settings.ExternalAtten.Length)))
            {
                return false;
            }
            if (ExternalAtten != null)
            {
                for(int nIndex = 0; nIndex <  ExternalAtten.Length; nIndex++)
                {
                    result_BBIQParameters &= ExternalAtten[nIndex] == settings.ExternalAtten[nIndex];
                }
            }
            result_BBIQParameters &= (ExternalReferenceFrequency == settings.ExternalReferenceFrequency);
            result_BBIQParameters &= (FrequencyReferenceSource == settings.FrequencyReferenceSource);
            if (((GainRange == null &&  settings.GainRange != null) || (GainRange != null &&  settings.GainRange == null))
                || ((GainRange != null &&  settings.GainRange != null ) && (GainRange.Length !=  settings.GainRange.Length)))
            {
                return false;
            }
            if (GainRange != null)
            {
                for(int nIndex = 0; nIndex <  GainRange.Length; nIndex++)
                {
                    result_BBIQParameters &= GainRange[nIndex] == settings.GainRange[nIndex];
                }
            }
            if (((HistogramXCount == null &&  settings.HistogramXCount != null) || (HistogramXCount != null &&  settings.HistogramXCount == null))
                || ((HistogramXCount != null &&  settings.HistogramXCount != null ) && (HistogramXCount.Length !=  settings.HistogramXCount.Length)))
            {
                return false;
            }
            if (HistogramXCount != null)
            {
                for(int nIndex = 0; nIndex <  HistogramXCount.Length; nIndex++)
                {
                    result_BBIQParameters &= HistogramXCount[nIndex] == settings.HistogramXCount[nIndex];
                }
            }
            if (((HistogramYCount == null &&  settings.HistogramYCount != null) || (HistogramYCount != null &&  settings.HistogramYCount == null))
                || ((HistogramYCount != null &&  settings.HistogramYCount != null ) && (HistogramYCount.Length !=  settings.HistogramYCount.Length)))
            {
                return false;
            }
            if (HistogramYCount != null)
            {
                for(int nIndex = 0; nIndex <  HistogramYCount.Length; nIndex++)
                {
                    result_BBIQParameters &= HistogramYCount[nIndex] == settings.HistogramYCount[nIndex];
                }
            }
            if (((HistogramXGain == null &&  settings.HistogramXGain != null) || (HistogramXGain != null &&  settings.HistogramXGain == null))
                || ((HistogramXGain != null &&  settings.HistogramXGain != null ) && (HistogramXGain.Length !=  settings.HistogramXGain.Length)))
            {
                return false;
            }
            if (HistogramXGain != null)
            {
                for(int nIndex = 0; nIndex <  HistogramXGain.Length; nIndex++)
                {
                    result_BBIQParameters &= HistogramXGain[nIndex] == settings.HistogramXGain[nIndex];
                }
            }
            if (((HistogramYGain == null &&  settings.HistogramYGain != null) || (HistogramYGain != null &&  settings.HistogramYGain == null))
                || ((HistogramYGain != null &&  settings.HistogramYGain != null ) && (HistogramYGain.Length !=  settings.HistogramYGain.Length)))
            {
                return false;
            }
            if (HistogramYGain != null)
            {
                for(int nIndex = 0; nIndex <  HistogramYGain.Length; nIndex++)
                {
                    result_BBIQParameters &= HistogramYGain[nIndex] == settings.HistogramYGain[nIndex];
                }
            }
            if (((InputConfig == null &&  settings.InputConfig != null) || (InputConfig != null &&  settings.InputConfig == null))
                || ((InputConfig != null &&  settings.InputConfig != null ) && (InputConfig.Length !=  settings.InputConfig.Length)))
            {
                return false;
            }
            if (InputConfig != null)
            {
                for(int nIndex = 0; nIndex <  InputConfig.Length; nIndex++)
                {
                    result_BBIQParameters &= InputConfig[nIndex] == settings.InputConfig[nIndex];
                }
            }
            if (((InputImpedance == null &&  settings.InputImpedance != null) || (InputImpedance != null &&  settings.InputImpedance == null))
                || ((InputImpedance != null &&  settings.InputImpedance != null ) && (InputImpedance.Length !=  settings.InputImpedance.Length)))
            {
                return false;
            }
            if (InputImpedance != null)
            {
                for(int nIndex = 0; nIndex <  InputImpedance.Length; nIndex++)
                {
                    result_BBIQParameters &= InputImpedance[nIndex] == settings.InputImpedance[nIndex];
                }
            }
            if (((InputMode == null &&  settings.InputMode != null) || (InputMode != null &&  settings.InputMode == null))
                || ((InputMode != null &&  settings.InputMode != null ) && (InputMode.Length !=  settings.InputMode.Length)))
            {
                return false;
            }
            if (InputMode != null)
            {
                for(int nIndex = 0; nIndex <  InputMode.Length; nIndex++)
                {
                    result_BBIQParameters &= InputMode[nIndex] == settings.InputMode[nIndex];
                }
            }
            result_BBIQParameters &= (LowFreqAnalyzerScaling == settings.LowFreqAnalyzerScaling);
            if (((OutputDataType == null &&  settings.OutputDataType != null) || (OutputDataType != null &&  settings.OutputDataType == null))
                || ((OutputDataType != null &&  settings.OutputDataType != null ) && (OutputDataType.Length !=  settings.OutputDataType.Length)))
            {
                return false;
            }
            if (OutputDataType != null)
            {
                for(int nIndex = 0; nIndex <  OutputDataType.Length; nIndex++)
                {
                    result_BBIQParameters &= OutputDataType[nIndex] == settings.OutputDataType[nIndex];
                }
            }
            if (((PhaseShift == null &&  settings.PhaseShift != null) || (PhaseShift != null &&  settings.PhaseShift == null))
                || ((PhaseShift != null &&  settings.PhaseShift != null ) && (PhaseShift.Length !=  settings.PhaseShift.Length)))
            {
                return false;
            }
            if (PhaseShift != null)
            {
                for(int nIndex = 0; nIndex <  PhaseShift.Length; nIndex++)
                {
                    result_BBIQParameters &= PhaseShift[nIndex] == settings.PhaseShift[nIndex];
                }
            }
            result_BBIQParameters &= (RecycleData == settings.RecycleData);
            if (((SampleRate == null &&  settings.SampleRate != null) || (SampleRate != null &&  settings.SampleRate == null))
                || ((SampleRate != null &&  settings.SampleRate != null ) && (SampleRate.Length !=  settings.SampleRate.Length)))
            {
                return false;
            }
            if (SampleRate != null)
            {
                for(int nIndex = 0; nIndex <  SampleRate.Length; nIndex++)
                {
                    result_BBIQParameters &= SampleRate[nIndex] == settings.SampleRate[nIndex];
                }
            }
            if (((Skew == null &&  settings.Skew != null) || (Skew != null &&  settings.Skew == null))
                || ((Skew != null &&  settings.Skew != null ) && (Skew.Length !=  settings.Skew.Length)))
            {
                return false;
            }
            if (Skew != null)
            {
                for(int nIndex = 0; nIndex <  Skew.Length; nIndex++)
                {
                    result_BBIQParameters &= Skew[nIndex] == settings.Skew[nIndex];
                }
            }
            result_BBIQParameters &= (Trigger1Output == settings.Trigger1Output);
            result_BBIQParameters &= (Trigger1OutputPolarity == settings.Trigger1OutputPolarity);
            result_BBIQParameters &= (Trigger2Output == settings.Trigger2Output);
            result_BBIQParameters &= (Trigger2OutputPolarity == settings.Trigger2OutputPolarity);
            result_BBIQParameters &= (TriggerDelay == settings.TriggerDelay);
            result_BBIQParameters &= (TriggerHoldoff == settings.TriggerHoldoff);
            result_BBIQParameters &= (TriggerLevel == settings.TriggerLevel);
            result_BBIQParameters &= (TriggerLevelStable == settings.TriggerLevelStable);
            result_BBIQParameters &= (TriggerMode == settings.TriggerMode);
            result_BBIQParameters &= (TriggerPeriod == settings.TriggerPeriod);
            result_BBIQParameters &= (TriggerPeriodTimeShiftIncrement == settings.TriggerPeriodTimeShiftIncrement);
            result_BBIQParameters &= (TriggerSlope == settings.TriggerSlope);
            result_BBIQParameters &= (TriggerSource == settings.TriggerSource);
            result_BBIQParameters &= (TriggerTimeout == settings.TriggerTimeout);
            // Guid == compares the full 128-bit values.
            result_BBIQParameters &= (ResourceHandle == settings.ResourceHandle);
            result_BBIQParameters &= (DeepCapture == settings.DeepCapture);
            result_BBIQParameters &= (this.DataFormat == settings.DataFormat);
            result_BBIQParameters &= (ExternalReferenceLockBWType == settings.ExternalReferenceLockBWType);
            result_BBIQParameters &= (CaptureID == settings.CaptureID);
            result_BBIQParameters &= (CaptureName == settings.CaptureName);
            if (((CaptureBitPacking == null &&  settings.CaptureBitPacking != null) || (CaptureBitPacking != null &&  settings.CaptureBitPacking == null))
                || ((CaptureBitPacking != null &&  settings.CaptureBitPacking != null ) && (CaptureBitPacking.Length !=  settings.CaptureBitPacking.Length)))
            {
                return false;
            }
            if (CaptureBitPacking != null)
            {
                for(int nIndex = 0; nIndex <  CaptureBitPacking.Length; nIndex++)
                {
                    result_BBIQParameters &= CaptureBitPacking[nIndex] == settings.CaptureBitPacking[nIndex];
                }
            }
            if (((ChannelFilterMode == null &&  settings.ChannelFilterMode != null) || (ChannelFilterMode != null &&  settings.ChannelFilterMode == null))
                || ((ChannelFilterMode != null &&  settings.ChannelFilterMode != null ) && (ChannelFilterMode.Length !=  settings.ChannelFilterMode.Length)))
            {
                return false;
            }
            if (ChannelFilterMode != null)
            {
                for(int nIndex = 0; nIndex <  ChannelFilterMode.Length; nIndex++)
                {
                    result_BBIQParameters &= ChannelFilterMode[nIndex] == settings.ChannelFilterMode[nIndex];
                }
            }
            // Reached only when every array passed the null and length rule; true only if no
            // element or scalar comparison failed.
            return result_BBIQParameters;
        }
        /// <summary>
        /// XORs together the hashes of the same fields Equals compares. XOR ignores element order
        /// and lets equal pairs cancel: Int32 hashes are the value itself, so BlocksPerCapture
        /// {4,4} contributes 4 ^ 4 = 0, the same as null, and {3,5} hashes like {5,3}. Such
        /// collisions slow hash lookups but do not make them wrong.
        /// </summary>
        public override int GetHashCode()
        {
            int iHashCode = 0;
            if (AccumulationMode != null) {
                for(int nIndex = 0; nIndex <  AccumulationMode.Length; nIndex++)
                {
                     iHashCode ^= AccumulationMode[nIndex].GetHashCode();
                }
            }
            // Bool hashes are 1 for true and 0 for false, so ADCDirect and ADCDither both true
            // contribute 1 ^ 1 = 0, the same as both false.
            iHashCode ^= ADCDirect.GetHashCode();
            iHashCode ^= ADCDither.GetHashCode();
            if (BlocksPerCapture != null) {
                for(int nIndex = 0; nIndex <  BlocksPerCapture.Length; nIndex++)
                {
                     iHashCode ^= BlocksPerCapture[nIndex].GetHashCode();
                }
            }
            if (BlockSize != null) {
                for(int nIndex = 0; nIndex <  BlockSize.Length; nIndex++)
                {
                     iHashCode ^= BlockSize[nIndex].GetHashCode();
                }
            }
            if (CenterFrequency != null) {
                for(int nIndex = 0; nIndex <  CenterFrequency.Length; nIndex++)
                {
                     iHashCode ^= CenterFrequency[nIndex].GetHashCode();
                }
            }
            if (CenterFrequencyRatioDenominator != null) {
                for(int nIndex = 0; nIndex <  CenterFrequencyRatioDenominator.Length; nIndex++)
                {
                     iHashCode ^= CenterFrequencyRatioDenominator[nIndex].GetHashCode();
                }
            }
            if (CenterFrequencyRatioNumerator != null) {
                for(int nIndex = 0; nIndex <  CenterFrequencyRatioNumerator.Length; nIndex++)
                {
                     iHashCode ^= CenterFrequencyRatioNumerator[nIndex].GetHashCode();
                }
            }
            if (ChannelFilterAlpha != null) {
                for(int nIndex = 0; nIndex <  ChannelFilterAlpha.Length; nIndex++)
                {
                     iHashCode ^= ChannelFilterAlpha[nIndex].GetHashCode();
                }
            }
            if (ChannelFilterBandwidth != null) {
                for(int nIndex = 0; nIndex <  ChannelFilterBandwidth.Length; nIndex++)
                {
                     iHashCode ^= ChannelFilterBandwidth[nIndex].GetHashCode();
                }
            }
            if (ChannelFilterDelay != null) {
                for(int nIndex = 0; nIndex <  ChannelFilterDelay.Length; nIndex++)
                {
                     iHashCode ^= ChannelFilterDelay[nIndex].GetHashCode();
                }
            }
            if (ChannelFilterTapCount != null) {
                for(int nIndex = 0; nIndex <  ChannelFilterTapCount.Length; nIndex++)
                {
                     iHashCode ^= ChannelFilterTapCount[nIndex].GetHashCode();
                }
            }
            if (ChannelFilterShape != null) {
                for(int nIndex = 0; nIndex <  ChannelFilterShape.Length; nIndex++)
                {
                     iHashCode ^= ChannelFilterShape[nIndex].GetHashCode();
                }
            }
            if (ChannelFilterTapsReceiverChA != null) {
                for(int nIndex = 0; nIndex <  ChannelFilterTapsReceiverChA.Length; nIndex++)
                {
                     iHashCode ^= ChannelFilterTapsReceiverChA[nIndex].GetHashCode();
                }
            }
            if (ChannelFilterTapsReceiverChB != null) {
                for(int nIndex = 0; nIndex <  ChannelFilterTapsReceiverChB.Length; nIndex++)
                {
                     iHashCode ^= ChannelFilterTapsReceiverChB[nIndex].GetHashCode();
                }
            }
            iHashCode ^= ContinuousAcqMode.GetHashCode();
            // Null strings are skipped, matching Equals, which treats two nulls as equal. String
            // hashes can differ between processes, so this result is only meaningful within one
            // run and should not be stored.
            if (DataSourceLocation != null) {
                    iHashCode ^= DataSourceLocation.GetHashCode();
            }
            iHashCode ^= DataSourceLocationType.GetHashCode();
            iHashCode ^= DataSourceSimulationType.GetHashCode();
            if (ExternalAtten != null) {
                for(int nIndex = 0; nIndex <  ExternalAtten.Length; nIndex++)
                {
                     iHashCode ^= ExternalAtten[nIndex].GetHashCode();
                }
            }
            iHashCode ^= ExternalReferenceFrequency.GetHashCode();
            iHashCode ^= FrequencyReferenceSource.GetHashCode();
            if (GainRange != null) {
                for(int nIndex = 0; nIndex <  GainRange.Length; nIndex++)
                {
                     iHashCode ^= GainRange[nIndex].GetHashCode();
                }
            }
            if (HistogramXCount != null) {
                for(int nIndex = 0; nIndex <  HistogramXCount.Length; nIndex++)
                {
                     iHashCode ^= HistogramXCount[nIndex].GetHashCode();
                }
            }
            if (HistogramYCount != null) {
                for(int nIndex = 0; nIndex <  HistogramYCount.Length; nIndex++)
                {
                     iHashCode ^= HistogramYCount[nIndex].GetHashCode();
                }
            }
            if (HistogramXGain != null) {
                for(int nIndex = 0; nIndex <  HistogramXGain.Length; nIndex++)
                {
                     iHashCode ^= HistogramXGain[nIndex].GetHashCode();
                }
            }
            if (HistogramYGain != null) {
                for(int nIndex = 0; nIndex <  HistogramYGain.Length; nIndex++)
                {
                     iHashCode ^= HistogramYGain[nIndex].GetHashCode();
                }
            }
            if (InputConfig != null) {
                for(int nIndex = 0; nIndex <  InputConfig.Length; nIndex++)
                {
                     iHashCode ^= InputConfig[nIndex].GetHashCode();
                }
            }
            if (InputImpedance != null) {
                for(int nIndex = 0; nIndex <  InputImpedance.Length; nIndex++)
                {
                     iHashCode ^= InputImpedance[nIndex].GetHashCode();
                }
            }
            if (InputMode != null) {
                for(int nIndex = 0; nIndex <  InputMode.Length; nIndex++)
                {
                     iHashCode ^= InputMode[nIndex].GetHashCode();
                }
            }
            iHashCode ^= LowFreqAnalyzerScaling.GetHashCode();
            if (OutputDataType != null) {
                for(int nIndex = 0; nIndex <  OutputDataType.Length; nIndex++)
                {
                     iHashCode ^= OutputDataType[nIndex].GetHashCode();
                }
            }
            if (PhaseShift != null) {
                for(int nIndex = 0; nIndex <  PhaseShift.Length; nIndex++)
                {
                     iHashCode ^= PhaseShift[nIndex].GetHashCode();
                }
            }
            iHashCode ^= RecycleData.GetHashCode();
            if (SampleRate != null) {
                for(int nIndex = 0; nIndex <  SampleRate.Length; nIndex++)
                {
                     iHashCode ^= SampleRate[nIndex].GetHashCode();
                }
            }
            if (Skew != null) {
                for(int nIndex = 0; nIndex <  Skew.Length; nIndex++)
                {
                     iHashCode ^= Skew[nIndex].GetHashCode();
                }
            }
            iHashCode ^= Trigger1Output.GetHashCode();
            iHashCode ^= Trigger1OutputPolarity.GetHashCode();
            iHashCode ^= Trigger2Output.GetHashCode();
            iHashCode ^= Trigger2OutputPolarity.GetHashCode();
            iHashCode ^= TriggerDelay.GetHashCode();
            iHashCode ^= TriggerHoldoff.GetHashCode();
            iHashCode ^= TriggerLevel.GetHashCode();
            iHashCode ^= TriggerLevelStable.GetHashCode();
            iHashCode ^= TriggerMode.GetHashCode();
            iHashCode ^= TriggerPeriod.GetHashCode();
            iHashCode ^= TriggerPeriodTimeShiftIncrement.GetHashCode();
            iHashCode ^= TriggerSlope.GetHashCode();
            iHashCode ^= TriggerSource.GetHashCode();
            iHashCode ^= TriggerTimeout.GetHashCode();
            iHashCode ^= ResourceHandle.GetHashCode();
            iHashCode ^= DeepCapture.GetHashCode();
            iHashCode ^= this.DataFormat.GetHashCode();
            iHashCode ^= ExternalReferenceLockBWType.GetHashCode();
            iHashCode ^= CaptureID.GetHashCode();
            if (CaptureName != null) {
                    iHashCode ^= CaptureName.GetHashCode();
            }
            if (CaptureBitPacking != null) {
                for(int nIndex = 0; nIndex <  CaptureBitPacking.Length; nIndex++)
                {
                     iHashCode ^= CaptureBitPacking[nIndex].GetHashCode();
                }
            }
            if (ChannelFilterMode != null) {
                for(int nIndex = 0; nIndex <  ChannelFilterMode.Length; nIndex++)
                {
                     iHashCode ^= ChannelFilterMode[nIndex].GetHashCode();
                }
            }
            // Not cached; recomputed on each call, so it changes whenever any setting changes,
            // including through an array handed out by a getter.
            return iHashCode;
        }
        #endregion Equals and == operators

        #region ParsePropertyFromString
        /// <summary>
        /// Sets one setting from its text form. The name is compared case-sensitively with
        /// String.Compare against each setting in turn, and an unknown name is ignored without
        /// error. Array settings take a comma-separated list: blank or whitespace text sets the
        /// array to null, otherwise the text is split and each piece parsed. A parse failure throws
        /// after earlier elements were already written, leaving that setting partly updated. Only
        /// the two plain-string settings accept a null val; the others throw on it.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
			if (String.Compare(name, "AccumulationMode") == 0) 
			{
                // Whitespace-only text also counts as empty, so a val of a single space clears the
                // array to null.
                if (val.Trim() == String.Empty)
                {
                    AccumulationMode = null;
                }
                else
                {
				    // Split keeps empty pieces, so a trailing comma as in "Last," yields two
				    // pieces and the empty second piece makes Enum.Parse throw.
				    string[] acVals = val.Split(new char[]{','});
                    // With an unchanged count the existing array is overwritten in place, so a
                    // caller that got the array from the getter sees the new values. For example a
                    // two-element array and the text "Average,Maximum" keep the same array object,
                    // while three pieces allocate a new one.
                    if (AccumulationMode == null || AccumulationMode.Length != acVals.Length) 
                        AccumulationMode = new AccumulationModeEnum[acVals.Length];
				    // The loop bound is the array length, which equals the piece count after the
				    // check above.
				    for(int nIndex = 0; nIndex < AccumulationMode.Length; nIndex++)
					    AccumulationMode[nIndex] = (AccumulationModeEnum) Enum.Parse(typeof(AccumulationModeEnum), acVals[nIndex]);
                }
			} 
			else if (String.Compare(name, "ADCDirect") == 0) 
			{
				// Boolean.Parse accepts True or False in any letter case with surrounding
				// whitespace; anything else, including 1 or 0, throws FormatException.
				ADCDirect = Boolean.Parse(val);
			} 
			else if (String.Compare(name, "ADCDither") == 0) 
			{
				ADCDither = Boolean.Parse(val);
			} 
			else if (String.Compare(name, "BlocksPerCapture") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    BlocksPerCapture = null;
                }
                else
                {
				    // Int32.Parse uses the current culture and allows surrounding whitespace and a
				    // sign, so "4, 8" gives {4, 8} while "4.0" throws FormatException.
				    string[] acVals = val.Split(new char[]{','});
                    if (BlocksPerCapture == null || BlocksPerCapture.Length != acVals.Length) 
                        BlocksPerCapture = new int[acVals.Length];
				    for(int nIndex = 0; nIndex < BlocksPerCapture.Length; nIndex++)
					    BlocksPerCapture[nIndex] = Int32.Parse(acVals[nIndex]);
                }
			} 
			else if (String.Compare(name, "BlockSize") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    BlockSize = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (BlockSize == null || BlockSize.Length != acVals.Length) 
                        BlockSize = new int[acVals.Length];
				    for(int nIndex = 0; nIndex < BlockSize.Length; nIndex++)
					    BlockSize[nIndex] = Int32.Parse(acVals[nIndex]);
                }
			} 
			else if (String.Compare(name, "CenterFrequency") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    CenterFrequency = null;
                }
                else
                {
				    // For example "1e9,2.5e9" gives {1000000000, 2500000000}; exponent notation is
				    // accepted because Double.Parse allows it by default.
				    string[] acVals = val.Split(new char[]{','});
                    if (CenterFrequency == null || CenterFrequency.Length != acVals.Length) 
                        CenterFrequency = new double[acVals.Length];
				    // Array elements are read in the invariant culture, as ToString writes them.
				    for(int nIndex = 0; nIndex < CenterFrequency.Length; nIndex++)
					    CenterFrequency[nIndex] = Double.Parse(acVals[nIndex], CultureInfo.InvariantCulture);
                }
			} 
			else if (String.Compare(name, "CenterFrequencyRatioDenominator") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    CenterFrequencyRatioDenominator = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (CenterFrequencyRatioDenominator == null || CenterFrequencyRatioDenominator.Length != acVals.Length) 
                        CenterFrequencyRatioDenominator = new int[acVals.Length];
				    for(int nIndex = 0; nIndex < CenterFrequencyRatioDenominator.Length; nIndex++)
					    CenterFrequencyRatioDenominator[nIndex] = Int32.Parse(acVals[nIndex]);
                }
			} 
			else if (String.Compare(name, "CenterFrequencyRatioNumerator") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    CenterFrequencyRatioNumerator = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (CenterFrequencyRatioNumerator == null || CenterFrequencyRatioNumerator.Length != acVals.Length) 
                        CenterFrequencyRatioNumerator = new int[acVals.Length];
				    for(int nIndex = 0; nIndex < CenterFrequencyRatioNumerator.Length; nIndex++)
					    CenterFrequencyRatioNumerator[nIndex] = Int32.Parse(acVals[nIndex]);
                }
			} 
			else if (String.Compare(name, "ChannelFilterAlpha") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    ChannelFilterAlpha = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (ChannelFilterAlpha == null || ChannelFilterAlpha.Length != acVals.Length) 
                        ChannelFilterAlpha = new double[acVals.Length];
				    for(int nIndex = 0; nIndex < ChannelFilterAlpha.Length; nIndex++)
					    ChannelFilterAlpha[nIndex] = Double.Parse(acVals[nIndex], CultureInfo.InvariantCulture);
                }
			} 
			else if (String.Compare(name, "ChannelFilterBandwidth") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    ChannelFilterBandwidth = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (ChannelFilterBandwidth == null || ChannelFilterBandwidth.Length != acVals.Length) 
                        ChannelFilterBandwidth = new double[acVals.Length];
				    for(int nIndex = 0; nIndex < ChannelFilterBandwidth.Length; nIndex++)
					    ChannelFilterBandwidth[nIndex] = Double.Parse(acVals[nIndex], CultureInfo.InvariantCulture);
                }
			} 
			else if (String.Compare(name, "ChannelFilterDelay") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    ChannelFilterDelay = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (ChannelFilterDelay == null || ChannelFilterDelay.Length != acVals.Length) 
                        ChannelFilterDelay = new double[acVals.Length];
				    for(int nIndex = 0; nIndex < ChannelFilterDelay.Length; nIndex++)
					    ChannelFilterDelay[nIndex] = Double.Parse(acVals[nIndex], CultureInfo.InvariantCulture);
                }
			} 
			else if (String.Compare(name, "ChannelFilterTapCount") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    ChannelFilterTapCount = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (ChannelFilterTapCount == null || ChannelFilterTapCount.Length != acVals.Length) 
                        ChannelFilterTapCount = new int[acVals.Length];
				    for(int nIndex = 0; nIndex < ChannelFilterTapCount.Length; nIndex++)
					    ChannelFilterTapCount[nIndex] = Int32.Parse(acVals[nIndex]);
                }
			} 
			else if (String.Compare(name, "ChannelFilterShape") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    ChannelFilterShape = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (ChannelFilterShape == null || ChannelFilterShape.Length != acVals.Length) 
                        ChannelFilterShape = new ChannelFilterShapeEnum[acVals.Length];
				    for(int nIndex = 0; nIndex < ChannelFilterShape.Length; nIndex++)
					    ChannelFilterShape[nIndex] = (ChannelFilterShapeEnum) Enum.Parse(typeof(ChannelFilterShapeEnum), acVals[nIndex]);
                }
			} 
			else if (String.Compare(name, "ChannelFilterTapsReceiverChA") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    ChannelFilterTapsReceiverChA = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (ChannelFilterTapsReceiverChA == null || ChannelFilterTapsReceiverChA.Length != acVals.Length) 
                        ChannelFilterTapsReceiverChA = new double[acVals.Length];
				    for(int nIndex = 0; nIndex < ChannelFilterTapsReceiverChA.Length; nIndex++)
					    ChannelFilterTapsReceiverChA[nIndex] = Double.Parse(acVals[nIndex], CultureInfo.InvariantCulture);
                }
			} 
			else if (String.Compare(name, "ChannelFilterTapsReceiverChB") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    ChannelFilterTapsReceiverChB = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (ChannelFilterTapsReceiverChB == null || ChannelFilterTapsReceiverChB.Length != acVals.Length) 
                        ChannelFilterTapsReceiverChB = new double[acVals.Length];
				    for(int nIndex = 0; nIndex < ChannelFilterTapsReceiverChB.Length; nIndex++)
					    ChannelFilterTapsReceiverChB[nIndex] = Double.Parse(acVals[nIndex], CultureInfo.InvariantCulture);
                }
			} 
			else if (String.Compare(name, "ContinuousAcqMode") == 0) 
			{
				ContinuousAcqMode = Boolean.Parse(val);
			} 
			else if (String.Compare(name, "DataSourceLocation") == 0) 
			{
                // Null and empty both clear the setting, while whitespace-only text is kept as
                // given, unlike the array settings, which trim before testing for empty.
                if (val == null || val.Length == 0)
                {
				    DataSourceLocation = null;
                }
                else
                {
				    DataSourceLocation = val;
                }
			} 
			else if (String.Compare(name, "DataSourceLocationType") == 0) 
			{
				// This Enum.Parse overload is case-sensitive; an unknown name throws
				// ArgumentException and leaves the setting unchanged.
				DataSourceLocationType = (DataSource.LocationType) Enum.Parse(typeof(DataSource.LocationType), val);
			} 
			else if (String.Compare(name, "DataSourceSimulationType") == 0) 
			{
				DataSourceSimulationType = (DataSource.SimulationType) Enum.Parse(typeof(DataSource.SimulationType), val);
			} 
			else if (String.Compare(name, "ExternalAtten") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    ExternalAtten = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (ExternalAtten == null || ExternalAtten.Length != acVals.Length) 
                        ExternalAtten = new double[acVals.Length];
				    for(int nIndex = 0; nIndex < ExternalAtten.Length; nIndex++)
					    ExternalAtten[nIndex] = Double.Parse(acVals[nIndex], CultureInfo.InvariantCulture);
                }
			} 
			else if (String.Compare(name, "ExternalReferenceFrequency") == 0) 
			{
				// Parsed in the current culture, not the invariant culture the arrays use;
				// ToString writes it the same way, so writing and reading must happen under the
				// same culture.
				ExternalReferenceFrequency = Double.Parse(val);
			} 
			else if (String.Compare(name, "FrequencyReferenceSource") == 0) 
			{
				FrequencyReferenceSource = (FrequencyReferenceType) Enum.Parse(typeof(FrequencyReferenceType), val);
			} 
			else if (String.Compare(name, "GainRange") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    GainRange = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (GainRange == null || GainRange.Length != acVals.Length) 
                        GainRange = new double[acVals.Length];
				    for(int nIndex = 0; nIndex < GainRange.Length; nIndex++)
					    GainRange[nIndex] = Double.Parse(acVals[nIndex], CultureInfo.InvariantCulture);
                }
			} 
			else if (String.Compare(name, "HistogramXCount") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    HistogramXCount = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (HistogramXCount == null || HistogramXCount.Length != acVals.Length) 
                        HistogramXCount = new int[acVals.Length];
				    for(int nIndex = 0; nIndex < HistogramXCount.Length; nIndex++)
					    HistogramXCount[nIndex] = Int32.Parse(acVals[nIndex]);
                }
			} 
			else if (String.Compare(name, "HistogramYCount") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    HistogramYCount = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (HistogramYCount == null || HistogramYCount.Length != acVals.Length) 
                        HistogramYCount = new int[acVals.Length];
				    for(int nIndex = 0; nIndex < HistogramYCount.Length; nIndex++)
					    HistogramYCount[nIndex] = Int32.Parse(acVals[nIndex]);
                }
			} 
			else if (String.Compare(name, "HistogramXGain") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    HistogramXGain = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (HistogramXGain == null || HistogramXGain.Length != acVals.Length) 
                        HistogramXGain = new double[acVals.Length];
				    for(int nIndex = 0; nIndex < HistogramXGain.Length; nIndex++)
					    HistogramXGain[nIndex] = Double.Parse(acVals[nIndex], CultureInfo.InvariantCulture);
                }
			} 
			else if (String.Compare(name, "HistogramYGain") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    HistogramYGain = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (HistogramYGain == null || HistogramYGain.Length != acVals.Length) 
                        HistogramYGain = new double[acVals.Length];
				    for(int nIndex = 0; nIndex < HistogramYGain.Length; nIndex++)
					    HistogramYGain[nIndex] = Double.Parse(acVals[nIndex], CultureInfo.InvariantCulture);
                }
			} 
			else if (String.Compare(name, "InputConfig") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    InputConfig = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (InputConfig == null || InputConfig.Length != acVals.Length) 
                        InputConfig = new InputConfigEnum[acVals.Length];
				    for(int nIndex = 0; nIndex < InputConfig.Length; nIndex++)
					    InputConfig[nIndex] = (InputConfigEnum) Enum.Parse(typeof(InputConfigEnum), acVals[nIndex]);
                }
			} 
			else if (String.Compare(name, "InputImpedance") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    InputImpedance = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (InputImpedance == null || InputImpedance.Length != acVals.Length) 
                        InputImpedance = new InputImpedanceEnum[acVals.Length];
				    for(int nIndex = 0; nIndex < InputImpedance.Length; nIndex++)
					    InputImpedance[nIndex] = (InputImpedanceEnum) Enum.Parse(typeof(InputImpedanceEnum), acVals[nIndex]);
                }
			} 
			else if (String.Compare(name, "InputMode") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    InputMode = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (InputMode == null || InputMode.Length != acVals.Length) 
                        InputMode = new InputModeEnum[acVals.Length];
				    for(int nIndex = 0; nIndex < InputMode.Length; nIndex++)
					    InputMode[nIndex] = (InputModeEnum) Enum.Parse(typeof(InputModeEnum), acVals[nIndex]);
                }
			} 
			else if (String.Compare(name, "LowFreqAnalyzerScaling") == 0) 
			{
				LowFreqAnalyzerScaling = Boolean.Parse(val);
			} 
			else if (String.Compare(name, "OutputDataType") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    OutputDataType = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (OutputDataType == null || OutputDataType.Length != acVals.Length) 
                        OutputDataType = new OutputDataTypeEnum[acVals.Length];
				    for(int nIndex = 0; nIndex < OutputDataType.Length; nIndex++)
					    OutputDataType[nIndex] = (OutputDataTypeEnum) Enum.Parse(typeof(OutputDataTypeEnum), acVals[nIndex]);
                }
			} 
			else if (String.Compare(name, "PhaseShift") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    PhaseShift = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (PhaseShift == null || PhaseShift.Length != acVals.Length) 
                        PhaseShift = new double[acVals.Length];
				    for(int nIndex = 0; nIndex < PhaseShift.Length; nIndex++)
					    PhaseShift[nIndex] = Double.Parse(acVals[nIndex], CultureInfo.InvariantCulture);
                }
			} 
			else if (String.Compare(name, "RecycleData") == 0) 
			{
				RecycleData = (OffLowMedHigh) Enum.Parse(typeof(OffLowMedHigh), val);
			} 
			else if (String.Compare(name, "SampleRate") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    SampleRate = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (SampleRate == null || SampleRate.Length != acVals.Length) 
                        SampleRate = new double[acVals.Length];
				    for(int nIndex = 0; nIndex < SampleRate.Length; nIndex++)
					    SampleRate[nIndex] = Double.Parse(acVals[nIndex], CultureInfo.InvariantCulture);
                }
			} 
			else if (String.Compare(name, "Skew") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    Skew = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (Skew == null || Skew.Length != acVals.Length) 
                        Skew = new double[acVals.Length];
				    for(int nIndex = 0; nIndex < Skew.Length; nIndex++)
					    Skew[nIndex] = Double.Parse(acVals[nIndex], CultureInfo.InvariantCulture);
                }
			} 
			else if (String.Compare(name, "Trigger1Output") == 0) 
			{
				Trigger1Output = (TriggerOutType) Enum.Parse(typeof(TriggerOutType), val);
			} 
			else if (String.Compare(name, "Trigger1OutputPolarity") == 0) 
			{
				Trigger1OutputPolarity = (TriggerOutPolarity) Enum.Parse(typeof(TriggerOutPolarity), val);
			} 
			else if (String.Compare(name, "Trigger2Output") == 0) 
			{
				Trigger2Output = (TriggerOutType) Enum.Parse(typeof(TriggerOutType), val);
			} 
			else if (String.Compare(name, "Trigger2OutputPolarity") == 0) 
			{
				Trigger2OutputPolarity = (TriggerOutPolarity) Enum.Parse(typeof(TriggerOutPolarity), val);
			} 
			else if (String.Compare(name, "TriggerDelay") == 0) 
			{
				// Exponent forms such as 1E-06, which the default double formatting produces for
				// small delays, parse back because the default number style allows exponents.
				TriggerDelay = Double.Parse(val);
			} 
			else if (String.Compare(name, "TriggerHoldoff") == 0) 
			{
				TriggerHoldoff = Double.Parse(val);
			} 
			else if (String.Compare(name, "TriggerLevel") == 0) 
			{
				TriggerLevel = Double.Parse(val);
			} 
			else if (String.Compare(name, "TriggerLevelStable") == 0) 
			{
				TriggerLevelStable = Double.Parse(val);
			} 
			else if (String.Compare(name, "TriggerMode") == 0) 
			{
				TriggerMode = (TriggerModeEnum) Enum.Parse(typeof(TriggerModeEnum), val);
			} 
			else if (String.Compare(name, "TriggerPeriod") == 0) 
			{
				// Int32.Parse throws OverflowException beyond the Int32 range and FormatException
				// for a fractional value such as 2.5.
				TriggerPeriod = Int32.Parse(val);
			} 
			else if (String.Compare(name, "TriggerPeriodTimeShiftIncrement") == 0) 
			{
				TriggerPeriodTimeShiftIncrement = Double.Parse(val);
			} 
			else if (String.Compare(name, "TriggerSlope") == 0) 
			{
				TriggerSlope = (TriggerSlope) Enum.Parse(typeof(TriggerSlope), val);
			} 
			else if (String.Compare(name, "TriggerSource") == 0) 
			{
				TriggerSource = (TriggerSource) Enum.Parse(typeof(TriggerSource), val);
			} 
			else if (String.Compare(name, "TriggerTimeout") == 0) 
			{
				TriggerTimeout = Double.Parse(val);
			} 
			else if (String.Compare(name, "ResourceHandle") == 0) 
			{
				// new Guid accepts the hyphenated form that ToString writes; blank or malformed
				// text throws FormatException rather than clearing the handle.
				ResourceHandle = new Guid(val);
			} 
			else if (String.Compare(name, "DeepCapture") == 0) 
			{
				DeepCapture = Boolean.Parse(val);
			} 
			else if (String.Compare(name, "DataFormat") == 0) 
			{
				DataFormat = (DataFormat) Enum.Parse(typeof(DataFormat), val);
			} 
			else if (String.Compare(name, "ExternalReferenceLockBWType") == 0) 
			{
				ExternalReferenceLockBWType = (ExternalReferenceLockBWType) Enum.Parse(typeof(ExternalReferenceLockBWType), val);
			} 
			else if (String.Compare(name, "CaptureID") == 0) 
			{
				// Parsed like ResourceHandle, so blank text throws instead of clearing the ID.
				CaptureID = new Guid(val);
			} 
			else if (String.Compare(name, "CaptureName") == 0) 
			{
                if (val == null || val.Length == 0)
                {
				    CaptureName = null;
                }
                else
                {
				    CaptureName = val;
                }
			} 
			else if (String.Compare(name, "CaptureBitPacking") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    CaptureBitPacking = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (CaptureBitPacking == null || CaptureBitPacking.Length != acVals.Length) 
                        CaptureBitPacking = new CaptureBitPackingEnum[acVals.Length];
				    for(int nIndex = 0; nIndex < CaptureBitPacking.Length; nIndex++)
					    CaptureBitPacking[nIndex] = (CaptureBitPackingEnum) Enum.Parse(typeof(CaptureBitPackingEnum), acVals[nIndex]);
                }
			} 
			else if (String.Compare(name, "ChannelFilterMode") == 0) 
			{
                if (val.Trim() == String.Empty)
                {
                    ChannelFilterMode = null;
                }
                else
                {
				    string[] acVals = val.Split(new char[]{','});
                    if (ChannelFilterMode == null || ChannelFilterMode.Length != acVals.Length) 
                        ChannelFilterMode = new ChannelFilterTapMode[acVals.Length];
				    for(int nIndex = 0; nIndex < ChannelFilterMode.Length; nIndex++)
					    ChannelFilterMode[nIndex] = (ChannelFilterTapMode) Enum.Parse(typeof(ChannelFilterTapMode), acVals[nIndex]);
                }
			} 
		}
        #endregion ParsePropertyFromString

        #region ToString
        /// <summary>
        /// Writes one Name=value line per setting, each ended with Environment.NewLine by
        /// AppendLine, in field order and with the names ParsePropertyFromString accepts. Arrays
        /// become comma-separated lists, and a null array, an empty array and a null string all
        /// leave nothing after the equals sign. DataMarshallingObject and base-class state are not
        /// written.
        /// </summary>
        public override string ToString()
        {
			StringBuilder result = new StringBuilder();
            // Null and empty arrays both produce "AccumulationMode="; parsing that line gives
            // null, so an empty array comes back as null after a round trip.
            if (AccumulationMode == null)
            {
            	result.AppendLine("AccumulationMode=");
            }
            else
            {
                result.Append("AccumulationMode=");
                for(int nIndex = 0; nIndex < AccumulationMode.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + AccumulationMode[nIndex].ToString());
                // Ends the line begun by the Append calls above.
                result.AppendLine("");
            }
				// Concatenation formats bools as True or False, which Boolean.Parse reads back.
				result.AppendLine("ADCDirect=" + ADCDirect);
				result.AppendLine("ADCDither=" + ADCDither);
            if (BlocksPerCapture == null)
            {
            	result.AppendLine("BlocksPerCapture=");
            }
            else
            {
                result.Append("BlocksPerCapture=");
                for(int nIndex = 0; nIndex < BlocksPerCapture.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + BlocksPerCapture[nIndex].ToString());
                result.AppendLine("");
            }
            if (BlockSize == null)
            {
            	result.AppendLine("BlockSize=");
            }
            else
            {
                result.Append("BlockSize=");
                for(int nIndex = 0; nIndex < BlockSize.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + BlockSize[nIndex].ToString());
                result.AppendLine("");
            }
            if (CenterFrequency == null)
            {
            	result.AppendLine("CenterFrequency=");
            }
            else
            {
                result.Append("CenterFrequency=");
                for(int nIndex = 0; nIndex < CenterFrequency.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + CenterFrequency[nIndex].ToString(CultureInfo.InvariantCulture));
                result.AppendLine("");
            }
            if (CenterFrequencyRatioDenominator == null)
            {
            	result.AppendLine("CenterFrequencyRatioDenominator=");
            }
            else
            {
                result.Append("CenterFrequencyRatioDenominator=");
                for(int nIndex = 0; nIndex < CenterFrequencyRatioDenominator.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + CenterFrequencyRatioDenominator[nIndex].ToString());
                result.AppendLine("");
            }
            if (CenterFrequencyRatioNumerator == null)
            {
            	result.AppendLine("CenterFrequencyRatioNumerator=");
            }
            else
            {
                result.Append("CenterFrequencyRatioNumerator=");
                for(int nIndex = 0; nIndex < CenterFrequencyRatioNumerator.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + CenterFrequencyRatioNumerator[nIndex].ToString());
                result.AppendLine("");
            }
            if (ChannelFilterAlpha == null)
            {
            	result.AppendLine("ChannelFilterAlpha=");
            }
            else
            {
                result.Append("ChannelFilterAlpha=");
                for(int nIndex = 0; nIndex < ChannelFilterAlpha.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + ChannelFilterAlpha[nIndex].ToString(CultureInfo.InvariantCulture));
                result.AppendLine("");
            }
            if (ChannelFilterBandwidth == null)
            {
            	result.AppendLine("ChannelFilterBandwidth=");
            }
            else
            {
                result.Append("ChannelFilterBandwidth=");
                for(int nIndex = 0; nIndex < ChannelFilterBandwidth.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + ChannelFilterBandwidth[nIndex].ToString(CultureInfo.InvariantCulture));
                result.AppendLine("");
            }
            if (ChannelFilterDelay == null)
            {
            	result.AppendLine("ChannelFilterDelay=");
            }
            else
            {
                result.Append("ChannelFilterDelay=");
                for(int nIndex = 0; nIndex < ChannelFilterDelay.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + ChannelFilterDelay[nIndex].ToString(CultureInfo.InvariantCulture));
                result.AppendLine("");
            }
            if (ChannelFilterTapCount == null)
            {
            	result.AppendLine("ChannelFilterTapCount=");
            }
            else
            {
                result.Append("ChannelFilterTapCount=");
                for(int nIndex = 0; nIndex < ChannelFilterTapCount.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + ChannelFilterTapCount[nIndex].ToString());
                result.AppendLine("");
            }
            if (ChannelFilterShape == null)
            {
            	result.AppendLine("ChannelFilterShape=");
            }
            else
            {
                result.Append("ChannelFilterShape=");
                for(int nIndex = 0; nIndex < ChannelFilterShape.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + ChannelFilterShape[nIndex].ToString());
                result.AppendLine("");
            }
            if (ChannelFilterTapsReceiverChA == null)
            {
            	result.AppendLine("ChannelFilterTapsReceiverChA=");
            }
            else
            {
                result.Append("ChannelFilterTapsReceiverChA=");
                for(int nIndex = 0; nIndex < ChannelFilterTapsReceiverChA.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + ChannelFilterTapsReceiverChA[nIndex].ToString(CultureInfo.InvariantCulture));
                result.AppendLine("");
            }
            if (ChannelFilterTapsReceiverChB == null)
            {
            	result.AppendLine("ChannelFilterTapsReceiverChB=");
            }
            else
            {
                result.Append("ChannelFilterTapsReceiverChB=");
                for(int nIndex = 0; nIndex < ChannelFilterTapsReceiverChB.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + ChannelFilterTapsReceiverChB[nIndex].ToString(CultureInfo.InvariantCulture));
                result.AppendLine("");
            }
				result.AppendLine("ContinuousAcqMode=" + ContinuousAcqMode);
            if (DataSourceLocation == null)
            {
                result.AppendLine("DataSourceLocation=");
            }
            else
            {
				// Written verbatim, with no quoting or escaping.
				result.AppendLine("DataSourceLocation=" + DataSourceLocation);
            }
				result.AppendLine("DataSourceLocationType=" + DataSourceLocationType);
				result.AppendLine("DataSourceSimulationType=" + DataSourceSimulationType);
            if (ExternalAtten == null)
            {
            	result.AppendLine("ExternalAtten=");
            }
            else
            {
                result.Append("ExternalAtten=");
                for(int nIndex = 0; nIndex < ExternalAtten.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + ExternalAtten[nIndex].ToString(CultureInfo.InvariantCulture));
                result.AppendLine("");
            }
				// Concatenation formats the double in the current culture with its default format;
				// the matching parse uses the same culture.
				result.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency);
				result.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource);
            if (GainRange == null)
            {
            	result.AppendLine("GainRange=");
            }
            else
            {
                result.Append("GainRange=");
                for(int nIndex = 0; nIndex < GainRange.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + GainRange[nIndex].ToString(CultureInfo.InvariantCulture));
                result.AppendLine("");
            }
            if (HistogramXCount == null)
            {
            	result.AppendLine("HistogramXCount=");
            }
            else
            {
                result.Append("HistogramXCount=");
                for(int nIndex = 0; nIndex < HistogramXCount.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + HistogramXCount[nIndex].ToString());
                result.AppendLine("");
            }
            if (HistogramYCount == null)
            {
            	result.AppendLine("HistogramYCount=");
            }
            else
            {
                result.Append("HistogramYCount=");
                for(int nIndex = 0; nIndex < HistogramYCount.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + HistogramYCount[nIndex].ToString());
                result.AppendLine("");
            }
            if (HistogramXGain == null)
            {
            	result.AppendLine("HistogramXGain=");
            }
            else
            {
                result.Append("HistogramXGain=");
                for(int nIndex = 0; nIndex < HistogramXGain.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + HistogramXGain[nIndex].ToString(CultureInfo.InvariantCulture));
                result.AppendLine("");
            }
            if (HistogramYGain == null)
            {
            	result.AppendLine("HistogramYGain=");
            }
            else
            {
                result.Append("HistogramYGain=");
                for(int nIndex = 0; nIndex < HistogramYGain.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + HistogramYGain[nIndex].ToString(CultureInfo.InvariantCulture));
                result.AppendLine("");
            }
            if (InputConfig == null)
            {
            	result.AppendLine("InputConfig=");
            }
            else
            {
                result.Append("InputConfig=");
                for(int nIndex = 0; nIndex < InputConfig.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + InputConfig[nIndex].ToString());
                result.AppendLine("");
            }
            if (InputImpedance == null)
            {
            	result.AppendLine("InputImpedance=");
            }
            else
            {
                result.Append("InputImpedance=");
                for(int nIndex = 0; nIndex < InputImpedance.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + InputImpedance[nIndex].ToString());
                result.AppendLine("");
            }
            if (InputMode == null)
            {
            	result.AppendLine("InputMode=");
            }
            else
            {
                result.Append("InputMode=");
                for(int nIndex = 0; nIndex < InputMode.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + InputMode[nIndex].ToString());
                result.AppendLine("");
            }
				result.AppendLine("LowFreqAnalyzerScaling=" + LowFreqAnalyzerScaling);
            if (OutputDataType == null)
            {
            	result.AppendLine("OutputDataType=");
            }
            else
            {
                result.Append("OutputDataType=");
                for(int nIndex = 0; nIndex < OutputDataType.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + OutputDataType[nIndex].ToString());
                result.AppendLine("");
            }
            if (PhaseShift == null)
            {
            	result.AppendLine("PhaseShift=");
            }
            else
            {
                result.Append("PhaseShift=");
                for(int nIndex = 0; nIndex < PhaseShift.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + PhaseShift[nIndex].ToString(CultureInfo.InvariantCulture));
                result.AppendLine("");
            }
				result.AppendLine("RecycleData=" + RecycleData);
            if (SampleRate == null)
            {
            	result.AppendLine("SampleRate=");
            }
            else
            {
                result.Append("SampleRate=");
                for(int nIndex = 0; nIndex < SampleRate.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + SampleRate[nIndex].ToString(CultureInfo.InvariantCulture));
                result.AppendLine("");
            }
            if (Skew == null)
            {
            	result.AppendLine("Skew=");
            }
            else
            {
                result.Append("Skew=");
                for(int nIndex = 0; nIndex < Skew.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + Skew[nIndex].ToString(CultureInfo.InvariantCulture));
                result.AppendLine("");
            }
				result.AppendLine("Trigger1Output=" + Trigger1Output);
				result.AppendLine("Trigger1OutputPolarity=" + Trigger1OutputPolarity);
				result.AppendLine("Trigger2Output=" + Trigger2Output);
				result.AppendLine("Trigger2OutputPolarity=" + Trigger2OutputPolarity);
				result.AppendLine("TriggerDelay=" + TriggerDelay);
				result.AppendLine("TriggerHoldoff=" + TriggerHoldoff);
				result.AppendLine("TriggerLevel=" + TriggerLevel);
				result.AppendLine("TriggerLevelStable=" + TriggerLevelStable);
				result.AppendLine("TriggerMode=" + TriggerMode);
				result.AppendLine("TriggerPeriod=" + TriggerPeriod);
				result.AppendLine("TriggerPeriodTimeShiftIncrement=" + TriggerPeriodTimeShiftIncrement);
				result.AppendLine("TriggerSlope=" + TriggerSlope);
				result.AppendLine("TriggerSource=" + TriggerSource);
				result.AppendLine("TriggerTimeout=" + TriggerTimeout);
				// Concatenating a Guid gives the hyphenated 32-digit form that new Guid reads
				// back.
				result.AppendLine("ResourceHandle=" + ResourceHandle);
				result.AppendLine("DeepCapture=" + DeepCapture);
				result.AppendLine("DataFormat=" + DataFormat);
			    result.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType);
				result.AppendLine("CaptureID=" + CaptureID);
            if (CaptureName == null)
            {
                result.AppendLine("CaptureName=");
            }
            else
            {
				result.AppendLine("CaptureName=" + CaptureName);
            }
            if (CaptureBitPacking == null)
            {
            	result.AppendLine("CaptureBitPacking=");
            }
            else
            {
                result.Append("CaptureBitPacking=");
                for(int nIndex = 0; nIndex < CaptureBitPacking.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + CaptureBitPacking[nIndex].ToString());
                result.AppendLine("");
            }
            if (ChannelFilterMode == null)
            {
            	result.AppendLine("ChannelFilterMode=");
            }
            else
            {
                result.Append("ChannelFilterMode=");
                for(int nIndex = 0; nIndex < ChannelFilterMode.Length; nIndex++)
                    result.Append((nIndex > 0 ? "," : "") + ChannelFilterMode[nIndex].ToString());
                result.AppendLine("");
            }
            return result.ToString();
        }
        #endregion ToString

        #region Clone
        /// <summary>
        /// Starts from MemberwiseClone, which copies every field including base-class fields, then
        /// gives the copy its own arrays so later element edits on either object stay separate.
        /// Strings are immutable, so sharing them is harmless, and DataMarshallingObject is
        /// replaced by whatever its own Clone returns. The level self references are repointed at
        /// the copy, and a level that is null stays null.
        /// </summary>
        public override object Clone()
        {
            BBIQParameters obj = base.MemberwiseClone() as BBIQParameters;
            // MemberwiseClone copied the reference to the source object, so without this the
            // copy's BBIQParams would return the original.
            obj.m_BBIQParams = obj;
            // A level absent from the source stays null on the copy, because MemberwiseClone
            // already copied the null; only present levels are repointed.
            if (m_BBIQParams1 != null) obj.m_BBIQParams1 = obj;
            if (m_BBIQParams2 != null) obj.m_BBIQParams2 = obj;
            if (m_BBIQParams3 != null) obj.m_BBIQParams3 = obj;
            if (AccumulationMode != null)
            {
                // Assigned through the virtual property, so a subclass override of the setter also
                // runs for the copy.
                obj.AccumulationMode = new AccumulationModeEnum[AccumulationMode.Length];
                // Array.Copy copies element values; the elements here are enums, ints or doubles,
                // so the copy shares nothing with the source.
                Array.Copy(AccumulationMode, obj.AccumulationMode, AccumulationMode.Length);
            }
            if (BlocksPerCapture != null)
            {
                obj.BlocksPerCapture = new int[BlocksPerCapture.Length];
                Array.Copy(BlocksPerCapture, obj.BlocksPerCapture, BlocksPerCapture.Length);
            }
            if (BlockSize != null)
            {
                obj.BlockSize = new int[BlockSize.Length];
                Array.Copy(BlockSize, obj.BlockSize, BlockSize.Length);
            }
            if (CenterFrequency != null)
            {
                obj.CenterFrequency = new double[CenterFrequency.Length];
                Array.Copy(CenterFrequency, obj.CenterFrequency, CenterFrequency.Length);
            }
            if (CenterFrequencyRatioDenominator != null)
            {
                obj.CenterFrequencyRatioDenominator = new int[CenterFrequencyRatioDenominator.Length];
                Array.Copy(CenterFrequencyRatioDenominator, obj.CenterFrequencyRatioDenominator, CenterFrequencyRatioDenominator.Length);
            }
            if (CenterFrequencyRatioNumerator != null)
            {
                obj.CenterFrequencyRatioNumerator = new int[CenterFrequencyRatioNumerator.Length];
                Array.Copy(CenterFrequencyRatioNumerator, obj.CenterFrequencyRatioNumerator, CenterFrequencyRatioNumerator.Length);
            }
            if (ChannelFilterAlpha != null)
            {
                obj.ChannelFilterAlpha = new double[ChannelFilterAlpha.Length];
                Array.Copy(ChannelFilterAlpha, obj.ChannelFilterAlpha, ChannelFilterAlpha.Length);
            }
            if (ChannelFilterBandwidth != null)
            {
                obj.ChannelFilterBandwidth = new double[ChannelFilterBandwidth.Length];
                Array.Copy(ChannelFilterBandwidth, obj.ChannelFilterBandwidth, ChannelFilterBandwidth.Length);
            }
            if (ChannelFilterDelay != null)
            {
                obj.ChannelFilterDelay = new double[ChannelFilterDelay.Length];
                Array.Copy(ChannelFilterDelay, obj.ChannelFilterDelay, ChannelFilterDelay.Length);
            }
            if (ChannelFilterTapCount != null)
            {
                obj.ChannelFilterTapCount = new int[ChannelFilterTapCount.Length];
                Array.Copy(ChannelFilterTapCount, obj.ChannelFilterTapCount, ChannelFilterTapCount.Length);
            }
            if (ChannelFilterShape != null)
            {
                obj.ChannelFilterShape = new ChannelFilterShapeEnum[ChannelFilterShape.Length];
                Array.Copy(ChannelFilterShape, obj.ChannelFilterShape, ChannelFilterShape.Length);
            }
            if (ChannelFilterTapsReceiverChA != null)
            {
                obj.ChannelFilterTapsReceiverChA = new double[ChannelFilterTapsReceiverChA.Length];
                Array.Copy(ChannelFilterTapsReceiverChA, obj.ChannelFilterTapsReceiverChA, ChannelFilterTapsReceiverChA.Length);
            }
            if (ChannelFilterTapsReceiverChB != null)
            {
                obj.ChannelFilterTapsReceiverChB = new double[ChannelFilterTapsReceiverChB.Length];
                Array.Copy(ChannelFilterTapsReceiverChB, obj.ChannelFilterTapsReceiverChB, ChannelFilterTapsReceiverChB.Length);
            }
            // string.Clone returns the same instance; since strings cannot be modified, sharing it
            // does not link the two objects.
            if (DataSourceLocation != null)
                obj.DataSourceLocation = DataSourceLocation.Clone() as string;
            if (ExternalAtten != null)
            {
                obj.ExternalAtten = new double[ExternalAtten.Length];
                Array.Copy(ExternalAtten, obj.ExternalAtten, ExternalAtten.Length);
            }
            if (GainRange != null)
            {
                obj.GainRange = new double[GainRange.Length];
                Array.Copy(GainRange, obj.GainRange, GainRange.Length);
            }
            if (HistogramXCount != null)
            {
                obj.HistogramXCount = new int[HistogramXCount.Length];
                Array.Copy(HistogramXCount, obj.HistogramXCount, HistogramXCount.Length);
            }
            if (HistogramYCount != null)
            {
                obj.HistogramYCount = new int[HistogramYCount.Length];
                Array.Copy(HistogramYCount, obj.HistogramYCount, HistogramYCount.Length);
            }
            if (HistogramXGain != null)
            {
                obj.HistogramXGain = new double[HistogramXGain.Length];
                Array.Copy(HistogramXGain, obj.HistogramXGain, HistogramXGain.Length);
            }
            if (HistogramYGain != null)
            {
                obj.HistogramYGain = new double[HistogramYGain.Length];
                Array.Copy(HistogramYGain, obj.HistogramYGain, HistogramYGain.Length);
            }
            if (InputConfig != null)
            {
                obj.InputConfig = new InputConfigEnum[InputConfig.Length];
                Array.Copy(InputConfig, obj.InputConfig, InputConfig.Length);
            }
            if (InputImpedance != null)
            {
                obj.InputImpedance = new InputImpedanceEnum[InputImpedance.Length];
                Array.Copy(InputImpedance, obj.InputImpedance, InputImpedance.Length);
            }
            if (InputMode != null)
            {
                obj.InputMode = new InputModeEnum[InputMode.Length];
                Array.Copy(InputMode, obj.InputMode, InputMode.Length);
            }
            if (OutputDataType != null)
            {
                obj.OutputDataType = new OutputDataTypeEnum[OutputDataType.Length];
                Array.Copy(OutputDataType, obj.OutputDataType, OutputDataType.Length);
            }
            if (PhaseShift != null)
            {
                obj.PhaseShift = new double[PhaseShift.Length];
                Array.Copy(PhaseShift, obj.PhaseShift, PhaseShift.Length);
            }
            if (SampleRate != null)
            {
                obj.SampleRate = new double[SampleRate.Length];
                Array.Copy(SampleRate, obj.SampleRate, SampleRate.Length);
            }
            if (Skew != null)
            {
                obj.Skew = new double[Skew.Length];
                Array.Copy(Skew, obj.Skew, Skew.Length);
            }
            if (CaptureName != null)
                obj.CaptureName = CaptureName.Clone() as string;
            if (CaptureBitPacking != null)
            {
                obj.CaptureBitPacking = new CaptureBitPackingEnum[CaptureBitPacking.Length];
                Array.Copy(CaptureBitPacking, obj.CaptureBitPacking, CaptureBitPacking.Length);
            }
            // If that Clone returned some other type, the as-cast would store null on the copy.
            if (DataMarshallingObject != null)
                obj.DataMarshallingObject = DataMarshallingObject.Clone() as PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject;
            if (ChannelFilterMode != null)
            {
                obj.ChannelFilterMode = new ChannelFilterTapMode[ChannelFilterMode.Length];
                Array.Copy(ChannelFilterMode, obj.ChannelFilterMode, ChannelFilterMode.Length);
            }

            // Returned as object to match the base signature; callers cast back to BBIQParameters.
            return obj;
        }
        #endregion Clone

        #region Constructors
        /// <summary>
        /// Marks all four interface levels as present by pointing each reference at the new object.
        /// Every setting keeps its type default, so arrays start as null and ToString writes them
        /// with empty values.
        /// </summary>
        public BBIQParameters() 
        {
            m_BBIQParams = this;
            m_BBIQParams1 = this;
            m_BBIQParams2 = this;
            m_BBIQParams3 = this;
        }
        #endregion Constructors

        #region Constructor and Serialization methods (BBIQParameters)

        /// <summary>
        /// The base constructor is called prior to this one, if GetObjectData has not been called, no serialization
        /// will take place.  This constructor will call the base constructor and continue with this serialization
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        public BBIQParameters(SerializationInfo info, StreamingContext context): base(info, context)
        {
			// Only the base level is marked unconditionally; the higher levels are marked inside
			// the try blocks below once their keys are read.
			m_BBIQParams = this;
            // Keys carry the BBIQParameters+ prefix, which keeps them apart from keys the base
            // class stores in the same SerializationInfo. The base-level keys are read without a
            // fallback, so a stream missing any of them throws SerializationException out of the
            // constructor.
            m_AccumulationMode = (AccumulationModeEnum[]) info.GetValue("BBIQParameters+m_AccumulationMode", typeof(AccumulationModeEnum[]));
            m_ADCDirect = (bool) info.GetValue("BBIQParameters+m_ADCDirect", typeof(bool));
            m_ADCDither = (bool) info.GetValue("BBIQParameters+m_ADCDither", typeof(bool));
            m_BlocksPerCapture = (int[]) info.GetValue("BBIQParameters+m_BlocksPerCapture", typeof(int[]));
            m_BlockSize = (int[]) info.GetValue("BBIQParameters+m_BlockSize", typeof(int[]));
            m_CenterFrequency = (double[]) info.GetValue("BBIQParameters+m_CenterFrequency", typeof(double[]));
            m_CenterFrequencyRatioDenominator = (int[]) info.GetValue("BBIQParameters+m_CenterFrequencyRatioDenominator", typeof(int[]));
            m_CenterFrequencyRatioNumerator = (int[]) info.GetValue("BBIQParameters+m_CenterFrequencyRatioNumerator", typeof(int[]));
            m_ChannelFilterAlpha = (double[]) info.GetValue("BBIQParameters+m_ChannelFilterAlpha", typeof(double[]));
            m_ChannelFilterBandwidth = (double[]) info.GetValue("BBIQParameters+m_ChannelFilterBandwidth", typeof(double[]));
            m_ChannelFilterDelay = (double[]) info.GetValue("BBIQParameters+m_ChannelFilterDelay", typeof(double[]));
            m_ChannelFilterTapCount = (int[]) info.GetValue("BBIQParameters+m_ChannelFilterTapCount", typeof(int[]));
            m_ChannelFilterShape = (ChannelFilterShapeEnum[]) info.GetValue("BBIQParameters+m_ChannelFilterShape", typeof(ChannelFilterShapeEnum[]));
            m_ChannelFilterTapsReceiverChA = (double[]) info.GetValue("BBIQParameters+m_ChannelFilterTapsReceiverChA", typeof(double[]));
            m_ChannelFilterTapsReceiverChB = (double[]) info.GetValue("BBIQParameters+m_ChannelFilterTapsReceiverChB", typeof(double[]));
            m_ContinuousAcqMode = (bool) info.GetValue("BBIQParameters+m_ContinuousAcqMode", typeof(bool));
            m_DataSourceLocation = (string) info.GetValue("BBIQParameters+m_DataSourceLocation", typeof(string));
            m_DataSourceLocationType = (DataSource.LocationType) info.GetValue("BBIQParameters+m_DataSourceLocationType", typeof(DataSource.LocationType));
            m_DataSourceSimulationType = (DataSource.SimulationType) info.GetValue("BBIQParameters+m_DataSourceSimulationType", typeof(DataSource.SimulationType));
            m_ExternalAtten = (double[]) info.GetValue("BBIQParameters+m_ExternalAtten", typeof(double[]));
            m_ExternalReferenceFrequency = (double) info.GetValue("BBIQParameters+m_ExternalReferenceFrequency", typeof(double));
            m_FrequencyReferenceSource = (FrequencyReferenceType) info.GetValue("BBIQParameters+m_FrequencyReferenceSource", typeof(FrequencyReferenceType));
            m_GainRange = (double[]) info.GetValue("BBIQParameters+m_GainRange", typeof(double[]));
            m_HistogramXCount = (int[]) info.GetValue("BBIQParameters+m_HistogramXCount", typeof(int[]));
            m_HistogramYCount = (int[]) info.GetValue("BBIQParameters+m_HistogramYCount", typeof(int[]));
            m_HistogramXGain = (double[]) info.GetValue("BBIQParameters+m_HistogramXGain", typeof(double[]));
            m_HistogramYGain = (double[]) info.GetValue("BBIQParameters+m_HistogramYGain", typeof(double[]));
            m_InputConfig = (InputConfigEnum[]) info.GetValue("BBIQParameters+m_InputConfig", typeof(InputConfigEnum[]));
            m_InputImpedance = (InputImpedanceEnum[]) info.GetValue("BBIQParameters+m_InputImpedance", typeof(InputImpedanceEnum[]));
            m_InputMode = (InputModeEnum[]) info.GetValue("BBIQParameters+m_InputMode", typeof(InputModeEnum[]));
            m_LowFreqAnalyzerScaling = (bool) info.GetValue("BBIQParameters+m_LowFreqAnalyzerScaling", typeof(bool));
            m_OutputDataType = (OutputDataTypeEnum[]) info.GetValue("BBIQParameters+m_OutputDataType", typeof(OutputDataTypeEnum[]));
            m_PhaseShift = (double[]) info.GetValue("BBIQParameters+m_PhaseShift", typeof(double[]));
            m_RecycleData = (OffLowMedHigh) info.GetValue("BBIQParameters+m_RecycleData", typeof(OffLowMedHigh));
            m_SampleRate = (double[]) info.GetValue("BBIQParameters+m_SampleRate", typeof(double[]));
            m_Skew = (double[]) info.GetValue("BBIQParameters+m_Skew", typeof(double[]));
            m_Trigger1Output = (TriggerOutType) info.GetValue("BBIQParameters+m_Trigger1Output", typeof(TriggerOutType));
            m_Trigger1OutputPolarity = (TriggerOutPolarity) info.GetValue("BBIQParameters+m_Trigger1OutputPolarity", typeof(TriggerOutPolarity));
            m_Trigger2Output = (TriggerOutType) info.GetValue("BBIQParameters+m_Trigger2Output", typeof(TriggerOutType));
            m_Trigger2OutputPolarity = (TriggerOutPolarity) info.GetValue("BBIQParameters+m_Trigger2OutputPolarity", typeof(TriggerOutPolarity));
            m_TriggerDelay = (double) info.GetValue("BBIQParameters+m_TriggerDelay", typeof(double));
            m_TriggerHoldoff = (double) info.GetValue("BBIQParameters+m_TriggerHoldoff", typeof(double));
            m_TriggerLevel = (double) info.GetValue("BBIQParameters+m_TriggerLevel", typeof(double));
            m_TriggerLevelStable = (double) info.GetValue("BBIQParameters+m_TriggerLevelStable", typeof(double));
            m_TriggerMode = (TriggerModeEnum) info.GetValue("BBIQParameters+m_TriggerMode", typeof(TriggerModeEnum));
            m_TriggerPeriod = (int) info.GetValue("BBIQParameters+m_TriggerPeriod", typeof(int));
            m_TriggerPeriodTimeShiftIncrement = (double) info.GetValue("BBIQParameters+m_TriggerPeriodTimeShiftIncrement", typeof(double));
            m_TriggerSlope = (TriggerSlope) info.GetValue("BBIQParameters+m_TriggerSlope", typeof(TriggerSlope));
            m_TriggerSource = (TriggerSource) info.GetValue("BBIQParameters+m_TriggerSource", typeof(TriggerSource));
            m_TriggerTimeout = (double) info.GetValue("BBIQParameters+m_TriggerTimeout", typeof(double));
            m_ResourceHandle = (Guid) info.GetValue("BBIQParameters+m_ResourceHandle", typeof(Guid));
            m_DeepCapture = (bool) info.GetValue("BBIQParameters+m_DeepCapture", typeof(bool));
            m_DataFormat = (DataFormat) info.GetValue("BBIQParameters+m_DataFormat", typeof(DataFormat));
            // IBBIQParams1 keys are read as a group: if any one is missing or cannot be cast, the
            // catch replaces all four with fallbacks and leaves the level marked absent, even for
            // values read successfully before the failure.
            try
            {
                m_ExternalReferenceLockBWType = (ExternalReferenceLockBWType) info.GetValue("BBIQParameters+m_ExternalReferenceLockBWType", typeof(ExternalReferenceLockBWType));
                m_CaptureID = (Guid) info.GetValue("BBIQParameters+m_CaptureID", typeof(Guid));
                m_CaptureName = (string) info.GetValue("BBIQParameters+m_CaptureName", typeof(string));
                m_CaptureBitPacking = (CaptureBitPackingEnum[]) info.GetValue("BBIQParameters+m_CaptureBitPacking", typeof(CaptureBitPackingEnum[]));
                m_BBIQParams1 = this;
            }
            catch
            {
                // Null tells users of BBIQParams1 that this level was not in the stream, while the
                // fallback values below still give the properties usable contents.
                m_BBIQParams1 = null;
                m_ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
                m_CaptureID = Guid.Empty;
                m_CaptureName = "";
                // Two entries, both Pack64Bits, whatever length the array had on the writing side.
                m_CaptureBitPacking = new CaptureBitPackingEnum[] {CaptureBitPackingEnum.Pack64Bits,CaptureBitPackingEnum.Pack64Bits};
            }
            // Same pattern for IBBIQParams2: on failure the level is marked absent and a default
            // DataMarshallingObject is created, so the property holds an instance rather than null
            // in that case.
            try
            {
                m_DataMarshallingObject = (PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject) info.GetValue("BBIQParameters+m_DataMarshallingObject", typeof(PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject));
                m_BBIQParams2 = this;
            }
            catch
            {
                m_BBIQParams2 = null;
                m_DataMarshallingObject = new PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject();
            }
            try
            {
                // A present key holding null is accepted and marks the level present with a null
                // array; only a missing key or a value of the wrong type takes the fallback.
                m_ChannelFilterMode = (ChannelFilterTapMode[]) info.GetValue("BBIQParameters+m_ChannelFilterMode", typeof(ChannelFilterTapMode[]));
                m_BBIQParams3 = this;
            }
            catch
            {
                m_BBIQParams3 = null;
                // Two entries holding the enum value 0, like the two-entry fallback used for
                // CaptureBitPacking.
                m_ChannelFilterMode = new ChannelFilterTapMode[2];
            }
        }

        /// <summary>
        /// Get all serializable object as key value pair
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Declared with new, yet the formatter still calls it: the class lists ISerializable
            // again, so the interface maps to this public method. A call through a
            // PhysicsParameters reference binds to the base method and skips these keys.
            // ClientVersion is turned into text only so it can be found and replaced inside the
            // type name below.
            string clientversion = ClientVersion.ToString();
            // Get a string corresponding to this same type version
            string serverversion = null;
            string iface = null;
            if (Algorithm != null)
            {
                serverversion = Algorithm.ServerVersion.Major.ToString() + "." +  Algorithm.ServerVersion.Minor.ToString() + ".0.0";
                iface = GetType().AssemblyQualifiedName.Replace(clientversion, serverversion);
            }

            // Let the base class GetObjectData first, as no serialization takes place, if GetObjectData is 
            // not called first.
            base.GetObjectData(info, context);
            // Base-level keys are always written, matching the unconditional reads in the
            // serialization constructor.
            info.AddValue("BBIQParameters+m_AccumulationMode", m_AccumulationMode);
            info.AddValue("BBIQParameters+m_ADCDirect", m_ADCDirect);
            info.AddValue("BBIQParameters+m_ADCDither", m_ADCDither);
            info.AddValue("BBIQParameters+m_BlocksPerCapture", m_BlocksPerCapture);
            info.AddValue("BBIQParameters+m_BlockSize", m_BlockSize);
            info.AddValue("BBIQParameters+m_CenterFrequency", m_CenterFrequency);
            info.AddValue("BBIQParameters+m_CenterFrequencyRatioDenominator", m_CenterFrequencyRatioDenominator);
            info.AddValue("BBIQParameters+m_CenterFrequencyRatioNumerator", m_CenterFrequencyRatioNumerator);
            info.AddValue("BBIQParameters+m_ChannelFilterAlpha", m_ChannelFilterAlpha);
            info.AddValue("BBIQParameters+m_ChannelFilterBandwidth", m_ChannelFilterBandwidth);
            info.AddValue("BBIQParameters+m_ChannelFilterDelay", m_ChannelFilterDelay);
            info.AddValue("BBIQParameters+m_ChannelFilterTapCount", m_ChannelFilterTapCount);
            info.AddValue("BBIQParameters+m_ChannelFilterShape", m_ChannelFilterShape);
            info.AddValue("BBIQParameters+m_ChannelFilterTapsReceiverChA", m_ChannelFilterTapsReceiverChA);
            info.AddValue("BBIQParameters+m_ChannelFilterTapsReceiverChB", m_ChannelFilterTapsReceiverChB);
            info.AddValue("BBIQParameters+m_ContinuousAcqMode", m_ContinuousAcqMode);
            info.AddValue("BBIQParameters+m_DataSourceLocation", m_DataSourceLocation);
            info.AddValue("BBIQParameters+m_DataSourceLocationType", m_DataSourceLocationType);
            info.AddValue("BBIQParameters+m_DataSourceSimulationType", m_DataSourceSimulationType);
            info.AddValue("BBIQParameters+m_ExternalAtten", m_ExternalAtten);
            info.AddValue("BBIQParameters+m_ExternalReferenceFrequency", m_ExternalReferenceFrequency);
            info.AddValue("BBIQParameters+m_FrequencyReferenceSource", m_FrequencyReferenceSource);
            info.AddValue("BBIQParameters+m_GainRange", m_GainRange);
            info.AddValue("BBIQParameters+m_HistogramXCount", m_HistogramXCount);
            info.AddValue("BBIQParameters+m_HistogramYCount", m_HistogramYCount);
            info.AddValue("BBIQParameters+m_HistogramXGain", m_HistogramXGain);
            info.AddValue("BBIQParameters+m_HistogramYGain", m_HistogramYGain);
            info.AddValue("BBIQParameters+m_InputConfig", m_InputConfig);
            info.AddValue("BBIQParameters+m_InputImpedance", m_InputImpedance);
            info.AddValue("BBIQParameters+m_InputMode", m_InputMode);
            info.AddValue("BBIQParameters+m_LowFreqAnalyzerScaling", m_LowFreqAnalyzerScaling);
            info.AddValue("BBIQParameters+m_OutputDataType", m_OutputDataType);
            info.AddValue("BBIQParameters+m_PhaseShift", m_PhaseShift);
            info.AddValue("BBIQParameters+m_RecycleData", m_RecycleData);
            info.AddValue("BBIQParameters+m_SampleRate", m_SampleRate);
            info.AddValue("BBIQParameters+m_Skew", m_Skew);
            info.AddValue("BBIQParameters+m_Trigger1Output", m_Trigger1Output);
            info.AddValue("BBIQParameters+m_Trigger1OutputPolarity", m_Trigger1OutputPolarity);
            info.AddValue("BBIQParameters+m_Trigger2Output", m_Trigger2Output);
            info.AddValue("BBIQParameters+m_Trigger2OutputPolarity", m_Trigger2OutputPolarity);
            info.AddValue("BBIQParameters+m_TriggerDelay", m_TriggerDelay);
            info.AddValue("BBIQParameters+m_TriggerHoldoff", m_TriggerHoldoff);
            info.AddValue("BBIQParameters+m_TriggerLevel", m_TriggerLevel);
            info.AddValue("BBIQParameters+m_TriggerLevelStable", m_TriggerLevelStable);
            info.AddValue("BBIQParameters+m_TriggerMode", m_TriggerMode);
            info.AddValue("BBIQParameters+m_TriggerPeriod", m_TriggerPeriod);
            info.AddValue("BBIQParameters+m_TriggerPeriodTimeShiftIncrement", m_TriggerPeriodTimeShiftIncrement);
            info.AddValue("BBIQParameters+m_TriggerSlope", m_TriggerSlope);
            info.AddValue("BBIQParameters+m_TriggerSource", m_TriggerSource);
            info.AddValue("BBIQParameters+m_TriggerTimeout", m_TriggerTimeout);
            info.AddValue("BBIQParameters+m_ResourceHandle", m_ResourceHandle);
            info.AddValue("BBIQParameters+m_DeepCapture", m_DeepCapture);
            info.AddValue("BBIQParameters+m_DataFormat", m_DataFormat);
            // With no Algorithm attached every group is written; otherwise only the groups the
            // algorithm reports for this type name. Short-circuiting keeps TypeInterfaceSupported
            // from being called with the null iface left when Algorithm is null.
            if (Algorithm == null || Algorithm.TypeInterfaceSupported(iface, "IBBIQParams1"))
            {
                // All four keys of this group are written together, because the reading side
                // treats them as one unit and falls back on all of them if any is missing.
                info.AddValue("BBIQParameters+m_ExternalReferenceLockBWType", m_ExternalReferenceLockBWType);
                info.AddValue("BBIQParameters+m_CaptureID", m_CaptureID);
                info.AddValue("BBIQParameters+m_CaptureName", m_CaptureName);
                info.AddValue("BBIQParameters+m_CaptureBitPacking", m_CaptureBitPacking);
            }
            if (Algorithm == null || Algorithm.TypeInterfaceSupported(iface, "IBBIQParams2"))
            {
                // A receiver that does not report IBBIQParams2 gets no key here and builds a
                // default DataMarshallingObject when reading.
                info.AddValue("BBIQParameters+m_DataMarshallingObject", m_DataMarshallingObject);
            }
            if (Algorithm == null || Algorithm.TypeInterfaceSupported(iface, "IBBIQParams3"))
            {
                // A receiver that does not report IBBIQParams3 gets no ChannelFilterMode key and
                // falls back to its two-entry default.
                info.AddValue("BBIQParameters+m_ChannelFilterMode", m_ChannelFilterMode);
            }
        }
        #endregion Constructor and Serialization methods (BBIQParameters)
    }
}
