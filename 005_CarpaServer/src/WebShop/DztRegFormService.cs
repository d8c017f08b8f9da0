/*
 * Returns a configured web address for the DZT registration form, chosen by tag. Unknown tags or
 * missing settings get a fixed default.
 */
using System;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.WebShop
{
    public class DztRegFormService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 为DZT获取同时增加AppKey的URL
        /// <summary>
        /// 为DZT获取同时增加AppKey的URL
        /// </summary>
        /// <param name="tag">获取对应URL标识：387-配置大掌柜网上支付网址</param>
        [WebMethod, NeedSyncProxy]
        public string GetDZTUrl(int tag)
        {
            string url = String.Empty;
            switch (tag)
            {
                // Tag 387 reads DZTPaymentUrl from the data config and falls back to the default.
                case 387://网上支付开通地址
                    url = CommonService.App.DataConfig.GetValue<string>("DZTPaymentUrl", "http://www.vendor.example");
                    break;
                case 450://网上转账密码设置
                    // Tag 450 adds the app key as an appkey query parameter to DZTSetPasswordUrl,
                    // but only when both the key and the secret are set. Otherwise it returns the
                    // bare default.
                    if (string.IsNullOrEmpty(CommonService.App.Appkey) || string.IsNullOrEmpty(CommonService.App.AppSecret))
                        url = "http://www.vendor.example";
                    else
                    {
                        url = string.Format("{0}?appkey={1}", CommonService.App.DataConfig.GetValue<string>("DZTSetPasswordUrl", "http://www.vendor.example"), CommonService.App.Appkey);
                    }
                    break;
                default:
                    url = "http://www.vendor.example";
                    break;
            }

            return url;
        }
        #endregion
    }
}
