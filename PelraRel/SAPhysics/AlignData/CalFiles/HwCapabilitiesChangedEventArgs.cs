/*
 * Holds one hardware capabilities row, which is either passed to the constructor or assigned later
 * through the read-write Row property.
 */
namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class HwCapabilitiesChangedEventArgs
    {
        private HwCapabilitiesCalFile.HwCapabilitiesRow m_Row;
        public HwCapabilitiesCalFile.HwCapabilitiesRow Row
        {
            get { return m_Row; }
            set { m_Row = value; }
        }

        /// <summary>
        /// Leaves Row null until a row is assigned.
        /// </summary>
        public HwCapabilitiesChangedEventArgs()
        {
        }

        public HwCapabilitiesChangedEventArgs(HwCapabilitiesCalFile.HwCapabilitiesRow RowIn)
        {
            m_Row = RowIn;
        }
    }
}
