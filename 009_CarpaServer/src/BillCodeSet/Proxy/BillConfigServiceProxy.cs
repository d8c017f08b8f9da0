/*******************************************************************************
*** 文 件 名 : BillConfigServiceProxy.cs
*** 功能描述 : 单据账样式设置服务适配程序
            (服务路径：CarpaServer/CarpaServer.BillCodeSet.BillConfigService.ajax)
*** 完成日期 : 2022-11-18 14:15:51
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.BillCodeSet.Proxy
{
    /// <summary>
    /// Proxy for the BillConfigService path; each method sends one named request and hands the
    /// reply to the caller's onSuccess.
    /// </summary>
    public class BillConfigServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The base constructor receives the path that all four calls below are sent to.
        /// </summary>
        public BillConfigServiceProxy()
            : base("CarpaServer/CarpaServer.BillCodeSet.BillConfigService.ajax")
        {
        }
        /// <summary>
        /// 获取单据账模式设置原始数据
        /// </summary>
        /// <param name="onSuccess"></param>
        public void GetTree(WebServiceSucceedEventHandler<object> onSuccess) {
            // An empty HashObject is sent, so the request carries no arguments. The result is
            // typed only as object, and callers must cast it themselves.
            this.Invoke<object>("GetTree", new HashObject()
                    , onSuccess, null);
        }

        public void ModifyStatus(string ColumnName, string Orderid, string Vchtype, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // ColumnName, Orderid and Vchtype are all sent as strings under those exact key names,
            // and the int reply goes to onSuccess.
            this.Invoke<int>("ModifyStatus", new HashObject("ColumnName"
                , ColumnName, "Orderid"
                    , Orderid, "Vchtype"
                    , Vchtype)
                , onSuccess, null);
        }


        /// <summary>
        /// 添加自定义列
        /// </summary>
        /// <param name="BranchType">机构类型</param>
        /// <param name="BillType">单据类型</param>
        /// <param name="Vchtype">单据编号</param>
        /// <param name="SelectCustField">选择的自定义列</param>
        /// <param name="onSuccess"></param>
        public void AddCustField(int BranchType, int BillType, string Vchtype, string SelectCustField, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // BranchType and BillType are sent as ints, while Vchtype and SelectCustField are sent
            // as strings; the int reply is passed to onSuccess.
            this.Invoke<int>("AddCustField", new HashObject("BranchType"
                , BranchType, "BillType"
                    , BillType, "Vchtype"
                    , Vchtype, "SelectCustField"
                    , SelectCustField)
                , onSuccess, null);
        }

        public void DisplayMode(string Vchtype, string Mode, string Displaymode, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Vchtype, Mode and Displaymode are sent as three strings to the service method of the
            // same name, and the int reply is given to onSuccess.
            this.Invoke<int>("DisplayMode", new HashObject("Vchtype"
                , Vchtype, "Mode"
                    , Mode, "Displaymode"
                    , Displaymode)
                , onSuccess, null);
        }
    }
}
