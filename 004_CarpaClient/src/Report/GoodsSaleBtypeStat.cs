/*
 * Builds a grid report of sales, sales returns and net sales for each btype row, shown either as a
 * tree or as a flat list depending on the "treeOrList" page parameter. InitPage adds the
 * drop-downs and buttons and wires the grid events. AppendGridColumns defines three keyed column
 * groups, and DoQuckConfigChange later shows or hides their children as a block. The drop-down
 * handlers and the condition dialog write into the shared PageParams, re-request the current page,
 * and then restore the selected row. DoShowList opens another instance of this page in list mode,
 * and the detail actions pass the selected row to a ledger page through GetBuyMemoB.
 */
using System;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;

namespace CarpaClient.Report
{
    public class GoodsSaleBtypeStat : ReportPage<CarpaServer.Report.Proxy.GoodsSaleBtypeStatServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        
        public override string HelpFileName()
        {
            // The title is set in InitPage to one of two strings, so the help name returned
            // differs between list mode and tree mode.
            return Form.Title;
        }
        
        public override int Limit()
        {
            return 219;
        }
        
        protected override IList<Column> AppendGridColumns()
        {
            // Config 328 is chosen only when the "treeOrList" key exists and equals List. A
            // missing key or Tree mode gives 220.
            MainForm.Grid.ConfigID = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List ? 328 : 220;
           
            IList<Column> result = new List<Column>();
            // The first column identifies each row by code and full name and is keyed by
            // "btypeid". DoShowList and GetBuyMemoB read that field from the selected row.
            result.Add(HHColumn.BtypeColumn("busercode,bfullname","", "btypeid", true, true, "*@#$%8", false));
             // 销售
            Column saleGroup = new Column { Caption = "销售", DataField = "sale" };
            Column column = HHColumn.QtyColumn("销售次数", "ncount", true, true);
            saleGroup.Children.Add(column);
            column = HHColumn.QtyColumn("数量", "qty", true, true);
            saleGroup.Children.Add(column);
            // TraDevVersion 2 adds a total-pieces column and 1 adds a secondary-unit quantity; any
            // other value adds neither. The same rule repeats in the return and net groups, so the
            // net expressions only reference fields whose columns exist.
            if (SysData.TraDevVersion == 2)
            {
                saleGroup.Children.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
            }
            if (SysData.TraDevVersion == 1)
            {
                saleGroup.Children.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
            }
            // In tree mode the average price and discounted amount bind to "total"; in list mode
            // they bind to "discounttotal". The net group and the return-rate column follow the
            // same split, so each mode derives its figures from one source field. Example: total
            // 200 and qty 10 give an average price of 20.
            if (PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.Tree)
            {
                column = HHColumn.ExpressionNumberColumn("均价", "price", "total/qty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left);
                saleGroup.Children.Add(column);
                column = HHColumn.TotalColumn("折后金额", "total", true, true);
                saleGroup.Children.Add(column);
            }
            else
            {
                column = HHColumn.ExpressionNumberColumn("均价", "price", "discounttotal/qty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left);
                saleGroup.Children.Add(column);
                column = HHColumn.TotalColumn("折后金额", "discounttotal", true, true);
                saleGroup.Children.Add(column);
            }
            column = HHColumn.TotalColumn("税额", "taxTotal", true, true);
            saleGroup.Children.Add(column);
            // The tax-inclusive unit price is derived as Tax_Total/qty. For example, 226 over 10
            // gives 22.6.
            column = HHColumn.ExpressionNumberColumn("含税单价", "taxprice", "Tax_Total/qty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left);
            saleGroup.Children.Add(column);
            column = HHColumn.TotalColumn("价税合计", "Tax_Total", true, true);
            saleGroup.Children.Add(column);

            column = HHColumn.TotalColumn("运费", "FeeTotal", true, true);
            saleGroup.Children.Add(column);
            
            column = HHColumn.TotalColumn("优惠金额", "yhtotal", true, true);
            saleGroup.Children.Add(column);
            column = HHColumn.TotalColumn("优惠后金额", "yhhtotal", true, true);
            saleGroup.Children.Add(column);

            column = HHColumn.QtyColumn("赠品数量", "presentQty", true, true);
            saleGroup.Children.Add(column);
            column = HHColumn.TotalColumn("赠品金额", "presenttotal", true, true);
            saleGroup.Children.Add(column);
            column = HHColumn.TotalColumn("赠品零售额", "presentSale", true, true);
            saleGroup.Children.Add(column);
            result.Add(saleGroup);
            // 销售退货
            Column saleBackGroup = new Column { Caption = "销售退货", DataField = "saleBack" };
            Column subColumn = HHColumn.QtyColumn("数量", "backqty", true, true);
            saleBackGroup.Children.Add(subColumn);
            if (SysData.TraDevVersion == 2)
            {
                saleBackGroup.Children.Add(HHColumn.QtyColumn("总件数", "backpgholinqty", SysData.TraDevVersion == 2, true));
            }
            if (SysData.TraDevVersion == 1)
            {
                saleBackGroup.Children.Add(HHColumn.QtyColumn("副单位数量", "backsideqty", SysData.TraDevVersion == 1, true));
            }
            subColumn = HHColumn.ExpressionNumberColumn("均价", "backprice", "backtotal/backqty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left);
            saleBackGroup.Children.Add(subColumn);
            subColumn = HHColumn.TotalColumn("折后金额", "backtotal", true, true);
            saleBackGroup.Children.Add(subColumn);
            subColumn = HHColumn.TotalColumn("税额", "backTaxTotal", true, true);
            saleBackGroup.Children.Add(subColumn);
            subColumn = HHColumn.ExpressionNumberColumn("含税单价", "backtaxprice", "backTax_Total/backqty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left);
            saleBackGroup.Children.Add(subColumn);
            subColumn = HHColumn.TotalColumn("价税合计", "backTax_Total", true, true);
            saleBackGroup.Children.Add(subColumn);

            subColumn = HHColumn.TotalColumn("优惠金额", "backyhtotal", true, true);
            saleBackGroup.Children.Add(subColumn);
            subColumn = HHColumn.TotalColumn("优惠后金额", "backyhhtotal", true, true);
            saleBackGroup.Children.Add(subColumn);

            subColumn = HHColumn.QtyColumn("赠品数量", "backPresentQty", true, true);
            saleBackGroup.Children.Add(subColumn);
            subColumn = HHColumn.TotalColumn("赠品金额", "backPresenttotal", true, true);
            saleBackGroup.Children.Add(subColumn);
            subColumn = HHColumn.TotalColumn("赠品零售额", "backPresentSale", true, true);
            saleBackGroup.Children.Add(subColumn);
            result.Add(saleBackGroup);
            // 实际销售
            Column factSaleGroup = new Column { Caption = "实际销售", DataField = "factsale" };
            Column factColumn = HHColumn.ExpressionNumberColumn("数量", "factqty", "qty-backqty", DitDefInfo.DitQty, "qty", true, true, true, System.Windows.HorizontalAlignment.Left);
            factSaleGroup.Children.Add(factColumn);
            if (SysData.TraDevVersion == 2)
            {
                factSaleGroup.Children.Add(HHColumn.ExpressionNumberColumn("总件数", "factpgholinqty", "pgholinqty-backpgholinqty", DitDefInfo.DitQty, "qty", SysData.TraDevVersion == 2, true, true, System.Windows.HorizontalAlignment.Left));
            }
            if (SysData.TraDevVersion == 1)
            {
                factSaleGroup.Children.Add(HHColumn.ExpressionNumberColumn("副单位数量", "factsideqty", "sideqty-backsideqty", DitDefInfo.DitQty, "qty", SysData.TraDevVersion == 1, true, true, System.Windows.HorizontalAlignment.Left));
            }

            // This uses the same tree/list split as the sale group. Example in tree mode: total
            // 200, backtotal 50 and factqty 6 give facttotal 150 and factprice 25.
            if (PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.Tree)
            {
                factColumn = HHColumn.ExpressionNumberColumn("均价", "factprice", "(total-backtotal)/factqty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left);
                factSaleGroup.Children.Add(factColumn);
                factColumn = HHColumn.ExpressionNumberColumn("折后金额", "facttotal", "total-backtotal", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right);
                factSaleGroup.Children.Add(factColumn);
            }
            else
            {
                factColumn = HHColumn.ExpressionNumberColumn("均价", "factprice", "(discounttotal-backtotal)/factqty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left);
                factSaleGroup.Children.Add(factColumn);
                factColumn = HHColumn.ExpressionNumberColumn("折后金额", "facttotal", "discounttotal-backtotal", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right);
                factSaleGroup.Children.Add(factColumn);
            }
            factColumn = HHColumn.ExpressionNumberColumn("税额", "factTaxTotal", "taxtotal-backtaxtotal", DitDefInfo.DitTotal, "total", true, false, true, System.Windows.HorizontalAlignment.Left);
            factSaleGroup.Children.Add(factColumn);
            factColumn = HHColumn.ExpressionNumberColumn("含税单价", "facttaxprice", "(Tax_Total-backTax_Total)/factqty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left);
            factSaleGroup.Children.Add(factColumn);
            factColumn = HHColumn.ExpressionNumberColumn("价税合计", "factTax_Total", "Tax_Total-backTax_Total", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Left);
            factSaleGroup.Children.Add(factColumn);
            // The return group has no freight column, so net freight is just the sale freight,
            // FeeTotal, with nothing subtracted.
            factColumn = HHColumn.ExpressionNumberColumn("运费", "factFeeTotal", "FeeTotal", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right);
            factSaleGroup.Children.Add(factColumn);
            factColumn = HHColumn.ExpressionNumberColumn("优惠金额", "fackyhtotal", "yhtotal-backyhtotal", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right);
            factSaleGroup.Children.Add(factColumn);
            factColumn = HHColumn.ExpressionNumberColumn("优惠后金额", "fackyhhtotal", "yhhtotal-backyhhtotal", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right);
            factSaleGroup.Children.Add(factColumn);
            factColumn = HHColumn.ExpressionNumberColumn("赠品数量", "factPresentQty", "PresentQty-backPresentQty", DitDefInfo.DitQty, "qty", true, true, true, System.Windows.HorizontalAlignment.Left);
            factSaleGroup.Children.Add(factColumn);
            factColumn = HHColumn.ExpressionNumberColumn("赠品金额", "factPresentTotal", "Presenttotal-backPresenttotal", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right);
            factSaleGroup.Children.Add(factColumn);
            factColumn = HHColumn.ExpressionNumberColumn("赠品零售额", "factPresentSale", "PresentSale-backPresentSale", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right);
            factSaleGroup.Children.Add(factColumn);
            result.Add(factSaleGroup);
            // The return rate is the returned amount as a percentage of the sale amount for the
            // mode. Example: backtotal 50 and total 200 give 25. Its "thl" key is shown only by
            // template 0.
            if (PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.Tree)
            {
                result.Add(HHColumn.ExpressionNumberColumn("退货率(%)", "thl", "(backtotal/total)*100", DitDefInfo.DitcentRate, "centrate", true, false, true, System.Windows.HorizontalAlignment.Right));
            }
            else
            {
                result.Add(HHColumn.ExpressionNumberColumn("退货率(%)", "thl", "(backtotal/discounttotal)*100", DitDefInfo.DitcentRate, "centrate", true, false, true, System.Windows.HorizontalAlignment.Right));
            }
            // This column has an empty caption. "sonnum" holds the value that DoShowList and
            // DoGridDoubleClick test to tell a parent row from a leaf row.
            result.Add(HHColumn.QtyColumn("", "sonnum", false, true));
            return result;
        }
        
          internal void DofilterChange(object sender, EventArgs e)
        {
            // The template index is stored along with the filter so the refreshed page request
            // carries both settings.
            int filterType = Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;
            // In tree mode the filter comes from the "Filter" drop-down. In list mode that
            // drop-down is never created, so the value DoShowList stored as "listfilter" is reused
            // instead.
            PageParams["filter"] = PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List ? Form.FindControl<DropDownEdit>("Filter").SelectedIndex : PageParams["listfilter"];
            PageParams["quickConfigFilter"] = filterType;
            // The selected row and page index are captured before the refresh so the callback can
            // reselect the same row on the same page.
            int rowindex=MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex,() =>
            {
                Common.ReportCommon.SelectOldIndex(MainForm.Grid,rowindex);
                MainForm.FindControl<DropDownEdit>("Filter").Focus();
            });
        }
        
          
        internal void DoQuckConfigChange(object sender, EventArgs e)
        {
            int filterType = Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;
            // The cases 0 to 3 match the item order added to "quickConfigFilter" in InitPage: show
            // all, sales only, returns only, net sales only. Any other index changes no visibility
            // but still refreshes.
            switch (filterType)
            {
                case 0:
                    IList<Column> saleColumns = MainForm.Grid.FindColumn("sale").Children;
                    foreach (Column item in saleColumns)
                    {
                        item.IsVisible = true;
                    }
                    IList<Column> saleBackColumns = MainForm.Grid.FindColumn("saleBack").Children;
                    foreach (Column item in saleBackColumns)
                    {
                        item.IsVisible = true;
                    }
                    IList<Column> factColumns = MainForm.Grid.FindColumn("factsale").Children;
                    foreach (Column item in factColumns)
                    {
                        item.IsVisible = true;
                    }
                    // The return-rate column is visible only under "show all", because it relates
                    // sale and return figures.
                    MainForm.Grid.FindColumn("thl").IsVisible = true;
                    break;
                case 1:
                    IList<Column> saleColumns1 = MainForm.Grid.FindColumn("sale").Children;
                    foreach (Column item in saleColumns1)
                    {
                        item.IsVisible = true;
                    }
                    IList<Column> saleBackColumns1 = MainForm.Grid.FindColumn("saleBack").Children;
                    foreach (Column item in saleBackColumns1)
                    {
                        item.IsVisible = false;
                    }
                    IList<Column> factColumns1 = MainForm.Grid.FindColumn("factsale").Children;
                    foreach (Column item in factColumns1)
                    {
                        item.IsVisible = false;
                    }
                    MainForm.Grid.FindColumn("thl").IsVisible = false;
                    break;
                case 2:
                    IList<Column> saleColumns2 = MainForm.Grid.FindColumn("sale").Children;
                    foreach (Column item in saleColumns2)
                    {
                        item.IsVisible = false;
                    }
                    IList<Column> saleBackColumns2 = MainForm.Grid.FindColumn("saleBack").Children;
                    foreach (Column item in saleBackColumns2)
                    {
                        item.IsVisible = true;
                    }
                    IList<Column> factColumns2 = MainForm.Grid.FindColumn("factsale").Children;
                    foreach (Column item in factColumns2)
                    {
                        item.IsVisible = false;
                    }
                    MainForm.Grid.FindColumn("thl").IsVisible = false;
                    break;
                case 3:
                    IList<Column> saleColumns3 = MainForm.Grid.FindColumn("sale").Children;
                    foreach (Column item in saleColumns3)
                    {
                        item.IsVisible = false;
                    }
                    IList<Column> saleBackColumns3 = MainForm.Grid.FindColumn("saleBack").Children;
                    foreach (Column item in saleBackColumns3)
                    {
                        item.IsVisible = false;
                    }
                    IList<Column> factColumns3 = MainForm.Grid.FindColumn("factsale").Children;
                    foreach (Column item in factColumns3)
                    {
                        item.IsVisible = true;
                    }
                    MainForm.Grid.FindColumn("thl").IsVisible = false;
                    break;
            }
            // After the column visibility changes, the page is refreshed the same way
            // DofilterChange does it, but focus goes back to the template drop-down.
            PageParams["filter"] = PageParams.GetValue<TreeOrList>("treeOrList") != TreeOrList.List ? Form.FindControl<DropDownEdit>("Filter").SelectedIndex : PageParams["listfilter"];
            PageParams["quickConfigFilter"] = filterType;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
            {
                Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                MainForm.FindControl<DropDownEdit>("quickConfigFilter").Focus();
            });
            // The template index is passed on once the refresh has been requested, so the
            // right-click handling follows the template that was chosen.
            Common.ReportCommon.PBHideRightClick(MainForm.Grid, filterType);
        }
        
        internal void DoShowList(object sender, EventArgs e)
        {
            // Nothing happens unless the grid has a usable selected row.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            GetListStyleAction action = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;
            action.PageParams["param"] = this.PageParams;
            // The row's btypeid and its cached full name are passed to the list-style dialog for
            // display.
            action.PageParams["btypeid"] = data["btypeid"].ToString();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data["btypeid"].ToString(), "bfullname");
            action.Form.Ok += (sender1, e1) =>
            {
                int index = action.Form.ListStyle.SelectedIndex;
                // Choice 1 lists the children of the selected row, so it is refused when the row
                // has no children (sonnum is 0 or less). In that case the dialog closes and an
                // error is raised with the message.
                if (data.GetValue<int>("sonnum")<=0&& index == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类单位进行列表!");
                }
                // The new page gets a copy of this page's parameters and is then forced into list
                // mode, so its InitPage takes the list branch.
                GoodsSaleBtypeStat page = new GoodsSaleBtypeStat();
                PageParams.CopyTo(page.PageParams);
                page.PageParams["preecode"] = false;
                page.PageParams["treeOrList"] = TreeOrList.List;
                MainAction.isTree = false;
                // Choice 0 lists the current search scope ("serachid"); choice 1 lists under the
                // selected row.
                page.PageParams["btypeid"] = index == 0 ? PageParams.GetValue<string>("serachid"):data["btypeid"].ToString();
                if (index == 0)
                {
                    // An empty search id means no scope, so the list is titled with the all-units
                    // caption instead of a cache lookup.
                    page.PageParams["bfullname"] = PageParams.GetValue<string>("serachid")==string.Empty?"全部单位":AppUtilsClient.GetBaseInfoCacheKeyValue("btype", PageParams.GetValue<string>("serachid"), "bfullname");
                }
                else
                {
                    page.PageParams["bfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data["btypeid"].ToString(), "bfullname");
                }
                // The tree page's current filter is handed over here because the list page has no
                // "Filter" drop-down of its own, and DofilterChange reads "listfilter" there.
                page.PageParams["listfilter"] = Form.FindControl<DropDownEdit>("Filter").SelectedIndex;
                page.ExecuteMDI();
            };
            action.ExecuteModal();
        }
        
         internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            // The condition dialog asks for a month-based date range plus btype and order-btype.
            // It also labels the data source.
            InputMode mode = new InputMode
            {
                DataMode = InputDataMode.Month,
                Units = { InputUnit.Begin_Date, InputUnit.End_Date, InputUnit.Btype,InputUnit.OrderBtype }
            };
            mode.BillMode = InputBillMode.MultipleCheckBoxBill;
            mode.Lable.Add(InputUnit.DataSource);
            mode.Lable.Add(InputUnit.Begin_Date);
            mode.Lable.Add(InputUnit.End_Date);
            mode.Lable.Add(InputUnit.Btype);
            mode.Lable.Add(InputUnit.OrderBtype);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject result = action.result;
                // The dialog's values overwrite the matching PageParams keys, so later refreshes
                // and the detail ledger use the new conditions.
                result.CopyTo(PageParams);
                // The tree is rebuilt first, and then the current page is re-requested with the
                // row restored.
                ReportCommon.RefreshTree(MainForm, true, "", "");
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams,pageIndex,()=>{
                     Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                // The header labels are updated from the same result that was copied into
                // PageParams.
                MainAction.UpdateLable(result);
            };
            action.ExecuteModal();
        }
         internal void DoBeforDataBind(object sender, EventArgs e)
         {
             // This runs before each data bind, so tree visibility and the masking of restricted
             // columns are re-applied on every load.
             IsShowTree();
             HidePrivilege();
             DoCostLimit();
         }
         /// <summary>
         /// 没权限
         /// </summary>
         private void HidePrivilege()
         {
             // The masking is applied on every bind with no permission check. It covers the six
             // discount-amount fields across the sale, return and net groups.
             Common.ReportCommon.ReplaceToGap(MainForm, new string[] { "yhtotal", "yhhtotal", "backyhtotal", "backyhhtotal", "fackyhtotal", "fackyhhtotal" });
         }

         /// <summary>
         /// Builds the parameter set for the ledger page from the selected row and the current
         /// report conditions, then opens that page as an MDI child.
         /// </summary>
         private void GetBuyMemoB(IHashObject data)
         {
             GetDlyMemo memoPageAction = new GetDlyMemo();
             IHashObject parameter = new HashObject();
             // Each of the eight voucher-type filters defaults to -1 when the key is absent from
             // PageParams.
             parameter["firstVchType"] = PageParams.GetValue<int>("firstVchType", -1);
             parameter["secondVchType"] = PageParams.GetValue<int>("secondVchType", -1);
             parameter["thirdVchType"] = PageParams.GetValue<int>("thirdVchType", -1);
             parameter["fourthVchType"] = PageParams.GetValue<int>("fourthVchType", -1);
             parameter["fifthVchType"] = PageParams.GetValue<int>("fifthVchType", -1);
             parameter["sixVchType"] = PageParams.GetValue<int>("sixVchType", -1);
             parameter["sevenVchType"] = PageParams.GetValue<int>("sevenVchType", -1);
             parameter["eightVchType"] = PageParams.GetValue<int>("eightVchType", -1);
             // The ledger receives the active template index, so it can match the sale/return/net
             // view the user chose.
             parameter["quickconfigfilter"] = Form.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex;
             // These mode, voucher, account and type ids are fixed values that do not depend on
             // the row.
             parameter["mode"] = "S";
             parameter["vchtype"] = "0";
             parameter["atypeid"] = "0000300001";
             // Only btypeid and sltypeid come from the row. sltypeid falls back to an empty string
             // when the row lacks it; the other filters come from PageParams.
             parameter["btypeid"] = data.GetValue<string>("btypeid");
             parameter["ptypeid"] = PageParams.GetValue<string>("ptypeid");
             parameter["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid"), "pfullname");
             parameter["etypeid"] = PageParams.GetValue<string>("etypeid");
             parameter["ktypeid"] = PageParams.GetValue<string>("ktypeid");
             parameter["kwtypeid"] = PageParams.GetValue<string>("kwtypeid", string.Empty);
             parameter["dtypeid"] = PageParams.GetValue<string>("dtypeid");
             parameter["begindate"] = PageParams.GetValue<string>("begindate");
             parameter["enddate"] = PageParams.GetValue<string>("enddate");
             parameter["ztypeid"] = "00000";
             parameter["typeMode"] = PageParams.GetValue<TypeMode>("typeMode");
             parameter["ktypeid2"] = "00000";
             parameter["operator"] = UserInfo.UserID;
             parameter["sltypeid"] = data.GetValue<string>("sltypeid", "");
             parameter.CopyTo(memoPageAction.PageParams);
             // The ledger opens month-based, with labels for the data source and begin date only.
             memoPageAction.PageParams["datemode"] =  InputDataMode.Month;
             List<InputUnit> labelList = new List<InputUnit>
            {
               InputUnit.DataSource,
               InputUnit.Begin_Date
            };
             memoPageAction.PageParams["lable"] = labelList;
             memoPageAction.ExecuteMDI();
         }

         internal void DoDetail(object sender, EventArgs e)
         {
             if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
             {
                 return;
             }
             // An error is raised when the browse check for 314 fails, before any ledger
             // parameters are built.
             UIUtils.CheckError(!LimitUtils.Limit(314,OperatorLimit.Browse,1));
             IHashObject data = MainForm.Grid.SelectedRowData;
             GetBuyMemoB(data);
         }

         internal void DoGridDoubleClick(object sender, EventArgs e)
         {
             if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
             {
                 return;
             }
             IHashObject data = MainForm.Grid.SelectedRowData;
             // A double-click opens the detail only on rows whose "sonnum" is 0, with a missing
             // value treated as 0. Parent rows do nothing here.
             if (data.GetValue<int>("sonnum", 0) == 0)
             {
                 DoDetail(sender, e);
             }
         }

         // 进货成本限价
         internal void DoCostLimit()
         {
             // When the browse check for 403 fails, the three gift-amount fields are masked.
             if (!LimitUtils.Limit(403, OperatorLimit.Browse, 0))
             {
                 Common.ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "Presenttotal", "backPresenttotal", "factPresentTotal"});
             }
             // When the browse check for 846 fails, the price, amount and tax fields are masked
             // across the sale, return and net groups.
             if (!LimitUtils.Limit(846, OperatorLimit.Browse, 0))
             {
                 Common.ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "price", "total", "inprice", "discounttotal", "TaxTotal", "taxprice", "Tax_Total", "PresentSale", "backprice", "backtotal", "backTaxTotal", "backtaxprice", "backTax_Total", "backPresentSale", "factprice", "facttotal", "factTaxTotal", "facttaxprice", "factTax_Total", "factPresentSale", "yhhtotal", "backyhhtotal", "fackyhhtotal" });
             }
         }

