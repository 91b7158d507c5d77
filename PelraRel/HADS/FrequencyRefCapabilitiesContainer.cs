/*
 * Keeps frequency-reference capabilities in a string-keyed Hashtable, and each property reads or
 * writes the key that matches its own name. A missing key or an entry of the wrong type reads as
 * 0, false or null instead of throwing. Bind subscribes to the HWCapabilities calibration file's
 * ItemChanged event, so a changed row refreshes the minimum and maximum external reference
 * frequency. GetHashTable exposes the live table, so writes made through it skip the typed
 * setters.
 */
namespace HADS
{
    using System.Collections;
    using PelraRel.Physics;
    using PelraRel.SAPhysics.AlignData.CalFiles;

    public class FrequencyRefCapabilitiesContainer : LogicalMeasHW
    {

    	/// <summary>
    	/// Values are stored boxed. Readers must unbox to the exact stored type or they get the
    	/// default.
    	/// </summary>
    	Hashtable m_HashTable;
    	
        public FrequencyRefCapabilitiesContainer()
        {
        	m_HashTable = new Hashtable();
            
        	// Seeded so that a read before any other setting returns 14 instead of 0.
        	RefTimebaseDACBitness = 14; // refer to the selected REF DAC
        }

        
        #region Interface
        
        public virtual int RefTimebaseDACBitness
        {
            get
            {
            	return (GetIntValue("RefTimebaseDACBitness"));
            }
            set
            {
                SetValue("RefTimebaseDACBitness", value);
            }
        }
        public virtual bool IsExtRefLockBWPathWideAvailable
        {
            get 
            {     
            	return (GetBoolValue("IsExtRefLockBWPathWideAvailable"));
            }
            set
            {
                SetValue("IsExtRefLockBWPathWideAvailable", value);
            }
        }
        
        public virtual bool IsExtRefLockBWPathXWideAvailable
        {
            get 
            {
            	return (GetBoolValue("IsExtRefLockBWPathXWideAvailable"));
            }
            set
            {
                SetValue("IsExtRefLockBWPathXWideAvailable", value);
            }
        }        

        public virtual bool ExtRefPulseCapable
        {
        	get              
            {          
            	return( GetBoolValue("ExtRefPulseCapable"));
            }	
        	
            set
            {
                SetValue("ExtRefPulseCapable", value);
            }
        }

        /// <summary>
        /// An array is stored by reference, so later changes a caller makes to the same array show
        /// up in later reads.
        /// </summary>
        public virtual FrequencyReferenceType[] RefFreqSource
        {
            get
            {
            	return( GetFreqSourceArray("RefFreqSource"));
            }
            set
            {
                SetValue("RefFreqSource", value);
            }
        }
        
        /// <summary>
        /// Besides direct sets, this is overwritten whenever the HWCapabilities file reports a
        /// changed row.
        /// </summary>
        public virtual double MinExtRefFreq
        {
            get
            {
                return (GetDoubleValue("MinExtRefFreq"));
            }
            set
            {
                SetValue("MinExtRefFreq", value);
            }
        }
        
        public virtual double MaxExtRefFreq
        {
            get
            {
                return (GetDoubleValue("MaxExtRefFreq"));
            }
            set
            {
                SetValue("MaxExtRefFreq", value);
            }
        }
        #endregion
        
          
       #region iHardware Members       
        
        public override void Bind(HardwareManager hardwareManager)
        {
            // Each Bind call adds another handler, so binding twice makes every change run twice.
            HwCapabilitiesCalFile hadsHWCapabilitiesCalFile = (HwCapabilitiesCalFile)m_AlignDataFactory.GetCalFile("HWCapabilities");
            
            hadsHWCapabilitiesCalFile.ItemChanged += new HwCapabilitiesCalFile.ItemChangedEventHandler(
                HWCapabilitiesRowChanged);
            
        }

        /// <summary>
        /// Left empty: the values come from the constructor, the setters and the row-change events.
        /// </summary>
        public override void Init()
        {         
        }
       #endregion
        
