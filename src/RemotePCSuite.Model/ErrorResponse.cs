/*
 * Extends the base response with the server's error list, and exposes only the first error's
 * description for display.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace RemotePCSuite.Model
{
    public class ErrorResponse : BaseResponse
    {
        [JsonProperty("errorsCount")]
        public int ErrorsCount { get; set; }

        [JsonProperty("errors")]
        public List<ErrorDetail> Errors { get; set; }

        public string GetErrorDescription()
        {
            // A null or empty Errors list yields an empty string, never null; ErrorsCount is not
            // consulted.
            if (Errors != null && Errors.Count > 0)
            {
                return Errors.First().Description;
            }

            return string.Empty;
        }
    }

    public class ErrorDetail
    {
        [JsonProperty("description")]
        public string Description { get; set; }
    }
}
