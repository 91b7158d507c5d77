/*
 * Wraps a noise-source request. It keeps a NoiseSourceParameters object in the inherited
 * m_Parameters and exposes its six settings as pass-through properties. The constructor creates
 * those parameters before anything else, since every accessor goes through PhysicsParameters.
 * PreviewSettings and the Complete event forward to the inherited m_algorithm, and event handlers
 * are registered under the parameters' Guid. ToString writes one name=value line per setting, with
 * byte arrays as comma-separated decimals, and ParsePropertyFromString reads one name and value at
 * a time in that same format.
 */
using System;
using System.Text;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.NoiseSource
{
    /// <summary>
    /// The NoiseSourceParameters object handles the parsing and packing of XML messages. When the NoiseSourceRequest
    /// object is shared, the properties are all available directly from the NoiseSourceRequest object, as well as through
    /// the PhysicsParameters property.
    /// </summary>
    public class NoiseSourceRequest : PelraRel.Physics.PhysicsRequest,
        PelraRel.Physics.IPhysicsRequest,
        PelraRel.SAPhysics.NoiseSource.INoiseSourceParams2,
        PelraRel.SAPhysics.NoiseSource.INoiseSourceRequest2

    {
        public bool notifyFlag = false;

        /// <summary>
        /// Returns a NoiseSourceParameters reference.  This provides read access to all properties, and write access
        /// any property setters.
        /// </summary>
        public NoiseSourceParameters PhysicsParameters
        {
            get
            {
                // The as cast yields null if m_Parameters holds another type, and every wrapper
                // property below would then throw NullReferenceException.
                return m_Parameters as NoiseSourceParameters;
            }
        }

        #region INoiseSourceRequest Members

        /// <summary>
        /// This method runs the algorithm in preview mode so the client can see the actual values the algorithm will
        /// use to carry out the run request.
        /// Be sure to send the parameters first so that algorithm contains the correct parameter settings.
        /// </summary>
        /// <returns>The NoiseSourceEventArgs object returned by algorithm.PreviewSettings.</returns>
        public PelraRel.SAPhysics.NoiseSource.CompleteEventArgs PreviewSettings()
        {
            // The algorithm receives the result of Clone rather than m_Parameters itself. Both as
            // casts give null instead of throwing: one if Clone returns no PhysicsParameters, the
            // other if the algorithm answers with a different event-args type.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as
                PelraRel.Physics.PhysicsParameters) as
                PelraRel.SAPhysics.NoiseSource.CompleteEventArgs;
        }

        /// <summary>
        /// Serializes the Complete add and remove accessors on this request; no other member takes
        /// this lock.
        /// </summary>
        object m_eventLock = new object();

        public event PelraRel.SAPhysics.NoiseSource.CompleteEventHandler Complete
        {
            add
            {
                lock (m_eventLock)
                {
                    // If the algorithm does not implement INoiseSourceEventsAlgorithm, the handler
                    // is dropped without any error and will never be called.
                    PelraRel.SAPhysics.NoiseSource.INoiseSourceEventsAlgorithm obj =
                        m_algorithm as PelraRel.SAPhysics.NoiseSource.INoiseSourceEventsAlgorithm;
                    if (obj != null)
                    {
                        // The handler is registered together with the parameters' Guid, and the
                        // remove accessor passes that same Guid.
                        obj.AddCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
            }

            remove
            {
                lock (m_eventLock)
                {
                    PelraRel.SAPhysics.NoiseSource.INoiseSourceEventsAlgorithm obj =
                        m_algorithm as PelraRel.SAPhysics.NoiseSource.INoiseSourceEventsAlgorithm;
                    if (obj != null)
                    {
                        obj.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
            }
        }

        #endregion

        #region additional implementations
		
        public NoiseSourceRequest(PelraRel.Physics.IPhysicsAlgorithm algorithm) : base (algorithm)
        {
            // Created before any wrapper property is touched, because all of them go through
            // PhysicsParameters. m_algorithm is the inherited field, read after base(algorithm)
            // has run.
            m_Parameters = new NoiseSourceParameters();
            m_Parameters.Algorithm = m_algorithm;
            
            // The defaults are a Smart source, power off, no EEPROM format, temperature reading
            // off and empty EEPROM blocks.
            PhysicsParameters.NoiseSourceType = PelraRel.SAPhysics.NoiseSource.NoiseSourceType.Smart;
			
            PhysicsParameters.PowerOn = false;
			
            PhysicsParameters.EepromFormatType = PelraRel.SAPhysics.NoiseSource.EepromFormatType.None;
			
            PhysicsParameters.TemperatureReadOn = false;
			
            // These are empty arrays rather than null, but ToString writes them as an empty value,
            // and parsing that value back sets the block to null.
            PhysicsParameters.EepromIndexBlock = new byte[0];
			
            PhysicsParameters.EepromDataBlock = new byte[0];
			
        }
		
        /// <summary>
        /// Accessors for NoiseSourceType.
        /// </summary>
        public PelraRel.SAPhysics.NoiseSource.NoiseSourceType NoiseSourceType
        {
            get { return PhysicsParameters.NoiseSourceType; }
            set { PhysicsParameters.NoiseSourceType = value; }
        }

        /// <summary>
        /// Accessors for PowerOn.
        /// </summary>
        public bool PowerOn
        {
            get { return PhysicsParameters.PowerOn; }
            set { PhysicsParameters.PowerOn = value; }
        }

        /// <summary>
        /// Accessors for EepromFormatType.
        /// </summary>
        public PelraRel.SAPhysics.NoiseSource.EepromFormatType EepromFormatType
        {
            get { return PhysicsParameters.EepromFormatType; }
            set { PhysicsParameters.EepromFormatType = value; }
        }

        /// <summary>
        /// Accessors for TemperatureReadOn.
        /// </summary>
        public bool TemperatureReadOn
        {
            get { return PhysicsParameters.TemperatureReadOn; }
            set { PhysicsParameters.TemperatureReadOn = value; }
        }

        /// <summary>
        /// Accessors for EepromIndexBlock.
        /// </summary>
        public byte[] EepromIndexBlock
        {
            get { return PhysicsParameters.EepromIndexBlock; }
            set { PhysicsParameters.EepromIndexBlock = value; }
        }

        /// <summary>
        /// Accessors for EepromDataBlock.
        /// </summary>
        public byte[] EepromDataBlock
        {
            get { return PhysicsParameters.EepromDataBlock; }
            set { PhysicsParameters.EepromDataBlock = value; }
        }

        /// <summary>
        /// The ToString method is overloaded for parameters to return an XML Data Block string.
        /// </summary>
        /// <returns>XML Data Block string.</returns>
        public override string  ToString()
        {
            // The output is plain text, one name=value line per setting, e.g. "PowerOn=False". The
            // names match those ParsePropertyFromString recognizes.
            StringBuilder xml = new StringBuilder( );
			
            xml.AppendLine ( "NoiseSourceType=" + NoiseSourceType.ToString() );

            xml.AppendLine ( "PowerOn=" + PowerOn.ToString() );

            xml.AppendLine ( "EepromFormatType=" + EepromFormatType.ToString() );

            xml.AppendLine ( "TemperatureReadOn=" + TemperatureReadOn.ToString() );

            // Null gives "EepromIndexBlock=" with nothing after it, and an empty array gives the
            // same line through the else branch.
            if (EepromIndexBlock == null )
            {
                xml.AppendLine ( "EepromIndexBlock=" );
            }
            else
            {
                xml.Append ( "EepromIndexBlock=" );
                // Bytes are written in decimal with commas between them, e.g. {1, 20, 255} becomes
                // "EepromIndexBlock=1,20,255".
                for ( int i = 0; i < EepromIndexBlock.Length; i++ )
                {
                    xml.Append ( ( i > 0 ? "," : "" ) + EepromIndexBlock[i].ToString() );
                }
                // Ends the line opened by Append, so the next setting starts on its own line.
                xml.AppendLine ( "" );
            }

            if (EepromDataBlock == null )
            {
                xml.AppendLine ( "EepromDataBlock=" );
            }
            else
            {
                xml.Append ( "EepromDataBlock=" );
                for ( int i = 0; i < EepromDataBlock.Length; i++ )
                {
                    xml.Append ( ( i > 0 ? "," : "" ) + EepromDataBlock[i].ToString() );
                }
                xml.AppendLine ( "" );
            }

            return xml.ToString();
        }

        /// <summary>
        /// Handles one setting per call. Names are matched case-sensitively with String.Compare,
        /// and an unknown name changes nothing. The Parse calls throw on bad input, e.g. Enum.Parse
        /// on an undefined name or Byte.Parse on "256"; for the scalar settings the earlier value
        /// is then left in place.
        /// </summary>
        public override void  ParsePropertyFromString(string name, string val)
        {
            if (String.Compare ( name, "NoiseSourceType" ) == 0)
            {
                this.NoiseSourceType = (PelraRel.SAPhysics.NoiseSource.NoiseSourceType)Enum.Parse ( typeof ( PelraRel.SAPhysics.NoiseSource.NoiseSourceType ), val );
            }

            else if (String.Compare ( name, "PowerOn" ) == 0)
            {
                // Boolean.Parse accepts "True" or "False" in any letter case, which covers what
                // ToString writes.
                PowerOn = Boolean.Parse ( val );
            }

            else if (String.Compare ( name, "EepromFormatType" ) == 0)
            {
                this.EepromFormatType = (PelraRel.SAPhysics.NoiseSource.EepromFormatType)Enum.Parse ( typeof ( PelraRel.SAPhysics.NoiseSource.EepromFormatType ), val );
            }

            else if (String.Compare ( name, "TemperatureReadOn" ) == 0)
            {
                TemperatureReadOn = Boolean.Parse ( val );
            }

            else if (String.Compare ( name, "EepromIndexBlock" ) == 0)
            {
                // A blank or whitespace-only value, which is what ToString writes for a null or
                // empty array, sets the block to null.
                if ( val.Trim() ==  String.Empty)
                {
                    EepromIndexBlock = null;
                }
                else
                {
                    // Splitting "1,20,255" gives three parts, and Byte.Parse allows white space
                    // around each number, so "1, 20" also parses.
                    string[] array = val.Split(new Char[]{','});
                    // A new array is assigned only when the length differs. Otherwise the current
                    // array is filled in place through the EepromIndexBlock getter and is not
                    // reassigned.
                    if ( EepromIndexBlock == null || EepromIndexBlock.Length != array.Length )
                    {
                        EepromIndexBlock = new byte[array.Length];
                    }
                    for ( int i = 0; i < EepromIndexBlock.Length; i++ )
                    {
                        EepromIndexBlock[i] = Byte.Parse( array[i] );
                    }
                }
            }

            else if (String.Compare ( name, "EepromDataBlock" ) == 0)
            {
                // Same rules as EepromIndexBlock: a blank value means null, and anything else is
                // comma-separated decimal bytes.
                if ( val.Trim() ==  String.Empty)
                {
                    EepromDataBlock = null;
                }
                else
                {
                    string[] array = val.Split(new Char[]{','});
                    if ( EepromDataBlock == null || EepromDataBlock.Length != array.Length )
                    {
                        EepromDataBlock = new byte[array.Length];
                    }
                    for ( int i = 0; i < EepromDataBlock.Length; i++ )
                    {
                        EepromDataBlock[i] = Byte.Parse( array[i] );
                    }
                }
            }

        }

        #endregion
        
    }
}
