using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.DANLBuckets
{
    /// <summary>
    /// Results of a DANL buckets run (ICompleteEventArgs): the three bucket traces. Setters
    /// store the arrays by reference.
    /// </summary>
    [Serializable]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs
    {
        private System.Single[] m_Data1;
        private System.Single[] m_Data2;
        private System.Single[] m_Data3;

        public System.Single[] Data1 { get { return m_Data1; } }
        public void SetData1(System.Single[] arg) { m_Data1 = arg; }
        public System.Single[] Data2 { get { return m_Data2; } }
        public void SetData2(System.Single[] arg) { m_Data2 = arg; }
        public System.Single[] Data3 { get { return m_Data3; } }
        public void SetData3(System.Single[] arg) { m_Data3 = arg; }
    }
}
