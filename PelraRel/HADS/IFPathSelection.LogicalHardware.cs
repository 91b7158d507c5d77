using PelraRel.Physics;

using PelraRel.SAPhysics.IQPairs;


using PelraRel.SAPhysics.RealTimeSA;




namespace HADS
{
    /// <summary>
    /// Control class for IQ capture mode IF path, to allow IF behaviour to be modified depending on chosen path.
    /// </summary>
    public partial class IFPathSelection : LogicalMeasHW
    {
        #region Member variables

        // Latches
        protected ScpiEnumValue m_IFTypeData;                       // scpi mnemonic for latch state

        #endregion


        #region Constructors (1) 

        /// <summary>
        /// Class constructor.
        /// </summary>
        public IFPathSelection() : base()
        {
            // IFDirect is both the initial value and one of the two allowed values; the other
            // allowed value is IFEmc.
            m_IFTypeData = new ScpiEnumValue((int)IFTypes.IFDirect, ((int)IFTypes.IFEmc).ToString(), ((int)IFTypes.IFDirect).ToString());	// default
        }

        #endregion Constructors


        #region Methods (2)
				 
        // Public Methods (2) 

        /// <summary>
        /// Bind to latches.
        /// </summary>
        /// <param name="hardwareManager">The hardware manager.</param>
        /// <returns></returns>
        public override void Bind(HardwareManager hardwareManager)
        {
            // The IF_MODE latch is looked up by this object's own name, so the device description
            // must define it for that name.
            m_IFTypeData.Init(CommandControl.CommandBase.Instance().GetLatchDefinition(this.Name, "IF_MODE", 0.0, hardwareManager));
        }

        /// <summary>
        /// Shuts down this object.
        /// </summary>
        public override void Shutdown()
        {
			// nothing to shut down
        }

        #endregion Methods


    }


}
