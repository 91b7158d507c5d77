namespace PelraRel.Physics
{
    /// <summary>
    /// The requirements half of the discovery factory: reads and binds the requirements file of
    /// its title through a requirements factory.
    /// </summary>
    public partial class HardwareDiscoveryRequirementsFactory
    {
        private RequirementsFactory m_Requirements;

        private RequirementsFactory Requirements
        {
            get
            {
                if (m_Requirements == null)
                {
                    m_Requirements = new RequirementsFactory(m_Title);
                }
                return m_Requirements;
            }
        }

        public void Build()
        {
            Requirements.Build();
        }

        public void Bind(string[] hardwareTypesAsStrings, string[] hwNames, string model, string[] options)
        {
            Requirements.Bind(hardwareTypesAsStrings, hwNames, model, options);
        }
    }
}
