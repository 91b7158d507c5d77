/*
 * Base for serial bus addresses whose default access is read-write; it only passes the device and
 * abort handle on to SerialAddress.
 */
using PelraRel.Physics.Logging;
using HwMgr.Devices;
using System.Threading;

namespace HwMgr.Addresses.Serial
{
  public abstract class CtrlSerialAddess : SerialAddress
  {
    public CtrlSerialAddess(HardwareDevice devIn, EventWaitHandle abortHandle)
      : base(devIn, abortHandle) 
    { 
    }

    public override AccessType DefaultAccess
    {
      get { return AccessType.ReadWrite; }
    }
  }
}
