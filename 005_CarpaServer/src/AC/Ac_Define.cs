/*
 * Defines fixed string constants for the accounting code: a host name, an IPv4 address, and two
 * other named strings.
 */
using Galbenia.Web.Script;

namespace CarpaServer.AC
{
    public sealed class Ac_Define
    {
		public const string graspUrl = "www.vendor.example";
		public const string vs = "REPLACE_WITH_SECRET";
		public const string wsh = "203.0.113.10";
        public const string uf = "upCustomerData1";
	}
}
