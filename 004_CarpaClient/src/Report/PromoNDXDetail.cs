/*
 * Sets up a report page that lists promotion bill detail rows through PromoNDXDetailServiceProxy,
 * filtered by a status drop-down and by a separate query-condition dialog. InitPage builds the
 * controls and wires their handlers. The status drop-down and the dialog both write into
 * PageParams under the shared "status" key, then refresh the grid's current page with those
 * parameters. Double-clicking a row and pressing the view button both go through ShowBill, which
 * opens the selected row's bill read-only by its vchcode.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Bill.OtherBill;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using System.Collections.Generic;

namespace CarpaClient.Report
{
    public class PromoNDXDetail : ReportPage<PromoNDXDetailServiceProxy>
    {
        public override string HelpFileName()
        {
            return "时段促销单明细查询";
        }

        public override int Limit()
        {
            return 421;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Query;
        }

        protected override IList<Column> AppendGridColumns()
        {
            MainForm.Grid.ConfigID = 465;
            // ShowBill reads "vchcode" from the selected row, the field bound by the first column
            // in this list.
            return new List<Column>()
           {
               HHColumn.IntColumn("单据号","vchcode",false,true),//0
               HHColumn.DateColumn("录单日期", "billdate", true, true),
               HHColumn.MemoColumn("单据编号","number",true,true),
               HHColumn.MemoColumn("促销单名称","billname",true,true),
               HHColumn.MemoColumn("促销日期","promodate",true,true),
               HHColumn.MemoColumn("促销时间","promotime",true,true),
               HHColumn.MemoColumn("促销周期","promocyc",true,true),
               HHColumn.PriceColumn("原始价格","preprice1",true,true),
               HHColumn.PriceColumn("促销价格","promoprice",true,true),
               HHColumn.MemoColumn("单位","unit1",true,true),
               HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid",true , true),
               HHColumn.MemoColumn("制单人","inputfullname",true,true),
               HHColumn.MemoColumn("审核人","auditfullname",true,true),
               HHColumn.MemoColumn("终止人","stopfullname",true,true),
               HHColumn.MemoColumn("经手人","efullname",true,true),
               HHColumn.MemoColumn("状态","status",true,true),
           };
        }

        protected override void InitPage()
        {
            MainForm.Title = "时段促销单明细查询";
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.Grid.ConfigID = 465;
            MainForm.Grid.ShowFooter = false;
            DropDownEdit cbDrop = new DropDownEdit();
            cbDrop.Name = "StatusType";
            cbDrop.Label = "状态";
            // An absent "status" parameter selects index 0, the "all" item. The items below are
            // added in order with Value 0 to 5, so index n always carries Value n and the index
            // can serve as the status code.
            cbDrop.SelectedIndex = PageParams.GetValue("status", 0);
            cbDrop.Items.Add(new ListItem() { Text = "全部", Value = 0 });
            cbDrop.Items.Add(new ListItem() { Text = "未审核", Value = 1 });
            cbDrop.Items.Add(new ListItem() { Text = "审核未执行", Value = 2 });
            cbDrop.Items.Add(new ListItem() { Text = "执行中", Value = 3 });
            cbDrop.Items.Add(new ListItem() { Text = "终止", Value = 4 });
            cbDrop.Items.Add(new ListItem() { Text = "完成", Value = 5 });
            cbDrop.DropDownStyle = DropDownStyle.List;
            // The list is refreshed each time the status changes, without going through the query
            // dialog.
            cbDrop.Change += DoStatusTypeChange;
            MainForm.Controls.Add(cbDrop);
            MainForm.ThirdRight.Items.Add(cbDrop);
            GraspButton SerachButton = new GraspButton();
            SerachButton.Text = "查询条件";
            SerachButton.Click += DoSerachClick;
            MainForm.Controls.Add(SerachButton);
            MainForm.BottomLeft.Items.Add(SerachButton);
            GraspButton WatchBill = new GraspButton();
            WatchBill.Text = "查看单据";
            WatchBill.Click += DoWatchClick;
            MainForm.Controls.Add(WatchBill);
            MainForm.BottomLeft.Items.Add(WatchBill);
            // A row double-click does the same as the view-bill button.
            MainForm.Grid.RowDoubleClick += DoGridRowDoubleClick;
        }

        private void DoGridRowDoubleClick(object sender, EventArgs e)
        {
            ShowBill();
        }

        //触发查看单据按钮
        private void DoWatchClick(object sender, EventArgs e)
        {
            ShowBill();
        }

        private void DoStatusTypeChange(object sender, EventArgs e)
        {
            // The pager stays on its current page index instead of going back to the first page
            // when the status filter changes.
            var pageindex = MainForm.Grid.Pager.PageIndex;
            IHashObject rowParams = PageParams;
            // Stores the selected index rather than the item's Value; the two match because the
            // values run 0 to 5 in item order.
            rowParams["status"] = MainForm.FindControl<DropDownEdit>("StatusType").SelectedIndex;
            MainForm.Grid.Pager.RefreshPage(rowParams, pageindex);
        }

        private void DoSerachClick(object sender, EventArgs e)
        {
            InputOrderPageAction action = new InputOrderPageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Query;
            mode.Units.Add(InputUnit.goods);
            mode.Units.Add(InputUnit.btype);
            mode.Units.Add(InputUnit.kType);
            mode.Other = "sdcxdmxcx";
            action.PageParams["mode"] = mode;
            // The dialog's selector controls are looked up by name and relabelled once its form
            // has loaded.
            action.Form.Loaded += (sender1, e1) =>
            {
                ((Control)(action.Form.FindControl<GraspXWSelectorEdit>("Ptype"))).Label = "促销商品";
                ((Control)(action.Form.FindControl<GraspXWSelectorEdit>("Btype"))).Label = "适用客户";
                ((Control)(action.Form.FindControl<GraspXWSelectorEdit>("Ktype"))).Label = "适用仓库";
            };
            action.Form.Ok += (sender1, e1) =>
            {
                // 查询条件
                var rowParams = action.result;
                // 需要在设置查询条件之前
                rowParams["status"] = action.Form.FindControl<GraspDropDownEdit>("Status").SelectedIndex;
                // Status goes into the dialog result before this copy, so CopyTo carries it into
                // PageParams along with the other conditions.
                rowParams.CopyTo(PageParams);
                // Keeps this page's own status drop-down in step with the status chosen in the
                // dialog.
                MainForm.FindControl<DropDownEdit>("StatusType").SelectedIndex = action.Form.FindControl<GraspDropDownEdit>("Status").SelectedIndex;
                // The selected row and page are captured before refreshing, so the callback can
                // reselect the old row once the page reloads.
                var rowindex = MainForm.Grid.SelectedRowIndex;
                var pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex,
                    () => { ReportCommon.SelectOldIndex(MainForm.Grid, rowindex); });
                MainAction.UpdateLable(rowParams);
            };
            action.ExecuteModal();
        }

        private void ShowBill()
        {
            // With no row selected there is nothing to open.
            if (MainForm.Grid.SelectedRowData == null) return;
            //检查当前操作员是否有查看促销单的权限
            LimitUtils.Limit(425, OperatorLimit.Browse, 1);
            // Falls back to 0 when the row has no vchcode value.
            int vchcode = MainForm.Grid.SelectedRowData.GetValue("vchcode", 0);//根据Grid得到选定记录的单据号
            BillPromoAction action = new BillPromoAction();
            // The bill form is opened modally and for viewing only.
            action.PageParams["mode"] = BillOpenState.BrowseOnly;
            action.PageParams["vchcode"] = vchcode;
            action.ExecuteModal();
        }
    }
}
