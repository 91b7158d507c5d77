using System;
using System.Collections;
using System.Linq;

namespace HADS
{
    /// <summary>
    /// The Compensator class defines a common interface for operating on objects which provide
    /// some kind of Correction or Compensation.
    /// </summary>
    public abstract class Compensator : LogicalMeasHW
    {
        #region Attributes

        /// <summary>
        /// Declared but never set or read by the shown code.
        /// </summary>
        public string CorrectionName;

        /// <summary>
        /// Holds the current state for the compensator.
        /// </summary>
        protected bool m_CompensationState;

        /// <summary>
        /// Holds the compensation type attribute.
        /// </summary>
        private CompensatorTypeAttribute m_TypeAttribute;
        #endregion


        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Compensator"/> class.
        /// </summary>
        public Compensator()
        {
            // Compensation starts on; a derived class has to turn it off explicitly.
            this.m_CompensationState = true;
            // The attribute is read once, from the concrete runtime type; a subclass without
            // CompensatorTypeAttribute leaves this null, and both type properties then report
            // Unknown.
            this.m_TypeAttribute = Attribute.GetCustomAttribute(this.GetType(), typeof(CompensatorTypeAttribute)) as CompensatorTypeAttribute;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether compensation is on or off.
        /// </summary>
        public virtual bool CompensationState
        {
            get
            {
                return this.m_CompensationState;
            }

            set
            {
                this.m_CompensationState = value;
            }
        }

        /// <summary>
        /// Gets the type of the correction that this compensator provides.
        /// </summary>
        public virtual CompensatorAttributeType.CompensatorType CompensationType
        {
            get
            {
                CompensatorAttributeType.CompensatorType ret = CompensatorAttributeType.CompensatorType.UnknownCompensator;

                if (this.m_TypeAttribute != null)
                {
                    ret = this.m_TypeAttribute.CompensationType;
                }

                return ret;
            }
        }

        /// <summary>
        /// Gets the implementation type of the correction that this compensator provides (software, hardware, unknown).
        /// </summary>
        public virtual CompensatorAttributeType.CompensatorImplementationType ImplementationType
        {
            get
            {
                CompensatorAttributeType.CompensatorImplementationType ret =
                    CompensatorAttributeType.CompensatorImplementationType.UnknownCompensation;

                if (this.m_TypeAttribute != null)
                {
                    ret = this.m_TypeAttribute.ImplementationType;
                }

                return ret;
            }
        }

        #endregion

        /// <summary>
        /// Saves its current state to a passed state hashtable.
        /// </summary>
        /// <param name="stateTable">A hashtable item.</param>
        public virtual void SaveState(Hashtable stateTable)
        {
            // Hashtable.Add throws ArgumentException if the name is already a key, so two
            // compensators with the same Name, or saving twice into one table, fails.
            stateTable.Add(this.Name, this.CompensationState);
        }

        /// <summary>
        /// Sets the compensator's state from a saved state.
        /// </summary>
        /// <param name="stateTable">A hashtable item.</param>
        public virtual void RecallState(Hashtable stateTable)
        {
            // A missing key leaves the current state untouched, so recalling a table from an older
            // set of compensators is tolerated; a non-bool value under the key throws
            // InvalidCastException.
            if (stateTable.ContainsKey(this.Name))
            {
                // This goes through the virtual property, so any override of the setter also runs
                // on recall.
                this.CompensationState = (bool)stateTable[this.Name];
            }
        }
    }

    /*
     * Define the compensator attributes.
     */

    /// <summary>
    /// Specialized attribute to be used by Compensators.
    /// </summary>
    public class CompensatorTypeAttribute : Attribute
    {
        /// <summary>
        /// The type of compensation that this component provides.
        /// </summary>
        private CompensatorAttributeType.CompensatorType m_Type;

        /// <summary>
        /// The manner in which this component provides that compensation (hardware or software).
        /// </summary>
        private CompensatorAttributeType.CompensatorImplementationType m_Implementation;
        /// <summary>
        /// Initializes a new instance of the CompensatorTypeAttribute class.
        /// </summary>
        /// <param name="type">The type of compensation that this class provides.</param>
        /// <param name="how">The manner in which this compensator provides the compensation (hardware or software).</param>
        public CompensatorTypeAttribute(CompensatorAttributeType.CompensatorType type, CompensatorAttributeType.CompensatorImplementationType how)
        {
            this.m_Type = type;
            this.m_Implementation = how;
        }

        /// <summary>
        /// Gets the component type.
        /// </summary>
        public CompensatorAttributeType.CompensatorType CompensationType
        {
            get
            {
                return this.m_Type;
            }
        }

        /// <summary>
        /// Gets the type of implementation.
        /// </summary>
        public CompensatorAttributeType.CompensatorImplementationType ImplementationType
        {
            get
            {
                return this.m_Implementation;
            }
        }
    }
}
