
namespace HADS {
  /// <summary>
  /// This class represents a front end that uses SAFrontEndLite Rev 2..  Rev 2 of the controller is an SPI controller.  Each switch
  /// has it's own on-board dac.
  /// 
  /// </summary>
  public class SAFrontEndLiteRev2 : SAFrontEndLite {
    /// <summary>
    /// Bus controller looked up by Suffix in Bind; it stays null if none is found or it is not an
    /// ILBControl.
    /// </summary>
    public ILBControl m_BusCtrl;

    public EepromLatch SAFrontEndLiteJTAGioPort;
    public Latch SAFrontEndLiteFpgaCodeRev;

    public SAFrontEndLiteRev2(){}

    /// <summary>
    /// Returns 0 when the code revision latch is not bound.
    /// </summary>
    public override ushort ControlCodeVersion{
      get{
        ushort codeVersion = 0;
        if (SAFrontEndLiteFpgaCodeRev.Bound) {
          SAFrontEndLiteFpgaCodeRev.Get(ref codeVersion);
        }
        return codeVersion;
      }
    }

    public override void Bind(HardwareManager hwMgr){
      base.Bind(hwMgr);
      SAFrontEndLiteJTAGioPort.Bind(hwMgr);
      SAFrontEndLiteFpgaCodeRev.Bind(hwMgr);			
      m_BusCtrl = hwMgr.GetIlbController(Suffix) as ILBControl;
    }//Bind

    public override void Init(){
      base.Init();
    }

    /// <summary>
    /// JTAG programming needs both a JTAG-capable controller and a bound JTAG port. Otherwise the
    /// base update path is used.
    /// </summary>
    public override bool IsProgramable(){
      bool retVal = false;
      if (m_BusCtrl != null) {
        retVal = m_BusCtrl.JTAGcapable() && SAFrontEndLiteJTAGioPort.Bound;
      }
      return retVal;
    }
    public override void UpdateAssembly(string srcFile) {
      if (IsProgramable()) {
        m_BusCtrl.AssemblyUpdate(srcFile, SAFrontEndLiteJTAGioPort);
      } else {
        base.UpdateAssembly(srcFile);

      }

    }

  }
}
