/*
 * Proxy for the RepairCombList service. Every operation takes either a single typeid or a data
 * object, wraps it in a one-entry HashObject and calls the inherited Invoke by name. IfHaveItems,
 * UpdateItems and DelData have callback and direct-return forms, while GetLayerPath has only the
 * callback form. The result types differ by operation (bool, String, int), so each onSuccess
 * handler must be declared with the matching type.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
    public class RepairCombListServiceProxy : PageServiceProxy
    {
        public RepairCombListServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.RepairCombListService.ajax")
        {
        }
        /// <summary>
        /// 根据打开的类型，判断其下级是否有子节点
        /// </summary>
        /// <param name="typeid">String</param>
        /// <param name="onSuccess">onSuccess(bool result)</param>
        public void IfHaveItems(String typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The bool answer comes back on every call, and this class keeps nothing between
            // calls.
            this.Invoke<bool>("IfHaveItems", new HashObject(
                new String[] { "typeid" },
                new Object[] { typeid }), onSuccess);
        }
        /// <summary>
        /// 根据打开的类型，判断其下级是否有子节点
        /// </summary>
        /// <param name="typeid">String</param>
        public bool IfHaveItems(String typeid)
        {
            return this.Invoke<bool>("IfHaveItems", new HashObject(
                new String[] { "typeid" },
                new Object[] { typeid }));
        }
        /// <summary>
        /// 2012-4-24为了修改问题：检验修改的单据是否已经存在
        /// </summary>
        /// <param name="typeid">单据类型</param>
        /// <param name="onSuccess">onSuccess(String result)</param>
        public void UpdateItems(String typeid, WebServiceSucceedEventHandler<String> onSuccess)
        {
            // UpdateItems sends only typeid and returns a String, which the caller reads as text.
            this.Invoke<String>("UpdateItems", new HashObject(
                new String[] { "typeid" },
                new Object[] { typeid }), onSuccess);
        }
        /// <summary>
        /// 2012-4-24为了修改问题：检验修改的单据是否已经存在
        /// </summary>
        /// <param name="typeid">单据类型</param>
        public String UpdateItems(String typeid)
        {
            // The direct form returns the same String without interpreting it.
            return this.Invoke<String>("UpdateItems", new HashObject(
                new String[] { "typeid" },
                new Object[] { typeid }));
        }
        /// <summary>
        /// 2011-8-30 得到页面快速定位的路径
        /// </summary>
        /// <param name="typeid">单据类型</param>
        /// <param name="onSuccess">onSuccess(String result)</param>
        public void GetLayerPath(String typeid, WebServiceSucceedEventHandler<String> onSuccess)
        {
            // GetLayerPath is callback-only, so its String result reaches the caller only through
            // onSuccess.
            this.Invoke<String>("GetLayerPath", new HashObject(
                new String[] { "typeid" },
                new Object[] { typeid }), onSuccess);
        }
        /// <summary>
        /// 删除合并隐性子类项目
        /// </summary>
        /// <param name="data">IHashObject{typeid}</param>
        /// <param name="onSuccess">onSuccess(int result)</param>
        public void DelData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // DelData returns an int through onSuccess, unlike the bool and String results of the
            // other operations in this class.
            this.Invoke<int>("DelData", new HashObject(
                new String[] { "data" },
                new Object[] { data }), onSuccess);
        }
        /// <summary>
        /// 删除合并隐性子类项目
        /// </summary>
        /// <param name="data">IHashObject{typeid}</param>
        public int DelData(IHashObject data)
        {
            // The direct form returns that int to the caller.
            return this.Invoke<int>("DelData", new HashObject(
                new String[] { "data" },
                new Object[] { data }));
        }
    }
}
