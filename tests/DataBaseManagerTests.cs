/*
 * Exercises DataBaseManager against a real SQLite file that is rebuilt before every test. Each
 * test calls the public save and update methods, then reads the results back through the manager's
 * getters or directly through VPNDataBaseEntities. In this way the tests pin down
 * insert-or-replace rules, per-user and per-month keys, the paid-only settings rule, the
 * formatting of usage history, and table-name checks on deletes. The tests share one file path,
 * which is why they run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TalnoLin.DB.Model;
using TalnoLin.DB.Storage;
using Xunit;

namespace TalnoLin.DB.Tests
{
    public class DataBaseManagerTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own manager and,
        /// through the constructor, a new database.
        /// </summary>
        private readonly DataBaseManager manager = new DataBaseManager();

        public DataBaseManagerTests()
        {
            // Deletes the file and replays the schema, so no test sees another test's rows.
            TestDatabase.Create();
        }

        /// <summary>
        /// Builds the sign-in reply with a chosen user id and plan; the VPN user name is "vpn"
        /// followed by the id.
        /// </summary>
        private static Authentication SignIn(string userId, string plan)
        {
            return new Authentication
            {
                status = "active",
                user_id = userId,
                vpn_network_username = "vpn" + userId,
                vpn_network_password = "vpnpass",
                user_profile = new user_profile
                {
                    full_name = "Ann Lee",
                    user_name = "ann",
                    user_plan = plan,
                    expiry_date = "2027-01-31",
                    remaining_days = "49",
                    server_date = "2026-12-13",
                },
            };
        }

        /// <summary>
        /// Fixes every setting except auto-start, user type and user id. Arguments 1 to 5 map to
        /// auto-start, connect after startup, disable internet on disconnect, language and
        /// protocol, and arguments 9 and 10 to user name and connect-with-last-server.
        /// </summary>
        private void SaveSettings(string autoStart, string userType, string userId)
        {
            manager.saveSettings(autoStart, "false", "true", "en", "IKEv2", "paid", userType, userId, "ann", "true");
        }

        [Fact]
        public void KeepsTheSignedInUser()
        {
            // saveTest adds a bare user row from an id and a name.
            manager.saveTest("5", "guest");
            // The user name comes from the profile ("ann"), not from the third argument, which is
            // why that argument is "ignored".
            manager.saveUserInfo(SignIn("7", "paid"), "secret", "ignored");

            List<UserInfo> users = manager.getUser().ToList();
            // user_id is stored as a number, although the sign-in supplies it as the string "5".
            Assert.Equal("guest", users.Single(u => u.user_id == 5).user_name);
            UserInfo user = users.Single(u => u.user_id == 7);
            Assert.Equal(
                new[] { "ann", "secret", "vpn7", "vpnpass", "active", "Ann Lee", "paid", "2027-01-31", "49", "2026-12-13" },
                new[] { user.user_name, user.user_password, user.vpn_user_name, user.vpn_user_password, user.status, user.full_name, user.user_plan, user.expiry_date, user.remaining_days, user.server_date });
        }

        [Fact]
        public void UpdateOrInsertTwiceForOneUserLeavesOneRowWithTheSecondValues()
        {
            // Both calls use user id 7, so the second replaces the first. Unlike saveUserInfo,
            // updateOrInsert takes the user name from its third argument.
            manager.updateOrInsert(SignIn("7", "free"), "old", "ann");
            manager.updateOrInsert(SignIn("7", "paid"), "new", "ann.lee");

            UserInfo user = Assert.Single(manager.getUser());
            Assert.Equal(7, user.user_id);
            Assert.Equal("ann.lee", user.user_name);
            Assert.Equal("new", user.user_password);
            Assert.Equal("paid", user.user_plan);
        }

        [Fact]
        public void CountsAMonthsBandwidthPerUser()
        {
            // Invariant culture fixes the decimal point in "1.5KB" and the English month name
            // "December".
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Arguments are bytes received, bytes transmitted, month key, bandwidth limit, user
            // id, user name and user type.
            manager.updateInsertBandWidth(1536, 2048, "12-2026", 500, "7", "ann", "free");

            BandwidthUsageInfo row = manager.getBandwidthUsageInfo("12-2026");
            Assert.Equal(
                new[] { "1536", "2048", "500", "7", "ann", "free" },
                new[] { row.byte_received, row.byte_transmitted, row.bandwidth_limit, row.user_id, row.user_name, row.user_type });
            // The history view formats the same row: 1536 becomes "1.5KB", 2048 becomes "2KB", and
            // "12-2026" is split into "December" and "2026".
            BandWidthUsageHistory history = Assert.Single(manager.getBandwidthUsageInfoList("7"));
            Assert.Equal(
                new[] { "1.5KB", "2KB", "December", "2026" },
                new[] { history.byte_received, history.byte_transmitted, history.month, history.year });
        }

        [Fact]
        public void BandwidthAddsUpWithinTheSameMonthAndKeepsAnotherMonthApart()
        {
            manager.updateInsertBandWidth(100, 10, "11-2026", 500, "7", "ann", "free");
            manager.updateInsertBandWidth(1000, 20, "12-2026", 500, "7", "ann", "free");
            // The same month key adds up to December totals of 1000 + 24 = 1024 received and 20 +
            // 5 = 25 transmitted, while November stays at 100, giving two history rows.
            manager.updateInsertBandWidth(24, 5, "12-2026", 500, "7", "ann", "free");

            BandwidthUsageInfo december = manager.getBandwidthUsageInfo("12-2026");
            Assert.Equal("1024", december.byte_received);
            Assert.Equal("25", december.byte_transmitted);
            Assert.Equal("100", manager.getBandwidthUsageInfo("11-2026").byte_received);
            Assert.Equal(2, manager.getBandwidthUsageInfoList("7").Count);
        }

        [Fact]
        public void KeepsThePaidUsersSettings()
        {
            // InsertSettings adds a blank row, which getSettings("", "") finds below with an empty
            // language.
            manager.InsertSettings();
            SaveSettings("true", "paid", "7");
            manager.saveSettingsDeviceId("paid", "7", 12);

            Assert.Equal("", manager.getSettings("", "").selected_language);
            SettingsTable settings = manager.getSettings("paid", "7");
            Assert.Equal(
                new[] { "true", "false", "true", "en", "IKEv2", "ann", "true" },
                new[] { settings.automatically_start_after_startup, settings.established_connection_after_startup, settings.disable_internet_on_disconnect, settings.selected_language, settings.selected_protocole, settings.user_name, settings.connect_with_last_connected_server });
            Assert.Equal(12, settings.adapter_device_id);
            // The paid user's value is returned even though the blank row is also present.
            Assert.Equal("true", manager.isAutomaticallyStartOnStartup());
        }

        [Fact]
        public void SettingsAreKeptForPaidUsersOnlyAndUpdatedInPlace()
        {
            // A free user's settings are not stored, and with no rows at all the auto-start lookup
            // returns an empty string.
            SaveSettings("true", "free", "8");
            Assert.Null(manager.getSettings("free", "8"));
            Assert.Equal("", manager.isAutomaticallyStartOnStartup());

            SaveSettings("true", "paid", "7");
            // The second save for the same paid user overwrites the first.
            SaveSettings("false", "paid", "7");
            // The device id is set only for the paid user type, so this "free" call leaves
            // adapter_device_id null.
            manager.saveSettingsDeviceId("free", "7", 3);

            // The table is read directly to prove that only one row exists.
            SettingsTable settings = Assert.Single(new VPNDataBaseEntities().SettingsTables);
            Assert.Equal("false", settings.automatically_start_after_startup);
            Assert.Null(settings.adapter_device_id);
        }

        [Fact]
        public void KeepsScheduledEvents()
        {
            DateTime at = new DateTime(2026, 12, 13, 8, 0, 0);
            manager.saveEvents(new Event { event_id = "1", event_name = "daily", event_type = "schedule", event_time = "08:00" }, at, 1, "7", "ann");
            manager.saveEvents(new Event { event_id = "2", event_name = "reconnect", parent_event_id = "1", parent_event = "daily", event_type = "action", event_time = "08:05" }, at, 1, "7", "ann");
            // Looked up by event name: the reconnect event moves to the next day and is_active
            // drops to 0.
            manager.updateEvents("reconnect", at.AddDays(1), 0);

            // Sorted because the order of getEvents is not part of what is checked.
            Assert.Equal(new[] { "daily", "reconnect" }, manager.getEvents().Select(e => e.event_name).OrderBy(name => name));
            // Children are found by the parent's event name, not by its id.
            EventsTable child = Assert.Single(manager.getChiledEvents("daily"));
            Assert.Equal(
                new[] { "2", "reconnect", "1", "action", "08:05", "7", "ann" },
                new[] { child.event_id, child.event_name, child.parent_event_id, child.event_type, child.event_time, child.user_id, child.user_name });
            Assert.Equal(at.AddDays(1), child.execution_time);
            Assert.Equal(0, child.is_active);
        }

        [Fact]
        public void RemembersTheLastConnectionPerUser()
        {
            manager.updateInsertLastConnectionInfo("de.vpn.test", "pw1", "vpn7", "IKEv2", "DE", "ann", "7", "paid", "1,2", "Frankfurt", "key1", "net1");
            // A second connection for the same user replaces the stored row, and the lookup below
            // goes by user name.
            manager.updateInsertLastConnectionInfo("fr.vpn.test", "pw2", "vpn7", "L2TP", "FR", "ann", "7", "paid", "3,4", "Paris", "key2", "net2");

            LastConnectionInfoTable last = Assert.Single(new VPNDataBaseEntities().LastConnectionInfoTables);
            Assert.Equal(last.id, manager.getLastConnectionInfo("ann").id);
            Assert.Equal(
                new[] { "fr.vpn.test", "pw2", "vpn7", "L2TP", "FR", "ann", "7", "paid", "3,4", "Paris", "key2", "net2" },
                new[] { last.vpn_server_url, last.vpn_password, last.vpn_user_name, last.vpn_protocole, last.vpn_country, last.user_name, last.user_id, last.user_type, last.vpn_server_xy_point, last.vpn_selected_server_name, last.vpn_shared_key, last.vpn_network });
            // An unknown user name returns null rather than throwing.
            Assert.Null(manager.getLastConnectionInfo("bob"));
        }

        [Fact]
        public void KeepsTheServicesPreferences()
        {
            manager.addPreferences(new Preferences
            {
                free_user_time_limit = "30",
                free_user_bandwidth_limit = "500",
                free_user_connect_landing_page = "free.page",
                paid_user_connect_landing_page = "paid.page",
                free_user_connect_wait_time = "5",
                facebook_page = "fb.page",
                twitter_page = "tw.page",
                youtube_page = "yt.page",
                upgrade_page = "upgrade.page",
                renew_page = "renew.page",
                ga_tracking_key = "UA-1",
                forget_password_page = "forgot.page",
                app_version_win = "2.0",
                app_download_win_page = "download.page",
            });

            PreferencesTable stored = Assert.Single(manager.getPreferences());
            Assert.Equal(
                new[] { "30", "500", "free.page", "paid.page", "5", "fb.page", "tw.page", "yt.page", "upgrade.page", "renew.page", "UA-1", "forgot.page", "2.0", "download.page" },
                new[] { stored.free_user_time_limit, stored.free_user_bandwidth_limit, stored.free_user_connect_landing_page, stored.paid_user_connect_landing_page, stored.free_user_connect_wait_time, stored.facebook_page, stored.twitter_page, stored.youtube_page, stored.upgrade_page, stored.renew_page, stored.ga_tracking_key, stored.forget_password_page, stored.app_version_win, stored.app_download_win_page });
        }

        [Fact]
        public void RecordsEveryServiceStatus()
        {
            manager.saveServiceInfo("started", "08:00", null);
            // Each status call adds a new row, and the stop time may be null.
            manager.saveServiceInfo("stopped", "08:00", "09:00");

            // Ordering by id puts the rows in insertion order.
            List<ServiceInfoTable> rows = new VPNDataBaseEntities().ServiceInfoTables.OrderBy(r => r.id).ToList();
            Assert.Equal(new[] { "started", "stopped" }, rows.Select(r => r.service_status));
            Assert.Equal("09:00", rows[1].service_stop_time);
        }

        [Fact]
        public void KeepsTheDevicesDetails()
        {
            // imie_no is left unset and reads back as null.
            manager.saveOSInfoinDB(new OSInfoObject { uuid = "uuid-1", os = "Linux", machine_type = "x64", mac_address = "00-11", model = "M1", type = "desktop", serial_no = "S1", country = "DE", application_version = "2.0", status = "new" });
            // After this call the device row carries server key "key-1" and status "registered".
            manager.updateServerKeyAndStatus("key-1", "registered", "new");
            // Attaches user 7 and name "ann" to the registered device row.
            manager.updateUserInfo("7", "ann", "registered");

            Assert.Equal(1, manager.osInfoTableCount());
            // The UUID is read through a static method, without a manager instance.
            Assert.Equal("uuid-1", DataBaseManager.getOSInfoUUIDFromDB());
            OSInfoObject device = manager.getOSInfoByUserID("7");
            Assert.Equal(
                new[] { "uuid-1", "Linux", "x64", "00-11", null, "M1", "desktop", "S1", "DE", "2.0", "key-1", "7", "ann", "registered" },
                new[] { device.uuid, device.os, device.machine_type, device.mac_address, device.imie_no, device.model, device.type, device.serial_no, device.country, device.application_version, device.server_key, device.user_id, device.user_name, device.status });

            // Sets the status to "signed-out" and blanks the user fields, so the lookup by user id
            // 7 then finds nothing.
            manager.updateStatusAndUserInfo("signed-out", "", "", "registered");
            Assert.Null(manager.getOSInfoByUserID("7"));
            Assert.Equal("uuid-1", manager.getOSInfoByStatus("signed-out").uuid);
            Assert.Equal("signed-out", Assert.Single(manager.getOSInfoFromDB()).status);
        }

        [Fact]
        public void QueuesAnalyticsHitsWithNoUploadTime()
        {
            // The given id 99 is not checked. Saving fills event_time and leaves the upload time
            // empty, marking the hit as still queued.
            manager.saveGAObjectinDB(new GAObject { id = 99, post_url = "collect.test", protocal_version = "1", tracking_id = "UA-1", client_id = "c1", application_name = "vpn", application_version = "2.0", hit_type = "event", event_category = "tunnel", event_action = "connect", event_label = "DE", event_value = "1", default_version = "1" });

            GAObject hit = Assert.Single(manager.getGAObjectsFromDB());
            Assert.Equal(
                new[] { "collect.test", "1", "UA-1", "c1", "vpn", "2.0", "event", "tunnel", "connect", "DE", "1", "1" },
                new[] { hit.post_url, hit.protocal_version, hit.tracking_id, hit.client_id, hit.application_name, hit.application_version, hit.hit_type, hit.event_category, hit.event_action, hit.event_label, hit.event_value, hit.default_version });
            Assert.NotNull(hit.event_time);
            Assert.Null(hit.event_upload_time);
        }

        [Fact]
        public void DeletesRowsByTableName()
        {
            manager.saveTest("5", "guest");
            manager.saveTest("6", "host");
            manager.saveServiceInfo("started", "08:00", null);

            // Deletes by row id within the named table; the service row at 385 shows that other
            // tables are untouched.
            manager.deleteSingleRecord(manager.getUser().Single(u => u.user_id == 5).id, "UserInfo");
            Assert.Equal(6, Assert.Single(manager.getUser()).user_id);
            manager.deleteAllRecords("UserInfo");
            Assert.Empty(manager.getUser());
            Assert.Single(new VPNDataBaseEntities().ServiceInfoTables);
        }

        [Fact]
        public void DeletesNothingWhenTheTableNameHoldsOtherCharacters()
        {
            manager.saveTest("5", "guest");
            long id = Assert.Single(manager.getUser()).id;

            // Each name carries characters beyond a bare table name, and the single user row
            // surviving all three calls shows that none of them deletes anything.
            manager.deleteAllRecords("UserInfo;--");
            manager.deleteAllRecords("UserInfo WHERE 1=1");
            manager.deleteSingleRecord(id, "UserInfo WHERE 1=1 OR id");
            Assert.Single(manager.getUser());
        }
    }
}
