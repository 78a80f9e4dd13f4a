namespace RemotePC.Common
{
    public static class ApplicationUtils
    {
        // The whole suite is built with one version, so this assembly's version is the product's.
        public static string GetProductVersion()
        {
            // The request tests expect exactly this string as the p_version value.
            return typeof(ApplicationUtils).Assembly.GetName().Version.ToString();
        }
    }
}
