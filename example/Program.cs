/*
 * Runs the storage library once end to end. It creates the SQLite file from the schema script if
 * the file is missing. Through one DataBaseManager it then stores a signed-in paid user, that
 * user's settings, two bandwidth samples for the current month and one analytics hit, and reads
 * each back to the console. Finally it logs the sign-in and passes the month's stored byte totals
 * to PersistantManager, which saves, reloads and prints them. log4net is configured first, and the
 * database file must exist before any DataBaseManager call.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using log4net;
using log4net.Config;
using TalnoLin.DB.Logging;
using TalnoLin.DB.Model;
using TalnoLin.DB.Storage;

namespace TalnoLin.DB.Example
{
    /// <summary>
    /// Plays the VPN client after a sign-in: it stores the user, a paid user's settings, the
    /// month's usage and one analytics hit, prints what was stored, logs and keeps a byte counter.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// A relative name, so both the existence check and the connection string resolve it
        /// against the working directory, not the executable's folder.
        /// </summary>
        private const string DATABASE_FILENAME = "VPNDataBase.db";

        public static void Main()
        {
            XmlConfigurator.Configure(LogManager.GetRepository(Assembly.GetEntryAssembly()));
            // An existing file is reused as it is, so rows from earlier runs stay and the same
            // month's bandwidth keeps adding up across runs.
            if (!File.Exists(DATABASE_FILENAME))
            {
                CreateDatabase();
            }

            Authentication authentication = new Authentication
            {
                status = "active",
                user_id = "7",
                vpn_network_username = "vpn7",
                vpn_network_password = "vpnpass",
                user_profile = new user_profile { full_name = "Ann Lee", user_name = "ann", user_plan = "paid", expiry_date = "2027-01-31", remaining_days = "49", server_date = "2026-12-13" },
            };
            // Month and year without zero padding, for example December 2026 gives "12-2026" and
            // March 2026 gives "3-2026"; the same key is used to read the month back.
            string month = DateTime.Now.Month + "-" + DateTime.Now.Year;

            DataBaseManager dataBaseManager = new DataBaseManager();
            // The second argument becomes the stored password and the third the stored user name,
            // and a row with the same user id is replaced rather than added.
            dataBaseManager.updateOrInsert(authentication, "secret", "ann");
            // The seventh argument is the user type; only "paid" settings are kept, so a free
            // sign-in would leave getSettings returning null on the next lines.
            dataBaseManager.saveSettings("true", "true", "false", "en", "IKEv2", "paid", "paid", "7", "ann", "true");
            dataBaseManager.updateInsertBandWidth(1536, 512, month, 0, "7", "ann", "paid");
            // A second sample for the same month is added to the first. On a fresh file the month
            // holds 1536 + 1048576 = 1050112 received and 512 + 2048 = 2560 transmitted.
            dataBaseManager.updateInsertBandWidth(1048576, 2048, month, 0, "7", "ann", "paid");
            // Saving stamps the hit's event_time and leaves event_upload_time null, which the loop
            // below prints as "not yet".
            dataBaseManager.saveGAObjectinDB(new GAObject { tracking_id = "UA-1", client_id = "c1", hit_type = "event", event_category = "tunnel", event_action = "connect", event_label = "DE" });

            foreach (UserInfo user in dataBaseManager.getUser())
            {
                Console.WriteLine("User " + user.user_id + ": " + user.user_name + ", " + user.full_name + ", plan " + user.user_plan + " until " + user.expiry_date);
            }
            SettingsTable settings = dataBaseManager.getSettings("paid", "7");
            Console.WriteLine("Settings: start on startup " + settings.automatically_start_after_startup + ", language " + settings.selected_language + ", protocol " + settings.selected_protocole);
            // History rows carry formatted sizes and a month name. With the totals above, 2560
            // bytes prints as 2.5KB.
            foreach (BandWidthUsageHistory usage in dataBaseManager.getBandwidthUsageInfoList("7"))
            {
                Console.WriteLine("Usage " + usage.month + " " + usage.year + ": received " + usage.byte_received + ", transmitted " + usage.byte_transmitted);
            }
            foreach (GAObject hit in dataBaseManager.getGAObjectsFromDB())
            {
                Console.WriteLine("Queued hit " + hit.id + ": " + hit.event_category + "/" + hit.event_action + " at " + hit.event_time + ", uploaded " + (hit.event_upload_time?.ToString() ?? "not yet"));
            }

            new Logger(typeof(Program)).LogInfoMessage("Stored the signed-in user " + authentication.user_id);

            // The raw counts come back as strings, hence the Convert.ToInt64 calls.
            BandwidthUsageInfo monthUsage = dataBaseManager.getBandwidthUsageInfo(month);
            PersistantManager persistantManager = PersistantManager.Instance();
            // Adding a key that is already present replaces its counters, so each run keeps one
            // "tunnel" entry.
            persistantManager.AddObject("tunnel", Convert.ToInt64(monthUsage.byte_received), Convert.ToInt64(monthUsage.byte_transmitted));
            persistantManager.Save();
            // Load restores what Save just wrote, so Print shows the persisted counters under a
            // "Byte Received, Byte Transmitted" header.
            persistantManager.Load();
            persistantManager.Print();
        }

        /// <summary>
        /// The SQLite provider can't create a database, so the application makes the file from
        /// the library's schema.
        /// </summary>
        private static void CreateDatabase()
        {
            using (SQLiteConnection connection = new SQLiteConnection("data source=" + DATABASE_FILENAME))
            {
                connection.Open();
                // The schema script is read from beside the executable, while the database file
                // lands in the working directory.
                using (SQLiteCommand command = new SQLiteCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "VPNDataBase.sql")), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
