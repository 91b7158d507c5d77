/*
 * Carries the results of a finished capture or playback operation: sample data as double or float
 * arrays, chunk position and count, acquisition points, captures found, success and ADC over-range
 * flags, a server port and a data-marshalling object. The object exposes itself through a set of
 * versioned interface properties, each of which normally refers back to this. The serialization
 * constructor reads the fields in groups, one try block per group. If any read in a group fails,
 * only that group's interface property becomes null, so a receiver can test which payload versions
 * arrived. GetObjectData writes every field under a "CompleteEventArgs+" key, except the
 * marshalling object, which it writes only for clients that support ICompleteEventArgs3.
 */
using System ;
using System.Collections.Generic ;
using System.Runtime.Serialization ;
using PelraRel.Physics ;
using PelraRel.SAPhysics.DataMarshalling ;

namespace PelraRel.SAPhysics.CapturePlayback
{
	[Serializable()]
	public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs5, ISerializable
	{
		////////////////////////////////////////////////////////////
		// constructors/destructors
		////////////////////////////////////////////////////////////

        public CompleteEventArgs() : base()
		{
			// A freshly built object claims every interface version, so every versioned property
			// returns this rather than null.
			m_RemotedEventArgs = this;
			m_CompleteEventArgs1 = this;
			m_CompleteEventArgs2 = this;
            m_Keysight_SAPhysics_CapturePlayback_RemotedEventArgs2 = this;
            // -1 is the port value used whenever no port has been read, both here and when
            // deserialization of the port fails.
            m_ServerPort = -1;
            m_CompleteEventArgs3 = this;
            m_CompleteEventArgs4 = this;
            m_CompleteEventArgs5 = this;
        }

		public CompleteEventArgs(SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// SerializationInfo.GetValue throws when a key is absent, which lands in the catch.
			// Fields read before the failing one keep their values; for example, if m_ChunkCount
			// is missing, m_RemotedData, m_RemotedDataFloat and m_AcquisitionPoints stay set while
			// RemotedEventArgs becomes null.
			try
			{
				// The version property is set before the reads, so it stays this only if every
				// read in the group succeeds.
				m_RemotedEventArgs = this;
				m_RemotedData = (double[]) info.GetValue(
					"CompleteEventArgs+m_RemotedData", typeof(double[]) );
				m_RemotedDataFloat = (float[]) info.GetValue(
					"CompleteEventArgs+m_RemotedDataFloat", typeof(float[]) );
				m_AcquisitionPoints = (Int32) info.GetValue(
					"CompleteEventArgs+m_AcquisitionPoints", typeof(Int32) );
				m_ChunkCount = (Int32) info.GetValue(
					"CompleteEventArgs+m_ChunkCount", typeof(Int32) );
				m_ChunkIndex = (Int32) info.GetValue(
					"CompleteEventArgs+m_ChunkIndex", typeof(Int32) );
			}
			catch
			{
				m_RemotedEventArgs = null;
			}

			// Each group is independent, so a failure in the remoted-data group does not stop the
			// data group below from being read.
			try
			{
				m_CompleteEventArgs1 = this;
				m_Data = (double[]) info.GetValue(
					"CompleteEventArgs+m_Data", typeof(double[]) );
				m_DataFloat = (float[]) info.GetValue(
					"CompleteEventArgs+m_DataFloat", typeof(float[]) );
				m_DataFormat = (DataFormatEnum) info.GetValue(
					"CompleteEventArgs+m_DataFormat", typeof(DataFormatEnum) );
				m_DataLength = (Int64) info.GetValue(
					"CompleteEventArgs+m_DataLength", typeof(Int64) );
				m_CapturesFound = (List<Capture>) info.GetValue(
					"CompleteEventArgs+m_CapturesFound", typeof( List< Capture > ) );
                m_SuccessfulOperation = ( Boolean ) info.GetValue(
                    "CompleteEventArgs+m_SuccessfulOperation", typeof( Boolean ) );
			}
			catch
			{
				m_CompleteEventArgs1 = null;
			}

			// A stream that carries the data group but lacks m_ADCOverRange leaves
			// CompleteEventArgs1 as this and CompleteEventArgs2 as null.
			try
			{
				m_CompleteEventArgs2 = this;
				m_ADCOverRange = (Boolean) info.GetValue(
					"CompleteEventArgs+m_ADCOverRange", typeof(Boolean) );
			}
			catch
			{
				m_CompleteEventArgs2 = null;
			}

			try
			{
				m_Keysight_SAPhysics_CapturePlayback_RemotedEventArgs2 = this;
				m_ServerPort = (Int32) info.GetValue(
					"CompleteEventArgs+m_ServerPort", typeof(Int32) );
			}
			catch
			{
				m_Keysight_SAPhysics_CapturePlayback_RemotedEventArgs2 = null;
                m_ServerPort = -1;
			}

            // This read fails, and CompleteEventArgs3 becomes null, whenever the sender omitted
            // the marshalling object because its client did not support ICompleteEventArgs3.
            try
            {
                m_CompleteEventArgs3 = this;
                m_DataMarshallingObject = (DataMarshallingObject) info.GetValue(
                    "CompleteEventArgs+m_DataMarshallingObject", typeof(DataMarshallingObject) );
            }
            catch
            {
                m_CompleteEventArgs3 = null;
            }

            // No field is read for versions 4 and 5, so these properties are set to this whenever
            // deserialization gets this far.
            try
            {
                m_CompleteEventArgs4 = this;
            }
            catch
            {
                m_CompleteEventArgs4 = null;
            }

            try
            {
                m_CompleteEventArgs5 = this;
            }
            catch
            {
                m_CompleteEventArgs5 = null;
            }
		}

        public void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // The base class's fields go into the same SerializationInfo first, matching the base(
            // info, context ) call in the deserializing constructor.
            base.GetObjectData( info, context );

            info.AddValue( "CompleteEventArgs+m_RemotedData", m_RemotedData );
            info.AddValue( "CompleteEventArgs+m_RemotedDataFloat", m_RemotedDataFloat );
            info.AddValue( "CompleteEventArgs+m_AcquisitionPoints", m_AcquisitionPoints );
            info.AddValue( "CompleteEventArgs+m_ChunkCount", m_ChunkCount );
            info.AddValue( "CompleteEventArgs+m_ChunkIndex", m_ChunkIndex );
            info.AddValue( "CompleteEventArgs+m_Data", m_Data );
            info.AddValue( "CompleteEventArgs+m_DataFloat", m_DataFloat );
            info.AddValue( "CompleteEventArgs+m_DataFormat", m_DataFormat );
            info.AddValue( "CompleteEventArgs+m_DataLength", m_DataLength );
            info.AddValue( "CompleteEventArgs+m_CapturesFound", m_CapturesFound );
            info.AddValue( "CompleteEventArgs+m_SuccessfulOperation", m_SuccessfulOperation );
            info.AddValue( "CompleteEventArgs+m_ADCOverRange", m_ADCOverRange );
            info.AddValue( "CompleteEventArgs+m_ServerPort", m_ServerPort );

            // Clients without ICompleteEventArgs3 support never receive this key, and with a null
            // EventClient it is never written at all.
            if( this.EventClient != null &&
                this.EventClient.TypeInterfaceSupported( typeof( ICompleteEventArgs3 ) ) )
            {
                info.AddValue( "CompleteEventArgs+m_DataMarshallingObject", m_DataMarshallingObject );
            }
        }

