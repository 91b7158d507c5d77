/*
 * Holds six public double coefficients (two amplitudes, two t values and two K values), all set to
 * zero by the constructor.
 */
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS{
  public class BandTailingCoefficient{
    public double Amp1;
    public double Amp2;
    public double t1;
    public double t2;
    public double K1;
    public double K2;

    public BandTailingCoefficient(){
      Amp1 = 0;
      Amp2 = 0;
      t1 = 0;
      t2 = 0;
      K1 = 0;
      K2 = 0;
    }
  }
}
