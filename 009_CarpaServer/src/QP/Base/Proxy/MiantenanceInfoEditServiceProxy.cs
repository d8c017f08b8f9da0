/*
 * Proxy for the maintenance info edit service, with two remote operations. getBase has a callback
 * form and a returning form that build the same request. SaveData sends data and reports back only
 * through a callback.
 */
namespace CarpaServer.QP.Base.Proxy
{
    public class MiantenanceInfoEditServiceProxy : Carpa.Net.PageServiceProxy
    {
        public MiantenanceInfoEditServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.MiantenanceInfoEditService.ajax") {}

        /// <summary>
        /// 获取基础资料
        /// </summary>
        public void getBase(Carpa.Collections.IHashObject pdata, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // pdata is passed as one value under the key pdata, and the result comes back as an
            // IHashObject through the callback.
            var m = "getBase";
            var p = new string[] { "pdata" };
            var v = new object[] { pdata };

            Invoke<Carpa.Collections.IHashObject>(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }

        /// <summary>
        /// 获取基础资料
        /// </summary>
        public Carpa.Collections.IHashObject getBase(Carpa.Collections.IHashObject pdata)
        {
            // This returns the IHashObject from Invoke rather than passing it to a callback.
            var m = "getBase";
            var p = new string[] { "pdata" };
            var v = new object[] { pdata };

            return Invoke<Carpa.Collections.IHashObject>(m, new Carpa.Collections.HashObject(p, v));
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        public void SaveData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            // This uses the non-generic Invoke, so no result type is declared for the callback.
            var m = "SaveData";
            var p = new string[] { "data" };
            var v = new object[] { data };

            Invoke(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }
    }
}
