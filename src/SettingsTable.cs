/*
 * Holds one row of user settings: a long id, nine string values and a nullable long device id,
 * each behind a get/set property that only reads or writes its own private field. The on/off
 * options are kept as strings rather than booleans, so any text is accepted and the meaning of
 * each value is left to the reader. Nothing is validated or defaulted beyond what the types
 * provide: strings start null, id starts 0 and adapter_device_id starts null.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TalnoLin.DB
{
    public class SettingsTable
    {
        private long idValue;
        private String automaticallyStartAfterStartUpValue;
        private String establishedConnectionAfterStartUpValue;
        private String disableInternetOnDisconnectValue;
        private String selectedLanguageValue;
        private String selectedProtocoleValue;
        private String userTypeValue;
        private String userIdValue;
        private String userNameValue;
        private String connectWithLastConnectedServerValue;
        /// <summary>
        /// Nullable&lt;long&gt; lets the device id be absent. Null means no device is recorded,
        /// while 0 is a real value distinct from null, unlike the plain long id.
        /// </summary>
        private Nullable<long> adapterDeviceIdValue;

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
        /// Stored as text, so a flag could be held as true, 1 or yes, and the setter accepts each
        /// of them unchanged.
        /// </summary>
        public String automatically_start_after_startup
        {
            get
            {
                return automaticallyStartAfterStartUpValue;
            }
            set
            {
                this.automaticallyStartAfterStartUpValue = value;
            }
        }
        public String established_connection_after_startup
        {
            get
            {
                return establishedConnectionAfterStartUpValue;
            }
            set
            {
                this.establishedConnectionAfterStartUpValue = value;
            }
        }
        public String disable_internet_on_disconnect
        {
            get
            {
                return disableInternetOnDisconnectValue;
            }
            set
            {
                this.disableInternetOnDisconnectValue = value;
            }
        }
        public String selected_language
        {
            get
            {
                return selectedLanguageValue;
            }
            set
            {
                this.selectedLanguageValue = value;
            }
        }
        /// <summary>
        /// Any string is accepted, and no list of allowed protocols is checked here.
        /// </summary>
        public String selected_protocole
        {
            get
            {
                return selectedProtocoleValue;
            }
            set
            {
                this.selectedProtocoleValue = value;
            }
        }
        public String user_type
        {
            get
            {
                return userTypeValue;
            }
            set
            {
                this.userTypeValue = value;
            }
        }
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
        public String connect_with_last_connected_server
        {
            get
            {
                return connectWithLastConnectedServerValue;
            }
            set
            {
                this.connectWithLastConnectedServerValue = value;
            }
        }
        /// <summary>
        /// Readers should check HasValue or compare with null before using the number, because
        /// reading .Value on an empty Nullable&lt;long&gt; throws InvalidOperationException.
        /// </summary>
        public Nullable<long> adapter_device_id
        {
            get
            {
                return adapterDeviceIdValue;
            }
            set
            {
                this.adapterDeviceIdValue = value;
            }
        }
    }
}
