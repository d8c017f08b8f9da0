/*
 * Shows a report of gains (mode 0, purchase amounts) or rebates (any other mode, sales amounts)
 * per trading unit. It appears either as a summary with one row per unit (isList 0) or as a detail
 * list of bills (isList 1). Mode and IsList are read from PageParams on every access and drive the
 * permission number, grid configuration, columns, buttons and column masking. From the summary,
 * the detail button or a double-click opens a new instance of this page in detail mode for the
 * selected unit, while the query button reruns the filter dialog and refreshes the current page in
 * place. In detail mode, a double-click or the bill button opens the selected bill for editing.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaClientScheme.Report;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaServer.Other.Proxy;
using Carpa.Collections;
using CarpaClient.Common;
using System.Windows;
using CarpaClient.BillRunner;
using GraspControls;
using DataGridLength = System.Windows.Controls.DataGridLength;


namespace CarpaClient.Other
{
    /// <summary>
    /// 往来单位获利/返利表报
    /// </summary>
    public class BtypeProfitQuery : ReportPage<BtypeProfitQueryServiceProxy>
    {
        #region 权限

        public override int Limit()
        {
            // Any mode other than 0 is checked as the rebate report.
            if (this.Mode == 0)
            {
                return 762;//往来单位获利表
            }
            else
            {
                return 763;//往来单位返利表
            }
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Menu;
        }

        #endregion

        #region 属性

        public int Mode
        {
            get
            {
                // A missing "mode" entry reads as 0, so the page defaults to the gain report.
                return this.PageParams.GetValue<int>("mode", 0);
            }
        }

        public string ModeText
        {
            get
            {
                if (this.Mode == 0)
                    return "获利";
                else
                    return "返利";
            }
        }

        public int IsList
        {
            get
            {
                // A missing "isList" entry reads as 0, the summary view.
                return this.PageParams.GetValue<int>("isList", 0);
            }
        }

        #endregion

        protected override System.Collections.Generic.IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // Each view and mode pair gets its own grid configuration number. An isList other than
            // 0 or 1 still takes the detail numbers but receives no columns from the switch below,
            // so an empty list is returned.
            if (this.IsList == 0)
            {
                this.MainForm.Grid.ConfigID = (this.Mode == 0) ? 1140 : 1141;
            }
            else
            {
                this.MainForm.Grid.ConfigID = (this.Mode == 0) ? 1184 : 1185;
            }
            this.MainForm.Grid.PagerShowAll = true;
            this.MainAction.isTree = true;

            IList<Column> cs = new List<Column>();
            switch (this.IsList)
            {
                case 0:
                    // Summary rows are keyed by unit id and show the unit's code and full name,
                    // the base amount, the amount due and the amount actually received.
                    XWBaseInfoColumn busercode = (XWBaseInfoColumn)HHColumn.BtypeColumn("busercode,bfullname", string.Empty, "btypeid", true, true, "*@#$%8", false);
                    cs.Add(busercode);
                    cs.Add(HHColumn.TotalColumn((this.Mode == 0) ? "进货金额" : "销售金额", "total", true, true));
                    cs.Add(HHColumn.TotalColumn((this.Mode == 0) ? "应获金额" : "应返金额", "shouldtotal", true, true));
                    cs.Add(HHColumn.TotalColumn((this.Mode == 0) ? "实获金额" : "实返金额", "receivedtotal", true, true));
                    break;

                case 1:
                    cs.Add(HHColumn.DateColumn("单据日期", "date", true, true));
                    cs.Add(HHColumn.TextColumn("单据编号", "dnumber", true, true, System.Windows.HorizontalAlignment.Left, 0));
                    cs.Add(HHColumn.VchTypeColumn(string.Empty, string.Empty, "vchtype", false, true));
                    cs.Add(HHColumn.TextColumn("摘要", "comment", true, true, System.Windows.HorizontalAlignment.Left, 0));
                    XWBaseInfoColumn busercode2 = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "经手人全名", "etypeid", true, true, "*@#$%8", false);
                    cs.Add(busercode2);
                    XWBaseInfoColumn busercode8 = (XWBaseInfoColumn)HHColumn.PtypeColumn("pusercode,pfullname,unit1", "商品编号,商品全名,基本单位", "ptypeid", true, true, "*@#$%8", false);
                    cs.Add(busercode8);
                    cs.Add(HHColumn.TextColumn("方案编号", "number", true, true, System.Windows.HorizontalAlignment.Left, 0));
                    cs.Add(HHColumn.TextColumn("方案名称", "planname", true, true, System.Windows.HorizontalAlignment.Left, 0));
                    // The pickup-mode values are stored numbers shown as text. Gain mode offers
                    // three choices (0 to 2) and rebate mode five (0 to 4), so the same stored
                    // number reads differently in each mode.
                    DropDownColumn ctype = new DropDownColumn();
                    ctype.Width = new DataGridLength(120);
                    ctype.DataField = "pickupmode";
                    ctype.Caption = this.ModeText + "方式";
                    if (this.Mode == 0)
                    {
                        ctype.Items.Add(new ListItem { Text = "按商品进货数量", Value = 0 });
                        ctype.Items.Add(new ListItem { Text = "按商品进货金额", Value = 1 });
                        ctype.Items.Add(new ListItem { Text = "按单位进货金额", Value = 2 });
                    }
                    else
                    {
                        ctype.Items.Add(new ListItem { Text = "按商品销售数量", Value = 0 });
                        ctype.Items.Add(new ListItem { Text = "按商品销售金额", Value = 1 });
                        ctype.Items.Add(new ListItem { Text = "按商品销售毛利", Value = 2 });
                        ctype.Items.Add(new ListItem { Text = "按客户销售金额", Value = 3 });
                        ctype.Items.Add(new ListItem { Text = "按客户销售毛利", Value = 4 });
                    }
                    cs.Add(ctype);
                    cs.Add(HHColumn.QtyColumn((this.Mode == 0) ? "进货数量" : "销售数量", "qty", true, true));
                    cs.Add(HHColumn.TotalColumn((this.Mode == 0) ? "进货金额" : "销售金额", "total", true, true));
                    cs.Add(HHColumn.TotalColumn((this.Mode == 0) ? "实获金额" : "实返金额", "receivedtotal", true, true));
                    break;
            }
            // The shared report helper is given the finished column list before it is returned.
            CarpaClient.Common.ReportCommon.ReportIniGridDsfData(this.MainForm.Grid, cs, false);

            return cs;
        }

        /// <summary>
        /// 数据绑定之前
        /// </summary>
        /// <param name="sender">MainGrid</param>
        /// <param name="e"></param>
        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            // Masking runs before each data bind, so it applies on every refresh and page change.
            CheckLimit();
        }

        private void CheckLimit()
        {
            // A user holding report permission 403 keeps all columns as they are; otherwise the
            // listed columns are passed to ReplaceToMack.
            if (LimitUtils.Limit(403, OperatorLimit.Report, 0))
            {
                return;
            }
            switch (this.IsList)
            {
                // In the summary only the gain report hands over "total"; the rebate summary hands
                // over nothing.
                case 0:
                    if (this.Mode == 0)
                        CarpaClient.Common.ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "total" });//获利
                    break;
                // The detail view hands over "calctotal" in both modes and adds "total" only for
                // gains.
                case 1:
                    if (this.Mode == 0)
                        CarpaClient.Common.ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "total", "calctotal" });//获利
                    else
                        CarpaClient.Common.ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "calctotal" });
                    break;
            }
        }

        protected override void InitPage()
        {
            // Mode 1 with isList 0 gives the title "单位返利查询"; mode 0 with isList 1 gives "单位获利明细".
            this.Form.Title = ((this.IsList == 0) ? "单位" + this.ModeText + "查询" : "单位" + this.ModeText + "明细");
            this.MainForm.PageTitle.Text = this.Form.Title;
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            if (this.IsList == 0)
            {
                // Each button is added both to the form's controls and to the bottom-left bar.
                GraspButton SearchButton = new GraspButton();
                SearchButton.Text = "查询条件";
                SearchButton.Click += DoSerachButtonClick;
                this.MainForm.Controls.Add(SearchButton);
                this.MainForm.BottomLeft.Items.Add(SearchButton);

                GraspButton detailButton = new GraspButton();
                detailButton.Text = (this.Mode == 0) ? "获利明细" : "返利明细";
                detailButton.Click += this.DoDetailClick;
                this.MainForm.Controls.Add(detailButton);
                this.MainForm.BottomLeft.Items.Add(detailButton);
            }
            else if (this.IsList == 1)
            {
                // The detail view gets a named bill button instead; an isList other than 0 or 1
                // gets no buttons.
                GraspButton billViewButton = new GraspButton();
                billViewButton.Text = "查看单据";
                billViewButton.Name = "BillView";
                billViewButton.Click += DoBillView;
                this.MainForm.Controls.Add(billViewButton);
                this.MainForm.BottomLeft.Items.Add(billViewButton);
            }
            // BeforeDataBind wires in CheckLimit, and the two Loaded handlers set the same three
            // grid options to opposite values.
            this.Form.Loaded += this.DoLoaded;
            this.MainForm.Grid.RowDoubleClick += this.DoGridDoubleClick;
            this.MainForm.Grid.Loaded += Grid_Loaded;
            this.MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeDataBind);
        }

        /// <summary>
        /// Turns distributing, grouping and collapse off while DoLoaded turns them back on, so the
        /// final state depends on which Loaded event fires last.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            CarpaClient.Common.ReportCommon.ReportVisbleDsfData(this.MainForm.Grid, true);
            this.MainForm.Grid.AllowDistributing = false;
            this.MainForm.Grid.AllowGrouping = false;
            this.MainForm.Grid.AllowCollapse = false;
        }

        /// <summary>
        /// XWGrid在最后Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoLoaded(object sender, EventArgs e)
        {
            this.MainForm.Grid.AllowCollapse = true;
            this.MainForm.Grid.AllowDistributing = true;
            this.MainForm.Grid.AllowGrouping = true;
        }

        private void DoDetailClick(object sender, EventArgs e)
        {
            // Without report permission 314 the method stops here.
            if (!LimitUtils.Limit(314, OperatorLimit.Report, 1))
            {
                return;
            }
            IHashObject current = this.MainForm.Grid.SelectedRowData;
            // Nothing opens when no row is selected or the selected row is empty.
            if (current == null || current.Count == 0)
            {
                return;
            }
            IHashObject paramObj = new HashObject();
            // Starting from a copy of the current parameters carries the current query conditions
            // into the detail page. The assignments below then override the view, unit and totals.
            this.PageParams.CopyTo(paramObj);

            paramObj["mode"] = this.Mode;
            paramObj["isList"] = 1;
            paramObj["btypeid"] = current.GetValue<string>("btypeid");
            // Missing totals default to 0.
            paramObj["shouldtotal"] = current.GetValue<decimal>("shouldtotal", 0m);
            paramObj["receivedtotal"] = current.GetValue<decimal>("receivedtotal", 0m);

            var page = new BtypeProfitQuery();
            List<InputUnit> labelUnits = new List<InputUnit>();
            labelUnits.Add(InputUnit.EType);
            labelUnits.Add(InputUnit.PType);
            // The detail page is given employee and product labels and a date-range filter.
            paramObj["lable"] = labelUnits;
            paramObj["datemode"] = InputDataMode.DateRange;
            // The unit's full name is looked up by id in the base-info cache.
            paramObj["bfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", paramObj.GetValue<string>("btypeid"), "bfullname");

            // Because paramObj is a new object, the summary page's own parameters stay unchanged.
            page.PageParams = paramObj;
            page.ExecuteMDI();
        }

        internal void DoBillView(object sender, EventArgs e)
        {
            // SelectedRowIndex -1 means no row is selected.
            if (this.MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            IHashObject obj = this.MainForm.Grid.SelectedRowData;

            // vchcode is rewritten as an int in the row data before it is passed to ShowBill.
            obj["vchcode"] = obj.GetValue<int>("vchcode");

            ShowBillHelper.ShowBill(obj, BillOpenState.Edit, null);
        }

        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            // A double-click does what the view's bottom button does: opens details in the summary
            // and the bill in the detail view.
            if (this.IsList == 0)
            {
                DoDetailClick(sender, e);
            }
            else if (this.IsList == 1)
            {
                DoBillView(sender, e);
            }
        }

        private void DoSerachButtonClick(object sender, EventArgs e)
        {
            // The filter dialog is set to a date range, a product unit, and employee and product
            // labels, with purchase bills for gains and sales bills otherwise.
            InputBasePageAction page = new InputBasePageAction();

            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.DateRange;
            mode.Units.Add(InputUnit.PType);
            mode.Lable.Add(InputUnit.EType);
            mode.Lable.Add(InputUnit.PType);
            mode.BillMode = this.Mode == 0 ? InputBillMode.Inventory : InputBillMode.Sale;
            page.PageParams["mode"] = mode;
            ((Form)page.Form).Ok += (sender1, e1) =>
            {
                // The chosen conditions are merged into PageParams, so later detail pages inherit
                // them.
                IHashObject result = page.result;
                result.CopyTo(this.PageParams);
                // Row and page are saved before the refresh. The same page is then reloaded with
                // the new conditions, and the old row index is selected again when the reload
                // finishes.
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int curPageIndex = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, curPageIndex, () =>
                {
                    this.MainAction.UpdateLable(result);
                    CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                });
            };
            // The OK handler is attached before the dialog is shown, so it is in place when the
            // user confirms.
            page.ExecuteModal();
        }

    }
}