		//////////////////////////////////////////////
		// member variables
		//////////////////////////////////////////////
		private IRemotedEventArgs m_RemotedEventArgs;
		/// <summary>
		/// Each versioned field holds either this or null, and null means that group's fields were
		/// not restored.
		/// </summary>
		private ICompleteEventArgs1 m_CompleteEventArgs1;
		private ICompleteEventArgs2 m_CompleteEventArgs2;
		private IRemotedEventArgs2 m_Keysight_SAPhysics_CapturePlayback_RemotedEventArgs2;
		private ICompleteEventArgs3 m_CompleteEventArgs3;
		private ICompleteEventArgs4 m_CompleteEventArgs4;
		private ICompleteEventArgs5 m_CompleteEventArgs5;
        private double[] m_RemotedData;
		private float[] m_RemotedDataFloat;
		private int m_AcquisitionPoints;
		private int m_ChunkCount;
		private int m_ChunkIndex;
        private double[] m_Data;
		private float[] m_DataFloat;
		private DataFormatEnum m_DataFormat;
		private Int64 m_DataLength;
		private List< Capture > m_CapturesFound;
		private Boolean m_SuccessfulOperation;
		private Boolean m_ADCOverRange;
		private Int32 m_ServerPort;
		private DataMarshallingObject m_DataMarshallingObject;
		//////////////////////////////////////////////
		// public properties
		//////////////////////////////////////////////

