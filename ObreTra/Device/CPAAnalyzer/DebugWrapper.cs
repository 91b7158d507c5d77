/*
 * Takes single lines from DebugShow and drops two kinds of repeated noise. It then echoes each
 * kept line to the console, the log and the TCP client as a ServerMessage. It also keeps a
 * PhysicsServer and a pause state that PauseWorker_DoWork moves through running, pausing and
 * paused, calling UpdatePauseState after each change.
 */
using PelraRel.Physics;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using ObreTra.Common;
using ObreTra.Log;
using ObreTra.Manager;

namespace ObreTra.Device.CPAAnalyzer
{
    // Receives messages from the analyzer, logs them and forwards them to the client.
    public class DebugWrapper
    {
        private delegate void UpdatePauseStateDelegate();
        private PhysicsServer m_server;
        private ServerState m_serverState;
        /// <summary>
        /// Stays true until the first "cy3014's status is 997" line passes, so that text is
        /// forwarded at most once per instance and every later copy is dropped.
        /// </summary>
        private bool isFirstCypressError;

        private System.Diagnostics.DefaultTraceListener Tracer = new System.Diagnostics.DefaultTraceListener();
        public StringBuilder Buffer = new StringBuilder();

        public DebugWrapper()
        {
            isFirstCypressError = true;
        }

        public void WriteLine(string message)
        {
            // Lines with this text are discarded before any console output, logging or sending.
            if (message.Contains("Sweep increment limited"))
            {
                return;
            }

            if (message.Contains("cy3014's status is 997"))
            {
                if (isFirstCypressError)
                {
                    isFirstCypressError = false;
                }
                else
                {
                    return;
                }
            }

            Console.WriteLine("Get From Analyzer: " + message);
            LogHelper.Info("Get From Analyzer: " + message);

            // The ServerMessage code lets the client tell this text apart from other TCP
            // responses, such as frequency count results.
            InterfaceEntity interfaceEntity = new InterfaceEntity
            {
                Code = (int)TcpInterfaceCodeEnum.ServerMessage,
                Data = new SendMessageEntity
                {
                    Message = message,
                }
            };
            TcpServerManager.GetInstance().Send(interfaceEntity);
        }

        private void UpdatePauseState()
        {
            switch (m_serverState)
            {
                case ServerState.running:
                    break;
                case ServerState.paused:
                    break;
                case ServerState.pausing:
                    break;
            }
        }

        public void SetServer(PhysicsServer serverIn)
        {
            // Create a delegate to the pause state function
            var uiInvokeDelegate = new UpdatePauseStateDelegate(UpdatePauseState);

            m_server = serverIn;
            // The server is assumed to start running, so the first PauseWorker_DoWork call pauses
            // it.
            m_serverState = ServerState.running;

            uiInvokeDelegate();
        }

        // Toggles the server between running and paused
        private void PauseWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var uiInvokeDelegate = new UpdatePauseStateDelegate(UpdatePauseState);

            // Any state other than running, pausing included, takes the else branch and resumes
            // the server.
            if (m_serverState == ServerState.running)
            {
                m_serverState = ServerState.pausing;
                uiInvokeDelegate();

                // Blocks until the pause finishes; the pausing state stays set for the whole wait.
                m_server.PauseAndWait();

                m_serverState = ServerState.paused;
                uiInvokeDelegate();
            }
            else
            {
                m_server.Continue();
                m_serverState = ServerState.running;
                uiInvokeDelegate();
            }
        }
    }
}
