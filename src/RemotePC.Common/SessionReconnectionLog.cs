namespace RemotePC.Common
{
    // Sent inside LogEndTimeInput as "rpcSessionReconnectionLog".
    public class SessionReconnectionLog
    {
    }
}
