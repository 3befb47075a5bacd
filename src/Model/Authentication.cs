/*
 * Holds an authentication response: a status, the user's id and VPN network credentials. It also
 * carries a nested user_profile whose plan, dates and remaining days are strings.
 */
namespace TalnoLin.DB.Model
{
    public class Authentication
    {
        public string status {get; set;}
        /// <summary>
        /// A public field, unlike the properties around it.
        /// </summary>
        public user_profile user_profile;

        public string user_id { get; set; }

        public string vpn_network_username { get; set; }
        public string vpn_network_password {get ; set; }

    }

    public class user_profile
    {
        public string full_name {get; set; }
        public string user_name {get; set; }
        public string user_plan {get ; set; }
        public string expiry_date { get; set; }
        public string remaining_days { get; set; }
        public string server_date { get; set; }
    }
}
