/*******************************************************************************
*** 文 件 名 : VipMakeCardSetServiceProxy.cs
*** 功能描述 : 会员发卡模板设置新增模块控制层服务适配程序
            (服务路径：CarpaServer/CarpaServer.Vip.VipMakeCardSetService.ajax)
*** 完成日期 : 2022-11-18 14:18:00
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vip.Proxy
{
    /// <summary>
    /// Proxy for the VipMakeCardSetService path with a single SaveData call.
    /// </summary>
    public class VipMakeCardSetServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Sets the path that SaveData is sent to.
        /// </summary>
        public VipMakeCardSetServiceProxy()
            : base("CarpaServer/CarpaServer.Vip.VipMakeCardSetService.ajax")
        {
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="onSuccess"></param>
        public void SaveData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The data object is sent under the key "data", and the int reply is given to
            // onSuccess, with null as the final Invoke argument.
            this.Invoke<int>("SaveData", new HashObject("data"
                    , data)
                , onSuccess, null);
        }
    }
}
