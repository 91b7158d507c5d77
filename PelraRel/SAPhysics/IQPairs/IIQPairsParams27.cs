namespace PelraRel.SAPhysics.IQPairs
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams27 : IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23, IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        #region CellTest - ACP v2

        /// <summary>
        /// The calibration identifiers of calibration corrections that will be applied, expected to be in order of sequence
        /// encountered during test.
        /// </summary>
        [RequestCategoryAttribute("ExternalCombCalibration"),RequestInitString("null")]
	    [PhysicsTestEditor("ExternalCombCalibratorGuidSetupEditor")]
        Guid[] ExternalCombCalibrationCorrections { get; set; }
        #endregion
    }
}
