/*
 * Plain data holder for one analytics hit record, with the same fifteen members as Model.GAObject,
 * each as a property.
 */
using System;

namespace TalnoLin.DB
{
    public class GAObjectTable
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
        /// <summary>
        /// Both timestamps are nullable, so either can stay unset while the string fields are
        /// filled.
        /// </summary>
        public DateTime? event_time { get; set; }
        public DateTime? event_upload_time { get; set; }
    }
}
