  /*
   * Carries measurement progress state as serializable event arguments: whether an alignment is
   * running and its name, trigger waiting for the measurement and for its source, control-stream
   * membership, and an array of temperatures. It follows the same scheme as the hardware status
   * arguments. There are three version groups, each with a field holding this object as its
   * interface. The default constructor sets all three, and each is cleared on its own when that
   * group's keys fail to read during deserialization.
   */
  namespace PelraRel.SAPhysics.PhysicsStatus
{
  using System;
  using System.Runtime.Serialization;
  using PelraRel.Physics;

    // ***
    // *** All event arguments, whether passed by Raise or Throw, are
    // *** to be serializable in order to be trasnportable across
    // *** AppDomains !!!  This is for all event arguments returned by
    // *** SA Physics, including MeasurementEventArgs's, StatusEventArgs's,
    // *** TransactionEventArgs's, etc.
    // ***
    [Serializable]
    public class MeasurementEventArgs : PhysicsResultEventArgs,
                                        IMeasurementEventArgs,
                                        IMeasurementEventArgs2,
                                        IMeasurementEventArgs3,
                                        ISerializable
    {
        #region private data
        // Version 1
        private IMeasurementEventArgs m_MeasurementEventArgs01 = null;
        /// <summary>
        /// Version-1 flags start false; the deserialization constructor resets the three flags to
        /// false when any version-1 key fails to read.
        /// </summary>
        private bool m_Aligning = false;
        /// <summary>
        /// Null until set; it is stored and restored as a string and is not reset in the version-1
        /// catch, so it keeps whatever was read before a failure.
        /// </summary>
        private string m_CurrentAlignment = null;
        private bool m_WaitingForTrigger = false;
        private bool m_SourceWaitingForTrigger = false;
        // Version 2
        private IMeasurementEventArgs2 m_MeasurementEventArgs2 = null;
        private bool m_SourceInControlStream = false;
        // Version 3
        private IMeasurementEventArgs3 m_MeasurementEventArgs3 = null;
        /// <summary>
        /// Null until SetMeasurementTemperature is called; the array's length is whatever the
        /// caller supplied.
        /// </summary>
        private double[] m_MeasurementTemperature = null;
        #endregion
        #region properties
        // Version 1
        public IMeasurementEventArgs MeasurementEventArgs01
        {
            get
            {
                // Returns this object, or null after a deserialization in which a version-1 key
                // could not be read.
                return m_MeasurementEventArgs01;
            }
        }

        public bool Aligning
        {
            get
            {
                return this.m_Aligning;
            }
        }

        public void SetAligning( bool arg )
        {
            this.m_Aligning =  arg;
        }

        public string CurrentAlignment
        {
            get
            {
                return this.m_CurrentAlignment;
            }
        }

        /// <summary>
        /// Any string, including null, is kept as given.
        /// </summary>
        public void SetCurrentAlignment( string arg )
        {
            this.m_CurrentAlignment =  arg;
        }

        public bool WaitingForTrigger
        {
            get
            {
                return this.m_WaitingForTrigger;
            }
        }

        public void SetWaitingForTrigger( bool arg )
        {
            this.m_WaitingForTrigger =  arg;
        }

        public bool SourceWaitingForTrigger
        {
            get
            {
                return this.m_SourceWaitingForTrigger;
            }
        }

        public void SetSourceWaitingForTrigger( bool arg )
        {
            this.m_SourceWaitingForTrigger =  arg;
        }

        // Version 2
        public IMeasurementEventArgs2 MeasurementEventArgs2
        {
            get
            {
                return m_MeasurementEventArgs2;
            }
        }

        public bool SourceInControlStream
        {
            get
            {
                return this.m_SourceInControlStream;
            }
        }

        public void SetSourceInControlStream( bool arg )
        {
            this.m_SourceInControlStream =  arg;
        }
        // Version 3
        public IMeasurementEventArgs3 MeasurementEventArgs3
        {
            get
            {
                return m_MeasurementEventArgs3;
            }
        }
        public double[] MeasurementTemperature
        {
            get
            {
                // Returns the stored array itself, so a caller that writes into its elements
                // changes the value held here.
                return this.m_MeasurementTemperature;
            }
        }
        public void SetMeasurementTemperature(double[] arg)
        {
            // Stores the caller's array by reference, not as a copy.
            this.m_MeasurementTemperature = arg;
        }
        #endregion
        #region constructors
        /// <summary>
        /// Sets all three version references to this, so an object built in memory reports every
        /// group present.
        /// </summary>
        public MeasurementEventArgs()
            : base()
        {
            this.m_MeasurementEventArgs01 = this;
            this.m_Aligning = false;
            this.m_WaitingForTrigger = false;
            this.m_SourceWaitingForTrigger = false;
            this.m_MeasurementEventArgs2 = this;
            this.m_SourceInControlStream = false;
            this.m_MeasurementEventArgs3 = this;
            this.m_MeasurementTemperature = null;
        }

        public MeasurementEventArgs( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
            // The three groups are read in separate try blocks. For example, a stream lacking the
            // m_SourceInControlStream key still restores version 1 and version 3, leaves
            // SourceInControlStream false, and makes MeasurementEventArgs2 null.
            try
            {
                this.m_MeasurementEventArgs01 = this;
                this.m_Aligning                           = (bool)info.GetValue( "MeasurementEventArgs+m_Aligning" , typeof(bool) );
                this.m_CurrentAlignment                   = (string)info.GetValue( "MeasurementEventArgs+m_CurrentAlignment" , typeof(string) );
                this.m_WaitingForTrigger                  = (bool)info.GetValue( "MeasurementEventArgs+m_WaitingForTrigger" , typeof(bool) );
                this.m_SourceWaitingForTrigger            = (bool)info.GetValue( "MeasurementEventArgs+m_SourceWaitingForTrigger" , typeof(bool) );
            }
            catch
            {
                // On any failure the group's reference is cleared and its three flags return to
                // false, so a half-read group does not leave some flags set.
                this.m_MeasurementEventArgs01             = null;
                this.m_Aligning                           = false;
                this.m_WaitingForTrigger                  = false;
                this.m_SourceWaitingForTrigger            = false;
             }
             try
             {
                this.m_MeasurementEventArgs2 = this;
                 this.m_SourceInControlStream = ( bool )info.GetValue( "MeasurementEventArgs+m_SourceInControlStream" , typeof( bool ) );
             }
             catch
             {
                this.m_MeasurementEventArgs2 = null;
                this.m_SourceInControlStream = false;
             }
             try
             {
                this.m_MeasurementEventArgs3 = this;
                // A missing key or a value that cannot be taken as double[] throws; the catch then
                // sets both the reference and the array to null.
                this.m_MeasurementTemperature = (double[])info.GetValue("MeasurementEventArgs+m_MeasurementTemperature", typeof(double[]));
             }
             catch
             {
                this.m_MeasurementEventArgs3 = null;
                this.m_MeasurementTemperature = null;
             }
        }
        #endregion
        /// <summary>
        /// Writes the base class's data and then all six keys in one pass; each name must match the
        /// one the constructor reads.
        /// </summary>
        public void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info , context );

            info.AddValue( "MeasurementEventArgs+m_Aligning" , this.m_Aligning );
            info.AddValue( "MeasurementEventArgs+m_CurrentAlignment" , this.m_CurrentAlignment );
            info.AddValue( "MeasurementEventArgs+m_WaitingForTrigger" , this.m_WaitingForTrigger );
            info.AddValue( "MeasurementEventArgs+m_SourceWaitingForTrigger" , this.m_SourceWaitingForTrigger );
            info.AddValue( "MeasurementEventArgs+m_SourceInControlStream" , this.m_SourceInControlStream );
            info.AddValue("MeasurementEventArgs+m_MeasurementTemperature", this.m_MeasurementTemperature);
        }
    }
}
