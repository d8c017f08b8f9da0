/*
 * Lists production progress for sale orders, with ordered, dispatched, finished-stock, completed,
 * forced-complete and uncompleted quantities per order row. InitPage builds a filter dropdown,
 * four name labels, two buttons and the grid handlers. The condition dialog copies its result into
 * PageParams, resets the filter and reloads the current page. The dropdown writes a condition
 * string into the "filter" parameter and reloads. Before each bind the labels are refilled from
 * PageParams, and a double-click or the bill button opens the selected row's bill for viewing
 * after a permission check.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaClientScheme.Input;
using CarpaClient;
using GraspControls;


namespace CarpaClient.Report
{
    public class QrySaleOrderProductionDetail : ReportPage<CarpaServer.Report.Proxy.QrySaleOrderProductionDetailServiceProxy>
    {
        #region PageAction

        /// <summary>
        /// Sets a flat, non-tree layout and a fixed grid ConfigID.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            this.MainAction.isTree = false;
            
            (this.MainForm.Grid as DataGrid).ConfigID = 1125;
        }

        /// <summary>
        /// 功能授权控制
        /// </summary>
        public override int Limit()
        {
            int ret = 0;
            ret = 314;
            return ret;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Calls Initialize first, so the ConfigID is in place before the columns are built.
            Initialize();

            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.IntColumn("单据号",   "vchcode", false,  true));
            columns.Add(HHColumn.TextColumn("订单编号",   "number",           true,  true, HorizontalAlignment.Left         , 0));
            columns.Add(HHColumn.DateColumn("日期",     "Date",            true,   true));
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "",  "ptypeid",   true,  true));
            columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "",  "btypeid",  true,  true));
            columns.Add(HHColumn.DateColumn("交货日期",   "todate",         true,  true));
            columns.Add(HHColumn.QtyColumn("订货数量",  "qty1",          true,   true));
            columns.Add(HHColumn.QtyColumn("派工数量",  "qty6",          true,   true));
            columns.Add(HHColumn.QtyColumn("完工入库数量", "qty7",           true,     true));
            columns.Add(HHColumn.QtyColumn("完成数量",  "qty2",          true,   true));
            columns.Add(HHColumn.QtyColumn("强制完成数量", "qty3",          true,     true));            
            columns.Add(HHColumn.QtyColumn("未完成数量",  "qty5",        true,    true));

            return columns;
        }

        #region event

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            this.ShowLable();
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            (this.MainForm.Grid as XWGrid).AllowDistributing = true;
        }

        #endregion

        /// <summary>
        /// Fills the labels from the pfullname, bfullname, efullname and kfullname entries that
        /// DoConditionQuery copies into PageParams. It looks the labels up by the names given in
        /// InitPage.
        /// </summary>
        private void ShowLable()
        {
            this.MainForm.FindControl<TextLabel>("PtypeLable").Text = this.PageParams.GetValue<string>("pfullname");
            this.MainForm.FindControl<TextLabel>("BtypeLable").Text = this.PageParams.GetValue<string>("bfullname");
            this.MainForm.FindControl<TextLabel>("EtypeLable").Text = this.PageParams.GetValue<string>("efullname");
            this.MainForm.FindControl<TextLabel>("KtypeLable").Text = this.PageParams.GetValue<string>("kfullname");
        }

        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            DoShowBill(sender, e);
        }

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            CarpaClientScheme.Input.InputBasePageAction act = new CarpaClientScheme.Input.InputBasePageAction();
            // Works on a clone of the selector registered under "ptype"/"palltypemode" and adds
            // the PB unit to that clone.
            act.Form.Ptype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector("ptype", "palltypemode").Clone();
            act.Form.Ptype.Mode.Units.Add(GraspControls.Tc.SelectorUnit.PB);
            act.Form.Etype.Label = "经手人";
            CarpaClientScheme.Input.InputMode inputMode = new CarpaClientScheme.Input.InputMode();
            inputMode.DataMode = InputDataMode.Code;
            inputMode.Units.Add(InputUnit.Ptype);
            inputMode.Units.Add(InputUnit.Btype);
            inputMode.Units.Add(InputUnit.Etype);
            inputMode.Units.Add(InputUnit.Ktype);
            // Ptype, Btype, Etype and Ktype are input units, and the delivery date range appears
            // only as a label. QueryByJHDate is made visible to match.
            inputMode.Lable.Add(InputUnit.JHDateSE);

            act.PageParams["mode"] = inputMode;
            act.Form.QueryByJHDate.IsVisible = true;
            act.Form.Ok += (sender1, e1) =>
                {
                    act.result.CopyTo(this.PageParams);

                    // A new query clears the filter and sets the dropdown back to its first item
                    // ("全部显示"), so the list and the dropdown agree.
                    this.PageParams["filter"] = "";
                    this.Form.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;

                    // Saves the selected row and page index before the reload, so the selection
                    // can be restored in the callback.
                    var focus = this.MainForm.Grid.SelectedRowIndex;
                    int pageIndex = (this.MainForm.Grid as DataGrid).Pager.PageIndex;

                    (this.MainForm.Grid as DataGrid).Pager.RefreshPage(this.PageParams, pageIndex, () =>
                    {
                        ReportCommon.SelectOldIndex(this.MainForm.Grid, focus);
                    });

                    // The labels are updated from the dialog result by the main action, in
                    // addition to ShowLable before each bind.
                    base.MainAction.UpdateLable(act.result);
                };
            act.ExecuteModal();
        }

        internal void DoShowBill(object sender, System.EventArgs e)
        {
            // Returns without doing anything when no row is selected or when the permission check
            // fails. Otherwise the whole selected row is passed on to open the bill.
            if (this.MainForm.Grid.SelectedRowIndex == -1 || this.MainForm.Grid.SelectedRowData == null) { return; }
            if (LimitUtils.Limit(8, CarpaServer.Common.Proxy.OperatorLimit.Query, 1) == false)
            {
                return;
            }

            CarpaClient.BillRunner.ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData, CarpaServer.Common.Proxy.BillOpenState.Query);
        }

        public void DoFilterChange(object sender, EventArgs e)
        {
            // The base " 1 = 1 " matches every row, so index 0 shows all orders. Index 1 appends "
            // and OrderOver1 = 0" and index 2 appends " and OrderOver1 <> 0". Any other index
            // leaves the base string alone.
            string filter = " 1 = 1 ";
            switch (this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex)
            {
                case 1:
                    filter += " and OrderOver1 = 0";
                    break;
                case 2:
                    filter += " and OrderOver1 <> 0";
                    break;
                default:
                    break;
            }

            this.PageParams["filter"] = filter;

            var focus = this.MainForm.Grid.SelectedRowIndex;
            int pageIndex = this.MainForm.Grid.Pager.PageIndex;

            // After the reload, the old selection is restored and focus returns to the dropdown so
            // the user can keep switching filters.
            this.MainForm.Grid.Pager.RefreshPage(this.MainForm.PageParams, pageIndex, () =>
            {
                ReportCommon.SelectOldIndex(this.MainForm.Grid, focus);
                this.MainForm.FindControl<DropDownEdit>("Filter").Focus(true);
            });
        }

        #endregion

        protected override void InitPage()
        {
            this.Form.Title = "销售订单生产明细查询";
            this.MainForm.PageTitle.Text = this.Form.Title;

            //查询条件
            var filterSelect = new DropDownEdit();
            filterSelect.Label = "过滤";
            filterSelect.Name = "Filter";
            filterSelect.SelectedIndex = 0;
            filterSelect.DropDownStyle = DropDownStyle.List;
            filterSelect.Change += new EventHandler(DoFilterChange);
            // Item values 0, 1 and 2 follow the list order, which is the SelectedIndex that
            // DoFilterChange switches on.
            var itemAll = new ListItem();
            itemAll.Text = "全部显示";
            itemAll.Value = 0;
            filterSelect.Items.Add(itemAll);

            var itemN = new ListItem();
            itemN.Text = "未完成订单";
            itemN.Value = 1;
            filterSelect.Items.Add(itemN);

            var itemY = new ListItem();
            itemY.Text = "已经完成订单";
            itemY.Value = 2;
            filterSelect.Items.Add(itemY);

            this.MainForm.Controls.Add(filterSelect);
            this.MainForm.SecongRight.Items.Add(filterSelect);
                       
            //添加标签
            TextLabel ptypeLable = new TextLabel();
            ptypeLable.Label = "商    品:";
            ptypeLable.Name = "PtypeLable";
            ptypeLable.Width = 150;
            this.Form.Controls.Add(ptypeLable);
            this.MainForm.ThirdLeft.Items.Add(ptypeLable);
            
            TextLabel btypeLable = new TextLabel();
            btypeLable.Label = "往来单位:";
            btypeLable.Name = "BtypeLable";
            btypeLable.Width = 150;
            this.Form.Controls.Add(btypeLable);
            this.MainForm.ThirdLeft.Items.Add(btypeLable);

            TextLabel etypeLable = new TextLabel();
            etypeLable.Label = "经手人:";
            etypeLable.Name = "EtypeLable";
            etypeLable.Width = 150;
            this.Form.Controls.Add(etypeLable);
            this.MainForm.ThirdLeft.Items.Add(etypeLable);

            TextLabel ktypeLable = new TextLabel();
            ktypeLable.Label = "仓    库:";
            ktypeLable.Name = "KtypeLable";
            ktypeLable.Width = 150;
            this.Form.Controls.Add(ktypeLable);
            this.MainForm.ThirdLeft.Items.Add(ktypeLable);
                       
            //默认按钮
            GraspControls.GraspButton queryBtn = new GraspControls.GraspButton();
            queryBtn.Text = "查询条件";
            queryBtn.Name = "ConditionQuery";
            queryBtn.Click += new EventHandler(DoConditionQuery);
            this.MainForm.Controls.Add(queryBtn);
            this.MainForm.BottomLeft.Items.Add(queryBtn);

            GraspControls.GraspButton showBillBtn = new GraspControls.GraspButton();
            showBillBtn.Text = "查看单据";
            showBillBtn.Name = "ShowBill";
            showBillBtn.Click += new EventHandler(DoShowBill);
            this.MainForm.Controls.Add(showBillBtn);
            this.MainForm.BottomLeft.Items.Add(showBillBtn);

            (this.MainForm.Grid as DataGrid).RowDoubleClick += new EventHandler(DoGridDoubleClick);
            (this.MainForm.Grid as DataGrid).BeforeDataBind += new EventHandler(DoBeforeBind);
            (this.MainForm.Grid as DataGrid).Loaded += new System.Windows.RoutedEventHandler(DoLoaded);

        }
    }
}
