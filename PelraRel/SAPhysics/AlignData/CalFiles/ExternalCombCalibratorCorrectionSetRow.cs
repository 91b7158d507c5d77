/*
 * Converts a correction set between three forms: a cal-table row, this in-memory row with its list
 * of state rows, and a CorrectionSet object. The table constructor reads only the set's own
 * columns and starts with an empty States list. The CorrectionSet constructor also builds one
 * state row per correction state, passing the set ID down. The two CopyTo overloads write back in
 * the same two directions.
 */
using System;
using System.Collections.Generic;

using PelraRel.Physics;
using PelraRel.SAPhysics.CombCalibration;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	public class ExternalCombCalibratorCorrectionSetRow
	{
		public enum CalibratorTypeSetting : int
		{
			ExternalMohawk = 0,
			InternalBuzzcut = 1
		}

		private bool m_RowFound;

		public bool RowFound
		{
			get { return m_RowFound; }
		}
		public string Name { get; set; }
		public Guid ID { get; set; }
		public CalibratorTypeSetting CalibratorType { get; set; }
		public double FrequencyOffset { get; set; }
		public SignalInput Port { get; set; }
		public List<ExternalCombCalibratorCorrectionStateRow> States { get; set; }

		public ExternalCombCalibratorCorrectionSetRow()
		{
			m_RowFound = false;
		}

		public ExternalCombCalibratorCorrectionSetRow(ICombCalibratorCorrectionSetCalTable row)
		{
		   this.Name = row.Name;
			this.ID = new Guid(row.ID);
			this.States = new List<ExternalCombCalibratorCorrectionStateRow>();
			CalibratorTypeSetting tmpCalType;
			// Text that does not parse falls back to ExternalMohawk here and to
			// default(SignalInput) for Port below, so an unreadable column never stops the load.
			if (Enum.TryParse<CalibratorTypeSetting>(row.CalibratorType, out tmpCalType))
			{
				this.CalibratorType = tmpCalType;
			}
			else
			{
				this.CalibratorType = CalibratorTypeSetting.ExternalMohawk;
			}
			this.FrequencyOffset = row.FrequencyOffset;
			SignalInput tmpPort;
			if (Enum.TryParse<SignalInput>(row.Port, out tmpPort))
			{
				this.Port = tmpPort;
			}
			else
			{
				this.Port = default(SignalInput);
			}
			this.m_RowFound = true;
		}

		/// <summary>
		/// RowFound stays false here, because only the table constructor marks a row found.
		/// CalibratorType is always ExternalMohawk for sets built from a CorrectionSet.
		/// </summary>
		public ExternalCombCalibratorCorrectionSetRow(CorrectionSet set)
		{
		   this.Name = set.Name;
			this.ID = set.ID;
			this.CalibratorType = CalibratorTypeSetting.ExternalMohawk;
			this.FrequencyOffset = set.FrequencyOffset;
			this.Port = set.InputPort;
			this.States = new List<ExternalCombCalibratorCorrectionStateRow>();
			for (int index = 0; index < set.CorrectionStates.Length; ++index)
			{
			   this.States.Add(new ExternalCombCalibratorCorrectionStateRow(set.ID, set.CorrectionStates[index]));
			}
		}

		/// <summary>
		/// Writes only the five set columns; States are not written by this overload.
		/// </summary>
		public void CopyTo(ICombCalibratorCorrectionSetCalTable tableRow)
		{
		   tableRow.Name = this.Name;
			tableRow.ID = this.ID.ToByteArray();
			tableRow.CalibratorType = this.CalibratorType.ToString();
		   tableRow.FrequencyOffset = this.FrequencyOffset;
			tableRow.Port = this.Port.ToString();
		}

		/// <summary>
		/// CalibratorType is not copied to the CorrectionSet.
		/// </summary>
		public void CopyTo(CorrectionSet set, IVersion clientVersion)
		{
		   set.Name = this.Name;
			set.ID = this.ID;
		   set.FrequencyOffset = this.FrequencyOffset;
			set.InputPort = this.Port;
		   // Any states the target had are replaced. For example, three state rows give a new
		   // three-element array, each slot filled by copying a row into a fresh CorrectionState.
		   set.CorrectionStates = new CorrectionState[this.States.Count];
			for (int index = 0; index < this.States.Count; ++index)
			{
			   CorrectionState state = new CorrectionState();
				this.States[index].CopyTo(state);
			   set.CorrectionStates[index] = state;
			}
		}
	}
}
