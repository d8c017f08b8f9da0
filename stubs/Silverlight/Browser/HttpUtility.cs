// Stands in for the Silverlight runtime: System.Windows.Browser's HttpUtility, the URL encoding
// of query values, handed on to the .NET Framework's WebUtility.
namespace System.Windows.Browser
{
    public static class HttpUtility
    {
        public static string UrlEncode(string value)
        {
            return System.Net.WebUtility.UrlEncode(value);
        }
    }
}
