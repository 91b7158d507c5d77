/*
 * Hands out two kinds of shared resource by owner name: two card-cage trigger lines and two
 * external trigger output gates. A single instance, reached through Instance, holds the four
 * owner-name fields that every method reads and writes. A caller requests a resource with its name
 * and keeps the returned enum value. Later it releases the resource by passing both the name and
 * that value back. An empty owner name marks a resource as free; when both resources of a kind are
 * taken, the request logs two critical trace lines and returns the NONE value.
 */
using System;

using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace HADS
{
    public class SharedTriggerManager
    {
        /// <summary>
        /// Runs once before the first use of the class, so Instance always returns the same object
        /// and the private constructor is never reached from outside.
        /// </summary>
        static SharedTriggerManager()
        {
            m_Instance = new SharedTriggerManager();
        }

        /// <summary>
        /// All four owners start as empty strings, which the request methods treat as free.
        /// </summary>
        private SharedTriggerManager()
        {
            m_Trig1UserName = "";
            m_Trig2UserName = "";

            m_GateArmUserName = "";
            m_GateTrigUserName = "";
        }

        public static SharedTriggerManager Instance
        {
            get { return (m_Instance); }
        }

        public SharedCardCageTrigger RequestSharedCardCageTriggerLine(string userName)
        {
            SharedCardCageTrigger cct =  SharedCardCageTrigger.SHARED_CC_SCC_NONE;

            // TRIG1 is checked first, so with both lines free the caller gets TRIG1. The current
            // TRIG1 owner asking again gets TRIG1 back. Example: A gets TRIG1, A asks again and
            // gets TRIG1, then B gets TRIG2.
            if (string.Equals(m_Trig1UserName, "") || string.Equals(m_Trig1UserName, userName))
            {
                cct = SharedCardCageTrigger.SHARED_CC_SCC_TRIG1;
                m_Trig1UserName = userName;
            }
            else if (string.Equals(m_Trig2UserName, "") || string.Equals(m_Trig2UserName, userName))
            {
                cct = SharedCardCageTrigger.SHARED_CC_SCC_TRIG2;
                m_Trig2UserName = userName;
            }
            else
            {
                // Neither line is free or owned by this caller, so the result stays
                // SHARED_CC_SCC_NONE and callers need to check for it.
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "SharedTriggerManager::RequestSharedCardCageTriggerLine() - No trigger line available.");
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical,
                    String.Format("        TRIG_1 user = {0}, TRIG_2 user = {1}", m_Trig1UserName, m_Trig2UserName));
            }

            return (cct);
        }

        /// <summary>
        /// Frees a line only while userName still owns it, so a release with another name or with
        /// NONE changes nothing.
        /// </summary>
        public void ReleaseSharedCardCageTriggerLine(string userName, SharedCardCageTrigger trig)
        {
            switch (trig)
            {
                case SharedCardCageTrigger.SHARED_CC_SCC_TRIG1:
                    {
                        if (string.Equals(m_Trig1UserName, userName))
                        {
                            m_Trig1UserName = "";
                        }
                    }
                    break;

                case SharedCardCageTrigger.SHARED_CC_SCC_TRIG2:
                    {
                        if (string.Equals(m_Trig2UserName, userName))
                        {
                            m_Trig2UserName = "";
                        }
                    }
                    break;

                default: break;
            }
        }

        /// <summary>
        /// Reports which line a name owns, with TRIG1 checked first; a name that owns neither gives
        /// NONE.
        /// </summary>
        public SharedCardCageTrigger GetSCCTByUserName(string userName)
        {
            SharedCardCageTrigger scct = SharedCardCageTrigger.SHARED_CC_SCC_NONE;

            if (string.Equals(m_Trig1UserName, userName))
            {
                scct = SharedCardCageTrigger.SHARED_CC_SCC_TRIG1;
            }
            else if (string.Equals(m_Trig2UserName, userName))
            {
                scct = SharedCardCageTrigger.SHARED_CC_SCC_TRIG2;
            }

            return (scct);
        }

        //  External Trigger output gate

        public ExtTrigOutGate RequestExtTrigOutGate(string userName)
        {
            ExtTrigOutGate gate = ExtTrigOutGate.SHARED_CC_XTO_NONE;

            // Same first-free-or-same-owner rule as the trigger lines, with ARM checked before
            // TRIG.
            if (string.Equals(m_GateArmUserName, "") || string.Equals(m_GateArmUserName, userName))
            {
                gate = ExtTrigOutGate.SHARED_CC_XTO_ARM;
                m_GateArmUserName = userName;
            }
            else if (string.Equals(m_GateTrigUserName, "") || string.Equals(m_GateTrigUserName, userName))
            {
                gate = ExtTrigOutGate.SHARED_CC_XTO_TRIG;
                m_GateTrigUserName = userName;
            }
            else
            {
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "SharedTriggerManager::RequestExtTrigOutGate() - No gate available.");
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical,
                    String.Format("        GateArm user = {0}, GateTrig user = {1}", m_GateArmUserName, m_GateTrigUserName));
            }

            return (gate);
        }

        /// <summary>
        /// Only the matching owner clears a gate; NONE falls to the default case and is ignored.
        /// </summary>
        public void ReleaseExtTrigOutGate(string userName, ExtTrigOutGate gate)
        {
            switch (gate)
            {
                case ExtTrigOutGate.SHARED_CC_XTO_ARM:
                    {
                        if (string.Equals(m_GateArmUserName, userName))
                        {
                            m_GateArmUserName = "";
                        }
                    }
                    break;

                case ExtTrigOutGate.SHARED_CC_XTO_TRIG:
                    {
                        if (string.Equals(m_GateTrigUserName, userName))
                        {
                            m_GateTrigUserName = "";
                        }
                    }
                    break;

                default: break;
            }
        }

        //-------------------------------    D a t a   M e m b e r s    ----------------------------------/

        private static SharedTriggerManager m_Instance;

        /// <summary>
        /// Owner names per resource, where an empty string means free; shared by every caller of
        /// the single instance.
        /// </summary>
        private string m_Trig1UserName;
        private string m_Trig2UserName;

        private string m_GateArmUserName;
        private string m_GateTrigUserName;
    }
}