        /// <summary>
        /// Returns the live table, not a copy.
        /// </summary>
        public Hashtable GetHashTable()
        {
        	return (m_HashTable);
        }
        
        #region set values in hash table
        /// <summary>
        /// Adds the key on the first set and replaces the value afterwards. Null values are
        /// accepted by Hashtable and later read back as the type's default.
        /// </summary>
        private void SetValue( string key, object newValue)
        {
        	if(m_HashTable.ContainsKey(key))
            {  
                m_HashTable[key] = newValue;
            }
            else
            {
                m_HashTable.Add(key, newValue);
            }         
        }
        #endregion
        
        #region GetStringValue
        /// <summary>
        /// Only a missing key yields "". An entry that is not a string yields null, because the
        /// as-cast does not throw.
        /// </summary>
        private string GetStringValue ( string key )
        {
            string str;
        	if(m_HashTable.Contains(key))
            {
                try
                {
                    str = m_HashTable[ key ] as string;
                }
                catch
                {
                     str = "";
                }
            }
            else
            {
                str = "";
            }
        	
        	return( str);
        }
        #endregion
        
         #region GetIntValue
        /// <summary>
        /// Unboxing needs an exact boxed int, so a stored long or double throws inside the try and
        /// comes back as 0. A stored 14 reads back as 14.
        /// </summary>
        private int GetIntValue ( string key )
        {
            int Int;
        	if(m_HashTable.Contains(key))
            {
                try
                {
                    Int = (int )m_HashTable[ key ];
                }
                catch
                {
                     Int = 0;
                }
            }
            else
            {
                Int = 0;
            }
        	
        	return( Int);
        }
        #endregion
        
        #region GetDoubleValue
        /// <summary>
        /// A boxed int such as 10 stored under a double key fails to unbox and reads as 0. The
        /// typed setters always store a double.
        /// </summary>
        private double GetDoubleValue ( string key )
        {
            double Double;
        	if(m_HashTable.Contains(key))
            {
                try
                {
                    Double = (double )m_HashTable[ key ];
                }
                catch
                {
                     Double = 0;
                }
            }
            else
            {
                Double = 0;
            }
        	
        	return( Double);
        }
        #endregion
        
        #region GetBoolValue
        /// <summary>
        /// A null or non-bool entry fails to unbox and reads as false.
        /// </summary>
        private bool  GetBoolValue ( string key )
        {
            bool Bool;
        	if(m_HashTable.Contains(key))
            {
                try
                {
                    Bool = (bool )m_HashTable[ key ];
                }
                catch
                {
                     Bool = false;
                }
            }
            else
            {
                Bool = false;
            }
        	
        	return( Bool);
        }
        #endregion
        
        #region GetFreqSourceArray
        /// <summary>
        /// The as-cast never throws, so an entry of any other type reads as null, the same as a
        /// missing key.
        /// </summary>
        private FrequencyReferenceType[] GetFreqSourceArray( string key)
    	{
        	 FrequencyReferenceType[] RefTypeArr;
        	if(m_HashTable.Contains(key))
            {
                try
                {
                     RefTypeArr = m_HashTable[ key ] as FrequencyReferenceType[];
                }
                catch
                {
                     RefTypeArr = null;
                }
            }
            else
            {
                RefTypeArr = null;
            }
        	
        	return( RefTypeArr );
    	}
        #endregion
        
        #region HWCapabilitiesRowChanged
        /// <summary>
        /// A null e is ignored. Otherwise both limits are copied from the row through the setters,
        /// so they land in the table.
        /// </summary>
        private void HWCapabilitiesRowChanged(object sender, HwCapabilitiesChangedEventArgs e)
        {
            if (e != null)
            {
                MinExtRefFreq = e.Row.MinExtRefFreq;
                MaxExtRefFreq = e.Row.MaxExtRefFreq;
            }
        }
        #endregion
    }
}
