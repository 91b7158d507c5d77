using System;
using System.Collections.Generic;
using System.Linq;

namespace PelraRel.SAPhysics.IQPairs
{
    /// <summary>
    /// Context for instances of physics instances.
    /// Must be able to recreate an instance elsewhere.
    /// </summary>
    public class FeldsparHardbopContext : IEqualityComparer<FeldsparHardbopContext>
    {
        /// <summary>
        /// Null for contexts built from a key string or the parameterless constructor, so Control
        /// must not be used on them.
        /// </summary>
        private FeldsparHardbopControl m_control;
        /// <summary>
        /// Not part of the key string, so it is lost on a ToString and key-constructor round trip.
        /// </summary>
        private StateType m_state;      // Current, New
        private Int32 m_channelNum;

        /// <summary>
        /// These fields are shared, rewritten state: wrappers set ClassName and PropertyName just
        /// before every request.
        /// </summary>
        private String m_className;
        private String m_propertyName;
        private String m_instanceName;
        private Boolean m_isProperty;

        /// <summary>
        /// State of a request.
        /// </summary>
        public enum StateType
        {
            /// <summary>
            /// Its current value.
            /// </summary>
            Current,

            /// <summary>
            /// Its new value... although might not be used.
            /// </summary>
            New
        }

        /// <summary>
        /// Creates a context for no instance, no channel.
        /// </summary>
        public FeldsparHardbopContext()
        {
            m_control = null;
            m_instanceName = "";
            m_isProperty = true;
        }

        /// <summary>
        /// Creates control for no instance, no channel.
        /// </summary>
        public FeldsparHardbopContext(FeldsparHardbopControl controlIn)
        {
            m_control = controlIn;
            m_instanceName = "";
            m_isProperty = true;
        }

        /// <summary>
        /// Creates a context (from a string).
        /// </summary>
        /// <remarks>
        /// Can throw exceptions!
        /// </remarks>
        public FeldsparHardbopContext(String key)
        {
	        // Tokenise the key.
            String[] keyTokens = key.Split(':');

			// Split always returns at least one token, so the channel is always parsed; a
			// non-numeric first token throws FormatException.
			if (keyTokens.Length >= 1)
				m_channelNum = Int32.Parse(keyTokens[0]);

			// With fewer tokens, the class and property names stay null. For example
			// "3:ChannelFilter" gives channel 3, instance "ChannelFilter", and IsProperty true.
			if ( keyTokens.Length >= 2)
				m_instanceName = keyTokens[1];
			else
				m_instanceName = "";

			if (keyTokens.Length >= 3 )
				m_className = keyTokens[2];

			if (keyTokens.Length >= 4 )
				m_propertyName = keyTokens[3];

			// Only the exact text "true" or "false", ignoring case, parses; anything else throws
			// FormatException.
			if (keyTokens.Length >= 5 )
				m_isProperty = Boolean.Parse(keyTokens[4]);
			else
				m_isProperty = true;
        }

        /// <summary>
        /// Converts the context to a string.
        /// </summary>
        public override String ToString()
        {
            // Join the tokens.
            return string.Format("{0}:{1}:{2}:{3}:{4}", 
                m_channelNum, m_instanceName, m_className, m_propertyName, m_isProperty.ToString());            
        }

        /// <summary>
        /// Dictionary Comparison, prevents duplicate context issues in the feldsparObject.
        /// </summary>
        public Boolean Equals(FeldsparHardbopContext compare)
        {
	        // Go on our context only - we always use the latest value.
	        if ( String.Equals(m_className,compare.m_className) && String.Equals(m_propertyName,compare.m_propertyName))
		        return true;
	        else
		        return false;
        }

        /// <summary>
        /// Dictionary Comparison, prevents duplicate context issues in the feldsparObject.
        /// </summary>
        public Boolean Equals(FeldsparHardbopContext o1, FeldsparHardbopContext o2)
        {
	        // Throws NullReferenceException if o1 is null, and Equals also throws if o2 is null.
	        return o1.Equals(o2);
        }

        /// <summary>
        /// Dictionary Comparison, prevents duplicate context issues in the feldsparObject.
        /// </summary>
        public int GetHashCode(FeldsparHardbopContext o)
        {
	        // Uses the override, so the hash depends only on the class and property names.
	        return o.GetHashCode();
        }

        /// <summary>
        /// Returns true if the specified object is equal to the current object; otherwise, false.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            // Equality ignores channel, instance, state and the IsProperty flag, so two channels'
            // contexts with the same class and property compare equal.
            if (obj is FeldsparHardbopContext)
            {
                return Equals((FeldsparHardbopContext)obj);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        public override int GetHashCode()
        {
            // Consistent with Equals because it uses the same two names; a null name adds zero.
            return (m_className == null ? 0 : m_className.GetHashCode()) + (m_propertyName == null ? 0 : m_propertyName.GetHashCode());
        }

        /// <summary>
        /// Gets the overall Feldspar hardbop control class.
        /// </summary>
        public FeldsparHardbopControl Control
        {
            get
            {
                return m_control;
            }
        }


        /// <summary>
        /// The state of this request: Current or New.
        /// </summary>
        public StateType State
        {
            get
            {
                return m_state;
            }
            set
            {
                m_state = value;
            }
        }

        /// <summary>
        /// The channel of interest.
        /// </summary>
        public Int32 Channel
        {
            get
            {
                return m_channelNum;
            }
            set
            {
                m_channelNum = value;
            }
        }


        /// <summary>
        /// Gets and sets the property name.
        /// </summary>
        public String PropertyName
        {
            get
            {
                return m_propertyName;
            }
            set
            {
                m_propertyName = value;
            }
        }


        /// <summary>
        /// Gets and sets the class name.
        /// </summary>
        public String ClassName
        {
            get
            {
                return m_className;
            }
            set
            {
                m_className = value;
            }
        }


        /// <summary>
        /// Gets and sets the instance name.
        /// </summary>
        public String InstanceName
        {
            get
            {
                return m_instanceName;
            }
            set
            {
                m_instanceName = value;
            }
        }


        /// <summary>
        /// Property or Direct Access
        /// </summary>
        public Boolean IsProperty
        {
            get
            {
                return m_isProperty;
            }
            set
            {
                m_isProperty = value;
            }
        }
    }
}
