/*
 * Holds one probe's description and settings as public fields, which are set from explicit values,
 * copied from another Probe, or filled with placeholders. Equals compares Key, the electrical
 * settings and Description, and leaves out Id, Model and SerialNumber.
 */
using System;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
	public class Probe
	{
        public const int InvalidProbeOffsetDac = -99999999;
		public ProbeParameters Key;
		public int Id;
		public string Model;
		public string SerialNumber;
		public double NominalAttenuation;
		public double Attenuation;
        public string Coupling;
		public bool Differential;
		public double Impedance;
        public bool OffsetEnabled;
        public double Offset;
        public double Calibrated;
		public string Description;

        public Probe(ProbeParameters key, int id, string model, string serialNumber, double nominalAttenuation, double attenuation, string coupling, bool differential, 
			double impedance, bool offsetEnabled, double offset, double calibrated, string description)
		{
			Key = key;
			Id = id;
			Model = model;
			SerialNumber = serialNumber;
			NominalAttenuation = nominalAttenuation;
			Attenuation = attenuation;
            Coupling = coupling;
			Differential = differential;
			Impedance = impedance;
            OffsetEnabled = offsetEnabled;
            Offset = offset;
            Calibrated = calibrated;
			Description = description;
		}

		/// <summary>
		/// Copies field by field, so the new Probe starts with the same values as input, Id
		/// included.
		/// </summary>
		public Probe(Probe input)
		{
			Key = input.Key;
			Id = input.Id;
			Model = input.Model;
			SerialNumber = input.SerialNumber;
			NominalAttenuation = input.NominalAttenuation;
			Attenuation = input.Attenuation;
            Coupling = input.Coupling;
            Differential = input.Differential;
			Impedance = input.Impedance;
            OffsetEnabled = input.OffsetEnabled;
            Offset = input.Offset;
            Calibrated = input.Calibrated;
            Description = input.Description;
		}

		/// <summary>
		/// A placeholder probe whose text fields read "None", whose numbers are zero and whose Key
		/// is null.
		/// </summary>
		public Probe()
		{
			Key = null;
			Id = 0;
			Model = "None";
			SerialNumber = "None";
			NominalAttenuation = 0.0;
			Attenuation = 0.0;
            Coupling = "None";
			Differential = false;
			Impedance = 0;
            OffsetEnabled = false;
            Offset = 0.0;
            Calibrated = 0.0;
            Description = "None";
		}

		public virtual bool Equals(Probe input)
		{
			// Doubles are compared exactly and strings with Equals, so input, its Key, its
			// Coupling and its Description must be non-null. Two probes that differ only in Id,
			// Model or SerialNumber compare equal.
			return input.Key.Equals(Key) && input.NominalAttenuation == NominalAttenuation && input.Attenuation == Attenuation && input.Coupling.Equals(Coupling)
				&& input.Differential == Differential && input.Impedance == Impedance && input.OffsetEnabled == OffsetEnabled && input.Offset == Offset && input.Calibrated == Calibrated 
				&& input.Description.Equals(Description);
		}
	}

}
