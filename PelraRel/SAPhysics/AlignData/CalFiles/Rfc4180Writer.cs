using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Writes rows as comma separated text in the layout BulkCopyHelper's LOAD DATA statement
    /// reads: fields separated by ',' and enclosed in '"' (a '"' inside a field doubled), one row
    /// per Environment.NewLine. Values are written in invariant culture; a NULL becomes the
    /// server's unenclosed \N and a bool 1 or 0, as the database columns take them.
    /// </summary>
    public static class Rfc4180Writer
    {
        /// <summary>
        /// Writes every remaining row of the reader. No header line is written, because the load
        /// would take it for a row.
        /// </summary>
        public static void WriteDataTable(IDataReader sourceData, TextWriter writer, bool quoteAll)
        {
            object[] values = new object[sourceData.FieldCount];
            while (sourceData.Read())
            {
                sourceData.GetValues(values);
                WriteRow(writer, values, quoteAll);
            }
            writer.Flush();
        }

        public static void WriteDataTable(DataTable sourceData, TextWriter writer, bool includeHeaders, bool quoteAll)
        {
            if (includeHeaders)
                WriteRow(writer, sourceData.Columns.Cast<DataColumn>().Select(c => (object)c.ColumnName).ToArray(), quoteAll);

            foreach (DataRow row in sourceData.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;
                WriteRow(writer, row.ItemArray, quoteAll);
            }
            writer.Flush();
        }

        private static void WriteRow(TextWriter writer, object[] values, bool quoteAll)
        {
            writer.Write(string.Join(",", values.Select(v => FormatValue(v, quoteAll))));
            writer.Write(Environment.NewLine);
        }

        private static string FormatValue(object value, bool quoteAll)
        {
            if (value == null || value is DBNull)
                return @"\N";

            string text;
            if (value is bool)
                text = (bool)value ? "1" : "0";
            else if (value is DateTime)
                text = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture);
            else if (value is double)
                text = ((double)value).ToString("R", CultureInfo.InvariantCulture);
            else if (value is float)
                text = ((float)value).ToString("R", CultureInfo.InvariantCulture);
            else if (value is IFormattable)
                text = ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            else
                text = value.ToString();

            // The load treats '\' as its escape character, so it is doubled.
            text = text.Replace(@"\", @"\\");
            if (quoteAll || text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
                text = "\"" + text.Replace("\"", "\"\"") + "\"";
            return text;
        }
    }
}
