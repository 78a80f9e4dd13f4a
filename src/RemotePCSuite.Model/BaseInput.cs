/*
 * Base for request models that render themselves as URL-encoded query strings, with overridable
 * validation, an optional request body and shared product and OS version pairs.
 */
using RemotePC.Common;
using System.Text;
using System.Web;

namespace RemotePCSuite.Model
{
    public class BaseInput
    {
        public BaseInput()
        {
        }

        public virtual bool IsValid()
        {
            return true;
        }

        public virtual string GetUrlEncodedString(string input)
        {
            // Null or empty input gives an empty value instead of being encoded.
            if (!string.IsNullOrEmpty(input))
            {
                return HttpUtility.UrlEncode(input);
            }

            return string.Empty;
        }

        public virtual object GetBody()
        {
            return null;
        }

        public void AppendExtraParams(StringBuilder result)
        {
            // The & is added only after existing pairs, so an empty builder starts directly with
            // p_version.
            if (result.Length > 0)
            {
                result.Append("&");
            }

            result.AppendFormat("p_version={0}", GetUrlEncodedString(ApplicationUtils.GetProductVersion()));
            result.Append("&");
            result.AppendFormat("p_os_version={0}", GetUrlEncodedString(SystemUtils.GetOSVersion()));
        }
    }
}
