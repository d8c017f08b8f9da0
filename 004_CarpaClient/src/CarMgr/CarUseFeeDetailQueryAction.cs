/*
 * Shows the car expense detail report for a date range. Initialize builds a "start to end" date
 * caption from the page parameters. It shows the open-original-bill button only when the bill-load
 * permission is granted and renames the "etypeid" column. Export and print each follow their own
 * permission, and double-clicking a row opens the bill through the same path as the button.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaServer.CarMgr.Proxy;

namespace CarpaClient.CarMgr
{
    public class CarUseFeeDetailQueryAction : ReportBasePager<CarUseFeeDetailQueryForm, CarUseFeeDetailQueryServiceProxy>
    {
        #region 事件

        public override void Initialize()
        {
            base.Initialize();

            Form.Date.Text = StringHelper.DateToStr(PageParams["startdate"]) + "至" + StringHelper.DateToStr(PageParams["enddate"]); 
        
            Form.btnOriginal.IsVisible=Limit.LIMIT_AUTO_EXPENSE_BILL_LOAD; //权限控制 显示隐藏查看原单按钮

            // The cast assumes the "etypeid" column is an XWBaseInfoColumn. Any other type makes
            // col null.
            XWBaseInfoColumn col = Form.grid.FindColumn("etypeid") as XWBaseInfoColumn;     
            col.DisplayCaptions="经 手 人";

        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_AUTO_EXPENSE_INFO_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_AUTO_EXPENSE_INFO_PRINT ;
        }

        public void doShowBill(object sender, EventArgs e)
        {
            // The permission is checked here again because a row double-click reaches this method
            // even when the button is hidden.
            if (Limit.LIMIT_AUTO_EXPENSE_BILL_LOAD)
            { new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0); }
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            doShowBill(sender, e); 
        }   

        #endregion

        #region 构造函数

        public CarUseFeeDetailQueryAction(CarUseFeeDetailQueryForm form) : base(form) { }
        public CarUseFeeDetailQueryAction() { }

        #endregion

        #region 实现

        protected override CarUseFeeDetailQueryForm CreateForm()
        {
            // Loads the page layout from the CarMgr/CarUseFeeDetailQuery.gaml definition.
            return GamlReader.LoadForm<CarUseFeeDetailQueryForm>("CarMgr/CarUseFeeDetailQuery.gaml");
        }

        #endregion
    }
}
