/*
 * Maps the JSON of a completed login (account, plan, tokens and broker details) onto properties;
 * each JsonProperty gives the exact key, since the server mixes snake_case and camelCase names.
 */
using Newtonsoft.Json;

namespace RemotePCSuite.Model
{
    public class LoginDirectResponse
    {
        [JsonProperty("plan_type")]
        public string PlanType { get; set; }

        [JsonProperty("ecomFlag")]
        public string EcomFlag { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }

        [JsonProperty("creation_date")]
        public string CreationDate { get; set; }

        [JsonProperty("account_status")]
        public string AccountStatus { get; set; }

        /// <summary>
        /// Error and HostsAllowed are int, so a non-numeric value makes Json.NET throw;
        /// SuccessResponse.GetResponse then logs the error and returns an empty instance instead.
        /// </summary>
        [JsonProperty("error")]
        public int Error { get; set; }

        [JsonProperty("plan_desc")]
        public string PlanDesc { get; set; }

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("hosts_allowed")]
        public int HostsAllowed { get; set; }

        [JsonProperty("userType")]
        public string UserType { get; set; }

        [JsonProperty("trust_token")]
        public string TrustToken { get; set; }

        [JsonProperty("paid_subscription")]
        public string PaidSubscription { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("comp_pref")]
        public string CompPref { get; set; }

        [JsonProperty("proxy_topic")]
        public string ProxyTopic { get; set; }

        [JsonProperty("broker_server")]
        public string BrokerServer { get; set; }

        /// <summary>
        /// Desc carries the same desc key whose value SuccessResponse.GetResponseType matches when
        /// it picks LOGIN_DIRECT.
        /// </summary>
        [JsonProperty("desc")]
        public string Desc { get; set; }

        [JsonProperty("username")]
        public string UserName { get; set; }

    }
}
