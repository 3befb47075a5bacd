using System;
using System.Data.SQLite;
using System.IO;

namespace TalnoLin.DB.Tests
{
    /// <summary>
    /// Starts the database file of the connection string afresh from the library's schema.
    /// </summary>
    internal static class TestDatabase
    {
        public static void Create()
        {
            File.Delete("VPNDataBase.db");
            using (SQLiteConnection connection = new SQLiteConnection("data source=VPNDataBase.db"))
            {
                connection.Open();
                using (SQLiteCommand command = new SQLiteCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "VPNDataBase.sql")), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
