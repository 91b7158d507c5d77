/*
 * Models one path element, a set of instrument settings tied to a state GUID, and converts it
 * between typed values and a cal-table row that stores enums as text and the GUID as bytes. The
 * table constructor parses text into enums and bytes into a Guid, and CopyTo turns them back with
 * ToString and ToByteArray. Match compares against a table row in its stored form. Equals and
 * GetHashCode compare two in-memory rows over the same twelve settings, leaving Index and RowFound
 * out, so rows at different indexes with equal settings are equal.
 */
using System;

using PelraRel.Physics;
using PelraRel.SAPhysics.CombCalibration;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	public class ExternalCombCalibratorCorrectionPathElementRow : IEquatable<ExternalCombCalibratorCorrectionPathElementRow>
	{
		private bool m_RowFound;

		public bool RowFound
		{
			get { return m_RowFound; }
		}
		public int Index { get; set; }
		public Guid StateID { get; set; }
		public IFTypes IFType { get; set; }
		public LOMode LOMode { get; set; }
		public PreAmpMode PreAmpMode { get; set; }
		public double MechanicalAttenuation { get; set; }
		public bool MechanicalAttenuatorBypass { get; set; }
		public double SecondInputAttenuation { get; set; }
		public double ElectricalAttenuation { get; set; }
		public bool ElectricalAttenuatorBypass { get; set; }
		public double IFAttenuation { get; set; }
		public int BandBreak { get; set; }
		public ImageShiftFrequency ImageShiftType { get; set; }

		public ExternalCombCalibratorCorrectionPathElementRow()
		{
			m_RowFound = false;
		}

		/// <summary>
		/// Creates a row marked found without reading a table, as the path row constructor does for
		/// a fresh path.
		/// </summary>
		public ExternalCombCalibratorCorrectionPathElementRow(bool rowFoundIn)
		{
			this.m_RowFound = rowFoundIn;
		}

		public ExternalCombCalibratorCorrectionPathElementRow(ICombCalibratorCorrectionPathElementCalTable row)
		{
			this.Index = row.Index;
			// new Guid(byte[]) accepts exactly 16 bytes; a StateID column of any other length
			// throws here, before RowFound is set.
			this.StateID = new Guid(row.StateID);
			IFTypes tmpIFType;
			// The TryParse result is not checked, so text that does not parse leaves the out value
			// at the enum's default (numeric 0), and that value is stored; the other three enum
			// columns behave the same way.
			Enum.TryParse<IFTypes>(row.IFType, out tmpIFType);
			this.IFType = tmpIFType;
			LOMode tmpLOMode;
			Enum.TryParse<LOMode>(row.LOMode, out tmpLOMode);
			this.LOMode = tmpLOMode;
			PreAmpMode tmpPreAmpMode;
			Enum.TryParse<PreAmpMode>(row.PreAmpMode, out tmpPreAmpMode);
			this.PreAmpMode = tmpPreAmpMode;
			this.MechanicalAttenuation = row.MechanicalAttenuation;
			this.MechanicalAttenuatorBypass = row.MechanicalAttenuatorBypass;
			this.SecondInputAttenuation = row.SecondInputAttenuation;
			this.ElectricalAttenuation = row.ElectricalAttenuation;
			this.ElectricalAttenuatorBypass = row.ElectricalAttenuatorBypass;
			this.IFAttenuation = row.IFAttenuation;
			this.BandBreak = row.BandBreak;
			ImageShiftFrequency tmpImageShiftType;
			Enum.TryParse<ImageShiftFrequency>(row.ImageShiftType, out tmpImageShiftType);
			this.ImageShiftType = tmpImageShiftType;
			this.m_RowFound = true;
		}

		public void CopyTo(ICombCalibratorCorrectionPathElementCalTable tableRow)
		{
			tableRow.Index = this.Index;
			// ToByteArray produces the 16-byte layout that new Guid(byte[]) reads back in the
			// table constructor, so StateID round-trips unchanged.
			tableRow.StateID = this.StateID.ToByteArray();
			// Enum ToString writes the member name, or the number for a value with no named
			// member, and either form is accepted by the constructor's TryParse.
			tableRow.IFType = this.IFType.ToString();
			tableRow.LOMode = this.LOMode.ToString();
			tableRow.PreAmpMode = this.PreAmpMode.ToString();
			tableRow.MechanicalAttenuation = this.MechanicalAttenuation;
			tableRow.MechanicalAttenuatorBypass = this.MechanicalAttenuatorBypass;
			tableRow.ElectricalAttenuation = this.ElectricalAttenuation;
			tableRow.ElectricalAttenuatorBypass = this.ElectricalAttenuatorBypass;
			tableRow.IFAttenuation = this.IFAttenuation;
			tableRow.BandBreak = this.BandBreak;
			tableRow.SecondInputAttenuation = this.SecondInputAttenuation;
			tableRow.ImageShiftType = this.ImageShiftType.ToString();
		}

		/// <summary>
		/// Compares in the table's stored form: StateID bytes become a Guid, enums are compared as
		/// their ToString text with case-sensitive string equality, and doubles with exact ==, so
		/// an attenuation of 10.0 does not match 10.0000001. Index is not compared.
		/// </summary>
		public bool Match(ICombCalibratorCorrectionPathElementCalTable tableRow)
		{
			bool result = (new Guid(tableRow.StateID) == this.StateID) &&
			              tableRow.IFType.Equals(this.IFType.ToString()) &&
			              tableRow.LOMode.Equals(this.LOMode.ToString()) &&
			              tableRow.PreAmpMode.Equals(this.PreAmpMode.ToString()) &&
			              (tableRow.MechanicalAttenuatorBypass == this.MechanicalAttenuatorBypass) &&
			              (tableRow.MechanicalAttenuation == this.MechanicalAttenuation) &&
			              (tableRow.ElectricalAttenuation == this.ElectricalAttenuation) &&
			              (tableRow.ElectricalAttenuatorBypass == this.ElectricalAttenuatorBypass) &&
			              (tableRow.IFAttenuation == this.IFAttenuation) &&
			              (tableRow.SecondInputAttenuation == this.SecondInputAttenuation) &&
			              (tableRow.BandBreak == this.BandBreak) &&
			              (tableRow.ImageShiftType == this.ImageShiftType.ToString());

			if (result)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Checks the same twelve settings as Match but on typed values, so no text conversion is
		/// involved.
		/// </summary>
		public bool Equals(ExternalCombCalibratorCorrectionPathElementRow other)
		{
			bool result = (other.StateID == this.StateID) &&
			              other.IFType.Equals(this.IFType) &&
			              other.LOMode.Equals(this.LOMode) &&
			              other.PreAmpMode.Equals(this.PreAmpMode) &&
			              (other.MechanicalAttenuatorBypass == this.MechanicalAttenuatorBypass) &&
			              (other.MechanicalAttenuation == this.MechanicalAttenuation) &&
			              (other.ElectricalAttenuation == this.ElectricalAttenuation) &&
			              (other.ElectricalAttenuatorBypass == this.ElectricalAttenuatorBypass) &&
			              (other.IFAttenuation == this.IFAttenuation) &&
			              (other.SecondInputAttenuation == this.SecondInputAttenuation) &&
			              (other.BandBreak == this.BandBreak) &&
			              (other.ImageShiftType.Equals(this.ImageShiftType));

			if (result)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// The as-cast yields null for null or for any other type, and both cases return false.
		/// </summary>
		public override bool Equals(object obj)
		{
			ExternalCombCalibratorCorrectionPathElementRow elem = obj as ExternalCombCalibratorCorrectionPathElementRow;

			if (elem != null)
			{
				return this.Equals(elem);
			}

			return false;
		}

		/// <summary>
		/// Combines exactly the fields Equals compares, so equal rows get equal hashes. Each step
		/// multiplies by 23 and adds the next hash, with int wraparound on overflow. For example,
		/// hashes 1 and 2 for StateID and IFType give 1*23+2 = 25 before LOMode is folded in.
		/// </summary>
		public override int GetHashCode()
		{
			int result = this.StateID.GetHashCode();
			result = (result * 23) + this.IFType.GetHashCode();
			result = (result * 23) + this.LOMode.GetHashCode();
			result = (result * 23) + this.PreAmpMode.GetHashCode();
			result = (result * 23) + this.MechanicalAttenuatorBypass.GetHashCode();
			result = (result * 23) + this.MechanicalAttenuation.GetHashCode();
			result = (result * 23) + this.ElectricalAttenuation.GetHashCode();
			result = (result * 23) + this.ElectricalAttenuatorBypass.GetHashCode();
			result = (result * 23) + this.IFAttenuation.GetHashCode();
			result = (result * 23) + this.BandBreak.GetHashCode();
			result = (result * 23) + this.SecondInputAttenuation.GetHashCode();
			result = (result * 23) + this.ImageShiftType.GetHashCode();

			return result;
		}
	}
}
