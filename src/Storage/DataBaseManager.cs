/*
 * Stores and reads the application's local records through the Entity Framework context
 * VPNDataBaseEntities. These records are user accounts, per-period bandwidth counters, per-user
 * settings, scheduled events, last-connection details, preferences, OS and device rows, and queued
 * analytics hits. Each public method that touches the database builds its own context and finishes
 * its work inside that call, so no tracked entities are shared between calls. Upserts share one
 * pattern: look up a row by a key, overwrite its fields if found, otherwise add a new entity and
 * save. Raw SQL appears only in the two delete methods, and both first pass the table name through
 * isValidTableName. Many readers catch any exception and return null, an empty string or an empty
 * list, so callers must handle those results.
 */
using TalnoLin.DB.Logging;
using TalnoLin.DB.Model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace TalnoLin.DB.Storage
{
    /// <summary>
    /// Instances hold no database state, only a logger, so one manager can be reused or several
    /// created without them affecting each other.
    /// </summary>
    public class DataBaseManager
    {
        /// <summary>
        /// Only updateInsertLastConnectionInfo reports exceptions through this logger; every other
        /// catch block in the class drops the exception without recording it.
        /// </summary>
        private ILogger logger = new Logger(typeof(DataBaseManager));

        #region User details
        /// <summary>
        /// Inserts a UserInfo with only the id and name filled in. A non-numeric id makes int.Parse
        /// throw, and any parse or SaveChanges failure is caught, so the method returns normally
        /// without adding a row.
        /// </summary>
        public void saveTest(string id, string name)
        {
            try
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();
                UserInfo userInfo = new UserInfo();
                userInfo.user_id = int.Parse(id);
                userInfo.user_name = name;
                db.UserInfoes.Add(userInfo);
                db.SaveChanges();
            }
            catch (Exception inner)
            {
            }
        }

        /// <summary>
        /// Always adds a new UserInfo row built from the Authentication response and the given
        /// password, and never checks for an existing row with the same id. It has no exception
        /// handling, so int.Parse failures (FormatException, OverflowException) and save errors
        /// reach the caller.
        /// </summary>
        public void saveUserInfo(Authentication authentication,string password, string userName )
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            UserInfo userInfo = new UserInfo();
            userInfo.user_id = int.Parse(authentication.user_id);
            userInfo.user_name = authentication.user_profile.user_name;
            userInfo.user_password = password;
            userInfo.vpn_user_name = authentication.vpn_network_username;
            userInfo.vpn_user_password = authentication.vpn_network_password;
            userInfo.status = authentication.status;
            userInfo.full_name = authentication.user_profile.full_name;
            userInfo.user_plan = authentication.user_profile.user_plan;
            userInfo.expiry_date = authentication.user_profile.expiry_date;
            userInfo.remaining_days = authentication.user_profile.remaining_days;
            userInfo.server_date = authentication.user_profile.server_date;
            db.UserInfoes.Add(userInfo);
            db.SaveChanges();
        }

         /// <summary>
         /// Upserts a UserInfo keyed by user_id. If a row with that id exists, it is loaded into
         /// this context and its fields are overwritten. Otherwise a fresh UserInfo is filled in
         /// and added. Unlike saveUserInfo, user_name here comes from the userName argument rather
         /// than from the profile.
         /// </summary>
         public void updateOrInsert(Authentication authentication, string password, string userName)
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            // Parsing as int limits the id to the Int32 range even though it is stored in a long;
            // for example, a value above 2147483647 throws OverflowException before any query
            // runs.
            long userId = int.Parse(authentication.user_id);
            // A row found here is already tracked by db, so InsertOrUpdate only saves it; the new
            // UserInfo from the ?? branch is detached and gets added instead.
            UserInfo userInfo = db.UserInfoes.Where(c => c.user_id == userId).FirstOrDefault() ?? new UserInfo();
            userInfo.user_id = userId;
            userInfo.user_name = userName;
            userInfo.user_password = password;
            userInfo.vpn_user_name = authentication.vpn_network_username;
            userInfo.vpn_user_password = authentication.vpn_network_password;
            userInfo.status = authentication.status;
            userInfo.full_name = authentication.user_profile.full_name;
            userInfo.user_plan = authentication.user_profile.user_plan;
            userInfo.expiry_date = authentication.user_profile.expiry_date;
            userInfo.remaining_days = authentication.user_profile.remaining_days;
            userInfo.server_date = authentication.user_profile.server_date;
            // Passing the same db that loaded the row is required; InsertOrUpdate decides between
            // add and update by checking this context's tracking state.
            InsertOrUpdate(userInfo, db);
        }

        /// <summary>
        /// Accumulates traffic per (time_month_year, user_type, user_id) row. New byte counts are
        /// added to the stored ones, or a new row is created when none matches. Counts are kept as
        /// strings and converted with Convert.ToInt64, so a stored null counts as 0 and a
        /// non-numeric value throws FormatException to the caller.
        /// </summary>
        public void updateInsertBandWidth(long newDownloadBytes, long newUploadBytes, string time, long FREE_USER_BANDWIDTH_LIMIT, string Constants_USERINFO_USER_ID, 
            string Constants_USERINFO_USER_NAME, string Constants_USERINFO_USER_TYPE)
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            BandwidthUsageInfo storedUsageInfo = db.BandwidthUsageInfoes.Where(c => c.time_month_year == time  && c.user_type == Constants_USERINFO_USER_TYPE && c.user_id == Constants_USERINFO_USER_ID).FirstOrDefault();
            if (storedUsageInfo != null)
            {
                // For example, a stored byte_received of "1000" plus newDownloadBytes 500 gives
                // 1500, which is written back as "1500"; each call adds its delta onto the running
                // total.
                newDownloadBytes = newDownloadBytes + Convert.ToInt64(storedUsageInfo.byte_received);
                newUploadBytes = newUploadBytes + Convert.ToInt64(storedUsageInfo.byte_transmitted);

                storedUsageInfo.byte_received = Convert.ToString(newDownloadBytes);
                storedUsageInfo.byte_transmitted = Convert.ToString(newUploadBytes);
                // The key fields are rewritten with the values used in the lookup, so they do not
                // change. Only the byte counts, bandwidth_limit and user_name take new values on
                // this path.
                storedUsageInfo.time_month_year = time;
                storedUsageInfo.bandwidth_limit = Convert.ToString(FREE_USER_BANDWIDTH_LIMIT);
                storedUsageInfo.user_id = Constants_USERINFO_USER_ID;
                storedUsageInfo.user_name = Constants_USERINFO_USER_NAME;
                storedUsageInfo.user_type = Constants_USERINFO_USER_TYPE;
                db.SaveChanges();
            }
            else
            {
                // No row matched the (period, type, user) key, so the first delta becomes the
                // starting total for that period.
                BandwidthUsageInfo bandwidthUsageInfo = new BandwidthUsageInfo();
                bandwidthUsageInfo.byte_received = Convert.ToString(newDownloadBytes);
                bandwidthUsageInfo.byte_transmitted = Convert.ToString(newUploadBytes);
                bandwidthUsageInfo.time_month_year = time;
                bandwidthUsageInfo.bandwidth_limit = Convert.ToString(FREE_USER_BANDWIDTH_LIMIT);
                bandwidthUsageInfo.user_id = Constants_USERINFO_USER_ID;
                bandwidthUsageInfo.user_name = Constants_USERINFO_USER_NAME;
                bandwidthUsageInfo.user_type = Constants_USERINFO_USER_TYPE;
                db.BandwidthUsageInfoes.Add(bandwidthUsageInfo);
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Adds a settings row whose listed columns are all empty strings. It does no lookup, so
        /// each call adds another such row. Columns not listed here, such as
        /// connect_with_last_connected_server and adapter_device_id, keep whatever default the
        /// entity gives them.
        /// </summary>
        public void InsertSettings()
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            SettingsTable settingsTable = new SettingsTable();
            settingsTable.automatically_start_after_startup = "";
            settingsTable.established_connection_after_startup = "";
            settingsTable.disable_internet_on_disconnect = "";
            settingsTable.selected_language = "";
            settingsTable.selected_protocole = "";
            settingsTable.user_type = "";
            settingsTable.user_id = "";
            settingsTable.user_name = "";
                
            db.SettingsTables.Add(settingsTable);
            db.SaveChanges();
        }

        /// <summary>
        /// Saves an entity through the given context. Only entities this context is not tracking
        /// are added; tracked ones are already registered, so SaveChanges writes their changed
        /// properties as an update.
        /// </summary>
        void InsertOrUpdate<T>(T entity,VPNDataBaseEntities db) where T : class
        {
            // An entity loaded by a different context is also Detached here, so it would be added
            // as a new row rather than updated; callers must pass the context that loaded it.
            if (db.Entry(entity).State == EntityState.Detached)
            db.Set<T>().Add(entity);
            db.SaveChanges();
        }

        /// <summary>
        /// Accepts a non-null name made only of letters, digits, underscore, dot and square
        /// brackets, with at least one character. For example, dbo.[EventsTable] passes, while a
        /// name containing a space, semicolon or quote fails.
        /// </summary>
        private static bool isValidTableName(string tableName)
        {
            return tableName != null && Regex.IsMatch(tableName, @"^[A-Za-z0-9_.\[\]]+$");
        }

        /// <summary>
        /// Deletes every row of the named table with one raw SQL statement. An invalid name makes
        /// it return silently without running anything, while SQL errors from the command are not
        /// caught.
        /// </summary>
        public void deleteAllRecords(string tableName)
        {
            if (!isValidTableName(tableName))
                return;
            DbContext db = new VPNDataBaseEntities();
            // The name is concatenated into the SQL text because identifiers cannot be passed as
            // parameters; the validation above is the only check on it.
            db.Database.ExecuteSqlCommand("DELETE FROM "+tableName);
        }

        /// <summary>
        /// Always inserts a new EventsTable row copied from the Event plus the execution time,
        /// active flag and user columns supplied by the caller; no existing row is looked up or
        /// replaced.
        /// </summary>
        public void saveEvents(Event eventItem, DateTime executionTime,
            int isActive, string USER_ID,
            string USER_NAME)
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            EventsTable eventsTable = new EventsTable();
            eventsTable.event_id = eventItem.event_id;
            eventsTable.event_name = eventItem.event_name;
            eventsTable.parent_event_id = eventItem.parent_event_id;
            eventsTable.parent_event = eventItem.parent_event;
            eventsTable.event_type = eventItem.event_type;
            eventsTable.event_time = eventItem.event_time;
            eventsTable.execution_time = executionTime;
            eventsTable.is_active = isActive;
            eventsTable.user_id = USER_ID;
            eventsTable.user_name = USER_NAME;
            db.EventsTables.Add(eventsTable);
            db.SaveChanges();
        }

        /// <summary>
        /// Finds the event by name and updates its execution time and active flag. First throws
        /// InvalidOperationException when no row has that name, and nothing catches it here. If
        /// several rows share the name, only the first one returned is changed.
        /// </summary>
        public void updateEvents(string event_name, DateTime executionTime,
            int isActive)
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            EventsTable eventsTable = db.EventsTables.Where(c => c.event_name == event_name).First();
            eventsTable.execution_time = executionTime;
            eventsTable.is_active = isActive;
            db.SaveChanges();
        }

        /// <summary>
        /// Returns the rows whose parent_event equals the given name, or an empty list when none
        /// match. ToList runs the query now, so the returned rows no longer depend on the context.
        /// </summary>
        public IEnumerable<EventsTable> getChiledEvents(string parent_event_name)
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            IEnumerable<EventsTable> childEvents = db.EventsTables.Where(p => p.parent_event == parent_event_name).ToList();
            return childEvents;
        }

        /// <summary>
        /// Upserts the last connection details keyed only by user_name, so each user name has at
        /// most one row written through this method. Every other argument overwrites the stored
        /// value. Any exception, including a failed save, is logged and not rethrown.
        /// </summary>
        public void updateInsertLastConnectionInfo(string Constants_ServerInfo_VPN_SERVER_URL, string Constants_USERINFO_USER_PASSWORD, 
            string Constants_USERINFO_USER_VPN_NAME,
            string Constants_ServerInfo_VPN_SERVER_PROTOCOLE_TYPE,
            string Constants_ServerInfo_VPN_SERVER_COUNTRY_AFTER_CONNECT,
            string Constants_USERINFO_USER_NAME,
            string Constants_USERINFO_USER_ID,
            string Constants_USERINFO_USER_TYPE,
            string Constants_ServerInfo_VPN_SERVER_XY_POINT,
            string Constants_ServerInfo_VPN_SELECTED_SERVER_NAME,
            string Constants_ServerInfo_SHARED_SECRET,
            string Constants_ServerInfo_NETWORK
            )
        {
            try
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();
                LastConnectionInfoTable storedConnectionInfo = db.LastConnectionInfoTables.Where(c => c.user_name == Constants_USERINFO_USER_NAME).FirstOrDefault();
                if (storedConnectionInfo != null)
                {
                    storedConnectionInfo.vpn_server_url = Constants_ServerInfo_VPN_SERVER_URL;
                    storedConnectionInfo.vpn_password = Constants_USERINFO_USER_PASSWORD;
                    storedConnectionInfo.vpn_user_name = Constants_USERINFO_USER_VPN_NAME;
                    storedConnectionInfo.vpn_protocole = Constants_ServerInfo_VPN_SERVER_PROTOCOLE_TYPE;
                    storedConnectionInfo.vpn_country = Constants_ServerInfo_VPN_SERVER_COUNTRY_AFTER_CONNECT;
                    // user_name is reassigned the same value it was matched on; it stays the
                    // lookup key for getLastConnectionInfo.
                    storedConnectionInfo.user_name = Constants_USERINFO_USER_NAME;
                    storedConnectionInfo.user_id = Constants_USERINFO_USER_ID;
                    storedConnectionInfo.user_type = Constants_USERINFO_USER_TYPE;
                    storedConnectionInfo.vpn_server_xy_point = Constants_ServerInfo_VPN_SERVER_XY_POINT;
                    storedConnectionInfo.vpn_selected_server_name = Constants_ServerInfo_VPN_SELECTED_SERVER_NAME;
                    storedConnectionInfo.vpn_shared_key = Constants_ServerInfo_SHARED_SECRET;
                    storedConnectionInfo.vpn_network = Constants_ServerInfo_NETWORK;
                    
                    db.SaveChanges();
                }
                else
                {
                    LastConnectionInfoTable lastConnectionInfoTable = new LastConnectionInfoTable();
                    lastConnectionInfoTable.vpn_server_url = Constants_ServerInfo_VPN_SERVER_URL;
                    lastConnectionInfoTable.vpn_password = Constants_USERINFO_USER_PASSWORD;
                    lastConnectionInfoTable.vpn_user_name = Constants_USERINFO_USER_VPN_NAME;
                    lastConnectionInfoTable.vpn_protocole = Constants_ServerInfo_VPN_SERVER_PROTOCOLE_TYPE;
                    lastConnectionInfoTable.vpn_country = Constants_ServerInfo_VPN_SERVER_COUNTRY_AFTER_CONNECT;
                    lastConnectionInfoTable.user_name = Constants_USERINFO_USER_NAME;
                    lastConnectionInfoTable.user_id = Constants_USERINFO_USER_ID;
                    lastConnectionInfoTable.user_type = Constants_USERINFO_USER_TYPE;
                    lastConnectionInfoTable.vpn_server_xy_point = Constants_ServerInfo_VPN_SERVER_XY_POINT;
                    lastConnectionInfoTable.vpn_selected_server_name = Constants_ServerInfo_VPN_SELECTED_SERVER_NAME;
                    lastConnectionInfoTable.vpn_shared_key = Constants_ServerInfo_SHARED_SECRET;
                    lastConnectionInfoTable.vpn_network = Constants_ServerInfo_NETWORK;
                    
                    db.LastConnectionInfoTables.Add(lastConnectionInfoTable);
                    db.SaveChanges();
                }
            }catch(Exception exception)
            {
                logger.LogException(exception);
            }
        }

        #endregion
        
        /// <summary>
        /// Loads every event row. A failure returns null, which is different from an empty list, so
        /// callers must check for both.
        /// </summary>
        public IEnumerable<EventsTable> getEvents()
        {
            IEnumerable<EventsTable> eventsList = null;
            try
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();
                var records = from p in db.EventsTables
                              select p;
                eventsList = records.ToList();
                return eventsList;
            }
            catch (Exception inner)
            {

            }
            return eventsList;
        }
        
        #region Reference Data
        /// <summary>
        /// Inserts a new preferences row on every call and never updates an existing one, so
        /// repeated calls build up several rows that getPreferences returns together. Failures are
        /// caught and nothing is saved.
        /// </summary>
        public void addPreferences(Preferences preferences)
        {
            try
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();
                PreferencesTable preferencesTable = new PreferencesTable();
                preferencesTable.free_user_time_limit = preferences.free_user_time_limit;
                preferencesTable.free_user_bandwidth_limit = preferences.free_user_bandwidth_limit;
                preferencesTable.free_user_connect_landing_page = preferences.free_user_connect_landing_page;
                preferencesTable.paid_user_connect_landing_page = preferences.paid_user_connect_landing_page;
                preferencesTable.free_user_connect_wait_time = preferences.free_user_connect_wait_time;
                preferencesTable.facebook_page = preferences.facebook_page;
                preferencesTable.twitter_page = preferences.twitter_page;
                preferencesTable.youtube_page = preferences.youtube_page;
                preferencesTable.upgrade_page = preferences.upgrade_page;
                preferencesTable.renew_page = preferences.renew_page;
                preferencesTable.ga_tracking_key = preferences.ga_tracking_key;
                preferencesTable.forget_password_page = preferences.forget_password_page;
                preferencesTable.app_version_win = preferences.app_version_win;
                preferencesTable.app_download_win_page = preferences.app_download_win_page;
                db.PreferencesTables.Add(preferencesTable);
                db.SaveChanges();
            }
            catch (Exception inner)
            {
            }
        }
        #endregion

        #region User Details
        /// <summary>
        /// Returns all preference rows, or null if the query fails.
        /// </summary>
        public IEnumerable<PreferencesTable> getPreferences()
        {
            IEnumerable<PreferencesTable> preferencesList = null;
            try
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();
                var records = from p in db.PreferencesTables
                              select p;
                preferencesList = records.ToList();

            }
            catch (Exception inner)
            {

            }
            return preferencesList;
        }


        /// <summary>
        /// Returns all UserInfo rows, or null if the query fails.
        /// </summary>
        public IEnumerable<UserInfo> getUser()
        {
            IEnumerable<UserInfo> userInfoList = null;
            try
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();
                var records = from p in db.UserInfoes
                              select p;
                userInfoList = records.ToList();

            }
            catch (Exception inner)
            { 

            }
            return userInfoList;
        }

        /// <summary>
        /// Looks up settings by both user_type and user_id and returns null when no row matches;
        /// query errors reach the caller.
        /// </summary>
        public SettingsTable getSettings(string userType, string userid)
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            SettingsTable settingsTable = db.SettingsTables.Where(c => c.user_type == userType && c.user_id == userid).FirstOrDefault();
            return settingsTable;
        }

        /// <summary>
        /// Matches on the period string alone and ignores user id and type. When several users have
        /// rows for the same period, the first row the database returns is the one given back.
        /// </summary>
        public BandwidthUsageInfo getBandwidthUsageInfo(string time)
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            BandwidthUsageInfo bandwidthUsageInfo = db.BandwidthUsageInfoes.Where(c => c.time_month_year == time).FirstOrDefault();
            return bandwidthUsageInfo;
        }

        /// <summary>
        /// Turns a user's bandwidth rows into display entries: readable byte sizes plus a month
        /// name and a year string. Conversion failures in a row are caught separately for the byte
        /// part and the date part. A bad row still produces an entry, just with those fields unset.
        /// </summary>
        public List<BandWidthUsageHistory> getBandwidthUsageInfoList(string userId)
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            var records = from p in db.BandwidthUsageInfoes
                          where p.user_id == userId
                          select p;
            IEnumerable<BandwidthUsageInfo> bandwidthUsageInfoList = records.ToList();
            List<BandWidthUsageHistory> bandwidthUsageHistoryList = new List<BandWidthUsageHistory>();
            if (bandwidthUsageInfoList != null && bandwidthUsageInfoList.Count() > 0)
            {
                foreach (BandwidthUsageInfo item in bandwidthUsageInfoList)
                {
                    BandWidthUsageHistory bandwidthUsageHistory = new BandWidthUsageHistory();
                    try
                    {
                        // For example, a stored "1536" becomes "1.5KB" through BytesToString. A
                        // non-numeric string throws FormatException here and leaves both byte
                        // fields unset for this entry.
                        bandwidthUsageHistory.byte_received = DataBaseManager.BytesToString(Convert.ToInt64(item.byte_received));
                        bandwidthUsageHistory.byte_transmitted = DataBaseManager.BytesToString(Convert.ToInt64(item.byte_transmitted));
                    }
                    catch (Exception ignored)
                    {
                    }

                    try
                    {
                        if (item.time_month_year != null)
                        {
                            // The stored period is expected as "month-year" separated by a dash.
                            // The first part must be a month number that GetMonthName accepts,
                            // such as "3" giving "March" in an English culture.
                            string[] monthYear = item.time_month_year.Split('-');
                            bandwidthUsageHistory.month = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Convert.ToInt32(monthYear[0]));
                            // Without a dash, monthYear[1] throws IndexOutOfRangeException after
                            // month has already been set, so the entry keeps its month name and
                            // has no year.
                            bandwidthUsageHistory.year = monthYear[1];
                        }
                    }
                    catch (Exception ignored)
                    {
                    }
                    
                    bandwidthUsageHistoryList.Add(bandwidthUsageHistory);
                }
            }
            return bandwidthUsageHistoryList;
        }

        
        /// <summary>
        /// Saves settings only when the user type equals the value passed as Constants_PAID; for
        /// any other type the call does nothing. The row is keyed by (Constants_PAID, user id) and
        /// is updated if present, or created with the same fields if not.
        /// </summary>
        public void saveSettings(string Constants_SETTINGS_AUTOMATICALLY_START_AFTER_STARTUP,
            string Constants_SETTINGS_ESTABLISHED_CONNECTION_AFTER_STARTUP,
            string Constants_SETTINGS_DISABLE_INTERNET_ON_DISCONNECT,
            string Constants_SETTINGS_SELECTED_LANGUAGE,
            string Constants_SETTINGS_SELECTED_PROTOCOLE, string Constants_PAID,
            string Constants_USERINFO_USER_TYPE, string Constants_USERINFO_USER_ID,
            string Constants_USERINFO_USER_NAME, 
            string Constants_CONNECT_WITH_LAST_CONNECTED_SERVER)
        {
            if (Constants_USERINFO_USER_TYPE == Constants_PAID)
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();
                SettingsTable storedSettings = db.SettingsTables.Where(c => c.user_type == Constants_PAID 
                    && c.user_id == Constants_USERINFO_USER_ID).FirstOrDefault();
                if (storedSettings != null)
                {
                    storedSettings.automatically_start_after_startup = Constants_SETTINGS_AUTOMATICALLY_START_AFTER_STARTUP;
                    storedSettings.established_connection_after_startup = Constants_SETTINGS_ESTABLISHED_CONNECTION_AFTER_STARTUP;
                    storedSettings.disable_internet_on_disconnect = Constants_SETTINGS_DISABLE_INTERNET_ON_DISCONNECT;
                    storedSettings.selected_language = Constants_SETTINGS_SELECTED_LANGUAGE;
                    storedSettings.selected_protocole = Constants_SETTINGS_SELECTED_PROTOCOLE;
                    storedSettings.user_type = Constants_PAID;
                    storedSettings.user_id = Constants_USERINFO_USER_ID;
                    storedSettings.user_name = Constants_USERINFO_USER_NAME;
                    storedSettings.connect_with_last_connected_server = Constants_CONNECT_WITH_LAST_CONNECTED_SERVER;
                    db.SaveChanges();
                }
                else
                {
                    SettingsTable settingsTable = new SettingsTable();
                    settingsTable.automatically_start_after_startup = Constants_SETTINGS_AUTOMATICALLY_START_AFTER_STARTUP;
                    settingsTable.established_connection_after_startup = Constants_SETTINGS_ESTABLISHED_CONNECTION_AFTER_STARTUP;
                    settingsTable.disable_internet_on_disconnect = Constants_SETTINGS_DISABLE_INTERNET_ON_DISCONNECT;
                    settingsTable.selected_language = Constants_SETTINGS_SELECTED_LANGUAGE;
                    settingsTable.selected_protocole = Constants_SETTINGS_SELECTED_PROTOCOLE;
                    settingsTable.user_type = Constants_PAID;
                    settingsTable.user_id = Constants_USERINFO_USER_ID;
                    settingsTable.user_name = Constants_USERINFO_USER_NAME;
                    settingsTable.connect_with_last_connected_server = Constants_CONNECT_WITH_LAST_CONNECTED_SERVER;
                    db.SettingsTables.Add(settingsTable);
                    db.SaveChanges();
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// Writes the adapter device id into an existing settings row for a "paid" user and does
        /// nothing when no row exists. saveSettings therefore has to create the row first for the
        /// id to be kept.
        /// </summary>
        public void saveSettingsDeviceId(string Constants_USERINFO_USER_TYPE,string Constants_USERINFO_USER_ID, int Constants_SETTINGS_ADAPTER_DEVICE_ID)
        {
            // The literal "paid" is compared here rather than an argument, so this method only
            // matches rows whose user_type is exactly that string.
            if (Constants_USERINFO_USER_TYPE == "paid")
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();
                SettingsTable storedSettings = db.SettingsTables.Where(c => c.user_type == "paid" && c.user_id == Constants_USERINFO_USER_ID).FirstOrDefault();
                if (storedSettings != null)
                {
                    storedSettings.adapter_device_id = Constants_SETTINGS_ADAPTER_DEVICE_ID;
                    db.SaveChanges();
                }
                else
                {
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// Reads the row written by updateInsertLastConnectionInfo, using the same user_name key;
        /// returns null when none exists.
        /// </summary>
        public LastConnectionInfoTable getLastConnectionInfo(string Constants_USERINFO_USER_NAME)
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            LastConnectionInfoTable lastConnectionInfoTable = db.LastConnectionInfoTables.Where(c => c.user_name == Constants_USERINFO_USER_NAME).FirstOrDefault();
            return lastConnectionInfoTable;
        }

        /// <summary>
        /// Inserts a service status row with start and stop times kept as strings. The id is
        /// assigned a fixed value before the insert rather than left to the caller, and save errors
        /// are not caught.
        /// </summary>
        public void saveServiceInfo(string status, string startDate, string stopDate)
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            ServiceInfoTable serviceInfoTable = new ServiceInfoTable();
            serviceInfoTable.id = 12;
            serviceInfoTable.service_status = status;
            serviceInfoTable.service_start_time = startDate;
            serviceInfoTable.service_stop_time = stopDate;
            db.ServiceInfoTables.Add(serviceInfoTable);
            db.SaveChanges();
        }

        /// <summary>
        /// Returns automatically_start_after_startup from the first "paid" settings row, whichever
        /// user it belongs to. It returns an empty string when no such row exists or the query
        /// fails, and null if the stored column itself is null.
        /// </summary>
        public String isAutomaticallyStartOnStartup()
        {
            string enabled = "";
            try
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();

                var records = from p in db.SettingsTables
                              where p.user_type == "paid"
                              select p;

                SettingsTable settingsTable = records.FirstOrDefault();
                if (settingsTable != null)
                {

                    enabled = settingsTable.automatically_start_after_startup;
                }
            }
            catch (Exception inner)
            {
            }
            return enabled;
        }

        /// <summary>
        /// Always inserts a new OS info row copied from the given object, with no exception
        /// handling. mac_address and imie_no are only assigned when non-null, so otherwise the
        /// entity keeps its own default for those columns.
        /// </summary>
        public void saveOSInfoinDB(OSInfoObject osinfo)
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            OSInfoTable osinfoTable = new OSInfoTable();
            osinfoTable.uuid = osinfo.uuid;
            osinfoTable.os = osinfo.os;
            osinfoTable.machine_type = osinfo.machine_type;
            if (osinfo.mac_address != null)
            osinfoTable.mac_address = osinfo.mac_address;
            if (osinfo.imie_no != null)
            osinfoTable.imie_no = osinfo.imie_no;
            osinfoTable.model = osinfo.model;
            osinfoTable.type = osinfo.type;
            osinfoTable.serial_no = osinfo.serial_no;
            osinfoTable.country = osinfo.country;
            osinfoTable.ip = osinfo.ip;
            osinfoTable.application_version = osinfo.application_version;
            osinfoTable.server_key = osinfo.server_key;
            osinfoTable.user_id = osinfo.user_id;
            osinfoTable.user_name = osinfo.user_name;
            osinfoTable.status = osinfo.status;
            db.OSInfoTables.Add(osinfoTable);
            db.SaveChanges();
        }

        /// <summary>
        /// Maps the first OS info row for the user id into an OSInfoObject, or returns null when
        /// none exists.
        /// </summary>
        public OSInfoObject getOSInfoByUserID(string userID)
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            OSInfoTable osinfoTable = db.OSInfoTables.Where(c => c.user_id == userID).FirstOrDefault();

            OSInfoObject osinfo = null;
            if (osinfoTable != null)
            {
                osinfo = new OSInfoObject();

                osinfo.uuid = osinfoTable.uuid;
                osinfo.os = osinfoTable.os;
                osinfo.machine_type = osinfoTable.machine_type;
                osinfo.mac_address = osinfoTable.mac_address;
                osinfo.imie_no = osinfoTable.imie_no;
                osinfo.model = osinfoTable.model;
                osinfo.type = osinfoTable.type;
                osinfo.serial_no = osinfoTable.serial_no;
                osinfo.country = osinfoTable.country;
                osinfo.ip = osinfoTable.ip;
                osinfo.application_version = osinfoTable.application_version;
                osinfo.server_key = osinfoTable.server_key;
                osinfo.user_id = osinfoTable.user_id;
                osinfo.user_name = osinfoTable.user_name;
                osinfo.status = osinfoTable.status;
            }
            return osinfo;
        }

        /// <summary>
        /// Same mapping as getOSInfoByUserID but selects by status; with several rows sharing a
        /// status, only the first one returned is used.
        /// </summary>
        public OSInfoObject getOSInfoByStatus(string status)
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            OSInfoTable osinfoTable = db.OSInfoTables.Where(c => c.status == status).FirstOrDefault();

            OSInfoObject osinfo = null;
            if (osinfoTable != null)
            {
                osinfo = new OSInfoObject();

                osinfo.uuid = osinfoTable.uuid;
                osinfo.os = osinfoTable.os;
                osinfo.machine_type = osinfoTable.machine_type;
                osinfo.mac_address = osinfoTable.mac_address;
                osinfo.imie_no = osinfoTable.imie_no;
                osinfo.model = osinfoTable.model;
                osinfo.type = osinfoTable.type;
                osinfo.serial_no = osinfoTable.serial_no;
                osinfo.country = osinfoTable.country;
                osinfo.ip = osinfoTable.ip;
                osinfo.application_version = osinfoTable.application_version;
                osinfo.server_key = osinfoTable.server_key;
                osinfo.user_id = osinfoTable.user_id;
                osinfo.user_name = osinfoTable.user_name;
                osinfo.status = osinfoTable.status;
            }
            return osinfo;
        }
        
        /// <summary>
        /// Maps every OS info row into an OSInfoObject. On failure it returns the list built so
        /// far, which may be empty, rather than null.
        /// </summary>
        public List<OSInfoObject> getOSInfoFromDB()
        {
            IEnumerable<OSInfoTable> osinfoTable = null;
            List<OSInfoObject> osinfoList = new List<OSInfoObject>();
            try
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();
                var records = from p in db.OSInfoTables
                              select p;
                osinfoTable = records.ToList();

                if (osinfoTable != null && osinfoTable.Count() > 0)
                {
                    foreach (OSInfoTable p in osinfoTable)
                    {
                        OSInfoObject osinfo = new OSInfoObject();
                        osinfo.uuid = p.uuid;
                        osinfo.os = p.os;
                        osinfo.machine_type = p.machine_type;
                        osinfo.mac_address = p.mac_address;
                        osinfo.imie_no = p.imie_no;
                        osinfo.model = p.model;
                        osinfo.type = p.type;
                        osinfo.serial_no = p.serial_no;
                        osinfo.country = p.country;
                        osinfo.ip = p.ip;
                        osinfo.application_version = p.application_version;
                        osinfo.server_key = p.server_key;
                        osinfo.user_id = p.user_id;
                        osinfo.user_name = p.user_name;
                        osinfo.status = p.status;
                        osinfoList.Add(osinfo);
                    }
                }
                return osinfoList;
            }
            catch (Exception inner)
            {

            }
            return osinfoList;
        }

        /// <summary>
        /// Static, so it can be called without an instance. It scans every OS info row and keeps
        /// overwriting the result, so the value returned is the uuid of the last row, in query
        /// order, whose uuid is not empty.
        /// </summary>
        public static String getOSInfoUUIDFromDB()
        {
            string uuid = string.Empty;
            IEnumerable<OSInfoTable> osinfoTable = null;
            try
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();
                var records = from p in db.OSInfoTables
                              select p;
                osinfoTable = records.ToList();
                if (osinfoTable != null && osinfoTable.Count() > 0)
                {
                    foreach (OSInfoTable p in osinfoTable)
                    {
                        if (p != null)
                        {
                            // A null uuid makes Equals throw NullReferenceException; the catch
                            // then returns whatever uuid was found in earlier rows, or an empty
                            // string.
                            if (!p.uuid.Equals(""))
                            {
                                uuid = p.uuid;
                            }
                        }
                    }
                }
                return uuid;
            }
            catch (Exception inner)
            {

            }
            return uuid;
        }


        /// <summary>
        /// Finds the first OS info row whose current status equals the where argument and replaces
        /// its server key and status. When none matches, First throws and the catch leaves the
        /// table unchanged. After the update that row no longer matches the old status.
        /// </summary>
        public void updateServerKeyAndStatus(string serverKey,string status,string where)
        {
            try
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();
                OSInfoTable osinfoTable = db.OSInfoTables.Where(c => c.status == where).First();
                osinfoTable.server_key = serverKey;
                osinfoTable.status = status;
                db.SaveChanges();
            }
            catch (Exception inner)
            {
            }
        }

        /// <summary>
        /// Sets user id and name on the first OS info row with the given status; a missing row
        /// makes First throw, the catch ends the call and nothing is changed.
        /// </summary>
        public void updateUserInfo(string userId, string userName, string where)
        {
            try
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();
                OSInfoTable osinfoTable = db.OSInfoTables.Where(c => c.status == where).First();
                osinfoTable.user_id = userId;
                osinfoTable.user_name = userName;
                db.SaveChanges();
            }
            catch (Exception inner)
            {
            }
        }

        /// <summary>
        /// Combines both updates above in one save: the row found by its old status gets the new
        /// status and user id and name together, so later lookups must use the new status.
        /// </summary>
        public void updateStatusAndUserInfo(string status,string userId, string userName, string where)
        {
            try
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();
                OSInfoTable osinfoTable = db.OSInfoTables.Where(c => c.status == where).First();
                osinfoTable.status = status;
                osinfoTable.user_id = userId;
                osinfoTable.user_name = userName;
                db.SaveChanges();
            }
            catch (Exception inner)
            {
            }
        }

        /// <summary>
        /// Counts OS info rows in the database; errors reach the caller.
        /// </summary>
        public int osInfoTableCount()
        {
            VPNDataBaseEntities db = new VPNDataBaseEntities();
            int count =db.OSInfoTables.Count();
            return count;
        }


        #endregion


        #region GAObject
        /// <summary>
        /// Queues one analytics hit as a row. event_time is stamped with DateTime.Now at the moment
        /// of saving, not taken from the object, while event_upload_time is copied as given.
        /// Failures are caught and nothing is stored.
        /// </summary>
        public void saveGAObjectinDB(GAObject gaobject)
        {
            try
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();
                GAObjectTable gaobjectTable = new GAObjectTable();
                gaobjectTable.id = gaobject.id;
                gaobjectTable.post_url = gaobject.post_url;
                gaobjectTable.protocal_version = gaobject.protocal_version;
                gaobjectTable.tracking_id = gaobject.tracking_id;
                gaobjectTable.client_id = gaobject.client_id;
                gaobjectTable.application_name = gaobject.application_name;
                gaobjectTable.application_version = gaobject.application_version;
                gaobjectTable.hit_type = gaobject.hit_type; 
                gaobjectTable.event_category = gaobject.event_category;
                gaobjectTable.event_action = gaobject.event_action;
                gaobjectTable.event_label = gaobject.event_label;
                gaobjectTable.event_value = gaobject.event_value;
                gaobjectTable.default_version = gaobject.default_version;
                gaobjectTable.event_time = DateTime.Now;
                gaobjectTable.event_upload_time = gaobject.event_upload_time;
                db.GAObjectTables.Add(gaobjectTable);
                db.SaveChanges();
            }
            catch (Exception inner)
            {
            }
        }

        /// <summary>
        /// Reads back every queued analytics row, including the event_time stamped when it was
        /// saved. It returns an empty list, not null, when there are none or the query fails.
        /// </summary>
        public List<GAObject> getGAObjectsFromDB()
        {
            IEnumerable<GAObjectTable> gaObjectTable = null;
            List<GAObject> googleAnalyticsDataList = new List<GAObject>();
            try
            {
                VPNDataBaseEntities db = new VPNDataBaseEntities();
                var records = from p in db.GAObjectTables
                              select p;
                gaObjectTable = records.ToList();
                if (gaObjectTable != null && gaObjectTable.Count() > 0)
                {
                    foreach (GAObjectTable gaobjectTable in gaObjectTable)
                    {
                        GAObject googleAnalyticsData = new GAObject();
                        googleAnalyticsData.id = gaobjectTable.id;
                        googleAnalyticsData.post_url = gaobjectTable.post_url;
                        googleAnalyticsData.protocal_version= gaobjectTable.protocal_version;
                        googleAnalyticsData.tracking_id= gaobjectTable.tracking_id;
                        googleAnalyticsData.client_id= gaobjectTable.client_id;
                        googleAnalyticsData.application_name= gaobjectTable.application_name;
                        googleAnalyticsData.application_version= gaobjectTable.application_version;
                        googleAnalyticsData.hit_type = gaobjectTable.hit_type;
                        googleAnalyticsData.event_category = gaobjectTable.event_category;
                        googleAnalyticsData.event_action = gaobjectTable.event_action;
                        googleAnalyticsData.event_label = gaobjectTable.event_label;
                        googleAnalyticsData.event_value = gaobjectTable.event_value;
                        googleAnalyticsData.default_version = gaobjectTable.default_version;
                        googleAnalyticsData.event_time = gaobjectTable.event_time;
                        googleAnalyticsData.event_upload_time = gaobjectTable.event_upload_time;
                        googleAnalyticsDataList.Add(googleAnalyticsData);
                    }
                }
                return googleAnalyticsDataList;
            }
            catch (Exception inner)
            {

            }
            return googleAnalyticsDataList;
        }
        #endregion

        /// <summary>
        /// Deletes rows of the named table whose id equals the given value. Because id is an Int64,
        /// it is written into the SQL as plain digits, for example 42 gives "where id=42". An
        /// invalid table name returns early, and SQL errors are caught.
        /// </summary>
        public void deleteSingleRecord(Int64 id, string tableName)
        {
            try
            {
                if (!isValidTableName(tableName))
                    return;
                DbContext db = new VPNDataBaseEntities();
                db.Database.ExecuteSqlCommand("DELETE FROM "+ tableName+" where id="+id);
            }
            catch (Exception inner)
            {

            }
        }

        /// <summary>
        /// Formats a byte count with a binary (1024) unit and one decimal. For example, 1536 gives
        /// log1024 about 1.06, so place is 1 and 1536/1024 = 1.5, which yields "1.5KB". The number
        /// is printed with the current culture's decimal separator.
        /// </summary>
        public static string BytesToString(long byteCount)
        {
            string[] suf = { "B", "KB", "MB", "GB", "TB", "PB", "EB" }; //Longs run out around EB
            // Zero needs its own case because Math.Log(0) is negative infinity, and
            // Convert.ToInt32 would throw OverflowException on it.
            if (byteCount == 0)
                return "0" + suf[0];
            // The magnitude is used for the logarithm and the sign is put back when formatting, so
            // -2048 gives "-2KB". long.MinValue has no positive counterpart, and Math.Abs throws
            // OverflowException for it.
            long bytes = Math.Abs(byteCount);
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
            // Rounding happens after the unit is chosen, so 1048575 gives place 1, then 1023.999
            // rounds to 1024, and the result reads "1024KB" rather than "1MB".
            double num = Math.Round(bytes / Math.Pow(1024, place), 1);
            return (Math.Sign(byteCount) * num).ToString() + suf[place];
        }
    }
}
