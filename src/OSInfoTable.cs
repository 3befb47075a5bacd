/*
 * Holds one row's worth of device data: a long id plus the same fifteen string values as
 * OSInfoObject, declared in the same order and with the same property names. Each property reads
 * and writes its own private field and nothing else. Moving data between the two types therefore
 * takes one assignment per property, and the id has no source in OSInfoObject. No value is
 * validated, so nulls and empty strings are stored unchanged.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TalnoLin.DB
{
    public class OSInfoTable
    {
        /// <summary>
        /// idValue is a non-nullable long, so a new instance reports id 0 until a value is
        /// assigned. As a result, 0 cannot be told apart from an unset id.
        /// </summary>
        private long idValue;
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
        /// id is the only member without a counterpart in OSInfoObject and the only one that is not
        /// a string.
        /// </summary>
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
        /// From here on, each property matches one in OSInfoObject by name and string type. Any
        /// change to either list should be made in both to keep them aligned.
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
        /// <summary>
        /// server_key is stored and returned as plain text, and neither accessor masks or
        /// transforms it.
        /// </summary>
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
        /// user_id and user_name are independent fields, and setting one never updates the other.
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
        /// status accepts any string, and no set of allowed values is checked.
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
