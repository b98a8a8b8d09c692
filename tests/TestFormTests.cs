/*
 * Creates an SQLite file named weighments.mdb beside the test binaries, holding two tables and one
 * view, then shows a TestForm and reads its private RecselWeighMaster field by reflection,
 * expecting just the two table names.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;
using Xunit;

namespace WeighBill.Tests
{
    public class TestFormTests
    {
        [Fact]
        public void LoadListsTheUserTablesOfTheDatabase()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "weighments.mdb");
            // Deleting first keeps CREATE TABLE from failing on tables left by an earlier run.
            File.Delete(file);
            using (var connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                new SqliteCommand("CREATE TABLE Vehicle (Id INTEGER PRIMARY KEY AUTOINCREMENT, No TEXT); "
                    + "CREATE TABLE Material (Name TEXT); CREATE VIEW Trucks AS SELECT No FROM Vehicle;", connection).ExecuteNonQuery();
            }

            using (var form = new TestForm())
            {
                form.Show();
                var tables = (DataTable)typeof(TestForm).GetField("RecselWeighMaster", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // Sorting by name makes the check ignore row order; the view Trucks must not
                // appear.
                Assert.Equal(new[] { "Material", "Vehicle" }, tables.Rows.Cast<DataRow>().Select(row => (string)row["Name"]).OrderBy(name => name));
            }
        }
    }
}
