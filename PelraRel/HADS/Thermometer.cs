using System;
using PelraRel.Physics.Timing;
using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// Provides an abstract template for the temperature monitoring process.
    /// </summary>
    public abstract class Thermometer : LogicalMeasHW
    {
        /****************************/
        /*    Non-Public Members    */
        /****************************/
        /// <summary>
        /// A public const double that stores an invalid temperature reading. This value is used
        /// to signal that an error may have occurred while trying to read the temperature.
        /// </summary>
        public const double INVALID_TEMPERATURE_READING = -275;

        /****************************/
        /* Public or Protected Properties */
        /****************************/

        /// <summary>
        /// Gets a double representing the device temperature reading in degrees Celcius.
        /// </summary>
        /// <remarks>
        /// Because different thermometer hardware has different methods for handling temperatures
        /// at different scales, classes derived from Thermometer are responsible for scaling their
        /// temperatures reading to degrees Celcius.
        /// </remarks>
        public abstract double TemperatureReading { get; }
    }//end public class Thermometer:LogicalMeasHW


    /// <summary>
    /// Monitors the state of a hardware thermometer and provides methods
    /// by which a thermometer may be adjusted or queried.
    /// </summary>
    public class DigitalThermometer : Thermometer
    {
        /// <summary>
        /// An enumeration of the modes of operation for a digital thermometer that
        /// uses the 1-Wire communication protocol. Note that these values are the bitfields to
        /// set inside the configuration register to specify these modes.
        /// </summary>
        /// <remarks >
        /// Default operation is Continuous.
        /// Par AD7415 wire chip ref manual.
        /// </remarks>
        public enum OperationModes
        {
            /// <summary>
            /// Continuous OperationModes.
            /// </summary>
            Continuous = 0,

            /// <summary>
            /// OneShot OperationModes.
            /// </summary>
            OneShot = 0x01
        } 



        /// <summary>
        /// An enumeration of the settings which may be used to specify the resolution of the
        /// thermometer. Note that these values, doubled, are the bitfields to set inside the configuration
        /// register to specify these resolutions.
        /// Per AD7415 wire chip ref manual.
        /// </summary>
        /// <remarks>
        /// default data resolution is 1/4 C degree
        /// </remarks>
        public enum ResolutionSettings
        {
            /// <summary>
            /// 1 Degree Celcius Temperature reading resolution.
            /// </summary>
            OneDegC		= 0,

            /// <summary>
            /// 1/2 Degree Celcius Temperature reading resolution..
            /// </summary>
            OneHalfDegC = 1,

            /// <summary>
            /// 1/4 Degree Celcius Temperature reading resolution.
            /// </summary>
            OneQuarterDegC = 2,

            /// <summary>
            /// One-Eighth Degree Celcius Temperature reading resolution.
            /// </summary>
            OneEighthDegC = 3,

            /// <summary>
            /// One-Sixteenth Degree Celcius Temperature reading resolution.
            /// </summary>
            OneSixteenthDegC = 4
        }

        #region members
        /*****************/
        /*    Members    */
        /*****************/

        /// <summary>
        /// A status Latch that the thermometer uses to gain any hardware status feedback that may 
        /// need to be read for guaranteeing valid temperature readings.
        /// </summary>
        public Latch			StatusLatch;

        /// <summary>
        /// A data Latch that hold the thermometers temperature process data.
        /// </summary>
        public Latch			TempDataLatch;

        /// <summary>
        /// A configuration Latch that indicates how the thermometer will configure itself
        /// to calculate and store temperature data.
        /// </summary>
        public Latch			ConfigLatch;

        /// <summary>
        /// An internal <see cref="OperationModes"/> value for the thermometer.
        /// </summary>
        private OperationModes		m_OperationMode;

        /// <summary>
        /// An internal <see cref="ResolutionSettings"/> value for the thermometer.
        /// </summary>
        private ResolutionSettings	m_Resolution;

        /// <summary>
        /// An internal double that stores the most recent temperature reading obtained from
        /// this thermometer.
        /// </summary>
        private double				m_TemperatureReading;

        /// <summary>
        /// An internal double that stores the maximum temperature limit that defines the upper temperature 
        /// safety threshold.
        /// </summary>
        private double				m_MaxTemperatureLimit;

        /// <summary>
        /// An internal double that stores the minumum temperature limit that defines the lower temperature 
        /// safety threshold.
        /// </summary>
        private double				m_MinTemperatureLimit;

        /// <summary>
        /// An internal time value that determines the maximum allotted time in milliseconds for the thermometer 
        /// to convert analog temperature readings into digital.
        /// </summary>
        private double				m_MaxConvTimeInMilliSecs;
        #endregion //end members

        /// <summary>
        /// The default constructor
        /// </summary>
        public DigitalThermometer()
        {
            // The reading starts as the invalid marker until the first successful read.
            m_TemperatureReading = INVALID_TEMPERATURE_READING;
        }

        #region public methods or properties

        /// <summary>
        /// Gets a double representing the actual temperature in degrees Celcius that is
        /// being monitored through the instrument.
        /// </summary>
        public override double TemperatureReading
        {
            get
            {
                m_TemperatureReading = this.GetOneShotTemperatureReadingInDegC();
                // The one-shot read returns the invalid marker in continuous mode, so this falls
                // back to reading the data latch directly.
                if (m_TemperatureReading == INVALID_TEMPERATURE_READING)
                    m_TemperatureReading = this.GetTemperatureReadingInDegC();

                return m_TemperatureReading;
            }
        }

        /// <summary>
        /// Gets or sets a bitfield representing the current operating mode of the device.
        /// </summary>
        /// <value>
        /// Note that in digital hardware, this bitfield is sent to an open register.
        /// </value>
        public OperationModes OperationMode
        {
            get
            {
                if  (this.ReadLatchValue)
                {
                    ushort tmp = 0;
                    ConfigLatch.Get(ref tmp);
                    // Only bit 0 of the config register carries the mode.
                    m_OperationMode = (OperationModes)(tmp & (int)OperationModes.OneShot);
                }// if (this.ReadLatchValue)
                return m_OperationMode;
            }

            set
            {
                if (m_OperationMode != value || this.Sync)
                {
                    // for this it has to be a ushort, because it's not masked correctly as a byte
                    // and it does not seem to be sign extending, so we truncate it by going to a ushort//
                    ushort valueShift = (ushort)(2 * (ushort)m_Resolution);
                    // The config byte is 0xE0, plus the resolution shifted into bits 1 to 3, plus
                    // the mode in bit 0. For example, quarter degree in continuous mode gives
                    // 0xE0|4|0 = 0xE4.
                    ushort configurationValue = (ushort)(0xE0 | valueShift | (ushort)value); // - always add the e0//
                    ConfigLatch.Set(configurationValue, false);
                    m_OperationMode = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets an enumerated value representing the resolution of a digital thermometer's
        /// probe.
        /// </summary>
        /// <value>
        /// Note that the finer the resolution, the longer the process takes. <see cref="m_MaxConvTimeInMilliSecs" />
        /// </value>
        public ResolutionSettings Resolution
        {
            get
            {
                if (this.ReadLatchValue)
                {
                    ushort tmp = 0;
                    ConfigLatch.Get(ref tmp);
                    // - get bits 3.2.1 this way to be portable//
                    tmp = (ushort)((tmp & 14) / 2);
                    // - look for overflow - none at 1 deg//
                    if (tmp >= 4)
                        m_Resolution = ResolutionSettings.OneSixteenthDegC;
                    else
                        m_Resolution = (ResolutionSettings)(tmp);

                    // Reading the resolution from hardware also refreshes the conversion time used
                    // by one-shot reads.
                    SetMaxConvTimeInMilliSecs(m_Resolution);
                }// if (this.ReadLatchValue)

                return m_Resolution;
            }

            set
            {
                if (m_Resolution != value || this.Sync)
                {
                    // for this it has to be a ushort, because it's not masked correctly as a byte
                    // and it does not seem to be sign extending, so I truncate it by going to a ushort//
                    ushort valueShift = (ushort)(2 * (ushort)value);
                    ushort configurationValue = (ushort)(0xE0 | valueShift | (ushort)m_OperationMode); // - always add the e0//
                    ConfigLatch.Set(configurationValue, false);
                    m_Resolution = value;
                    SetMaxConvTimeInMilliSecs(m_Resolution);
                }
            }
        }

        /// <summary>
        /// Gets or sets a double used to define a threshold limit for the minimum 
        /// allowable temperature measurement.
        /// </summary>
        public double MinTemperatureLimit
        {
            get
            {
                return m_MinTemperatureLimit;
            }

            set
            {
                // The lower limit is clamped at -55 °C and the upper limit at 120 °C, so no limit
                // is stored outside the range the device reports.
                if  ( value < -55)
                    value = -55;

                if  ( m_MinTemperatureLimit != value || m_sync )
                {
                    m_MinTemperatureLimit = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets a double used to define a threshold limit for the maximum 
        /// allowable temperature measurement.
        /// </summary>
        public double MaxTemperatureLimit
        {
            get
            {
                return m_MaxTemperatureLimit;
            }

            set
            {
                if (value > 120)
                    value = 120;

                if  ( m_MaxTemperatureLimit != value || m_sync )
                {
                    m_MaxTemperatureLimit = value;
                }
            }
        }


        /// <summary>
        /// Binds the hardware to a HardwareManager object.
        /// </summary>
        /// <param name='hardwareManager'>A HardwareManager object</param>
        public override void Bind(HardwareManager hardwareManager)
        {
            StatusLatch.Bind(hardwareManager);
            TempDataLatch.Bind(hardwareManager);
            ConfigLatch.Bind(hardwareManager);
        }



        /// <summary>
        /// Initializes the class. Please use this method at initial class startup.
        /// </summary>
        /// <remarks>
        /// Thermal protection default temperatures are established here for both min and max thresholds.
        /// Continuous triggering mode is initialized here.
        /// </remarks>
        public override void Init()
        {
            // Sync forces every setter below to write even when the cached value already matches,
            // so the config register is always written during Init.
            this.Sync = true;
            // - Set the defaults - these are the lm75 defaults - have to set it otherwise config overflows//
            MinTemperatureLimit = -55;
            MaxTemperatureLimit = 120;


            // Resolution is written before OperationMode. Each write builds the whole config byte
            // from the cached value of the other field.
            Resolution = ResolutionSettings.OneQuarterDegC;

            // - start continuous conversion//
            // for the AD7415 - this is always in operation mode 0//
            OperationMode = OperationModes.Continuous;
            this.Sync = false;
        }


        /// <summary>
        /// Determines whether temperature limits are exceeded.
        /// </summary>
        /// <param name='tryOneShot'>True to attempt a one-shot reading first.</param>
        /// <param name='temperatureReading'>The object to contain the read temperature.</param>
        /// <returns>true if limits are exceeded, else false</returns>
        public bool CheckTemperatureLimits( bool tryOneShot, ref double temperatureReading)
        {
            bool exceeded = false;

            if (tryOneShot)
            {
                m_TemperatureReading = this.GetOneShotTemperatureReadingInDegC();
            }

            // Without tryOneShot, the cached reading is reused unless it is the invalid marker.
            if (m_TemperatureReading == INVALID_TEMPERATURE_READING)
                m_TemperatureReading = this.GetTemperatureReadingInDegC();

            temperatureReading = m_TemperatureReading;

            // Reaching either limit exactly counts as exceeded. An invalid reading of -275 is at
            // or below any clamped minimum, so it is reported as exceeded.
            if (m_TemperatureReading >= MaxTemperatureLimit || m_TemperatureReading <= MinTemperatureLimit)
                exceeded = true;

            return exceeded;
        }

        #endregion //end public methods

        #region private methods
        /********************************/
        /*     Instrueemtn-Private Methods     */
        /********************************/

        /// <summary>
        /// Causes the thermometer to begin a one-time data conversion if need be. Waits until conversion is done.
        /// </summary>
        private double GetOneShotTemperatureReadingInDegC()
        {
            double tmpTemp = INVALID_TEMPERATURE_READING;

            if (this.OperationMode == OperationModes.OneShot)
            {
                // for this it has to be a ushort, because it's not masked correctly as a byte
                // and it does not seem to be sign extending, so I truncate it by going to a ushort//
                ushort valueShift = (ushort)(2 * (ushort)m_Resolution);
                // 0xF0 sets bit 4 on top of the usual 0xE0 pattern. It is written only in one-shot
                // mode and starts a conversion.
                ushort configurationValue = (ushort)(0xF0 | valueShift | (ushort)m_OperationMode);
                ConfigLatch.Set(configurationValue, false);

                // issue a delay
                DelayTimer tmr = new DelayTimer(m_MaxConvTimeInMilliSecs / 1000);

                while (!tmr.DelayDone());

                // The conversion wait is a busy loop for m_MaxConvTimeInMilliSecs / 1000 seconds.
                // For example, quarter degree waits 0.3 s.
                tmpTemp = this.GetTemperatureReadingInDegC();
            }// if (this.OperationMode == OperationModes.OneShot)

            return tmpTemp;
        }



        /// <summary>
        /// Reads the current temperature from the thermometer and performs error checks.
        /// </summary>
        /// <returns>
        /// Double representing the value of the current temperature in degrees Celcius.
        /// </returns>
        private double GetTemperatureReadingInDegC()
        {
            double tmpTemp = INVALID_TEMPERATURE_READING;

            // read the 7415
            // this is how it's done in asm
            // this will be a 16 bit value
            // byte 1-the integer degrees
            // byte 2 top 4 bits-(only because the upper two bits of this int are zero)//
            ushort tempResult = 0;
            ushort tempTemp = 0;

            TempDataLatch.Get(ref tempResult);

            // - mask off unwanted to get int part //		//
            tempTemp = (ushort)(tempResult >> 8);

            // - mask off unwanted  to get 1/16 part //
            tempResult &= 0xFF;

            // - temp is in 2's complement, need to convert .//
            if ((tempTemp & 0x80) == 0x80)
            {
                // - its negative//
                tempTemp = (ushort)((~tempTemp) & 0xFF);
                // This is the two's complement of the integer byte. For example, 0xF6: ~0xF6 &
                // 0xFF = 9, and -9 - 1 = -10.
                tmpTemp = (-1) * (double)(tempTemp) - 1;
            }
            else
                tmpTemp = tempTemp;

            if  (tempResult != 0)
            {
                // divide by 16//
                double sixteenthPart = (double)((ushort)(tempResult >> 4) * 0.0625);
                // The fraction is the top 4 bits of the low byte in sixteenths, always added. For
                // example, high 0x19 and low 0x40 give 25 + 4*0.0625 = 25.25.
                tmpTemp += sixteenthPart;
            } //if (tempResult != 0)

            // check for something really low//
            if (tmpTemp < MinTemperatureLimit)
                tmpTemp = INVALID_TEMPERATURE_READING;

            return tmpTemp;
        }


        /// <summary>
        /// Will set the private member variable <see cref="m_MaxConvTimeInMilliSecs"/>
        /// to the oversampled conversion time that is dependent on the chosen resolution.
        /// </summary>
        /// <param name='setting'>A User selcted value of type <see cref='ResolutionSettings'/> which specifies
        /// the resolution setting that will be used for the thermometer.</param>
        private void SetMaxConvTimeInMilliSecs(ResolutionSettings setting)
        {
            switch (setting)
            {
                case ResolutionSettings.OneDegC:
                    m_MaxConvTimeInMilliSecs = 75;
                    break;
                case ResolutionSettings.OneQuarterDegC:
                    // These conversion times for quarter degree and finer are doubled. Half degree
                    // falls to the default of 150 ms.
                    m_MaxConvTimeInMilliSecs = 150 * 2;
                    break;
                case ResolutionSettings.OneEighthDegC:
                    m_MaxConvTimeInMilliSecs = 300 * 2;
                    break;
                case ResolutionSettings.OneSixteenthDegC:
                    m_MaxConvTimeInMilliSecs = 600 * 2;
                    break;
                default:
                    m_MaxConvTimeInMilliSecs = 150;
                    break;
            }//switch (setting)
            return;
        }

        #endregion private methods
    }//end public class DigitalThermometer : Thermometer



    /// <summary>
    /// Monitors the state of a directly applied hardware thermometer and provides methods
    /// by which a thermometer may be queried.
    /// </summary>
    public class AnalogThermometer : Thermometer
    {
        #region members
        /*****************/
        /*    Members    */
        /*****************/

        /// <summary>
        /// A data Latch that hold the thermometers temperature process data.
        /// </summary>
        public Latch TempDataLatch;
        #endregion //end members

		#region public methods or properties

        /// <summary>
        /// Gets a double representing the actual temperature in degrees Celcius that is
        /// being monitored through the instrument.
        /// </summary>
        /// <remarks>
        /// Although the tempterature reading is correct, a temperature calibration
        /// file needs to be used which includes a proper fit to ambient temperature.
        /// </remarks>
        public override double TemperatureReading
        {
            get
            {
                // -Get the temperature reading.  (2.5*100/4096)//
                //						2**12 is full scale of ADC //
                return TempDataLatch.Value * 100.0 * 2.5 / 4096.0;
            }
        }


        /// <summary>
        /// Binds the hardware to a HardwareManager object.
        /// </summary>
        /// <param name='hardwareManager'>A HardwareManager object</param>
        public override void Bind(HardwareManager hardwareManager)
        {
            TempDataLatch.Bind(hardwareManager);
        }

        #endregion //end public methods
    }//end public class AnalogThermometer : Thermometer



	/// <summary>
	/// Monitors the state of a directly applied hardware thermometer (Lite) and provides methods
	/// by which a thermometer may be adjusted or queried.
	/// </summary>
    public class AnalogThermometerLite : AnalogThermometer
    {
        #region members
        /*****************/
        /*    Members    */
        /*****************/

		/// <summary>
		/// An integer describing the count range of the ADC hardware.
		/// </summary>
		public int ADCCountRange;
        /// <summary>
        /// A double describing the references voltage for the ADC hardware.
        /// </summary>
		public double ADCRefVoltage;
        /// <summary>
        /// A double describing the ratio of volts-to-temp for the thermistor.
        /// </summary>
		public double VoltToTempScaleFactor;

        #endregion //end members

        #region public methods or properties

        /// <summary>
        /// Gets a double representing the actual temperature in degrees Celcius that is
        /// being monitored through the instrument. The temperature data is averaged
        /// over ten samples.
        /// </summary>
        /// <remarks>
        /// This class differs from its parent class as being more given to hardware-specific
        /// arrangements.
        /// </remarks>
        public override double TemperatureReading
        {
            get
            {
		        double temp = 0;
		        double accum = 0;
		        
		        // The latch is read ten times and averaged. ADCCountRange must be nonzero, or each
		        // sample is infinite or NaN.
		        for (int i = 0; i < 10; i ++)
		        {
			        // -Get the temperature reading//
			        temp = TempDataLatch.Value * this.VoltToTempScaleFactor * this.ADCRefVoltage / this.ADCCountRange;
			        accum += temp;
		        }

		        temp = accum/10;

		        return temp;
            }
        }

        #endregion
    }


    /// <summary>
    /// Monitors the temperature thermistor and provides methods
    /// by which it may be queried.
    /// </summary>
    public class StrobedThermistor : StrobedDevice 
    {	
        /// <summary>
        /// Gets a double representing the actual temperature in degrees Celcius that is
        /// being monitored through the instrument.
        /// </summary>
        /// <remarks>
        /// The temperature conversion is based on a fifth order polynomial fit created by the 
        /// measurement of the thermistor's resistance at five different temperature levels. 
        /// The engineering data was used to solve coefficient values based on the reading values.
        /// </remarks>
        public override double TemperatureReading
        {
            get
            {   
                double scaleFactor = 16777216.0; // 2^24
                double ret = 0;

				ushort tmpReading = 0;

				tmpReading = GetStrobedReading();

                // The reading is shifted left 21 bits and then divided by 2^24, which equals
                // reading / 8. For example, 200 gives Vin = 25. The shift is done in int, so
                // readings of 1024 or more overflow into the sign bit.
                double Vin =  tmpReading<<21;
                    
			    Vin = Vin/scaleFactor;

                // This fifth-order polynomial in Vin gives °C. At Vin = 0 the result is about
                // 37.98.
                ret = 2.19903e-07*Math.Pow(Vin, 5)-3.0283088e-05 * Math.Pow(Vin, 4) + 0.001681768021 * Math.Pow(Vin,3) - 0.043370479229 * Math.Pow(Vin, 2) + 1.851575505191 * Vin + 37.982952414336;
                return ret;
            }
        }
    }



    /// <summary>
    /// Monitors the temperature through a strobed hardware thermometer and
    /// provides methods by which a thermometer may be queried.
    /// </summary>
    public class StrobedThermometer : StrobedDevice 
    {	
        /// <summary>
        /// Gets a double representing the actual temperature in degrees Celcius that is
        /// being monitored through the instrument.
        /// </summary>
        /// <remarks>
        /// Temperature reading is a conversion from an 8-bit counts.
        /// </remarks>
        public override double TemperatureReading
        {
            get
            {   
                double tmpTemp = 0;
				ushort tmpReading = 0;

				tmpReading = GetStrobedReading();

                // 256 counts per degree C//
                tmpTemp = tmpReading/256.0;

                return tmpTemp;
            }
        }
    }//end public class StrobedThermometer : StrobedDevice



    /// <summary>
    /// Provides an abstract template for the temperature monitoring process.
    /// </summary>
    public abstract class StrobedDevice : Thermometer
    {
		#region members
        /*****************/
        /*    Members    */
        /*****************/

        /// <summary>
        /// A status Latch that the thermometer uses in order to have a definitive
        /// and explicit frame of reference for requesting data.
        /// </summary>
        public Latch			StrobeLatch;

        /// <summary>
        /// A data Latch that hold the thermometers temperature process data.
        /// </summary>
        public Latch			ValueLatch;
        #endregion //end members

        #region public methods

        /// <summary>
        /// Binds the hardware to a HardwareManager object.
        /// </summary>
        /// <param name='hardwareManager'>A HardwareManager object</param>
        public override void Bind(HardwareManager hardwareManager)
        {
            StrobeLatch.Bind(hardwareManager);
            ValueLatch.Bind(hardwareManager);
        }
        #endregion //end public methods

        #region non-public methods

        /// <summary>
        /// Processes the hardware strobe for the retrieval of the temperature reading.
        /// </summary>
        /// <returns>
        /// An unsigned 16-bit integer representing the reading from the strobed hardware.
        /// </returns>
        /// <remarks>
        /// This function writes the strobe first and allows for a 0.1 second delay to
        /// ensure the thermistor has settled before it reads the converted output data from
        /// its data latch.
        /// </remarks>
        protected ushort GetStrobedReading ()
        {
            ushort tmpReading = 0;
            StrobeLatch.Set (1, false);
            // The strobe is written, then 0.1 s is allowed for conversion before the value latch
            // is read. Each reading therefore costs at least 100 ms.
            SystemTimer.Tarry(0.1);
            ValueLatch.Get(ref tmpReading);//
            return tmpReading;
        }

        #endregion //end non-public methods
    }
    /// <summary>
    /// Monitors the state of a remotely applied hardware thermometer chassis and provides methods
    /// by which a thermometer may be adjusted or queried. Works in conjuction with the
    /// hardware <c>ADC 5 LatchThermometer</c>.
    /// </summary>
    public class RemoteThermometer : Thermometer
    {
        #region members
        /*****************/
        /*    Members    */
        /*****************/

        /// <summary>
        /// A data Latch that hold the external thermometers temperature process data.
        /// </summary>
        public Latch			TemperatureLatch;

        /// <summary>
        /// A multiplier value that is applied to the external thermometer value to scale
        /// the data value into degrees Celcius.
        /// </summary>
        public double ScaleFactor;

        /// <summary>
        /// A subtractive value that is applied to the scaled external thermometer value to 
        /// apply an offset of degrees Celcius to the scaled data value.
        /// </summary>
        public double Offset;

        #endregion //end members

        /// <summary>
        /// The constructor
        /// </summary>
        /// <remarks>
        /// Scaling default to 1.0 and offset to 0.0.
        /// </remarks>
        public RemoteThermometer()
        {
            ScaleFactor = 1.0;
            Offset = 0.0;
        }

        #region public methods or properties

        /// <summary>
        /// Gets a double representing the actual temperature in degrees Celcius that is
        /// being monitored through the instrument.
        /// </summary>
        /// <remarks>
        /// This method scales the temperature reading to degrees Celcius.
        /// </remarks>
        public override double TemperatureReading
        {
            get
            {
                // The offset is subtracted after scaling. For example, 300 * 0.1 - 2 = 28 °C.
                if (!TemperatureLatch.UsesFloatingPointValues)
                    return (TemperatureLatch.Value * this.ScaleFactor) - this.Offset;
                else
                {
                    double tmpFloat = 0;
                    this.TemperatureLatch.GetReal(ref tmpFloat);
                    return (tmpFloat * this.ScaleFactor) - this.Offset;
                }
            }
        }


        /// <summary>
        /// Binds the hardware to a HardwareManager object.
        /// </summary>
        /// <param name='hardwareManager'>A HardwareManager object</param>
        public override void Bind(HardwareManager hardwareManager)
        {
            TemperatureLatch.Bind(hardwareManager);
        }
        #endregion //end public methods

    }//end public class RemoteThermometer : Thermometer

}
