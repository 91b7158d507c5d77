using System;
using System.Collections;
using System.Runtime.Serialization;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.ProbeSetup
{
	/// <summary>
	/// Contains the resulting information from the Probe Setup
	/// </summary>
	[Serializable]
	public class CompleteEventArgs : PelraRel.Physics.PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
	{
		#region Member data

		/// <summary>
		/// Member data describing complete eventargs object
		/// </summary>
		ICompleteEventArgs m_CompleteEventArgs1;

		/// <summary>
		/// Member data describing probe's attenuation
		/// </summary>
		double[] m_Attenuation; 

		/// <summary>
		/// Member data describing probe's calibration available
		/// </summary>
		bool[] m_CalibrationAvailable; 

		/// <summary>
		/// Member data describing probe's calibration date
		/// </summary>
		double[] m_CalibrationDate; 

		/// <summary>
		/// Member data describing probe's coupling
		/// </summary>
		ProbeCouplingEnum[] m_Coupling; 

		/// <summary>
		/// Member data describing probe's differential
		/// </summary>
		bool[] m_Differential; 

		/// <summary>
		/// Member data describing probe's impedance
		/// </summary>
		double[] m_Impedance; 

		/// <summary>
		/// Member data describing probe's offset
		/// </summary>
		double[] m_Offset; 

		/// <summary>
		/// Member data describing probe's model
		/// </summary>
		string[] m_ProbeModel;

		/// <summary>
		/// Member data describing probe's serial number
		/// </summary>
		string[] m_ProbeSerialNumber;

		/// <summary>
		/// Member data describing probe's supported parameters
		/// </summary>
		ArrayList m_SupportedParameters; 

		#endregion

		#region Properties

		/// <summary>
		/// Complete eventargs object
		/// </summary>
		public ICompleteEventArgs CompleteEventArgs1
		{
			get
			{	
				// Always returns this same instance. Both constructors set it, and GetObjectData
				// does not write it.
				return m_CompleteEventArgs1;
			}
		}

		/// <summary>
		/// Probe's attenuation
		/// </summary>
		public double[] Attenuation
		{
			get
			{	
				// Null until SetAttenuation is called. The same holds for every array and list in
				// this class.
				return m_Attenuation;
			}
		}

		/// <summary>
		/// Probe's attenuation
		/// </summary>
		public void SetAttenuation(double[] arg)
		{
			// Stores the caller's reference without copying, so later changes to the array show
			// through the getter. The other setters behave the same way.
			m_Attenuation = arg;
		}

		/// <summary>
		/// Probe's calibration available
		/// </summary>
		public bool[] CalibrationAvailable
		{
			get
			{	
				return m_CalibrationAvailable;
			}
		}

		/// <summary>
		/// Probe's calibration available
		/// </summary>
		public void SetCalibrationAvailable(bool[] arg)
		{
			m_CalibrationAvailable = arg;
		}

		/// <summary>
		/// Probe's calibration date
		/// </summary>
		public double[] CalibrationDate
		{
			get
			{	
				return m_CalibrationDate;
			}
		}

		/// <summary>
		/// Probe's calibration date
		/// </summary>
		public void SetCalibrationDate(double[] arg)
		{
			m_CalibrationDate = arg;
		}

		/// <summary>
		/// Probe's coupling
		/// </summary>
		public ProbeCouplingEnum[] Coupling
		{
			get
			{	
				return m_Coupling;
			}
		}

		/// <summary>
		/// Probe's coupling
		/// </summary>
		public void SetCoupling(ProbeCouplingEnum[] arg)
		{
			m_Coupling = arg;
		}

		/// <summary>
		/// Probe's differential
		/// </summary>
		public bool[] Differential
		{
			get
			{	
				return m_Differential;
			}
		}

		/// <summary>
		/// Probe's differential
		/// </summary>
		public void SetDifferential(bool[] arg)
		{
			m_Differential = arg;
		}

		/// <summary>
		/// Probe's impedance
		/// </summary>
		public double[] Impedance
		{
			get
			{	
				return m_Impedance;
			}
		}

		/// <summary>
		/// Probe's impedance
		/// </summary>
		public void SetImpedance(double[] arg)
		{
			m_Impedance = arg;
		}

		/// <summary>
		/// Probe's offset
		/// </summary>
		public double[] Offset
		{
			get
			{	
				return m_Offset;
			}
		}

		/// <summary>
		/// Probe's offset
		/// </summary>
		public void SetOffset(double[] arg)
		{
			m_Offset = arg;
		}

		/// <summary>
		/// Probe's model
		/// </summary>
		public string[] ProbeModel
		{
			get
			{	
				return m_ProbeModel;
			}
		}

		/// <summary>
		/// Probe's model
		/// </summary>
		public void SetProbeModel(string[] arg)
		{
			m_ProbeModel = arg;
		}

		/// <summary>
		/// Probe's serial number
		/// </summary>
		public string[] ProbeSerialNumber
		{
			get
			{	
				return m_ProbeSerialNumber;
			}
		}

		/// <summary>
		/// Probe's serial number
		/// </summary>
		public void SetProbeSerialNumber(string[] arg)
		{
			m_ProbeSerialNumber = arg;
		}

		/// <summary>
		/// Probe's supported parameters
		/// </summary>
		public ArrayList SupportedParameters
		{
			get
			{	
				// An ArrayList, so the element type is not checked here and readers must cast each
				// item.
				return m_SupportedParameters;
			}
		}

		/// <summary>
		/// Probe's supported parameters
		/// </summary>
		public void SetSupportedParameters(ArrayList arg)
		{
			m_SupportedParameters = arg;
		}

		#endregion

		/// <summary>
		/// Default constructor
		/// </summary>
		public CompleteEventArgs()
		{
			// Reference for filters
			m_CompleteEventArgs1 = this;
		}

		/// <summary>
		/// Serialization constructor
		/// </summary>
		public CompleteEventArgs( SerializationInfo info, StreamingContext context ) : base(info, context)
		{
			// Reference for filters
			m_CompleteEventArgs1 = this;

			//Restore any values

			m_Attenuation = (double[])info.GetValue("CompleteEventArgs+m_Attenuation", typeof(double[]));
			// Each key must match the one in GetObjectData exactly. A key missing from the stream
			// makes GetValue throw, so data written before a field existed cannot be read back.
			m_CalibrationAvailable = (bool[])info.GetValue("CompleteEventArgs+m_CalibrationAvailable", typeof(bool[]));
			m_CalibrationDate = (double[])info.GetValue("CompleteEventArgs+m_CalibrationDate", typeof(double[]));
			m_Coupling = (ProbeCouplingEnum[])info.GetValue("CompleteEventArgs+m_Coupling", typeof(ProbeCouplingEnum[]));
			m_Differential = (bool[])info.GetValue("CompleteEventArgs+m_Differential", typeof(bool[]));
			m_Impedance = (double[])info.GetValue("CompleteEventArgs+m_Impedance", typeof(double[]));
			m_Offset = (double[])info.GetValue("CompleteEventArgs+m_Offset", typeof(double[]));
			m_ProbeModel = (string[])info.GetValue("CompleteEventArgs+m_ProbeModel", typeof(string[]));
			m_ProbeSerialNumber = (string[])info.GetValue("CompleteEventArgs+m_ProbeSerialNumber", typeof(string[]));
			// The cast succeeds for a null entry, so a field saved as null comes back null.
			m_SupportedParameters = (ArrayList)info.GetValue("CompleteEventArgs+m_SupportedParameters", typeof(ArrayList));
		}

		/// <summary>
		/// Serialization method
		/// </summary>
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Base state goes first, mirroring the constructor's call to base(info, context).
			base.GetObjectData(info, context);

			//Save any values
			info.AddValue("CompleteEventArgs+m_Attenuation", m_Attenuation);
			// Null fields are written as null entries, so every key is always present in the
			// stream.
			info.AddValue("CompleteEventArgs+m_CalibrationAvailable", m_CalibrationAvailable);
			info.AddValue("CompleteEventArgs+m_CalibrationDate", m_CalibrationDate);
			info.AddValue("CompleteEventArgs+m_Coupling", m_Coupling);
			info.AddValue("CompleteEventArgs+m_Differential", m_Differential);
			info.AddValue("CompleteEventArgs+m_Impedance", m_Impedance);
			info.AddValue("CompleteEventArgs+m_Offset", m_Offset);
			info.AddValue("CompleteEventArgs+m_ProbeModel", m_ProbeModel);
			info.AddValue("CompleteEventArgs+m_ProbeSerialNumber", m_ProbeSerialNumber);
			info.AddValue("CompleteEventArgs+m_SupportedParameters", m_SupportedParameters);
		}
	}
}
