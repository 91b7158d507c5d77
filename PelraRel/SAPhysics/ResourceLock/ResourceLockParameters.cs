/*
 * Holds a resource request: a list of resource kinds to acquire, a list of Guids to release, and
 * flags for acquiring and releasing. It gives this request value equality, a hash, a text form,
 * cloning and binary serialization. Equals compares the lists in order with SequenceEqual, while
 * GetHashCode uses only the list counts and the flags. The serialization constructor reads back
 * the keys GetObjectData writes, and both constructors point ResourceLockParams at the instance
 * itself.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;


namespace PelraRel.SAPhysics.ResourceLock
{
    /// <summary>
    /// Data to lock for TG/SG resource
    /// </summary>
    [Serializable]
    public class ResourceLockParameters : PelraRel.Physics.PhysicsParameters, IResourceLockParams, ISerializable
    {
        /// <summary>
        /// Interface view of this object; both constructors set it to the instance being built.
        /// </summary>
        protected IResourceLockParams m_ResourceLockParams; public IResourceLockParams ResourceLockParams { get { return m_ResourceLockParams; } }

        #region Instance Data Members
        /// <summary>
        /// Both lists may be null, and Equals, GetHashCode and ToString check for that before using
        /// them.
        /// </summary>
        protected List<ResourcesToAcquireEnum> m_ResourcesToAcquire; public virtual List<ResourcesToAcquireEnum> ResourcesToAcquire { get { return m_ResourcesToAcquire; } set { m_ResourcesToAcquire = value; } }
        protected List<Guid> m_ResourcesToRelease; public virtual List<Guid> ResourcesToRelease { get { return m_ResourcesToRelease; } set { m_ResourcesToRelease = value; } }
        /// <summary>
        /// The two flags enter Equals and GetHashCode on their own, separate from the lists.
        /// </summary>
        protected bool m_AcquireResource; public virtual bool AcquireResource { get { return m_AcquireResource; } set { m_AcquireResource = value; } }
        protected bool m_ReleaseResource; public virtual bool ReleaseResource { get { return m_ReleaseResource; } set { m_ReleaseResource = value; } }
        #endregion

        #region Class overrides

        /// <summary>
        /// Implements == for the class
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        static public bool operator == (ResourceLockParameters obj1, ResourceLockParameters obj2)
        {
            // Goes to the static Equals(object, object), where comparisons against null are on
            // object-typed values, so this operator is not called again.
            return ResourceLockParameters.Equals(obj1, obj2);
        }

        /// <summary>
        /// Implements != for the class
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        static public bool operator != (ResourceLockParameters obj1, ResourceLockParameters obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Implements a static Equals method for any object
        /// </summary>
        /// <param name="o"></param>
        /// <param name="o2"></param>
        /// <returns></returns>
        static public new bool Equals(object o, object o2)
        {
            // Two nulls are equal, and a null with an instance is not. Two ResourceLockParameters
            // use the instance Equals, and any other pair uses o's own Equals.
            if (o == null)
                return o2 == null;
            else if ((o is ResourceLockParameters) && o2 is ResourceLockParameters)
                return ((ResourceLockParameters) o).Equals((ResourceLockParameters) o2);
            else
                return o.Equals(o2);
        }

        /// <summary>
        /// Calculate and return equals for the class
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // objOther is used only after the checks below have confirmed that obj is this type.
            ResourceLockParameters objOther = obj as ResourceLockParameters;
            if (obj == null)
                return false;
            else if (!(obj is ResourceLockParameters))
                return false;
            else
            {
                // PhysicsParams has no Equals
                bool isEqual = true;

                // items compared
                if (ResourcesToAcquire != null)
                    isEqual &= (objOther.ResourcesToAcquire != null && ResourcesToAcquire.SequenceEqual(objOther.ResourcesToAcquire));
                // SequenceEqual needs the same count and the same elements in the same order, so
                // two Guids in swapped order make the lists unequal; the same holds for
                // ResourcesToAcquire above.
                if (ResourcesToRelease != null)
                    isEqual &= (objOther.ResourcesToRelease != null && ResourcesToRelease.SequenceEqual(objOther.ResourcesToRelease));
                isEqual &= (AcquireResource == objOther.AcquireResource);
                isEqual &= (ReleaseResource == objOther.ReleaseResource);

                return isEqual;
            }
        }

        /// <summary>
        /// Calculate and return a hash code for the class
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // XORs the list counts and the flags; list contents are not hashed, so lists of equal
            // length with different entries share a hash and only Equals tells them apart. bool
            // hashes are 1 for true and 0 for false, so with both lists null and both flags true
            // the result is 1 ^ 1 = 0.
            int hashCode = 0;
            
            // compare items that are RF
            if (ResourcesToAcquire != null)
                hashCode ^= ResourcesToAcquire.Count.GetHashCode();
            if (ResourcesToRelease != null)
                hashCode ^= ResourcesToRelease.Count.GetHashCode();
            hashCode ^= AcquireResource.GetHashCode();
            hashCode ^= ReleaseResource.GetHashCode();

            return hashCode;
        }

        #endregion // class overrides

        #region SerializeableObject Overrides

        /// <summary>
        /// Converts instance data to strings
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            // A null list writes the literal text null rather than an empty value.
            if (ResourcesToAcquire == null)
                builder.Append("ResourcesToAcquire=null" + Environment.NewLine);
            else
                builder.Append("ResourcesToAcquire=" + ResourcesToAcquire.ToString() + Environment.NewLine);

            if (ResourcesToRelease == null)
                builder.Append("ResourcesToRelease=null" + Environment.NewLine);
            else
                builder.Append("ResourcesToRelease=" + ResourcesToRelease.ToString() + Environment.NewLine);

            // bool.ToString writes True or False.
            builder.Append("AcquireResource=" + AcquireResource.ToString() + Environment.NewLine);
            builder.Append("ReleaseResource=" + ReleaseResource.ToString() + Environment.NewLine);

            return builder.ToString();
        }
        #endregion // SerializeableObject Overrides

        #region ICloneable Overrides
        public override object Clone()
        {
            // MemberwiseClone is shallow, so the clone shares the same two List instances with
            // this object, and adding to or removing from a list through one is seen by the other.
            ResourceLockParameters obj = base.MemberwiseClone() as ResourceLockParameters;

            return obj;
        }
        #endregion // ICloneable Overrides

        #region Construction / Serialization
        /// <summary>
        /// Create an instance
        /// </summary>
        public ResourceLockParameters() : base()
        {
            // Makes ResourceLockParams return this instance.
            m_ResourceLockParams = this;
        }

        /// <summary>
        /// Required to serialize this object
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public ResourceLockParameters(SerializationInfo info,
                                  StreamingContext context)
            : base(info, context)
        {
            m_ResourceLockParams = this;

            // Keys must match the ones GetObjectData writes, and SerializationInfo throws if one
            // is missing; a list stored as null comes back as null.
            m_ResourcesToAcquire = (List<ResourcesToAcquireEnum>)info.GetValue("ResourceLockParameters+m_ResourcesToAcquire", typeof(List<ResourcesToAcquireEnum>));
            m_ResourcesToRelease = (List<Guid>)info.GetValue("ResourceLockParameters+m_ResourcesToRelease", typeof(List<Guid>));
            m_AcquireResource = (bool)info.GetValue("ResourceLockParameters+m_AcquireResource", typeof(bool));
            m_ReleaseResource = (bool)info.GetValue("ResourceLockParameters+m_ReleaseResource", typeof(bool));
        }

        /// <summary>
        /// Required to serialize this object
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public new void GetObjectData(SerializationInfo info,
                                      StreamingContext context)
        {
            // Base fields go first, matching the base(info, context) call in the deserializing
            // constructor. Because the class lists ISerializable again, the interface maps to this
            // method.
            base.GetObjectData(info, context);

            info.AddValue("ResourceLockParameters+m_ResourcesToAcquire", m_ResourcesToAcquire);
            info.AddValue("ResourceLockParameters+m_ResourcesToRelease", m_ResourcesToRelease);
            info.AddValue("ResourceLockParameters+m_AcquireResource", m_AcquireResource);
            info.AddValue("ResourceLockParameters+m_ReleaseResource", m_ReleaseResource);
        }
        #endregion // Construction / Serialization
    }
}
