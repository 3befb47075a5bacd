/*
 * Carries fourteen configuration values as strings, each reached through a get/set property that
 * passes straight through to one private field with no checks or conversion. Values that read as
 * amounts, such as the free-user time, bandwidth and wait-time limits, are text here, so anything
 * numeric has to be parsed by whoever reads them. An unset value is null. PreferencesTable repeats
 * these fourteen values and adds id, user_id and user_name.
 */
using System;

namespace TalnoLin.DB.Model
{
    public class Preferences
    {
        private String freeUserTimeLimitValue;
        private String freeUserBandwidthLimitValue;
        private String freeUserConnectLandingPageValue;
        private String paidUserConnectLandingPageValue;
        private String freeUserConnectWaitTimeValue;
        private String facebookPageValue;
        private String twitterPageValue;
        private String youtubePageValue;
        private String upgradePageValue;
        private String renewPageValue;
        private String gaTrackingKeyValue;
        private String forgotPasswordPageValue;
        private String appVersionWinValue;
        private String appDownloadLinkWinValue;
        
        /// <summary>
        /// Stored as text, so a limit of 30 is held as the string 30. An empty or non-numeric
        /// string is accepted as is, because the setter does no parsing.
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
        /// <summary>
        /// Like the other limits, the wait time is kept as text with no unit attached, and this
        /// class records no unit anywhere.
        /// </summary>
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
        /// The page properties from here on hold their values as strings. None is checked for
        /// format, so a malformed or empty value is stored as given.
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
        /// The property name forget_password_page differs from its backing field
        /// forgotPasswordPageValue, so a search by the field name will not find the property.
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
        /// app_download_win_page is backed by appDownloadLinkWinValue, so the property and field
        /// names differ here as well.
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
