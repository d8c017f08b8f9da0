/*
 * Binds PageServiceProxy to the FixedAssetSplitAddService endpoint without adding any calls of its
 * own.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy
{
	public class FixedAssetSplitAddServiceProxy : PageServiceProxy
	{
		public FixedAssetSplitAddServiceProxy() : base("CarpaServer/CarpaServer.Vch.FixedAssetSplitAddService.ajax")
		{
		}
	}
}
