/*
 * Shows the sales plan detail report from SalePlanDetail.gaml. Initialize masks the cost and maoli
 * columns for users without cost-price permission and hides the stype filter and column unless
 * SysData.IfSType is set. It also copies the date range passed by the opening page into the header
 * fields. Export and print follow the sales plan query permission flags.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaServer.SalePlan.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.SalePlan
{
    public class SalePlanDetailAction : ReportBasePager<SalePlanDetailForm, SalePlanDetailServiceProxy>
    {
        #region Event
        public SalePlanDetailAction(SalePlanDetailForm form):base(form)
        { 
        }

        public SalePlanDetailAction()
        {
        }

        #endregion

        #region override function

        public override void Initialize()
        {
            base.Initialize();
            Form.stype.IsVisible = SysData.IfSType;

            // An empty ReplaceText keeps real values visible. Without LIMIT_CHECKCOSTPRICE,
            // costprice, costtotal, maoli and maoliper each show **** instead.
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maoliper"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

            // 是否显示供应链
            Form.grid.Columns["stype"].IsVisible = SysData.IfSType;
            // 显示标题
            Form.startdate.Text = PageParams.GetValue<string>("startdate");
            // The dates come from PageParams supplied by the opening page, not from SysData as in
            // the input forms.
            Form.enddate.Text = PageParams.GetValue<string>("enddate");
        }

        public override bool ExportLimit()
        {
            // Export and print use the sales plan execution query permissions, not the cost-price
            // one.
            return Limit.LIMIT_SALE_PLAN_EXEC_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALE_PLAN_EXEC_QUERY_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Row tooltips are built by SetTipDetailTraveler from the row under the mouse.
            new SetTipDetailTraveler().Set(sender, e);
        }
        #endregion
        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill for the current row in AuditBill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        protected override SalePlanDetailForm CreateForm()
        {
            return GamlReader.LoadForm<SalePlanDetailForm>("SalePlan/SalePlanDetail.gaml");
        }
    }






}
