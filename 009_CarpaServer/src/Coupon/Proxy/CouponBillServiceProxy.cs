/*
 * Base proxy for coupon bill requests: each method packs its arguments into a HashObject keyed by
 * literal names and passes that map, with the operation name as a string, to the inherited Invoke.
 * The class is abstract and its constructor protected, so a subclass chooses the service path and
 * every call here goes to that path. Most operations come in pairs, one handing the typed reply to
 * a WebServiceSucceedEventHandler and one returning it. GetBillCode,
 * ChangeEtypeKtypeGetNewBillCode, ChangeBillDateGetNewBillCode and SaveBill exist only in the
 * callback form. The class declares no fields.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Coupon.Proxy {
  /// <summary>
  /// 卡券单据
  /// </summary>
  [IgnoreServiceProxy]
  public abstract class CouponBillServiceProxy : PageServiceProxy {
		/// <summary>
		/// The path given by the subclass goes unchanged to the PageServiceProxy constructor;
		/// nothing here checks or alters it.
		/// </summary>
		protected CouponBillServiceProxy(string servicePath):base(servicePath) { }
    /// <summary>
    /// 获取业务单据码
    /// </summary>
    /// <param name="bill">Bill：处理后单据实体（包含表体） / BillOrder：处理前单据实体（包含表体）</param>
    public void GetBillCode(IHashObject bill, WebServiceSucceedEventHandler<string> onSuccess) {
      // The whole bill sits as one value under the key "bill" rather than being spread into
      // separate keys; the reply is typed as string and goes to onSuccess, with null in Invoke's
      // last argument.
      Invoke<string>("GetBillCode", ((IHashObject)new HashObject(new string[]{"bill"}, new object[]{bill})), onSuccess, null);
    }
    /// <summary>
    /// 修改往来户或仓口单据码显示值
    /// </summary>
    /// <param name="bill">单据实体（包含表体）</param>
    /// <param name="changeName">往来户或仓口名称显示字段名称;eg：eName</param>
    public void ChangeEtypeKtypeGetNewBillCode(IHashObject bill, string changeName, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
      // The names and values arrays line up by position, so "bill" pairs with bill and
      // "changeName" with changeName; adding a parameter means extending both arrays in the same
      // order.
      Invoke<IHashObject>("ChangeEtypeKtypeGetNewBillCode", ((IHashObject)new HashObject(new string[]{"bill", "changeName"}, new object[]{bill, changeName})), onSuccess, null);
    }
    /// <summary>
    /// 修改单据日期后获取新的单据码
    /// </summary>
    /// <param name="bill">单据实体（包含表体）</param>
    public void ChangeBillDateGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
      // The request has the same shape as GetBillCode's, but the reply is typed IHashObject, so
      // the callback receives a map instead of a bare code string.
      Invoke<IHashObject>("ChangeBillDateGetNewBillCode", ((IHashObject)new HashObject(new string[]{"bill"}, new object[]{bill})), onSuccess, null);
    }
    /// <summary>
    /// 网销业务从以后交易流水的查询，此方法为服务端专用
    /// </summary>
    /// <param name="obj">模块id-modtype，账套80数据库连接字符串-dbConn，店家logid-logID</param>
    public void GetAtypeId1(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
      // Both GetAtypeId1 overloads send the same operation name and the single "obj" entry, so a
      // change to the request must be made in both.
      Invoke<IHashObject>("GetAtypeId1", ((IHashObject)new HashObject(new string[]{"obj"}, new object[]{obj})), onSuccess, null);
    }
    /// <summary>
    /// 网销业务从以后交易流水的查询，此方法为服务端专用
    /// </summary>
    /// <param name="obj">模块id-modtype，账套80数据库连接字符串-dbConn，店家logid-logID</param>
    public IHashObject GetAtypeId1(IHashObject obj) {
      // Without a callback, Invoke's IHashObject result is handed back to the caller as the
      // method's return value.
      return Invoke<IHashObject>("GetAtypeId1", ((IHashObject)new HashObject(new string[]{"obj"}, new object[]{obj})));
    }
    /// <summary>
    /// 传客户或物流公司的编码、名称或拼音查找客户或物流公司
    /// </summary>
    /// <param name="filterStr">查找字符串</param>
    /// <param name="ntype">客户、物流公司类型(1-客户 2-物流公司)</param>
    public void SearchExpOrCom(string filterStr, string ntype, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
      // ntype travels as a string, so a caller passes "1" or "2" as text; the reply is an untyped
      // System.Collections.IList.
      Invoke<System.Collections.IList>("SearchExpOrCom", ((IHashObject)new HashObject(new string[]{"filterStr", "ntype"}, new object[]{filterStr, ntype})), onSuccess, null);
    }
    /// <summary>
    /// 传客户或物流公司的编码、名称或拼音查找客户或物流公司
    /// </summary>
    /// <param name="filterStr">查找字符串</param>
    /// <param name="ntype">客户、物流公司类型(1-客户 2-物流公司)</param>
    public System.Collections.IList SearchExpOrCom(string filterStr, string ntype) {
      return Invoke<System.Collections.IList>("SearchExpOrCom", ((IHashObject)new HashObject(new string[]{"filterStr", "ntype"}, new object[]{filterStr, ntype})));
    }
    /// <summary>
    /// 获取卡券总计列表
    /// </summary>
    /// <param name="couponid">卡劵编号</param>
    public void GetCouponTotal(int couponid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
      // couponid is cast to object so the int fits the object[] values array; it is sent as a
      // number, not as text.
      Invoke<IHashObject>("GetCouponTotal", ((IHashObject)new HashObject(new string[]{"couponid"}, new object[]{((object)(couponid))})), onSuccess, null);
    }
    /// <summary>
    /// 获取卡券总计列表
    /// </summary>
    /// <param name="couponid">卡劵编号</param>
    public IHashObject GetCouponTotal(int couponid) {
      return Invoke<IHashObject>("GetCouponTotal", ((IHashObject)new HashObject(new string[]{"couponid"}, new object[]{((object)(couponid))})));
    }
    /// <summary>
    /// 判断仓口类型的编码是否是外部账号编码 外部账号编码值
    /// </summary>
    /// <param name="typeid">京东业务编码</param>
    public void TypeidIsOutAccount(string typeid, WebServiceSucceedEventHandler<bool> onSuccess) {
      Invoke<bool>("TypeidIsOutAccount", ((IHashObject)new HashObject(new string[]{"typeid"}, new object[]{typeid})), onSuccess, null);
    }
    /// <summary>
    /// 判断仓口类型的编码是否是外部账号编码 外部账号编码值
    /// </summary>
    /// <param name="typeid">京东业务编码</param>
    public bool TypeidIsOutAccount(string typeid) {
      // The reply is read as bool, the same type the callback overload hands to onSuccess.
      return Invoke<bool>("TypeidIsOutAccount", ((IHashObject)new HashObject(new string[]{"typeid"}, new object[]{typeid})));
    }
    /// <summary>
    /// 根据类型得到业务类型GetVourchBillId
    /// </summary>
    /// <param name="obj">XsOrderID 即nTemplatesID 类型</param>
    public void GetVourchBillId(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
      Invoke<IHashObject>("GetVourchBillId", ((IHashObject)new HashObject(new string[]{"obj"}, new object[]{obj})), onSuccess, null);
    }
    /// <summary>
    /// 根据类型得到业务类型GetVourchBillId
    /// </summary>
    /// <param name="obj">XsOrderID 即nTemplatesID 类型</param>
    public IHashObject GetVourchBillId(IHashObject obj) {
      return Invoke<IHashObject>("GetVourchBillId", ((IHashObject)new HashObject(new string[]{"obj"}, new object[]{obj})));
    }
    /// <summary>
    /// 获取多账套设置
    /// </summary>
    public void GetMultAtype(int billnumberid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
      // billnumberid is boxed the same way as couponid, and both overloads expect an IList back.
      Invoke<System.Collections.IList>("GetMultAtype", ((IHashObject)new HashObject(new string[]{"billnumberid"}, new object[]{((object)(billnumberid))})), onSuccess, null);
    }
    /// <summary>
    /// 获取多账套设置
    /// </summary>
    public System.Collections.IList GetMultAtype(int billnumberid) {
      return Invoke<System.Collections.IList>("GetMultAtype", ((IHashObject)new HashObject(new string[]{"billnumberid"}, new object[]{((object)(billnumberid))})));
    }
    /// <summary>
    /// 保存票价单据信息 弃用
    /// </summary>
    /// <param name="bill">保存票价需要的单据信息</param>
    public void SaveBill(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
      // This operation has only the callback form; the bill goes under the key "bill" and the
      // reply is typed IHashObject.
      Invoke<IHashObject>("SaveBill", ((IHashObject)new HashObject(new string[]{"bill"}, new object[]{bill})), onSuccess, null);
    }
  }
}
