/*
 * Holds one bandwidth usage entry as strings. Unlike BandwidthUsageInfo it has no id, and it adds
 * separate month and year beside time_month_year.
 */
namespace TalnoLin.DB.Model
{
    public class BandWidthUsageHistory
    {
        public string byte_transmitted { get; set; }

        public string byte_received { get; set; }
        public string bandwidth_limit { get; set; }
        public string user_id { get; set; }
        public string user_name { get; set; }
        public string time_month_year { get; set; }
        public string user_type { get; set; }
        public string month { get; set; }
        public string year { get; set; }
    }
}
