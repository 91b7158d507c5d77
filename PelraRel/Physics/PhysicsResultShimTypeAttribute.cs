using System;

namespace PelraRel.Physics
{
    /// <summary>
    /// Names the PhysicsResultShim class that wraps a request's event handlers, so a client can
    /// find the shim of a request type from its attributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class PhysicsResultShimTypeAttribute : Attribute
    {
        private readonly Type m_ShimType;

        public PhysicsResultShimTypeAttribute(Type shimType)
        {
            m_ShimType = shimType;
        }

        public Type ShimType
        {
            get { return m_ShimType; }
        }
    }
}
