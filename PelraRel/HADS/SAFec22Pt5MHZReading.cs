/*
 * Declares a hardware object whose Bind and Init do nothing, plus a subclass that adds only an
 * empty constructor.
 */
using PelraRel.Physics;
using HwMgr;
using HwMgr.Latches;


namespace HADS
{
    /// <summary>
    /// Inherits the empty Bind and Init unchanged.
    /// </summary>
    public class SAFec22Pt5MHZReading1: SAFec22Pt5MHZReading
    {
        #region Lifetime Management

        public SAFec22Pt5MHZReading1()
        {
        }

        #endregion
    }

    public class SAFec22Pt5MHZReading : LogicalMeasHW
    {
        #region Lifetime Management

        public SAFec22Pt5MHZReading()
        {
        }
        #endregion

        public override void Bind(HardwareManager hwMgr)
        {
        }

        public override void Init()
        {
        }
    }
}
