/*
 * Lists the outcomes SuccessResponse.GetResponseType picks from a message: generic states,
 * password-login steps and SSO-login steps.
 */
namespace RemotePCSuite.Model
{
    public enum ResponseType
    {
        // common
        SUCCESS,
        CANNOT_PARSE_DATA,
        EMPTY_DATA,

        // login
        LOGIN_DIRECT,
        LOGIN_DISPLAY_TRUSTED_DEVICE,
        LOGIN_2FA_EMAIL,
        LOGIN_2FA_MOBILE,
        LOGIN_2FA_GOOGLE,

        // SSO
        SSO_DIRECT,
        SSO_DISPLAY_TRUSTED_DEVICE,
        SSO_2FA_ENABLED
    }
}
