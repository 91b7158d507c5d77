using System;

namespace PelraRel.Physics
{
    /// <summary><c>PhysicsResultShim2</c></summary>
    /// <remarks>The boundary shim for the WaitingToArmTrigger and AbortComplete events, built as
    /// PhysicsResultShim1 is for the first three handler types: Create wraps the client's handler
    /// in a MarshalByRefObject and returns a delegate to it, so the server can call back into the
    /// client's AppDomain.</remarks>
    public class PhysicsResultShim2 : MarshalByRefObject
    {
        private WaitingToArmTriggerEventHandler m_WaitingToArmTriggerEvent;
        private AbortCompleteEventHandler m_AbortCompleteEvent;

        protected PhysicsResultShim2() { }
        private PhysicsResultShim2(WaitingToArmTriggerEventHandler handler) { m_WaitingToArmTriggerEvent += handler; }
        private PhysicsResultShim2(AbortCompleteEventHandler handler) { m_AbortCompleteEvent += handler; }

        public static WaitingToArmTriggerEventHandler Create(WaitingToArmTriggerEventHandler target)
        {
            PhysicsResultShim2 shim = new PhysicsResultShim2(target);
            return new WaitingToArmTriggerEventHandler(shim.WaitingToArmTriggerEventShim);
        }

        public static AbortCompleteEventHandler Create(AbortCompleteEventHandler target)
        {
            PhysicsResultShim2 shim = new PhysicsResultShim2(target);
            return new AbortCompleteEventHandler(shim.AbortCompleteEventShim);
        }

        public void WaitingToArmTriggerEventShim(object sender, object e)
        {
            m_WaitingToArmTriggerEvent(sender, e);
        }

        public void AbortCompleteEventShim(object sender, object e)
        {
            m_AbortCompleteEvent(sender, e);
        }

        /// <summary><c>InitializeLifetimeService</c></summary>
        /// <remarks>A null lease keeps the remoting proxy valid for as long as the process runs.</remarks>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
