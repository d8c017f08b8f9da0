/*
 * Proxy for the DegreeConfigSave service. Most operations are parameterless checks that send an
 * empty HashObject and read back a result. GetPosOrWeCheck, paymenforbillCheck,
 * paymentforptypeCheck and CheckRegeditKey return bool, CheckPriceItem returns int, and
 * GetReportField returns an IHashObject. Save alone takes a payload and passes no result value.
 * Every operation except Save has both a callback and a direct-return form.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy
{
    public class DegreeConfigSaveServiceProxy : PageServiceProxy
    {
        public DegreeConfigSaveServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.DegreeConfigSaveService.ajax")
        {
        }
        /// <summary>
        /// 进销存调价单入账 是否进行MW,PL检验       
        /// </summary>
        /// <param name="onSuccess">onSuccess(bool result)</param>
        public void GetPosOrWeCheck(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The empty HashObject means nothing from the caller is sent, so the answer does not
            // depend on any argument.
            this.Invoke<bool>("GetPosOrWeCheck", new HashObject(), onSuccess);
        }
        /// <summary>
        /// 进销存调价单入账 是否进行MW,PL检验       
        /// </summary>
        public bool GetPosOrWeCheck()
        {
            return this.Invoke<bool>("GetPosOrWeCheck", new HashObject());
        }
        /// <summary>
        /// 进销存-对账单入账检验       
        /// </summary>
        /// <param name="onSuccess">onSuccess(bool result)</param>
        public void paymenforbillCheck(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The operation string "paymenforbillCheck" is sent exactly as spelled, including its
            // lower-case start.
            this.Invoke<bool>("paymenforbillCheck", new HashObject(), onSuccess);
        }
        /// <summary>
        /// 进销存-对账单入账检验       
        /// </summary>
        public bool paymenforbillCheck()
        {
            return this.Invoke<bool>("paymenforbillCheck", new HashObject());
        }
        /// <summary>
        /// 进销存-统购款结算确认单入账检测       
        /// </summary>
        /// <param name="onSuccess">onSuccess(int result)</param>
        public void CheckPriceItem(WebServiceSucceedEventHandler<int> onSuccess)
        {
            // CheckPriceItem yields an int, not a bool, so a handler written for the other checks
            // does not fit it.
            this.Invoke<int>("CheckPriceItem", new HashObject(), onSuccess);
        }
        /// <summary>
        /// 进销存-统购款结算确认单入账检测       
        /// </summary>
        public int CheckPriceItem()
        {
            return this.Invoke<int>("CheckPriceItem", new HashObject());
        }
        /// <summary>
        /// 统购款入账检验       
        /// </summary>
        /// <param name="onSuccess">onSuccess(bool result)</param>
        public void paymentforptypeCheck(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This sends an empty HashObject like the other checks, and the bool comes back
            // through onSuccess.
            this.Invoke<bool>("paymentforptypeCheck", new HashObject(), onSuccess);
        }
        /// <summary>
        /// 统购款入账检验       
        /// </summary>
        public bool paymentforptypeCheck()
        {
            return this.Invoke<bool>("paymentforptypeCheck", new HashObject());
        }
        /// <summary>
        /// 保存所有配置内容
        /// </summary>
        /// <param name="data">参数集合</param>
        /// <param name="onSuccess">onSuccess()</param>
        public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            // Save uses the non-generic Invoke, so onSuccess gets no value and learns only that
            // the call completed.
            this.Invoke("Save", new HashObject(
                new String[] { "data" },
                new Object[] { data }), onSuccess);
        }
        /// <summary>
        /// 验证是否有设置KEY，有则禁用MW,PL验收
        /// </summary>
        /// <param name="onSuccess">onSuccess(bool bl)</param>
        public void CheckRegeditKey(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This check also sends no arguments and delivers its bool to the callback.
            this.Invoke<bool>("CheckRegeditKey", new HashObject(), onSuccess);
        }
        /// <summary>
        /// 验证是否有设置KEY，有则禁用MW,PL验收
        /// </summary>
        public bool CheckRegeditKey()
        {
            return this.Invoke<bool>("CheckRegeditKey", new HashObject());
        }
        /// <summary>
        /// 获取报表中需要特殊处理的对象libData(每日商品动态报表的毛利率)
        /// </summary>
        /// <param name="onSuccess">onSuccess()</param>
        public void GetReportField(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The handler is typed for IHashObject, so the callback receives the returned object.
            this.Invoke<IHashObject>("GetReportField", new HashObject(), onSuccess);
        }
        /// <summary>
        /// 获取报表中需要特殊处理的对象libData(每日商品动态报表的毛利率)
        /// </summary>
        public IHashObject GetReportField()
        {
            return this.Invoke<IHashObject>("GetReportField", new HashObject());
        }
    }
}