	    public IRemotedEventArgs RemotedEventArgs
		{
			get { return m_RemotedEventArgs; }
		}

	    public ICompleteEventArgs1 CompleteEventArgs1
		{
			get { return m_CompleteEventArgs1; }
		}

	    public ICompleteEventArgs2 CompleteEventArgs2
		{
			get { return m_CompleteEventArgs2; }
		}

	    public IRemotedEventArgs2 Keysight_SAPhysics_CapturePlayback_RemotedEventArgs2
		{
			get { return m_Keysight_SAPhysics_CapturePlayback_RemotedEventArgs2; }
		}

	    public ICompleteEventArgs3 CompleteEventArgs3
		{
			get { return m_CompleteEventArgs3; }
		}

	    public ICompleteEventArgs4 CompleteEventArgs4
		{
			get { return m_CompleteEventArgs4; }
		}

        public ICompleteEventArgs5 CompleteEventArgs5
        {
            get { return m_CompleteEventArgs5; }
        }

        /// <summary>
        /// Despite the name, this writes Data through SetData and leaves RemotedData unchanged.
        /// </summary>
        public void SetRemotedDataToData( double[] arg )
        {
            SetData( arg );
        }

        /// <summary>
        /// Like SetRemotedDataToData, this writes DataFloat and leaves RemotedDataFloat unchanged.
        /// </summary>
        public void SetRemotedDataFloatToDataFloat( float[] arg )
        {
            SetDataFloat( arg );
        }

        public double[] RemotedData { get { return m_RemotedData; } }

        public void SetRemotedData( double[] arg )
        {
            m_RemotedData = arg;
        }

        public float[] RemotedDataFloat { get { return m_RemotedDataFloat; } }
        public void SetRemotedDataFloat( float[] arg )
        {
            m_RemotedDataFloat = arg;
        }

        public Int32 AcquisitionPoints { get { return m_AcquisitionPoints; } }
        public void SetAcquisitionPoints( Int32 arg )
        {
            m_AcquisitionPoints = arg;
        }

        public Int32 ChunkCount { get { return m_ChunkCount; } }
        public void SetChunkCount( Int32 arg )
        {
            m_ChunkCount = arg;
        }

        public Int32 ChunkIndex { get { return m_ChunkIndex; } }
        public void SetChunkIndex( Int32 arg )
        {
            m_ChunkIndex = arg;
        }

        public double[] Data { get { return m_Data; } }
        public void SetData( double[] arg )
        {
            m_Data = arg;
        }

        public float[] DataFloat { get { return m_DataFloat; } }
        public void SetDataFloat( float[] arg )
        {
            m_DataFloat = arg;
        }

        public DataFormatEnum DataFormat { get { return m_DataFormat; } }
        public void SetDataFormat( DataFormatEnum arg )
        {
            m_DataFormat = arg;
        }

        public Int64 DataLength { get { return m_DataLength; } }
        public void SetDataLength( Int64 arg )
        {
            m_DataLength = arg;
        }

        public List< Capture > CapturesFound { get { return m_CapturesFound; } }
        public void SetCapturesFound( List< Capture > arg )
        {
            m_CapturesFound = arg;
        }

        public Boolean SuccessfulOperation { get { return m_SuccessfulOperation; } }
        public void SetSuccessfulOperation( Boolean arg )
        {
            m_SuccessfulOperation = arg;
        }

        public Boolean ADCOverRange { get { return m_ADCOverRange; } }
        public void SetADCOverRange( Boolean arg )
        {
            m_ADCOverRange = arg;
        }

        /// <summary>
        /// ServerPort is the only value here with a public property setter; every other value is
        /// changed through a Set method.
        /// </summary>
        public Int32 ServerPort { get { return m_ServerPort; } set { m_ServerPort = value; } }

        public DataMarshallingObject DataMarshallingObject { get { return m_DataMarshallingObject; } }
        public void SetDataMarshallingObject( DataMarshallingObject arg )
        {
            m_DataMarshallingObject = arg;
        }
	}
}
