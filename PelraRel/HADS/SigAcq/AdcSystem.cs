/*
 * Base for ADC subsystems. It sets the initial connection and interrupt-mask state and takes the
 * shared status reporter. Dither control is left as a no-op that derived classes may replace. Each
 * subclass must supply the StatusInterrupt handler, whose object-and-EventArgs signature fits an
 * event subscription.
 */
using PelraRel.Physics;
using HADS;
using System;
using System.Linq;

namespace HADS.SigAcq
{
    public abstract class AdcSystem : LogicalMeasHW
    {
        #region Enums                                                                                       //
        /// <summary>
        /// Mixes bit flags with a timing constant; SNSpowerOn and SRQEnable share 0x1, and
        /// SNSstatus is 0x6, both sense bits together.
        /// </summary>
        protected enum SRQnValues
        {
            SNSpowerOff = 0x0,
            SNSpowerOn = 0x1,
            SRQEnable = 0x1,
            SNSconnected = 0x2,                   // interrupt occurs when moves from  disconnected to connected
            SNSdisconnected = 0x4,                // interrupt occurs when moves from connected to disconnected
            SNSstatus = (SNSconnected | SNSdisconnected),
            RefUnlocked = (1 << 3),

            /// <summary>
            /// Not a bit value, so it must not be combined with the flags above.
            /// </summary>
            MaxMSecWait = 500                   // how long to wait after a command to give the device time to respond.
        }
        #endregion

        protected bool m_PrevConnState;
        protected bool m_SNSConnected;
        protected UInt16 m_SRQnMask;
        protected UInt32 m_LatchAccessMarker;
        protected UInt32 m_PerformanceMarker;

        public AdcSystem()
            : base()
        {
            m_PrevConnState = false ;
            m_SNSConnected = false ;
            m_SRQnMask = 0 ;
            m_LatchAccessMarker = 0 ;
            m_PerformanceMarker = 0;

            // Holds the singleton instance; m_StatusReporter itself is declared in a base class.
            m_StatusReporter = global::StatusReporter.Instance ;
        }

        #region Virtual Methods                                                                             //
        public virtual bool DitherOn
        {
            get
            {
                return false;
            }

            set
            {
            }
        }

        public virtual int DitherGainDAC
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }
        #endregion

        #region Abstract Methods                                                                            //
        public abstract void StatusInterrupt ( Object obj, EventArgs ev );
        #endregion
    }
}
