/*
 * Builds an analog demodulation request. The constructor fills an AnalogDemodParameters object
 * with defaults, and each public setting reads and writes that object through PhysicsParameters.
 * PreviewSettings hands the algorithm a clone of the parameters and casts what comes back to
 * CompleteEventArgs. Complete subscriptions go to the algorithm, together with the parameters'
 * Guid, when it implements IAnalogDemodEventsAlgorithm, and are dropped otherwise. ToString writes
 * every setting as a name=value line, and ParsePropertyFromString maps each of those names back
 * onto its property.
 */
using System;
using System.Text;
using System.Threading;

using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.AnalogDemod
{
  public class AnalogDemodRequest : PhysicsRequest,
                                    IAnalogDemodRequest4
  {
    public bool notifyFlag = false;
    /// <summary>
    /// Guards Complete add and remove for this request only, since every request creates its own
    /// lock object.
    /// </summary>
    private Object m_eventLock = new Object();

    //Constructor.
    public AnalogDemodRequest(IPhysicsAlgorithm algorithm)
      : base(algorithm)
    {
      // The parameters object must be in place before the defaults below are set, because
      // PhysicsParameters casts m_Parameters with as and would otherwise return null.
      m_Parameters = new AnalogDemodParameters();
      m_Parameters.Algorithm = m_algorithm;

      PhysicsParameters.DemodType = DemodType.AM;
      PhysicsParameters.DemodState = DemodState.ON;
      PhysicsParameters.DemodTime = 0.5;
      PhysicsParameters.DeEmphasisEnable = false;
      PhysicsParameters.DeEmphasis = 0.0;
      PhysicsParameters.ResolutionBW = 30000.0;
      PhysicsParameters.CenterFrequency = 0.0;
      PhysicsParameters.AudioEnable = false;
      PhysicsParameters.HPF = HPF.OFF;
      PhysicsParameters.LPF = LPF.OFF;
      PhysicsParameters.FilterShape = RBWType.FlatTop;
      PhysicsParameters.SignalInput = SignalInput.FpMainRf;
      // A fresh MixerSetup makes the property non-null by default, so ToString's null branch
      // applies only if a caller assigns null.
      PhysicsParameters.MixerSetup = new MixerSetup();
      PhysicsParameters.UseRFPreselector = false; // this force the first analysis to go through trackingGenerator() which will update the RF Preselector.
      PhysicsParameters.ScaleFactor = 1.0;
    }
    /// <summary>
    /// Gives the physics parameters
    /// </summary>
    public AnalogDemodParameters PhysicsParameters
    {
      // If m_Parameters holds another type, as gives null, and every forwarding property below
      // would then throw NullReferenceException.
      get { return m_Parameters as AnalogDemodParameters; }
    }

    public CompleteEventArgs PreviewSettings()
    {
      // Passes a clone rather than the request's own parameters object. The as cast returns null
      // instead of throwing when the algorithm's result is of another type.
      return m_algorithm.PreviewSettings(m_Parameters.Clone() as Physics.PhysicsParameters) as CompleteEventArgs;
    }

    // The demod type to be performed for the measumrent.
    public DemodType DemodType
    {
      get { return PhysicsParameters.DemodType; }
      set { PhysicsParameters.DemodType = value; }
    }

    // AM/FM demodulation of RF input
    public DemodState DemodState
    {
      get { return PhysicsParameters.DemodState; }
      set { PhysicsParameters.DemodState = value; }
    }

    // Demod time in seconds.
    public double DemodTime
    {
      get { return PhysicsParameters.DemodTime; }
      set { PhysicsParameters.DemodTime = value; }
    }

    // Specifies De-emphasis enable
    public bool DeEmphasisEnable
    {
      get { return PhysicsParameters.DeEmphasisEnable; }
      set { PhysicsParameters.DeEmphasisEnable = value; }
    }

    // Specifies De-emphasis Percent.
    public double DeEmphasis
    {
      get { return PhysicsParameters.DeEmphasis; }
      set { PhysicsParameters.DeEmphasis = value; }
    }

    // Specifies the resolution bandwidth.
    public double ResolutionBW
    {
      get { return PhysicsParameters.ResolutionBW; }
      set { PhysicsParameters.ResolutionBW = value; }
    }

    // Specifies the Center Frequency for the analog demodulated measurement.
    public double CenterFrequency
    {
      get { return PhysicsParameters.CenterFrequency; }
      set { PhysicsParameters.CenterFrequency = value; }
    }

    public bool AudioEnable
    {
      get { return PhysicsParameters.AudioEnable; }
      set { PhysicsParameters.AudioEnable = value; }
    }

    // Specifies the High Pass Filter
    public HPF HPF
    {
      get { return PhysicsParameters.HPF; }
      set { PhysicsParameters.HPF = value; }
    }

    // Specifies the Low Pass Filter
    public LPF LPF
    {
      get { return PhysicsParameters.LPF; }
      set { PhysicsParameters.LPF = value; }
    }

    // Specifies the filter shape on the analog demod measurement
    public RBWType FilterShape
    {
      get { return PhysicsParameters.FilterShape; }
      set { PhysicsParameters.FilterShape = value; }
    }
    // Signal Input.
    public SignalInput SignalInput
    {
      get { return PhysicsParameters.SignalInput; }
      set { PhysicsParameters.SignalInput = value; }
    }
    // Mixer Setup.
    [System.ComponentModel.Category("ExternalMixing")]
    public MixerSetup MixerSetup
    {
      get { return PhysicsParameters.MixerSetup; }
      set { PhysicsParameters.MixerSetup = value; }
    }
    // refer to IAnalogDemodParams2
    public bool UseRFPreselector
    {
      get { return PhysicsParameters.UseRFPreselector; }
      set { PhysicsParameters.UseRFPreselector = value; }
    }

    // Scale factor to convert from volt to specified unit.
    public double ScaleFactor
    {
      get { return PhysicsParameters.ScaleFactor; }
      set { PhysicsParameters.ScaleFactor = value; }
    }

    /// <summary>
    /// Create the calc complete event.
    /// </summary>
    public event CompleteEventHandler Complete
    {
      add
      {
        // Monitor.Exit is in a finally block, so an exception from the algorithm call does not
        // leave the lock held.
        Monitor.Enter(m_eventLock);
        try
        {
          // The as cast turns the add into a silent no-op when the algorithm lacks
          // IAnalogDemodEventsAlgorithm, so that subscriber is never called; the AnalogDebug
          // request casts directly and throws instead.
          IAnalogDemodEventsAlgorithm eventsAlgorithm = m_algorithm as IAnalogDemodEventsAlgorithm;
          if (eventsAlgorithm != null)
            eventsAlgorithm.AddCompleteEventHandler(value, PhysicsParameters.Guid);
        }
        finally
        {
          Monitor.Exit(m_eventLock);
        }
      }
      remove
      {
        Monitor.Enter(m_eventLock);
        try
        {
          // Same check as in add, and the Guid passed must match the one used there for the
          // removal to pair with it.
          IAnalogDemodEventsAlgorithm eventsAlgorithm = m_algorithm as IAnalogDemodEventsAlgorithm;
          if (eventsAlgorithm != null)
            eventsAlgorithm.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
        }
        finally
        {
          Monitor.Exit(m_eventLock);
        }
      }
    }

    public override string ToString()
    {
      StringBuilder requestText = new StringBuilder();
      // Each AppendLine ends with Environment.NewLine, giving one name=value pair per line, and
      // every name written here has a matching branch in ParsePropertyFromString.
      requestText.AppendLine("DemodType=" + this.DemodType.ToString());
      requestText.AppendLine("DemodState=" + this.DemodState.ToString());
      requestText.AppendLine("DemodTime=" + DemodTime.ToString());
      requestText.AppendLine("DeEmphasisEnable=" + DeEmphasisEnable.ToString());
      requestText.AppendLine("DeEmphasis=" + DeEmphasis.ToString());
      requestText.AppendLine("ResolutionBW=" + ResolutionBW.ToString());
      requestText.AppendLine("CenterFrequency=" + CenterFrequency.ToString());
      requestText.AppendLine("AudioEnable=" + AudioEnable.ToString());
      requestText.AppendLine("HPF=" + this.HPF.ToString());
      requestText.AppendLine("LPF=" + this.LPF.ToString());
      requestText.AppendLine("FilterShape=" + FilterShape.ToString());
      requestText.AppendLine("SignalInput=" + SignalInput.ToString());
      // A null MixerSetup is written with an empty value.
      if (MixerSetup == null)
        requestText.AppendLine("MixerSetup=");
      else
        requestText.AppendLine("MixerSetup=" + MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
      requestText.AppendLine("UseRFPreselector=" + UseRFPreselector.ToString());
      requestText.AppendLine("ScaleFactor=" + ScaleFactor.ToString());
      return requestText.ToString();
    }
    public override void ParsePropertyFromString(string name, string val)
    {
      // Names are matched case-sensitively, and an unknown name changes nothing. The Parse calls
      // throw on malformed text and read numbers and booleans in the current culture, the same
      // culture ToString writes them in.
      if (String.Compare(name, "DemodType") == 0) this.DemodType = (DemodType)Enum.Parse(typeof(DemodType), val);
      else if (String.Compare(name, "DemodState") == 0) this.DemodState = (DemodState)Enum.Parse(typeof(DemodState), val);
      else if (String.Compare(name, "DemodTime") == 0) DemodTime = Double.Parse(val);
      else if (String.Compare(name, "DeEmphasisEnable") == 0) DeEmphasisEnable = Boolean.Parse(val);
      else if (String.Compare(name, "DeEmphasis") == 0) DeEmphasis = Double.Parse(val);
      else if (String.Compare(name, "ResolutionBW") == 0) ResolutionBW = Double.Parse(val);
      else if (String.Compare(name, "CenterFrequency") == 0) CenterFrequency = Double.Parse(val);
      else if (String.Compare(name, "AudioEnable") == 0) AudioEnable = Boolean.Parse(val);
      else if (String.Compare(name, "HPF") == 0) this.HPF = (HPF)Enum.Parse(typeof(HPF), val);
      else if (String.Compare(name, "LPF") == 0) this.LPF = (LPF)Enum.Parse(typeof(LPF), val);
      else if (String.Compare(name, "FilterShape") == 0) FilterShape = (RBWType)Enum.Parse(typeof(RBWType), val);
      else if (String.Compare(name, "SignalInput") == 0) SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
      else if (String.Compare(name, "MixerSetup") == 0) MixerSetup = MixerSetup.Parse(val);
      else if (String.Compare(name, "UseRFPreselector") == 0) UseRFPreselector = Boolean.Parse(val);
      else if (String.Compare(name, "ScaleFactor") == 0) ScaleFactor = Double.Parse(val);
    }
  }
  // The shim.
  public class AnalogDemodShim : PhysicsResultShim
  {
    public static CompleteEventHandler Create(CompleteEventHandler target)
    {
      // Returns whatever EventShim1.Create produces for the target handler, whereas
      // AnalogDebugShim uses AnalogDebugShim1.
      return EventShim1.Create(target);
    }
  }
}
