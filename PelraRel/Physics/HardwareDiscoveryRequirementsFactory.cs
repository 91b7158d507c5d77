using System.Collections.Generic;

namespace PelraRel.Physics
{
    /// <summary>
    /// Hardware-discovery requirements: where the hardware is to be looked for (bus instances or
    /// PCI bus/device pairs), which the hardware manager hands on to the devices it builds, and
    /// the discovery requirements read like any requirements file under the factory's title
    /// (Build and Bind, in the partial part beside this file).
    /// </summary>
    public partial class HardwareDiscoveryRequirementsFactory
    {
        private readonly string m_Title;
        private readonly List<HardwareDiscoveryRequirementsSpecifier> m_Specifiers;

        public HardwareDiscoveryRequirementsFactory(string title, List<HardwareDiscoveryRequirementsSpecifier> specifiers)
        {
            m_Title = title;
            m_Specifiers = specifiers ?? new List<HardwareDiscoveryRequirementsSpecifier>();
        }

        public string Title
        {
            get { return m_Title; }
        }

        public List<HardwareDiscoveryRequirementsSpecifier> Specifiers
        {
            get { return m_Specifiers; }
        }
    }
}
