/*
 * Wraps a successful reply whose message field holds JSON text, and turns it into typed objects or
 * a ResponseType. GetResponse and GetResponseList parse Message again on each call, and fall back
 * to an empty object or list when it is empty or will not parse.
 */
using Newtonsoft.Json;
using RemotePC.Common;
using System;
using System.Collections.Generic;

namespace RemotePCSuite.Model
{
    public class SuccessResponse : BaseResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        public override T GetResponse<T>()
        {
            if (!string.IsNullOrEmpty(Message))
            {
                try
                {
                    // Message is itself JSON text, so it is parsed a second time into T; a parse
                    // error is logged, and the empty new T() below is returned.
                    return JsonConvert.DeserializeObject<T>(Message);
                }
                catch (Exception ex)
                {
                    LogWriter.Error("Exception in Deserialize Json Object: " + ex.Message);
                }
            }

            return new T();
        }

        public override IList<T> GetResponseList<T>()
        {
            if (!string.IsNullOrEmpty(Message))
            {
                try
                {
                    // Expects Message to hold a JSON array; a single object or malformed text is
                    // logged and yields an empty list.
                    return JsonConvert.DeserializeObject<List<T>>(Message);
                }
                catch (Exception ex)
                {
                    LogWriter.Error("Exception in Deserialize Json Object: " + ex.Message);
                }
            }

            return new List<T>();
        }

        private string ReplaceFirst(string text, string search, string replace)
        {
            int pos = text.IndexOf(search);
            if (pos < 0)
            {
                return text;
            }

            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }

        public ResponseType GetResponseType()
        {
            if (string.IsNullOrEmpty(Message))
            {
                return ResponseType.EMPTY_DATA;
            }

            // Checks run in this order and the first match wins. Both sides are lowercased, so
            // case is ignored but spacing is not: {"desc":"Success"} gives LOGIN_DIRECT, while
            // {"desc": "Success"} with a space falls through to the later checks.
            if (Message.ToLower().Contains("\"desc\":\"2FA EMAIL Enabled\"".ToLower()))
            {
                return ResponseType.LOGIN_2FA_EMAIL;
            }

            if (Message.ToLower().Contains("\"desc\":\"2FA SMS Enabled\"".ToLower()))
            {
                return ResponseType.LOGIN_2FA_MOBILE;
            }

            if (Message.ToLower().Contains("\"desc\":\"2FA Google Authenticator\"".ToLower()))
            {
                return ResponseType.LOGIN_2FA_GOOGLE;
            }

            if (Message.ToLower().Contains("\"desc\":\"DISPLAY_TRUSTED_DEVICE_INFO\"".ToLower()))
            {
                return ResponseType.LOGIN_DISPLAY_TRUSTED_DEVICE;
            }

            if (Message.ToLower().Contains("\"desc\":\"success\"".ToLower()))
            {
                return ResponseType.LOGIN_DIRECT;
            }

            // This bare-token check catches trusted-device messages not written as "desc":"…"; the
            // exact desc form was already taken as LOGIN_DISPLAY_TRUSTED_DEVICE above.
            if (Message.ToLower().Contains("display_trusted_device_info".ToLower()))
            {
                return ResponseType.SSO_DISPLAY_TRUSTED_DEVICE;
            }

            if (Message.ToLower().Contains("2fa pref enabled".ToLower()))
            {
                return ResponseType.SSO_2FA_ENABLED;
            }

            // Needs both an email key and an ssoToken key; a message with only one of them falls
            // through to CANNOT_PARSE_DATA.
            if (Message.ToLower().Contains("\"email\":".ToLower()) && Message.ToLower().Contains("\"ssoToken\":".ToLower()))
            {
                return ResponseType.SSO_DIRECT;
            }

            return ResponseType.CANNOT_PARSE_DATA;
        }
    }
}
