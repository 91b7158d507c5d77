using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HADS;
using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace PelraRel.SAPhysics.ServerConstruction
{
    /// <summary>
    /// Builds the SA hardware (HADS logical hardware over the HwMgr devices) and collects the
    /// algorithm builders that a PhysicsServer is made from. One instance serves the process.
    /// </summary>
    public sealed class SAHardwareControlFactory
    {
        private static volatile SAHardwareControlFactory m_Instance;
        private static object m_SyncRoot = new object();

        private Hashtable m_AlgorithmBuilders = new Hashtable();

        private SAHardwareControlFactory()
        {
        }

        public static SAHardwareControlFactory Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_Instance == null)
                            m_Instance = new SAHardwareControlFactory();
                    }
                }
                return m_Instance;
            }
        }

        /// <summary>Debug level of the hardware control objects: 0 none, 1 errors, 2 full tracing.</summary>
        public static int DebugLevel { get; set; }

        /// <summary>The HADS hardware manager of the last Construct, or null before it.</summary>
        public HardwareManager HardwareManager
        {
            get { return HardwareFactory.Instance.HardwareManager; }
        }

        public bool HardwareVerified
        {
            get { return HardwareManager != null && HardwareManager.HardwareVerified; }
        }

        /// <summary>Errors reported while constructing, one per line; empty on success.</summary>
        public string ConstructionErrors
        {
            get
            {
                StringBuilder errors = new StringBuilder();
                foreach (PhysicsInformation info in HadsErrorBuilder.Instance.ConstructionInformation)
                {
                    if (info.Severity == InformationType.Error || info.Severity == InformationType.Fatal)
                        errors.AppendLine(info.ToString());
                }
                return errors.ToString();
            }
        }

        /// <summary>Request name to PhysicsAlgorithmBuilder, for the algorithms this hardware supports.</summary>
        public Hashtable AlgorithmBuilders
        {
            get { return m_AlgorithmBuilders; }
        }

        public void Construct(string path, string family, string model, string[] options, int debugLevel)
        {
            Construct(path, family, model, options, "", new List<ConstructionSpecifier>(), debugLevel);
        }

        /// <summary>
        /// Builds, binds and initialises the hardware, then picks the algorithm builders. family
        /// carries the model number from which the product family is derived.
        /// </summary>
        public void Construct(string path, string family, string model, string[] options, string serialNumber,
            List<ConstructionSpecifier> constructionSpecifiers, int debugLevel)
        {
            DebugLevel = debugLevel;
            HadsErrorBuilder.Instance.ClearConstruction();

            PathModelOptions.Instance.Build(path, family, model, options, serialNumber);

            HardwareFactory hardwareFactory = HardwareFactory.Instance;
            hardwareFactory.Build(path, family, model, options, constructionSpecifiers, debugLevel);
            hardwareFactory.Bind();
            // The objects subscribed to their cal files while binding; the stored rows reach them
            // now (band breaks and factors of the LO, ...).
            PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.NotifyAll();
            PathModelOptions.Instance.Bind(hardwareFactory.HardwareManager);
            hardwareFactory.PreInit();
            hardwareFactory.Init();
            PathModelOptions.Instance.Init();

            // The signal path role gathers the hardware objects the sweeps drive.
            global::Roles.SignalPathRole.Instance.Bind(hardwareFactory.HardwareManager);
            global::Roles.SignalPathRole.Instance.Init();

            m_AlgorithmBuilders = BuildAlgorithmBuilders(hardwareFactory.HardwareManager, options);
        }

        public void Shutdown()
        {
            if (HardwareManager != null)
                HardwareFactory.Instance.Shutdown();
        }

        /// <summary>
        /// Every PhysicsAlgorithmBuilder of the library marked with a Request name, kept when the
        /// algorithm manager (GenovaAlgManager.xml) lists that name as supported by the hardware.
        /// Without that file every builder is kept.
        /// </summary>
        private static Hashtable BuildAlgorithmBuilders(HardwareManager hardwareManager, string[] options)
        {
            Dictionary<string, bool> supported = null;
            try
            {
                RequirementsFactory algorithms = new RequirementsFactory("Alg");
                algorithms.Build();
                algorithms.Bind(hardwareManager.GetHardwareTypesAsStrings(), hardwareManager.GetHardwareNames(),
                    PathModelOptions.Instance.ProductFamily, options);
                supported = algorithms.GetAlgorithmList();
            }
            catch (Exception e)
            {
                PhysicsTrace.TraceException("SAHardwareControlFactory: no algorithm manager, every algorithm is offered", e);
            }

            Hashtable builders = new Hashtable();
            foreach (Type type in typeof(PhysicsAlgorithmBuilder).Assembly.GetTypes())
            {
                if (type.IsAbstract || !type.IsSubclassOf(typeof(PhysicsAlgorithmBuilder)) || type.GetConstructor(Type.EmptyTypes) == null)
                    continue;
                RequestAttribute request = (RequestAttribute)Attribute.GetCustomAttribute(type, typeof(RequestAttribute));
                if (request == null)
                    continue;
                bool valid;
                if (supported == null || (supported.TryGetValue(request.Name, out valid) && valid))
                    builders[request.Name] = Activator.CreateInstance(type);
            }
            return builders;
        }
    }
}
