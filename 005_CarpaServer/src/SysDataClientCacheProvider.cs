/*
 * Supplies SysData.Data as the client cache data named "sysdata".
 */
using Galbenia.Web.Script;

namespace CarpaServer
{
	public class SysDataClientCacheProvider  : IClientCacheProvider
	{
		public const string CacheName = "sysdata";

		public object GetData()
		{
			return SysData.Data;
		}
	}
}
