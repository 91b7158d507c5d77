using PelraRel.Physics;

namespace PelraRel.SAPhysics.FrequencyCount
{
    #region interface IFrequencyCountParams9 Declaration
    /// <summary>Defines the interface for frequency count. Adds the accuracy mode parameter.</summary>
    public interface IFrequencyCountParams9 : PelraRel.SAPhysics.FrequencyCount.IFrequencyCountParams8
    {
        /// <summary>Accuracy mode.</summary>
        [RequestInitString("FrequencyCountAccuracy.Normal")]
        FrequencyCountAccuracy AccuracyMode
        {
            // The default is Normal.
            get;
            set;
        }
    } // interface IFrequencyCountParams9 Declaration
    #endregion  // interface IFrequencyCountParams9 Delcaration
}
