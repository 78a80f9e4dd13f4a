/*
 * Request and response models for single sign-on login. SsoLoginInput and SsoTokenInput send the
 * device identity with os defaulting to 1. SsoResend2FAPasscodeInput extends the verify input,
 * sets verify_2fa to 2, adds a resend type and sends an app password instead of a password. The
 * response types add email, SSO token or app password fields to base responses.
 */
using Newtonsoft.Json;
using System.Text;

namespace RemotePCSuite.Model
{
    public class SsoResend2FAPasscodeInput : SsoVerify2FAPasscodeInput
    {
        /// <summary>
        /// UserName, AppPassword, DeviceName, OS, ID, HostDescription and Version come from the
        /// base class. This constructor sets Verify2fa to 2 after the base constructor has run.
        /// </summary>
        public SsoResend2FAPasscodeInput()
        {
            Verify2fa = 2;
        }

        [JsonProperty("resendType")]
        public string ResendType { get; set; }

        /// <summary>
        /// Here resendType comes before host_description and version, unlike in
        /// Resend2FAPasscodeInput. The os and verify_2fa values are written without URL encoding.
        /// </summary>
        public override string ToString()
        {
            var result = new StringBuilder();
            result.AppendFormat("username={0}", GetUrlEncodedString(UserName));
            result.Append("&");
            result.AppendFormat("app_password={0}", GetUrlEncodedString(AppPassword));
            result.Append("&");
            result.AppendFormat("device_name={0}", GetUrlEncodedString(DeviceName));
            result.Append("&");
            result.AppendFormat("os={0}", OS);
            result.Append("&");
            result.AppendFormat("id={0}", GetUrlEncodedString(ID));
            result.Append("&");
            result.AppendFormat("verify_2fa={0}", Verify2fa);
            result.Append("&");
            result.AppendFormat("resendType={0}", GetUrlEncodedString(ResendType));
            result.Append("&");
            result.AppendFormat("host_description={0}", GetUrlEncodedString(HostDescription));
            result.Append("&");
            result.AppendFormat("version={0}", GetUrlEncodedString(Version));
            AppendExtraParams(result);
            return result.ToString();
        }

        /// <summary>
        /// Only the user name and app password are required, so an empty resend type passes and is
        /// sent as resendType=.
        /// </summary>
        public override bool IsValid()
        {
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

    /// <summary>
    /// Extends the 2FA login reply with the app_password field.
    /// </summary>
    public class Sso2FAEnabledResponse : Login2FAResponse
    {
        [JsonProperty("app_password")]
        public string AppPassword { get; set; }
    }

    public class SsoLoginInput : BaseInput
    {
        public SsoLoginInput()
        {
            // OS defaults to 1 and is written as a plain integer.
            OS = 1;
        }

        /// <summary>
        /// SsoToken has a JSON name, but ToString leaves it out of the query.
        /// </summary>
        [JsonProperty("ssoToken")]
        public string SsoToken { get; set; }

        [JsonProperty("username")]
        public string UserName { get; set; }

        [JsonProperty("device_name")]
        public string DeviceName { get; set; }

        [JsonProperty("os")]
        public int OS { get; set; }

        [JsonProperty("id")]
        public string ID { get; set; }

        /// <summary>
        /// Writes four pairs in a fixed order; a null ID gives id= instead of being skipped.
        /// </summary>
        public override string ToString()
        {
            var result = new StringBuilder();
            result.AppendFormat("username={0}", GetUrlEncodedString(UserName));
            result.Append("&");
            result.AppendFormat("device_name={0}", GetUrlEncodedString(DeviceName));
            result.Append("&");
            result.AppendFormat("os={0}", OS);
            result.Append("&");
            result.AppendFormat("id={0}", GetUrlEncodedString(ID));
            AppendExtraParams(result);
            return result.ToString();
        }

        /// <summary>
        /// Only UserName is required, so DeviceName and ID may be empty.
        /// </summary>
        public override bool IsValid()
        {
            if (string.IsNullOrWhiteSpace(UserName))
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Reuses LoginTrustedDeviceResponse unchanged, so only the desc field is read.
    /// </summary>
    public class SsoTrustedDeviceResponse : LoginTrustedDeviceResponse
    {
    }

    /// <summary>
    /// Adds email and ssoToken to the base success reply.
    /// </summary>
    public class SsoDirectResponse : SuccessResponse
    {
        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("ssoToken")]
        public string SsoToken { get; set; }
    }

    public class SsoTokenInput : BaseInput
    {
        /// <summary>
        /// Uses the same OS default of 1 as SsoLoginInput.
        /// </summary>
        public SsoTokenInput()
        {
            OS = 1;
        }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("device_name")]
        public string DeviceName { get; set; }

        [JsonProperty("os")]
        public int OS { get; set; }

        [JsonProperty("id")]
        public string ID { get; set; }

        /// <summary>
        /// Email takes the place of username as the identifying pair, and all four pairs are always
        /// present.
        /// </summary>
        public override string ToString()
        {
            var result = new StringBuilder();
            result.AppendFormat("email={0}", GetUrlEncodedString(Email));
            result.Append("&");
            result.AppendFormat("device_name={0}", GetUrlEncodedString(DeviceName));
            result.Append("&");
            result.AppendFormat("os={0}", OS);
            result.Append("&");
            result.AppendFormat("id={0}", GetUrlEncodedString(ID));
            AppendExtraParams(result);
            return result.ToString();
        }

        /// <summary>
        /// Email is the only required field.
        /// </summary>
        public override bool IsValid()
        {
            if (string.IsNullOrWhiteSpace(Email))
            {
                return false;
            }
            return true;
        }
    }
}
