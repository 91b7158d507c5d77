using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Tcp;
using System.Collections.Specialized;
using System.Runtime.Remoting.Channels;
using System.Runtime.Serialization.Formatters;
using System.Threading;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.PhysicsHardwareStatistics
{
	/// <summary>
	/// Client for the PhysicsHardwareStatistics request. It sets up remoting and stores the result
	/// when Complete fires.
	/// </summary>
	public class PhysicsHardwareStatisticsAccess
    {
        private PhysicsHardwareStatisticsRequest        m_PhysicsHardwareStatisticsRequest;
        private PhysicsRequestFactory                   m_requestFactory;
        private ArrayList                               m_Value;
        private string                                  m_ExceptionString;
        private AutoResetEvent                          m_AutoReset = new AutoResetEvent( false );

        public PhysicsHardwareStatisticsAccess( string host )
        {

			// pass "port=0" to get a randomly chosen port number
			// pass "port=3333" to create a channel on port 3333

			if (host == null)
			{
				// A null host falls back to the local machine.
				host = "localhost";
			}

			// Check to see if the channel already exists. This can, and will,
			// happen when running in a service on a server.
			if (ChannelServices.RegisteredChannels.Length == 0)
			{
				// Port 0 lets the system pick a free port. Full type filtering lets objects such
				// as event callbacks be deserialized, and assembly versions are left out of type
				// names.
				ListDictionary channelProperties = new ListDictionary();
				channelProperties["port"] = 0;
				channelProperties["typeFilterLevel"] = "Full";
				channelProperties["includeVersions"] = "False";

                TcpChannel channel = new TcpChannel(
                    channelProperties,
                    new BinaryClientFormatterSinkProvider(channelProperties, null),
                    new BinaryServerFormatterSinkProvider(channelProperties, null)
                );

                // Skipped when any channel is already registered, so that channel's settings apply
                // instead of these.
                ChannelServices.RegisterChannel(channel, false);
			}

            m_requestFactory = new PhysicsRequestFactory(host);
            // The cast throws if the factory returns another type for this name.
            m_PhysicsHardwareStatisticsRequest = (PhysicsHardwareStatisticsRequest)m_requestFactory.ConstructRequest("PhysicsHardwareStatistics");

            // This handler parses the incoming event information, instead of doing it
            // in the main thread. No modification to the class members that are
            // used in the main thread should ever be changed in these handlers.
            m_PhysicsHardwareStatisticsRequest.Complete += EventShim.Create(new CompleteEventHandler(completed));

        }

		private void CheckForResultInformation()
		{
			if ( m_ExceptionString != string.Empty )
			{
				Debug.WriteLine("Error reading from AlignData - " + m_ExceptionString );
			}
		}

        /// <summary>
        /// Always signals m_AutoReset in finally, even on failure. If reading the results throws,
        /// m_Value keeps its previous value and the message follows any lines already gathered.
        /// </summary>
        public void completed(object sender, object alignDataOutputs)
        {
            System.Text.StringBuilder exceptionString = new System.Text.StringBuilder();
            
            try
            {
                for(int i = 0; i < ((CompleteEventArgs)alignDataOutputs).ResultInformation.Length; i++)
                {
                    exceptionString.Append(((CompleteEventArgs)alignDataOutputs).ResultInformation[i].ToString());
                    exceptionString.Append(Environment.NewLine);
                }

                m_Value = ((CompleteEventArgs)alignDataOutputs).OutputData;
            }
            catch (Exception ex)
            {
                exceptionString.Append(ex.Message);
            }

            finally
            {
                m_ExceptionString = exceptionString.ToString();

                // Set last, after m_ExceptionString is written, so a woken waiter sees the
                // message.
                m_AutoReset.Set();
            }
        }
  
   }
}
