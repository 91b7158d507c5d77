using PelraRel.Physics;

namespace PelraRel.SAPhysics.FrequencyCount
{
    #region interface IFrequencyCountParams8 Declaration
    /// <summary>Defines the interface for frequency count. Adds SecondInputAttenuation parameter to control the second input attenuation.</summary>
    public interface IFrequencyCountParams8  : PelraRel.SAPhysics.FrequencyCount.IFrequencyCountParams7
    {
        /// <summary>SecondInputAttenuation.</summary>
        [RequestInitString("20.0")]
        double SecondInputAttenuation
        {
            // The default is 20.0.
            get;
            set;
        }
    } // interface IFrequencyCountParams8 Declaration
    #endregion  // interface IFrequencyCountParams8 Delcaration
}
