/*
 * Holds one device's description as fifteen string values, each exposed through a get/set property
 * that reads and writes its own private backing field with no validation, conversion or side
 * effect. Nothing is computed and no call order is required: a new instance has every value null
 * until it is set, and setting null or an empty string stores it unchanged. OSInfoTable has the
 * same fifteen values, in the same order and with the same property names, and adds a numeric id.
 */
using System;

namespace TalnoLin.DB.Model
{
    public class OSInfoObject
    {
        /// <summary>
        /// Each backing field is read and written only by the one property below that returns it,
        /// so a value set through a property is exactly the value read back later.
        /// </summary>
        private String uuidValue;
        private String osValue;
        private String machineTypeValue;
        private String macAddressValue;
        private String imieNoValue;
        private String modelValue;
        private String typeValue;
        private String serialNoValue;
        private String countryValue;
        private String ipValue;
        private String applicationVersionValue;
        private String serverKeyValue;
        private String userIdValue;
        private String userNameValue;
        private String statusValue;

        /// <summary>
        /// Property names use lowercase with underscores while the backing fields use camel case.
        /// Renaming a property changes the name every caller uses; renaming a field does not.
        /// </summary>
        public String uuid
        {
            get
            {
                return uuidValue;
            }
            set
            {
                this.uuidValue = value;
            }
        }
        public String os
        {
            get
            {
                return osValue;
            }
            set
            {
                this.osValue = value;
            }
        }
        public String machine_type
        {
            get
            {
                return machineTypeValue;
            }
            set
            {
                this.machineTypeValue = value;
            }
        }
        public String mac_address
        {
            get
            {
                return macAddressValue;
            }
            set
            {
                this.macAddressValue = value;
            }
        }
        public String imie_no
        {
            get
            {
                return imieNoValue;
            }
            set
            {
                this.imieNoValue = value;
            }
        }
        public String model
        {
            get
            {
                return modelValue;
            }
            set
            {
                this.modelValue = value;
            }
        }
        public String type
        {
            get
            {
                return typeValue;
            }
            set
            {
                this.typeValue = value;
            }
        }
        public String serial_no
        {
            get
            {
                return serialNoValue;
            }
            set
            {
                this.serialNoValue = value;
            }
        }

        public String country
        {
            get
            {
                return countryValue;
            }
            set
            {
                this.countryValue = value;
            }
        }

        /// <summary>
        /// ip is kept as plain text, and no address format is checked here.
        /// </summary>
        public String ip
        {
            get
            {
                return ipValue;
            }
            set
            {
                this.ipValue = value;
            }
        }
        public String application_version
        {
            get
            {
                return applicationVersionValue;
            }
            set
            {
                this.applicationVersionValue = value;
            }
        }
        public String server_key
        {
            get
            {
                return serverKeyValue;
            }
            set
            {
                this.serverKeyValue = value;
            }
        }

        /// <summary>
        /// user_id is a string, not a number, so an identifier of 42 is stored as the text 42.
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
        /// status is free text. No set of allowed values is enforced, so any string, including
        /// null, is accepted.
        /// </summary>
        public String status
        {
            get
            {
                return statusValue;
            }
            set
            {
                this.statusValue = value;
            }
        }
    }
}
