/*
 * Builds a request for an algorithm's list of compatible sources and holds its settings in a
 * CompatibleSourcesParameters object. The constructor defaults the request type to
 * CompatibleSourcesList and RestoreSource to true. Properties read and write straight through to
 * those parameters. The parameters' Guid ties Complete handlers added on the algorithm to this
 * request's event client. ToString and ParsePropertyFromString turn the three settings into
 * "Name=value" lines and back.
 */
using System ;
using System.Text ;
using PelraRel.Physics ;

namespace PelraRel.SAPhysics.CompatibleSources
{
	public class CompatibleSourcesRequest : PelraRel.Physics.PhysicsRequest, ICompatibleSourcesRequest2
	{
		////////////////////////////////////////////////////////////
		// constructors/destructors
		////////////////////////////////////////////////////////////

		public CompatibleSourcesRequest( PelraRel.Physics.IPhysicsAlgorithm algorithm ) : base( algorithm ) {
			// The parameters must exist before the PhysicsParameters calls below, because that
			// property returns m_Parameters.
			m_Parameters = new CompatibleSourcesParameters();
			m_Parameters.Algorithm = m_algorithm;

			PhysicsParameters.RequestType = PelraRel.Physics.CompatibleSourcesRequestType.CompatibleSourcesList;
			PhysicsParameters.RestoreSource = true;

            // The same Guid is passed when handlers are added or removed, which links them to this
            // event client.
            m_CompleteEventClient = new PelraRel.Physics.ClientEventSupport( PhysicsParameters.Guid, typeof( CompleteEventArgs ) );
		}

		////////////////////////////////////////////////////////////
		// public properties
		////////////////////////////////////////////////////////////

		public CompatibleSourcesParameters PhysicsParameters
		{
			get
			{
				// The "as" cast yields null if m_Parameters holds some other parameter type.
				return m_Parameters as CompatibleSourcesParameters;
			}
		}

		public CompleteEventArgs PreviewSettings()
		{
			// A clone is passed instead of the live parameters, and the result is null unless the
			// algorithm returns a CompleteEventArgs.
			return m_algorithm.PreviewSettings( ( m_Parameters.Clone() as PelraRel.Physics.PhysicsParameters ) ) as CompleteEventArgs;
		}

		////////////////////////////////////////////////////////////
		// public interface implementation
		////////////////////////////////////////////////////////////

		public PelraRel.Physics.CompatibleSourcesRequestType RequestType
		{
			get
			{
				return PhysicsParameters.RequestType;
			}
			set
			{
				PhysicsParameters.RequestType = value;
			}
		}

		public string VisaAddress
		{
			get
			{
				return PhysicsParameters.VisaAddress;
			}
			set
			{
				PhysicsParameters.VisaAddress = value;
			}
		}

		public bool RestoreSource
		{
			get
			{
				return PhysicsParameters.RestoreSource;
			}
			set
			{
				PhysicsParameters.RestoreSource = value;
			}
		}
        private object m_eventLock = new object();

		public event CompleteEventHandler Complete
		{
			add
            {
                System.Threading.Monitor.Enter( m_eventLock );
                // When the algorithm does not implement ICompatibleSourcesEventsAlgorithm, the
                // handler is not registered anywhere.
                ICompatibleSourcesEventsAlgorithm algoEvents = m_algorithm as ICompatibleSourcesEventsAlgorithm;
                if( algoEvents != null )
                {
                    algoEvents.AddCompleteEventHandler( value, PhysicsParameters.Guid );
                }
                System.Threading.Monitor.Exit( m_eventLock );
			}
			remove
            {
                System.Threading.Monitor.Enter( m_eventLock );
                ICompatibleSourcesEventsAlgorithm algoEvents = m_algorithm as ICompatibleSourcesEventsAlgorithm;
                if( algoEvents != null )
                {
                    algoEvents.RemoveCompleteEventHandler( value, PhysicsParameters.Guid );
                }
                System.Threading.Monitor.Exit( m_eventLock );
			}
		}

		public override string ToString()
		{
            StringBuilder sb = new StringBuilder();
            sb.AppendLine( "RequestType=" + this.RequestType.ToString() );

            // A null address is written as an empty value, which ParsePropertyFromString turns
            // back into null.
            if( this.VisaAddress == null )
            {
                sb.AppendLine( "VisaAddress=" );
            }
            else
            {
                sb.AppendLine( "VisaAddress=" + this.VisaAddress );
            }

            sb.AppendLine( "RestoreSource=" + this.RestoreSource.ToString() );

            return sb.ToString();
		}

        public override void ParsePropertyFromString( string name, string val )
        {
            // Names are compared case-sensitively, and unrecognised names are ignored.
            if( String.Compare( name, "RequestType" ) == 0 )
            {
                // Enum.Parse throws if val does not match a member name of
                // CompatibleSourcesRequestType.
                this.RequestType = (PelraRel.Physics.CompatibleSourcesRequestType)Enum.Parse( typeof( PelraRel.Physics.CompatibleSourcesRequestType ), val );
            }
            else if( String.Compare( name, "VisaAddress" ) == 0 )
            {
                if( val == null || val.Length == 0 )
                {
                    this.VisaAddress = null;
                }
                else
                {
                    this.VisaAddress = val;
                }
            }
            else if( String.Compare( name, "RestoreSource" ) == 0 )
            {
                // Boolean.Parse accepts "True" or "False" in any letter case and throws on any
                // other text.
                this.RestoreSource = Boolean.Parse( val );
            }
        }
        public bool notifyFlag = false;
	}
}
