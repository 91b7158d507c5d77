using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.FrequencyCount
{
    /// <summary>
    /// Defines the interface for Frequency Count
    /// </summary>
    public interface IFrequencyCountParams2  : IFrequencyCountParams1
    {
        /// <summary>
        /// Gets / Sets the resourceHandle
        /// </summary>
        [RequestInitString("System.Guid.Empty")]
        Guid ResourceHandle
        {
            // Guid.Empty is the unset default.
            get;
            set;
        }
        
        /// <summary>
        /// Gets / Sets gets the AuxIF Setting.
        /// </summary>
        [RequestInitString("AuxIFOutType.Off")]
        [RequestCategory("Aux IF Out")]
        AuxIFOutType AuxIFOutType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets / Sets the arbitrary aux IF output frequency.
        /// </summary>
        [RequestInitString("70e6")]
        [RequestCategory("Aux IF Out")]
        double ArbIFOutFreq
        {
            // This value is in Hz. 70e6 is 70 MHz. It is presumably only relevant for an arbitrary
            // AuxIFOutType; the default AuxIFOutType is Off.
            get;
            set;
        }

    } // interface IFrequencyCountParams2 Declaration
}
