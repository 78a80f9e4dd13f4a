/*
 * Holds end-of-session log data that is sent as a JSON body rather than as query pairs: ToString
 * returns an empty string and GetBody returns the object itself. Only the log session id is
 * required.
 */
using Newtonsoft.Json;
using RemotePC.Common;

namespace RemotePCSuite.Model
{
    public class LogEndTimeInput : BaseInput
    {
        public LogEndTimeInput()
        {
        }

        [JsonProperty("log_session_id")]
        public string LogSesionID { get; set; }

        [JsonProperty("end_time")]
        public string EndTime { get; set; }

        [JsonProperty("filetransferSize")]
        public string FileTransferSize { get; set; }

        [JsonProperty("latency")]
        public string Latency { get; set; }

        [JsonProperty("proxy_topic")]
        public string ProxyTopic { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("connection_id")]
        public string ConnectionId { get; set; }

        [JsonProperty("token_owner")]
        public string TokenOwner { get; set; }

        [JsonProperty("host_machine_id")]
        public string HostMachineId { get; set; }

        /// <summary>
        /// The nested reconnection details serialize under rpcSessionReconnectionLog.
        /// </summary>
        [JsonProperty("rpcSessionReconnectionLog")]
        public SessionReconnectionLog SessionReconnectionLog { get; set; }

        public override string ToString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returning this makes every JsonProperty-named field, including the nested reconnection
        /// log, part of the body.
        /// </summary>
        public override object GetBody()
        {
            return this;
        }

        public override bool IsValid()
        {
            // Whitespace-only ids fail, just as empty ones do.
            if (string.IsNullOrWhiteSpace(LogSesionID))
            {
                return false;
            }
            return true;
        }
    }
}
