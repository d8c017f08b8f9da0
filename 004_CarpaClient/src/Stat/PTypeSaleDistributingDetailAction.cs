/*
 * Report page for a sale distribution detail whose grouping comes from a flag in the page
 * parameters: B, D, K, E or AREA. Initialize uses nflag to pick the title and report name.
 * ExportLimit and PrintLimit map nflag to the matching permission, and doLoading maps strFlag to a
 * grid layout ID. doShowBill opens a bill from the selected grid row and doRowMouseEnter hands row
 * tips to a helper.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stat.Proxy;
using CarpaClient.Service;
using System.Windows;
using System;



namespace CarpaClient.Stat
{
    /// <summary>
    /// <PTypeSaleDistributingDetailAction>
    /// </summary>
    public class PTypeSaleDistributingDetailAction : ReportBasePager<PTypeSaleDistributingDetailForm, PTypeSaleDistributingDetailServiceProxy>
    {
        /// <summary>
        /// <PTypeSaleDistributingDetailAction>
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Both date labels fall back to empty text when the parameters are missing.
            this.Form.lblStartDate.Text = this.PageParams.GetValue<string>("startDate", "");
            this.Form.lblendDate.Text = this.PageParams.GetValue<string>("endDate", "");
            this.Form.grid.Columns["stypeid"].IsVisible = CarpaClient.SysData.IfSType;
            var flag = this.PageParams.GetValue<string>("nflag", "");
            string reportName = "";
            // An unknown or missing nflag leaves reportName empty, so the title, the label and the
            // report name all end up blank.
            switch (flag)
            {
                case "B": { reportName = "单位销售分布明细表"; break; }
                case "D": { reportName = "部门销售分布明细表"; break; }
                case "K": { reportName = "仓库销售分布明细表"; break; }
                case "E": { reportName = "职员销售分布明细表"; break; }
                case "AREA": { reportName = "地区销售分布明细表"; break; }
            }
            this.Form.Title = reportName;
            this.Form.lblReport.Text = reportName;
            this.Form.tReport.ReportName = reportName;
        }

        /// <summary>
        /// <PTypeSaleDistributingDetailAction> 导出设置回调。
        /// </summary>
        public override bool ExportLimit()
        {
            var flag = this.PageParams.GetValue<string>("nflag", "");

            // Each flag is paired with its export permission; TryGetValue returns that permission,
            // while any other flag, including an empty one, allows export.
            Dictionary<string, bool> d = new Dictionary<string, bool>();
            d.Add("B", Limit.LIMIT_BTYPE_SALE_DIST_EXPORT);
            d.Add("D", Limit.LIMIT_DEPARTMENT_SALE_DIST_EXPORT);
            d.Add("K", Limit.LIMIT_KTYPE_SALE_DIST_EXPORT);
            d.Add("E", Limit.LIMIT_EMPLOYEE_SALE_DIST_EXPORT);
            d.Add("AREA", Limit.LIMIT_AREATYPE_SALE_DIST_EXPORT);
            bool r;
            if (d.TryGetValue(flag, out r)) return r;
            return true;

        }

        /// <summary>
        /// <PTypeSaleDistributingDetailAction> 打印设置回调。
        /// </summary>
        public override bool PrintLimit()
        {
             var flag = this.PageParams.GetValue<string>("nflag", "");

            // Same mapping as ExportLimit but with the print permissions; unknown flags again
            // allow printing.
            Dictionary<string, bool> d = new Dictionary<string, bool>();
            d.Add("B", Limit.LIMIT_BTYPE_SALE_DIST_PRINT);
            d.Add("D", Limit.LIMIT_DEPARTMENT_SALE_DIST_PRINT);
            d.Add("K", Limit.LIMIT_KTYPE_SALE_DIST_PRINT);
            d.Add("E", Limit.LIMIT_EMPLOYEE_SALE_DIST_PRINT);
            d.Add("AREA", Limit.LIMIT_AREATYPE_SALE_DIST_PRINT);
            bool r;
            if (d.TryGetValue(flag, out r)) return r;
            return true;

        }

        /// <summary>
        /// <PTypeSaleDistributingDetailAction>
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            var data = this.Form.grid.SelectedRowData;
            // Nothing happens without a selected row; otherwise the grid itself and 0 are passed
            // to ShowBillTraveler in AuditBill mode, not the row data.
            if (data == null) return;
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        /// <summary>
        /// <PTypeSaleDistributingDetailAction>
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Tip display for the hovered row is handed entirely to SetTipDetailTraveler along
            // with the original sender and event args.
            new SetTipDetailTraveler().Set(sender, e);
        }

        /// <summary>
        /// <PTypeSaleDistributingDetailAction>
        /// </summary>
        public void doLoading(object sender, EventArgs e)
        {
            // Layout selection keys on the strFlag parameter: B, D, K, E and AREA give ConfigID 1
            // to 5 in that order, so E gives 4. Any other value leaves ConfigID as it was.
            var strFlag = this.PageParams.GetValue<string>("strFlag", string.Empty);
            switch (strFlag)
            {
                case "B": { this.Form.grid.ConfigID = 1; break; }
                case "D": { this.Form.grid.ConfigID = 2; break; }
                case "K": { this.Form.grid.ConfigID = 3; break; }
                case "E": { this.Form.grid.ConfigID = 4; break; }
                case "AREA": { this.Form.grid.ConfigID = 5; break; }
            }
        }

        /// <summary>
        /// <PTypeSaleDistributingDetailAction>
        /// </summary>
        public PTypeSaleDistributingDetailAction(PTypeSaleDistributingDetailForm form)
            : base(form)
        {
        }

        /// <summary>
        /// <PTypeSaleDistributingDetailAction>
        /// </summary>
        public PTypeSaleDistributingDetailAction()
        { }

        /// <summary>
        /// <PTypeSaleDistributingDetailAction>
        /// </summary>
        protected override PTypeSaleDistributingDetailForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeSaleDistributingDetailForm>("Stat/PTypeSaleDistributingDetail.gaml");
        }
    }
}
