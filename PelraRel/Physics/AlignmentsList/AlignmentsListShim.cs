namespace PelraRel.Physics.AlignmentsList
{
	/// <summary>
	/// A shim provides default implemetation of the normally pure virtual methods 
	/// declared in the interface, providing its implementors a way to integrate with 
	/// firmware conservatively. as newer interface methods are introduced, older releases are able to acquiesce their implicit noops
	/// </summary>
    public class AlignmentsListShim : PhysicsResultShim
    {
		/// <summary>
		/// The caller's handler is passed whole to AlignmentsListShim1.Create, so this class adds
		/// no wrapping of its own.
		/// </summary>
		public static CompleteHandler Create (CompleteHandler target)
		{
			return AlignmentsListShim1.Create(target);
		}
    }

}
