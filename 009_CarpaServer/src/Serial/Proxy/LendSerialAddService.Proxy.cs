/*
 * Client proxy for the LendSerialAddService address. SaveLendSerialData sends one hash through a
 * callback, while the two typeid checks each come as a bool callback and a bool-returning pair.
 * Each method wraps its arguments in a HashObject keyed by parameter name and calls Invoke with
 * the remote method name.
 */
namespace CarpaServer.Serial.Proxy
{
    /// <summary>
    /// 远程代理服务客户端
    /// </summary>
    public class LendSerialAddServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public LendSerialAddServiceProxy() :
            base("CarpaServer/CarpaServer.Serial.LendSerialAddService.ajax")
        { }//end public LendSerialAddServiceProxy()

        /// <summary>
        /// The obj hash goes as a single value under "obj", and the reply reaches onSuccess as an
        /// IHashObject.
        /// </summary>
        public void SaveLendSerialData(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            Invoke<Carpa.Collections.IHashObject>("SaveLendSerialData", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }

        public void CheckPtyeIsItem(string typeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CheckPtyeIsItem", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess, null);
        }

        public bool CheckPtyeIsItem(string typeid)
        {
            return Invoke<bool>("CheckPtyeIsItem", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid }));
        }

        /// <summary>
        /// This sends the same single "typeid" key as CheckPtyeIsItem but names a different remote
        /// method, so the two checks differ only in that method string.
        /// </summary>
        public void CheckPtyeGoodsNumber(string typeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CheckPtyeGoodsNumber", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess, null);
        }

        public bool CheckPtyeGoodsNumber(string typeid)
        {
            return Invoke<bool>("CheckPtyeGoodsNumber", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid }));
        }
    }//end public class LendSerialAddServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.Serial.Proxy
