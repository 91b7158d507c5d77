
/*
 * Keeps the requested electronic attenuation in its own field and passes the combined electronic
 * plus mechanical figure on to the mechanical attenuator object fetched in Bind. The setter caps
 * the request at 40 dB, adds the mechanical attenuator's current dB, caps the sum at 50 dB by
 * lowering the stored request, and rounds an odd sum down to even before handing it to
 * ElecValueInDB. Bind must run before the setter, which dereferences that object.
 */
namespace HADS
{
    public class ElecAttenuatorLiteRev1 : ElecAttenuator
    {
		//Data
		protected double m_CurrentValueInDB;
		
        // Hardware
		protected MechAttenuatorLiteRev1 m_MechAttenLite;
        protected HardwareStatistics m_hardwareStatistics;
		
		// Constructor
        public ElecAttenuatorLiteRev1()
            : base()
        {
			// Populate the HashMap with Latch Values 
            InitValueMap(40.0, 20 | 0 << 5, true);
            // Table for 0 to 40 dB in 1 dB steps: 20 to 40 dB use the low five bits counting 0 to
            // 20 with bit 5 clear, and 0 to 19 dB use 0 to 19 with bit 5 (value 32) set.
            InitValueMap(39.0, 19 | 0 << 5, true);
            InitValueMap(38.0, 18 | 0 << 5, true);
            InitValueMap(37.0, 17 | 0 << 5, true);
            InitValueMap(36.0, 16 | 0 << 5, true);
            InitValueMap(35.0, 15 | 0 << 5, true);
            InitValueMap(34.0, 14 | 0 << 5, true);
            InitValueMap(33.0, 13 | 0 << 5, true);
            InitValueMap(32.0, 12 | 0 << 5, true);
            InitValueMap(31.0, 11 | 0 << 5, true);
            InitValueMap(30.0, 10 | 0 << 5, true);
            InitValueMap(29.0, 09 | 0 << 5, true);
            InitValueMap(28.0, 08 | 0 << 5, true);
            InitValueMap(27.0, 07 | 0 << 5, true);
            InitValueMap(26.0, 06 | 0 << 5, true);
            InitValueMap(25.0, 05 | 0 << 5, true);
            InitValueMap(24.0, 04 | 0 << 5, true);
            InitValueMap(23.0, 03 | 0 << 5, true);
            InitValueMap(22.0, 02 | 0 << 5, true);
            InitValueMap(21.0, 01 | 0 << 5, true);
            InitValueMap(20.0, 00 | 0 << 5, true);
            InitValueMap(19.0, 19 | 1 << 5, true);
            InitValueMap(18.0, 18 | 1 << 5, true);
            InitValueMap(17.0, 17 | 1 << 5, true);
            InitValueMap(16.0, 16 | 1 << 5, true);
            InitValueMap(15.0, 15 | 1 << 5, true);
            InitValueMap(14.0, 14 | 1 << 5, true);
            InitValueMap(13.0, 13 | 1 << 5, true);
            InitValueMap(12.0, 12 | 1 << 5, true);
            InitValueMap(11.0, 11 | 1 << 5, true);
            InitValueMap(10.0, 10 | 1 << 5, true);
            InitValueMap(09.0, 09 | 1 << 5, true);
            InitValueMap(08.0, 08 | 1 << 5, true);
            InitValueMap(07.0, 07 | 1 << 5, true);
            InitValueMap(06.0, 06 | 1 << 5, true);
            InitValueMap(05.0, 05 | 1 << 5, true);
            InitValueMap(04.0, 04 | 1 << 5, true);
            InitValueMap(03.0, 03 | 1 << 5, true);
            InitValueMap(02.0, 02 | 1 << 5, true);
            InitValueMap(01.0, 01 | 1 << 5, true);
            InitValueMap(00.0, 00 | 1 << 5, true);
			
			// Other settings
            m_sync = true;
			MaxValueInDB = 40.0;
			MinValueInDB = 0.0;
			StepValueInDB = 1.0;
            m_sync = false;
        }
		
        /// <summary>
        /// The getter returns the last stored request, not a read-back from hardware.
        /// </summary>
        public override double CurrentValueInDB
        {
            get{return m_CurrentValueInDB;}
            set
            {
                double elecAttenVal = 0;
                int elecAttenDBValue;
                int latchValue = GetLatchValue();

                if (value > 40)
                {
                    value = 40;
                }
                
                // Example: a request of 37 with the mechanical side at 20 gives 57, which is
                // capped below to 50, and the stored request becomes 30.
                elecAttenVal = value + m_MechAttenLite.CurrentValueInDB;

                if (elecAttenVal > 50)
                {
                    elecAttenVal = 50;
                    value = 50 - m_MechAttenLite.CurrentValueInDB;
                }

                // Only the integer part decides odd or even: a sum of 13 passes 12, while 12.5
                // passes 12.5 unchanged because (int)12.5 is 12.
                elecAttenDBValue = (int)elecAttenVal % 2;

                if (elecAttenDBValue != 0)
                {
                    m_MechAttenLite.ElecValueInDB = elecAttenVal - 1;
                }
                else
                {
                    m_MechAttenLite.ElecValueInDB = elecAttenVal;
                }

                // The stored request is the value after both caps; negative requests are not
                // raised.
                m_CurrentValueInDB = value;    
            }
        }
         
        /// <summary>
        /// The as casts yield null when the fetched objects are of another type.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
			// Refetch hardware object so we are sure it is bound,
			// but could just use m_latch from base class
			m_MechAttenLite = hwMgr.GetHardware( "MechAttenuator" ) as MechAttenuatorLiteRev1;

            // needed for statistic counts
            m_hardwareStatistics = hwMgr.GetHardware( "HardwareStatistics" ) as HardwareStatistics;
			
			// Call base class
			BindBaseLatches(hwMgr);
        }

        //
        // Init - Initialize Hardware 
        //
        public override void Init ()
        {
            // Mark as (synchronizing)
            m_sync = true;

            //Set attenuation to minimum value
            CurrentValueInDB = 0;

            // Unmark synchronizing
            m_sync = false;
        }
    }
}
