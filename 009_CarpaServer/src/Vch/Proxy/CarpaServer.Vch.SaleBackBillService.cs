/*
 * Proxy for the SaleBackBillService endpoint, built on GoodsBillServiceProxy rather than
 * PageServiceProxy. IfValidateAccount has a callback form and a direct-return form.
 * LoadOldSaleBill and GetKtypeInfo send several named arguments and pass a hash object to
 * onSuccess. getLoadedData uses the non-generic Invoke and handler.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy{
public class SaleBackBillServiceProxy : GoodsBillServiceProxy{
public SaleBackBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.SaleBackBillService.ajax"){
}
    public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess){
            // The operation takes no arguments, so an empty HashObject is passed.
            Invoke<bool>("IfValidateAccount", new HashObject(), onSuccess, null);
      }
    public bool IfValidateAccount()
    {
        return this.Invoke<bool>("IfValidateAccount", new HashObject());
    }
    /// <summary>
    /// 自动匹配原销售单(销售退货单)
    /// </summary>
    /// <param name="oldBillnumberid">原单号</param>
    /// <param name="queryBillType">查询的单据类型</param>
    /// <param name="billType">当前单据类型</param>
    /// <param name="ktypeid">仓库</param>
    /// <param name="ids">原库存</param>
    /// <returns>原单据(HashObject)</returns>
    public void LoadOldSaleBill(string oldBillnumberid, int queryBillType, int billType, string ktypeid, string ids, WebServiceSucceedEventHandler<IHashObject> onSuccess){
            // Five names pair by position with five values, and the two int arguments are boxed
            // into the object array. Adding or reordering a parameter means editing both arrays in
            // the same way.
            IHashObject hashObject = new HashObject(new String[] { "oldBillnumberid", "queryBillType", "billType", "ktypeid", "ids" }, new Object[] { oldBillnumberid, queryBillType, billType, ktypeid, ids });
            Invoke<IHashObject>("LoadOldSaleBill", hashObject, onSuccess, null);
      }
    /// <summary>
    /// 得到KTyp信息
    /// </summary>
    /// <param name="typeid">贸易对象ID</param>
    /// <param name="billtype">单据类型</param>
    /// <param name="contrlName">控件名称</param>
    /// <returns>条目集合</returns>
    public void GetKtypeInfo(string typeid, int billtype, string contrlName, WebServiceSucceedEventHandler<IHashObject> onSuccess){
            // As with LoadOldSaleBill, the int billtype is boxed and the keys match the argument
            // names one for one.
            IHashObject hashObject = new HashObject(new String[] { "typeid", "billtype", "contrlName" }, new Object[] { typeid, billtype, contrlName });
            Invoke<IHashObject>("GetKtypeInfo", hashObject, onSuccess, null);
      }
    /// <summary>
    /// 得到单据页面载入数据
    /// </summary>
    public void getLoadedData(WebServiceSucceedEventHandler onSuccess){
            // Unlike every other call in these proxies, this one uses the non-generic Invoke and
            // WebServiceSucceedEventHandler, so no result type is named here.
            Invoke("getLoadedData", new HashObject(), onSuccess, null);
      }
}
}
