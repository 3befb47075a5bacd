/*
 * Holds details of the last VPN connection as string properties, plus a numeric id. These cover
 * server, credentials, protocol, country, selected server and the owning user.
 */
namespace TalnoLin.DB
{
    public class LastConnectionInfoTable
    {

        public long id { get; set; }
        public string vpn_server_url { get; set; }

        public string vpn_password { get; set; }
        public string vpn_user_name { get; set; }
        public string vpn_protocole { get; set; }
        public string vpn_country { get; set; }
        public string user_name { get; set; }
        public string user_id { get; set; }
        public string user_type { get; set; }
        /// <summary>
        /// One string holds the whole point, not separate numbers.
        /// </summary>
        public string vpn_server_xy_point { get; set; }
        public string vpn_selected_server_name { get; set; }
        public string vpn_shared_key { get; set; }
        public string vpn_network { get; set; }
    }
}
