/*
 * Holds one event's id, name, parent, type and time, all as strings; EventsTable carries these
 * same fields.
 */
namespace TalnoLin.DB.Model
{
    public class Event
    {
        public string event_id { get; set; }

        public string event_name { get; set; }
        public string parent_event_id { get; set; }
        public string parent_event { get; set; }
        public string event_type { get; set; }
        public string event_time { get; set; }
    }
}
