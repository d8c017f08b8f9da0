using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// CarpaServer.Common.AssetStorageLocationSelectorServiceProxy
	/// </summary>
	public class AssetStorageLocationSelectorServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// AssetStorageLocationSelectorServiceProxy类的构造函数
		/// </summary>
		public AssetStorageLocationSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.AssetStorageLocationSelectorService.ajax") { }
	}
}
