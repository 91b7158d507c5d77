using System.Linq;

namespace PelraRel.Physics.ParallelBatch
{
    /// <summary>
    /// This delegate defines what references that must be passed in when subscribing/unsubscribing from the Complete event.
    /// </summary>
    /// <param name="sender">source of the event</param>
    /// <param name="outputs">event data</param>
    public delegate void CompleteEventHandler(object sender, object outputs);
}
