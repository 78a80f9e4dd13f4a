/*
 * Builds the request that opens a session log. ToString writes host, viewer, timing and proxy
 * details as URL-encoded pairs, adds the token fields only when they are set, then ends with the
 * connection and host IP pairs before the shared version pairs. IsValid requires user name, host
 * name, machine id and host IP. LogStartTimeResponse reads back the log session id.
 */
using Newtonsoft.Json;
using System.Text;

namespace RemotePCSuite.Model
{
    public class LogStartTimeInput : BaseInput
    {
        /// <summary>
        /// ViewerType defaults to 1 and IsPerformanceSession to 0; both integers are written
        /// without URL encoding.
        /// </summary>
        public LogStartTimeInput()
        {
            ViewerType = 1;
        }

        #region Properties

        [JsonProperty("username")]
        public string UserName { get; set; }

        [JsonProperty("host_name")]
        public string HostName { get; set; }

        /// <summary>
        /// HostIP is sent as host_public_ip in the query, although its JSON name is host_ip.
        /// </summary>
        [JsonProperty("host_ip")]
        public string HostIP { get; set; }

        [JsonProperty("viewer_ip")]
        public string ViewerIP { get; set; }

        /// <summary>
        /// MachineID is named host_machine_id in both the JSON and the query.
        /// </summary>
        [JsonProperty("host_machine_id")]
        public string MachineID { get; set; }

        [JsonProperty("viewer_type")]
        public int ViewerType { get; set; }

        [JsonProperty("proxy_server")]
        public string ProxyServer { get; set; }

        [JsonProperty("latency")]
        public string Latency { get; set; }

        /// <summary>
        /// LastSessionTime, ConnectionId, CustomerName, CustomerEmail and GroupId have JSON names,
        /// but ToString does not write them.
        /// </summary>
        [JsonProperty("last_session_time")]
        public string LastSessionTime { get; set; }

        [JsonProperty("connection_type")]
        public string ConnectionType { get; set; }

        [JsonProperty("is_performance_session")]
        public int IsPerformanceSession { get; set; }

        [JsonProperty("start_time")]
        public string StartTime { get; set; }

        [JsonProperty("connection_ID")]
        public string ConnectionId { get; set; }

        [JsonProperty("customer_Name")]
        public string CustomerName { get; set; }

        [JsonProperty("customer_email")]
        public string CustomerEmail { get; set; }

        [JsonProperty("group_ID")]
        public string GroupId { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("token_owner")]
        public string TokenOwner { get; set; }

        [JsonProperty("host_machine_owner_pt")]
        public string HostMachineOwner_pt { get; set; }

        #endregion

        public override string ToString()
        {
            var result = new StringBuilder();
            // The first eight pairs are always written, and a null value gives an empty pair such
            // as latency=.
            result.AppendFormat("username={0}", GetUrlEncodedString(UserName));
            result.Append("&");
            result.AppendFormat("host_name={0}", GetUrlEncodedString(HostName));
            result.Append("&");
            result.AppendFormat("viewer_ip={0}", GetUrlEncodedString(ViewerIP));
            result.Append("&");
            result.AppendFormat("viewer_type={0}", ViewerType);
            result.Append("&");
            result.AppendFormat("start_time={0}", GetUrlEncodedString(StartTime));
            result.Append("&");
            result.AppendFormat("host_machine_id={0}", GetUrlEncodedString(MachineID));
            result.Append("&");
            result.AppendFormat("proxy_server={0}", GetUrlEncodedString(ProxyServer));
            result.Append("&");
            result.AppendFormat("latency={0}", GetUrlEncodedString(Latency));

            // Each token field is added only when it has non-whitespace text, so a missing token
            // leaves out both the key and the value.
            if (!string.IsNullOrWhiteSpace(Token))
            {
                result.Append("&");
                result.AppendFormat("token={0}", GetUrlEncodedString(Token));
            }
            if (!string.IsNullOrWhiteSpace(TokenOwner))
            {
                result.Append("&");
                result.AppendFormat("token_owner={0}", GetUrlEncodedString(TokenOwner));
            }
            if (!string.IsNullOrWhiteSpace(HostMachineOwner_pt))
            {
                result.Append("&");
                result.AppendFormat("host_machine_owner_pt={0}", GetUrlEncodedString(HostMachineOwner_pt));
            }
            // These pairs follow the optional ones, so where they sit in the string depends on how
            // many optional pairs were added.
            result.Append("&");
            result.AppendFormat("connection_type={0}", GetUrlEncodedString(ConnectionType));
            result.Append("&");
            result.AppendFormat("is_performance_session={0}", IsPerformanceSession);
            result.Append("&");
            result.AppendFormat("host_public_ip={0}", GetUrlEncodedString(HostIP));
            AppendExtraParams(result);
            return result.ToString();
        }

        /// <summary>
        /// The checks run in order and stop at the first missing or whitespace-only field.
        /// ViewerIP, StartTime and the token fields are not required.
        /// </summary>
        public override bool IsValid()
        {
            if (string.IsNullOrWhiteSpace(UserName))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(HostName))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(MachineID))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(HostIP))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(HostName))
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Parses log_session_id from the server reply into LogSesionID.
    /// </summary>
    public class LogStartTimeResponse
    {
        [JsonProperty("log_session_id")]
        public string LogSesionID { get; set; }
    }
}
