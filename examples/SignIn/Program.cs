/*
 * Builds a login request from the first two arguments, checks it and prints its form body, then
 * reads a saved JSON reply from the file named by the third. A failed reply is read again as an
 * error reply so its description can be printed. A successful one is classified, and for a direct
 * login or an email or SMS two-factor step its key fields are printed.
 */
using Newtonsoft.Json;
using RemotePCSuite.Model;
using System;
using System.IO;

namespace SignIn
{
    // Usage: SignIn USERNAME PASSWORD REPLY_FILE
    public class Program
    {
        public static int Main(string[] args)
        {
            // With fewer than three arguments this throws IndexOutOfRangeException before any
            // validation message.
            LoginInput input = new LoginInput { UserName = args[0], Password = args[1] };
            if (!input.IsValid())
            {
                Console.WriteLine("Username and password are required.");
                return 1;
            }
            Console.WriteLine(input.ToString());

            string replyText = File.ReadAllText(args[2]);
            SuccessResponse reply = JsonConvert.DeserializeObject<SuccessResponse>(replyText);
            if (!reply.IsSuccess())
            {
                Console.WriteLine(JsonConvert.DeserializeObject<ErrorResponse>(replyText).GetErrorDescription());
                return 0;
            }

            ResponseType type = reply.GetResponseType();
            Console.WriteLine(type);
            if (type == ResponseType.LOGIN_DIRECT)
            {
                LoginDirectResponse login = reply.GetResponse<LoginDirectResponse>();
                Console.WriteLine("{0} {1}", login.UserName, login.PlanDesc);
            }
            else if (type == ResponseType.LOGIN_2FA_EMAIL)
            {
                Console.WriteLine(reply.GetResponse<Login2FAResponse>().MaskEmail);
            }
            else if (type == ResponseType.LOGIN_2FA_MOBILE)
            {
                Console.WriteLine(reply.GetResponse<Login2FAResponse>().MaskPhone);
            }
            return 0;
        }
    }
}
