using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace HADS
{
    /// <summary>
    /// The list of Compensators.
    /// </summary>
    public class CompensatorList : LogicalMeasHW
    {
        #region Attributes

        /// <summary>
        /// The list of compensators.
        /// </summary>
        private Compensator[] m_Compensators;

        /// <summary>
        /// The state of the compensators.
        /// </summary>
        private bool[] m_CurrentState;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the CompensatorList class.
        /// </summary>
        public CompensatorList()
        {
            // Nine slots are indexed by (int)CompensatorListTypes; an enum value of 9 or more,
            // other than AllCompensation, which is skipped, would be out of range here.
            this.m_CurrentState = new bool[9];

            for (int i = 0; i < this.m_CurrentState.Length; i++)
            {
                // Every category starts on, matching the per-compensator default in Compensator.
                this.m_CurrentState[i] = true;
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Gets the compensators.
        /// </summary>
        public Compensator[] Compensators
        {
            get
            {
                return this.m_Compensators;
            }
        }

        #endregion

        /// <summary>
        /// Binds to hardware.
        /// </summary>
        /// <param name="hwMgr">Hardware manager to bind with. </param>
        public override void Bind(HardwareManager hwMgr)
        {
            // Any registered hardware that is a Compensator is collected; SaveState, RecallState
            // and SetState dereference m_Compensators, so Bind has to run first or they throw
            // NullReferenceException.
            string[] names = hwMgr.GetHardwareNames();
            List<Compensator> temp = new List<Compensator>();

            for (int i = 0; i < names.Length; i++)
            {
                LogicalMeasHW hw = hwMgr.GetHardware(names[i]);
                Compensator comp = hw as Compensator;

                if (comp != null)
                {
                    temp.Add(comp);
                }
            }

            this.m_Compensators = temp.ToArray();
        }

        /// <summary>
        /// Save state.
        /// </summary>
        /// <returns>Saved state of <see cref="Hashtable"/></returns>
        public Hashtable SaveState()
        {
            Hashtable ret = new Hashtable();
            this.SaveState(ret);

            return ret;
        }

        /// <summary>
        /// Saves the state.
        /// </summary>
        /// <param name="table">A hashtable item.</param>
        public void SaveState(System.Collections.Hashtable table)
        {
            // A copy is stored so that later SetState calls do not change the saved snapshot.
            table.Add("CompensatorListState", this.m_CurrentState.Clone());

            // Each compensator adds its own key, its Name, to the same table, so no compensator
            // Name may be "CompensatorListState" or duplicate another, or Add throws.
            for (int i = 0; i < this.m_Compensators.Length; i++)
            {
                this.m_Compensators[i].SaveState(table);
            }
        }

        /// <summary>
        /// Recalls the state.
        /// </summary>
        /// <param name="state">A <see cref="Hashtable"/> item to hold or get the saved state.</param>
        public void RecallState(Hashtable state)
        {
            // The array from the table is copied, so later SetState calls do not change the saved
            // table; a value that is not a bool[] makes this field null.
            if (state.Contains("CompensatorListState"))
            {
                bool[] mystate = state["CompensatorListState"] as bool[];
                this.m_CurrentState = mystate == null ? null : (bool[])mystate.Clone();
            }

            // Compensators whose names are absent from the table keep their current state.
            for (int i = 0; i < this.m_Compensators.Length; i++)
            {
                this.m_Compensators[i].RecallState(state);
            }
        }

        /// <summary>
        /// Sets the state.
        /// </summary>
        /// <param name="which">Which compensator.</param>
        /// <param name="newState">The new state.</param>
        public void SetState(CompensatorListTypes which, bool newState)
        {
            // AllCompensation has no slot of its own; it changes every compensator below but
            // leaves the per-category flags untouched, so GetState can then disagree with the
            // compensators.
            if (which != CompensatorListTypes.AllCompensation)
            {
                this.m_CurrentState[(int)which] = newState;
            }

            for (int i = 0; i < this.m_Compensators.Length; i++)
            {
                if (this.IsType(this.m_Compensators[i], which))
                {
                    this.m_Compensators[i].CompensationState = newState;
                }
            }
        }

        /// <summary>
        /// Sets the state.
        /// </summary>
        /// <param name="which">Which compensator.</param>
        /// <param name="how">How.</param>
        /// <param name="newState">The new state.</param>
        public void SetState(CompensatorListTypes which, CompensatorListImplementationTypes how, bool newState)
        {
            // Unlike the two-argument overload, this does not update m_CurrentState, so GetState
            // does not reflect changes made here.
            for (int i = 0; i < this.m_Compensators.Length; i++)
            {
                if (this.IsType(this.m_Compensators[i], which) && this.IsImplementation(this.m_Compensators[i], how))
                {
                    this.m_Compensators[i].CompensationState = newState;
                }
            }
        }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <param name="which">Which one to get</param>
        /// <returns>True if it is on otherwise false.</returns>
        public bool GetState(CompensatorListTypes which)
        {
            if (which != CompensatorListTypes.AllCompensation)
            {
                // This returns the last recorded category flag, not the live state of the
                // compensators.
                return this.m_CurrentState[(int)which];
            }

            // AllCompensation always reports false, whatever the compensators hold.
            return false;
        }

        /// <summary>
        /// Determines whether the specified comp is a type.
        /// </summary>
        /// <param name="comp">The comp.</param>
        /// <param name="whichType">Type of the which.</param>
        /// <returns>
        ///   <c>true</c> if the specified comp is a type; otherwise, <c>false</c>.
        /// </returns>
        private bool IsType(Compensator comp, CompensatorListTypes whichType)
        {
            bool ret = false;

            switch (whichType)
            {
                case CompensatorListTypes.RFCompensation:
                    ret = comp.CompensationType == CompensatorAttributeType.CompensatorType.RFCompensator;
                    break;
                case CompensatorListTypes.IFCompensation:
                    ret = comp.CompensationType == CompensatorAttributeType.CompensatorType.IFCompensator;
                    break;
                case CompensatorListTypes.GainCompensation:
                    ret = comp.CompensationType == CompensatorAttributeType.CompensatorType.GainCompensator;
                    break;
                case CompensatorListTypes.DelayCompensation:
                    ret = comp.CompensationType == CompensatorAttributeType.CompensatorType.DelayCompensator;
                    break;
                case CompensatorListTypes.TransformCompensation:
                    ret = comp.CompensationType == CompensatorAttributeType.CompensatorType.TransformCompensator;
                    break;
                case CompensatorListTypes.ExternalMixCompensation:
                    ret = comp.CompensationType == CompensatorAttributeType.CompensatorType.ExternalMixCompensator;
                    break;
                case CompensatorListTypes.AdcCompensation:
                    ret = comp.CompensationType == CompensatorAttributeType.CompensatorType.AdcCompensator;
                    break;
                case CompensatorListTypes.ExternalUsbPreampCompensation:
                    ret = comp.CompensationType == CompensatorAttributeType.CompensatorType.ExternalUsbPreampCompensator;
                    break;
                // AllCompensation matches every compensator, including those of unknown type.
                case CompensatorListTypes.AllCompensation:
                    ret = true;
                    break;
                default:
                    ret = false;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Determines whether the specified comp is an implementation.
        /// </summary>
        /// <param name="comp">The comp.</param>
        /// <param name="howType">Type of the how.</param>
        /// <returns>
        ///   <c>true</c> if the specified comp is an implementation; otherwise, <c>false</c>.
        /// </returns>
        private bool IsImplementation(Compensator comp, CompensatorListImplementationTypes howType)
        {
            bool ret = false;

            switch (howType)
            {
                case CompensatorListImplementationTypes.HardwareCompensation:
                    ret = comp.ImplementationType == CompensatorAttributeType.CompensatorImplementationType.HardwareCompensation;
                    break;
                case CompensatorListImplementationTypes.SoftwareCompensation:
                    ret = comp.ImplementationType == CompensatorAttributeType.CompensatorImplementationType.SoftwareCompensation;
                    break;
                // An unrecognized implementation type matches nothing, so SetState with it changes
                // no compensator.
                default:
                    ret = false;
                    break;
            }

            return ret;
        }
    }
}
