/*
 * Extends the SSO login input to submit a second-factor passcode. It adds the app password, the
 * login type and the passcode, and writes the whole request as a URL-encoded form body. Username,
 * device name, os and id come from the inherited SsoLoginInput.
 */
using Newtonsoft.Json;
using System.Text;

namespace RemotePCSuite.Model
{
    public class SsoVerify2FAPasscodeInput : SsoLoginInput
    {
        public SsoVerify2FAPasscodeInput() : base()
        {
            // This is set after the base constructor runs, so verify_2fa=1 marks the request as
            // the passcode check.
            Verify2fa = 1;
        }

        [JsonProperty("app_password")]
        public string AppPassword { get; set; }

        [JsonProperty("verify_2fa")]
        public int Verify2fa { get; set; }

        [JsonProperty("2falogintype")]
        public string TwoFALoginType { get; set; }

        [JsonProperty("passcode")]
        public string Passcode { get; set; }

        [JsonProperty("host_description")]
        public string HostDescription { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        public override string ToString()
        {
            // Uses the same key order as the plain login body, with app_password in place of
            // password and with 2falogintype and then passcode appended, e.g.
            // "…&version=…&2falogintype=…&passcode=123456"; strings are URL-encoded, while os and
            // verify_2fa are written as raw ints.
            StringBuilder loginInputBody = new StringBuilder();
            loginInputBody.AppendFormat("username={0}", GetUrlEncodedString(UserName));
            loginInputBody.Append("&");
            loginInputBody.AppendFormat("app_password={0}", GetUrlEncodedString(AppPassword));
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
            loginInputBody.Append("&");
            loginInputBody.AppendFormat("2falogintype={0}", GetUrlEncodedString(TwoFALoginType));
            loginInputBody.Append("&");
            loginInputBody.AppendFormat("passcode={0}", GetUrlEncodedString(Passcode));
            // AppendExtraParams runs only after passcode, so any extra keys follow all the fixed
            // fields.
            AppendExtraParams(loginInputBody);

            return loginInputBody.ToString();
        }

        public override bool IsValid()
        {
            // Requires only the username and the app password; an empty Passcode or TwoFALoginType
            // still passes.
            if (string.IsNullOrWhiteSpace(UserName))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(AppPassword))
            {
                return false;
            }

            return true;
        }
    }
}
