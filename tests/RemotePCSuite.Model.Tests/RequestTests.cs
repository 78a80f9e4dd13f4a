/*
 * Pins down the exact form body that each request model's ToString produces and which fields
 * IsValid insists on. Every expected form string ends with Extra, the product and OS versions.
 * Values are URL-encoded with lowercase hex and '+' for spaces, field order is fixed per model,
 * and some models also hand an object or array out through GetBody.
 */
using Newtonsoft.Json.Linq;
using RemotePC.Common;
using RemotePCSuite.Model;
using System;
using System.Collections.Generic;
using System.Web;
using Xunit;

namespace RemotePCSuite.Model.Tests
{
    public class RequestTests
    {
        /// <summary>
        /// Built the same way as ApplicationUtils.GetProductVersion and SystemUtils.GetOSVersion;
        /// only the OS version is encoded, since the runtime's version string contains spaces.
        /// </summary>
        private static readonly string Extra = "&p_version=" + typeof(ApplicationUtils).Assembly.GetName().Version
            + "&p_os_version=" + HttpUtility.UrlEncode(Environment.OSVersion.VersionString);

        [Fact]
        public void LoginBodyEncodesValuesAndEndsWithVersions()
        {
            var input = new LoginInput { UserName = "a@b.com", Password = "p&w d", DeviceName = "PC" };
            Assert.True(input.IsValid());
            // '@' becomes %40, '&' becomes %26 and the space becomes '+', so the password cannot
            // split into extra fields; os is fixed at 1 and verify_2fa is 0 for a plain login.
            Assert.Equal("username=a%40b.com&password=p%26w+d&device_name=PC&os=1&id=&verify_2fa=0&host_description=&version=" + Extra, input.ToString());
        }

        [Fact]
        public void TwoFactorBodiesCarryPasscodeOrResendType()
        {
            var verify = new Verify2FAPasscodeInput { UserName = "u", Password = "p", TwoFALoginType = "email", Passcode = "123456" };
            Assert.True(verify.IsValid());
            // Verifying sets verify_2fa to 1 and adds 2falogintype and passcode after the shared
            // login fields.
            Assert.Equal("username=u&password=p&device_name=&os=1&id=&verify_2fa=1&host_description=&version=&2falogintype=email&passcode=123456" + Extra, verify.ToString());

            var resend = new Resend2FAPasscodeInput { UserName = "u", Password = "p", ResendType = "sms" };
            Assert.True(resend.IsValid());
            // Resending sets verify_2fa to 2 and adds resendType after version.
            Assert.Equal("username=u&password=p&device_name=&os=1&id=&verify_2fa=2&host_description=&version=&resendType=sms" + Extra, resend.ToString());
        }

        [Fact]
        public void SsoBodies()
        {
            var token = new SsoTokenInput { Email = "a@b.com", ID = "7" };
            Assert.True(token.IsValid());
            Assert.Equal("email=a%40b.com&device_name=&os=1&id=7" + Extra, token.ToString());

            var login = new SsoLoginInput { UserName = "u", SsoToken = "t" };
            Assert.True(login.IsValid());
            // SsoToken is required by IsValid (see MissingRequiredField) yet does not appear in
            // this form body.
            Assert.Equal("username=u&device_name=&os=1&id=" + Extra, login.ToString());

            var verify = new SsoVerify2FAPasscodeInput { UserName = "u", AppPassword = "a", Passcode = "1" };
            Assert.True(verify.IsValid());
            Assert.Equal("username=u&app_password=a&device_name=&os=1&id=&verify_2fa=1&host_description=&version=&2falogintype=&passcode=1" + Extra, verify.ToString());

            var resend = new SsoResend2FAPasscodeInput { UserName = "u", AppPassword = "a", ResendType = "email" };
            Assert.True(resend.IsValid());
            // Unlike the non-SSO resend body, resendType here sits before host_description and
            // version, and app_password replaces password.
            Assert.Equal("username=u&app_password=a&device_name=&os=1&id=&verify_2fa=2&resendType=email&host_description=&version=" + Extra, resend.ToString());
        }

        /// <summary>
        /// Each entry leaves one required field absent or blank, so IsValid must return false. The
        /// second entry shows that a whitespace-only value counts as missing, and the HostDetails
        /// entries show that BrokerServer and Token are both required.
        /// </summary>
        public static TheoryData<BaseInput> MissingRequiredField => new TheoryData<BaseInput>
        {
            new LoginInput { Password = "p" },
            new LoginInput { UserName = "u", Password = " " },
            new Verify2FAPasscodeInput { UserName = "u" },
            new Resend2FAPasscodeInput { Password = "p" },
            new SsoTokenInput { ID = "7" },
            new SsoLoginInput { SsoToken = "t" },
            new SsoVerify2FAPasscodeInput { UserName = "u" },
            new SsoResend2FAPasscodeInput { AppPassword = "a" },
            new HostDetails { Username = "u", MachineId = "m", Token = "t" },
            new HostDetails { BrokerServer = "b", Username = "u", MachineId = "m" },
            new LogStartTimeInput { UserName = "u", HostName = "h", MachineID = "m" },
            new LogStartTimeInput { UserName = "u", HostName = "h", HostIP = "1" },
            new LogEndTimeInput { EndTime = "1" },
            new GetUserInput { Token = "t" },
            new GetGroupInput { ProxyTopic = "p" },
        };

