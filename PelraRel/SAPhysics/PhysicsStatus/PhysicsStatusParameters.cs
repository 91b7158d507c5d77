/*
 * Holds physics status parameters as a subclass of PhysicsParameters that adds no state of its own
 * beyond a reference to itself, exposed through PhysicsStatusParams. Equality treats any two
 * instances as equal and hashing returns a constant, which keeps the two consistent. Cloning and
 * both constructors keep the self-reference pointing at the owning object, and serialization
 * defers to the base class.
 */
#region Using

using System;
using System.Text;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using PelraRel.Physics;

#endregion

namespace PelraRel.SAPhysics.PhysicsStatus
{
    [Serializable]
    public class PhysicsStatusParameters : PhysicsParameters,IPhysicsStatusParams, ISerializable
    {
        /// <summary>
        /// Refers to the object that holds it; both constructors and Clone set it to this, so
        /// callers reach the same instance through its IPhysicsStatusParams interface.
        /// </summary>
        protected IPhysicsStatusParams m_PhysicsStatusParams ;

		public IPhysicsStatusParams PhysicsStatusParams{
			get{
				return m_PhysicsStatusParams;
            }
        }
        
        public static bool operator ==(PhysicsStatusParameters obj1, PhysicsStatusParameters obj2)
        {
            // Resolves to the static Equals below, so two null operands compare equal and a null
            // against a non-null compares unequal.
            return Equals(obj1, obj2);
        }

        public static bool operator !=(PhysicsStatusParameters obj1, PhysicsStatusParameters obj2)
        {
            return !(obj1 == obj2);
        }

        public static new bool Equals(object o, object o2)
        {
            if (o == null)
                return o2 == null;
            // When both are this type, the instance Equals decides; otherwise o's own Equals is
            // used, so an instance compared with a string goes through the override and returns
            // false.
            if (o is PhysicsStatusParameters && o2 is PhysicsStatusParameters)
				return ((PhysicsStatusParameters)o).Equals((PhysicsStatusParameters)o2);
			else
				return o.Equals(o2);
        }

        public override bool Equals(object obj)
        {
            PhysicsStatusParameters parameters = obj as PhysicsStatusParameters;
            if (obj == null)
                return false;
            else
            {
				if (!(obj is PhysicsStatusParameters))
				    return false;
				else
				{
				    // No fields are compared, so any two non-null instances are equal.
				    bool retval = true;
				    
                    return retval;
                }
            }

        }

        public override int GetHashCode()
        {
            // A constant hash matches the equality above, where all instances are equal.
            int iRetVal = 0;
            
            return iRetVal;
       }

		#region ISerializable
		
		          
		
        /// <summary>
        /// Accepts any name and value and changes nothing.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val) 
        {
        }
    
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            return sb.ToString();
        }
        

        #endregion
        #region Cloneable
        
        override public object Clone()
        {
			// MemberwiseClone copies m_PhysicsStatusParams as is, so it is pointed at the clone.
			PhysicsStatusParameters obj = MemberwiseClone() as PhysicsStatusParameters;
			obj.m_PhysicsStatusParams = obj;
            return obj;
        }
        #endregion

        #region Constructor




        public PhysicsStatusParameters()
        {

			m_PhysicsStatusParams = this;
        }


		/// <summary>
		/// The base restores inherited state, and the self-reference is set again because it is not
		/// read from info.
		/// </summary>
		public PhysicsStatusParameters(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_PhysicsStatusParams = this;		
        }
        
        /// <summary>
        /// Hides rather than overrides the base method and writes only the base data.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			base.GetObjectData(info, context);
		}

#endregion
        
    }

}
