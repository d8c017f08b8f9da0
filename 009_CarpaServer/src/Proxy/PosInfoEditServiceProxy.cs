using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.PosInfoEditService (the POS terminal edit page), as the
    /// client page PosInfoEditAction and its MoreInfoSelector call it. ExistsUserCode, ExistsFullName
    /// and Save take the server's "obj"; the other calls are named after their callers' arguments.
    /// </summary>
    public class PosInfoEditServiceProxy : PageServiceProxy
    {
        public PosInfoEditServiceProxy() : base("CarpaServer/CarpaServer.PosInfoEditService.ajax") { }

        public string ExistsUserCode(IHashObject obj)
        {
            return Invoke<string>("ExistsUserCode", new HashObject(new string[] { "obj" }, obj));
        }

        public void ExistsFullName(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("ExistsFullName", new HashObject(new string[] { "obj" }, obj), onSuccess);
        }

        public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("Save", new HashObject(new string[] { "obj" }, obj), onSuccess);
        }

        public void DelTemp(string random)
        {
            Invoke("DelTemp", new HashObject(new string[] { "random" }, random));
        }

        public bool PosIsBind(string posid)
        {
            return Invoke<bool>("PosIsBind", new HashObject(new string[] { "posid" }, posid));
        }

        public bool IsStockStop(string ktypeid)
        {
            return Invoke<bool>("IsStockStop", new HashObject(new string[] { "ktypeid" }, ktypeid));
        }

        public void IsMultiCargo(string ktypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("IsMultiCargo", new HashObject(new string[] { "ktypeid" }, ktypeid), onSuccess);
        }

        public bool IsBtypeStop(string btypeid)
        {
            return Invoke<bool>("IsBtypeStop", new HashObject(new string[] { "btypeid" }, btypeid));
        }

        public string CheckMoreLimits(IHashObject data)
        {
            return Invoke<string>("CheckMoreLimits", new HashObject(new string[] { "data" }, data));
        }

        public void GetStypeInfo(string ktypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetStypeInfo", new HashObject(new string[] { "ktypeid" }, ktypeid), onSuccess);
        }

        public void DelImg(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("DelImg", new HashObject(new string[] { "data" }, data), onSuccess);
        }

        public IList GetImgList(string posid, string random)
        {
            return Invoke<IList>("GetImgList", new HashObject(new string[] { "posid", "random" }, posid, random));
        }

        public string GetStockCode(string ktypeid)
        {
            return Invoke<string>("GetStockCode", new HashObject(new string[] { "ktypeid" }, ktypeid));
        }

        public IHashObject GetPosinfoRowData(string usercode, string flag)
        {
            return Invoke<IHashObject>("GetPosinfoRowData", new HashObject(new string[] { "usercode", "flag" }, usercode, flag));
        }

        public IHashObject ValidateData(IList list, string gridName, string typeid, string currentCode)
        {
            return Invoke<IHashObject>("ValidateData", new HashObject(new string[] { "list", "gridName", "typeid", "currentCode" }, list, gridName, typeid, currentCode));
        }
    }
}
