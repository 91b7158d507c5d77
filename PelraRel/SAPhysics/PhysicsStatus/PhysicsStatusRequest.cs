/*
 * Wraps a physics-status request that defines no settings of its own here. It keeps a
 * PhysicsStatusParameters object in the inherited m_Parameters and forwards PreviewSettings and
 * event subscriptions to the inherited m_algorithm. Complete is routed through
 * IPhysicsStatusEventsAlgorithm; Connection, HardwareStatus and Measurement through
 * IPhysicsStatusEventsAlgorithm2; and PhysicsDebug through IPhysicsStatusEventsAlgorithm3. An
 * algorithm that lacks the needed interface drops the subscription without error. Every handler is
 * registered under the parameters' Guid, so the constructor creates the parameters first, and the
 * text conversion members write and accept nothing.
 */
using System;
using System.Text;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PhysicsStatus
{
    /// <summary>
    /// The PhysicsStatusParameters object handles the parsing and packing of XML messages. When the PhysicsStatusRequest
    /// object is shared, the properties are all available directly from the PhysicsStatusRequest object, as well as through
    /// the PhysicsParameters property.
    /// </summary>
    public class PhysicsStatusRequest : PelraRel.Physics.PhysicsRequest,
        PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusRequest
    {
        public bool notifyFlag = false;

        /// <summary>
        /// Returns a PhysicsStatusParameters reference.  This provides read access to all properties, and write access
        /// any property setters.
        /// </summary>
        public PhysicsStatusParameters PhysicsParameters
        {
            get
            {
                // Null if m_Parameters is not a PhysicsStatusParameters; the event accessors would
                // then throw when they read Guid for an algorithm that supports the event.
                return m_Parameters as PhysicsStatusParameters;
            }
        }


        #region IPhysicsStatusRequest Members

        /// <summary>
        /// This method runs the algorithm in preview mode so the client can see the actual values the algorithm will
        /// use to carry out the run request.
        /// Be sure to send the parameters first so that algorithm contains the correct parameter settings.
        /// </summary>
        /// <returns>The PhysicsStatusEventArgs object returned by algorithm.PreviewSettings.</returns>
        public PelraRel.SAPhysics.PhysicsStatus.CompleteEventArgs PreviewSettings()
        {
            // The algorithm gets the result of Clone rather than m_Parameters itself, and the as
            // cast returns null if it answers with some other event-args type.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as
                PelraRel.Physics.PhysicsParameters) as
                PelraRel.SAPhysics.PhysicsStatus.CompleteEventArgs;
        }

        /// <summary>
        /// One lock is shared by the add and remove accessors of all five events, so subscription
        /// changes on this request happen one at a time.
        /// </summary>
        object m_eventLock = new object();

        public event PelraRel.SAPhysics.PhysicsStatus.CompleteEventHandler Complete
        {
            add
            {
                lock (m_eventLock)
                {
                    // Complete needs only this first interface, while the events below need later
                    // ones. An algorithm can therefore support Complete but silently drop
                    // Connection or PhysicsDebug subscriptions.
                    PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm obj =
                        m_algorithm as PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm;
                    if (obj != null)
                    {
                        // Registered under the parameters' Guid; the remove accessor passes the
                        // same Guid.
                        obj.AddCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
            }

            remove
            {
                lock (m_eventLock)
                {
                    PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm obj =
                        m_algorithm as PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm;
                    if (obj != null)
                    {
                        obj.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
            }
        }

        public event System.EventHandler Connection
        {
            add
            {
                lock (m_eventLock)
                {
                    // Connection, HardwareStatus and Measurement all require
                    // IPhysicsStatusEventsAlgorithm2 and use the plain System.EventHandler type
                    // rather than the Complete handler type.
                    PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm2 obj =
                        m_algorithm as PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm2;
                    if (obj != null)
                    {
                        obj.AddConnectionEventHandler(value, PhysicsParameters.Guid);
                    }
                }
            }

            remove
            {
                lock (m_eventLock)
                {
                    PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm2 obj =
                        m_algorithm as PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm2;
                    if (obj != null)
                    {
                        obj.RemoveConnectionEventHandler(value, PhysicsParameters.Guid);
                    }
                }
            }
        }

        public event System.EventHandler HardwareStatus
        {
            add
            {
                lock (m_eventLock)
                {
                    PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm2 obj =
                        m_algorithm as PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm2;
                    if (obj != null)
                    {
                        obj.AddHardwareStatusEventHandler(value, PhysicsParameters.Guid);
                    }
                }
            }

            remove
            {
                lock (m_eventLock)
                {
                    PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm2 obj =
                        m_algorithm as PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm2;
                    if (obj != null)
                    {
                        obj.RemoveHardwareStatusEventHandler(value, PhysicsParameters.Guid);
                    }
                }
            }
        }

        public event System.EventHandler Measurement
        {
            add
            {
                lock (m_eventLock)
                {
                    PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm2 obj =
                        m_algorithm as PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm2;
                    if (obj != null)
                    {
                        obj.AddMeasurementEventHandler(value, PhysicsParameters.Guid);
                    }
                }
            }

            remove
            {
                lock (m_eventLock)
                {
                    PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm2 obj =
                        m_algorithm as PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm2;
                    if (obj != null)
                    {
                        obj.RemoveMeasurementEventHandler(value, PhysicsParameters.Guid);
                    }
                }
            }
        }

        public event System.EventHandler PhysicsDebug
        {
            add
            {
                lock (m_eventLock)
                {
                    // PhysicsDebug is the only event here that requires
                    // IPhysicsStatusEventsAlgorithm3.
                    PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm3 obj =
                        m_algorithm as PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm3;
                    if (obj != null)
                    {
                        obj.AddPhysicsDebugEventHandler(value, PhysicsParameters.Guid);
                    }
                }
            }

            remove
            {
                lock (m_eventLock)
                {
                    PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm3 obj =
                        m_algorithm as PelraRel.SAPhysics.PhysicsStatus.IPhysicsStatusEventsAlgorithm3;
                    if (obj != null)
                    {
                        obj.RemovePhysicsDebugEventHandler(value, PhysicsParameters.Guid);
                    }
                }
            }
        }

        #endregion

        #region additional implementations
		
        public PhysicsStatusRequest(PelraRel.Physics.IPhysicsAlgorithm algorithm) : base (algorithm)
        {
            // Order matters here, because the next line reads PhysicsParameters.Guid, which needs
            // these parameters to exist.
            m_Parameters = new PhysicsStatusParameters();
            m_Parameters.Algorithm = m_algorithm;
            // m_CompleteEventClient is an inherited field. It is given this request's Guid and the
            // status CompleteEventArgs type.
            m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid,typeof(PelraRel.SAPhysics.PhysicsStatus.CompleteEventArgs));
        }

        /// <summary>
        /// The ToString method is overloaded for parameters to return an XML Data Block string.
        /// </summary>
        /// <returns>XML Data Block string.</returns>
        public override string  ToString()
        {
            // The request defines no string properties, so the result is always an empty string.
            StringBuilder xml = new StringBuilder();
            return xml.ToString();
        }

        /// <summary>
        /// Every name and value pair is accepted and ignored, which matches the empty ToString
        /// output.
        /// </summary>
        public override void  ParsePropertyFromString(string name, string val)
        {
        }

        #endregion

    }
}
