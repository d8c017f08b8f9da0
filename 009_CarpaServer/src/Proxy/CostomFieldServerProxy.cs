/*
 * Client proxy for the CostomFieldServer endpoint that handles custom-field definitions for base
 * info and bills. It saves field definitions, reads a bill's custom configuration and data
 * sources, registers the current user's custom configuration, and computes a goods number. Each
 * method packs its arguments into a HashObject keyed by name and calls the remote method of the
 * same name. GetGoodsNumber has both a callback form and a form that returns the string directly.
 * The calls are independent of one another, and the proxy keeps no state between them.
 */
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;
using System.Collections;

namespace CarpaServer.Proxy
{
    public class CostomFieldServerProxy : PageServiceProxy
    {
        #region 构造方法
        //构造方法，对页面 对应的服务地址 CarpaServer.ajax 赋值 这是固定的的
        public CostomFieldServerProxy()
            : base("CarpaServer/CarpaServer.CostomFieldServer.ajax")
        {

        }
        #endregion
        #region 自定义扩展方法
        /// <summary>
        /// 保存自定义字段数据
        /// </summary>
        /// <param name="data">集合</param>
        /// <param name="baseType">那个自定义字段集合</param>
        /// <param name="onSuccess">成功后返回值</param>
        public void SaveBaseInfoBillColumnsDefines(IList data, string baseType, WebServiceSucceedEventHandler onSuccess)
        {
            // Sends data as a plain IList together with the baseType string. onSuccess uses the
            // non-generic handler type, so no typed result is declared.
            base.Invoke("SaveBaseInfoBillColumnsDefines", new HashObject(new string[] { "data", "baseType" }, new object[] { data, baseType }), onSuccess, null);
           
        }
        
        /// <summary>
        /// 获取当自定义权限已经删了
        /// </summary>
        public void GetIsExsitCustomAllDeleteData(string type, string billtype, string baseType, WebServiceSucceedEventHandler<IList> onSuccess)
        {

            // Sends three strings under the keys type, billtype and baseType, and delivers the
            // result to onSuccess as an IList.
            base.Invoke("GetIsExsitCustomAllDeleteData", new HashObject(new string[] { "type", "billtype", "baseType" }, new object[] { type, billtype, baseType }), onSuccess, null);
        }
        /// <summary>
        /// 获取单据 自定义配置信息
        /// </summary>
        public void GetBillCustomField(string billnumberid, string billtype, int WhichCustom, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {

            // Sends WhichCustom, an int, boxed under the key "WhichCustom", which keeps the
            // parameter's capitalisation.
            base.Invoke("GetBillCustomField", new HashObject(new string[] { "billnumberid", "billtype", "WhichCustom" }, new object[] { billnumberid, billtype, WhichCustom }), onSuccess, null);
        }
        /// <summary>
        /// 单据 获取是否存在高级字段设置
        /// </summary>
        public void GetBillCostomDataSource(string billnumberid, string billtype, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            base.Invoke("GetBillCostomDataSource", new HashObject(new string[] { "billnumberid", "billtype" }, new object[] { billnumberid, billtype }), onSuccess, null);
        }
        public void AddCustomConfigUser(WebServiceSucceedEventHandler onSuccess)
        {
            // Sends an empty HashObject because this remote method is called without arguments.
            base.Invoke("AddCustomConfigUser", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// 计算商品编号
        /// </summary>
        /// <param name="serial">流水单号</param>
        public void GetGoodsNumber(string serial, string ptypeid, string ktypeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // Sends serial, ptypeid and ktypeid keyed by name, and delivers the computed string to
            // onSuccess.
            base.Invoke("GetGoodsNumber", new HashObject(new string[] { "serial", "ptypeid", "ktypeid" }, new object[] { serial, ptypeid, ktypeid }), onSuccess, null);
        }

        /// <summary>
        /// 计算商品编号
        /// </summary>
        /// <param name="serial">流水单号</param>

        public string GetGoodsNumber(string serial, string ptypeid, string ktypeid)
        {
            // Uses the same method name and argument keys as the callback overload above, so both
            // overloads reach the same server method. This one returns the string to the caller
            // instead.
            return base.Invoke<string>("GetGoodsNumber", new HashObject(new string[] { "serial", "ptypeid", "ktypeid" }, new object[] { serial, ptypeid, ktypeid }));
        }

        #endregion

    }
}
