/*
 * Client proxy for the VipJftzBillService ajax address. Most remote methods come in two forms: one
 * hands the typed result to a success callback, the other returns the typed result of Invoke
 * directly. Every method packs its arguments into a HashObject whose keys are the parameter names
 * written out as strings, then calls Invoke with the remote method name. The class declares no
 * fields, so apart from the address given to the base constructor nothing here ties one call to
 * another.
 */
namespace CarpaServer.Nvip.Proxy
{
    /// <summary>
    /// 远程代理服务客户端
    /// </summary>
    public class VipJftzBillServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public VipJftzBillServiceProxy() :
            base("CarpaServer/CarpaServer.Nvip.VipJftzBillService.ajax")
        { }//end public VipJftzBillServiceProxy()

        /// <summary>
        /// The single string is sent under the key "usercodeOrfullname", and the IHashObject reply
        /// is passed to onSuccess.
        /// </summary>
        public void Search(string usercodeOrfullname, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            Invoke<Carpa.Collections.IHashObject>("Search", new Carpa.Collections.HashObject(new string[] { "usercodeOrfullname" }, new object[] { usercodeOrfullname }), onSuccess, null);
        }

        /// <summary>
        /// This makes the same remote Search call, but the IHashObject comes back as the return
        /// value of Invoke instead of through a callback.
        /// </summary>
        public Carpa.Collections.IHashObject Search(string usercodeOrfullname)
        {
            return Invoke<Carpa.Collections.IHashObject>("Search", new Carpa.Collections.HashObject(new string[] { "usercodeOrfullname" }, new object[] { usercodeOrfullname }));
        }

        public void GetBname(string cardno, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            Invoke<Carpa.Collections.IHashObject>("GetBname", new Carpa.Collections.HashObject(new string[] { "cardno" }, new object[] { cardno }), onSuccess, null);
        }

        public Carpa.Collections.IHashObject GetBname(string cardno)
        {
            return Invoke<Carpa.Collections.IHashObject>("GetBname", new Carpa.Collections.HashObject(new string[] { "cardno" }, new object[] { cardno }));
        }

        /// <summary>
        /// Here billdate is passed as a string, while GetVipDetail sends a DateTime. Whichever type
        /// is boxed into the object array is what goes out.
        /// </summary>
        public void GetBillCode(string ntype, string billdate, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("GetBillCode", new Carpa.Collections.HashObject(new string[] { "ntype", "billdate" }, new object[] { ntype, billdate }), onSuccess, null);
        }

        public string GetBillCode(string ntype, string billdate)
        {
            return Invoke<string>("GetBillCode", new Carpa.Collections.HashObject(new string[] { "ntype", "billdate" }, new object[] { ntype, billdate }));
        }


        public void GetVipDetail(string vipcardcode, System.DateTime billdate, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            Invoke<Carpa.Collections.IHashObject>("GetVipDetail", new Carpa.Collections.HashObject(new string[] { "vipcardcode", "billdate" }, new object[] { vipcardcode, billdate }), onSuccess, null);
        }

        public Carpa.Collections.IHashObject GetVipDetail(string vipcardcode, System.DateTime billdate)
        {
            return Invoke<Carpa.Collections.IHashObject>("GetVipDetail", new Carpa.Collections.HashObject(new string[] { "vipcardcode", "billdate" }, new object[] { vipcardcode, billdate }));
        }

        /// <summary>
        /// SaveAdjustData exists only in callback form; the whole obj hash is nested as one value
        /// under the key "obj".
        /// </summary>
        public void SaveAdjustData(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            Invoke<Carpa.Collections.IHashObject>("SaveAdjustData", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }

        public void ReadVipCardInfo(string vipcardid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
             Invoke<Carpa.Collections.IHashObject>("ReadVipCardInfo", new Carpa.Collections.HashObject(new string[] { "vipcardid" }, new object[] { vipcardid }), onSuccess, null);
        }

        /// <summary>
        /// Both ReadVipCardInfo overloads repeat the same method and key literals, so editing one
        /// without the other would make them send different requests.
        /// </summary>
        public Carpa.Collections.IHashObject ReadVipCardInfo(string vipcardid)
        {
            return Invoke<Carpa.Collections.IHashObject>("ReadVipCardInfo", new Carpa.Collections.HashObject(new string[] { "vipcardid" }, new object[] { vipcardid }));
        }
    }//end public class VipJftzBillServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.Nvip.Proxy
