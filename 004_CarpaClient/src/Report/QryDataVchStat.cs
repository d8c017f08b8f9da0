/*
 * Builds a statistics report page for several voucher types, chosen by the "vchtype" page
 * parameter and shown as a tree or a list according to "treeOrList". InitPage sets the title, adds
 * labels, buttons and the filter dropdown, and wires the grid events. AppendGridColumns picks the
 * grid configuration and the columns for the current type. Before each data bind, DoBeforeBind
 * masks money columns when permission is missing, refreshes the labels, fills the auxiliary
 * quantity columns and toggles the tree board. The button handlers open modal input pages; their
 * Ok callbacks write into PageParams, which every method reads, and then refresh the current pager
 * page and reselect the previous row.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using CarpaClientScheme.Report;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaClientScheme.Input;
using CarpaClient.Common;
using CarpaServer.Common;
using CarpaServer.Report.Proxy;
using CarpaClientScheme;
using System.Windows.Controls;
using GraspControls;
using CarpaClient.Common;
using CarpaClient.Vch;

namespace CarpaClient.Report
{
    /// <summary>
    /// Report page built on the QryDataVchStatServiceProxy service. Its columns, labels, buttons
    /// and permission codes are all chosen by switching on vchtype, and its layout is chosen by
    /// isList.
    /// </summary>
    public class QryDataVchStat : ReportPage<QryDataVchStatServiceProxy>
    {
        /// <summary>
        /// 是否是列表
        /// </summary>
        private bool isList { get { return PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) != TreeOrList.Tree; } }

        /// <summary>
        /// 单据类型
        /// </summary>
        private VchType vchtype { get { return PageParams.GetValue<VchType>("vchtype"); } }

        /// <summary>
        /// Returns a permission code for each of the eight handled voucher types. Any other type
        /// falls through the switch and returns 0.
        /// </summary>
        public override int Limit()
        {
            int fPopedomCode = 0;
            switch (vchtype)
            {
                case VchType.LossOdr:
                    fPopedomCode = 261;
                    break;
                case VchType.ProfitOdr:
                    fPopedomCode = 262;
                    break;
                case VchType.DismantleOdr:
                    fPopedomCode = 266;
                    break;
                case VchType.SeUserAllot:
                    fPopedomCode = 263;
                    break;
                case VchType.DifUserAllot:
                    fPopedomCode = 264;
                    break;
                case VchType.OtherOut:
                    fPopedomCode = 260;
                    break;
                case VchType.AdjustVch:
                    fPopedomCode = 265;
                    break;
                case VchType.OtherIn:
                    fPopedomCode = 259;
                    break;
            }
            return fPopedomCode;
        }

        /// <summary>
        /// The adjust-price voucher uses fixed help names that depend on list mode. Every other
        /// type reuses MainForm.Title, which InitPage builds and suffixes with "列表" in list mode.
        /// </summary>
        public override string HelpFileName()
        {
            string helpfile = "";
            if (vchtype == VchType.AdjustVch)
            {
                helpfile = isList ? "调价单统计列表" : "调价单统计";
            }
            else
            {
                helpfile = (this.MainForm.Title);
            }
            return helpfile;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Keeps the main action's tree flag the inverse of isList, so it agrees with the page
            // mode that InitPage and IsShowTree use.
            this.MainAction.isTree = !isList;
        }

        /// <summary>
        /// 重载这个函数增加自己需要的列
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // Runs Initialize again, so the base initialization and the isTree flag are applied
            // each time the columns are built.
            Initialize();
            IList<Column> columns = new List<Column>();
            // The product column comes first for every voucher type and is keyed on ptypeid. That
            // same field is also the grid's parent id and type id, set in InitPage.
            columns.Add(Common.HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true,true,"*@#$%8",false));
            switch (vchtype)
            {
                case VchType.LossOdr:
                    // Each case sets its own Grid.ConfigID before adding columns. The field names
                    // used here (qtyin, totalin, qty and so on) must match the names that
                    // CheckLimit, DoBeforeBind and DoFilterChange refer to.
                    MainForm.Grid.ConfigID = 404;
                    columns.Add(Common.HHColumn.QtyColumn("报损数量", "qtyin", true,true));
                    // Auxiliary quantity text column, filled from qtyin in DoBeforeBind; sorting
                    // and filtering are turned off on it.
                    Column c1 = Common.HHColumn.TextColumn("辅助报损数量", "unitqtyin", true, true);
                    c1.AllowSort = false;
                    c1.AllowFilter = false;
                    columns.Add(c1);
                    columns.Add(Common.HHColumn.TotalColumn("报损金额", "totalin", true,true));
                    // The side-unit quantity column gets true as its third argument only when
                    // SysData.TraDevVersion is 1, and the piece-count column only when it is 2, so
                    // at most one of the two is switched on.
                    columns.Add(Common.HHColumn.QtyColumn("报损副单位数量", "sideqtyin", SysData.TraDevVersion == 1 ? true : false, true));
                    columns.Add(Common.HHColumn.QtyColumn("报损总件数", "pgholinqty", SysData.TraDevVersion == 2 ? true : false, true));
                    break;
                case VchType.ProfitOdr:
                    MainForm.Grid.ConfigID = 405;
                    columns.Add(Common.HHColumn.QtyColumn("报溢数量", "qtyin", true, true));
                    // Unlike the loss case, only sorting is disabled here; filtering stays allowed
                    // on this column.
                    Column c2 = Common.HHColumn.TextColumn("辅助报溢数量", "unitqtyin", true, true);
                    c2.AllowSort = false;
                    columns.Add(c2);
                    columns.Add(Common.HHColumn.TotalColumn("报溢金额", "totalin", true,true));
                    columns.Add(Common.HHColumn.QtyColumn("报溢副单位数量", "sideqtyin", SysData.TraDevVersion == 1 ? true : false, true));
                    columns.Add(Common.HHColumn.QtyColumn("报溢总件数", "pgholinqty", SysData.TraDevVersion == 2 ? true : false, true));
                    break;
                case VchType.DismantleOdr:
                    MainForm.Grid.ConfigID = 406;
                    columns.Add(Common.HHColumn.QtyColumn("入库数量", "qtyin", true, true));
                    Column c3 = Common.HHColumn.TextColumn("辅助入库数量", "unitqtyin", true, true);
                    c3.AllowSort = false;
                    c3.AllowFilter = false;
                    columns.Add(c3);
                    columns.Add(Common.HHColumn.TotalColumn("入库金额", "totalin", true,true));
                    columns.Add(Common.HHColumn.QtyColumn("出库数量", "qtyout", true,true));
                    Column c4 = Common.HHColumn.TextColumn("辅助出库数量", "unitqtyout", true, true);
                    c4.AllowSort = false;
                    c4.AllowFilter = false;
                    columns.Add(c4);
                    columns.Add(Common.HHColumn.TotalColumn("出库金额", "totalout", true,true));
                    columns.Add(Common.HHColumn.QtyColumn("入库副单位数量", "sideqtyin", SysData.TraDevVersion == 1 ? true : false, true));
                    columns.Add(Common.HHColumn.QtyColumn("出库副单位数量", "sideqtyout", SysData.TraDevVersion == 1 ? true : false, true));
                    break;
                case VchType.SeUserAllot:
                    MainForm.Grid.ConfigID = 407;
                    columns.Add(Common.HHColumn.QtyColumn("调拨数量", "qty", true,true));
                    columns.Add(Common.HHColumn.TextColumn("辅助调拨数量", "unitqty", true,true));
                    // price1 is computed in the grid as total / qty. It has its own field name so
                    // CheckLimit can mask it separately from total.
                    columns.Add(Common.HHColumn.ExpressionNumberColumn("调拨均价", "price1", "total / qty", DitDefInfo.DitPrice, "price", true, false, true));
                    columns.Add(Common.HHColumn.TotalColumn("调拨金额", "total", true,true));
                    columns.Add(Common.HHColumn.QtyColumn("调拨副单位数量", "sideqty", SysData.TraDevVersion == 1 ? true : false, true));
                    break;
                case VchType.DifUserAllot:
                    MainForm.Grid.ConfigID = 408;
                    columns.Add(Common.HHColumn.QtyColumn("调拨数量", "qty", true, true));
                    columns.Add(Common.HHColumn.TextColumn("辅助调拨数量", "unitqty", true, true));
                    // Outbound and inbound average prices are computed from totalout and totalin,
                    // each divided by the same qty.
                    columns.Add(Common.HHColumn.ExpressionNumberColumn("出库均价", "price", "totalout / qty", DitDefInfo.DitPrice, "price", true, false, true));
                    columns.Add(Common.HHColumn.TotalColumn("出库金额", "totalout", true, true));
                    columns.Add(Common.HHColumn.ExpressionNumberColumn("入库均价", "price2", "totalin / qty", DitDefInfo.DitPrice, "price", true, false, true));
                    columns.Add(Common.HHColumn.TotalColumn("入库金额", "totalin", true, true));
                    // The difference column is totalin - totalout. For example, totalin 120 and
                    // totalout 100 give 20.
                    columns.Add(Common.HHColumn.ExpressionNumberColumn("调拨差额", "total1", "totalin - totalout", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
                    columns.Add(Common.HHColumn.QtyColumn("调拨副单位数量", "sideqty", SysData.TraDevVersion == 1 ? true : false, true));
                    break;
                case VchType.OtherOut:
                    MainForm.Grid.ConfigID = 409;
                    // For other-outbound vouchers, the raw qtyin and totalin columns are added
                    // with false as the third argument. The visible values come from the negated
                    // expression columns, so a stored qtyin of -5 displays as 5 in qtyin1.
                    columns.Add(Common.HHColumn.QtyColumn("qtyin", "qtyin",false,true));
                    columns.Add(Common.HHColumn.ExpressionNumberColumn("其它出库数量", "qtyin1", "0 - qtyin", DitDefInfo.DitQty, "qty", true, true, true, HorizontalAlignment.Left));
                    // This column is filled in DoBeforeBind from the negated qtyin1 column, not
                    // from qtyout.
                    columns.Add(Common.HHColumn.TextColumn("其它出库辅助数量", "unitqtyout", true, true));
                    columns.Add(Common.HHColumn.TotalColumn("totalin", "totalin",false,true));
                    // totalin1 = 0 - totalin. This displayed column, not the raw totalin, is the
                    // one CheckLimit masks for this type.
                    columns.Add(Common.HHColumn.ExpressionNumberColumn("其它出库金额", "totalin1", "0 - totalin", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
                    columns.Add(Common.HHColumn.QtyColumn("其它出库副单位数量", "sideqtyin", SysData.TraDevVersion == 1 ? true : false, true));
                    break;
                case VchType.AdjustVch:
                    MainForm.Grid.ConfigID = 416;
                    columns.Add(Common.HHColumn.QtyColumn("调价数量", "qty", true, true));
                    columns.Add(Common.HHColumn.TextColumn("辅助调价数量", "unitqty", true, true));
                    // Before-adjustment figures come from totalout and after-adjustment figures
                    // from totalin, both divided by qty.
                    columns.Add(Common.HHColumn.ExpressionNumberColumn("调价前均价", "price", "totalout / qty", DitDefInfo.DitPrice, "price", true, false, true));
                    columns.Add(Common.HHColumn.TotalColumn("调价前金额", "totalout", true, true));
                    columns.Add(Common.HHColumn.TotalColumn("调价后金额", "totalin", true, true));
                    columns.Add(Common.HHColumn.ExpressionNumberColumn("调价后均价", "price2", "totalin / qty", DitDefInfo.DitPrice, "price", true, false, true));
                    columns.Add(Common.HHColumn.ExpressionNumberColumn("调价差额", "total1", "totalin - totalout", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
                    // In list mode the print report name is switched to the same list name that
                    // HelpFileName returns for this type.
                    if (isList)
                    {
                        this.MainForm.PrintReport.ReportName = "调价单统计列表";
                    }
                    break;
                case VchType.OtherIn:
                    MainForm.Grid.ConfigID = 419;
                    columns.Add(Common.HHColumn.QtyColumn("其它入库数量", "qtyin", true, true));
                    Column c5 = Common.HHColumn.TextColumn("其它入库辅助数量", "unitqtyin", true, true);
                    c5.AllowSort = false;
                    columns.Add(c5);
                    columns.Add(Common.HHColumn.TotalColumn("其它入库金额", "totalin", true,true));
                    columns.Add(Common.HHColumn.QtyColumn("其它入库副单位数量", "sideqtyin", SysData.TraDevVersion == 1 ? true : false, true));
                    break;
                // An unhandled voucher type returns only the product column and leaves ConfigID
                // unchanged.
                default:
                    break;
            }
            return columns;
        }

        private void CheckLimit()
        {
            // If the operator passes the show check on permission 403, the grid is left untouched.
            // Otherwise the money and price fields of the current type are passed to
            // ReportCommon.ReplaceToMack.
            if (LimitUtils.Limit(403, OperatorLimit.Show, 0))
            {
                return;
            }
            switch (vchtype)
            {
                case VchType.LossOdr:
                    ReportCommon.ReplaceToMack(MainForm.Grid, "totalin"); 
                    break;
                case VchType.ProfitOdr:
                    ReportCommon.ReplaceToMack(MainForm.Grid, "totalin");
                    break;
                case VchType.DismantleOdr:
                    // Both the inbound and the outbound totals are affected for the dismantle
                    // voucher.
                    ReportCommon.ReplaceToMack(MainForm.Grid, "totalin","totalout");
                    break;
                case VchType.SeUserAllot:
                    ReportCommon.ReplaceToMack(MainForm.Grid, "total", "price1");
                    break;
                case VchType.DifUserAllot:
                    // Covers all five money fields that the DifUserAllot case adds, including the
                    // computed prices and the difference.
                    ReportCommon.ReplaceToMack(MainForm.Grid, "price", "price2","totalin", "totalout", "total1");
                    break;
                case VchType.OtherOut:
                    // Only the negated display column is passed; the raw totalin column of this
                    // type is added with a false flag in AppendGridColumns.
                    ReportCommon.ReplaceToMack(MainForm.Grid, "totalin1");
                    break;
                case VchType.AdjustVch:
                    ReportCommon.ReplaceToMack(MainForm.Grid, "price", "price2", "totalin", "totalout", "total1");
                    break;
                case VchType.OtherIn:
                    ReportCommon.ReplaceToMack(MainForm.Grid, "totalin");
                    break;
            }
        }

        /// <summary>
        /// Wired to Grid.BeforeDataBind in InitPage, so it runs before every bind. The order is
        /// masking first, then labels, then auxiliary quantities, then board visibility.
        /// </summary>
        void DoBeforeBind(object sender, EventArgs e)
        {
            CheckLimit();

            // Only other-outbound and other-inbound pages have the labels this call updates,
            // because InitPage creates them just for those two types.
            UpdateLable();

            // All three generic quantity pairs are requested whatever the type; which pairs match
            // a column depends on what AppendGridColumns added.
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqtyin", "qtyin", -1, 0);
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "qty", -1, 0);
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqtyout", "qtyout", -1, 0);
            if (vchtype == VchType.OtherOut)
            {
                // Runs after the generic unitqtyout/qtyout call and sources the auxiliary quantity
                // from the negated qtyin1 column.
                ReportCommon.NewAddUnitQtyColumn(sender, "unitqtyout", "qtyin1", -1, 0);
            }
            // Re-applies tree or list board visibility on every bind.
            IsShowTree();
         }

        private void AddUnitQtyColumn()
        {
            if (MainForm.Grid.FindColumn("unitqtyin") != null)
            {
                var ds = MainForm.Grid.DataSource;
                foreach (IHashObject item in ds)
                {
                    if (item.GetValue<int>("sonnum") <= 0)
                    {
                        decimal fQty = item.GetValue("qtyin", (decimal)0);
                        String ptypeid = item.GetValue<string>("ptypeid");
                        item["unitqtyin"] = ClientBillUtils.GetBillMixQty(ptypeid, -1, fQty, 1, 0);
                    }
                }
            }
            if (MainForm.Grid.FindColumn("unitqtyout") != null)
            {
                var ds = MainForm.Grid.DataSource;
                foreach (IHashObject item in ds)
                {
                    if (item.GetValue<int>("sonnum") <= 0)
                    {
                        decimal fQty = item.GetValue("qtyout", (decimal)0);
                        String ptypeid = item.GetValue<string>("ptypeid");
                        item["unitqtyout"] = ClientBillUtils.GetBillMixQty(ptypeid, -1, fQty, 1, 0);
                    }
                }
            }
        }

        private void UpdateLable()
        {
             // Fills the four labels that InitPage added under the names ELable, BLable, KLable
             // and ALable. A missing fullname parameter shows the corresponding "all" text.
             if (vchtype == VchType.OtherOut || vchtype == VchType.OtherIn)
             {
                 MainForm.FindControl<TextLabel>("ELable").Text = PageParams.GetValue<String>("efullname", "全部职员");
                 MainForm.FindControl<TextLabel>("BLable").Text = PageParams.GetValue<String>("bfullname", "全部单位");
                 MainForm.FindControl<TextLabel>("KLable").Text = PageParams.GetValue<String>("kfullname", "全部仓库");
                 if (vchtype == VchType.OtherOut)
                 {
                     // The account label is replaced with the outbound-category text when
                     // afullname equals "全部科目". A missing afullname shows an empty label.
                     MainForm.FindControl<TextLabel>("ALable").Text = PageParams.GetValue<String>("afullname", String.Empty) == "全部科目" ? "其他出库类科目" : PageParams.GetValue<String>("afullname", String.Empty);
                 }
                 else if (vchtype == VchType.OtherIn)
                 {
                     MainForm.FindControl<TextLabel>("ALable").Text = PageParams.GetValue<String>("afullname", String.Empty) == "全部科目" ? "其他入库类科目" : PageParams.GetValue<String>("afullname", String.Empty);
                 }
             }
        }

        void DoLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Turns off AllowDistributing once the grid has loaded.
            MainForm.Grid.AllowDistributing = false;
        }


        /// <summary>
        /// Opens the detail book only for rows whose sonnum is 0; a missing sonnum also counts as
        /// 0. When no row is selected nothing happens.
        /// </summary>
        void DoGridDoubleClick(object sender, EventArgs e)
        {
            IHashObject line = MainForm.Grid.SelectedRowData;
            if (line == null)
            {
                return;
            }
            int sonnum = line.GetValue<int>("sonnum", 0);
            if (sonnum == 0)
            {
                this.DoDetail(sender, e);
            }
        }

        /// <summary>
        /// 查询条件【】按钮
        /// </summary>
        void DoConditionQuery(object sender, EventArgs e)
        {
            // Reads vchtype as a raw int, hiding the enum property inside this method. Codes not
            // listed open no dialog.
            int vchtype = PageParams.GetValue<int>("vchtype");
            switch (vchtype)
            {
                case 9:
                case 14:
                    InputBasePageAction inputaction1 = new InputBasePageAction();
                    // Units lists the selectors the dialog offers, and Lable lists the items it
                    // reports for the header labels.
                    InputMode mode1 = new InputMode() { DataMode = InputDataMode.DataMode };
                    mode1.Units.Add(InputUnit.etype);
                    mode1.Units.Add(InputUnit.ktype);
                    mode1.Lable.Add(InputUnit.ptype);
                    mode1.Lable.Add(InputUnit.etype);
                    mode1.Lable.Add(InputUnit.ktype);

                    inputaction1.PageParams["mode"] = mode1;
                    // Attached before ExecuteModal, so it runs when the dialog is confirmed. It
                    // resets the filter dropdown and the filter parameter, copies the dialog
                    // result over PageParams, rebuilds the tree and refreshes the same pager page.
                    inputaction1.Form.Ok += (sender1, e1) =>
                    {
                        MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
                        PageParams["filter"] = "";

                        IHashObject pm = inputaction1.result;

                        pm.CopyTo(this.PageParams);

                        ReportCommon.RefreshTree(MainForm, false, "", "");
                        // Row and page are captured before the refresh so the callback can
                        // reselect the same row index once the page reloads.
                        int rowindex = MainForm.Grid.SelectedRowIndex;
                        int index = MainForm.Grid.Pager.PageIndex;
                        MainForm.Grid.Pager.RefreshPage(PageParams, index, delegate
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                        });
                        // Header labels are updated from the dialog result itself, not from
                        // PageParams.
                        MainAction.UpdateLable(inputaction1.result);
                    };
                    inputaction1.ExecuteModal();
                    break;
                case 16:
                case 17:
                case 21:
                    InputBasePageAction inputaction2 = new InputBasePageAction();
                    // These codes relabel the warehouse selector and add a second warehouse unit,
                    // ktype1, to the dialog.
                    inputaction2.Form.FindControl<GraspXWSelectorEdit>("Ktype").Label = "出库仓库";
                    InputMode mode2 = new InputMode() { DataMode = InputDataMode.DataMode };
                    mode2.Units.Add(InputUnit.etype);
                    mode2.Units.Add(InputUnit.ktype);
                    mode2.Units.Add(InputUnit.ktype1);
                    mode2.Lable.Add(InputUnit.ptype);
                    mode2.Lable.Add(InputUnit.etype);
                    mode2.Lable.Add(InputUnit.ktype);
                    mode2.Lable.Add(InputUnit.ktype1);
                    inputaction2.PageParams["mode"] = mode2;
                    inputaction2.Form.Ok += (sender1, e1) =>
                    {
                        MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
                        PageParams["filter"] = "";

                        IHashObject pm = inputaction2.result;

                        pm.CopyTo(this.PageParams);

                        ReportCommon.RefreshTree(MainForm, false, "", "");
                        int rowindex = MainForm.Grid.SelectedRowIndex;
                        int index = MainForm.Grid.Pager.PageIndex;
                        MainForm.Grid.Pager.RefreshPage(PageParams, index, delegate
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                        });
                        MainAction.UpdateLable(inputaction2.result);
                    };
                    inputaction2.ExecuteModal();
                    break;
                case 126:
                case 139:
                    InputBasePageAction inputaction3 = new InputBasePageAction();
                    inputaction3.Form.Atype.Label = "会计科目";
                    // The account selector's Subjecttype is set to 21 or 22 depending on the code;
                    // mode3 reports only the product label.
                    if (vchtype == 126) inputaction3.Form.Atype.Subjecttype = 21;
                    else if (vchtype == 139) inputaction3.Form.Atype.Subjecttype = 22;
                    InputMode mode3 = new InputMode() { DataMode = InputDataMode.DataMode };
                    mode3.Units.Add(InputUnit.btype);
                    mode3.Units.Add(InputUnit.etype);
                    mode3.Units.Add(InputUnit.ktype);
                    mode3.Units.Add(InputUnit.atype);
                    mode3.Lable.Add(InputUnit.ptype);
                    inputaction3.PageParams["mode"] = mode3;
                    inputaction3.Form.Ok += (sender1, e1) =>
                    {
                        MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
                        PageParams["filter"] = "";

                        IHashObject pm = inputaction3.result;

                        pm.CopyTo(this.PageParams);

                        ReportCommon.RefreshTree(MainForm, false, "", "");
                        int rowindex = MainForm.Grid.SelectedRowIndex;
                        int index = MainForm.Grid.Pager.PageIndex;
                        MainForm.Grid.Pager.RefreshPage(PageParams, index, delegate
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                        });
                        MainAction.UpdateLable(inputaction3.result);
                    };
                    inputaction3.ExecuteModal();
                    break;
                case 57:
                    // Same dialog setup and Ok handling as the first group of codes.
                    InputBasePageAction inputaction4 = new InputBasePageAction();
                    InputMode mode4 = new InputMode() { DataMode = InputDataMode.DataMode };
                    mode4.Units.Add(InputUnit.etype);
                    mode4.Units.Add(InputUnit.ktype);
                    mode4.Lable.Add(InputUnit.ptype);
                    mode4.Lable.Add(InputUnit.etype);
                    mode4.Lable.Add(InputUnit.ktype);

                    inputaction4.PageParams["mode"] = mode4;
                    inputaction4.Form.Ok += (sender1, e1) =>
                    {
                        MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
                        PageParams["filter"] = "";

                        IHashObject pm = inputaction4.result;

                        pm.CopyTo(this.PageParams);

                        ReportCommon.RefreshTree(MainForm, false, "", "");
                        int rowindex = MainForm.Grid.SelectedRowIndex;
                        int index = MainForm.Grid.Pager.PageIndex;
                        MainForm.Grid.Pager.RefreshPage(PageParams, index, delegate
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                        });
                        MainAction.UpdateLable(inputaction4.result);
                    };
                    inputaction4.ExecuteModal();
                    break;
                default:
                    break;
            }
        }

        void DoFilterChange(object sender, EventArgs e)
        {
            string filter = "";
            // Index 0 means show all and leaves the filter empty. Any other index builds an
            // expression that requires at least one of the type's quantity fields to be nonzero.
            if (MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex != 0)
            {
                switch (vchtype)
                {
                    case VchType.LossOdr:
                    case VchType.ProfitOdr:
                    case VchType.OtherIn:
                    case VchType.OtherOut:
                        // Gives "qtyin<>0 or sideqtyin<>0".
                        filter = FilterData(new string[] { "qtyin", "sideqtyin" });
                        break;
                    case VchType.DismantleOdr:
                        filter = FilterData(new string[] { "qtyin", "qtyout" });
                        break;
                    case VchType.SeUserAllot:
                    case VchType.DifUserAllot:
                    case VchType.AdjustVch:
                        // Transfer and adjust pages filter on the single qty field, giving
                        // "qty<>0".
                        filter = FilterData(new string[] { "qty" });
                        break;
                    default:
                        break;
                }
            }
            // Stored in PageParams so the pager refresh sends it with the query. DoConditionQuery
            // clears the same key.
            PageParams["filter"] = filter;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int index = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, index, delegate
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                // After the reload, the previous row is reselected and focus is returned to the
                // dropdown.
                MainForm.FindControl<DropDownEdit>("Filter").Focus();
            });
        }


        /// <summary>
        /// Joins the non-empty column names into "name&lt;&gt;0" terms separated by " or ". An
        /// empty array, or one with only empty names, returns an empty string.
        /// </summary>
        private string FilterData(params string[] filterColumn)
        {
            string filter = "";

            if (filterColumn.Length == 0)
            {
                return filter;
            }

            foreach (string s in filterColumn)
            {
                if (s != "")
                {
                    filter += s + "<>0 or ";
                }
            }

            if (filter != "")
            {
                // Strips the trailing " or " (four characters). For {"qtyin","qtyout"}, "qtyin<>0
                // or qtyout<>0 or " becomes "qtyin<>0 or qtyout<>0".
                filter = filter.Substring(0, filter.Length - 4);
            }
            return filter;
        }

        /// <summary>
        /// 明细账本【】按钮
        /// </summary>
        void DoDetail(object sender, EventArgs e)
        {
            // Does nothing unless AppUtilsClient.CheckGridRow accepts the current grid selection.
            if (AppUtilsClient.CheckGridRow(MainForm.Grid) == false)
                return;

            InputBasePageAction inputAction = new InputBasePageAction();
            InputMode mode = new InputMode() { DataMode = InputDataMode.DataMode };
            mode.Lable.Add(InputUnit.ptype);
            inputAction.PageParams["mode"] = mode;
            // The permission check on 314 and the read of the selected row both happen when the
            // dialog is confirmed, not when the button is pressed.
            inputAction.Form.Ok += (sender1, e1) =>
            {
                IHashObject line = inputAction.result;


                if (LimitUtils.Limit(314, OperatorLimit.Show, 1) == false) { return; }
                IHashObject item = MainForm.Grid.SelectedRowData;
                TfrmBookBasedetail form = new TfrmBookBasedetail();
                // The dialog result is copied first, so the keys assigned below overwrite any
                // same-named values from it.
                line.CopyTo(form.PageParams);
                switch (vchtype)
                {
                    // Each type sets a mode string, a TypeMode and atypeid. Only the loss voucher
                    // passes a non-empty atypeid.
                    case VchType.LossOdr: form.PageParams["mode"] = "LOSE"; form.PageParams["typeMode"] = TypeMode.LOSE; form.PageParams["atypeid"] = "0000300001"; break;
                    case VchType.ProfitOdr: form.PageParams["mode"] = "GET"; form.PageParams["typeMode"] = TypeMode.GET; form.PageParams["atypeid"] = ""; break;
                    case VchType.DismantleOdr: form.PageParams["mode"] = "PV"; form.PageParams["typeMode"] = TypeMode.PMDP; form.PageParams["atypeid"] = ""; break;
                    case VchType.SeUserAllot: form.PageParams["mode"] = "OT"; form.PageParams["typeMode"] = TypeMode.INTERUAL; form.PageParams["atypeid"] = ""; break;
                    case VchType.DifUserAllot: form.PageParams["mode"] = "POT"; form.PageParams["typeMode"] = TypeMode.OTHERSIDE; form.PageParams["atypeid"] = ""; break;
                    case VchType.OtherOut: form.PageParams["mode"] = "GIVE"; form.PageParams["typeMode"] = TypeMode.GIVE; form.PageParams["atypeid"] = ""; break;
                    case VchType.AdjustVch: form.PageParams["mode"] = "CPV"; form.PageParams["typeMode"] = TypeMode.CPV; form.PageParams["atypeid"] = ""; break;
                    case VchType.OtherIn: form.PageParams["mode"] = "GIVEME"; form.PageParams["typeMode"] = TypeMode.GIVEME; form.PageParams["atypeid"] = ""; break;
                    default: break;
                }
                form.PageParams["vchtype"] = PageParams.GetValue<int>("vchtype", 0);
                // ptypeid comes from the selected grid row. The other type ids come from the
                // page's parameters, each with the fallback "00000".
                form.PageParams["ptypeid"] = item.GetValue<string>("ptypeid", "00000");
                form.PageParams["btypeid"] = PageParams.GetValue<string>("btypeid", "00000");
                form.PageParams["etypeid"] = PageParams.GetValue<string>("etypeid", "00000");
                form.PageParams["ktypeid"] = PageParams.GetValue<string>("ktypeid", "00000");
                form.PageParams["ktypeid2"] = PageParams.GetValue<string>("ktypeid2", "00000");
                form.PageParams["dtypeid"] = PageParams.GetValue<string>("dtypeid", "00000");
                form.PageParams["ztypeid"] = PageParams.GetValue<string>("ztypeid", "00000");
                form.PageParams["Period"] = SysData.Period;
                form.PageParams["operator"] = UserInfo.UserID;
                form.PageParams["sltypeid"] = "";
                // The detail book opens as an MDI page with the period and the current user id
                // added.
                form.ExecuteMDI();
            };
            inputAction.ExecuteModal();
        }

        /// <summary>
        /// Opens a list-style dialog, and on Ok opens a new list-mode copy of this page for either
        /// every product or the selected one.
        /// </summary>
        void DoToList(object sender, EventArgs e)
        {
            if (AppUtilsClient.CheckGridRow(MainForm.Grid) == false)
                return;

            GetListStyleAction action = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;
            // Returns when no row index is selected, even after CheckGridRow has passed.
            if (MainForm.Grid.SelectedRowIndex == -1)
                return;
            // The dialog is given the product's full name, looked up in the base-info cache by the
            // row's ptypeid.
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");

            action.Form.Ok += (sender1, e1) =>
           {
               int style = action.Form.ListStyle.SelectedIndex;
               // Style 1 on a row whose sonnum is 0 or less closes the dialog and reports
               // "只能对一类商品进行列表!" through UIUtils.CheckError.
               if (data.GetValue<int>("sonnum") <= 0 && style == 1)
               {
                   action.Form.Close();
                   UIUtils.CheckError(true, "只能对一类商品进行列表!");
               }
               QryDataVchStat view = new QryDataVchStat();
               // The new page gets a copy of the current parameters, then list mode and an empty
               // filter. Style 0 uses ptypeid "00000", and any other style uses the row's ptypeid.
               PageParams.CopyTo(view.PageParams);
               view.PageParams["treeOrList"] = TreeOrList.List;
               view.PageParams["filter"] = "";
               view.PageParams["ptypeid"] = style == 0 ? "00000" : data["ptypeid"];
               view.ExecuteMDI();
           };
            action.ExecuteModal();
        }

        public override void IsShowTree()
        {
            // Shows the board only in tree mode. It is called from DoBeforeBind on every bind.
            ReportCommon.IsShowBoard(this.MainForm, !isList);
        }

        protected override void InitPage()
        {
            switch (vchtype)
            {
                // Sets the per-type title. An unhandled type keeps whatever title the form already
                // has.
                case VchType.LossOdr: MainForm.Title = "报损单统计"; break;
                case VchType.ProfitOdr: MainForm.Title = "报溢单统计"; break;
                case VchType.DismantleOdr: MainForm.Title = "商品拆装单统计"; break;
                case VchType.SeUserAllot: MainForm.Title = "同价调拨单统计"; break;
                case VchType.DifUserAllot: MainForm.Title = "变价调拨单统计"; break;
                case VchType.OtherOut: MainForm.Title = "其它出库单统计"; break;
                case VchType.AdjustVch: MainForm.Title = "成本调价单统计"; break;
                case VchType.OtherIn: MainForm.Title = "其它入库单统计"; break;
                default: break;
            }
            if (isList)
            {
                // The "列表" suffix here is what HelpFileName picks up for types other than the
                // adjust-price voucher.
                MainForm.Title += "列表";
            }
            MainForm.PageTitle.Text = MainForm.Title;

            // Other-outbound and other-inbound pages get four header labels. Each one is added to
            // MainForm.Controls and to ThirdLeft, and its name must match the lookup in
            // UpdateLable.
            if (vchtype == VchType.OtherOut || vchtype == VchType.OtherIn)
            {
                TextLabel ctl1 = new TextLabel();
                ctl1.Text = "";
                ctl1.Label = "内部职员:";
                ctl1.Width = 150;
                ctl1.Name = "ELable";
                this.MainForm.Controls.Add(ctl1);
                this.MainForm.ThirdLeft.Items.Add(ctl1);

                // Width-10 HPanels are added to SecondLeft between the label additions.
                var hpan1 = new HPanel();
                hpan1.Width = 10;
                this.MainForm.Controls.Add(hpan1);
                this.MainForm.SecondLeft.Items.Add(hpan1);
                TextLabel ctl2 = new TextLabel();
                ctl2.Text = "";
                ctl2.Label = "往来单位:";
                ctl2.Width = 150;
                ctl2.Name = "BLable";
                this.MainForm.Controls.Add(ctl2);
                this.MainForm.ThirdLeft.Items.Add(ctl2);

                var hpan2 = new HPanel();
                hpan2.Width = 10;
                this.MainForm.Controls.Add(hpan2);
                this.MainForm.SecondLeft.Items.Add(hpan2);
                TextLabel ctl3 = new TextLabel();
                ctl3.Text = "";
                ctl3.Label = "仓库:";
                ctl3.Width = 150;
                ctl3.Name = "KLable";
                this.MainForm.Controls.Add(ctl3);
                this.MainForm.ThirdLeft.Items.Add(ctl3);

                var hpan3 = new HPanel();
                hpan3.Width = 10;
                this.MainForm.Controls.Add(hpan3);
                this.MainForm.SecondLeft.Items.Add(hpan3);
                TextLabel ctl4 = new TextLabel();
                ctl4.Text = "";
                ctl4.Label = "会计科目:";
                ctl4.Width = 150;
                ctl4.Name = "ALable";
                this.MainForm.Controls.Add(ctl4);
                this.MainForm.ThirdLeft.Items.Add(ctl4);
            }

            // Transfer and dismantle pages relabel the existing KtypeLable as the outbound
            // warehouse; the adjust-price page relabels it as just the warehouse.
            if (vchtype == VchType.SeUserAllot || vchtype == VchType.DifUserAllot || vchtype == VchType.DismantleOdr)
            {
                this.MainForm.FindControl<TextLabel>("KtypeLable").Label = "出库仓库:";
            }
            if (vchtype == VchType.AdjustVch)
            {
                this.MainForm.FindControl<TextLabel>("KtypeLable").Label = "仓库:";
            }

            // Both the grid's parent-id parameter and its type-id field use ptypeid, the same key
            // the tree and DoToList use.
            MainForm.Grid.ParentIdParam = "ptypeid";
            MainForm.Grid.TypeIdField = "ptypeid";
            // The filter dropdown and the condition and list buttons exist only in tree mode.
            // DoFilterChange, DoConditionQuery and DoToList are therefore reachable only there,
            // and the Filter control those handlers look up exists only there.
            if (!isList)
            {
                DropDownEdit FilterEdit = new DropDownEdit();
                FilterEdit.Label = "过滤";
                FilterEdit.Name = "Filter";
                // SelectedIndex is set before the Change handler is attached.
                FilterEdit.SelectedIndex = 0;
                FilterEdit.DropDownStyle = DropDownStyle.DropDownList;
                FilterEdit.Change += new EventHandler(DoFilterChange);
                ListItem ei1 = new ListItem();
                ei1.Text = "全部显示";
                // Item values 0 and 1 line up with the index check in DoFilterChange, where index
                // 0 means no filter.
                ei1.Value = 0;
                FilterEdit.Items.Add(ei1);
                ListItem ei2 = new ListItem();
                ei2.Text = "不显示数量为0的行";
                ei2.Value = 1;
                FilterEdit.Items.Add(ei2);
                this.MainForm.Controls.Add(FilterEdit);
                this.MainForm.ThirdRight.Items.Add(FilterEdit);

                GraspButton ConditionQueryButton = new GraspButton();
                ConditionQueryButton.Text = "查询条件";
                ConditionQueryButton.Name = "ConditionQuery";
                ConditionQueryButton.Click += new EventHandler(DoConditionQuery);
                this.MainForm.Controls.Add(ConditionQueryButton);
                this.MainForm.BottomLeft.Items.Add(ConditionQueryButton);

                GraspButton ToListButton = new GraspButton();
                ToListButton.Text = "列表";
                ToListButton.Name = "ToList";
                ToListButton.Click += new EventHandler(DoToList);
                this.MainForm.Controls.Add(ToListButton);
                this.MainForm.BottomLeft.Items.Add(ToListButton);
                MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
                // Called with the same arguments that DoConditionQuery later passes to
                // RefreshTree.
                ReportCommon.ForBack(MainForm, false, "", "");
            }

            // The detail-book button is added in both tree and list mode.
            GraspButton DetailButton = new GraspButton();
            DetailButton.Text = "明细账本";
            DetailButton.Name = "Detail";
            DetailButton.Click += new EventHandler(DoDetail);
            this.MainForm.Controls.Add(DetailButton);
            this.MainForm.BottomLeft.Items.Add(DetailButton);

            // Grid events are wired last, after all the controls that DoBeforeBind and the
            // double-click handler rely on have been created.
            this.MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);
            this.MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            this.MainForm.Grid.Loaded += new System.Windows.RoutedEventHandler(DoLoaded);
        }
    }
}
