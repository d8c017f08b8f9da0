/*******************************************************************************
*** 文 件 名 : SizeGroupEditServiceProxy.cs
*** 功能描述 : 编辑页面表单服务适配程序
            (服务路径：CarpaServer/CarpaServer.Base.SizeGroupEditService.ajax)
*** 完成日期 : 2022-11-18 14:16:49
*** 版    本 : v1.0
*******************************************************************************/

using System.Collections.Generic;
using System.Collections;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy for the SizeGroupEditService path, with a code-existence check in callback and
    /// returning forms plus a save call.
    /// </summary>
    public class SizeGroupEditServiceProxy : PageServiceProxy
    {
        public SizeGroupEditServiceProxy()
            : base("CarpaServer/CarpaServer.Base.SizeGroupEditService.ajax")
        {
        }
        /// <summary>
        /// 判断编码是否存在
        /// </summary>
        /// <param name="onSuccess"></param>
        public void ExistsUserCode(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The caller's obj is nested under the single key "obj". The reply is an IHashObject
            // rather than a bool, so the result is whatever object the service sends back.
            this.Invoke<IHashObject>("ExistsUserCode", new HashObject("obj", obj )
                , onSuccess, null);
        }
        public IHashObject ExistsUserCode(IHashObject obj)
        {
            // Returning form of the same request; the IHashObject comes straight back from Invoke.
            return this.Invoke<IHashObject>("ExistsUserCode", new HashObject("obj", obj));
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="onSuccess"></param>
        public void Save(IList listdata, IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
            // Sends the listdata list and the data object together in one request, and the int
            // reply is given to onSuccess.
            this.Invoke<int>("Save", new HashObject("listdata"
                , listdata, "data"
                    , data)
                , onSuccess, null);
        }
    }
}
