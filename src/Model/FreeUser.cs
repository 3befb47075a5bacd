/*
 * Holds VPN network credentials and a session id for a free user, as strings.
 */
namespace TalnoLin.DB.Model
{
    public class FreeUser
    {
        public string vpn_network_username {get ; set; }
        public string vpn_network_password {get ; set; }
        public string vpn_session_id { get; set; }
    }
}
