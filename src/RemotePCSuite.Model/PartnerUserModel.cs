/*
 * Requests user type data with a token and proxy topic, and describes the reply: a user type
 * string plus per-computer settings, each kept as a string under its JSON name.
 */
using Newtonsoft.Json;
using System.Text;

namespace RemotePCSuite.Model
{
    public class GetUserInput : BaseInput
    {
        public GetUserInput()
        {
        }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("proxy_topic")]
        public string ProxyTopic { get; set; }

        /// <summary>
        /// Both pairs are written even when empty, and the shared version pairs follow with a
        /// leading &amp;.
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
        /// The token and the proxy topic must each have non-whitespace text.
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

    public class UserTypeResponse
    {
        [JsonProperty("user_type_info")]
        public string UserTypeInfo { get; set; }

        /// <summary>
        /// Stays null when the reply has no userComputerSettings object.
        /// </summary>
        [JsonProperty("userComputerSettings")]
        public ComputerSetting ComputerSettings { get; set; }
    }

    /// <summary>
    /// Each setting is stored as the string received; nothing here turns it into a flag or a
    /// number.
    /// </summary>
    public class ComputerSetting
    {
        [JsonProperty("blank_host_screen")]
        public string BlankHostScreen { get; set; }

        [JsonProperty("block_remote_input")]
        public string BlockRemoteInput { get; set; }

        [JsonProperty("file_transfer")]
        public string FileTransfer { get; set; }

        [JsonProperty("hide_tray")]
        public string HideTray { get; set; }

        [JsonProperty("remote_print")]
        public string RemotePrint { get; set; }

        [JsonProperty("remote_reboot")]
        public string RemoteReboot { get; set; }

        [JsonProperty("sys_auth")]
        public string SysAuth { get; set; }

        [JsonProperty("session_recording")]
        public string SessionRecording { get; set; }
    }
}
