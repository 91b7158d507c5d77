using System;


namespace HADS.SigAcq
{
  /// <summary>
  /// Interface defining methods that allow for adjusting the analog
  /// dither signal applied to the Analog to Digital Converter (ADC)
  /// in the receiver.
  /// </summary>
  public abstract class AdcDither : LogicalMeasHW
  {
      #region Abstract Methods                                                                           //


    public abstract override void Bind(HardwareManager hardwareManager);

    /// <summary>
    /// Gets and sets the current dither mode.
    /// </summary>
    public abstract PelraRel.Physics.ADCDitherMode Dither
    {
      get;
      set;
    }

    /// <summary>
    /// Returns the fraction of the dither level reported back
    /// as negative dB.
    /// </summary>
    public abstract double CurrentDitherLevelFractionInDB
    {
      get;
    }

    /// <summary>
    /// Takes a desired dither mode and checks to see if it's
    /// valid with the hardware, if not the passed mode is
    /// returned.  If the mode is valid, the new mode is
    /// returned.
    /// </summary>
    /// <param name="mode"></param>
    /// <returns></returns>
    public abstract PelraRel.Physics.ADCDitherMode PreviewDitherMode(PelraRel.Physics.ADCDitherMode mode);

    /// <summary>
    /// Takes a desired dither mode and returns it at the dB level
    /// it would be for the current resolution of this object.
    /// </summary>
    /// <param name="mode"></param>
    /// <returns></returns>
    public abstract double PreviewDitherLevelFractionInDB(PelraRel.Physics.ADCDitherMode mode);
    #endregion                                                                                              //

    #region Properties                                                                                      //
    public virtual bool HighAvailable
    {
        get
        {
            return false;
        }
    }
    #endregion
    /// <summary>
    /// With a bandwidth given, an automatic mode resolves to off by default. Derived classes may
    /// pick a real mode from ifbw.
    /// </summary>
    public virtual PelraRel.Physics.ADCDitherMode PreviewDitherMode(PelraRel.Physics.ADCDitherMode mode, double ifbw)
    {
        if (mode == PelraRel.Physics.ADCDitherMode.Auto)
            return PelraRel.Physics.ADCDitherMode.Off;

        return mode;
    }
  }
}
