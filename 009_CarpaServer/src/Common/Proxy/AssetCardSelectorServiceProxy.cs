/*
 * Proxy for the AssetCardSelectorService endpoint. GetAssetCardAll sends pageParams nested under
 * its own key and returns the IList result only through onSuccess, in the same shape as
 * GetPtypeAll's selector call.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common;

namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// 资金卡券FilterSelector数据源
	/// </summary>
	public class AssetCardSelectorServiceProxy : PageServiceProxy
	{
		public AssetCardSelectorServiceProxy()
			: base("CarpaServer/CarpaServer.Common.AssetCardSelectorService.ajax")
		{
		}

		public void GetAssetCardAll(IHashObject pageParams, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("GetAssetCardAll", new HashObject(new string[1]{"pageParams"}, new object[1]{pageParams}), onSuccess);
		}

	}
}
