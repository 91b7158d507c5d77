using PelraRel.Physics;
using System.Collections.Generic;

namespace PelraRel.SAPhysics.ServerConstruction
{
    /// <summary>
    /// IServerConstruction is implemented in the Solutions/PelraRel.Basics.ServerConstruction subdirectory. Only
    /// one physics library is referenced at compile time. That is how the PelraRel library is added to a .NET 
    /// solution. Once the library is referenced all of its public types and methods are available. The 
    /// ServerConstruction class provides the construction methods. If another physics library is used this could
    /// be swapped out for something that implements IServerConstruction. In the C# language that is known as
    /// polymorphism.
    /// </summary>
    public interface IServerConstruction
    {
        /// <summary>
        /// Method which shuts down the handle to the hardware server.
        /// </summary>
        void Shutdown();

        /// <summary>
        /// Convenience method which does not use a serial number or construction specifiers in the contruction. All values
        /// must be provided to construct the server object in this method.
        /// </summary>
        /// <param name="path">Server path used in contructing the server. Typically left empty as the server maintains its
        /// own path.</param>
        /// <param name="family">Variable that specifies the server family of hardware that will be controlled. For example,
        /// the SA hardware uses the value "SA".</param>
        /// <param name="model">Variable that defines hardware family or class type. Can be left blank for "SA" family hardware.</param>
        /// <param name="options">Array of strings that specifies whether control library will be constructive or destructive.
        /// Currently "Constructive", and in some cases, like the SA hardware "NoVerify">, are the only two values the factory
        /// will look for. Many models do not require any.</param>
        /// <param name="debugLevel">Integer value that specifies control of server debug messages. Level values are:
        /// 0) No debugging information or messages are logged 1) The messages returned by GetErrorMessageList
        /// are logged 2) Full tracing of all server commands are logged.</param>
        /// <returns>
        /// Return value is the interface to the physics object or null if construction was not successful.
        /// If null use various error information methods to determine specifics.
        /// </returns>
        IPhysicsServer Construct(string path, string family, string model, string[] options, int debugLevel);

        /// <summary>
        /// A more robust construction message that requires additional inputs if the server uses a serial number to 
        /// connect to the server or if certain physics behavior is specified by the construction specifiers. All values
        /// must be provided to construct the server object in this method.
        /// </summary>
        /// <param name="path">Server path used in contructing the server. Typically left empty as the server maintains its
        /// own path.</param>
        /// <param name="family">Variable that specifies the server family of hardware that will be controlled. For example,
        /// the SA hardware uses the value "SA".</param>
        /// <param name="model">Variable that defines hardware family or class type. Can be left blank for "SA" family hardware.</param>
        /// <param name="options">Array of strings that specifies whether control library will be constructive or destructive.
        /// Currently "Constructive", and in some cases, like the SA hardware "NoVerify">, are the only two values the factory
        /// will look for. Many models do not require any.</param>
        /// <param name="serialNumber">The serial number of the server being instantiated. This algorithm only requires it in
        /// certain model numbers when the server's contruction message requires a serial number.</param>
        /// <param name="constructionSpecifiers">List of ConstructionSpecifiers that allow us to indicate special behaviors
        /// to the servers.</param>
        /// <param name="debugLevel">Integer value that specifies control of server debug messages. Level values are:
        /// 0) No debugging information or messages are logged 1) The messages returned by GetErrorMessageList
        /// are logged 2) Full tracing of all server commands are logged.</param>
        /// <returns>
        /// Return value is the interface to the physics object or null if construction was not successful.
        /// If null use various error information methods to determine specifics.
        /// </returns>
        IPhysicsServer Construct(string path, string family, string model, string[] options, string serialNumber, 
            List<ConstructionSpecifier> constructionSpecifiers, int debugLevel);

        /// <summary><para>Provides access to interpreted hardware verification information.</para></summary> 
        bool HardwareVerified
        {
            // Implementations should report the result of the most recent hardware verification.
            // The flag is only meaningful after Construct has run, since verification happens
            // during construction, and a "NoVerify" option may leave it false even when
            // construction succeeded. Read it together with ConstructionErrors rather than relying
            // on a non-null server alone.
            get;
        }

        /// <summary><para>Provides access to the construction error string and the string will either contain the
        /// appropriate error text or will be empty, indicating success.</para></summary> 
        string ConstructionErrors
        {
            // An empty string signals success. Because the value describes the last construction
            // attempt, read it right after Construct, especially when Construct returned null,
            // before any later call can change the underlying state.
            get;
        }

        /// <summary>
        /// Property set and returned to control the debug level of the server. 
        /// <para>Level values are:</para>
        /// <para>0) No debugging information or messages are logged.</para>
        /// <para>1) The messages returned by GetErrorMessageList
        /// are logged.</para>
        /// <para>2) Full tracing of all server commands are logged.</para>
        /// </summary>
        int DebugLevel { get; set; }

    }
}
