/*
 * Holds the status and code shared by every API response, and supplies empty defaults for the
 * typed payload, which subclasses such as SuccessResponse override to parse.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RemotePCSuite.Model
{
    public class BaseResponse
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("code")]
        public int Code { get; set; }

        public bool IsSuccess()
        {
            // The check ignores case, so "OK" and "ok" both pass; a null or empty Status counts as
            // failure.
            return !string.IsNullOrEmpty(Status) && Status.ToLower() == "ok";
        }

        public virtual T GetResponse<T>() where T : class, new()
        {
            return new T();
        }

        public virtual IList<T> GetResponseList<T>() where T : class
        {
            return new List<T>();
        }

        public override string ToString()
        {
            return "Code : " + Code + ", Status : " + Status;
        }
    }
}
