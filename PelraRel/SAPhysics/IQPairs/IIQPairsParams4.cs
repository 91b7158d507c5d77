namespace PelraRel.SAPhysics.IQPairs
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams4 : IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        #region Resource handle for Split Resource Basebanding, HardwareApi, IFPC Phase1, Soft Integration
        /// <summary>
        /// Specifies the GUID for a pre-allocated instrument resource to be used instead of asking the TODDlikeParameterized for one.
        /// </summary>
        [RequestInitString("System.Guid.Empty")]
        System.Guid ResourceHandle { get; set; }
        #endregion

        #region NEW CONTROLS - Published Magrathea
        /// <summary>
        /// Selects the Aux IF Out type.
        /// </summary>
        [RequestCategoryAttribute("Aux IF Out"), RequestInitString("AuxIFOutType.Off")]
        AuxIFOutType AuxIFOutType { get; set; }

        /// <summary>
        /// Controls the center frequency of the IF output when ArbitraryIF type is selected.
        /// </summary>
        [RequestCategoryAttribute("Aux IF Out"), RequestInitString("70e6")]
        double ArbIFOutFreq { get; set; }
        #endregion

        #region SECTION NOT FOUND
        /// <summary>
        /// Specifies if the platform should only setup the path without taking an acquisition.
        /// </summary>
        [RequestInitString("false")]
        bool SetupOnly { get; set; }

        /// <summary>
        /// Enable Aux Trigger Timing Error Compensation
        /// </summary>
        [RequestInitString("true")]
        bool EnableAuxTriggerDelay { get; set; }
        #endregion
    }
}
