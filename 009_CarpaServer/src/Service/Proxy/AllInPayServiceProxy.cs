/*
 * Two proxies for page services under CarpaServer.Service. AllInPayServiceProxy carries its
 * configuration calls, and ActivateAccountServiceProxy carries account, menu template, logo and
 * image, verification code and message backup calls. Each method builds a HashObject whose keys
 * are literal strings equal to the parameter names, or an empty HashObject when there are no
 * inputs, and passes it with the operation name to the inherited Invoke. Callback methods pass
 * null as Invoke's last argument. Several use the untyped WebServiceSucceedEventHandler with the
 * non-generic Invoke, so no reply type is fixed for those. Neither class holds fields.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy {
  /// <summary>
  /// 银联通拆账配置
  /// </summary>
  [IgnoreServiceProxy]
  public class AllInPayServiceProxy : PageServiceProxy {
    /// <summary>
    /// The path names the Service namespace and AllInPayService, which is this class name without
    /// the Proxy suffix.
    /// </summary>
    public AllInPayServiceProxy() : base("CarpaServer/CarpaServer.Service.AllInPayService.ajax") { }
    /// <summary>
    /// 返回String，保存配置
    /// </summary>
    /// <param name="config">主表对应的详细信息</param>
    public void Save(IHashObject config, WebServiceSucceedEventHandler onSuccess) {
      // This uses the non-generic Invoke with an untyped callback, so the proxy fixes no type for
      // the reply and any cast is left to the callback.
      Invoke("Save", ((IHashObject)new HashObject(new string[]{"config"}, new object[]{config})), onSuccess, null);
    }
    /// <summary>
    /// 返回String，关闭银联通
    /// </summary>
    public void ClearPosConfigInfo(string paycongfigid, WebServiceSucceedEventHandler onSuccess) {
      // The key is the literal "paycongfigid", spelled like the parameter; renaming the parameter
      // leaves the key unchanged because the two are separate.
      Invoke("ClearPosConfigInfo", ((IHashObject)new HashObject(new string[]{"paycongfigid"}, new object[]{paycongfigid})), onSuccess, null);
    }
    /// <summary>
    /// 修改时对银联通的某种支付方式的启用状态修改之前，检查对应支付方式是否正在使用中
    /// </summary>
    /// <param name="posid">银联通Id</param>
    /// <param name="paytype">支付方式类型</param>
    public void CheckPosPayRelation(int posid, int paytype, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
      // posid and paytype are each boxed to object and sent as two keys in that order; both
      // overloads build the identical map.
      Invoke<IHashObject>("CheckPosPayRelation", ((IHashObject)new HashObject(new string[]{"posid", "paytype"}, new object[]{((object)(posid)), ((object)(paytype))})), onSuccess, null);
    }
    /// <summary>
    /// 修改时对银联通的某种支付方式的启用状态修改之前，检查对应支付方式是否正在使用中
    /// </summary>
    /// <param name="posid">银联通Id</param>
    /// <param name="paytype">支付方式类型</param>
    public IHashObject CheckPosPayRelation(int posid, int paytype) {
      // Returns Invoke's IHashObject directly; for example, CheckPosPayRelation(3, 1) sends posid
      // 3 and paytype 1.
      return Invoke<IHashObject>("CheckPosPayRelation", ((IHashObject)new HashObject(new string[]{"posid", "paytype"}, new object[]{((object)(posid)), ((object)(paytype))})));
    }
  }
  /// <summary>
  /// 激活账户
  /// </summary>
  [IgnoreServiceProxy]
  public class ActivateAccountServiceProxy : PageServiceProxy {
    /// <summary>
    /// Fixed path to the ActivateAccountService; the class adds no state beyond the base proxy.
    /// </summary>
    public ActivateAccountServiceProxy() : base("CarpaServer/CarpaServer.Service.ActivateAccountService.ajax") { }

    /// <summary>
    /// 获取店内历史消息的条数
    /// </summary>
    public void getHistoryMsgCount(WebServiceSucceedEventHandler<int> onSuccess) {
      // An empty HashObject means the call carries no arguments, and the count arrives as an int.
      Invoke<int>("getHistoryMsgCount", ((IHashObject)new HashObject()), onSuccess, null);
    }

    /// <summary>
    /// 获取当前店家是否是云模式
    /// </summary>
    public void GetIsCloudModel(WebServiceSucceedEventHandler<bool> onSuccess) {
      // Reads the reply as bool; the overload below returns the same value without a callback.
      Invoke<bool>("GetIsCloudModel", ((IHashObject)new HashObject()), onSuccess, null);
    }
    /// <summary>
    /// 获取当前店家是否是云模式
    /// </summary>
    public bool GetIsCloudModel() {
      return Invoke<bool>("GetIsCloudModel", ((IHashObject)new HashObject()));
    }

    /// <summary>
    /// 注册
    /// </summary>
    /// <param name="par">扩展参数</param>
    /// <returns>注册成功返回注册成功的店家id，失败返回0</returns>
    public void Register(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess) {
      // The store id, or 0 on failure as noted above, arrives through onSuccess as an int, because
      // the method itself returns nothing.
      Invoke<int>("Register", ((IHashObject)new HashObject(new string[]{"par"}, new object[]{par})), onSuccess, null);
    }

    /// <summary>
    /// 注册多账号
    /// </summary>
    /// <param name="par">扩展参数</param>
    /// <returns>注册成功返回注册成功的店家id，失败返回0</returns>
    public void RegisterMulAccount(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
      // Unlike Register, the reply here is typed IHashObject rather than int, both in this form
      // and in the returning overload.
      Invoke<IHashObject>("RegisterMulAccount", ((IHashObject)new HashObject(new string[]{"par"}, new object[]{par})), onSuccess, null);
    }

    /// <summary>
    /// 注册多账号
    /// </summary>
    /// <param name="par">扩展参数</param>
    /// <returns>注册成功返回注册成功的店家id，失败返回0</returns>
    public IHashObject RegisterMulAccount(IHashObject par) {
      return Invoke<IHashObject>("RegisterMulAccount", ((IHashObject)new HashObject(new string[]{"par"}, new object[]{par})));
    }

    /// <summary>
    /// 是否激活
    /// </summary>
    /// <returns>是否成功</returns>
    public void ModflyActived(bool isActiveAccount, WebServiceSucceedEventHandler<bool> onSuccess) {
      // The bool is boxed implicitly into the object[] array, unlike the explicit casts used for
      // int arguments elsewhere.
      Invoke<bool>("ModflyActived", ((IHashObject)new HashObject(new string[]{"isActiveAccount"}, new object[]{isActiveAccount})), onSuccess, null);
    }

    /// <summary>
    /// 是否激活
    /// </summary>
    /// <returns>是否成功</returns>
    public bool ModflyActived(bool isActiveAccount) {
      return Invoke<bool>("ModflyActived", ((IHashObject)new HashObject(new string[]{"isActiveAccount"}, new object[]{isActiveAccount})));
    }

    /// <summary>
    /// 测试用
    /// </summary>
    public void doInvocation(WebServiceSucceedEventHandler<int> onSuccess) {
      // This is a no-argument call with an int reply, and the returning overload sends the same
      // empty map.
      Invoke<int>("doInvocation", ((IHashObject)new HashObject()), onSuccess, null);
    }

    /// <summary>
    /// 测试用
    /// </summary>
    public int doInvocation() {
      return Invoke<int>("doInvocation", ((IHashObject)new HashObject()));
    }

    /// <summary>
    /// 保存
    /// </summary>
    public void SaveMenuTemplateConfig(System.Collections.IList menulist, WebServiceSucceedEventHandler<bool> onSuccess) {
      // The menu list goes as one IList value under "menulist", and the bool reply reaches
      // onSuccess.
      Invoke<bool>("SaveMenuTemplateConfig", ((IHashObject)new HashObject(new string[]{"menulist"}, new object[]{menulist})), onSuccess, null);
    }

    /// <summary>
    /// 查询商家的后台模板菜单配置
    /// </summary>
    public void GetTemplateConfig(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
      Invoke<System.Collections.IList>("GetTemplateConfig", ((IHashObject)new HashObject()), onSuccess, null);
    }

    /// <summary>
    /// 隐藏账号
    /// </summary>
    public void doHiddenAccount(WebServiceSucceedEventHandler onSuccess) {
      // Takes no arguments and has an untyped callback; doDelAccount, doDel, doDelDengLu,
      // clearBackMsg and bakToBackMsg follow the same shape and differ only in operation name.
      Invoke("doHiddenAccount", ((IHashObject)new HashObject()), onSuccess, null);
    }

    /// <summary>
    /// 删除账号
    /// </summary>
    public void doDelAccount(WebServiceSucceedEventHandler onSuccess) {
      Invoke("doDelAccount", ((IHashObject)new HashObject()), onSuccess, null);
    }

    /// <summary>
    /// 保存自定义的Logo
    /// </summary>
    public void doSave(IHashObject fileInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
      // fileInfo goes as a single map under "fileInfo"; doDengLuSave sends the same key and
      // expects the same IHashObject reply.
      Invoke<IHashObject>("doSave", ((IHashObject)new HashObject(new string[]{"fileInfo"}, new object[]{fileInfo})), onSuccess, null);
    }

    /// <summary>
    /// 列出图片的名称和路径
    /// </summary>
    public void GetImgList(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
      // GetImgList and GetDengLuImgList both send an empty map and read an IList, so only the
      // operation name tells them apart.
      Invoke<System.Collections.IList>("GetImgList", ((IHashObject)new HashObject()), onSuccess, null);
    }

    /// <summary>
    /// 列出图片的名称和路径
    /// </summary>
    public System.Collections.IList GetImgList() {
      return Invoke<System.Collections.IList>("GetImgList", ((IHashObject)new HashObject()));
    }

    /// <summary>
    /// 列出图片的名称和路径登陆页
    /// </summary>
    public void GetDengLuImgList(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
      Invoke<System.Collections.IList>("GetDengLuImgList", ((IHashObject)new HashObject()), onSuccess, null);
    }

    /// <summary>
    /// 列出图片的名称和路径登陆页
    /// </summary>
    public System.Collections.IList GetDengLuImgList() {
      return Invoke<System.Collections.IList>("GetDengLuImgList", ((IHashObject)new HashObject()));
    }

    /// <summary>
    /// 保存logo的设置类型
    /// </summary>
    public void SaveLogoStyle(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
      // data is sent under "data" with an untyped callback, so no reply type is declared here.
      Invoke("SaveLogoStyle", ((IHashObject)new HashObject(new string[]{"data"}, new object[]{data})), onSuccess, null);
    }

    /// <summary>
    /// 删除
    /// </summary>
    public void doDel(WebServiceSucceedEventHandler onSuccess) {
      Invoke("doDel", ((IHashObject)new HashObject()), onSuccess, null);
    }

    /// <summary>
    /// 删除登陆页
    /// </summary>
    public void doDelDengLu(WebServiceSucceedEventHandler onSuccess) {
      Invoke("doDelDengLu", ((IHashObject)new HashObject()), onSuccess, null);
    }

    /// <summary>
    /// 手机验证码保存
    /// </summary>
    public void doSaveVerifyCode(string chkValue, WebServiceSucceedEventHandler<int> onSuccess) {
      // chkValue is sent as a string under "chkValue"; doSaveLoginModal and setMoveImMesageDays
      // use the same key, so the three calls differ only in operation name.
      Invoke<int>("doSaveVerifyCode", ((IHashObject)new HashObject(new string[]{"chkValue"}, new object[]{chkValue})), onSuccess, null);
    }

    public void doSaveLoginModal(string chkValue, WebServiceSucceedEventHandler<int> onSuccess) {
      // The request has the same shape as doSaveVerifyCode's, sent under the operation name
      // doSaveLoginModal, and the reply is an int.
      Invoke<int>("doSaveLoginModal", ((IHashObject)new HashObject(new string[]{"chkValue"}, new object[]{chkValue})), onSuccess, null);
    }

    public void setMoveImMesageDays(string chkValue, WebServiceSucceedEventHandler<int> onSuccess) {
      // The value is sent as text under the "chkValue" key, not under a key named after the
      // operation.
      Invoke<int>("setMoveImMesageDays", ((IHashObject)new HashObject(new string[]{"chkValue"}, new object[]{chkValue})), onSuccess, null);
    }

    /// <summary>
    /// 清空备份
    /// </summary>
    public void clearBackMsg(WebServiceSucceedEventHandler onSuccess) {
      Invoke("clearBackMsg", ((IHashObject)new HashObject()), onSuccess, null);
    }

    /// <summary>
    /// 备份
    /// </summary>
    public void bakToBackMsg(WebServiceSucceedEventHandler onSuccess) {
      // Like clearBackMsg, this has only the callback form, takes no arguments and has an untyped
      // reply.
      Invoke("bakToBackMsg", ((IHashObject)new HashObject()), onSuccess, null);
    }

    /// <summary>
    /// 保存自定义的登陆页图片
    /// </summary>
    public void doDengLuSave(IHashObject fileInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
      // Mirrors doSave, but under the operation name doDengLuSave.
      Invoke<IHashObject>("doDengLuSave", ((IHashObject)new HashObject(new string[]{"fileInfo"}, new object[]{fileInfo})), onSuccess, null);
    }
  }
}
