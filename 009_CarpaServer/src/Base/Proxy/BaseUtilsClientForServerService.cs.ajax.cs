/*
 * Client proxy whose calls split by result type. BaseInfoCategoryCheck, CheckLimitAddCopyCategory
 * and SaveTreeIsShow use the non-generic base Invoke and return no value, while getTreeViewData
 * returns an IHashObject. Each call names the remote method and packs its arguments into a
 * HashObject by key.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class BaseUtilsClientForServerServiceProxy : PageServiceProxy
    {
        public BaseUtilsClientForServerServiceProxy() : base("CarpaServer/CarpaServer.Base.BaseUtilsClientForServerService.ajax")
        {
        }

        /// <summary>
        /// With the non-generic Invoke, onSuccess is the non-generic WebServiceSucceedEventHandler,
        /// which matches the call's void result.
        /// </summary>
        public void BaseInfoCategoryCheck(IHashObject obj, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("BaseInfoCategoryCheck", new HashObject(new string[] {"obj"}, new object[] { obj }), onSuccess);
        }

        public void BaseInfoCategoryCheck(IHashObject obj)
        {
            base.Invoke("BaseInfoCategoryCheck", new HashObject(new string[] { "obj" }, new object[] { obj }));
        }

        /// <summary>
        /// The int type is boxed into the object array alongside the two strings. Keys and values
        /// pair by position, so both arrays must keep the same order.
        /// </summary>
        public void CheckLimitAddCopyCategory(string parid, string baseType, int type, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("CheckLimitAddCopyCategory", new HashObject(new string[] {"parid","baseType","type"}, new object[] { parid,baseType,type }), onSuccess);
        }

        public void CheckLimitAddCopyCategory(string parid, string baseType, int type)
        {
            base.Invoke("CheckLimitAddCopyCategory", new HashObject(new string[] { "parid", "baseType", "type" }, new object[] { parid, baseType, type }));
        }

        public void getTreeViewData(string parid, string dbname, string parentnode, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke<IHashObject>("getTreeViewData", new HashObject(new string[] {"parid","dbname","parentnode"}, new object[] { parid,dbname,parentnode }), onSuccess);
        }

        public IHashObject getTreeViewData(string parid, string dbname, string parentnode)
        {
            return base.Invoke<IHashObject>("getTreeViewData", new HashObject(new string[] { "parid", "dbname", "parentnode" }, new object[] { parid, dbname, parentnode }));
        }

        /// <summary>
        /// SaveTreeIsShow has only the handler form, and IsShow is sent under the capitalised key
        /// IsShow.
        /// </summary>
        public void SaveTreeIsShow(string dbname, bool IsShow, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SaveTreeIsShow", new HashObject(new string[] {"dbname","IsShow"}, new object[] { dbname,IsShow }), onSuccess);
        }
    }
}
