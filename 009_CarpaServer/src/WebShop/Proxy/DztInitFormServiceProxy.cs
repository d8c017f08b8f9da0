/*******************************************************************************
*** 文 件 名 : DztInitFormServiceProxy.cs
*** 功能描述 : 一账通基础信息初始化服务适配程序
            (服务路径：CarpaServer/CarpaServer.WebShop.DztInitFormService.ajax)
*** 完成日期 : 2022-11-18 14:15:01
*** 版    本 : v1.0
*******************************************************************************/

using System.Collections.Generic;
using System.Collections;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WebShop.Proxy
{
    /// <summary>
    /// Proxy for the DztInitFormService path with upload and logistics calls, each offered in a
    /// callback form and a blocking form.
    /// </summary>
    public class DztInitFormServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The path given to the base constructor is where all four methods below send their
        /// requests.
        /// </summary>
        public DztInitFormServiceProxy()
            : base("CarpaServer/CarpaServer.WebShop.DztInitFormService.ajax")
        {
        }
        /// <summary>
        /// 对传入类型的数据进行上传
        /// </summary>
        /// <param name="basetype">实体类型</param>
        /// <param name="lstSelectedData">选中数据</param>
        /// <param name="onSuccess"></param>
        public void UploadBaseInfo(string basetype, System.Collections.IList lstSelectedData, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // basetype and the list of selected rows are sent together in one request, and the
            // string reply goes to onSuccess.
            this.Invoke<string>("UploadBaseInfo", new HashObject("basetype"
                , basetype, "lstSelectedData"
                    , lstSelectedData)
                , onSuccess, null);
        }
        public string UploadBaseInfo(string basetype, System.Collections.IList lstSelectedData)
        {
            // Blocking form of the upload; the string returned by Invoke is passed straight back
            // to the caller.
            return this.Invoke<string>("UploadBaseInfo", new HashObject("basetype"
                , basetype, "lstSelectedData"
                    , lstSelectedData));
        }
        /// <summary>
        /// 获取门店物流信息
        /// </summary>
        /// <param name="onSuccess"></param>
        public void GetEshopLogistics(WebServiceSucceedEventHandler<string> onSuccess)
        {
            // No arguments are sent, and the reply reaches onSuccess typed as a plain string
            // rather than a structured object.
            this.Invoke<string>("GetEshopLogistics", new HashObject()
                , onSuccess, null);
        }
        public string GetEshopLogistics()
        {
            // Blocking form of the same empty request, returning that string.
            return this.Invoke<string>("GetEshopLogistics", new HashObject());
        }
    }
}
