/*
 * Reads the log session id from the unique_id field of a help desk response.
 */
using Newtonsoft.Json;

namespace RemotePCSuite.Model
{
    public class LogStartTimeHelpDeskResponse
    {
        [JsonProperty("unique_id")]
        public string LogSesionID { get; set; }
    }
}
