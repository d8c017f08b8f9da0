/*
 * Proxy for the AcAssetBusinessTypeSelectorService endpoint. GetPtypeAll forwards the selector's
 * pageParams map under one key and passes the returned IList to onSuccess. No overload returns the
 * list directly.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common;

namespace CarpaServer.Common.Proxy
{
	/// <summary>
	/// 往来核销业务类型选择器服务
	/// </summary>
	public class AcAssetBusinessTypeSelectorServiceProxy : PageServiceProxy
	{
		public AcAssetBusinessTypeSelectorServiceProxy()
			: base("CarpaServer/CarpaServer.Common.AcAssetBusinessTypeSelectorService.ajax")
		{
		}

		public void GetPtypeAll(IHashObject pageParams, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("GetPtypeAll", new HashObject(new string[1]{"pageParams"}, new object[1]{pageParams}), onSuccess);
		}

	}
}
