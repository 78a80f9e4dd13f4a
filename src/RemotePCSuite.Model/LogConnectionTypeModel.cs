/*
 * Describes a session's connection type as a query string of connection_type,
 * is_performance_session and username, followed by the shared version pairs.
 */
using Newtonsoft.Json;
using System.Text;

namespace RemotePCSuite.Model
{
    public class LogConnectionTypeInput : BaseInput
    {
        public LogConnectionTypeInput()
        {
            // The performance flag defaults to 1 and is written to the query as a plain integer,
            // without URL encoding.
            IsPerformanceSession = 1;
        }

        /// <summary>
        /// SessionLogId gets no query pair in ToString.
        /// </summary>
        public string SessionLogId { get; set; }

        [JsonProperty("connection_type ")]
        public string ConnectionType { get; set; }

        [JsonProperty("is_performance_session")]
        public int IsPerformanceSession { get; set; }

        [JsonProperty("username")]
        public string Username { get; set; }

        public override string ToString()
        {
            var result = new StringBuilder();
            result.AppendFormat("connection_type={0}", GetUrlEncodedString(ConnectionType));
            result.Append("&");
            result.AppendFormat("is_performance_session={0}", IsPerformanceSession);
            result.Append("&");
            result.AppendFormat("username={0}", GetUrlEncodedString(Username));
            AppendExtraParams(result);
            return result.ToString();
        }
    }
}
