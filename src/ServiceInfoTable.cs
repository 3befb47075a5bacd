/*
 * Records one service state as a long id and three strings, a status plus start and stop times,
 * each behind a get/set property over its own field. The times are text, not DateTime values, so
 * no format is enforced, and sorting or comparing them depends on how the strings were written. An
 * unset id reads 0 and unset strings read null.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TalnoLin.DB
{
    public class ServiceInfoTable
    {
        private long idValue;
        private String serviceStatusValue;
        private String serviceStartTimeValue;
        private String serviceStopTimeValue;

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

        public String service_status
        {
            get
            {
                return serviceStatusValue;
            }
            set
            {
                this.serviceStatusValue = value;
            }
        }

        public String service_start_time
        {
            get
            {
                return serviceStartTimeValue;
            }
            set
            {
                this.serviceStartTimeValue = value;
            }
        }

        public String service_stop_time
        {
            get
            {
                return serviceStopTimeValue;
            }
            set
            {
                this.serviceStopTimeValue = value;
            }
        }
    }
}
