namespace PelraRel.Physics
{
    /// <summary>
    /// This interface is intended to be used by a physics library as a communication channel between the
    /// host application and the physics library. To set up different types of data inputs to the
    /// physics library.
    /// </summary>
    public interface IPhysicsAlgorithm5 : IPhysicsAlgorithm4
    {
        /// <summary>
        /// This method is intended to be used to get supported inputs into a physics library.
        /// </summary>
        /// <param name="strType">The requested input type. As a string.</param>
        /// <returns>Returns all the generic types the physics library will support for the specified
        /// type.</returns>
        string[] SupportedInterfaces(string strType);
    }
}
