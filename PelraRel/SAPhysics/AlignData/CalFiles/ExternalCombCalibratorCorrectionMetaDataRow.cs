/*
 * Holds one metadata entry of a comb calibrator correction path and moves it between memory and a
 * cal-table row. The table-row constructor copies all five fields in and marks the row found,
 * CopyTo writes the same five fields back, and the parameterless constructor leaves RowFound
 * false.
 */
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	public class ExternalCombCalibratorCorrectionMetaDataRow
	{
		public enum TypeValues : int
		{
			Thermometer = 1,
			CalibratorModel = 2,
			CalibratorSerialNumber = 3
		}
		private bool m_RowFound;

		public bool RowFound
		{
			get { return m_RowFound; }
		}
		public int Index { get; set; }
		public int PathElementID { get; set; }
		public int TypeID { get; set; }
		public double Value { get; set; }
		public string StringValue { get; set; }

		public ExternalCombCalibratorCorrectionMetaDataRow()
		{
			m_RowFound = false;
		}

		public ExternalCombCalibratorCorrectionMetaDataRow(ICombCalibratorCorrectionMetaDataCalTable row)
		{
			m_RowFound = true;
			this.Index = row.Index;
			this.PathElementID = row.PathElementID;
			this.TypeID = row.TypeID;
			this.Value = row.Value;
			this.StringValue = row.StringValue;
		}

		/// <summary>
		/// RowFound is not written, only the five data fields, so the target row's own state is
		/// untouched.
		/// </summary>
		public void CopyTo(ICombCalibratorCorrectionMetaDataCalTable tableRow)
		{
			tableRow.Index = this.Index;
			tableRow.PathElementID = this.PathElementID;
			tableRow.TypeID = this.TypeID;
			tableRow.Value = this.Value;
			tableRow.StringValue = this.StringValue;
		}
	}
}
