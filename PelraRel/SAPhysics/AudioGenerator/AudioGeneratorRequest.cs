/*
 * Holds audio-generator settings in an AudioGeneratorParameters object kept by the base request,
 * and exposes each setting as a pass-through property. The constructor fills in defaults.
 * PreviewSettings hands a copy of the parameters to the algorithm. The Complete event registers
 * handlers with the algorithm under the parameters' Guid. ToString and ParsePropertyFromString
 * form a text round trip of one Name=value line per setting, with all generators packed into a
 * single line using escape characters so that their own line breaks, equals signs and commas
 * survive.
 */
using System;
using System.Collections.Generic;
using System.Text;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.AudioGenerator
{
	public class AudioGeneratorRequest : PhysicsRequest, IAudioGeneratorRequest
	{
		public bool notifyFlag;

		/// <summary>
		/// The as-cast yields null rather than throwing if m_Parameters holds some other type, and
		/// every typed property below reads through it.
		/// </summary>
		public AudioGeneratorParameters PhysicsParameters
		{
			get
			{
				return m_Parameters as AudioGeneratorParameters;
			}
		}

		public CompleteEventArgs PreviewSettings()
		{
			// Passes a clone rather than the live parameters object; a result that is not
			// CompleteEventArgs comes back as null.
			return m_algorithm.PreviewSettings(m_Parameters.Clone() as PelraRel.Physics.PhysicsParameters ) as CompleteEventArgs;
		}

		private object m_eventLock = new object();

		public AudioGeneratorRequest( IPhysicsAlgorithm algorithm ) : base( algorithm )
		{
			// The parameters object must exist and carry the algorithm before the setters below
			// run, since they all go through PhysicsParameters.
			m_Parameters = new AudioGeneratorParameters();
			m_Parameters.Algorithm = m_algorithm;
			PhysicsParameters.OutputChannel = OutputChannel.AudioOutput1;
			PhysicsParameters.OutputConfig = OutputConfig.Differential;
			PhysicsParameters.MasterGain = 1.0;
			PhysicsParameters.MaxDataRange = 1.0;
			PhysicsParameters.SimChunkSize = 512;
			PhysicsParameters.ExternalImpedance = 50.0;
		}

		public PlayMode PlayMode
		{
			get
			{
				return PhysicsParameters.PlayMode;
			}
			set
			{
				PhysicsParameters.PlayMode = value;
			}
		}

		public OutputChannel OutputChannel
		{
			get
			{
				return PhysicsParameters.OutputChannel;
			}
			set
			{
				PhysicsParameters.OutputChannel = value;
			}
		}

		public OutputConfig OutputConfig
		{
			get
			{
				return PhysicsParameters.OutputConfig;
			}
			set
			{
				PhysicsParameters.OutputConfig = value;
			}
		}

		public double MasterGain
		{
			get
			{
				return PhysicsParameters.MasterGain;
			}
			set
			{
				PhysicsParameters.MasterGain = value;
			}
		}

		public double MaxDataRange
		{
			get
			{
				return PhysicsParameters.MaxDataRange;
			}
			set
			{
				PhysicsParameters.MaxDataRange = value;
			}
		}

		public int SimChunkSize
		{
			get
			{
				return PhysicsParameters.SimChunkSize;
			}
			set
			{
				PhysicsParameters.SimChunkSize = value;
			}
		}

		public double ExternalImpedance
		{
			get
			{
				return PhysicsParameters.ExternalImpedance;
			}
			set
			{
				PhysicsParameters.ExternalImpedance = value;
			}
		}

		public List<AFGenParams> Generators
		{
			get
			{
				return PhysicsParameters.Generators;
			}
			set
			{
				PhysicsParameters.Generators = value;
			}
		}

		public event CompleteEventHandler Complete
		{
			add
			{
				// Handlers are registered with the algorithm under this request's Guid and
				// silently dropped if the algorithm lacks the events interface; the lock keeps add
				// and remove from interleaving.
				System.Threading.Monitor.Enter( m_eventLock );
				IAudioGeneratorEventsAlgorithm algo = m_algorithm as IAudioGeneratorEventsAlgorithm;
				if ( algo != null )
				{
					algo.AddCompleteEventHandler( value, PhysicsParameters.Guid );
				}
				System.Threading.Monitor.Exit( m_eventLock );
			}
			remove
			{
				System.Threading.Monitor.Enter( m_eventLock );
				IAudioGeneratorEventsAlgorithm algo = m_algorithm as IAudioGeneratorEventsAlgorithm;
				if ( algo != null )
				{
					algo.RemoveCompleteEventHandler( value, PhysicsParameters.Guid );
				}
				System.Threading.Monitor.Exit( m_eventLock );
			}
		}

		/// <summary>
		/// Writes lines in the same Name=value form that ParsePropertyFromString reads back; the
		/// Generators value needs escaping because each generator's own text uses the same
		/// separators.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( "PlayMode=" + PlayMode.ToString() );
			sb.AppendLine( "OutputChannel=" + OutputChannel.ToString() );
			sb.AppendLine( "OutputConfig=" + OutputConfig.ToString() );
			sb.AppendLine( "MasterGain=" + MasterGain.ToString() );
			sb.AppendLine( "MaxDataRange=" + MaxDataRange.ToString() );
			sb.AppendLine( "SimChunkSize=" + SimChunkSize.ToString() );
			sb.AppendLine( "ExternalImpedance=" + ExternalImpedance.ToString() );
			bool bAddLine = true;
			sb.Append( "Generators=" );
			// Each generator's text is escaped ('=' to '&', line breaks to '|', ',' to '%') and
			// entries are joined by ','; a null entry writes nothing between its commas, so [a,
			// null, b] gives "a,,b".
			foreach ( AFGenParams param in Generators )
			{
				if ( !bAddLine )
				{
					sb.Append( "," );
				}
				else
				{
					bAddLine = false;
				}
				if ( param != null )
				{
					sb.Append( param.ToString().Replace( "=", "&" ).Replace( Environment.NewLine, "|" ).Replace( ",", "%" ) );
				}
			}
			// Ends the Generators line even for an empty list, giving "Generators=", which the
			// parser reads back as an empty list.
			sb.AppendLine( "" );
			return sb.ToString();
		}

		/// <summary>
		/// Names must match exactly, including case; unknown names are ignored, and malformed enum
		/// or number text makes the Parse call throw.
		/// </summary>
		public override void ParsePropertyFromString( string name, string val )
		{
			if ( String.Compare( name, "PlayMode" ) == 0 )
			{
				PlayMode = (PlayMode)Enum.Parse( typeof( PlayMode ), val );
			}
			else if ( String.Compare( name, "OutputChannel" ) == 0 )
			{
				OutputChannel = (OutputChannel)Enum.Parse( typeof( OutputChannel ), val );
			}
			else if ( String.Compare( name, "OutputConfig" ) == 0 )
			{
				OutputConfig = (OutputConfig)Enum.Parse( typeof( OutputConfig ), val );
			}
			else if ( String.Compare( name, "MasterGain" ) == 0 )
			{
				MasterGain = Double.Parse( val );
			}
			else if ( String.Compare( name, "MaxDataRange" ) == 0 )
			{
				MaxDataRange = Double.Parse( val );
			}
			else if ( String.Compare( name, "SimChunkSize" ) == 0 )
			{
				SimChunkSize = Int32.Parse( val );
			}
			else if ( String.Compare( name, "ExternalImpedance" ) == 0 )
			{
				ExternalImpedance = Double.Parse( val );
			}
			else if ( String.Compare( name, "Generators" ) == 0 )
			{
				// An empty or blank value sets an empty list, matching what ToString writes for
				// a request with no generators.
				if ( val.Trim() == String.Empty )
				{
					Generators = new List<AFGenParams>();
				}
				else
				{
					// Reverses the ToString encoding: an empty entry between commas becomes a null
					// generator, so "a,,b" restores three items with a null in the middle; an
					// existing list is cleared in place.
					string[] paramStrs = val.Split( new char[] { ',' } );
					if ( Generators == null )
						Generators = new List<AFGenParams>();
					else
						Generators.Clear();
					for ( int n = 0; n < paramStrs.Length; n++ )
					{
						if ( paramStrs[n] == null || paramStrs[n].Length == 0 )
						{
							Generators.Add( null );
						}
						else
						{
							AFGenParams param = new AFGenParams();
							// '|' separates a generator's own lines, and the greedy name group
							// splits each at its last '&', so "Freq&1000" gives name Freq and
							// value 1000; pieces without '&' are skipped.
							string[] paramInfo = paramStrs[n].Split( new char[] { '|' } );
							foreach ( string paramStr in paramInfo )
							{
								System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex( "(?<name>.+)&(?<value>.*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase );
								System.Text.RegularExpressions.Match match = regex.Match( paramStr );
								if ( match.Success )
								{
									string tempName = match.Result( "${name}" );
									string tempVal = match.Result( "${value}" ).Replace( "%", "," );
									param.ParsePropertyFromString( tempName, tempVal );
								}
							}
							Generators.Add( param );
						}
					}
				}
			}
		}
	}
}
