/*
 * Groups four string values, a user id and an event's name, child name and type, each behind a
 * get/set property that reads and writes one private field with no checks. Unlike the other
 * models, this class uses camel-case property names, so its members cannot be matched to the
 * underscore-named members elsewhere by identical spelling.
 */
using System;

namespace TalnoLin.DB.Model
{
    public class ScheduleTask
    {
        private String userIdValue;
        private String eventNameValue;
        private String eventChildNameValue;
        private String eventTypeValue;

        public String userId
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
        public String eventName
        {
            get
            {
                return eventNameValue;
            }
            set
            {
                this.eventNameValue = value;
            }
        }
        public String eventChildName
        {
            get
            {
                return eventChildNameValue;
            }
            set
            {
                this.eventChildNameValue = value;
            }
        }
        public String eventType
        {
            get
            {
                return eventTypeValue;
            }
            set
            {
                this.eventTypeValue = value;
            }
        }
    }
}
