/*
 * Drives a paged report form showing where goods from quote bills were used. Initialize copies the
 * start and end dates from the page parameters into the form. The flag parameter chooses between
 * two permission sets for export, print and opening bills. Hovering a row shows its tip, and the
 * form layout is loaded from a gaml file.
 */
using System;
using Galbenia.Windows.Controls;
using SelneFen.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Vch.QuotePriceBillGoodsUsedHistory_DisplayAction
    /// </summary>
    public class QuotePriceBillGoodsUsedHistory_DisplayAction : ReportBasePager<QuotePriceBillGoodsUsedHistory_DisplayForm, CarpaServer.Vch.Proxy.QuotePriceBillGoodsUsedHistory_DisplayServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
        }

        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // A missing flag defaults to xjd here, so export falls under the price-query
            // permission.
            return PageParams.GetValue<string>("flag", "xjd") == "xjd"
                       ? Limit.LIMIT_PRICEQUERY_BILL_QUERY_EXPORT
                       : Limit.LIMIT_PRICERESPONSE_BILL_QUERY_EXPORT;
        }

        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return PageParams.GetValue<string>("flag", "xjd") == "xjd"
                       ? Limit.LIMIT_PRICEQUERY_BILL_QUERY_PRINT
                       : Limit.LIMIT_PRICERESPONSE_BILL_QUERY_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new helper sets the tooltip for the hovered row on each mouse-enter.
            new SetTipDetailTraveler().Set(sender, e);
        }


        /// <summary>
        /// 弹出单据对话框
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            //权限验证
            if (PageParams.GetValue<string>("flag") == "xjd" ? !Limit.LIMIT_BUYORDER_QUERY : !Limit.LIMIT_SALEORDER_QUERY)
                return;

            // Reached only when the permission matching the flag has passed. With no flag the
            // lookup has no default, so the sale-order permission is the one checked, unlike in
            // export and print.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        #region 初始方法

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="form"></param>
        public QuotePriceBillGoodsUsedHistory_DisplayAction(QuotePriceBillGoodsUsedHistory_DisplayForm form)
            : base(form)
        {
        }


        public QuotePriceBillGoodsUsedHistory_DisplayAction()
        {
        }

        /// <summary>
        /// 创建表单层
        /// </summary>
        protected override QuotePriceBillGoodsUsedHistory_DisplayForm CreateForm()
        {
        	return Galbenia.Windows.Gaml.GamlReader.LoadForm<QuotePriceBillGoodsUsedHistory_DisplayForm>("Vch/QuotePriceBillGoodsUsedHistory_Display.gaml");
        }

        #endregion
    }
}
