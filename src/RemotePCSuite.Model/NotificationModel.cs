/*
 * A success response whose message field is kept as a raw JSON object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RemotePCSuite.Model
{
    public class SuccessJsonResponse : BaseResponse
    {
        [JsonProperty("message")]
        public JObject Message { get; set; }
    }
}
