/*
 * Carries one user's account, VPN login, plan and expiry details; property names use lowercase
 * with underscores, and dates and remaining days are held as strings rather than parsed values.
 */
namespace TalnoLin.DB
{
    public class UserInfo
    {
        public long id { get; set; }
        public long user_id { get; set; }
        public string user_name { get; set; }
        public string user_password { get; set; }
        public string vpn_user_name { get; set; }
        public string vpn_user_password { get; set; }
        public string status { get; set; }
        public string full_name { get; set; }
        public string user_plan { get; set; }
        public string expiry_date { get; set; }
        public string remaining_days { get; set; }
        public string server_date { get; set; }
    }
}
