/*
 * Proxy with ten operations against the SetAcPeriodService path. Eight come as pairs: a callback
 * overload and a returning overload that build the same HashObject under the same operation name,
 * so they differ only in how the result arrives. GetDataByFyear and SaveAcPeriodNew exist only in
 * callback form. CheckVoucherMinDate, AssetsIni and ExistsSFYearTotal take no arguments and send
 * an empty HashObject.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Tray.Proxy
{
    public class SetAcPeriodServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SetAcPeriodServiceProxy()
            : base("CarpaServer/CarpaServer.Tray.SetAcPeriodService.ajax")
        { }
        /// <summary>
        /// The whole parameter object goes under the key "par". This method passes it through
        /// without reading any of its fields.
        /// </summary>
        public void GetDataByFyear(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke("GetDataByFyear", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess, null);
        }
        /// <summary>
        /// Both GetCheckResult overloads type the result as int, so a caller can switch between the
        /// callback and returning forms without a type change.
        /// </summary>
        public void GetCheckResult(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("GetCheckResult", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess, null);
        }
        public int GetCheckResult(IHashObject par)
        {
            return base.Invoke<int>("GetCheckResult", new HashObject(new string[] { "par" }, new object[] { par }));
        }
        /// <summary>
        /// With no parameters, an empty HashObject is passed as the argument set. Both overloads
        /// yield an IHashObject.
        /// </summary>
        public void CheckVoucherMinDate(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke("CheckVoucherMinDate", new HashObject(), onSuccess, null);
        }
        public IHashObject CheckVoucherMinDate()
        {
            return base.Invoke<IHashObject>("CheckVoucherMinDate", new HashObject());
        }
        /// <summary>
        /// SaveAcPeriodNew takes one par object and reports a bool. SaveAcPeriod, by contrast,
        /// takes a list, a database name and a type id and reports an int; the two are separate
        /// operation names.
        /// </summary>
        public void SaveAcPeriodNew(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("SaveAcPeriodNew", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess, null);
        }
        public void SaveAcPeriod(IList list, string dbName, int TypeID, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Three values go under the keys "list", "dbName" and "TypeID", in the same order in
            // both arrays. TypeID is an int and is boxed into the object array.
            base.Invoke("SaveAcPeriod", new HashObject(new string[] { "list", "dbName", "TypeID" }, new object[] { list, dbName, TypeID }), onSuccess, null);
        }
        public int SaveAcPeriod(IList list, string dbName, int TypeID)
        {
            return base.Invoke<int>("SaveAcPeriod", new HashObject(new string[] { "list", "dbName", "TypeID" }, new object[] { list, dbName, TypeID }));
        }
        /// <summary>
        /// Same shape as GetCheckResult: one par object goes in under "par" and an int comes out.
        /// </summary>
        public void GetTe_SetAcPeriod(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("GetTe_SetAcPeriod", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess, null);
        }
        public int GetTe_SetAcPeriod(IHashObject par)
        {
            return base.Invoke<int>("GetTe_SetAcPeriod", new HashObject(new string[] { "par" }, new object[] { par }));
        }
        /// <summary>
        /// ExistsEarlyDateBill and ExistsEarlyDateAssets build identical argument sets under "par"
        /// and differ only in the operation name. Each yields a bool.
        /// </summary>
        public void ExistsEarlyDateBill(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("ExistsEarlyDateBill", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess, null);
        }
        public bool ExistsEarlyDateBill(IHashObject par)
        {
            return base.Invoke<bool>("ExistsEarlyDateBill", new HashObject(new string[] { "par" }, new object[] { par }));
        }
        public void ExistsEarlyDateAssets(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("ExistsEarlyDateAssets", new HashObject(new string[] { "par" }, new object[] { par }), onSuccess, null);
        }
        public bool ExistsEarlyDateAssets(IHashObject par)
        {
            return base.Invoke<bool>("ExistsEarlyDateAssets", new HashObject(new string[] { "par" }, new object[] { par }));
        }
        /// <summary>
        /// AssetsIni takes nothing and yields a bool, either through the callback or as the return
        /// value.
        /// </summary>
        public void AssetsIni(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("AssetsIni", new HashObject(), onSuccess, null);
        }
        public bool AssetsIni()
        {
            return base.Invoke<bool>("AssetsIni", new HashObject());
        }
        /// <summary>
        /// Like AssetsIni, ExistsSFYearTotal sends an empty HashObject and yields a bool.
        /// </summary>
        public void ExistsSFYearTotal(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("ExistsSFYearTotal", new HashObject(), onSuccess, null);
        }
        public bool ExistsSFYearTotal()
        {
            return base.Invoke<bool>("ExistsSFYearTotal", new HashObject());
        }
    }
}
