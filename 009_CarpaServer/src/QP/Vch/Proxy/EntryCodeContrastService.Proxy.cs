/*
 * Client proxy for the EntryCodeContrastService address. GetUnitBarCodeInfo sends one barcode
 * string and yields an IHashObject, either to a callback or as a return value.
 */
namespace CarpaServer.QP.Vch.Proxy
{
    /// <summary>
    /// 单据列表->清场业务->录单区域条码查询服务客户端
    /// </summary>
    public class EntryCodeContrastServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public EntryCodeContrastServiceProxy() :
            base("CarpaServer/CarpaServer.QP.Vch.EntryCodeContrastService.ajax")
        { }//end public EntryCodeContrastServiceProxy()

        /// <summary>
        /// The barcode travels under "unitBarCode", and null is passed as the last argument to
        /// Invoke in this callback form.
        /// </summary>
        public void GetUnitBarCodeInfo(string unitBarCode, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            Invoke<Carpa.Collections.IHashObject>("GetUnitBarCodeInfo", new Carpa.Collections.HashObject(new string[] { "unitBarCode" }, new object[] { unitBarCode }), onSuccess, null);
        }

        /// <summary>
        /// This returns the IHashObject produced by Invoke, with no callback involved.
        /// </summary>
        public Carpa.Collections.IHashObject GetUnitBarCodeInfo(string unitBarCode)
        {
            return Invoke<Carpa.Collections.IHashObject>("GetUnitBarCodeInfo", new Carpa.Collections.HashObject(new string[] { "unitBarCode" }, new object[] { unitBarCode }));
        }

    }//end public class EntryCodeContrastServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.QP.Vch.Proxy
