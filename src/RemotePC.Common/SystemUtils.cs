/*
 * Reports the operating system version string given by the .NET runtime.
 */
using System;

namespace RemotePC.Common
{
    public static class SystemUtils
    {
        public static string GetOSVersion()
        {
            return Environment.OSVersion.VersionString;
        }
    }
}
