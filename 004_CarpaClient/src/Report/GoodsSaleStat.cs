/*
 * Builds a goods sales statistics report with three column groups (sales, sales returns and net
 * sales) plus a return-rate column, and wires the buttons, dropdowns and grid events that refresh
 * the page or open related reports. InitPage reads the "treeOrList" page parameter to choose
 * between a tree page and a list page, then creates named controls that later handlers look up
 * with FindControl. Filter and query handlers write their choices into PageParams and ask the grid
 * pager to reload the current page with them, then reselect the row that was selected before.
 * Drill-down handlers copy fields from the selected row and the current query conditions into a
 * new action's PageParams before running it modally or as an MDI page. Column visibility follows
 * the template dropdown, and failed permission checks hand money columns to
 * ReportCommon.ReplaceToMack.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using GraspControls;
using CarpaServer.Report.Proxy;
using CarpaClientScheme;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Report
{
    /// <summary>
    /// The same class serves both the tree report and the list report opened from it; the two
    /// differ only by the "treeOrList" page parameter, which InitPage and the column builder read.
    /// </summary>
    public class GoodsSaleStat : ReportPage<GoodsSaleStatServiceProxy>
    {
        #region 页面内部函数
        /// <summary>
        /// Only delegates to the base class; no page-specific setup happens here, because InitPage
        /// does it.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Uses the form title as the help file name, so the tree page ("商品销售统计") and the list page
        /// ("商品销售统计列表") resolve to different names.
        /// </summary>
        public override string HelpFileName()
        {
            return Form.Title;
        }
        //重写页面访问权限
        public override int Limit()
        {
            // Returns a fixed code; the permission codes checked inside individual handlers are
            // passed to LimitUtils.Limit separately and do not use this value.
            return 217;
        }
        /// <summary>
        /// 追加Grid列，会在父类中用于绑定
        /// </summary>
        /// <returns></returns>
        protected override IList<Column> AppendGridColumns()
        {
            //根据是否是树状类别判断采用哪个列布局
            MainForm.Grid.ConfigID = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List ? 326 : 219;
            // The ConfigID set just above is 326 only when "treeOrList" exists and equals List,
            // and 219 otherwise, including when the key is missing. Columns are added here in
            // display order: code, goods, sales group, returns group, net group, return rate, then
            // sonnum.
            IList<Column> col = new List<Column>();

            // The code column is fixed in place: AllowHide is turned off so the user cannot hide
            // it.
            Column ptypecol = HHColumn.TextColumn("对方商品编号", "pusercode", false, true);
            ptypecol.AllowHide = false;

            col.Add(ptypecol);

            // Binds the goods column to "ptypeid". DoShowList, DoMonthComp, DoPriceAnaly and
            // GetBuyMemoB all read ptypeid from the selected row, so this field must stay in the
            // row data.
            col.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit2", "", "ptypeid", true, true, "*@#$%8", false));

            // The DataField "sale" is the key that DoQuckConfigChange and ConfigChange pass to
            // FindColumn to toggle this group's children, so renaming it breaks both.
            Column sale = new Column
            {
                Caption = "销售",
                DataField = "sale",
            };

            // The "qty" field is the divisor of the average-price and tax-price expressions below,
            // and also the base field that DoBeforeBind pairs with "unitqty".
            Column temp = HHColumn.QtyColumn("数量", "qty", true, true);
            sale.Children.Add(temp);

            temp = HHColumn.TextColumn("辅助数量", "unitqty", true, true);
            sale.Children.Add(temp);

            // At most one of the total-pieces column (version 2) or the side-unit column (version
            // 1) is added to each group; for any other TraDevVersion value neither exists. The
            // visibility argument repeats the same test, so it is always true inside the branch.
            if (SysData.TraDevVersion == 2)
            {
                sale.Children.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
            }

            if (SysData.TraDevVersion == 1)
            {
                sale.Children.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
            }
            // Tree pages derive average price from "total", while list pages derive it from
            // "discounttotal" under the field name "inprice". For example, total 1200 and qty 100
            // give a price of 12.
            if (PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.Tree)
            {
                temp = HHColumn.ExpressionNumberColumn("均价", "price", "total/qty", DitDefInfo.DitPrice, "price", true, false, true);
                sale.Children.Add(temp);
                temp = HHColumn.TotalColumn("折后金额", "total", true, true);
                sale.Children.Add(temp);
            }
            else
            {
                // List branch: the same formula over the discounted amount, so DoCostLimit masks
                // both "inprice" and "discounttotal" as well as the tree-mode fields.
                temp = HHColumn.ExpressionNumberColumn("均价", "inprice", "discounttotal/qty", DitDefInfo.DitPrice, "price", true, false, true);
                sale.Children.Add(temp);
                temp = HHColumn.TotalColumn("折后金额", "discounttotal", true, true);
                sale.Children.Add(temp);
            }
            // Tax amount comes straight from the data; only the unit prices in this group are
            // computed on the client.
            temp = HHColumn.TotalColumn("税额", "TaxTotal", true, true);
            sale.Children.Add(temp);

            // Tax-inclusive unit price is Tax_Total divided by qty. For example, 1404 over 100
            // gives 14.04.
            temp = HHColumn.ExpressionNumberColumn("含税单价", "taxprice", "Tax_Total/qty", DitDefInfo.DitPrice, "price", true, false, true);
            sale.Children.Add(temp);

            temp = HHColumn.TotalColumn("价税合计", "Tax_Total", true, true);
            sale.Children.Add(temp);

            // Freight exists only in the sales group; the returns group has no freight field,
            // which is why net freight below is not netted.
            temp = HHColumn.TotalColumn("运费", "FeeTotal", true, true);
            sale.Children.Add(temp);

            // The three gift columns each have a "back" counterpart in the returns group, and the
            // net group subtracts one from the other.
            temp = HHColumn.QtyColumn("赠品数量", "PresentQty", true, true);
            sale.Children.Add(temp);

            temp = HHColumn.TotalColumn("赠品金额", "Presenttotal", true, true);
            sale.Children.Add(temp);

            temp = HHColumn.TotalColumn("赠品零售额", "PresentSale", true, true);
            sale.Children.Add(temp);

            // The group is added only after all its children are attached, so the grid receives a
            // complete header tree.
            col.Add(sale);

            // Keyed "saleBack" for the visibility toggles. Every field in this group carries the
            // "back" prefix that the net-sales expressions subtract.
            Column saleBack = new Column
            {
                Caption = "销售退货",
                DataField = "saleBack",
            };

            // "backqty" is the divisor for the return-group prices and the numerator of the return
            // rate.
            temp = HHColumn.QtyColumn("数量", "backqty", true, true);
            saleBack.Children.Add(temp);

            temp = HHColumn.TextColumn("辅助数量", "backunitqty", true, true);
            saleBack.Children.Add(temp);

            if (SysData.TraDevVersion == 2)
            {
                saleBack.Children.Add(HHColumn.QtyColumn("总件数", "backpgholinqty", SysData.TraDevVersion == 2, true));
            }
            if (SysData.TraDevVersion == 1)
            {
                saleBack.Children.Add(HHColumn.QtyColumn("副单位数量", "backsideqty", SysData.TraDevVersion == 1, true));
            }

            // Unlike the sales group, the return average price does not change between tree and
            // list pages: it is always backtotal/backqty.
            temp = HHColumn.ExpressionNumberColumn("均价", "backprice", "backtotal/backqty", DitDefInfo.DitPrice, "price", true, false, true);
            saleBack.Children.Add(temp);

            temp = HHColumn.TotalColumn("折后金额", "backtotal", true, true);
            saleBack.Children.Add(temp);

            temp = HHColumn.TotalColumn("税额", "backTaxTotal", true, true);
            saleBack.Children.Add(temp);

            // Return tax-inclusive price: backTax_Total over backqty. For example, 112.32 over 8
            // gives 14.04.
            temp = HHColumn.ExpressionNumberColumn("含税单价", "backtaxprice", "backTax_Total/backqty", DitDefInfo.DitPrice, "price", true, false, true);
            saleBack.Children.Add(temp);

            temp = HHColumn.TotalColumn("价税合计", "backTax_Total", true, true);
            saleBack.Children.Add(temp);

            temp = HHColumn.QtyColumn("赠品数量", "backPresentQty", true, true);
            saleBack.Children.Add(temp);

            temp = HHColumn.TotalColumn("赠品金额", "backPresenttotal", true, true);
            saleBack.Children.Add(temp);

            temp = HHColumn.TotalColumn("赠品零售额", "backPresentSale", true, true);
            saleBack.Children.Add(temp);

            // The returns group ends with the gift columns.
            col.Add(saleBack);

            // The net-sales group stores no values of its own. Each child is an expression over
            // sales fields minus the matching return fields.
            Column factsale = new Column
            {
                Caption = "实际销售",
                DataField = "factsale",
            };

            // Net quantity: qty minus backqty. For example, 100 sold and 8 returned give 92. The
            // price expressions below divide by "factqty", so this field name must stay.
            temp = HHColumn.ExpressionNumberColumn("数量", "factqty", "qty-backqty", DitDefInfo.DitQty, "qty", true, true, true);
            factsale.Children.Add(temp);

            // Text column with no expression; DoBeforeBind fills it from "factqty".
            temp = HHColumn.TextColumn("辅助数量", "factunitqty", true, true);
            factsale.Children.Add(temp);

            if (SysData.TraDevVersion == 2)
            {
                // Net total pieces: the sales field minus the return field, present only for
                // version 2.
                factsale.Children.Add(HHColumn.ExpressionNumberColumn("总件数", "factholinqty", "pgholinqty-backpgholinqty", DitDefInfo.DitQty, "qty", SysData.TraDevVersion == 2, true, true));
            }

            if (SysData.TraDevVersion == 1)
            {
                // Net side-unit quantity: the sales field minus the return field, present only for
                // version 1.
                factsale.Children.Add(HHColumn.ExpressionNumberColumn("副单位数量", "factsideqty", "sideqty-backsideqty", DitDefInfo.DitQty, "qty", SysData.TraDevVersion == 1, true, true));
            }
            if (PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.Tree)
            {
                // Tree-mode net average price: (total - backtotal) / factqty. For example, (1200 -
                // 96) / 92 gives 12.
                temp = HHColumn.ExpressionNumberColumn("均价", "factprice", "(total-backtotal)/factqty", DitDefInfo.DitPrice, "price", true, false, true);
                factsale.Children.Add(temp);

                temp = HHColumn.ExpressionNumberColumn("折后金额", "facttotal", "total-backtotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
                factsale.Children.Add(temp);
            }
            else
            {
                // List mode nets the discounted amount instead: (discounttotal - backtotal) /
                // factqty.
                temp = HHColumn.ExpressionNumberColumn("均价", "factprice", "(discounttotal-backtotal)/factqty", DitDefInfo.DitPrice, "price", true, false, true);
                factsale.Children.Add(temp);

                temp = HHColumn.ExpressionNumberColumn("折后金额", "facttotal", "discounttotal-backtotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
                factsale.Children.Add(temp);
            }
            // Net tax is the sales tax minus the return tax. It is shown with total precision and
            // right-aligned like the other amounts.
            temp = HHColumn.ExpressionNumberColumn("税额", "factTaxTotal", "taxtotal-backtaxtotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
            factsale.Children.Add(temp);

            // Net tax-inclusive price. For example, (1404 - 112.32) / 92 gives 14.04.
            temp = HHColumn.ExpressionNumberColumn("含税单价", "facttaxprice", "(Tax_Total-backTax_Total)/factqty", DitDefInfo.DitPrice, "price", true, false, true);
            factsale.Children.Add(temp);

            temp = HHColumn.ExpressionNumberColumn("价税合计", "factTax_Total", "Tax_Total-backTax_Total", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
            factsale.Children.Add(temp);

            // Net freight just repeats FeeTotal, because returns carry no freight field to
            // subtract.
            temp = HHColumn.ExpressionNumberColumn("运费", "factFeeTotal", "FeeTotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);

            factsale.Children.Add(temp);

            // Net gift quantity, amount and retail value each subtract the matching "back" gift
            // field.
            temp = HHColumn.ExpressionNumberColumn("赠品数量", "factPresentQty", "PresentQty-backPresentQty", DitDefInfo.DitQty, "qty", true, true, true);
            factsale.Children.Add(temp);

            temp = HHColumn.ExpressionNumberColumn("赠品金额", "factPresentTotal", "Presenttotal-backPresenttotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
            factsale.Children.Add(temp);

            temp = HHColumn.ExpressionNumberColumn("赠品零售额", "factPresentSale", "PresentSale-backPresentSale", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);

            factsale.Children.Add(temp);

            col.Add(factsale);

            // Return rate in percent: backqty / qty * 100. For example, 8 of 100 gives 8. Its
            // field "thl" is shown or hidden by the template handlers.
            temp = HHColumn.ExpressionNumberColumn("退货率(%)", "thl", "(backqty/qty)*100", DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right);

            col.Add(temp);

            // "sonnum" has no caption and its own field. DoShowList, DoGridDoubleClick and
            // DoPriceAnaly read it to tell category rows (sonnum > 0) from single-goods rows.
            col.Add(HHColumn.QtyColumn("", "sonnum", false, true));

            return col;
        }
        //查看列表
        internal void DoShowList(Object sender, EventArgs e)
        {
            // Needs a selected grid row; the handler stops when CheckGridRow returns false.
            if (AppUtilsClient.CheckGridRow(MainForm.Grid) == false)
            {
                return;
            }

            // Opens a list-style chooser. Its Ok handler builds a new list-mode instance of this
            // page from the chooser's index and the selected row.
            GetListStyleAction action = new GetListStyleAction();

            IHashObject data = MainForm.Grid.SelectedRowData;

            // The chooser receives the whole current parameter set under "param", plus the
            // selected goods id and its cached full name.
            action.PageParams["param"] = PageParams;
            action.PageParams["ptypeid"] = data["ptypeid"].ToString();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");

            action.Form.Ok += (sender1, e1) =>
            {
                //判断用哪种类型
                int type = action.Form.ListStyle.SelectedIndex;

                // Index 1 lists the goods under the selected row, which is allowed only for a
                // category row with sonnum above 0; otherwise the dialog is closed before the
                // error is raised.
                if (data.GetValue<int>("sonnum") <= 0 && type == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }

                // A fresh instance of this page. Its InitPage will see treeOrList = List and build
                // the reduced list-mode toolbar.
                GoodsSaleStat listreport = new GoodsSaleStat();

                //把原页面的查询条件传入列表
                this.PageParams.CopyTo(listreport.PageParams);
                // Query conditions are copied first, so these assignments overwrite the inherited
                // treeOrList and ptypeid values.
                listreport.PageParams["treeOrList"] = TreeOrList.List;
                MainAction.isTree = false;
                // Index 0 lists by the "serachid" value of the current page, and index 1 lists by
                // the selected row's ptypeid.
                listreport.PageParams["ptypeid"] = type == 0 ? PageParams.GetValue<string>("serachid") : data["ptypeid"].ToString();
                if (type == 0)
                {
                    // An empty "serachid" is labelled "全部商品"; any other id is resolved to its
                    // cached full name.
                    listreport.PageParams["pfullname"] = PageParams.GetValue<string>("serachid") == string.Empty ? "全部商品" : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("serachid"), "pfullname");
                }
                else
                {
                    listreport.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
                }
                // The Filter dropdown exists only on tree pages. Its index is saved as
                // "listfilter" so the list page can send it as "filter" in DofilterChange,
                // DoUnitQty and DoQuckConfigChange.
                listreport.PageParams["listfilter"] = Form.FindControl<DropDownEdit>("Filter").SelectedIndex;

                listreport.ExecuteMDI();
            };
            // The chooser runs modally; all work happens in the Ok handler above.
            action.ExecuteModal();
        }

        //条件查询
        internal void DoConditionQuery(Object sender, EventArgs e)
        {
            // Opens the shared query-conditions dialog in begin/end-date mode.
            InputBasePageAction action = new InputBasePageAction();

            InputMode mode = new InputMode() { DataMode = InputDataMode.BeginEndDate };

            // Units are the fields the dialog edits. Lable lists what it shows as labels, which
            // includes QuickConfig but leaves out the department.
            mode.Units.Add(InputUnit.BeginType);
            mode.Units.Add(InputUnit.EndType);
            mode.Units.Add(InputUnit.BranchType);
            mode.Units.Add(InputUnit.FirstVchType);
            mode.Units.Add(InputUnit.Dpartment);

            mode.BillMode = InputBillMode.TabSet;

            mode.Lable.Add(InputUnit.QuickConfig);
            mode.Lable.Add(InputUnit.BeginType);
            mode.Lable.Add(InputUnit.EndType);
            mode.Lable.Add(InputUnit.BranchType);
            mode.Lable.Add(InputUnit.FirstVchType);

            // The mode object is the dialog's only input parameter.
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
            {
                // Copies the dialog result into PageParams, overwriting same-named keys. The left
                // tree is refreshed before the grid page so both use the new conditions.
                IHashObject result = action.result;
                result.CopyTo(PageParams);
                ReportCommon.RefreshTree(MainForm);

                // Row and page indexes are captured before the reload so the callback can reselect
                // the same position.
                var rowindex = MainForm.Grid.SelectedRowIndex;
                var index = MainForm.Grid.Pager.PageIndex;
                //刷新列表
                MainForm.Grid.Pager.RefreshPage(PageParams, index, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });

                //+用户界面显示+
                MainAction.UpdateLable(result);
            };
            // The dialog runs modally; PageParams change only when it is confirmed.
            action.ExecuteModal();
        }

        /// <summary>
        /// 履格的双击
        /// </summary>
        internal void DoGridDoubleClick(Object sender, EventArgs e)
        {
            // Double-clicking with no valid row selected does nothing.
            if (AppUtilsClient.CheckGridRow(MainForm.Grid) == false)
            {
                return;
            }
            IHashObject data = MainForm.Grid.SelectedRowData;
            // A missing "sonnum" defaults to 0 and is treated as a single-goods row, which opens
            // the detail ledger. Category rows ignore double-clicks, and DoDetail still applies
            // its own permission check.
            if (data.GetValue<int>("sonnum", 0) == 0)
            {
                DoDetail(sender, e);
            }
        }

        //每月比较报表
        //调用每一单位统计报表，传递入被选择的ptypeid
        internal void DoMonthComp(Object sender, EventArgs e)
        {
            // The first guard checks the row; the second checks the selected data of the control
            // named "Grid" on the form.
            if (AppUtilsClient.CheckGridRow(MainForm.Grid) == false)
            {
                return;
            }
            if (((Form)MainForm).FindControl<XWGrid>("Grid").SelectedRowData == null)
            {
                return;
            }
            //大仓单品波动月份比较权限
            UIUtils.CheckError(LimitUtils.Limit(315, OperatorLimit.Browse, 1) != true);

            // The chooser is only reached after the permission check above. Index 0 compares the
            // whole list, and index 1 compares the selected goods only.
            GetListStyleAction action = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;

            action.PageParams["param"] = PageParams;
            action.PageParams["ptypeid"] = data.GetValue<string>("ptypeid");
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname");

            action.Form.Ok += (sender1, e1) =>
            {
                //判断用哪种类型
                int type = action.Form.ListStyle.SelectedIndex;

                // The comparison page gets a newly built parameter set, not a copy of this page's
                // parameters.
                GraphCompareUnit compareunit = new GraphCompareUnit();

                IHashObject pageparams = new HashObject();

                // Fixed mode and account id are passed as they stand for this comparison.
                pageparams["cmode"] = "S";

                pageparams["atypeid"] = "0000300001";

                //根据查看的是列表还是当前是单品(0:列表形式查看 1：当前单品查看)
                pageparams["ptypeid"] = type == 0 ? "00000" : action.PageParams["ptypeid"];

                // Copies unit, employee and warehouse filters. The first five voucher types have
                // no default, while the sixth to eighth default to -1 and isposting defaults to 0
                // when absent.
                pageparams["btypeid"] = PageParams.GetValue<string>("btypeid");
                pageparams["etypeid"] = PageParams.GetValue<string>("etypeid");
                pageparams["ktypeid"] = PageParams.GetValue<string>("ktypeid");
                pageparams["firstVchType"] = PageParams.GetValue<int>("firstVchType");
                pageparams["secondVchType"] = PageParams.GetValue<int>("secondVchType");
                pageparams["thirdVchType"] = PageParams.GetValue<int>("thirdVchType");
                pageparams["fourthVchType"] = PageParams.GetValue<int>("fourthVchType");
                pageparams["fifthVchType"] = PageParams.GetValue<int>("fifthVchType");
                pageparams["sixVchType"] = PageParams.GetValue<int>("sixVchType", -1);
                pageparams["sevenVchType"] = PageParams.GetValue<int>("sevenVchType", -1);
                pageparams["eightVchType"] = PageParams.GetValue<int>("eightVchType", -1);
                pageparams["isposting"] = PageParams.GetValue<int>("isposting", 0);
                // Runs under the current user's id.
                pageparams["operator"] = UserInfo.UserID;

                compareunit.PageParams = pageparams;
                // Opens the comparison as an MDI page once its parameters are assigned.
                compareunit.ExecuteMDI();
            };

            action.ExecuteModal();
        }

        //价格分析
        internal void DoPriceAnaly(Object sender, EventArgs e)
        {
            // Price analysis needs a selected row.
            if (AppUtilsClient.CheckGridRow(MainForm.Grid) == false)
            {
                return;
            }
            IHashObject data = MainForm.Grid.SelectedRowData;

            // Category rows (sonnum > 0) are rejected with a message; only single goods can be
            // analysed.
            UIUtils.CheckError(data.GetValue<int>("sonnum") > 0, "类商品不能查询价格分析！");

            // Only the goods id, posting state and date range are passed; unit, warehouse and
            // voucher-type filters are not carried over.
            OutPriceFxUnitAction report = new OutPriceFxUnitAction();

            report.PageParams["cmode"] = "S";
            report.PageParams["ptypeid"] = data.GetValue<string>("ptypeid");
            report.PageParams["isposting"] = PageParams.GetValue<int>("isposting", 0);
            report.PageParams["begindate"] = PageParams.GetValue<string>("begindate");
            report.PageParams["enddate"] = PageParams.GetValue<string>("enddate");
            report.PageParams["operator"] = UserInfo.UserID;

            report.ExecuteModal();
        }

        //单品分析
        internal void DoOneWareAnaly(Object sender, EventArgs e)
        {
            //大仓单品分析权限
            if (LimitUtils.Limit(237, OperatorLimit.Browse, 1) != true)
            {
                // Stops silently when the browse permission check fails.
                return;
            }

            // Builds a goods selector. The edit control is stored in Form.Tag with the same type
            // and mode names that the page parameters repeat.
            Tc.TcBasePageAction act = new Tc.TcBasePageAction();
            GraspXWSelectorEdit edit = new GraspXWSelectorEdit();
            edit.TypeName = "ptype";
            edit.ModeName = "pdisplaystopmode";
            act.Form.Tag = edit;
            act.PageParams["basetype"] = "p";
            // Parent id, flags and displaystop 1 are fixed selector settings, passed as they
            // stand.
            act.PageParams["parid"] = "00000";
            act.PageParams["flag"] = false;
            act.PageParams["havqty"] = false;
            act.PageParams["modename"] = "pdisplaystopmode";
            act.PageParams["displaystop"] = 1;

            act.ExecuteModal();
            act.Form.Ok += (sender1, e1) =>
            {
                // Takes only the first returned row. Its id and name are also written into this
                // page's PageParams, so they stay there after the analysis page opens.
                IHashObjectList rowDataList = ((Tc.TcBasePageAction)act.Form.Action).ReturnRowDataList;

                //父窗体赋值
                PageParams["ptypeid"] = rowDataList[0].GetValue<string>("ptypeid").ToString();
                PageParams["pfullname"] = rowDataList[0].GetValue<string>("pfullname").ToString(); 

                OneWareAnaly report = new OneWareAnaly();

                report.PageParams["ptypeid"] = PageParams.GetValue<string>("ptypeid");

                // The period is passed as the fixed string "13".
                report.PageParams["period"] = "13";

                report.PageParams["operator"] = UserInfo.UserID;

                // Opens the single-goods analysis as an MDI page.
                report.ExecuteMDI();
            };
        }
        /// <summary>
        /// 成本金额权限
        /// </summary>
        internal void DoCostLimit()
        {
            // Without permission 403, the three gift-amount columns are handed to ReplaceToMack.
            if (LimitUtils.Limit(403, OperatorLimit.Browse, 0) == false)
            {
                ReportCommon.ReplaceToMack(MainForm.Grid, "Presenttotal", "backPresenttotal", "factPresentTotal");
            }
            //价税合计暂时使用这个权限
            if (LimitUtils.Limit(846, OperatorLimit.Browse, 0) == false)
            {
                // Without permission 846, every price and amount column in the sales, returns and
                // net groups is handed to ReplaceToMack, covering both the tree fields (price,
                // total) and the list fields (inprice, discounttotal).
                ReportCommon.ReplaceToMack(MainForm.Grid,
                "price", "total", "inprice", "discounttotal", "TaxTotal", "taxprice", "Tax_Total", "PresentSale",
                "backprice", "backtotal", "backTaxTotal", "backtaxprice", "backTax_Total", "backPresentSale",
                "factprice", "facttotal", "factTaxTotal", "facttaxprice", "factTax_Total", "factPresentSale");
            }
        }
        /// <summary>
        /// Builds the detail-ledger page for one grid row, from the current query conditions plus
        /// that row's goods and sltypeid.
        /// </summary>
        void GetBuyMemoB(IHashObject data)
        {
            GetDlyMemo memo = new GetDlyMemo();
            IHashObject pageparams = new HashObject();
            // Here all eight voucher types default to -1 when absent, unlike DoMonthComp, where
            // the first five have no default.
            pageparams["firstVchType"] = PageParams.GetValue<int>("firstVchType", -1);
            pageparams["secondVchType"] = PageParams.GetValue<int>("secondVchType", -1);
            pageparams["thirdVchType"] = PageParams.GetValue<int>("thirdVchType", -1);
            pageparams["fourthVchType"] = PageParams.GetValue<int>("fourthVchType", -1);
            pageparams["fifthVchType"] = PageParams.GetValue<int>("fifthVchType", -1);
            pageparams["sixVchType"] = PageParams.GetValue<int>("sixVchType", -1);
            pageparams["sevenVchType"] = PageParams.GetValue<int>("sevenVchType", -1);
            pageparams["eightVchType"] = PageParams.GetValue<int>("eightVchType", -1);

            // Reads the template dropdown, which InitPage creates on both tree and list pages.
            pageparams["quickconfigfilter"] = Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;

            pageparams["mode"] = "SDT";//"SDT"或是"GDT",特有参数，BodyReport中有用
            pageparams["vchtype"] = "0";
            // Account, department, secondary-warehouse and ztypeid values are fixed and passed as
            // they stand, while unit, employee and warehouse come from PageParams.
            pageparams["atypeid"] = "0000300001";
            pageparams["ptypeid"] = data.GetValue<string>("ptypeid");
            pageparams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname");
            pageparams["btypeid"] = PageParams.GetValue<string>("btypeid");
            pageparams["etypeid"] = PageParams.GetValue<string>("etypeid");
            pageparams["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            pageparams["kwtypeid"] = PageParams.GetValue<string>("kwtypeid", string.Empty);
            pageparams["dtypeid"] = "00000";
            pageparams["begindate"] = PageParams.GetValue<string>("begindate");
            pageparams["enddate"] = PageParams.GetValue<string>("enddate");
            pageparams["ztypeid"] = "00000";
            //四级权限
            pageparams["typeMode"] = PageParams.GetValue<TypeMode>("typeMode");
            pageparams["ktypeid2"] = "00000";
            pageparams["operator"] = UserInfo.UserID;
            pageparams["isposting"] = PageParams.GetValue<int>("isposting", 0);
            // Takes sltypeid from the selected row and defaults to an empty string when the row
            // lacks it.
            pageparams["sltypeid"] = data.GetValue<string>("sltypeid", "");
            //为显示记录条数赋初值
            pageparams.CopyTo(memo.PageParams);
            //报表日期选择为日期模式
            memo.PageParams["datemode"] = InputDataMode.BeginEndDate;
            // Limits the detail page's header labels to the quick-config selector and the begin
            // date.
            List<InputUnit> lable = new List<InputUnit>();
            lable.Add(InputUnit.QuickConfig);
            lable.Add(InputUnit.BeginType);
            memo.PageParams["lable"] = lable;
            // Opens the ledger as an MDI page after all parameters are set.
            memo.ExecuteMDI();
        }

        //明细报表
        internal void DoDetail(Object sender, EventArgs e)
        {
            // Reached from the button or from a double-click on a single-goods row.
            if (AppUtilsClient.CheckGridRow(MainForm.Grid) == false)
            {
                return;
            }
            //大仓销售统计明细权限
            UIUtils.CheckError(LimitUtils.Limit(314, OperatorLimit.Browse, 1) != true);

            // After the permission check passes, the selected row is handed to GetBuyMemoB.
            IHashObject data = MainForm.Grid.SelectedRowData;
            GetBuyMemoB(data);
        }

        /// <summary>
        /// 调用辅助数量模式窗口
        /// </summary>
        internal void DoUnitQty(Object sender, EventArgs e)
        {
            // Opens the auxiliary-quantity mode dialog in mode "U" and seeds it with the current
            // "PriceValue", which is -1 when none has been chosen.
            UnitQtyModeAction UnitQtyAction = new UnitQtyModeAction();

            UnitQtyAction.PageParams["cmode"] = "U";
            UnitQtyAction.PageParams["PriceValue"] = PageParams.GetValue<int>("PriceValue", -1);
            UnitQtyAction.Form.Ok += (sender1, e1) =>
            {
                // Stores the chosen PriceValue, saves both filter indexes, then reloads the
                // current page; DoBeforeBind reads PriceValue during that reload.
                PageParams["PriceValue"] = UnitQtyAction.PageParams.GetValue<int>("PriceValue");
                int filter = Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;
                // Tree pages read the Filter dropdown, while list pages have no Filter control and
                // reuse the "listfilter" saved by DoShowList.
                PageParams["filter"] = PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List ? Form.FindControl<DropDownEdit>("Filter").SelectedIndex : PageParams["listfilter"];
                PageParams["quickConfigFilter"] = filter;
                var rowindex = MainForm.Grid.SelectedRowIndex;
                var index = MainForm.Grid.Pager.PageIndex;
                //刷新列表
                MainForm.Grid.Pager.RefreshPage(PageParams, index, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            };

            // The dialog runs modally; nothing changes unless it is confirmed.
            UnitQtyAction.ExecuteModal();
        }

        /// <summary>
        /// 在databind之前添加辅助数量列
        /// </summary>
        internal void DoBeforeBind(Object sender, EventArgs e)
        {
            // The flag is 0 when PriceValue is absent or -1, and 1 otherwise. For example,
            // PriceValue 2 gives flag 1.
            int PriceValueJudgment = PageParams.GetValue<int>("PriceValue", -1) == -1 ? 0 : 1;
            // Fills each group's auxiliary-quantity text column from its base quantity field,
            // using the same PriceValue and flag for all three.
            ReportCommon.NewAddUnitQtyColumn(MainForm.Grid, "unitqty", "qty", PageParams.GetValue<int>("PriceValue", -1), PriceValueJudgment);
            ReportCommon.NewAddUnitQtyColumn(MainForm.Grid, "backunitqty", "backqty", PageParams.GetValue<int>("PriceValue", -1), PriceValueJudgment);
            ReportCommon.NewAddUnitQtyColumn(MainForm.Grid, "factunitqty", "factqty", PageParams.GetValue<int>("PriceValue", -1), PriceValueJudgment);

            // Runs before every data bind, after DoBeforDataBind, because InitPage attaches that
            // handler first.
            ReportCommon.IsGetUserCode(MainForm);
        }

        /// <summary>
        /// 刷新前
        /// </summary>
        internal void DoBeforDataBind(Object sender, EventArgs e)
        {
            // Updates the tree visibility and the posting-state label before every bind, so the
            // label follows "isposting" after each refresh.
            IsShowTree();
            ((Form)MainForm).FindControl<TextLabel>("VchtypeMode").Text = GetVchtypeMode(PageParams.GetValue<int>("isposting", 0));
            // Lookups by name; OneWareAnaly is never created on list pages, so either result may
            // be null.
            GraspButton monComp = Form.FindControl<GraspButton>("MonComp");
            GraspButton oneWareAnaly = Form.FindControl<GraspButton>("OneWareAnaly");

            // The monthly-comparison and single-goods buttons are shown only when isposting is 0
            // (posted bills) and hidden for drafts or all bills.
            if (PageParams.GetValue<int>("isposting", 0) == 0)
            {
                if (monComp != null)
                {
                    monComp.IsVisible = true;
                }
                if (oneWareAnaly != null)
                {
                    oneWareAnaly.IsVisible = true;
                }
            }
            else
            {
                if (monComp != null)
                {
                    monComp.IsVisible = false;
                }
                if (oneWareAnaly != null)
                {
                    oneWareAnaly.IsVisible = false;
                }
            }
        }
        //过滤的值改变
        internal void DofilterChange(Object sender, EventArgs e)
        {
            // Saves both the quick-config index and the filter index, so a reload always sends the
            // current pair.
            int filter = Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;
            // On list pages the Filter dropdown does not exist, so the saved "listfilter" is sent
            // instead.
            PageParams["filter"] = PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List ? Form.FindControl<DropDownEdit>("Filter").SelectedIndex : PageParams["listfilter"];
            PageParams["quickConfigFilter"] = filter;
            // The selection position is captured before reloading so it can be restored
            // afterwards.
            var rowindex = MainForm.Grid.SelectedRowIndex;
            var index = MainForm.Grid.Pager.PageIndex;
            //刷新列表
            MainForm.Grid.Pager.RefreshPage(PageParams, index, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                // Focus goes back to the Filter dropdown once the reload finishes.
                MainForm.FindControl<DropDownEdit>("Filter").Focus();
            });
        }
        /// <summary>
        /// 快速过滤
        /// </summary>
        internal void DoQuckConfigChange(Object sender, EventArgs e)
        {
            // Indexes 0 to 3 follow the dropdown items added in InitPage: all, sales only, returns
            // only, net only. Any other index leaves column visibility unchanged but still saves
            // and reloads.
            int filter = Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;
            switch (filter)
            {
                //全部
                case 0:
                    {
                        // "All" shows every child of the three groups, enables monthly comparison
                        // and shows the return rate.
                        IList<Column> cols = MainForm.Grid.FindColumn("sale").Children;
                        foreach (Column col in cols)
                        {
                            col.IsVisible = true;
                        }
                        IList<Column> cols1 = MainForm.Grid.FindColumn("saleBack").Children;
                        foreach (Column col in cols1)
                        {
                            col.IsVisible = true;
                        }
                        IList<Column> cols3 = MainForm.Grid.FindColumn("factsale").Children;
                        foreach (Column col in cols3)
                        {
                            col.IsVisible = true;
                        }

                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = true;
                        MainForm.Grid.FindColumn("thl").IsVisible = true;

                    }
                    break;
                //销售
                case 1:
                    {

                        // "Sales only" hides returns and net, disables monthly comparison and
                        // hides the return rate.
                        IList<Column> cols = MainForm.Grid.FindColumn("sale").Children;
                        foreach (Column col in cols)
                        {
                            col.IsVisible = true;
                        }
                        IList<Column> cols1 = MainForm.Grid.FindColumn("saleBack").Children;
                        foreach (Column col in cols1)
                        {
                            col.IsVisible = false;
                        }
                        IList<Column> cols3 = MainForm.Grid.FindColumn("factsale").Children;
                        foreach (Column col in cols3)
                        {
                            col.IsVisible = false;
                        }

                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = false;
                        MainForm.Grid.FindColumn("thl").IsVisible = false;

                    } break;
                //销售退货
                case 2:
                    {

                        // "Returns only" shows just the returns group and keeps the return rate
                        // visible.
                        IList<Column> cols = MainForm.Grid.FindColumn("sale").Children;
                        foreach (Column col in cols)
                        {
                            col.IsVisible = false;
                        }
                        IList<Column> cols1 = MainForm.Grid.FindColumn("saleBack").Children;
                        foreach (Column col in cols1)
                        {
                            col.IsVisible = true;
                        }
                        IList<Column> cols3 = MainForm.Grid.FindColumn("factsale").Children;
                        foreach (Column col in cols3)
                        {
                            col.IsVisible = false;
                        }

                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = false;
                        MainForm.Grid.FindColumn("thl").IsVisible = true;
                    }
                    break;
                //实际销售
                case 3:
                    {

                        // "Net only" shows just the net group and re-enables monthly comparison,
                        // while the return rate stays hidden.
                        IList<Column> cols = MainForm.Grid.FindColumn("sale").Children;
                        foreach (Column col in cols)
                        {
                            col.IsVisible = false;
                        }
                        IList<Column> cols1 = MainForm.Grid.FindColumn("saleBack").Children;
                        foreach (Column col in cols1)
                        {
                            col.IsVisible = false;
                        }
                        IList<Column> cols3 = MainForm.Grid.FindColumn("factsale").Children;
                        foreach (Column col in cols3)
                        {
                            col.IsVisible = true;
                        }

                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = true;
                        MainForm.Grid.FindColumn("thl").IsVisible = false;
                    }
                    break;
            }

            // Side-unit columns are added only for version 1, so for other versions FindColumn may
            // return null and each result is checked before it is hidden.
            if (SysData.TraDevVersion != 1)
            {
                Column c0 = MainForm.Grid.FindColumn("sideqty");
                if (c0 != null)
                {
                    c0.IsVisible = false;
                }
                Column c1 = MainForm.Grid.FindColumn("backsideqty");
                if (c1 != null)
                {
                    c1.IsVisible = false;
                }
                Column c2 = MainForm.Grid.FindColumn("factsideqty");
                if (c2 != null)
                {
                    c2.IsVisible = false;
                }
            }

            // Saves the filters after the columns are set, then reloads the current page with
            // them.
            PageParams["filter"] = PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List ? Form.FindControl<DropDownEdit>("Filter").SelectedIndex : PageParams["listfilter"];
            PageParams["quickConfigFilter"] = filter;
            var rowindex = MainForm.Grid.SelectedRowIndex;
            var index = MainForm.Grid.Pager.PageIndex;
            //刷新列表
            MainForm.Grid.Pager.RefreshPage(PageParams, index, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                // Focus returns to the template dropdown after the reload.
                MainForm.FindControl<DropDownEdit>("quickConfigFilter").Focus();
            });

            // The template index also decides which right-click entries ReportCommon hides.
            ReportCommon.PBHideRightClick(MainForm.Grid, filter);
        }
        #endregion
        /// <summary>
        /// 根据表格模板选择设置列的显示
        /// </summary>
        internal void ConfigChange()
        {
            // Applies the same column visibility as DoQuckConfigChange, but does not save filters
            // or reload the grid; InitPage calls it once to apply the saved template.
            int config = Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;

            switch (config)
            {
                //全部
                case 0:
                    {
                        // Index 0 shows everything and enables monthly comparison.
                        IList<Column> cols = MainForm.Grid.FindColumn("sale").Children;
                        foreach (Column col in cols)
                        {
                            col.IsVisible = true;
                        }
                        IList<Column> cols1 = MainForm.Grid.FindColumn("saleBack").Children;
                        foreach (Column col in cols1)
                        {
                            col.IsVisible = true;
                        }
                        IList<Column> cols3 = MainForm.Grid.FindColumn("factsale").Children;
                        foreach (Column col in cols3)
                        {
                            col.IsVisible = true;
                        }

                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = true;
                        MainForm.Grid.FindColumn("thl").IsVisible = true;

                    }
                    break;
                //销售
                case 1:
                    {

                        // Index 1 shows only the sales group.
                        IList<Column> cols = MainForm.Grid.FindColumn("sale").Children;
                        foreach (Column col in cols)
                        {
                            col.IsVisible = true;
                        }
                        IList<Column> cols1 = MainForm.Grid.FindColumn("saleBack").Children;
                        foreach (Column col in cols1)
                        {
                            col.IsVisible = false;
                        }
                        IList<Column> cols3 = MainForm.Grid.FindColumn("factsale").Children;
                        foreach (Column col in cols3)
                        {
                            col.IsVisible = false;
                        }

                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = false;
                        MainForm.Grid.FindColumn("thl").IsVisible = false;

                    } break;
                //销售退货
                case 2:
                    {

                        // Index 2 shows only returns, with the return rate visible.
                        IList<Column> cols = MainForm.Grid.FindColumn("sale").Children;
                        foreach (Column col in cols)
                        {
                            col.IsVisible = false;
                        }
                        IList<Column> cols1 = MainForm.Grid.FindColumn("saleBack").Children;
                        foreach (Column col in cols1)
                        {
                            col.IsVisible = true;
                        }
                        IList<Column> cols3 = MainForm.Grid.FindColumn("factsale").Children;
                        foreach (Column col in cols3)
                        {
                            col.IsVisible = false;
                        }

                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = false;
                        MainForm.Grid.FindColumn("thl").IsVisible = true;
                    }
                    break;
                //实际销售
                case 3:
                    {

                        // Index 3 shows only net sales, with monthly comparison enabled.
                        IList<Column> cols = MainForm.Grid.FindColumn("sale").Children;
                        foreach (Column col in cols)
                        {
                            col.IsVisible = false;
                        }
                        IList<Column> cols1 = MainForm.Grid.FindColumn("saleBack").Children;
                        foreach (Column col in cols1)
                        {
                            col.IsVisible = false;
                        }
                        IList<Column> cols3 = MainForm.Grid.FindColumn("factsale").Children;
                        foreach (Column col in cols3)
                        {
                            col.IsVisible = true;
                        }

                        MainForm.FindControl<GraspButton>("MonComp").IsEnabled = true;
                        MainForm.Grid.FindColumn("thl").IsVisible = false;
                    }
                    break;
            }

            // As in DoQuckConfigChange, side-unit columns may be absent, so each lookup is
            // null-checked.
            if (SysData.TraDevVersion != 1)
            {
                Column c0 = MainForm.Grid.FindColumn("sideqty");
                if (c0 != null)
                {
                    c0.IsVisible = false;
                }
                Column c1 = MainForm.Grid.FindColumn("backsideqty");
                if (c1 != null)
                {
                    c1.IsVisible = false;
                }
                Column c2 = MainForm.Grid.FindColumn("factsideqty");
                if (c2 != null)
                {
                    c2.IsVisible = false;
                }
            }

            // Right-click entries are adjusted with the same template index.
            ReportCommon.PBHideRightClick(MainForm.Grid, config);
        }
        /// <summary>
        /// 判断左侧树的显示隐藏
        /// </summary>
        public override void IsShowTree()
        {
            // Decides tree visibility from the "ptypeid" parameter through ReportCommon.
            ReportCommon.IsTreeHide(MainForm, "ptypeid");
        }
        /// <summary>
        /// 重置刷新后，过滤清空
        /// </summary>
        internal void DoAfterReset(Object sender, EventArgs e)
        {
            ((Form)MainForm).FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex = 0;
        }

        /// <summary>
        /// 获取过账状态
        /// </summary>
        /// <param name="isPosting"></param>
        /// <returns></returns>
        internal string GetVchtypeMode(int isPosting)
        {
            // Maps isposting to the label text: 0 gives "已过账", 1 gives "草稿", and any other value
            // (for example 2) gives "全部".
            string result = "";
            switch (isPosting)
            {
                case 0: result = "已过账"; break;
                case 1: result = "草稿"; break;
                default: result = "全部"; break;
            }
            return result;
        }
        #region 界面模型设置

        /// <summary>
        /// 初始化业务单据页面
        /// </summary>
        protected override void InitPage()
        {
            //判断判断查看单品还是列表
            bool isListreport = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List;

            // This exact title string is tested again further down to hide the auxiliary-quantity
            // button on tree pages.
            Form.Title = isListreport ? "商品销售统计列表" : "商品销售统计";
            // Keeps MainAction.isTree and the board visibility in step with the page mode.
            MainAction.isTree = !isListreport;
            ReportCommon.IsShowBoard(MainForm, !isListreport);
            MainForm.PageTitle.Text = Form.Title;
            // The print report reuses the same title.
            MainForm.PrintReport.ReportName = Form.Title;

            #region 单据状态
            // The label is named "VchtypeMode" so DoBeforDataBind can find it and rewrite its text
            // on each bind.
            TextLabel textlabel = new TextLabel() { Label = "单据状态:", Width = 150, Name = "VchtypeMode", Text = GetVchtypeMode(PageParams.GetValue<int>("isposting", 0)) };
            MainForm.Controls.Add(textlabel);
            MainForm.ThirdLeft.Items.Add(textlabel);
            #endregion
            //快速过滤
            DropDownEdit quickConfig = new DropDownEdit() { Label = "表格模板选择", Name = "quickConfigFilter", SelectedIndex = PageParams.GetValue<int>("quickConfigFilter", 0), DropDownStyle = DropDownStyle.List };
            // The starting index is restored from the "quickConfigFilter" parameter (0 when
            // absent), so a list page opened from DoShowList keeps the template. The item order
            // below must match the switch cases 0 to 3.
            quickConfig.Change += DoQuckConfigChange;
            ListItem item1 = new ListItem();
            item1.Text = "显示全部";
            quickConfig.Items.Add(item1);
            ListItem item2 = new ListItem();
            item2.Text = "只显示销售";
            quickConfig.Items.Add(item2);
            ListItem item3 = new ListItem();
            item3.Text = "只显示销售退货";
            quickConfig.Items.Add(item3);
            ListItem item4 = new ListItem();
            item4.Text = "只显示实际销售";
            quickConfig.Items.Add(item4);

            // Added to the form's controls so FindControl can reach it by name, and to the right
            // toolbar for display.
            MainForm.Controls.Add(quickConfig);
            MainForm.ThirdRight.Items.Add(quickConfig);


            //添加自己的重写控件事件
            if (!isListreport)
            {
                // The Filter dropdown exists only on tree pages. List pages use the saved
                // "listfilter" value in its place.
                DropDownEdit filter = new DropDownEdit() { Label = "过滤", Name = "Filter", SelectedIndex = 0, DropDownStyle = DropDownStyle.List };
                filter.Change += DofilterChange;
                ListItem item_all = new ListItem() { Text = "显示所有", Value = "0" };
                filter.Items.Add(item_all);

                ListItem item_big = new ListItem() { Text = "显示大于0", Value = "1" };
                filter.Items.Add(item_big);

                ListItem item_small = new ListItem() { Text = "显示等于0", Value = "2" };
                filter.Items.Add(item_small);


                MainForm.Controls.Add(filter);
                MainForm.ThirdRight.Items.Add(filter);

                //查询条件
                Button ConditionQuery = new Button() { Text = "查询条件", Name = "ConditionQuery" };

                // The query-conditions button is tree-only; list pages keep the conditions copied
                // when they were opened.
                ConditionQuery.Click += DoConditionQuery;

                MainForm.Controls.Add(ConditionQuery);
                MainForm.BottomLeft.Items.Add(ConditionQuery);
            }

            //明细账本
            Button detail = new Button() { Text = "明细账本", Name = "Detail" };
            // The detail ledger button exists in both modes.
            detail.Click += DoDetail;
            MainForm.Controls.Add(detail);
            MainForm.BottomLeft.Items.Add(detail);

            //显示编码方式
            ReportCommon.GetPUserCode(MainForm);


            //列表
            if (!isListreport)
            {
                GraspButton showList = new GraspButton() { Text = "列表", Name = "ShowList" };
                // The list button is tree-only, so DoShowList always finds the Filter dropdown it
                // reads.
                showList.Click += DoShowList;
                MainForm.Controls.Add(showList);
                MainForm.BottomLeft.Items.Add(showList);
            }

            //每月比较
            GraspButton monComp = new GraspButton() { Text = "每月比较", Name = "MonComp" };
            // Created in both modes, so the template handlers can look it up by name without a
            // null check.
            monComp.Click += DoMonthComp;
            MainForm.Controls.Add(monComp);
            MainForm.BottomLeft.Items.Add(monComp);

            if (!isListreport)
            {
                //价格分析
                GraspButton InPriceAnaly = new GraspButton() { Text = "价格分析", Name = "InPriceAnaly" };
                // Price analysis, single-goods analysis and auxiliary quantity are tree-page
                // buttons only.
                InPriceAnaly.Click += DoPriceAnaly;
                MainForm.Controls.Add(InPriceAnaly);
                MainForm.BottomLeft.Items.Add(InPriceAnaly);

                //单品分析
                GraspButton oneWareAnaly = new GraspButton() { Text = "单品分析", Name = "OneWareAnaly" };
                oneWareAnaly.Click += DoOneWareAnaly;
                MainForm.Controls.Add(oneWareAnaly);
                MainForm.BottomLeft.Items.Add(oneWareAnaly);

                //辅助数量
                GraspButton GetUnitQty = new GraspButton() { Text = "辅助数量", Name = "GetUnitQty" };
                GetUnitQty.Click += DoUnitQty;
                MainForm.Controls.Add(GetUnitQty);
                MainForm.BottomLeft.Items.Add(GetUnitQty);

                // On tree pages the title was set to exactly this string, so the
                // auxiliary-quantity button is hidden whenever this branch runs.
                if (Form.Title.Equals("商品销售统计"))
                {
                    GetUnitQty.IsVisible = false;
                }

                // Binds the left tree and the grid's parent lookup to goods ids on tree pages.
                MainForm.BaseInfoTreeView.TypeName = "ptype";
                MainForm.Grid.ParentIdParam = "ptypeid";
                MainForm.Grid.TypeIdField = "ptypeid";
                ReportCommon.ForBack(MainForm, true);
            }

            // DoBeforDataBind is attached before DoBeforeBind, so the tree and label update runs
            // first on each bind.
            MainForm.Grid.BeforeDataBind += DoBeforDataBind;
            MainForm.Grid.RowDoubleClick += DoGridDoubleClick;
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.AfterReset += DoAfterReset;

            //暂时使用差价和权限
            DoCostLimit();

            // Applies the saved template's column visibility once, without reloading the grid.
            ConfigChange();
        }

        #endregion
    }
}
