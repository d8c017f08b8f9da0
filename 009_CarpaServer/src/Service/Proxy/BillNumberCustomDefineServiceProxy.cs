/* 单据结束日期自动截止
 * 系统(Service)->系统服务(Service)->单据结束日期自动截止
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy {
    /// <summary>
    /// Client wrapper for the BillNumberCustomDefineService endpoint. Each method packs its
    /// arguments into a HashObject keyed by the server-side parameter names and invokes the named
    /// operation.
    /// </summary>
    public class BillNumberCustomDefineServiceProxy : Carpa.Net.PageServiceProxy {
        public BillNumberCustomDefineServiceProxy()
            : base("CarpaServer/CarpaServer.Service.BillNumberCustomDefineService.ajax") {
        }
        /// <summary>
        /// 获取树型结构数据源
        /// </summary>
        /// <param name="par">参数</param>
        /// <returns>树型结构数据源</returns>
        public void GetChangeCategory(IHashObject par, WebServiceSucceedEventHandler<IList> onSuccess) {
            // This overload returns at once and hands the list to onSuccess. The one below sends
            // the same operation name and single 'par' entry, but it waits and returns the list.
            base.Invoke<IList>("GetChangeCategory", new HashObject(new String[] { "par" }, new Object[] { par }), onSuccess, null);
        }
        public  IList GetChangeCategory(IHashObject par) {
            return base.Invoke<IList>("GetChangeCategory", new HashObject(new String[] { "par" }, new Object[] { par }));
        }
        /// <summary>
        /// 新取消设置
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns>boolean</returns>
        public void Clear(IHashObject data, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            base.Invoke<Boolean>("Clear", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess, null);
        }
        /// <summary>
        ///全部取消设置
        /// </summary>
        public void ClearAll(WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // No arguments are sent, unlike Clear, which names what to cancel through its 'data'
            // entry.
            base.Invoke<Boolean>("ClearAll", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// 应用到pos
        /// </summary>
        public void ApplyTo(System.Int32 BillType, System.Int32 IfKType, System.Int32 Ifdtype, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // Keys and values pair by position, so ApplyTo(1, 0, 2, cb) sends BillType=1,
            // IfKType=0, Ifdtype=2. Reordering either array would swap the values the server sees.
            base.Invoke<Boolean>("ApplyTo", new HashObject(new String[] { "BillType", "IfKType", "Ifdtype" }, new Object[] { BillType, IfKType, Ifdtype }), onSuccess, null);
        }
    }
}
