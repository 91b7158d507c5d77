/*
 * Groups one path element with its metadata and data rows so that a whole correction path is
 * handled as one unit. The constructor creates an element already marked found and two empty
 * lists. Only getters are exposed, but they return the lists themselves, so callers add rows to
 * them in place.
 */
using System.Collections.Generic;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	public class ExternalCombCalibratorCorrectionPathRow
	{
		private ExternalCombCalibratorCorrectionPathElementRow m_PathElementRow;
		public ExternalCombCalibratorCorrectionPathElementRow PathElementRow
		{
			get { return m_PathElementRow; }
		}

		private List<ExternalCombCalibratorCorrectionMetaDataRow> m_MetaDataRows;

		public List<ExternalCombCalibratorCorrectionMetaDataRow> MetaDataRows
		{
			get { return m_MetaDataRows; }
		}
		private List<ExternalCombCalibratorCorrectionDataRow> m_DataRows;

		public List<ExternalCombCalibratorCorrectionDataRow> DataRows
		{
			get { return m_DataRows; }
		}

		public ExternalCombCalibratorCorrectionPathRow()
		{
			m_PathElementRow = new ExternalCombCalibratorCorrectionPathElementRow(true);
			m_MetaDataRows = new List<ExternalCombCalibratorCorrectionMetaDataRow>();
			m_DataRows = new List<ExternalCombCalibratorCorrectionDataRow>();
		}
	}
}