        [Theory]
        [MemberData(nameof(MissingRequiredField))]
        public void IsValidRefusesAMissingRequiredField(BaseInput input)
        {
            Assert.False(input.IsValid());
        }

        [Fact]
        public void HostStatusBodySendsOptionalFieldsWhenSet()
        {
            var host = new HostDetails { BrokerServer = "b", Username = "u", MachineId = "m", Token = "t", ViewerIp = "1.2.3.4", ViewerLastSessionTime = "9", RemoteDataStatus = "on", Flag10 = "1", hostDataStatus = "online" };
            Assert.True(host.IsValid());
            // Optional fields follow the required three in this order; hostDataStatus is sent as
            // host_status, and BrokerServer, though required, is not part of the body.
            Assert.Equal("username=u&machine_id=m&token=t&viewer_ip=1.2.3.4&viewer_last_session_time=9&remotedata_status=on&flag10=1&host_status=online" + Extra, host.ToString());
        }

        [Fact]
        public void HostStatusBodyLeavesOutUnsetOptionalFields()
        {
            var host = new HostDetails { BrokerServer = "b", Username = "u", MachineId = "m", Token = "t", ViewerIp = " " };
            // A whitespace-only ViewerIp counts as unset, so viewer_ip is left out rather than
            // sent blank.
            Assert.Equal("username=u&machine_id=m&token=t" + Extra, host.ToString());
        }

        [Fact]
        public void SessionLogBodies()
        {
            var start = new LogStartTimeInput { UserName = "u", HostName = "h", MachineID = "m", HostIP = "1.2.3.4", StartTime = "10:00", ConnectionType = "p2p" };
            Assert.True(start.IsValid());
            // HostIP is sent last as host_public_ip, viewer_type is fixed at 1,
            // is_performance_session is 0, and ':' in the start time is encoded as %3a.
            Assert.Equal("username=u&host_name=h&viewer_ip=&viewer_type=1&start_time=10%3a00&host_machine_id=m&proxy_server=&latency=&connection_type=p2p&is_performance_session=0&host_public_ip=1.2.3.4" + Extra, start.ToString());

            var type = new LogConnectionTypeInput { SessionLogId = "42", ConnectionType = "relay", Username = "u" };
            // SessionLogId does not appear in this body, and is_performance_session is 1 here.
            Assert.Equal("connection_type=relay&is_performance_session=1&username=u" + Extra, type.ToString());

            var end = new LogEndTimeInput { LogSesionID = "42", EndTime = "11:00", SessionReconnectionLog = new SessionReconnectionLog() };
            Assert.True(end.IsValid());
            // The end-time model's body is an object, not a form string; when serialized, the
            // reconnection log appears as a nested object under rpcSessionReconnectionLog.
            JObject body = JObject.FromObject(end.GetBody());
            Assert.Equal("42", (string)body["log_session_id"]);
            Assert.Equal("11:00", (string)body["end_time"]);
            Assert.IsType<JObject>(body["rpcSessionReconnectionLog"]);

            var browser = new LogEndTimeBrowserInput { Token = "t", TokenOwner = "o", Username = "u", ConnectionId = "c", BrowserId = "b", SessionId = "s" };
            Assert.True(browser.IsValid());
            Assert.Equal("token=t&token_owner=o&username=u&connection_id=c&browser_id=b&session_id=s" + Extra, browser.ToString());
        }

        [Fact]
        public void SessionStartBodySendsTokenFieldsOnlyWhenSet()
        {
            var start = new LogStartTimeInput { UserName = "u", HostName = "h", MachineID = "m", HostIP = "1", Token = "t", TokenOwner = "o", HostMachineOwner_pt = "p" };
            // token, token_owner and host_machine_owner_pt are inserted between latency and
            // connection_type only when set; without them, latency is followed directly by
            // connection_type.
            Assert.Contains("&latency=&token=t&token_owner=o&host_machine_owner_pt=p&connection_type=", start.ToString());
        }

        [Fact]
        public void FileTransferLogSendsFormAndFiles()
        {
            var record = new FileTransferLogDetail { file_name = "a.txt", file_size = "10", host_ip = "1", host_name = "h", machine_id = "m", transferred_size = "5", transfer_status = "done", transfer_type = "upload", viewer_name = "v", viewer_type = "1" };
            // FileDetail.ToList wraps the records; the form string carries only session_id, token
            // and proxy_topic, while GetBody returns the file entries as an array.
            var log = new LogFileTransfer { SessionId = "s", Token = "t", ProxyTopic = "p", Files = FileDetail.ToList(new List<FileTransferLogDetail> { record }) };
            Assert.Equal("session_id=s&token=t&proxy_topic=p" + Extra, log.ToString());

            JToken file = Assert.Single(JArray.FromObject(log.GetBody()));
            Assert.True(JToken.DeepEquals(JObject.FromObject(record), file));
        }

        [Fact]
        public void AccountQueryBodies()
        {
            var user = new GetUserInput { Token = "t", ProxyTopic = "p/q" };
            Assert.True(user.IsValid());
            Assert.Equal("token=t&proxy_topic=p%2fq" + Extra, user.ToString());

            var group = new GetGroupInput { Token = "t", ProxyTopic = "p" };
            Assert.True(group.IsValid());
            Assert.Equal("token=t&proxy_topic=p" + Extra, group.ToString());
        }
    }
}
