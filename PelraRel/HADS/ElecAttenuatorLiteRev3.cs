
/*
 * Same value map and capping as the Rev2 class, bound to a MechAttenuatorLiteRev3. The setter
 * differs only in when it stores the request: the capped value is written to m_CurrentValueInDB
 * before ElecValueInDB is assigned rather than after.
 */
namespace HADS
{
	public class ElecAttenuatorLiteRev3 : ElecAttenuatorLiteRev2
	{
		// Constructor
		public ElecAttenuatorLiteRev3() 
			: base()
		{
			// Populate the HashMap with Latch Values 
			InitValueMap(40.0, 20+32, true);
			// Repeats the Rev2 table exactly, so each key is given to InitValueMap three times
			// across the constructor chain.
			InitValueMap(39.0, 19+32, true);
			InitValueMap(38.0, 18+32, true);
			InitValueMap(37.0, 17+32, true);
			InitValueMap(36.0, 16+32, true);
			InitValueMap(35.0, 15+32, true);
			InitValueMap(34.0, 14+32, true);
			InitValueMap(33.0, 13+32, true);
			InitValueMap(32.0, 12+32, true);
			InitValueMap(31.0, 11+32, true);
			InitValueMap(30.0, 10+32, true);
			InitValueMap(29.0, 09+32, true);
			InitValueMap(28.0, 08+32, true);
			InitValueMap(27.0, 07+32, true);
			InitValueMap(26.0, 06+32, true);
			InitValueMap(25.0, 05+32, true);
			InitValueMap(24.0, 04+32, true);
			InitValueMap(23.0, 03+32, true);
			InitValueMap(22.0, 02+32, true);
			InitValueMap(21.0, 01+32, true);
			InitValueMap(20.0, 00+32, true);
			InitValueMap(19.0, 19, true);
			InitValueMap(18.0, 18, true);
			InitValueMap(17.0, 17, true);
			InitValueMap(16.0, 16, true);
			InitValueMap(15.0, 15, true);
			InitValueMap(14.0, 14, true);
			InitValueMap(13.0, 13, true);
			InitValueMap(12.0, 12, true);
			InitValueMap(11.0, 11, true);
			InitValueMap(10.0, 10, true);
			InitValueMap(09.0, 09, true);
			InitValueMap(08.0, 08, true);
			InitValueMap(07.0, 07, true);
			InitValueMap(06.0, 06, true);
			InitValueMap(05.0, 05, true);
			InitValueMap(04.0, 04, true);
			InitValueMap(03.0, 03, true);
			InitValueMap(02.0, 02, true);
			InitValueMap(01.0, 01, true);
			InitValueMap(00.0, 00, true);
			
			// Other settings
            m_sync = true;

			MaxValueInDB = 40.0;
			MinValueInDB = 0.0;
			StepValueInDB = 1.0;
            m_sync = false;
			}

		
		public override double CurrentValueInDB
		{
			get{return m_CurrentValueInDB;}
			set
			{
				double elecAttenVal = 0;
				int elecAttenDBValue;
				int latchValue = GetLatchValue();

				// The request is stored first and stored again once capped, so the getter returns
				// the value the mechanical attenuator gets.
				m_CurrentValueInDB = value;				
				
				if( value > 40 )
				{
					value = 40;
				}
				
				elecAttenVal = value + m_MechAttenLite.CurrentValueInDB;

				if ( elecAttenVal > 50 )
				{
					elecAttenVal = 50;
					// Example: a request of 45 with the mechanical side at 15 is first cut to 40,
					// the sum 55 is cut to 50, and the request becomes 35.
					value = 50 - m_MechAttenLite.CurrentValueInDB;
				}

				m_CurrentValueInDB = value;

				// Odd integer parts round down, so a sum of 49 passes 48.
				elecAttenDBValue = (int)elecAttenVal % 2;

				if( elecAttenDBValue != 0 )
				{
					m_MechAttenLite.ElecValueInDB = elecAttenVal - 1;
				}
				else
				{
					m_MechAttenLite.ElecValueInDB = elecAttenVal;
				}
			}
		}
		 
		/// <summary>
		/// The as cast leaves m_MechAttenLite null if the fetched object is not a
		/// MechAttenuatorLiteRev3, and the setter needs it non-null.
		/// </summary>
		public override void Bind(HardwareManager hwMgr)
		{
			// Refetch hardware object so we are sure it is bound,
			// but could just use m_latch from base class
			m_MechAttenLite = hwMgr.GetHardware( "MechAttenuator" ) as MechAttenuatorLiteRev3;

			// Call base class
			BindBaseLatches(hwMgr);
		}
	}
}
