/*
 * Checks the DB wrapper against a temporary SQLite file. The test creates the file, writes with
 * and without parameters, closes the connection, and reopens it through ConnectSqlite. It then
 * reads the data back as a scalar, a DataTable, JSON, typed rows and a list. Two further tests
 * check that an unknown database type is refused and that the provider config accepts an assembly
 * given as a file path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ObdaVia;
using Xunit;

namespace Tests.ObdaVia
{
    public class DBTests
    {
        /// <summary>
        /// Target type for GetInsts&lt;T&gt;. No is a field and Patient is a property, so mapping
        /// is checked on both kinds of member.
        /// </summary>
        public class BedRow
        {
            public long No;
            public string Patient { get; set; }
        }

        [Fact]
        public void SqliteFileIsCreatedWrittenAndRead()
        {
            // Each run gets a new GUID-named file, and the finally block deletes it even when an
            // assertion fails.
            var file = Path.Combine(Path.GetTempPath(), $"obdavia-{Guid.NewGuid():N}.db");
            try
            {
                Assert.True(DB.CreatSqliteFile(file));
                using (var db = new DB("Data Source=" + file, "SQLite"))
                {
                    Assert.True(db.Connect());
                    db.ExecuteNonQuery("CREATE TABLE Bed (No INTEGER, Patient TEXT)");
                    // Parameters are passed as name-value pairs, and ExecuteNonQuery returns the
                    // affected row count, which is 1 here.
                    Assert.Equal(1, db.ExecuteNonQuery("INSERT INTO Bed VALUES (@no, @patient)",
                        new KeyValuePair<string, object>("@no", 1L), new KeyValuePair<string, object>("@patient", "Anna")));
                    // The NULL patient checks that a database null comes back as null in the JSON,
                    // in the typed rows and in the list.
                    db.ExecuteNonQuery("INSERT INTO Bed VALUES (2, NULL)");
                    db.Close();
                    Assert.False(db.IsConnection);
                }

                DB again = null;
                // ConnectSqlite fills the ref argument with a connected DB and returns true on
                // success.
                Assert.True(DB.ConnectSqlite(file, ref again));
                using (again)
                {
                    // SQLite's count(*) is read as a long.
                    Assert.Equal(2L, again.ExecuteScalar<long>("SELECT count(*) FROM Bed"));
                    Assert.True(again.IsTableExist("Bed"));
                    Assert.False(again.IsTableExist("Nurse"));
                    Assert.Equal(2, again.GetDataTable("SELECT No FROM Bed").Rows.Count);
                    Assert.Equal("[{\"No\":1,\"Patient\":\"Anna\"},{\"No\":2,\"Patient\":null}]",
                        CommonFuncs.GetJson(again.GetInsts("SELECT * FROM Bed ORDER BY No")));
                    var rows = again.GetInsts<BedRow>("SELECT * FROM Bed ORDER BY No");
                    Assert.Equal(new[] { 1L, 2L }, new[] { rows[0].No, rows[1].No });
                    Assert.Equal(new[] { "Anna", null }, new[] { rows[0].Patient, rows[1].Patient });
                    Assert.Equal(new[] { "Anna", null }, again.ReadToList<string>("SELECT Patient FROM Bed ORDER BY No"));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void UnknownDatabaseTypeIsRefused()
        {
            var e = Assert.Throws<Exception>(() => new DB("Data Source=beds.db", "Oracle"));
            Assert.Equal("Invalid databaseType.", e.Message);
            // An entry whose provider type cannot be loaded gives an empty map rather than an
            // exception.
            Assert.Empty(DBConfig.LoadConfig("[{\"DB_Type_Name\":\"Oracle\",\"DB_Type_Assembly\":\"System.Data\"}]"));
        }

        [Fact]
        public void ProviderNamedByItsFilePathIsLoaded()
        {
            // Backslashes become forward slashes so that the path can sit inside the JSON string
            // without escaping.
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "System.Data.SQLite.dll").Replace("\\", "/");
            var config = DBConfig.LoadConfig($"[{{\"DB_Type_Name\":\"SQLiteFile\",\"DB_Type_NameSpace\":\"System.Data.SQLite\",\"DB_Type_Assembly\":\"{file}\"}}]");
            Assert.True(config.ContainsKey("SQLiteFile"));
        }
    }
}
