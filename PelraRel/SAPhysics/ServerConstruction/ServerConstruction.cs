using PelraRel.Physics;
using System.Collections;
using System.Collections.Generic;
using PelraRel.SAPhysics;

namespace PelraRel.SAPhysics.ServerConstruction
{
    /// <summary><para>This class is only referenced by the PelraRelPhysics.Construction.cs file. This is the 
    /// main entry point for all PelraRel Physics library communication.</para></summary> 

    public class ServerConstruction : IServerConstruction
    {
         /// <summary>
         /// Holds the shared factory instance, so every ServerConstruction object talks to the same
         /// hardware link. It is refreshed on each Construct call because the getters below read
         /// from it.
         /// </summary>
         private SAHardwareControlFactory m_SAHardwareControlFactory;

        /// <summary>
        /// The constructor already fetches the factory, so Shutdown, HardwareVerified and
        /// ConstructionErrors work even if Construct is never called.
        /// </summary>
        public ServerConstruction()
        {
            // We get an opportunity to construct stuff here.
            m_SAHardwareControlFactory = SAHardwareControlFactory.Instance;
        }

        /// <summary>
        /// The method that will shut down the connection to the hardware.
        /// </summary>
        public void Shutdown()
        {
            // The null check lets Shutdown be called when no factory instance was available; in
            // that case it does nothing.
            if (m_SAHardwareControlFactory != null)
                m_SAHardwareControlFactory.Shutdown();
        }

        /// <summary>
        /// Provides access to interpreted hardware verification information.
        /// </summary>
        public bool HardwareVerified
        {
            // This reads the factory's state at call time. Before any Construct call, it reports
            // whatever the factory currently holds.
            get
            {
                // The default of false means a missing factory is reported as unverified rather
                // than throwing.
                bool bHardwareVerified = false;
                // Without a factory there is nothing to ask, so the false default stands.
                if (m_SAHardwareControlFactory != null)
                    bHardwareVerified = m_SAHardwareControlFactory.HardwareVerified;
                
                // Callers should check this after Construct returns, because a non-null server
                // does not by itself show that verification passed.
                return bHardwareVerified;
            }
        }

        /// <summary>
        /// Provides access to the construction error string and the string will either
        /// contain the appropriate error text or will be empty, indicating success.
        /// </summary>
        public string ConstructionErrors
        {
            // Like HardwareVerified, this reflects the factory's latest state, so it describes the
            // most recent Construct call.
            get
            {
                // Starting from an empty string means a missing factory reads as "no errors".
                // Callers must not treat an empty result as proof that construction happened.
                string sErrorString = "";
                // Only a present factory can supply error text.
                if (m_SAHardwareControlFactory != null)
                    sErrorString = m_SAHardwareControlFactory.ConstructionErrors;
                
                // Callers use this string, together with a null result from Construct, to find out
                // why construction failed.
                return sErrorString;
            }
        }

        /// <summary>
        /// This method is called with no algorithm defines in which case the default behavior
        /// will be seeded, but no varied.
        /// </summary>
        /// <param name="path">String that specifies construction path to further specify hardware type or manufacturer.</param>
        /// <param name="family">String that specifies broader class of hardware family/type.</param>
        /// <param name="model">String that defines hardware family or class type.</param>
        /// <param name="options">String array that specifies whether control library will be constructive or destructive.</param>
        /// <param name="debugLevel">Integer that specifies 0, 1 or 2 where 1 and 2 provide program tracing used for debugging.</param>
        /// <returns>Return value is interface to physics object or null if construction was not successful. If null use various error information
        /// methods to determine specifics.</returns>
		public PelraRel.Physics.IPhysicsServer Construct(string path, string family, string model, string[] options, int debugLevel)
		{
            // Forwards to the full overload with an empty serial number and an empty, non-null
            // specifier list, so the factory never receives null for these two arguments.
            return Construct(path, family, model, options, "", new List<ConstructionSpecifier>(), debugLevel);
		}

        /// <summary>
        /// The constuction method that creates a physics object which serves as the basis for all communication with the server.
        /// </summary>
        /// <param name="path">String that specifies construction path to further specify hardware type or manufacturer.</param>
        /// <param name="family">String that specifies broader class of hardware family/type.</param>
        /// <param name="model">String that defines hardware family or class type.</param>
        /// <param name="options">String array that specifies whether control library will be constructive or destructive.</param>
        /// <param name="serialNumber">String specific to some models that provide serial numbers and need to dialog with hardware.</param>
        /// <param name="constructionSpecifiers">List of PelraRel.Physics.ConstructionSpecifier objects that specify details used in setting up
        /// different algorithm behaviors.</param>
        /// <param name="debugLevel">Integer that specifies 0, 1 or 2 where 1 and 2 provide program tracing used for debugging.</param>
        /// <returns>Return value is interface to physics object or null if construction was not successful. If null use various error information
        /// methods to determine specifics.</returns>
		public PelraRel.Physics.IPhysicsServer Construct(string path, string family, string model, string[] options, string serialNumber, List<ConstructionSpecifier> constructionSpecifiers, int debugLevel)
		{
            // Look in the registry values to see if any path is defined there to override what is received.
            path = RegistryAccess.Instance.GetStringSAPhysicsRegistryValue("HardwarePath");

            // The server stays null unless a factory instance is obtained. The path used below
            // comes from the registry lookup above, not from the caller's argument.
            PelraRel.Physics.IPhysicsServer server = null;
            // Save the factory to an internal member variable because it may be needed in the Get functions.
            m_SAHardwareControlFactory = SAHardwareControlFactory.Instance;
			// A server is built only when the factory exists. Otherwise null is returned, and the
			// caller should read ConstructionErrors.
			if (m_SAHardwareControlFactory != null)
			{
                // Once we have this we have to invoke construct on the factory and pass in the same inputs we received.
                m_SAHardwareControlFactory.Construct(path, family, model, options, serialNumber, constructionSpecifiers, debugLevel);

                // Grab the algorithm builders and make a physics server from them.
                server = new PhysicsServer(m_SAHardwareControlFactory.AlgorithmBuilders);
			}

            // We return either the null pointer, in which case the error funtions are used to make diagnosis, of the object
            // will just returned to the caller as is.
            return server;
        }

        /// <summary>
        /// Accessor for the debug level variable used in the hardware control objects.
        /// </summary>
        public int DebugLevel
        {
            // The debug level is static on the factory type, so reading it here returns the level
            // shared by all instances.
            get { return SAHardwareControlFactory.DebugLevel; }
            // Setting it changes logging for every hardware control object, not just this
            // construction. Documented values are 0, 1 or 2; no range check is made here.
            set { SAHardwareControlFactory.DebugLevel = value; }
        }
    }
}