        public override void IsShowTree()
        {
            // Tree visibility is decided from the "btypeid" field.
            Common.ReportCommon.IsTreeHide(MainForm, "btypeid");
        }

        internal void DoAfterReset(object sender, EventArgs e)
        {
            // After a grid reset, the template drop-down returns to "show all", the first item.
            this.MainForm.FindControl<DropDownEdit>("quickConfigFilter").SelectedIndex = 0;
        }
        
        protected override void InitPage()
        {
            // A missing "treeOrList" key counts as tree mode. This matches the ConfigID rule in
            // AppendGridColumns.
            bool isList = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List;
            Form.Title = isList ? "单位销售统计列表" : "单位销售统计";
            MainAction.isTree = !isList;
            Common.ReportCommon.IsShowBoard(MainForm, !isList);
            MainForm.PageTitle.Text = Form.Title;
            MainForm.PrintReport.ReportName = Form.Title;
            // The item order below fixes the case numbers handled in DoQuckConfigChange, so
            // reordering the items changes which columns each choice shows.
            DropDownEdit Filter = new DropDownEdit()
            {
                Label = "表格模板选择",
                Name = "quickConfigFilter",
                SelectedIndex = 0,
                DropDownStyle = DropDownStyle.DropDownList
            };
            Filter.Change += DoQuckConfigChange;
            ListItem allListItem = new ListItem();
            allListItem.Text = "显示全部";
            Filter.Items.Add(allListItem);
            ListItem saleListItem = new ListItem();
            saleListItem.Text = "只显示销售";
            Filter.Items.Add(saleListItem);
            ListItem saleBackListItem = new ListItem();
            saleBackListItem.Text = "只显示销售退货";
            Filter.Items.Add(saleBackListItem);
            ListItem factListItem = new ListItem();
            factListItem.Text = "只显示实际销售";
            Filter.Items.Add(factListItem);
            MainForm.Controls.Add(Filter);
            MainForm.ThirdRight.Items.Add(Filter);
            // The filter drop-down and the condition-query button exist only in tree mode. List
            // pages rely on the "listfilter" passed from their parent.
            if (!isList)
            {
                DropDownEdit dropEdit1 = new DropDownEdit();
                dropEdit1.Label = "过滤";
                dropEdit1.Name = "Filter";
                dropEdit1.SelectedIndex = 0;
                dropEdit1.Change += new EventHandler(DofilterChange);
                dropEdit1.DropDownStyle = DropDownStyle.DropDownList;

                ListItem item1 = new ListItem();
                item1.Text = "显示所有";
                item1.Value = "0";
                dropEdit1.Items.Add(item1);

                ListItem item2 = new ListItem();
                item2.Text = "显示大于0";
                item2.Value = "1";
                dropEdit1.Items.Add(item2);

                ListItem item3 = new ListItem();
                item3.Text = "显示等于0";
                item3.Value = "2";
                dropEdit1.Items.Add(item3);
                MainForm.Controls.Add(dropEdit1);
                MainForm.ThirdRight.Items.Add(dropEdit1);
                Button btnConditionQuery = new Button();
                btnConditionQuery.Text = "查询条件";
                btnConditionQuery.Name = "ConditionQuery";
                btnConditionQuery.Click += this.DoConditionQuery;
                MainForm.Controls.Add(btnConditionQuery);
                MainForm.BottomLeft.Items.Add(btnConditionQuery);
            }
            Button btnDetail = new Button();
            btnDetail.Text = "明细账本";
            btnDetail.Name = "Detail";
            btnDetail.Click += DoDetail;
            MainForm.Controls.Add(btnDetail);
            MainForm.BottomLeft.Items.Add(btnDetail);
            // Both of these grid settings point at "btypeid", the same field the first column is
            // keyed by.
            MainForm.Grid.ParentIdParam = "btypeid";
            MainForm.Grid.TypeIdField = "btypeid";
            // The list button, the btype tree view and the back navigation are added only in tree
            // mode, so a list page cannot open a further list.
            if (!isList)
            {
                Button btnList = new Button();
                btnList.Text = "列表";
                btnList.Name = "ShowList";
                btnList.Click += new EventHandler(DoShowList);
                MainForm.Controls.Add(btnList);
                MainForm.BottomLeft.Items.Add(btnList);

                MainForm.BaseInfoTreeView.TypeName = "btype";
                ReportCommon.ForBack(MainForm, true, "", "");
                MainForm.Grid.BeforeDataBind += DoBeforDataBind;
            }
            // These handlers are attached in both modes. In tree mode DoBeforDataBind is
            // subscribed a second time above.
            MainForm.Grid.RowDoubleClick += DoGridDoubleClick;
            MainForm.Grid.BeforeDataBind += DoBeforDataBind;
            MainForm.Grid.AfterReset += DoAfterReset;
        }
    }
}
