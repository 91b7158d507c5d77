
namespace HADS {
  /// <summary>
  /// This class represents a front end that uses SAFrontEndLite Rev 1.  Rev 1 was built with a bussed controller.  
  /// Thus, all switches are controlled by a 16-dac bus.  There is no need to enable the top power Dac.
  /// 
  /// </summary>
  public class SAFrontEndLiteRev1 : SAFrontEndLite {

    /// <summary>
    /// Adds no members of its own, so behavior is inherited unchanged from SAFrontEndLite.
    /// </summary>
    public SAFrontEndLiteRev1(){}

  } //RFSAFrontEndLiteRev1        
}
