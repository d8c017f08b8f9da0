/*
 * Three proxy classes each pass a fixed ajax service path to the PageServiceProxy base constructor
 * and add no members; warning 1591, for missing XML documentation, is disabled around them.
 */
#pragma warning disable 1591

namespace CarpaServer.Tray.Proxy
{
	public class GetVirtualDirectoryProxy : global::Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// Each path combines the CarpaServer prefix, the service's namespace-qualified name and
		/// the ajax suffix.
		/// </summary>
		public GetVirtualDirectoryProxy() : base(@"CarpaServer/CarpaServer.Tray.GetVirtualDirectory.ajax")
		{
		}
	}
}
namespace CarpaServer.Vch.Proxy
{
	public class CarpaPage1ServiceProxy : global::Carpa.Net.PageServiceProxy
	{
		public CarpaPage1ServiceProxy() : base(@"CarpaServer/CarpaServer.Vch.CarpaPage1Service.ajax")
		{
		}
	}
}
namespace CarpaServer.WdShop.Proxy
{
	public class ProductInfoSyncQueryServiceProxy : global::Carpa.Net.PageServiceProxy
	{
		public ProductInfoSyncQueryServiceProxy() : base(@"CarpaServer/CarpaServer.WdShop.ProductInfoSyncQueryService.ajax")
		{
		}
	}
}
#pragma warning restore 1591
