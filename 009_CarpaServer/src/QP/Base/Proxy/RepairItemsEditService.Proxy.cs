/*
 * Proxy for the RepairItemsEdit service. SaveData sends one nested data object and is
 * callback-only. ExistsCode sends three separate strings and has both forms. getBase sends a pdata
 * object and returns an IHashObject. Each call builds its own HashObject, and the class declares
 * no fields.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
    public class RepairItemsEditServiceProxy : PageServiceProxy
    {
        public RepairItemsEditServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.RepairItemsEditService.ajax")
        {
        }
        /// <summary>
        /// 新增和修改
        /// </summary>
        /// <param name="data">IHashObject{cmd,obj:IHashObject{typeid,groupid,workid,worktime,repairid,ntype,hastypeid,recu:IList{IHashObject{bitemid,bthours,bname}},wtype:IList{IHashObject{hitemid,dhours,hname}}}}typeid,groupid,workid,worktime,repairid,ntype,hname,hastypeid</param>
        /// <param name="onSuccess">onSuccess(int result)</param>
        public void SaveData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The nested recu and wtype lists travel inside data as they are, because this proxy
            // does not check their shape. The int result arrives through onSuccess.
            this.Invoke<int>("SaveData", new HashObject(
                new String[] { "data" },
                new Object[] { data }), onSuccess);
        }
        /// <summary>
        /// 通过workid检索是否这个工时已经和维修项目关联
        /// </summary>
        /// <param name="typeid">String</param>
        /// <param name="usercode">String</param>
        /// <param name="ntype">String</param>
        /// <param name="onSuccess">onSuccess(String result)</param>
        public void ExistsCode(String typeid, String usercode, String ntype, WebServiceSucceedEventHandler<String> onSuccess)
        {
            // The three names and three values are paired by position as typeid, usercode and
            // ntype. Adding a parameter means adding an entry to both arrays at the same index.
            this.Invoke<String>("ExistsCode", new HashObject(
                new String[] { "typeid", "usercode", "ntype" },
                new Object[] { typeid, usercode, ntype }), onSuccess);
        }
        /// <summary>
        /// 通过workid检索是否这个工时已经和维修项目关联
        /// </summary>
        /// <param name="typeid">String</param>
        /// <param name="usercode">String</param>
        /// <param name="ntype">String</param>
        public String ExistsCode(String typeid, String usercode, String ntype)
        {
            // The direct form sends the same three keys and returns the String.
            return this.Invoke<String>("ExistsCode", new HashObject(
                new String[] { "typeid", "usercode", "ntype" },
                new Object[] { typeid, usercode, ntype }));
        }
        /// <summary>
        /// 他传parem里面要包括groupid,workid参数
        /// </summary>
        /// <param name="pdata">IHashObject{groupid,workid}</param>
        /// <param name="onSuccess">onSuccess()</param>
        public void getBase(IHashObject pdata, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // This getBase has the same shape as the one in the employee proxy, but it reaches
            // this service's operation because each proxy passes its own path to the base class.
            this.Invoke<IHashObject>("getBase", new HashObject(
                new String[] { "pdata" },
                new Object[] { pdata }), onSuccess);
        }
        /// <summary>
        /// 他传parem里面要包括groupid,workid参数
        /// </summary>
        /// <param name="pdata">IHashObject{groupid,workid}</param>
        public IHashObject getBase(IHashObject pdata)
        {
            return this.Invoke<IHashObject>("getBase", new HashObject(
                new String[] { "pdata" },
                new Object[] { pdata }));
        }
    }
}
