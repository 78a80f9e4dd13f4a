/*
 * Password-based two-factor login requests and the trusted-device reply. Both inputs extend
 * LoginInput and fix verify_2fa in their constructors: 2 for a passcode resend and 1 for
 * verification. Each then writes the login fields, that flag and its own extra pairs as a query
 * string, and each needs a user name and password to be valid.
 */
using Newtonsoft.Json;
using System.Text;

namespace RemotePCSuite.Model
{
    public class Resend2FAPasscodeInput : LoginInput
    {
        /// <summary>
        /// The base constructor runs first and then Verify2fa is set to 2, so any base default is
        /// replaced.
        /// </summary>
        public Resend2FAPasscodeInput()
        {
            Verify2fa = 2;
        }

        [JsonProperty("resendType")]
        public string ResendType { get; set; }

        /// <summary>
        /// resendType comes last, after host_description and version, just before the shared
        /// version pairs.
        /// </summary>
        public override string ToString()
        {
            var result = new StringBuilder();
            result.AppendFormat("username={0}", GetUrlEncodedString(UserName));
            result.Append("&");
            result.AppendFormat("password={0}", GetUrlEncodedString(Password));
            result.Append("&");
            result.AppendFormat("device_name={0}", GetUrlEncodedString(DeviceName));
            result.Append("&");
            // The os and verify_2fa values are written without URL encoding.
            result.AppendFormat("os={0}", OS);
            result.Append("&");
            result.AppendFormat("id={0}", GetUrlEncodedString(ID));
            result.Append("&");
            result.AppendFormat("verify_2fa={0}", Verify2fa);
            result.Append("&");
            result.AppendFormat("host_description={0}", GetUrlEncodedString(HostDescription));
            result.Append("&");
            result.AppendFormat("version={0}", GetUrlEncodedString(Version));
            result.Append("&");
            result.AppendFormat("resendType={0}", GetUrlEncodedString(ResendType));
            AppendExtraParams(result);
            return result.ToString();
        }

        /// <summary>
        /// Password is checked but ResendType is not, so an empty resend type still passes and is
        /// sent as resendType=.
        /// </summary>
        public override bool IsValid()
        {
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

    public class Verify2FAPasscodeInput : LoginInput
    {
        /// <summary>
        /// Sets Verify2fa to 1 after the base constructor, so the query carries verify_2fa=1.
        /// </summary>
        public Verify2FAPasscodeInput()
        {
            Verify2fa = 1;
        }

        /// <summary>
        /// Serialized as 2falogintype in both the JSON and the query.
        /// </summary>
        [JsonProperty("2falogintype")]
        public string TwoFALoginType { get; set; }

        [JsonProperty("passcode")]
        public string Passcode { get; set; }

        public override string ToString()
        {
            var result = new StringBuilder();
            result.AppendFormat("username={0}", GetUrlEncodedString(UserName));
            result.Append("&");
            result.AppendFormat("password={0}", GetUrlEncodedString(Password));
            result.Append("&");
            result.AppendFormat("device_name={0}", GetUrlEncodedString(DeviceName));
            result.Append("&");
            result.AppendFormat("os={0}", OS);
            result.Append("&");
            result.AppendFormat("id={0}", GetUrlEncodedString(ID));
            result.Append("&");
            result.AppendFormat("verify_2fa={0}", Verify2fa);
            result.Append("&");
            result.AppendFormat("host_description={0}", GetUrlEncodedString(HostDescription));
            result.Append("&");
            result.AppendFormat("version={0}", GetUrlEncodedString(Version));
            result.Append("&");
            // Passcode is written last, after the login type. IsValid checks neither, so a blank
            // passcode is sent as passcode=.
            result.AppendFormat("2falogintype={0}", GetUrlEncodedString(TwoFALoginType));
            result.Append("&");
            result.AppendFormat("passcode={0}", GetUrlEncodedString(Passcode));
            AppendExtraParams(result);
            return result.ToString();
        }

        public override bool IsValid()
        {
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

    /// <summary>
    /// Holds the desc text of a trusted-device reply; SsoTrustedDeviceResponse reuses it.
    /// </summary>
    public class LoginTrustedDeviceResponse
    {
        [JsonProperty("desc")]
        public string Desc { get; set; }
    }
}
