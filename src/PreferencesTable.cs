/*
 * Holds one stored row of configuration: a long id, the fourteen string values that also make up
 * Preferences, and two more strings, user_id and user_name, that tie the row to a user. Every
 * property passes straight through to its own private field with no validation, defaults or
 * conversion, so unset strings are null. The member order differs from Preferences because the
 * user fields sit between the wait time and the page values. Code that matches the two types
 * should therefore go by name rather than position.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TalnoLin.DB
{
    public class PreferencesTable
    {
        /// <summary>
        /// A plain long defaults to 0, so a new instance cannot distinguish an unset id from an id
        /// of 0.
        /// </summary>
        private long idValue;
        private String freeUserTimeLimitValue;
        private String freeUserBandwidthLimitValue;
        private String freeUserConnectLandingPageValue;
        private String paidUserConnectLandingPageValue;
        private String freeUserConnectWaitTimeValue;
        private String userIdValue;
        private String userNameValue;
        private String facebookPageValue;
        private String twitterPageValue;
        private String youtubePageValue;
        private String upgradePageValue;
        private String renewPageValue;
        private String gaTrackingKeyValue;
        private String forgotPasswordPageValue;
        private String appVersionWinValue;
        private String appDownloadLinkWinValue;

        public long id
        {
            get
            {
                return idValue;
            }

            set
            {
                this.idValue = value;
            }
        }
        /// <summary>
        /// Limits are strings here, as in Preferences. A value such as 500 is stored as the text
        /// 500, and nothing checks that it is numeric.
        /// </summary>
        public String free_user_time_limit
        {
            get
            {
                return freeUserTimeLimitValue;
            }
            set
            {
                this.freeUserTimeLimitValue = value;
            }
        }
        public String free_user_bandwidth_limit
        {
            get
            {
                return freeUserBandwidthLimitValue;
            }
            set
            {
                this.freeUserBandwidthLimitValue = value;
            }
        }
        public String free_user_connect_landing_page
        {
            get
            {
                return freeUserConnectLandingPageValue;
            }
            set
            {
                this.freeUserConnectLandingPageValue = value;
            }
        }
        public String paid_user_connect_landing_page
        {
            get
            {
                return paidUserConnectLandingPageValue;
            }
            set
            {
                this.paidUserConnectLandingPageValue = value;
            }
        }
        public String free_user_connect_wait_time
        {
            get
            {
                return freeUserConnectWaitTimeValue;
            }
            set
            {
                this.freeUserConnectWaitTimeValue = value;
            }
        }
        /// <summary>
        /// user_id and user_name have no counterpart in Preferences. When a row is built from a
        /// Preferences instance they have to be filled separately, or they stay null.
        /// </summary>
        public String user_id
        {
            get
            {
                return userIdValue;
            }
            set
            {
                this.userIdValue = value;
            }
        }
        public String user_name
        {
            get
            {
                return userNameValue;
            }
            set
            {
                this.userNameValue = value;
            }
        }
        /// <summary>
        /// The page values from here on hold text only. No format check is made, so empty or
        /// malformed values are kept.
        /// </summary>
        public String facebook_page
        {
            get
            {
                return facebookPageValue;
            }
            set
            {
                this.facebookPageValue = value;
            }
        }
        public String twitter_page
        {
            get
            {
                return twitterPageValue;
            }
            set
            {
                this.twitterPageValue = value;
            }
        }
        public String youtube_page
        {
            get
            {
                return youtubePageValue;
            }
            set
            {
                this.youtubePageValue = value;
            }
        }
        public String upgrade_page
        {
            get
            {
                return upgradePageValue;
            }
            set
            {
                this.upgradePageValue = value;
            }
        }
        public String renew_page
        {
            get
            {
                return renewPageValue;
            }
            set
            {
                this.renewPageValue = value;
            }
        }
        public String ga_tracking_key
        {
            get
            {
                return gaTrackingKeyValue;
            }
            set
            {
                this.gaTrackingKeyValue = value;
            }
        }
        /// <summary>
        /// Named forget_password_page but backed by forgotPasswordPageValue, matching Preferences.
        /// </summary>
        public String forget_password_page
        {
            get
            {
                return forgotPasswordPageValue;
            }
            set
            {
                this.forgotPasswordPageValue = value;
            }
        }

        public String app_version_win
        {
            get
            {
                return appVersionWinValue;
            }
            set
            {
                this.appVersionWinValue = value;
            }
        }

        /// <summary>
        /// Named app_download_win_page but backed by appDownloadLinkWinValue, again matching
        /// Preferences.
        /// </summary>
        public String app_download_win_page
        {
            get
            {
                return appDownloadLinkWinValue;
            }
            set
            {
                this.appDownloadLinkWinValue = value;
            }
        }
    }
}
