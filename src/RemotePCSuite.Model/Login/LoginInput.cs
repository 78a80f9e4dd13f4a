/*
 * Collects the credentials and device details for a password login, checks the required fields,
 * and writes them as a URL-encoded form body rather than JSON.
 */
using Newtonsoft.Json;
using System.Text;

namespace RemotePCSuite.Model
{
    public class LoginInput : BaseInput
    {
        public LoginInput() : base()
        {
            // The defaults are os=1 and verify_2fa=0, so a freshly built input sends both values
            // unless the caller changes them.
            OS = 1;
            Verify2fa = 0;
        }

        [JsonProperty("username")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("device_name")]
        public string DeviceName { get; set; }

        [JsonProperty("os")]
        public int OS { get; set; }

        [JsonProperty("id")]
        public string ID { get; set; }

        [JsonProperty("verify_2fa")]
        public int Verify2fa { get; set; }

        [JsonProperty("host_description")]
        public string HostDescription { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        public override string ToString()
        {
            // Keys are written in a fixed order joined by "&", e.g.
            // "username=a&password=b&device_name=…&os=1&id=…&verify_2fa=0&host_description=…&version=…";
            // strings go through GetUrlEncodedString, while the two ints are written raw.
            StringBuilder loginInputBody = new StringBuilder();
            loginInputBody.AppendFormat("username={0}", GetUrlEncodedString(UserName));
            loginInputBody.Append("&");
            loginInputBody.AppendFormat("password={0}", GetUrlEncodedString(Password));
            loginInputBody.Append("&");
            loginInputBody.AppendFormat("device_name={0}", GetUrlEncodedString(DeviceName));
            loginInputBody.Append("&");
            loginInputBody.AppendFormat("os={0}", OS);
            loginInputBody.Append("&");
            loginInputBody.AppendFormat("id={0}", GetUrlEncodedString(ID));
            loginInputBody.Append("&");
            loginInputBody.AppendFormat("verify_2fa={0}", Verify2fa);
            loginInputBody.Append("&");
            loginInputBody.AppendFormat("host_description={0}", GetUrlEncodedString(HostDescription));
            loginInputBody.Append("&");
            loginInputBody.AppendFormat("version={0}", GetUrlEncodedString(Version));
            // AppendExtraParams runs last, after version, and this method adds no separator of its
            // own before it.
            AppendExtraParams(loginInputBody);

            return loginInputBody.ToString();
        }

        public override bool IsValid()
        {
            // Only username and password are required; whitespace-only values count as missing,
            // and the other fields are not checked.
            if (string.IsNullOrWhiteSpace(UserName))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(Password))
            {
                return false;
            }

            return true;
        }
    }
}
