/*
 * Carries host status details both as JSON-named properties and as a URL query string. ToString
 * always writes username, machine_id and token. It then adds each of viewer_ip,
 * viewer_last_session_time, remotedata_status, flag10 and host_status only when that field holds
 * non-whitespace text, and ends with the shared version pairs. IsValid requires the broker server
 * plus the three always-sent fields.
 */
using Newtonsoft.Json;
using System.Text;

namespace RemotePCSuite.Model
{
    public class HostDetails : BaseInput
    {

        /// <summary>
        /// Every string except Flag10 starts empty, so optional pairs stay out of the query until a
        /// caller sets them. Flag10 starts null, which the same whitespace check also skips.
        /// </summary>
        public HostDetails()
        {
            BrokerServer = string.Empty;
            Username = string.Empty;
            MachineId = string.Empty;
            Token = string.Empty;
            ViewerIp = string.Empty;
            ViewerLastSessionTime = string.Empty;
            RemoteDataStatus = string.Empty;
            hostDataStatus = string.Empty;
        }

        /// <summary>
        /// BrokerServer never goes into the query string; only IsValid reads it.
        /// </summary>
        public string BrokerServer { get; set; }

        [JsonProperty("username")]
        public string Username { get; set; }

        [JsonProperty("machine_id ")]
        public string MachineId { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("viewer_ip")]
        public string ViewerIp { get; set; }

        [JsonProperty("viewer_last_session_time")]
        public string ViewerLastSessionTime { get; set; }

        [JsonProperty("remotedata_status")]
        public string RemoteDataStatus { get; set; }

        [JsonProperty("flag10")]
        public string Flag10 { get; set; }

        [JsonProperty("host_status")]
        public string hostDataStatus { get; set; }

        public override string ToString()
        {
            var result = new StringBuilder();
            // Required pairs are written without checks, so an empty value still appears, e.g.
            // token= when Token is empty.
            result.AppendFormat("username={0}", GetUrlEncodedString(Username));
            result.Append("&");
            result.AppendFormat("machine_id={0}", GetUrlEncodedString(MachineId));
            result.Append("&");
            result.AppendFormat("token={0}", GetUrlEncodedString(Token));
            if (!string.IsNullOrWhiteSpace(ViewerIp))
            {
                result.Append("&");
                result.AppendFormat("viewer_ip={0}", GetUrlEncodedString(ViewerIp));
            }
            if (!string.IsNullOrWhiteSpace(ViewerLastSessionTime))
            {
                result.Append("&");
                result.AppendFormat("viewer_last_session_time={0}", GetUrlEncodedString(ViewerLastSessionTime));
            }
            if (!string.IsNullOrWhiteSpace(RemoteDataStatus))
            {
                result.Append("&");
                result.AppendFormat("remotedata_status={0}", GetUrlEncodedString(RemoteDataStatus));
            }
            if (!string.IsNullOrWhiteSpace(Flag10))
            {
                result.Append("&");
                result.AppendFormat("flag10={0}", GetUrlEncodedString(Flag10));
            }
            if (!string.IsNullOrWhiteSpace(hostDataStatus))
            {
                result.Append("&");
                result.AppendFormat("host_status={0}", GetUrlEncodedString(hostDataStatus));
            }
            // The builder is non-empty here, so AppendExtraParams prefixes its pairs with &,
            // giving ...&token=abc&p_version=... and so on.
            AppendExtraParams(result);
            return result.ToString();
        }
        /// <summary>
        /// Whitespace-only values count as missing, so a Username of " " fails validation.
        /// </summary>
        public override bool IsValid()
        {
            if (string.IsNullOrWhiteSpace(BrokerServer)
                || string.IsNullOrWhiteSpace(Username)
                || string.IsNullOrWhiteSpace(MachineId)
                || string.IsNullOrWhiteSpace(Token))
            {
                return false;
            }
            return true;
        }
    }

}
