/*
 * A warehouse detail report listing document lines with in and out quantities and a running
 * remaining stock. Some columns depend on the unit version or on whether stock locations are in
 * use. The query button copies the chosen product, warehouse and voucher type into PageParams and
 * refreshes the current page. The refresh callback reselects the old row and recomputes the "prior
 * balance" label. That label is remain minus qty of the first grid row, or, when the grid has no
 * rows, the value returned by Service.CurrentPhysicalQty. Double-clicking a row, or the view
 * button, opens the selected row's document read-only.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using Galbenia.Windows.Common;
using CarpaClient.BillRunner;

namespace CarpaClient.Report
{
    public class PhysicalDetail : ReportPage<PhysicalDetailServiceProxy>
    {
        public override int Limit()
        {
            int n = 808;

            return n;
        }
        /// <summary>
        /// Works alongside Limit: the base class receives both the fixed number and the PriceTotal
        /// kind.
        /// </summary>
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.PriceTotal;
        }
        protected override System.Collections.Generic.IList<Column> AppendGridColumns()
        {
            this.MainForm.Grid.ConfigID = 1188;
            this.MainAction.isTree = false;

            System.Collections.Generic.IList<Column> columns = new System.Collections.Generic.List<Column>();

            columns.Add(HHColumn.DateColumn("单据日期", "date", true, true));
            columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            // vchcode, dlyorder and qty take false as the third argument, unlike the labelled
            // columns. GetLableValue reads qty from the first row.
            columns.Add(HHColumn.IntColumn("vchcode", "vchcode", false, true));
            columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            
            columns.Add(HHColumn.LXtypeColumn("lxusercode,lxfullname", "", "lxtypeid", true, true));
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            // The KW column is added only under SecondUnitVersion, and the SL column only when
            // SysCon.UseStockLocation is set.
            if (SysData.TraDevVersion == (int)TraDevVersion.SecondUnitVersion)
            {
                columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            }
            columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            if (SysCon.UseStockLocation)
            {
                columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
            }
            columns.Add(HHColumn.QtyColumn("dlyorder", "dlyorder", false, true));
            columns.Add(HHColumn.QtyColumn("入库数量", "instock", true, true));
            columns.Add(HHColumn.QtyColumn("入库副单位数量", "insidestock", (SysData.TraDevVersion == (int)TraDevVersion.OnlyMainUnitVersion) ? true : false, true));
            // The auxiliary in and out columns are text, filled in DoBeforeBind from instock and
            // outstock.
            columns.Add(HHColumn.TextColumn("入库辅助数量", "inunitstock", true, true));
            columns.Add(HHColumn.QtyColumn("出库数量", "outstock", true, true));
            columns.Add(HHColumn.QtyColumn("出库副单位数量", "outsidestock", (SysData.TraDevVersion == (int)TraDevVersion.OnlyMainUnitVersion) ? true : false, true));
            columns.Add(HHColumn.TextColumn("出库辅助数量", "outunitstock", true, true));
            columns.Add(HHColumn.QtyColumn("qty", "qty", false, true));
            // GetLableValue reads remain. Expression, sort and filter are all turned off on it,
            // and the cast assumes QtyColumn returns an XWNumberColumn.
            XWNumberColumn remaincolumn = (XWNumberColumn)HHColumn.QtyColumn("库存余量", "remain", true, true);
            remaincolumn.AllowExpression = false;
            remaincolumn.AllowSort = false;
            remaincolumn.AllowFilter = false;
            columns.Add(remaincolumn);
            // Added only under OnlyMainUnitVersion. Expression and sort are turned off, but filter
            // is left as QtyColumn set it.
            if (SysData.TraDevVersion == (int)TraDevVersion.OnlyMainUnitVersion)
            {
                XWNumberColumn sideqty1column = (XWNumberColumn)HHColumn.QtyColumn("副单位库存余量", "sideqty1", true, true);
                sideqty1column.AllowExpression = false;
                sideqty1column.AllowSort = false;
                columns.Add(sideqty1column);
            }
            columns.Add(HHColumn.TextColumn("摘要", "summary", true, true));
            
            return columns;
        }
        /// <summary>
        /// Opens the query input page in Query data mode, with product and warehouse as inputs and
        /// voucher type, product and warehouse as labels. The product input uses the "pnoserver"
        /// mode name.
        /// </summary>
        internal void DoQryClick(object sender, EventArgs e)
        {
            CarpaClientScheme.Input.InputBasePageAction action = new CarpaClientScheme.Input.InputBasePageAction();

            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode();
            mode.DataMode = CarpaClientScheme.Input.InputDataMode.Query;
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.Ptype);
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.Ktype);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.VchType);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.Ptype);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.Ktype);
            mode.ModeName["Ptype"] = "pnoserver";

            action.PageParams["mode"] = mode;

            action.Form.Ok += (sender1, e1) =>
                {
                    action.result.CopyTo(this.PageParams);
                    int rowindex = this.MainForm.Grid.SelectedRowIndex;
                    int Index = this.MainForm.Grid.Pager.PageIndex;
                    // GetLableValue runs in the refresh callback after the old row is reselected.
                    // UpdateLable runs right after RefreshPage is called, outside the callback.
                    MainForm.Grid.Pager.RefreshPage(this.PageParams, Index, () =>
                    {
                       ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                       GetLableValue();
                    });
                    MainAction.UpdateLable(action.result);
                };
            action.ExecuteModal();
        }
        internal void DoBillView(object sender, EventArgs e)
        {
            // An index of -1 means no row is selected, so no document is opened.
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            CarpaClient.BillRunner.ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.OnlyView, null);
        }
        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            this.DoBillView(sender, e);
        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            // Computes the prior-balance label once the form loads, then turns on
            // AllowDistributing, which InitPage had set to false.
            this.GetLableValue();
            this.MainForm.Grid.AllowDistributing = true;
        }
        internal void DoAfterDataBind(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Example: if row 0 has remain 120 and qty 20, FormatQty gets 100. Trimming runs only when
        /// the text contains a decimal point, so "100.500" becomes "100.5" and "100.000" becomes
        /// "100". Without that check, "100" would be trimmed to "1".
        /// </summary>
        private void GetLableValue()
        {
            var row = this.MainForm.Grid.FindRowData(0);
            if (row == null)
            {
                // An empty grid has no row to derive from, so the service computes the balance for
                // the current PageParams. The label is set in its callback with the same trimming.
                Service.CurrentPhysicalQty(this.PageParams, delegate(decimal allowance)
                {
                    string tempstr = allowance.ToString();
                    if (tempstr.Contains("."))
                    {
                        tempstr = tempstr.TrimEnd('0');
                        tempstr = tempstr.TrimEnd('.');
                    }
                    MainForm.FindControl<TextLabel>("Allowance").Text = tempstr;
                });
            }
            else
            {
                string Allowance = FormatData.FormatQty(row.GetValue<decimal>("remain") - row.GetValue<decimal>("qty")).ToString();
                if (Allowance.Contains("."))
                {
                    Allowance = Allowance.TrimEnd('0');
                    Allowance = Allowance.TrimEnd('.');
                }
                MainForm.FindControl<TextLabel>("Allowance").Text = Allowance;
            }
    
        }
        /// <summary>
        /// Fills the in and out auxiliary text columns from their main-unit quantity columns; the
        /// -1 argument is passed through unchanged.
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            ReportCommon.NewAddUnitQtyColumn(sender, "inunitstock", "instock", -1);
            ReportCommon.NewAddUnitQtyColumn(sender, "outunitstock", "outstock", -1);
        }
        protected override void InitPage()
        {
            //增加表单中的余量显示区
            TextLabel itemRemain = new TextLabel();
            // The name "Allowance" must match the name GetLableValue passes to FindControl.
            itemRemain.Name = "Allowance";
            itemRemain.Label = "此前余量:";
            itemRemain.Text = "";
            itemRemain.Width = 150;
            this.MainForm.Controls.Add(itemRemain);
            this.MainForm.ThirdLeft.Items.Add(itemRemain);

            Form.Title = "仓库明细表";
            // Hides the base-info tree and its spacer, leaving the grid without a side tree.
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            this.MainForm.BaseInfoTreeSpacer.IsVisible = false;
            this.MainForm.PageTitle.Text = this.Form.Title;

            //增加一个条件查询的按键
            Button btnConditionQuery = new Button();
            btnConditionQuery.Text = "查询条件";
            btnConditionQuery.Name = ("QueryBtn");
            btnConditionQuery.Click += new System.EventHandler(this.DoQryClick);
            this.MainForm.Controls.Add(btnConditionQuery);
            this.MainForm.BottomLeft.Items.Add(btnConditionQuery);

            GraspButton LookButton = new GraspButton();
            LookButton.Text = "查看单据";
            LookButton.Name = "BillView";
            LookButton.Click += new System.EventHandler(DoBillView);
            this.MainForm.Controls.Add(LookButton);
            this.MainForm.BottomLeft.Items.Add(LookButton);

            this.MainForm.Grid.AllowDistributing = false;
            this.MainForm.Grid.AllowGrouping = false;
            this.MainForm.Grid.AllowCollapse = false;
            this.MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);
            this.MainForm.Grid.AfterDataBind += new EventHandler(this.DoAfterDataBind);
            this.MainForm.Grid.BeforeDataBind += new EventHandler(this.DoBeforeBind);
            // Loaded is subscribed on MainForm here rather than on the grid, and it drives the
            // first label computation.
            this.MainForm.Loaded += new EventHandler(this.DoLoaded);
        }
    }
}
