/*
 * Plain data holder for one event record. It has the Model Event fields plus a numeric id, the
 * owning user and two nullable columns.
 */
using System;

namespace TalnoLin.DB
{
    public class EventsTable
    {

        public long id { get; set; }
        public string event_id { get; set; }

        public string event_name { get; set; }
        public string parent_event_id { get; set; }
        public string parent_event { get; set; }
        public string event_type { get; set; }
        public string event_time { get; set; }
        /// <summary>
        /// This and is_active are nullable, so both can stay unset while event_time remains a
        /// string.
        /// </summary>
        public DateTime? execution_time { get; set; }
        public Nullable<int> is_active { get; set; }
        public string user_id { get; set; }
        public string user_name { get; set; }
    }
}
