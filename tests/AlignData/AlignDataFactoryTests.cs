/*
 * Checks that a BasicCalFile from AlignDataFactory stores values in its MariaDB table, reads them
 * back, clips SetRange to its indices and raises ItemChanged when a stored value changes. Each
 * test first runs PrepareCalFile, which creates the table if needed and empties it before fetching
 * the cal file. A test therefore starts with no rows, even though the first two share GainTable.
 * Values set on the cal file are pending until Update.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using Xunit;

namespace Tests.AlignData
{
    /// <summary>
    /// Needs the MariaDB that .ci/run (or the README's setup step) starts, with database, user
    /// and schema of PelraRel/SAPhysics/AlignData/AlignData.sql.
    /// </summary>
    public class AlignDataFactoryTests
    {
        /// <summary>
        /// Both names must be cal files listed in the test configuration, or the cast in
        /// PrepareCalFile fails.
        /// </summary>
        private const string GainTable = "TestNominalGain";
        private const string OffsetTable = "TestNominalOffset";

        /// <summary>
        /// Creates the table of a test cal file (listed in AlignData/AlignData.xml beside the
        /// tests) empty, in the generic cal file shape AlignData.sql documents.
        /// </summary>
        private static BasicCalFile PrepareCalFile(string name)
        {
            using (MySqlConnection connection = new MySqlConnection(AlignDataFactory.MainDataConnectionString))
            {
                connection.Open();
                new MySqlCommand("CREATE TABLE IF NOT EXISTS `" + name + "` (`Index` INT NOT NULL PRIMARY KEY, `Value` DOUBLE NOT NULL)", connection).ExecuteNonQuery();
                // Emptying the table removes rows from earlier runs, so the whole-table
                // comparisons below see only this test's values.
                new MySqlCommand("DELETE FROM `" + name + "`", connection).ExecuteNonQuery();
            }
            // The table must exist before the factory is asked for the cal file; a name the
            // factory doesn't list would give null, and casting null yields a null reference.
            return (BasicCalFile)AlignDataFactory.Instance.GetCalFile(name);
        }

        [Fact]
        public void CalTableIsWrittenToTheDatabaseAndReadBack()
        {
            BasicCalFile calFile = PrepareCalFile(GainTable);

            Assert.True(calFile.SetValue(1, 2.5, true));
            Assert.True(calFile.SetValue(7, -13.75, true));
            calFile.Update();
            calFile.Refresh();

            using (MySqlConnection connection = new MySqlConnection(AlignDataFactory.MainDataConnectionString))
            {
                connection.Open();
                // The table name is concatenated because SQL identifiers can't be parameters; only
                // the index is bound.
                MySqlCommand query = new MySqlCommand("SELECT `Value` FROM `" + GainTable + "` WHERE `Index` = @index", connection);
                query.Parameters.AddWithValue("@index", 7);
                // Reading through a separate connection proves the value reached the database, not
                // just the cal file's own cache.
                Assert.Equal(-13.75, Convert.ToDouble(query.ExecuteScalar()));
            }
            Assert.Equal(2.5, calFile[1]);
            // Comparing the whole table also catches any extra row, such as one left from a
            // previous run.
            Assert.Equal(new Dictionary<int, double> { { 1, 2.5 }, { 7, -13.75 } }, calFile.GetTable());

            // an index that is neither stored nor pending
            Assert.Throws<IndexOutOfRangeException>(() => calFile[2]);
            // An unlisted name gives null rather than an exception.
            Assert.Null(AlignDataFactory.Instance.GetCalFile("NoSuchCalFile"));
        }

        [Fact]
        public void SetRangeWithMoreValuesThanIndicesAddsOnlyTheRange()
        {
            BasicCalFile calFile = PrepareCalFile(GainTable);

            // Three values for the indices 1 to 2: the 3.5 is dropped, and SetRange still reports
            // success.
            Assert.True(calFile.SetRange(1, 2, new[] { 1.5, 2.5, 3.5 }, true));
            calFile.Update();

            Assert.Equal(new Dictionary<int, double> { { 1, 1.5 }, { 2, 2.5 } }, calFile.GetTable());
        }

        [Fact]
        public void ChangeOfAStoredValueRaisesItemChanged()
        {
            BasicCalFile calFile = PrepareCalFile(OffsetTable);
            calFile.SetValue(3, 1.0, true);
            calFile.Update();

            List<CalFileChangedEventArgs> changes = new List<CalFileChangedEventArgs>();
            // Subscribing only after Update keeps the initial store of index 3 out of the list, so
            // Assert.Single counts just the indexer write.
            calFile.ItemChanged += (sender, e) => changes.Add(e);
            calFile[3] = 4.5;

            CalFileChangedEventArgs change = Assert.Single(changes);
            Assert.Equal(3, change.Index);
            Assert.Equal(4.5, change.Value);
        }
    }
}
