/*
 * Holds one notification: flags and ids as strings, plus url, title, size, position and layout. It
 * also has an array of Actions buttons and a Close setting with a time string.
 */
namespace TalnoLin.DB.Model
{
    public class Notification
    {

        public string has_notification { get; set; }
        public string event_id { get; set; }
        public string event_name { get; set; }
        public string url { get; set; }
        public string title { get; set; }
        public string ack { get; set; }
        public string notification_id { get; set; }
        public string size { get; set; }
        public string position { get; set; }
        public string layout { get; set; }

        /// <summary>
        /// These two are public fields, not properties, unlike the string members above.
        /// </summary>
        public Actions[] Actions;
        public Close close;
    }

    public class Actions
    {

        public string button { get; set; }

        public string action { get; set; }
    }

    public class Close
    {

        public string time { get; set; }
    }
}
