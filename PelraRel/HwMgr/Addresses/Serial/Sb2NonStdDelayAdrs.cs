/*
 * Adds optional waits around each single-value read and write of the base non-standard serial
 * address. A positive PreDelay is waited out through DoSbusDelay before the base call, and a
 * positive PostDelay after it. A zero or negative delay skips that wait. Init reports an error
 * when neither delay is positive.
 */
using System;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial
{
    /// <summary>
    /// Access defaults to write-only. Both delays come from the predelay and postdelay XML
    /// properties.
    /// </summary>
    [XmlType( "Sb2NonStdDelay" )]
    public class Sb2NonStdDelayAdrs : Sb2NonStdAddress
    {
        #region Class data
        /// <summary>
        /// Both start at 0, so a delay that is never set is skipped.
        /// </summary>
        private double m_PreDelay = 0.0;
        private double m_PostDelay = 0.0;
        #endregion // Class data

        #region Constructors
        public Sb2NonStdDelayAdrs( HardwareDevice hdwIn, System.Threading.EventWaitHandle abortHandle ) : base( hdwIn, abortHandle ) { }
        #endregion // Constructors

        #region Properties
        // Definitions of Address class virtuals
        public override AccessType DefaultAccess { get { return AccessType.WriteOnly; } }
        #endregion // Properties

        #region Xml Interface Props - Public
        // xml properties
        [XmlProperty( "predelay" )]
        // Pre delay in microsecs before doing read/write (default 0)
        public double PreDelay { get { return m_PreDelay; } set { m_PreDelay = value; } }
        [XmlProperty( "postdelay" )]
        // Post delay in microsecs after doing read/write (default 0)
        public double PostDelay { get { return m_PostDelay; } set { m_PostDelay = value; } }
        #endregion // Xml interface props

        #region Init
        // Init
        public override void Init()
        {
            base.Init();

            // Checked after base.Init. Neither delay being above zero counts as unset; for
            // example, 0 and -1 together trigger the report.
            if( 0.0 >= m_PreDelay && 0.0 >= m_PostDelay )
            {
                HardwareManager.ReportError( "Sb2NonStdDelayAdr being used without specifying delay, need to change to Sb2NonStdAdrs" );
            }
        }
        #endregion // Init

        #region Access functions
        // Host functions for write with delay
        protected override void vwrite( byte value, UInt32 bitEnable = 0 )
        {
            // Each delay is tested on its own, so PreDelay 5 with PostDelay 0 waits only before
            // the write.
            if( 0.0 < m_PreDelay )
            {
                DoSbusDelay( m_PreDelay, true );
            }
            // bitEnable is not passed on; the base call gets its default of 0.
            base.vwrite( value );
            if( 0.0 < m_PostDelay )
            {
                DoSbusDelay( m_PostDelay, true );
            }
        }

        protected override void vwrite( UInt16 value, UInt32 bitEnable = 0 )
        {
            if( 0.0 < m_PreDelay )
            {
                DoSbusDelay( m_PreDelay, true );
            }
            base.vwrite( value );
            if( 0.0 < m_PostDelay )
            {
                DoSbusDelay( m_PostDelay, true );
            }
        }

        protected override void vwrite( UInt32 value, UInt32 bitEnable = 0 )
        {
            if( 0.0 < m_PreDelay )
            {
                DoSbusDelay( m_PreDelay, true );
            }
            base.vwrite( value );
            if( 0.0 < m_PostDelay )
            {
                DoSbusDelay( m_PostDelay, true );
            }
        }

        protected override void vwrite( UInt64 value, UInt32 bitEnable = 0 )
        {
            if( 0.0 < m_PreDelay )
            {
                DoSbusDelay( m_PreDelay, true );
            }
            base.vwrite( value );
            if( 0.0 < m_PostDelay )
            {
                DoSbusDelay( m_PostDelay, true );
            }
        }

        // Host functions for read with delay
        protected override void vread( out byte rtrn )
        {
            // Reads use the same order: pre delay, base read, then post delay. The post delay runs
            // after rtrn has already been set.
            if( 0.0 < m_PreDelay )
            {
                DoSbusDelay( m_PreDelay, true );
            }
            base.vread( out rtrn );
            if( 0.0 < m_PostDelay )
            {
                DoSbusDelay( m_PostDelay, true );
            }
        }

        protected override void vread( out UInt16 rtrn )
        {
            if( 0.0 < m_PreDelay )
            {
                DoSbusDelay( m_PreDelay, true );
            }
            base.vread( out rtrn );
            if( 0.0 < m_PostDelay )
            {
                DoSbusDelay( m_PostDelay, true );
            }
        }

        protected override void vread( out UInt32 rtrn )
        {
            if( 0.0 < m_PreDelay )
            {
                DoSbusDelay( m_PreDelay, true );
            }
            base.vread( out rtrn );
            if( 0.0 < m_PostDelay )
            {
                DoSbusDelay( m_PostDelay, true );
            }
        }

        protected override void vread( out UInt64 rtrn )
        {
            if( 0.0 < m_PreDelay )
            {
                DoSbusDelay( m_PreDelay, true );
            }
            base.vread( out rtrn );
            if( 0.0 < m_PostDelay )
            {
                DoSbusDelay( m_PostDelay, true );
            }
        }
        #endregion // Access functions
    }
}//End Namespace
