/*
 * Checks how reply envelopes are read: success status, sorting of the sign-in message into a
 * ResponseType, mapping of message fields onto each reply model, the empty results and log lines
 * for unusable messages, and error descriptions. Most replies are built with Reply, which stores
 * the message in the envelope as a JSON string, so it is parsed a second time when a model is
 * read.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RemotePCSuite.Model;
using System;
using System.IO;
using Xunit;

namespace RemotePCSuite.Model.Tests
{
    public class ResponseTests
    {
        /// <summary>
        /// A string argument becomes the message text unchanged, so tests can pass empty or
        /// malformed text; any other object is serialized first, e.g. new { ssoToken = "t" } gives
        /// a message holding the text {"ssoToken":"t"}.
        /// </summary>
        private static SuccessResponse Reply(object message)
        {
            return JsonConvert.DeserializeObject<SuccessResponse>(JsonConvert.SerializeObject(new { status = "OK", code = 200, message = message is string text ? text : JsonConvert.SerializeObject(message) }));
        }

        /// <summary>
        /// Classification goes by content: empty text gives EMPTY_DATA, desc values pick the login
        /// kinds, a status of display_trusted_device_info or desc "2FA pref enabled" with
        /// app_password pick SSO kinds, email plus ssoToken gives SSO_DIRECT, and email alone
        /// cannot be parsed.
        /// </summary>
        [Theory]
        [InlineData("", ResponseType.EMPTY_DATA)]
        [InlineData("{\"desc\":\"2FA EMAIL Enabled\",\"maskEmail\":\"a***@b.com\"}", ResponseType.LOGIN_2FA_EMAIL)]
        [InlineData("{\"desc\":\"2FA SMS Enabled\"}", ResponseType.LOGIN_2FA_MOBILE)]
        [InlineData("{\"desc\":\"2FA Google Authenticator\"}", ResponseType.LOGIN_2FA_GOOGLE)]
        [InlineData("{\"desc\":\"DISPLAY_TRUSTED_DEVICE_INFO\"}", ResponseType.LOGIN_DISPLAY_TRUSTED_DEVICE)]
        [InlineData("{\"desc\":\"Success\",\"username\":\"u\"}", ResponseType.LOGIN_DIRECT)]
        [InlineData("{\"status\":\"display_trusted_device_info\"}", ResponseType.SSO_DISPLAY_TRUSTED_DEVICE)]
        [InlineData("{\"desc\":\"2FA pref enabled\",\"app_password\":\"a\"}", ResponseType.SSO_2FA_ENABLED)]
        [InlineData("{\"email\":\"a@b.com\",\"ssoToken\":\"t\"}", ResponseType.SSO_DIRECT)]
        [InlineData("{\"email\":\"a@b.com\"}", ResponseType.CANNOT_PARSE_DATA)]
        public void ClassifiesSignInReply(string message, ResponseType expected)
        {
            Assert.Equal(expected, Reply(message).GetResponseType());
        }

        [Fact]
        public void ReadsLoginDirectReply()
        {
            // The envelope is written by hand here: message holds escaped JSON text, and
            // hosts_allowed arrives as a number that maps to the integer HostsAllowed.
            SuccessResponse reply = JsonConvert.DeserializeObject<SuccessResponse>(
                "{\"status\":\"OK\",\"code\":200,\"message\":\"{\\\"desc\\\":\\\"success\\\",\\\"username\\\":\\\"u@b.com\\\",\\\"plan_desc\\\":\\\"Team\\\",\\\"hosts_allowed\\\":10,\\\"proxy_topic\\\":\\\"pt\\\"}\"}");
            Assert.True(reply.IsSuccess());
            Assert.Equal(200, reply.Code);
            LoginDirectResponse login = reply.GetResponse<LoginDirectResponse>();
            Assert.Equal("u@b.com", login.UserName);
            Assert.Equal("Team", login.PlanDesc);
            Assert.Equal(10, login.HostsAllowed);
            Assert.Equal("pt", login.ProxyTopic);
        }

        [Theory]
        [InlineData("{\"status\":\"ok\"}", true)]
        [InlineData("{\"status\":\"ERROR\"}", false)]
        [InlineData("{\"code\":200}", false)]
        public void IsSuccessOnlyForStatusOk(string json, bool expected)
        {
            // Lowercase "ok" passes, so the status comparison ignores case; a code of 200 without
            // a status is not success.
            Assert.Equal(expected, JsonConvert.DeserializeObject<BaseResponse>(json).IsSuccess());
        }

        [Fact]
        public void ReadsEachReplyModel()
        {
            // MaskPhone is read from maskPhoneNum.
            Assert.Equal("a***@b.com", Reply(new { maskEmail = "a***@b.com", maskPhoneNum = "***12" }).GetResponse<Login2FAResponse>().MaskEmail);
            Assert.Equal("***12", Reply(new { maskPhoneNum = "***12" }).GetResponse<Login2FAResponse>().MaskPhone);
            Assert.Equal("ap", Reply(new { desc = "2FA pref enabled", app_password = "ap" }).GetResponse<Sso2FAEnabledResponse>().AppPassword);
            SsoDirectResponse sso = Reply(new { email = "a@b.com", ssoToken = "t" }).GetResponse<SsoDirectResponse>();
            Assert.Equal("t", sso.SsoToken);
            Assert.Equal("DISPLAY_TRUSTED_DEVICE_INFO", Reply(new { desc = "DISPLAY_TRUSTED_DEVICE_INFO" }).GetResponse<LoginTrustedDeviceResponse>().Desc);
            Assert.Equal("42", Reply(new { log_session_id = "42" }).GetResponse<LogStartTimeResponse>().LogSesionID);
            // The help-desk start reply takes its session ID from unique_id rather than
            // log_session_id.
            Assert.Equal("43", Reply(new { unique_id = "43" }).GetResponse<LogStartTimeHelpDeskResponse>().LogSesionID);

            // userComputerSettings is a nested object mapped onto ComputerSettings.
            UserTypeResponse user = Reply(new { user_type_info = "admin", userComputerSettings = new { file_transfer = "1", session_recording = "0" } }).GetResponse<UserTypeResponse>();
            Assert.Equal("admin", user.UserTypeInfo);
            Assert.Equal("1", user.ComputerSettings.FileTransfer);
            Assert.Equal("0", user.ComputerSettings.SessionRecording);

            // GetResponseList reads a message holding a JSON array; create_date needs a long.
            GroupResponse group = Assert.Single(Reply(new[] { new { team_id = "g1", team_name = "Ops", create_date = 1700000000000L, team_computer = 3 } }).GetResponseList<GroupResponse>());
            Assert.Equal("Ops", group.TeamName);
            Assert.Equal(1700000000000L, group.CreateDate);
            Assert.Equal(3, group.TeamComputer);
        }

        [Fact]
        public void MessageThatIsNotJsonIsLoggedAndGivesEmptyResult()
        {
            // The log is deleted first, so the line count below covers only this test's failures.
            string log = Path.Combine(AppContext.BaseDirectory, "RemotePC.log");
            File.Delete(log);
            SuccessResponse reply = Reply("not json");

            // Text that cannot be parsed gives a new empty model rather than null, and an empty
            // list; each failed parse writes one ERROR line, hence two lines.
            LoginDirectResponse login = reply.GetResponse<LoginDirectResponse>();
            Assert.NotNull(login);
            Assert.Null(login.UserName);
            Assert.Empty(reply.GetResponseList<GroupResponse>());

            string[] lines = File.ReadAllLines(log);
            Assert.Equal(2, lines.Length);
            Assert.All(lines, line => Assert.Contains(" ERROR Exception in Deserialize Json Object: ", line));
        }

        [Fact]
        public void EmptyMessageGivesEmptyResult()
        {
            // Empty text also gives an empty model and an empty list.
            SuccessResponse reply = Reply("");
            Assert.Null(reply.GetResponse<LoginDirectResponse>().UserName);
            Assert.Empty(reply.GetResponseList<GroupResponse>());
        }

        [Fact]
        public void JsonReplyKeepsMessageAsObject()
        {
            // In the JSON reply model, message is a JSON object rather than a string, so it is
            // indexed directly.
            SuccessJsonResponse reply = JsonConvert.DeserializeObject<SuccessJsonResponse>("{\"status\":\"OK\",\"message\":{\"count\":2}}");
            Assert.True(reply.IsSuccess());
            Assert.Equal(2, (int)reply.Message["count"]);
        }

        [Fact]
        public void ErrorReplyGivesFirstDescription()
        {
            ErrorResponse error = JsonConvert.DeserializeObject<ErrorResponse>(
                "{\"status\":\"ERROR\",\"code\":401,\"errorsCount\":2,\"errors\":[{\"description\":\"Invalid credentials\"},{\"description\":\"Other\"}]}");
            Assert.False(error.IsSuccess());
            // Only the first entry's description is returned.
            Assert.Equal("Invalid credentials", error.GetErrorDescription());
        }

        [Theory]
        [InlineData("{\"status\":\"ERROR\",\"errors\":[]}")]
        [InlineData("{\"status\":\"ERROR\"}")]
        public void ErrorReplyWithoutErrorsGivesEmptyDescription(string json)
        {
            // An empty or missing errors list yields string.Empty, not null.
            Assert.Equal(string.Empty, JsonConvert.DeserializeObject<ErrorResponse>(json).GetErrorDescription());
        }
    }
}
