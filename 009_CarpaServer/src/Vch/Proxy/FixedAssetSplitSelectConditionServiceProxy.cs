using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.Vch.FixedAssetSplitSelectConditionService
    /// </summary>
    public class FixedAssetSplitSelectConditionServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public FixedAssetSplitSelectConditionServiceProxy() : base("CarpaServer/CarpaServer.Vch.FixedAssetSplitSelectConditionService.ajax")
        {
        }
        /// <summary>
        /// Web Method 定义：public IHashObject getVerifyID(String stypeid)
        /// </summary>
        public void getVerifyID(String stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
			// This overload returns at once and delivers the IHashObject later through onSuccess.
			this.Invoke("getVerifyID", new HashObject(new String[] { "stypeid" }, new Object[] { stypeid }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public IHashObject getVerifyID(String stypeid)
        /// </summary>
        public IHashObject getVerifyID(String stypeid)
        {
			// This overload does not take a callback. The caller waits for the result, which is
			// returned directly as an IHashObject.
			return this.Invoke<IHashObject>("getVerifyID", new HashObject(new String[] { "stypeid" }, new Object[] { stypeid }));
        }

    }
}
