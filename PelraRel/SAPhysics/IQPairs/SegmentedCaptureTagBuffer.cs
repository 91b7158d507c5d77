/*
 * Implements the tag interface as a mutable value holder with four plain backing fields. Equality,
 * hashing, text output, name-based parsing and serialization all use the same four values. The
 * interface-typed property points at the instance itself: both constructors set it, and Clone
 * re-points it at the copy. Serialization writes and reads the four fields under matching keys,
 * and the self-reference is rebuilt rather than stored.
 */
namespace PelraRel.SAPhysics.IQPairs
{
  using System;
  using System.Runtime.Serialization;

  [Serializable()]
  public class SegmentedCaptureTagBuffer : ISegmentedCaptureTagBuffer1, ISerializable, ICloneable
  {
    /// <summary>
    /// Self-reference, so callers that hold the class can reach it through the interface type.
    /// </summary>
    protected ISegmentedCaptureTagBuffer1 m_SegmentedCaptureTagBuffer1;
    public ISegmentedCaptureTagBuffer1 SegmentedCaptureTagBuffer1 { get { return m_SegmentedCaptureTagBuffer1; } }

    protected int m_StartSample;
    public virtual int StartSample
    {
      get
      {
        return m_StartSample;
      }
      set
      {
        m_StartSample = value;
      }
    }

    protected int m_EndSample;
    public virtual int EndSample
    {
      get
      {
        return m_EndSample;
      }
      set
      {
        m_EndSample = value;
      }
    }

    protected long m_TriggerTime;
    public virtual long TriggerTime
    {
      get
      {
        return m_TriggerTime;
      }
      set
      {
        m_TriggerTime = value;
      }
    }

    protected double m_AveragePower;
    public virtual double AveragePower
    {
      get
      {
        return m_AveragePower;
      }
      set
      {
        m_AveragePower = value;
      }
    }

    /// <summary>
    /// Inside this class, the two-argument Equals call binds to the static overload below, so a
    /// null left operand is handled without dereferencing it.
    /// </summary>
    public static bool operator ==(SegmentedCaptureTagBuffer obj1, SegmentedCaptureTagBuffer obj2)
    {
      return Equals(obj1, obj2);
    }

    public static bool operator !=(SegmentedCaptureTagBuffer obj1, SegmentedCaptureTagBuffer obj2)
    {
      return !(obj1 == obj2);
    }

    /// <summary>
    /// A null left operand is equal only to null. Two instances of this type use field comparison,
    /// and any other pair uses the left object's virtual Equals. For example, Equals(x, null)
    /// reaches x.Equals(null), which returns false.
    /// </summary>
    public static bool Equals(object o, object o2)
    {
      if (o == null)
        return (o2 == null);
      else if (o is SegmentedCaptureTagBuffer && o2 is SegmentedCaptureTagBuffer)
        return ((SegmentedCaptureTagBuffer) o).Equals(o2);
      else
        return o.Equals(o2);

    }

    public override bool Equals(object obj)
    {
      // A non-matching type gives null here, and the checks below return before other is used.
      SegmentedCaptureTagBuffer other = obj as SegmentedCaptureTagBuffer;

      if (obj == null)
      {
        return false;
      }

      if (!(obj is SegmentedCaptureTagBuffer))
      {
        return false;
      }

      bool isSame = true;

      isSame &= StartSample == other.StartSample;
      isSame &= EndSample == other.EndSample;
      isSame &= TriggerTime == other.TriggerTime;
      // Doubles are compared with ==, so NaN never matches, even against itself or a clone, while
      // 0.0 and -0.0 match.
      isSame &= AveragePower == other.AveragePower;

      return isSame;
    }

    /// <summary>
    /// XOR of the four field hashes, so equal instances hash alike. An int hashes to its own value,
    /// so StartSample 3 with EndSample 5 gives the same hash as 5 with 3.
    /// </summary>
    public override int GetHashCode()
    {
      int hash = 0;

      hash ^= StartSample.GetHashCode();
      hash ^= EndSample.GetHashCode();
      hash ^= TriggerTime.GetHashCode();
      hash ^= AveragePower.GetHashCode();

      return hash;
    }

    /// <summary>
    /// Names are matched case-sensitively, and unknown names are silently ignored. Parse throws on
    /// malformed, out-of-range or null text, and the double is read with the current culture.
    /// </summary>
    public void ParsePropertyFromString(string name, string val)
    {
      if (String.Compare(name, "StartSample") == 0)
      {
        this.StartSample = int.Parse(val);
      }
      else if (String.Compare(name, "EndSample") == 0)
      {
        this.EndSample = int.Parse(val);
      }
      else if (String.Compare(name, "TriggerTime") == 0)
      {
        this.TriggerTime = long.Parse(val);
      }
      else if (String.Compare(name, "AveragePower") == 0)
      {
        this.AveragePower = double.Parse(val);
      }
    }

    /// <summary>
    /// Writes one Name=value line per field, using the names that ParsePropertyFromString accepts.
    /// </summary>
    public override string ToString()
    {
      System.Text.StringBuilder ret = new System.Text.StringBuilder();

      ret.AppendLine("StartSample=" + this.StartSample.ToString());
      ret.AppendLine("EndSample=" + this.EndSample.ToString());
      ret.AppendLine("TriggerTime=" + this.TriggerTime.ToString());
      ret.AppendLine("AveragePower=" + this.AveragePower.ToString());

      return ret.ToString();
    }

    /// <summary>
    /// The shallow copy is independent for the four value-type fields.
    /// </summary>
    public object Clone()
    {
      // MemberwiseClone also copies the self-reference, so the copy's SegmentedCaptureTagBuffer1
      // is pointed back at the copy.
      SegmentedCaptureTagBuffer clone = MemberwiseClone() as SegmentedCaptureTagBuffer;
      clone.m_SegmentedCaptureTagBuffer1 = clone;
      return clone;
    }

    /// <summary>
    /// Initial values go through the virtual setters, so a subclass override runs during
    /// construction.
    /// </summary>
    public SegmentedCaptureTagBuffer()
    {
      this.m_SegmentedCaptureTagBuffer1 = this;
      this.StartSample = 0;
      this.EndSample = 0;
      this.TriggerTime = 0;
      this.AveragePower = 0.0;
    }

    /// <summary>
    /// Reads the keys written by GetObjectData, and a missing key throws. Fields are set directly,
    /// bypassing the setters.
    /// </summary>
    public SegmentedCaptureTagBuffer(SerializationInfo info, StreamingContext context)
    {
      this.m_SegmentedCaptureTagBuffer1 = this;
      this.m_StartSample = (int) info.GetValue("SegmentedCaptureTagBuffer+m_StartSample", typeof(int));
      this.m_EndSample = (int) info.GetValue("SegmentedCaptureTagBuffer+m_EndSample", typeof(int));
      this.m_TriggerTime = (Int64) info.GetValue("SegmentedCaptureTagBuffer+m_TriggerTime", typeof(Int64));
      this.m_AveragePower = (double) info.GetValue("SegmentedCaptureTagBuffer+m_AveragePower", typeof(double));
    }

    /// <summary>
    /// Keys are the type name, a plus sign and the field name, and they must match the
    /// deserialization constructor.
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("SegmentedCaptureTagBuffer+m_StartSample", this.m_StartSample);
      info.AddValue("SegmentedCaptureTagBuffer+m_EndSample", this.m_EndSample);
      info.AddValue("SegmentedCaptureTagBuffer+m_TriggerTime", this.m_TriggerTime);
      info.AddValue("SegmentedCaptureTagBuffer+m_AveragePower", this.m_AveragePower);
    }
  }
}
