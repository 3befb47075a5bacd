/*
 * Holds one analytics hit: tracking and client ids, application name and version, hit type, and
 * event category, action, label and value. It also has a post URL and two nullable timestamps, and
 * GAObjectTable has these same members.
 */
using System;

namespace TalnoLin.DB.Model
{
    public class GAObject
    {
        public long id { get; set; }
        public string post_url { get; set; }
        public string protocal_version { get; set; }
        public string tracking_id { get; set; }
        public string client_id { get; set; }
        public string application_name { get; set; }
        public string application_version { get; set; }
        public string hit_type { get; set; }
        public string event_category { get; set; }
        public string event_action { get; set; }
        public string event_label { get; set; }
        public string event_value { get; set; }
        public string default_version { get; set; }
        public DateTime? event_time { get; set; }
        public DateTime? event_upload_time { get; set; }
    }
}
