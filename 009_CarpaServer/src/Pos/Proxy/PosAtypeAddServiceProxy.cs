/*******************************************************************************
*** 文 件 名 : PosAtypeAddServiceProxy.cs
*** 功能描述 : POS环境新增付款方式服务适配程序
            (服务路径：CarpaServer/CarpaServer.Pos.PosAtypeAddService.ajax)
*** 完成日期 : 2022-11-18 14:18:49
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Pos.Proxy
{
    /// <summary>
    /// Proxy for the PosAtypeAddService path, with a read-by-key call and insert and update calls
    /// that all report through onSuccess.
    /// </summary>
    public class PosAtypeAddServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Sets the service path used by SelectByRec, Insert and Update.
        /// </summary>
        public PosAtypeAddServiceProxy()
            : base("CarpaServer/CarpaServer.Pos.PosAtypeAddService.ajax")
        {
        }
        /// <summary>
        /// 按主键取DataSet
        /// </summary>
        /// <param name="recID">主键recoreID</param>
        /// <param name="onSuccess"></param>
        public void SelectByRec(string recID, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // recID is sent as a string under its own key, and the record comes back to onSuccess
            // as an IHashObject.
            this.Invoke<IHashObject>("SelectByRec", new HashObject("recID"
                    , recID)
                , onSuccess, null);
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="onSuccess"></param>
        public void Insert(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Insert and Update send the same shape, one data object under the key "data", and
            // both yield an int; only the service method name differs.
            this.Invoke<int>("Insert", new HashObject("data"
                    , data)
                , onSuccess, null);
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="onSuccess"></param>
        public void Update(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Because the payload matches Insert exactly, the name string alone picks the server
            // action, and nothing here stops data from reaching the wrong one.
            this.Invoke<int>("Update", new HashObject("data"
                    , data)
                , onSuccess, null);
        }
    }
}
