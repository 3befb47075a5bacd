/*
 * Plain data holder for one bandwidth usage record: a numeric id plus byte counts, a limit, user
 * details and period, all kept as strings.
 */
namespace TalnoLin.DB
{
    public class BandwidthUsageInfo
    {

        public long id { get; set; }
        public string byte_transmitted { get; set; }

        public string byte_received { get; set; }
        public string bandwidth_limit { get; set; }
        public string user_id { get; set; }
        public string user_name { get; set; }
        public string time_month_year { get; set; }
        public string user_type { get; set; }
    }

    public class Class1
    {
    }
}
