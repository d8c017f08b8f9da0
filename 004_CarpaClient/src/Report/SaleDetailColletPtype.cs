/*
 * Defines a report page that lists sale detail rows by product and lets the user re-query them,
 * open the underlying bill, and see price and cost figures only with the right permissions.
 * AppendGridColumns builds the column set, and some columns depend on SysData.TraDevVersion and
 * SysCon.UseStockLocation. InitPage sets the titles, adds the buttons, hooks the grid events and
 * applies the permission masking last. DoConditionQuery opens a modal condition page and copies
 * its result into PageParams, which drives the refresh of the current page.
 */
namespace CarpaClient.Report {
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using CarpaClient.BillRunner;
    using CarpaClient.Common;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClientScheme;
    using CarpaClientScheme.Input;
    using CarpaClientScheme.Report;
    using CarpaServer.Report.Proxy;
    using CarpaServer.Common.Proxy;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;

    public class SaleDetailColletPtype : ReportPage<SaleDetailColletPtypeServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }

        public override string HelpFileName() {
            return base.Form.Title;
        }

        /// <summary>
        /// Returns the fixed permission code for this page; LimitType is not overridden here, so
        /// the base class default applies.
        /// </summary>
        public override int Limit() {
            return 0xe9;
        }

        protected override IList<Column> AppendGridColumns() {
            base.MainForm.Grid.ConfigID = 0xe8;
            IList<Column> list = new List<Column>();
            list.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            list.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            list.Add(HHColumn.DateColumn("单据日期", "date", true, true));
            list.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            list.Add(HHColumn.MemoColumn("摘要", "summary", true, true));
            list.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            // The storage-position column is added only when TraDevVersion is exactly 4, so for
            // version 1 or 2 the grid has one column fewer.
            if (SysData.TraDevVersion == 4) {
                list.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            }
            list.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            list.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
            list.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            list.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            // The stock-location column is included only while SysCon.UseStockLocation is on.
            if (SysCon.UseStockLocation) {
                list.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
            }
            list.Add(HHColumn.TextColumn("批号", "blockno", true, true));
            list.Add(HHColumn.DateColumn("生产日期", "prodate", true, true));
            list.Add(HHColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true));
            list.Add(HHColumn.QtyColumn("销售数量", "qty", true, true));
            // The third argument is true only for TraDevVersion 2 here and only for version 1 on
            // the next line; every other column passes true.
            list.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
            list.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
            // A second product column is keyed on ptypeid but bound to the unit2 field.
            list.Add(HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true, "*@#$%8", false));
            list.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true));
            list.Add(HHColumn.PriceColumn("单价", "price", true, true));
            list.Add(HHColumn.TotalColumn("金额", "total", true, true));
            list.Add(HHColumn.DiscountColumn("折扣", "discount", true, true));
            list.Add(HHColumn.PriceColumn("折后单价", "discountprice", true, true));
            list.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            list.Add(HHColumn.TotalColumn("税额", "taxtotal", true, true));
            list.Add(HHColumn.PriceColumn("含税单价", "taxprice", true, true));
            list.Add(HHColumn.TotalColumn("含税金额", "tax_total", true, true));
            list.Add(HHColumn.TotalColumn("成本金额", "costtotal", true, true));
            list.Add(HHColumn.TotalColumn("销售运费", "feetotal", true, true));
            list.Add(HHColumn.TextColumn("附加说明", "comment1", true, true));
            list.Add(HHColumn.TextColumn("单据备注", "comment", true, true));
            // Both ReportCommon calls run after every conditional column is added, so they see the
            // final list; the second also receives the grid.
            ReportCommon.ReportIniGridVsfData(list, false);
            ReportCommon.ReportIniGridDsfData(base.MainForm.Grid, list, false);
            return list;
        }

        internal void DoConditionQuery(object sender, EventArgs e) {
            InputBasePageAction action1 = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.lieni;
            mode.Units.Add(InputUnit.quickquery);
            mode.Units.Add(InputUnit.begDate);
            mode.Units.Add(InputUnit.endDate);
            mode.Units.Add(InputUnit.caar);
            mode.Units.Add(InputUnit.rabio);
            mode.Units.Add(InputUnit.print);
            // Units holds six inputs, while Lable holds seven; shRtype is the one that appears
            // only in Lable.
            mode.ModeName["Rtype"] = "rtypeclass";
            mode.BillMode = InputBillMode.LeniOrBill;
            mode.Lable.Add(InputUnit.shRtype);
            mode.Lable.Add(InputUnit.begDate);
            mode.Lable.Add(InputUnit.endDate);
            mode.Lable.Add(InputUnit.caar);
            mode.Lable.Add(InputUnit.rabio);
            mode.Lable.Add(InputUnit.quickquery);
            mode.Lable.Add(InputUnit.print);
            action1.PageParams["mode"] = mode;
            // The selected row index and page index are read before RefreshPage, so the callback
            // can reselect the same index on the same page once the new data arrives.
            action1.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                IHashObject result = action1.result;
                // CopyTo writes the dialog's result into this page's PageParams, and that object
                // is the one passed to RefreshPage, so the new conditions drive the reload.
                result.CopyTo(base.PageParams);
                int selectedRowIndex = base.MainForm.Grid.SelectedRowIndex;
                int pageIndex = base.MainForm.Grid.Pager.PageIndex;
                base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate {
                    ReportCommon.SelectOldIndex(base.MainForm.Grid, selectedRowIndex);
                });
                // The header labels are updated from the same result that filtered the data.
                base.MainAction.UpdateLable(result);
            };
            // ExecuteModal comes after the Ok handler is attached, so confirming the dialog
            // triggers the refresh.
            action1.ExecuteModal();
        }

        internal void ViewBill(object serder, EventArgs e) {
            ShowBillHelper.ShowBill(base.MainForm.Grid.SelectedRowData, BillOpenState.modify, null);
        }

        /// <summary>
        /// Two independent checks: failing the first masks only the cost column, and failing the
        /// second masks the seven price and amount columns; both can apply at once.
        /// </summary>
        internal void DoCostLimit() {
            if (!LimitUtils.Limit(0x193, OperatorLimit.read, 0)) {
                ReportCommon.ReplaceToMack(base.MainForm.Grid, new string[] { "costTotal" });
            }
            if (!LimitUtils.Limit(0x34e, OperatorLimit.read, 0)) {
                ReportCommon.ReplaceToMack(base.MainForm.Grid, new string[] { "price", "total", "discountprice", "discounttotal", "taxtotal", "taxprice", "tax_total" });
            }
        }

        internal void DoBeforeBind(object sender, EventArgs e) {
            // Runs before every data bind and builds the unitqty display from qty.
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "qty", -1, 0);
        }

        internal void DoGridLoaded(object sender, EventArgs e) {
            // Once the grid has loaded, both ReportCommon visibility helpers are called with true.
            ReportCommon.ReportVisbleDsfData(base.MainForm.Grid, true);
            ReportCommon.ReportVisbleVsfData(base.MainForm.Grid, true);
        }

        protected override void InitPage() {
            // This title is reused as the page heading and the print report name, and HelpFileName
            // returns it as well.
            base.Form.Title = "商品销售明细汇总表";
            base.MainAction.isTree = false;
            ReportCommon.IsShowBoard(base.MainForm, false);
            base.MainForm.PageTitle.Text = base.Form.Title;
            base.MainForm.PrintReport.ReportName = base.Form.Title;
            base.MainForm.Grid.AllowDistributing = true;
            Button item = new Button();
            item.Text = "查询条件";
            item.Name = "ConditionQuery";
            item.Click += new EventHandler(this.DoConditionQuery);
            // Each button is added to the form's Controls and to the BottomLeft bar.
            base.MainForm.Controls.Add(item);
            base.MainForm.BottomLeft.Items.Add(item);
            Button button1 = new Button();
            button1.Text = "查看单据";
            button1.Name = "ReadBill";
            button1.Click += new EventHandler(this.ViewBill);
            base.MainForm.Controls.Add(button1);
            base.MainForm.BottomLeft.Items.Add(button1);
            // Double-clicking a row opens the bill in modify state, the same as the 查看单据 button.
            base.MainForm.Grid.RowDoubleClick += new EventHandler(this.ViewBill);
            base.MainForm.Grid.BeforeDataBind += new EventHandler(this.DoBeforeBind);
            base.MainForm.Grid.Loaded += new RoutedEventHandler(this.DoGridLoaded);
            // Masking runs last so that the grid and its columns already exist.
            this.DoCostLimit();
        }
    }
}
