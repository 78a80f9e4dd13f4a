/*
 * Maps the masked email, masked phone number and desc returned when a login needs a second factor.
 */
using Newtonsoft.Json;

namespace RemotePCSuite.Model
{
    public class Login2FAResponse
    {
        [JsonProperty("maskEmail")]
        public string MaskEmail { get; set; }

        [JsonProperty("maskPhoneNum")]
        public string MaskPhone { get; set; }

        [JsonProperty("desc")]
        public string Desc { get; set; }
    }
}
