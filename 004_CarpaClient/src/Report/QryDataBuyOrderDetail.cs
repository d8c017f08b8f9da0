/*
 * Builds an order-detail report page for two voucher kinds, chosen by the vchtype page parameter:
 * 7 selects the buy variant, and any other value selects the sale variant. The variant decides the
 * title, grid configuration, limit number, price caption and the permission that guards amounts.
 * InitPage adds a filter drop-down, four labels and two buttons, and hooks grid events. Before
 * each data bind, the labels are filled from page parameters and money columns are masked when the
 * view permission is missing. The query dialog and the filter drop-down both update page
 * parameters, refresh the current pager page and then reselect the previously selected row.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using GraspControls;
using CarpaClient;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Report
{
    public class QryDataBuyOrderDetail : ReportPage<CarpaServer.Report.Proxy.QryDataBuyOrderDetailServiceProxy>
    {
        /// <summary>
        /// True only when vchtype is exactly 7; every other value takes the sale path wherever
        /// IsBuy is tested.
        /// </summary>
        private bool IsBuy
        {
            get
            {
                return this.PageParams.GetValue<int>("vchtype") == 7;
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            // Tree mode is turned off and the grid config id follows the variant: 839 for buy, 840
            // otherwise.
            this.MainAction.isTree = false;
            this.MainForm.Grid.ConfigID = IsBuy ? 839 : 840;
        }

        public override int Limit()
        {
            // The initial 0 is always overwritten: 484 when IsBuy, 485 otherwise.
            int limitNum = 0;

            limitNum = IsBuy ? 484 : 485;

            return limitNum;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Initialize runs here so that isTree and ConfigID are already set for the current
            // vchtype before the column list is built.
            this.Initialize();
            IList<Column> columns = new List<Column>();
            columns.Add(CarpaClient.Common.HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            columns.Add(CarpaClient.Common.HHColumn.IntColumn("单据号", "vchcode", false, true));
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("订单编号", "number", true, true, HorizontalAlignment.Left, 0));
            columns.Add(CarpaClient.Common.HHColumn.DateColumn("日期", "Date", true, true));
            columns.Add(CarpaClient.Common.HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(CarpaClient.Common.HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            columns.Add(CarpaClient.Common.HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            columns.Add(CarpaClient.Common.HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            columns.Add(CarpaClient.Common.HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            // The stock-location column is added only when SysCon.UseStockLocation is set, so
            // every column after it shifts by one position depending on that setting.
            if (SysCon.UseStockLocation)
            {
                columns.Add(CarpaClient.Common.HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
            }
            columns.Add(CarpaClient.Common.HHColumn.DateColumn("交货日期", "todate", true, true));
            // The price is not a stored field but the expression total1/qty1 under the key
            // placeorder, and the caption switches with IsBuy; for example, total1 100 and qty1 4
            // show 25.
            columns.Add(CarpaClient.Common.HHColumn.ExpressionNumberColumn(IsBuy ? "订货进价" : "订货售价", "placeorder", "total1/qty1", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            columns.Add(CarpaClient.Common.HHColumn.QtyColumn("订货数量", "qty1", true, true));
            columns.Add(CarpaClient.Common.HHColumn.QtyColumn("补订数量", "qty4", true, true));
            columns.Add(CarpaClient.Common.HHColumn.QtyColumn("完成数量", "qty2", true, true));
            columns.Add(CarpaClient.Common.HHColumn.QtyColumn("强制完成数量", "qty3", true, true));
            columns.Add(CarpaClient.Common.HHColumn.QtyColumn("未完成数量", "qty5", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("订货金额", "total1", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("补订货金额", "total4", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("完成金额", "total2", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("强制完成金额", "total3", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("未完成金额", "total5", true, true));
            columns.Add(CarpaClient.Common.HHColumn.QtyColumn("赠品数量", "presentqty", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("摘要", "summary", true, true, HorizontalAlignment.Left, 0));
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("单据备注", "comment1", true, true, HorizontalAlignment.Left, 0));
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("附加说明", "comment", true, true, HorizontalAlignment.Left, 0));
            // The Dsf and Vsf grid data are set up with false while the columns are built;
            // DoLoaded later calls the matching visibility helpers with true.
            CarpaClient.Common.ReportCommon.ReportIniGridDsfData(this.MainForm.Grid, false);
            CarpaClient.Common.ReportCommon.ReportIniGridVsfData(this.MainForm.Grid, false);
            return columns;
        }

        void DoBeforeBind(object sender, EventArgs e)
        {
            // Runs before each data bind, so the labels and the masking reflect parameters changed
            // by the query dialog or the filter.
            ShowLable();
            CheckLimit();
        }

        void DoLoaded(object sender, EventArgs e)
        {
            // Distributing and the Dsf and Vsf visibility are switched on only once the grid has
            // loaded.
            this.MainForm.Grid.AllowDistributing = true;
            CarpaClient.Common.ReportCommon.ReportVisbleDsfData(this.MainForm.Grid, true);
            CarpaClient.Common.ReportCommon.ReportVisbleVsfData(this.MainForm.Grid, true);
        }

        void CheckLimit()
        {
            // Each variant checks its own permission id, 403 for buy and 846 for sale, and at most
            // one branch can run because the tests use IsBuy and !IsBuy. When View is denied,
            // every money column, including the computed placeorder price, is passed to
            // ReplaceToMack.
            if (IsBuy && !CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.View, 0))
            {
                CarpaClient.Common.ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "total1", "placeorder", "total4", "total2", "total3", "total5" });
            }

            if (!IsBuy && !CarpaClient.Common.LimitUtils.Limit(846, OperatorLimit.View, 0))
            {
                CarpaClient.Common.ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "total1", "placeorder", "total4", "total2", "total3", "total5" });
            }
        }

        void ShowLable()
        {
            // The labels are looked up by the names given in InitPage, so a rename there must be
            // matched here.
            this.MainForm.FindControl<TextLabel>("PtypeLable").Text = this.PageParams.GetValue<string>("pfullname");
            this.MainForm.FindControl<TextLabel>("BtypeLable").Text = this.PageParams.GetValue<string>("bfullname");
            this.MainForm.FindControl<TextLabel>("EtypeLable").Text = this.PageParams.GetValue<string>("efullname");
            this.MainForm.FindControl<TextLabel>("KtypeLable").Text = this.PageParams.GetValue<string>("kfullname");
        }

        void DoGridDoubleClick(object sender, EventArgs e)
        {
            // A double-click takes the same path as the 查看单据 button.
            this.DoShowBill(sender, e);
        }

        void DoConditionQuery(object sender, EventArgs e)
        {
            // A new input dialog is built for each query and set to condition mode. It has units
            // for vchcode, btype, etype and end date plus a range label, and its ptype selector is
            // resolved from the selector manager.
            InputBasePageAction action = new InputBasePageAction();
            action.Form.Etype.Label = "经手人";
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Condition;
            mode.Units.Add(InputUnit.VchCode);
            action.Form.Ptype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            if (SysData.MenType == 1)
            {
                // When SysData.MenType is 1, the ptype selector receives mentype "1" as an extra
                // parameter.
                action.Form.Ptype.Mode.Param["mentype"] = "1";
            }
            mode.Units.Add(InputUnit.Btype);
            mode.Units.Add(InputUnit.Etype);
            mode.Units.Add(InputUnit.EDate);
            mode.Lable.Add(InputUnit.Range);
            action.PageParams["mode"] = mode;
            action.Form.QueryByJHDate.IsVisible = true;
            action.Form.IsAudit.IsVisible = true;
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                // The dialog result is copied into this page's parameters, the filter text is
                // cleared and the drop-down is reset to index 0. This way a new query starts
                // without the previous status filter.
                action.result.CopyTo(this.PageParams);
                this.PageParams["filter"] = "";
                this.Form.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
                // The row and page indexes are captured before the refresh so that the callback
                // can restore the old selection once the new data has arrived.
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int pindex = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pindex, () =>
                {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                });
                // The header labels are updated from the same result that was copied into the page
                // parameters.
                this.MainAction.UpdateLable(action.result);
            });
            // The dialog runs modally, and all follow-up work happens in the Ok handler above.
            action.ExecuteModal();
        }

        void DoShowBill(object sender, EventArgs e)
        {
            // A SelectedRowIndex of -1 means no row is selected, so nothing opens; otherwise the
            // selected row's data is opened in View state.
            if (this.MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            
            CarpaClient.BillRunner.ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData, BillOpenState.View, null);
        }

        public void DoFilterChange(object sender, EventArgs e)
        {
            string filter = "";
            // The text starts with " 1 = 1 " so that each case can simply append an "and" clause.
            // Index 1 gives " 1 = 1  and OrderOver1 = 0", index 2 gives " 1 = 1  and OrderOver1 <>
            // 0", and index 0 or any other index adds nothing.
            filter = " 1 = 1 ";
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
            int rowindex = this.MainForm.Grid.SelectedRowIndex;
            int pindex = this.MainForm.Grid.Pager.PageIndex;
            // After the page reloads, the old row is reselected and keyboard focus returns to the
            // filter drop-down.
            this.MainForm.Grid.Pager.RefreshPage(this.MainForm.PageParams, pindex, () =>
            {
                CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                this.MainForm.FindControl<DropDownEdit>("Filter").Focus(true);
            });
        }

        protected override void InitPage()
        {
            // The window title and the page title text both follow IsBuy.
            this.Form.Title = IsBuy ? "进货订单明细查询" : "销售订单明细查询";
            this.MainForm.PageTitle.Text = this.Form.Title;

            DropDownEdit filter = new DropDownEdit();
            filter.Label = "过滤";
            filter.Name = "Filter";
            filter.SelectedIndex = 0;
            filter.DropDownStyle = DropDownStyle.DropDownList;
            filter.Change += new EventHandler(DoFilterChange);
            // The items are added in the order 0, 1, 2 so that SelectedIndex lines up with the
            // cases in DoFilterChange; reordering them would change which condition each entry
            // applies.
            ListItem item = new ListItem();
            item.Text = "全部显示";
            item.Value = 0;
            filter.Items.Add(item);
            item = new ListItem();
            item.Text = "未完成订单";
            item.Value = 1;
            filter.Items.Add(item);
            item = new ListItem();
            item.Text = "已经完成订单";
            item.Value = 2;
            filter.Items.Add(item);
            this.MainForm.Controls.Add(filter);
            this.MainForm.SecongRight.Items.Add(filter);

            // Each of the four labels is registered in the form's controls and placed in
            // ThirdLeft. Its Name is the key that ShowLable uses to find it.
            TextLabel PtypeLable = new TextLabel();
            PtypeLable.Name = "PtypeLable";
            PtypeLable.Label = "商    品:";
            PtypeLable.Width = 150;
            this.Form.Controls.Add(PtypeLable);
            this.MainForm.ThirdLeft.Items.Add(PtypeLable);

            TextLabel BtypeLable = new TextLabel();
            BtypeLable.Name = "BtypeLable";
            BtypeLable.Label = "往来单位:";
            BtypeLable.Width = 150;
            this.Form.Controls.Add(BtypeLable);
            this.MainForm.ThirdLeft.Items.Add(BtypeLable);

            TextLabel EtypeLable = new TextLabel();
            EtypeLable.Name = "EtypeLable";
            EtypeLable.Label = "内部职员:";
            EtypeLable.Width = 150;
            this.Form.Controls.Add(EtypeLable);
            this.MainForm.ThirdLeft.Items.Add(EtypeLable);

            TextLabel KtypeLable = new TextLabel();
            KtypeLable.Name = "KtypeLable";
            KtypeLable.Label = "仓    库:";
            KtypeLable.Width = 150;
            this.Form.Controls.Add(KtypeLable);
            this.MainForm.ThirdLeft.Items.Add(KtypeLable);

            // The query and show-bill buttons go into BottomLeft and are wired to DoConditionQuery
            // and DoShowBill.
            GraspButton ConditionQuery = new GraspButton();
            ConditionQuery.Text = "查询条件";
            ConditionQuery.Name = "ConditionQuery";
            ConditionQuery.Click += new EventHandler(DoConditionQuery);
            this.MainForm.Controls.Add(ConditionQuery);
            this.MainForm.BottomLeft.Items.Add(ConditionQuery);

            GraspButton ShowBill = new GraspButton();
            ShowBill.Text = "查看单据";
            ShowBill.Name = "ShowBill";
            ShowBill.Click += new EventHandler(DoShowBill);
            this.MainForm.Controls.Add(ShowBill);
            this.MainForm.BottomLeft.Items.Add(ShowBill);

            // These grid hooks make double-click open the bill, fill and mask data before every
            // bind, and enable distributing and visibility once the grid has loaded.
            this.MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);
            this.MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            this.MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);
        }
    }
}
