using System;

namespace HADS
{
    /// <summary>
    /// Turns a time stored in a cal file entry (a double) into a DateTime. Nothing in the tree
    /// writes such times, so the stored form is chosen here: an OLE Automation date (days since
    /// 30 December 1899, with the time of day as the fraction), the form DateTime.ToOADate gives.
    /// </summary>
    public static class CalFileTimeConverter
    {
        public static DateTime CalFileEntryToDateTime(double entry)
        {
            return DateTime.FromOADate(entry);
        }
    }
}
