using System;
using System.Text;
using System.Xml.Serialization;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Event Arguements used to transmit changes in probe calibration.
    /// </summary>
    /// <remarks>
    /// This class is used to transmit changes that occur in probe parameters
    /// and the correction filter values.  If the
    /// <see cref="CoefficientRow"/> is <b>null</b> then probe parameters have changed.
    /// </remarks>
    public class ProbeRowChangedEventArgs
    {
        /// <summary>
        /// probe calibration parameters.
        /// </summary>
        public Object ProbeRow;
        /// <summary>
        /// Each probe calibration row includes all six coefficient
        /// values at its frequency point.  Reading these values fully
        /// describes the correction filter value.  This value in
        /// <b>null</b> when probe parameters change.
        /// </summary>
        public ProbeCalFile.ProbeCorrectionFilterCoeffsValue CoefficientRow;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="probe">Describes the probe.</param>
        /// <param name="coefficient">Describes the frequency point and
        /// the coefficient values at that point.</param>
        public ProbeRowChangedEventArgs(Object probe, ProbeCalFile.ProbeCorrectionFilterCoeffsValue coefficient)
        {
            ProbeRow = probe;
            CoefficientRow = coefficient;
        }
    }

    /// <summary>
    /// Use to pass probe parameters in & out of calibration file.
    /// </summary>
    /// <remarks>
    /// Pass an instance of this class to <see cref="ProbeCalFile.GetCalFiles"/>
    /// to specify the probe of interest.  The method will identify the
    /// correct correction filter values &/or freq cal factors to use
    /// for the specified probe.  If values for the exact probe are
    /// not found the method will predict values, if the probe id and
    /// input port agree.
    /// <para/>
    /// Parameters of this class generically describe a probe.  These
    /// parameters are expected to be stored in <see cref="ProbeCalFile"/>
    /// when each data point is added.
    /// <para/>
    /// Added Gain and Impedance parameters.  Some equipment can be
    /// reconstructed to use different gains and impedances within
    /// the same serial number.
    /// </remarks>
    public class ProbeParameters
    {
        /// <summary>
        /// Probe identifier.
        /// </summary>
        public int ProbeId;
        /// <summary>
        /// Number of the ADC input port to which the probe is attached.
        /// First input is port 1.
        /// </summary>
        public int InputPort;
        /// <summary>
        /// Manufacturer probe model.
        /// </summary>
        public string ProbeModel;
        /// <summary>
        /// Manufacturer probe serial number.
        /// </summary>
        public string ProbeSerialNumber;

        /// <summary>
        /// Used to display the state of the parameters.
        /// </summary>
        /// <returns>Display of the probe parameters.</returns>
        public override string ToString()
        {
            StringBuilder ActiveId = new StringBuilder();
            ActiveId.Append("ProbeId: " + ProbeId.ToString());
            // A null model or serial is shown as the text "null" so the display never throws.
            ActiveId.Append("; ProbeModel: " + ((ProbeModel != null) ? ProbeModel : "null"));
            ActiveId.Append("; ProbeSerialNumber: " + ((ProbeSerialNumber != null) ? ProbeSerialNumber : "null"));
            ActiveId.Append("; InputPort: " + InputPort.ToString());
            ActiveId.Append("; Impedance: " + Impedance.ToString());
            ActiveId.Append("; Gain: " + Gain.ToString());

            return ActiveId.ToString();
        }

        /// <summary>
        /// Used to determine if two probe parameter set represent
        /// the same probe.
        /// </summary>
        /// <remarks>
        /// This override recognizes that probe serial numbers & model
        /// numbers are stored in truncated form.
        /// </remarks>
        /// <param name="obj">Another probe parameter object.</param>
        /// <returns><b>True</b> if this object is the same as the <b>obj</b>.</returns>
        public override bool  Equals(Object obj)
        {
 	         // Only the exact same runtime type can match, so an instance of a derived class never
 	         // equals a plain ProbeParameters even when every field agrees.
 	         if(obj == null || this.GetType() != obj.GetType())
                 return false;
             ProbeParameters activeobj = (ProbeParameters)obj;
             // Serial numbers match when this serial ends with the other's, so "A1234" equals
             // "1234" but not the reverse; the comparison is therefore not symmetric, and a null
             // model or serial here throws.
             return (this.ProbeId == activeobj.ProbeId &&
                     this.InputPort == activeobj.InputPort &&
                     this.ProbeModel.Equals(activeobj.ProbeModel) &&
                     this.ProbeSerialNumber.EndsWith(activeobj.ProbeSerialNumber) &&
                     (this.Impedance == -1 || activeobj.Impedance == -1 || this.Impedance == activeobj.Impedance) &&
                     (this.Gain == -1 || activeobj.Gain == -1 || this.Gain == activeobj.Gain));
        }

        /// <summary>
        /// Required to complement the Equals override.
        /// </summary>
        /// <returns>A hash code for this instance of the probe parameter object.</returns>
        public override int GetHashCode()
        {
	        // Impedance and gain are left out because -1 matches any value, and equal objects must
	        // give equal hashes. A null model or serial throws here.
	        return this.ProbeId.GetHashCode() ^ InputPort.GetHashCode() ^ ProbeModel.GetHashCode() ^ ProbeSerialNumber.GetHashCode();
        }

        /// <summary>
        /// Impedance setting on instrument.  -1 when not specified.
        /// </summary>
        public double Impedance = -1;
        /// <summary>
        /// Gain settings on instrument.  -1 when not specified.
        /// </summary>
        public double Gain = -1;
    }
}
