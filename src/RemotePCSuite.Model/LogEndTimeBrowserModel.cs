/*
 * Builds the query for ending a browser session log. It writes token, token_owner, username,
 * connection_id, browser_id and session_id in a fixed order, then the shared version pairs.
 */
using Newtonsoft.Json;
using System.Text;

namespace RemotePCSuite.Model
{
    public class LogEndTimeBrowserInput : BaseInput
    {
        public LogEndTimeBrowserInput()
        {
        }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("token_owner")]
        public string TokenOwner { get; set; }

        [JsonProperty("username")]
        public string Username { get; set; }

        [JsonProperty("connection_id")]
        public string ConnectionId { get; set; }

        [JsonProperty("browser_id")]
        public string BrowserId { get; set; }

        [JsonProperty("session_id")]
        public string SessionId { get; set; }

        /// <summary>
        /// Every pair is written even when its value is null or empty, so the set of keys never
        /// changes, e.g. browser_id= for a missing browser id.
        /// </summary>
        public override string ToString()
        {
            var result = new StringBuilder();
            result.AppendFormat("token={0}", GetUrlEncodedString(Token));
            result.Append("&");
            result.AppendFormat("token_owner={0}", GetUrlEncodedString(TokenOwner));
            result.Append("&");
            result.AppendFormat("username={0}", GetUrlEncodedString(Username));
            result.Append("&");
            result.AppendFormat("connection_id={0}", GetUrlEncodedString(ConnectionId));
            result.Append("&");
            result.AppendFormat("browser_id={0}", GetUrlEncodedString(BrowserId));
            result.Append("&");
            result.AppendFormat("session_id={0}", GetUrlEncodedString(SessionId));
            AppendExtraParams(result);
            return result.ToString();
        }

        /// <summary>
        /// Accepts any state, so no field has to be set before sending.
        /// </summary>
        public override bool IsValid()
        {
            return true;
        }
    }
}
