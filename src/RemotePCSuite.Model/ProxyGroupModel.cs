/*
 * Requests group listings with a token and proxy topic, and describes each returned group: ids and
 * names as strings, create and modified dates as long values, and user and computer counts as
 * ints.
 */
using Newtonsoft.Json;
using System.Text;

namespace RemotePCSuite.Model
{
    public class GetGroupInput : BaseInput
    {
        public GetGroupInput()
        {
        }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("proxy_topic")]
        public string ProxyTopic { get; set; }

        /// <summary>
        /// Produces token=...&amp;proxy_topic=... followed by the shared version pairs; empty
        /// values still appear as empty pairs.
        /// </summary>
        public override string ToString()
        {
            var result = new StringBuilder();
            result.AppendFormat("token={0}", GetUrlEncodedString(Token));
            result.Append("&");
            result.AppendFormat("proxy_topic={0}", GetUrlEncodedString(ProxyTopic));
            AppendExtraParams(result);
            return result.ToString();
        }

        /// <summary>
        /// A whitespace-only token or topic fails validation.
        /// </summary>
        public override bool IsValid()
        {
            if (string.IsNullOrWhiteSpace(Token))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(ProxyTopic))
            {
                return false;
            }
            return true;
        }
    }

    public class GroupResponse
    {
        [JsonProperty("team_id")]
        public string TeamId { get; set; }

        [JsonProperty("team_name")]
        public string TeamName { get; set; }

        /// <summary>
        /// Both long dates are kept as received; nothing here converts them to DateTime.
        /// </summary>
        [JsonProperty("create_date")]
        public long CreateDate { get; set; }

        [JsonProperty("modified_date")]
        public long ModifiedDate { get; set; }

        [JsonProperty("team_user")]
        public int TeamUser { get; set; }

        [JsonProperty("team_computer")]
        public int TeamComputer { get; set; }
    }
}
