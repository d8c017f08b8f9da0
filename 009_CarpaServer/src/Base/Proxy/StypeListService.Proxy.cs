/*
 * Client stub for the StypeList service. Each method builds a HashObject by pairing a names array
 * with a values array position by position, then calls the inherited Invoke by operation name.
 * Delete, Stop and Start send a pagerId next to the obj payload. Only GetTypeidAll and
 * BatchDeleteBase also have a direct-return overload; every other operation here delivers its
 * result through onSuccess.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class StypeListServiceProxy : PageServiceProxy
    {
        public StypeListServiceProxy() : base("CarpaServer/CarpaServer.Base.StypeListService.ajax")
        {
        }
        /// <summary>
        /// 获取typeid所有上级的文字
        /// </summary>
        /// <param name="typeId">文件夹id</param>
        /// <param name="onSuccess">onSuccess(String result)</param>
        public void GetPath(String typeId, WebServiceSucceedEventHandler<String> onSuccess)
        {
            // GetPath has only the callback form in this proxy, and its String result arrives
            // through onSuccess.
            this.Invoke<String>("GetPath", new HashObject(
                new String[] { "typeId" },
                new Object[] { typeId }), onSuccess);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="obj">IHashObject{type,typeid,className}</param>
        /// <param name="pagerId">分页的id</param>
        /// <param name="onSuccess">onSuccess(bool result)</param>
        public void Delete(IHashObject obj, String pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The two names, obj and pagerId, must stay in the same order as their values.
            // Swapping one array without the other would send each value under the wrong key.
            this.Invoke<bool>("Delete", new HashObject(
                new String[] { "obj", "pagerId" },
                new Object[] { obj, pagerId }), onSuccess);
        }
        /// <summary>
        /// 根据类型获取对应的下级节点id
        /// </summary>
        /// <param name="typeid">String</param>
        /// <param name="onSuccess">onSuccess(IList result)</param>
        public void GetTypeidAll(String typeid, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // The reply is a non-generic IList, so callers cast its elements themselves.
            this.Invoke<IList>("GetTypeidAll", new HashObject(
                new String[] { "typeid" },
                new Object[] { typeid }), onSuccess);
        }
        /// <summary>
        /// 根据类型获取对应的下级节点id
        /// </summary>
        /// <param name="typeid">String</param>
        public IList GetTypeidAll(String typeid)
        {
            return this.Invoke<IList>("GetTypeidAll", new HashObject(
                new String[] { "typeid" },
                new Object[] { typeid }));
        }
        /// <summary>
        /// 批量删除客户详细资料，和项目基础资料
        /// </summary>
        /// <param name="obj">IHashObject{cmd,typeid}</param>
        /// <param name="count">int 0不进行数量判断，非0为数量要求</param>
        /// <param name="onSuccess">onSuccess(int result)</param>
        public void BatchDeleteBase(IHashObject obj, int count, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The int count is boxed into the object array next to obj, so a value such as 0 or 3
            // goes out unchanged under "count". The int result comes back through onSuccess.
            this.Invoke<int>("BatchDeleteBase", new HashObject(
                new String[] { "obj", "count" },
                new Object[] { obj, count }), onSuccess);
        }
        /// <summary>
        /// 批量删除客户详细资料，和项目基础资料
        /// </summary>
        /// <param name="obj">IHashObject{cmd,typeid}</param>
        /// <param name="count">int 0不进行数量判断，非0为数量要求</param>
        public int BatchDeleteBase(IHashObject obj, int count)
        {
            return this.Invoke<int>("BatchDeleteBase", new HashObject(
                new String[] { "obj", "count" },
                new Object[] { obj, count }));
        }
        /// <summary>
        /// 员工停用
        /// </summary>
        /// <param name="obj">IHashObject{typeid}</param>
        /// <param name="pagerId">pagerId</param>
        /// <param name="stop">是否停用状态</param>
        /// <param name="onSuccess">onSuccess(bool result)</param>
        public void Stop(IHashObject obj, String pagerId, bool stop, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The stop flag goes as a third named value, so one remote Stop operation serves both
            // true and false.
            this.Invoke<bool>("Stop", new HashObject(
                new String[] { "obj", "pagerId", "stop" },
                new Object[] { obj, pagerId, stop }), onSuccess);
        }
        /// <summary>
        /// 启用 
        /// </summary>
        /// <param name="obj">IHashObject{typeid}</param>
        /// <param name="pagerId">pagerId</param>
        /// <param name="onSuccess">onSuccess(bool result)</param>
        public void Start(IHashObject obj, String pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Start sends no flag, only obj and pagerId, positioned in the same order as in
            // Delete.
            this.Invoke<bool>("Start", new HashObject(
                new String[] { "obj", "pagerId" },
                new Object[] { obj, pagerId }), onSuccess);
        }
    }
}
