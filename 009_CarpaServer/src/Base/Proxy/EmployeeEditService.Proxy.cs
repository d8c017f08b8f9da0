/*
 * Client-side stub for the employee edit service. Every method packs its arguments into a
 * HashObject and calls the inherited Invoke with a remote operation name and the result type it
 * expects. Most operations come in pairs: one returns the result directly, and the other returns
 * void and hands the result to an onSuccess callback. The operation that runs is chosen only by
 * the string passed as Invoke's first argument, so the C# method name plays no part in the call.
 * The class declares no fields, so each call stands alone apart from whatever the base class
 * keeps.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Invoke comes from PageServiceProxy; each public method below is a thin wrapper that only
    /// builds the argument object and picks the result type.
    /// </summary>
    public class EmployeeEditServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The literal passed to the base constructor is the only place this proxy names its
        /// service. It is a fixed path ending in .ajax, so a change to the service's namespace or
        /// class name has to be copied here by hand.
        /// </summary>
        public EmployeeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.EmployeeEditService.ajax")
        {
        }
        /// <summary>
        /// 获取Etypeid 对应的前一条和后一条记录
        /// </summary>
        /// <param name="data">IHashObject{cmd,etypeid}</param>
        /// <param name="onSuccess">onSuccess(IHashObject result)</param>
        public void ToUpperORLowerPage(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // HashObject pairs the names array with the values array by position, so the single
            // argument goes under the key "data". This overload returns void and leaves the
            // IHashObject result to onSuccess.
            this.Invoke<IHashObject>("ToUpperORLowerPage", new HashObject(
                new String[] { "data" },
                new Object[] { data }), onSuccess);
        }
        /// <summary>
        /// 获取Etypeid 对应的前一条和后一条记录
        /// </summary>
        /// <param name="data">IHashObject{cmd,etypeid}</param>
        public IHashObject ToUpperORLowerPage(IHashObject data)
        {
            // This makes the same remote call with the same argument shape as the callback form
            // above, but the typed result of Invoke is returned straight to the caller.
            return this.Invoke<IHashObject>("ToUpperORLowerPage", new HashObject(
                new String[] { "data" },
                new Object[] { data }));
        }
        /// <summary>
        /// 得到默认的类别和明细表
        /// </summary>
        /// <param name="etypeid">当前的etypeid</param>
        /// <param name="onSuccess">onSuccess(IHashObject result)</param>
        public void GetCustomField(String etypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The key here holds a bare etypeid string rather than an IHashObject, unlike
            // ToUpperORLowerPage, so the caller passes just the id.
            this.Invoke<IHashObject>("GetCustomField", new HashObject(
                new String[] { "etypeid" },
                new Object[] { etypeid }), onSuccess);
        }
        /// <summary>
        /// 得到默认的类别和明细表
        /// </summary>
        /// <param name="etypeid">当前的etypeid</param>
        public IHashObject GetCustomField(String etypeid)
        {
            // This is the direct-return counterpart of the call above and gives back whatever
            // IHashObject Invoke yields.
            return this.Invoke<IHashObject>("GetCustomField", new HashObject(
                new String[] { "etypeid" },
                new Object[] { etypeid }));
        }
        /// <summary>
        /// 获取typeid所有上级的文字
        /// </summary>
        /// <param name="typeId">文件夹id</param>
        /// <param name="onSuccess">onSuccess(String result)</param>
        public void GetPath(String typeId, WebServiceSucceedEventHandler<String> onSuccess)
        {
            // Key strings are case-sensitive text, and this one is spelled "typeId" with a capital
            // I. Changing it to "typeid" to match the other keys would change what is sent.
            this.Invoke<String>("GetPath", new HashObject(
                new String[] { "typeId" },
                new Object[] { typeId }), onSuccess);
        }
        /// <summary>
        /// 获取typeid所有上级的文字
        /// </summary>
        /// <param name="typeId">文件夹id</param>
        public String GetPath(String typeId)
        {
            return this.Invoke<String>("GetPath", new HashObject(
                new String[] { "typeId" },
                new Object[] { typeId }));
        }
        /// <summary>
        /// 获取类型是否可见“以表达式显示模板”变量
        /// </summary>
        /// <param name="onSuccess">onSuccess(bool result)</param>
        public void GetSerVisible(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // No arguments are sent, only an empty HashObject, so the result cannot vary with
            // anything this call passes. The bool reaches the caller through onSuccess.
            this.Invoke<bool>("GetSerVisible", new HashObject(), onSuccess);
        }
        /// <summary>
        /// 获取类型是否可见“以表达式显示模板”变量
        /// </summary>
        public bool GetSerVisible()
        {
            return this.Invoke<bool>("GetSerVisible", new HashObject());
        }
        /// <summary>
        /// 检索员工姓名是否重复
        /// </summary>
        /// <param name="obj">IHashObject{name}</param>
        /// <param name="onSuccess">onSuccess(String result)</param>
        public void ExistsFullName(IHashObject obj, WebServiceSucceedEventHandler<String> onSuccess)
        {
            // The answer comes back as a String, not a bool, so callers must read its text rather
            // than test it as true or false.
            this.Invoke<String>("ExistsFullName", new HashObject(
                new String[] { "obj" },
                new Object[] { obj }), onSuccess);
        }
        /// <summary>
        /// 检索员工姓名是否重复
        /// </summary>
        /// <param name="obj">IHashObject{name}</param>
        public String ExistsFullName(IHashObject obj)
        {
            // This direct form returns the same String unchanged; the proxy does not interpret it.
            return this.Invoke<String>("ExistsFullName", new HashObject(
                new String[] { "obj" },
                new Object[] { obj }));
        }
        /// <summary>
        /// 增加类别
        /// </summary>
        /// <param name="obj">IHashObject{etypeid,parentid}</param>
        /// <param name="onSuccess">onSuccess(bool result)</param>
        public void AddCategory(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // AddCategory has only this callback form, so its bool result can only be read inside
            // onSuccess.
            this.Invoke<bool>("AddCategory", new HashObject(
                new String[] { "obj" },
                new Object[] { obj }), onSuccess);
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="obj">IHashObject{typeid,code,userCode,name,top1,file1,local,memo,rec:IList{item:IHashObject{etypeid},Sortorder}}</param>
        /// <param name="onSuccess">onSuccess(bool result)</param>
        public void Add(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The whole record, including the nested rec list, travels as one IHashObject under
            // "obj". This proxy does not inspect the payload, and like AddCategory, Add has only
            // the callback form.
            this.Invoke<bool>("Add", new HashObject(
                new String[] { "obj" },
                new Object[] { obj }), onSuccess);
        }
        /// <summary>
        /// 检索该员工编号是否已经存在
        /// </summary>
        /// <param name="obj">IHashObject{userCode,etypeid}</param>
        /// <param name="onSuccess">onSuccess(String result)</param>
        public void ExistsUserCode(IHashObject obj, WebServiceSucceedEventHandler<String> onSuccess)
        {
            // The obj payload carries etypeid alongside userCode, and the reply is a String, like
            // the one from ExistsFullName.
            this.Invoke<String>("ExistsUserCode", new HashObject(
                new String[] { "obj" },
                new Object[] { obj }), onSuccess);
        }
        /// <summary>
        /// 检索该员工编号是否已经存在
        /// </summary>
        /// <param name="obj">IHashObject{userCode,etypeid}</param>
        public String ExistsUserCode(IHashObject obj)
        {
            // This direct form hands the String back to the caller as Invoke returns it.
            return this.Invoke<String>("ExistsUserCode", new HashObject(
                new String[] { "obj" },
                new Object[] { obj }));
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="obj">IHashObject{etypeid,typeid,code,userCode,name,top1,file1,local,memo,rec:IList{item:IHashObject{etypeid,MTYPE},Sortorder}}</param>
        /// <param name="onSuccess">onSuccess(bool result)</param>
        public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Save differs from Add only in its operation name and in the keys its payload is
            // documented to hold. Nothing here checks that those keys are present.
            this.Invoke<bool>("Save", new HashObject(
                new String[] { "obj" },
                new Object[] { obj }), onSuccess);
        }
        /// <summary>
        /// 通过参数得到1条记录
        /// </summary>
        /// <param name="pdata">IHashObject{cmd,etypeid}</param>
        /// <param name="onSuccess">onSuccess()</param>
        public void getBase(IHashObject pdata, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The remote name "getBase" keeps its lower-case g. Renaming the C# method would not
            // change the operation that is called, because the operation comes only from this
            // string.
            this.Invoke<IHashObject>("getBase", new HashObject(
                new String[] { "pdata" },
                new Object[] { pdata }), onSuccess);
        }
        /// <summary>
        /// 通过参数得到1条记录
        /// </summary>
        /// <param name="pdata">IHashObject{cmd,etypeid}</param>
        public IHashObject getBase(IHashObject pdata)
        {
            // This direct form returns the IHashObject for the same cmd and etypeid payload.
            return this.Invoke<IHashObject>("getBase", new HashObject(
                new String[] { "pdata" },
                new Object[] { pdata }));
        }
        /// <summary>
        /// 获取产品图片信息
        /// </summary>
        /// <param name="etypeid">货品的etype</param>
        /// <param name="onSuccess">onSuccess(IList result)</param>
        public void GetImgList(String etypeid, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // The reply is a non-generic IList, so callers must cast each element themselves.
            this.Invoke<IList>("GetImgList", new HashObject(
                new String[] { "etypeid" },
                new Object[] { etypeid }), onSuccess);
        }
        /// <summary>
        /// 获取产品图片信息
        /// </summary>
        /// <param name="etypeid">货品的etype</param>
        public IList GetImgList(String etypeid)
        {
            return this.Invoke<IList>("GetImgList", new HashObject(
                new String[] { "etypeid" },
                new Object[] { etypeid }));
        }
        /// <summary>
        /// 获取产品临时图片信息
        /// </summary>
        /// <param name="etypeid">货品的etype</param>
        /// <param name="onSuccess">onSuccess(IList result)</param>
        public void GetImgList_Copy(String etypeid, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // This has the same argument shape and result type as GetImgList; only the operation
            // string differs, so confusing the two silently calls the other operation.
            this.Invoke<IList>("GetImgList_Copy", new HashObject(
                new String[] { "etypeid" },
                new Object[] { etypeid }), onSuccess);
        }
        /// <summary>
        /// 获取产品临时图片信息
        /// </summary>
        /// <param name="etypeid">货品的etype</param>
        public IList GetImgList_Copy(String etypeid)
        {
            return this.Invoke<IList>("GetImgList_Copy", new HashObject(
                new String[] { "etypeid" },
                new Object[] { etypeid }));
        }
        /// <summary>
        /// 删除员工照片
        /// </summary>
        /// <param name="obj">IHashObject{apath}</param>
        /// <param name="onSuccess">onSuccess(IHashObject result)</param>
        public void DelImg(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // DelImg has only the callback form, and its handler receives an IHashObject rather
            // than a bool.
            this.Invoke<IHashObject>("DelImg", new HashObject(
                new String[] { "obj" },
                new Object[] { obj }), onSuccess);
        }
        /// <summary>
        /// 删除临时数据
        /// </summary>
        /// <param name="etypeid">货品的etypeid</param>
        /// <param name="onSuccess">onSuccess()</param>
        public void DelTemp(String etypeid, WebServiceSucceedEventHandler onSuccess)
        {
            // This uses the non-generic Invoke and WebServiceSucceedEventHandler, so onSuccess
            // receives no result value.
            this.Invoke("DelTemp", new HashObject(
                new String[] { "etypeid" },
                new Object[] { etypeid }), onSuccess);
        }
        /// <summary>
        /// 删除临时数据
        /// </summary>
        /// <param name="etypeid">货品的etypeid</param>
        public void DelTemp(String etypeid)
        {
            // The direct form also returns nothing, so the caller gets no value back from this
            // call.
            this.Invoke("DelTemp", new HashObject(
                new String[] { "etypeid" },
                new Object[] { etypeid }));
        }
        /// <summary>
        /// 同步员工信息
        /// </summary>
        /// <param name="obj">修改的职员信息</param>
        /// <param name="onSuccess">onSuccess(String result)</param>
        public void SyncEmployeeInfo(IHashObject obj, WebServiceSucceedEventHandler<String> onSuccess)
        {
            // The edited employee record goes under "obj", and the outcome comes back as a String,
            // like the Exists checks.
            this.Invoke<String>("SyncEmployeeInfo", new HashObject(
                new String[] { "obj" },
                new Object[] { obj }), onSuccess);
        }
        /// <summary>
        /// 同步员工信息
        /// </summary>
        /// <param name="obj">修改的职员信息</param>
        public String SyncEmployeeInfo(IHashObject obj)
        {
            return this.Invoke<String>("SyncEmployeeInfo", new HashObject(
                new String[] { "obj" },
                new Object[] { obj }));
        }
    }
}
