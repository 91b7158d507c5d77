namespace PelraRel.SAPhysics.FrequencyCount
{
    #region Complete interface declaration
    /// <summary> Complete event arguments for Frequency Counter results.
    /// </summary>
    public interface ICompleteEventArgs
    {
        #region Public properties
        /// <summary>Get the measured frequency.</summary>
        double MeasuredFrequency
        {
            // The value is set only through SetMeasuredFrequency.
            get ;
        }

        /// <summary>Get the trigger time.</summary>
        string TriggerTime
        {
            // The trigger time is a string, so its format is set by the producer.
            get ;
        }
        #endregion // Public properties

        /// <summary> Set the measured Frequency.</summary>
        /// <param name="arg">Measured Frequency.</param>
        /// <exclude/>
        void SetMeasuredFrequency(double arg) ;

        /// <summary>Set the trigger time.</summary>
        /// <param name="arg">Trigger time.</param>
        /// <exclude/>
        void SetTriggerTime(string arg) ;
    }
    #endregion  // Complete interface declaration
}
