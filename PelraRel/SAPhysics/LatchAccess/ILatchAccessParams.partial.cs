namespace PelraRel.SAPhysics.LatchAccess
{
    using System.Collections;
    using PelraRel.Physics;

    /// <summary>
    /// IzParamsLatchAccess interface
    /// </summary>
    public interface ILatchAccessParams
    {
        /// <summary>
        /// A table of values, keyed by a fully qualified Magrat enum name (Controller#.Target#.Stage#.Option#.Crouton#) 
        /// for values that should be written, the actual current value for values that should be read
        /// </summary>
        [RequestInitString("new Hashtable();")]
        Hashtable SetValueTable { get; set; }

        /// <summary>
        /// A list of fully qualified maggy address  strings to be read from.
        /// </summary>
        [RequestInitString("new ArrayList();")]
        ArrayList ReadValueArrayList { get; set; }

        /// <summary>
        /// A table of lockStates, keyed by a fully qualified Magrat enum name (Controller#.Target#.Stage#.Option#.Crouton#) 
        /// for lockStates that should be written, the actual current lockState for values that should be read
        /// </summary>
        [RequestInitString("new Hashtable();")]
        Hashtable SetLockStateTable { get; set; }

        /// <summary>
        /// A list of fully qualified maggy address strings to be read from.
        /// </summary>
        [RequestInitString("new ArrayList();")]
        ArrayList ReadLockStateArrayList { get; set; }

        /// <summary>
        /// A list of fully qualified maggy address strings that are writes to happen first in the order of the list.
        /// </summary>
        [RequestInitString("new ArrayList();")]
        ArrayList SetValuePriority { get; set; }

    }
}
