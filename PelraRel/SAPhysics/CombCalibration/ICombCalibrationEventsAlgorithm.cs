using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.CombCalibration
{
    /// <summary>
    /// Delegate for start of iteration state
    /// </summary>
    public delegate void StateEventHandler(object sender, object outputs);

    /// <summary>
    /// Delegate for end of calibration
    /// </summary>
    public delegate void CalibrationCompleteEventHandler(object sender, object outputs);

    /// <summary>
    /// Events surrounding States in SA Comb Calibration Algorithm
    /// </summary>
    public interface ICombCalibrationEventsAlgorithm
    {
        /// <summary>
        /// Adds a link to a method that gets called when beginning of state
        /// </summary>
        /// <param name="d">Specific state delegate</param>
        /// <param name="client">Object that links the event to execution client</param>
        void AddBeginStateEventHandler(StateEventHandler d, ClientEventSupport client);


        /// <summary>
        /// Removes the event handling delegate to the begin State event
        /// </summary>
        void RemoveBeginStateEventHandler(StateEventHandler d, Guid guid);


        /// <summary>
        /// Adds a link to a method that gets called when ending of state
        /// </summary>
        /// <param name="d">state Delegate</param>
        /// <param name="client">Object that links the event to execution client</param>
        void AddEndStateEventHandler(StateEventHandler d, ClientEventSupport client);


        /// <summary>
        /// Removes the event handling delegate to the end State event
        /// </summary>
        void RemoveEndStateEventHandler(StateEventHandler d, Guid guid);


        /// <summary>
        /// Adds a link to a method that gets called when completed simulation
        /// </summary>
        /// <param name="d">Specific state delegate</param>
        /// <param name="client">Object that links the event to execution client</param>
        void AddCompleteEventHandler(CalibrationCompleteEventHandler d, ClientEventSupport client);


        /// <summary>
        /// Removes the event handling delegate to the complete Calibration event
        /// </summary>
        void RemoveCompleteEventHandler(CalibrationCompleteEventHandler d, Guid guid);

        /// <summary>
        /// Method to show settings in arguments that fire shortly
        /// before calibration completes.
        /// </summary>
        /// <param name="parameters">Set of parameters to preview</param>
        /// <param name="client">Client context</param>
        /// <returns>Args to any event that will fire shortly after call.
        /// This will only be called by a single client context,
        /// and you will not be notified in the other client
        /// contexts by previewing a calibration.  This 
        /// method is a combination of an OnPreview
        /// and OnPrepareToComplete.</returns>
        EventArgs PreviewSettings(IPhysicsParameters parameters, ClientEventSupport client);
    }
}
