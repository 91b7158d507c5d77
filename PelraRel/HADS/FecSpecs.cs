using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// This class defines the Fec List.
    /// </summary>
    public class FecSpecs : LogicalMeasHW
    {
        #region Constructor
        public FecSpecs()
        {
            // Zero until a value is assigned, so a limit of 0 mA means no band value has been
            // loaded.
            m_MaxPreselectorCurrentInmA = 0.0; 
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Property to get or set Preselector Current in milli-Amperes mA.
        /// </summary>
        public double MaxPreselectorCurrent
        {
            get { return m_MaxPreselectorCurrentInmA; }
            set { m_MaxPreselectorCurrentInmA = value; }
        }
        #endregion

        #region Bind, Init, Build Methods

        /// <summary>
        /// Binds and initializes nothing; this type only carries the preselector current limit.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
        }
        
        public override void Init()
        {
        }

        public virtual void Build()
        {
        }

        #endregion

        #region protected data members

        /// <summary>
        /// Value of max Preselector Current in mA from cal file for a band.
        /// </summary>
        protected double m_MaxPreselectorCurrentInmA;
        #endregion
    }
}
