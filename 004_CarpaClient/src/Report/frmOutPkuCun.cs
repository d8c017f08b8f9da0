/*
 * Drives a client report page that runs in one of three modes, chosen by the upper-cased "mode"
 * page parameter ("CKC", "CLC" or "CWC"), and in a summary or list variant chosen by the "flag"
 * parameter. InitPage builds the header labels, the filter drop-down and the bottom buttons, wires
 * the grid's bind, double-click and loaded events, and then runs the per-mode init that hides
 * buttons and sets the title. AppendGridColumns picks the grid configuration and columns for the
 * mode, and the grid events apply rights checks, tree visibility, grid options and header labels
 * around each load. The handlers share state through PageParams (btypeid, bfullname, pfullname,
 * ptypeid, parid, filter). After changing those keys they refresh the grid's current page and
 * reselect the row that was selected before.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using GraspControls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using CarpaClient.BillRunner;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient.Tc;

using CarpaClient;
using CarpaClient.Common;

using CarpaClientScheme.Report;
using CarpaClientScheme.Input;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Report
{
    /// <summary>
    /// Report page bound to frmOutPkuCunServiceProxy. Almost every member switches on reportMode,
    /// and any mode other than the three known codes falls through to an empty default branch,
    /// leaving the base behaviour.
    /// </summary>
    public class frmOutPkuCun : ReportPage<frmOutPkuCunServiceProxy>
    {
        /// <summary>
        /// True only when "flag" is exactly 1. A missing flag reads as 0, so the page opens in tree
        /// (summary) form by default.
        /// </summary>
        private bool isList
        {
            get
            {
                // GetValue with default 0 means a page opened without "flag" counts as not-a-list.
                return this.PageParams.GetValue<int>("flag", 0)== 1;
            }
        }

        /// <summary>
        /// Mode code compared by every switch in the page. Upper-casing lets "ckc" and "CKC" select
        /// the same branch.
        /// </summary>
        private string reportMode
        {
            get
            {
                // Unlike isList, no default is given to GetValue here.
                return this.PageParams.GetValue<string>("mode").ToUpper();
            }
        }

        /// <summary>
        /// Raw flag value. Branches test it against 0, whereas isList tests it against 1. With flag
        /// 2, for example, isList is false, yet the CKC branches take the non-zero (list) path and
        /// pick configuration 637.
        /// </summary>
        private int reportFlag
        {
            get
            {
                return this.PageParams.GetValue<int>("flag");
            }
        }

        #region 方法重写父类方法

        /// <summary>
        /// Returns a fixed number for each known mode and 0 for any other mode. The base ReportPage
        /// reads this override.
        /// </summary>
        public override int Limit() 
        {
            int ret = 0;

            // One case per mode; values are fixed per mode and do not depend on flag.
            switch (this.reportMode)
            {
                case "CKC":
                    ret = 339;
                    break;
                case "CLC":
                    ret = 340;
                    break;
                case "CWC":
                    ret = 341;
                    break;
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Returns the help topic name for the current mode, or an empty string when the mode is
        /// not recognised.
        /// </summary>
        public override string HelpFileName()
        {
            string ret = "";

            switch (this.reportMode)
            {
                case "CKC":
                    ret = "委外库存查询";
                    break;
                case "CLC":
                    ret = "委外商品查询";
                    break;
                case "CWC":
                    ret = "委外完工商品查询";
                    break;
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Prepares page state before the grid loads. It is also called again from
        /// AppendGridColumns, so the filter default it writes is reapplied whenever the columns are
        /// rebuilt.
        /// </summary>
        public override void Initialize()
        {
            // Base initialisation runs first so the MainAction used on the next line is already
            // set up.
            base.Initialize();

            // 设置MainAction的属性
            this.MainAction.isTree = !isList;

            // Only CKC and CLC write a filter default. CWC keeps whatever "filter" value was
            // copied into the parameters.
            switch (this.reportMode)
            {
                case "CKC":
                    // For CKC a list page starts at filter 1. This matches InitPage, which
                    // preselects drop-down index 1 (hide zero-quantity rows) when reportFlag is
                    // non-zero.
                    this.PageParams["filter"] = (reportFlag == 0 ? 0 : 1);
                    break;

                case "CLC":
                    // CLC always starts at filter 0 (show all), in both summary and list form.
                    this.PageParams["filter"] = 0;
                    break;

                default:
                    break;
            }

        }


        #endregion

        #region 设置表格

        /// <summary>
        /// Builds the grid columns for the current mode. It also sets the print report name,
        /// re-runs Initialize, re-applies the tree flag and chooses the grid configuration ID from
        /// mode and flag. The product code/name column comes first in every mode, and the mode's
        /// own columns follow it.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // 设置标
            MainForm.PrintReport.ReportName = this.Form.Title;
            // Re-running Initialize here resets "filter" and isTree before the columns are built,
            // so the query that follows uses the mode's default filter.
            this.Initialize();
            MainAction.isTree = !isList;
            IList<Column> cols = new List<Column>();
            // 商品编码,商品名称
            // 商品编码
            cols.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            // Each known mode sets MainForm.Grid.ConfigID. The summary (flag 0) and list
            // configurations differ for CKC and CLC; CWC uses one ID for both.
            switch (this.reportMode)
            {
                case "CKC":                    
                    // Summary (flag 0) uses 630; any other flag value uses 637.
                    if (reportFlag == 0)
                    {                        
                        MainForm.Grid.ConfigID = 630;
                    }
                    else
                    {
                        MainForm.Grid.ConfigID = 637;
                    }
                    // The trailing numbers in these comments are column positions within the
                    // configured grid layout.
                    cols.Add(HHColumn.QtyColumn("委外库存数量", "qty", true, true));//(15)
                    // The average price is computed in the grid as total/qty, with a zero guard.
                    // For example, qty 4 and total 100 give 25; qty 0 gives 0 instead of a
                    // division error.
                    cols.Add(HHColumn.ExpressionNumberColumn("成本均价", "price", "if((qty = 0),  0, (total / qty))", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));//(16)
                    cols.Add(HHColumn.TotalColumn("委外库存金额", "total", true, true));//(17)
                    break;
                case "CLC":
                    if (reportFlag == 0)
                    {                        
                        MainForm.Grid.ConfigID = 631;
                    }
                    else
                    {
                        MainForm.Grid.ConfigID = 638;
                    }
                    // CLC shows issued (ll), returned (tl), net, completed (wg) and unfinished
                    // (ww) figures. Each group has a quantity, a derived unit price and an amount.
                    cols.Add(HHColumn.QtyColumn("领料数量", "llqty", true, true));//(15)
                    // Side-unit quantity columns pass SysData.TraDevVersion == 1 where the other
                    // columns pass true, so this setting follows that system flag.
                    cols.Add(HHColumn.QtyColumn("领料副单位数量", "llsideqty", SysData.TraDevVersion == 1, true));//(16)
                    // Unit prices are not read from the server: each is total/qty with a zero
                    // guard, like the CKC average price.
                    cols.Add(HHColumn.ExpressionNumberColumn("领料单价", "llprice", "if((llqty = 0),  0, (lltotal/llqty))", DitDefInfo.DitPrice, "typename", true, false, true, HorizontalAlignment.Left));//(17)
                    cols.Add(HHColumn.TotalColumn("领料金额", "lltotal", true, true));//(18)
                    cols.Add(HHColumn.QtyColumn("退料数量", "tlqty", true, true));//(19)
                    cols.Add(HHColumn.QtyColumn("退料副单位数量", "tlsideqty", SysData.TraDevVersion == 1, true));//(20)
                    cols.Add(HHColumn.ExpressionNumberColumn("退料单价", "tlprice", "if((tlqty = 0),  0, (tltotal/tlqty))", DitDefInfo.DitPrice, "typename", true, false, true, HorizontalAlignment.Left));//(21)
                    cols.Add(HHColumn.TotalColumn("退料金额", "tltotal",true,true));//(22)
                    // Net issued quantity is computed in the grid as llqty-tlqty. For example, 10
                    // issued and 3 returned give 7.
                    cols.Add(HHColumn.ExpressionNumberColumn("实领数量", "qty", "llqty-tlqty", DitDefInfo.DitQty, "qty", true, true, true, HorizontalAlignment.Right));//(23)
                    // Net price divides the net amount by the net quantity. For example,
                    // (50-15)/(10-3) = 5; it falls back to 0 when issued and returned quantities
                    // are equal.
                    cols.Add(HHColumn.ExpressionNumberColumn("实领单价", "price", "if(((llqty-tlqty) = 0),  0, (lltotal-tltotal)/(llqty-tlqty))", DitDefInfo.DitPrice, "typename", true, false, true, HorizontalAlignment.Left));//(24)
                    // Net amount is lltotal-tltotal, computed client-side like the net quantity.
                    cols.Add(HHColumn.ExpressionNumberColumn("实领金额", "total", "lltotal-tltotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));//(25)
                    // Completed and unfinished groups follow the same qty / guarded price / total
                    // pattern as the issued group.
                    cols.Add(HHColumn.QtyColumn("完工数量", "wgqty", true, true));//(26)
                    cols.Add(HHColumn.ExpressionNumberColumn("完工单价", "wgprice", "if((wgqty = 0),  0, (wgtotal/wgqty))", DitDefInfo.DitPrice, "typename", true, false, true, HorizontalAlignment.Left));//(27)
                    cols.Add(HHColumn.TotalColumn("完工金额", "wgtotal", true, true));//(28)
                    cols.Add(HHColumn.QtyColumn("未完数量", "wwqty", true, true));//(29)
                    cols.Add(HHColumn.ExpressionNumberColumn("未完单价", "wwprice", "if((wwqty = 0),  0, (wwtotal/wwqty))", DitDefInfo.DitPrice, "typename", true, false, true, HorizontalAlignment.Left));//(30)
                    cols.Add(HHColumn.TotalColumn("未完金额", "wwtotal", true, true));//(31)
                    break;
                // CWC lists document-level rows (date, number, partner, product). Prices and
                // amounts come straight from the row fields, with no expression columns.
                case "CWC":
                    MainForm.Grid.ConfigID = 632;
                    // The date and bill-number columns let DoViewBill open the document behind a
                    // row, since CWC double-clicks route there.
                    cols.Add(HHColumn.DateColumn("日期", "date", true ,true)); 
                    cols.Add(HHColumn.TextColumn("单据编号", "number" ,true, true,HorizontalAlignment.Left, 0));
                    cols.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    cols.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid",true, true, "*@#$%8", false));
                    cols.Add(HHColumn.QtyColumn("成品完工数量", "qty", true, true));
                    cols.Add(HHColumn.QtyColumn("完工副单位数量", "sideqty", SysData.TraDevVersion == 1, true));
                    cols.Add(HHColumn.PriceColumn("单价", "price", true, true)); 
                    cols.Add(HHColumn.TotalColumn("金额", "total", true, true)); 
                    cols.Add(HHColumn.TotalColumn("加工费用", "feetotal", true, true)); 
                    cols.Add(HHColumn.PriceColumn("入库成本", "inprice", true, true)); 
                    cols.Add(HHColumn.TotalColumn("入库金额", "intotal", true, true)); 
                    break;
                default:
                    break;
            }

            return cols;
        }
        #endregion

        #region 权限控制
        /// <summary>
        /// Applies field-level rights before each grid bind (called from DoBeforeBind). If right
        /// 403 with Query is granted it returns at once. Otherwise it passes the current mode's
        /// price and amount field names to ReportCommon.ReplaceToMack.
        /// </summary>
        private void CheckLimit()
        {
            // Early return means an operator holding the right sees all fields unchanged.
            if (LimitUtils.Limit(403,OperatorLimit.Query))
                return;

            switch (this.reportMode)
            {
                case "CKC":
                    // CKC: only the average price and stock amount fields are passed.
                    ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "price", "total" });
                    break;
                case "CLC":
                    // CLC passes every price/amount pair it shows (issued, net, returned,
                    // completed, unfinished), one call per pair.
                    ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "llprice", "lltotal" });
                    ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "price", "total" });
                    ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "tlprice", "tltotal" });
                    ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "wgprice", "wgtotal" });
                    ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "wwprice", "wwtotal" });
                    break;
                case "CWC":
                    // CWC passes the unit price, amount, in-stock cost and in-stock amount fields
                    // in one call.
                    ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "price", "total", "inprice", "intotal" });
                    break;
                default:
                    break;
            }

        }

        #endregion

        #region 填充Grid数据辅助方法
        /// <summary>
        /// 不刷新树，刷新表格
        /// </summary>
        public void LoadBrGridData(string atypeid)
        {
           // Stores the given id as "parid" and reloads only the grid's current page, not the
           // tree. DoChooseBtype calls this with the chosen partner id.
           this.PageParams["parid"] =atypeid;
           // Row and page are captured before the refresh so the same page is reloaded and the old
           // row can be reselected afterwards.
           int rowindex = MainForm.Grid.SelectedRowIndex;
           int pageindex=MainForm.Grid.Pager.PageIndex; 
           // The callback runs after the page reloads; SelectOldIndex restores the previously
           // selected row position.
           MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () => { ReportCommon.SelectOldIndex(MainForm.Grid, rowindex); });
        }
        #endregion

        #region 由表格单位点击带出
        /// <summary>
        /// 选择往来单位
        /// </summary>
        internal void DoChooseBtype(object sender, EventArgs e)
        {
            // Opens a modal partner (btype) selector rooted at "00000". When the user confirms, it
            // stores the chosen partner, updates the header label and reloads the grid.
            TcBasePageAction action = new TcBasePageAction();
            // The selector edit is handed to the action through Form.Tag, and TypeName/ModeName
            // describe what to browse.
            GraspXWSelectorEdit graspSelectorEdit = new GraspXWSelectorEdit();
            graspSelectorEdit.TypeName = "btype";
            graspSelectorEdit.ModeName = "balltypemode";
            action.Form.Tag = graspSelectorEdit;
            // These parameters configure the selector page: partner type "b", root parent "00000",
            // stopped entries shown (displaystop 1), and no preselected partner.
            action.PageParams["basetype"] = "b";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "balltypemode";
            action.PageParams["displaystop"] = 1;
            action.PageParams["btypeid"] = string.Empty;
            // Runs only when the selector is confirmed with Ok; cancelling leaves PageParams
            // unchanged.
            action.Form.Ok += ((sender1, e1) =>
            {

                // The selector's chosen rows are read back from the action hosted in the modal
                // form.
                IHashObjectList data = ((TcBasePageAction)((Form)action.Form).Action).ReturnRowDataList;
                
                // Only the first returned row is used, so a multi-row selection keeps just one
                // partner.
                this.PageParams["btypeid"] = data[0].GetValue<string>("btypeid").ToString();

                // Re-read from PageParams so the same string is used for the lookup, the label and
                // the reload.
                string btype = PageParams.GetValue<string>("btypeid");

                // An empty id is looked up as the root "00000" in the base-info cache to get the
                // displayed full name.
                string bfullname = (AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btype == "" ? "00000" : btype, "bfullname")).ToString();
                // BLable is created in InitPage for every mode, so the lookup by name finds it.
                this.MainForm.FindControl<TextLabel>("BLable").Text = bfullname;
                this.PageParams["bfullname"] = bfullname;
                //往来单位发生变化不刷新左边树，只刷新右边表格
                LoadBrGridData(btype);
                // The tree view is redrawn after the grid reload has been requested.
                this.MainForm.BaseInfoTreeView.Refresh();
            });
            // Shows the selector modally; the Ok handler above does the rest.
            action.ExecuteModal();
        }

        #endregion

        #region 表格事件执行前处理
        /// <summary>
        /// 新加表格载入之前
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // 检查权限
            this.CheckLimit();
            //是否显示树
            IsShowTree();
        }

        public void IsShowBack()
        {
            // Reads the grid's parent-id parameter (set to "ptypeid" in InitPage), defaulting to
            // "00000" when absent.
            string rootID = this.PageParams.GetValue<string>(this.MainForm.Grid.ParentIdParam, "00000");
            // "", "00000" and "ALL" count as the top level. For example, ptypeid "00001" gives
            // true, while "ALL" gives false.
            bool result = !(rootID == "" || rootID == "00000" || rootID == "ALL");
            // At the top level the close button reads "关闭(C)" (close); below it the button reads
            // "返回(C)" (back).
            this.MainForm.Close.Text = result ? "返回(C)" : "关闭(C)";
        }
        #endregion

        #region 表格载入完成

        /// <summary>
        /// 表格载入完成
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
           //是否显示商品基本信息树中的按类别筛选的文本框
           this.MainForm.Grid.AllowBaseInfoFilter = true; 

            // Grid feature switches per mode. CKC and CLC turn off distributing, grouping and
            // collapsing; CWC turns all three on.
            switch (this.reportMode)
            {
                case "CKC":
                    this.MainForm.Grid.AllowDistributing = false;// 允许展开
                    this.MainForm.Grid.AllowGrouping = false;///允许分组
                    this.MainForm.Grid.AllowCollapse = false;
                    break;
                case "CLC":
                    this.MainForm.Grid.AllowDistributing = false;// 允许展开
                    this.MainForm.Grid.AllowGrouping = false;///允许分组
                    this.MainForm.Grid.AllowCollapse = false;
                    break;
                // Only CWC's document rows allow grouping and collapsing.
                case "CWC":
                    this.MainForm.Grid.AllowDistributing = true;// 允许展开
                    this.MainForm.Grid.AllowGrouping = true;///允许分组
                    this.MainForm.Grid.AllowCollapse = true;
                    break;
                default:
                    break;
            }

            // Export stays at its existing setting when right 426 is granted and is turned off
            // otherwise.
            if (!LimitUtils.Limit(426,OperatorLimit.Query))
            {
                this.MainForm.Grid.AllowExport = false;
            }

            // Header labels are refreshed from PageParams after each load, so partner and product
            // names follow the latest query.
            this.UpdateLable();
            
        }
        #endregion

        #region 表格事件
        /// <summary>
        /// 新加二击表格事件处理程序
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            // Rows with sonnum above 0 are category rows and ignore double-clicks. Only leaf rows
            // act, and only in CKC (ledger detail) and CWC (open bill); CLC does nothing.
            if (MainForm.Grid.SelectedRowData.GetValue<int>("sonnum") > 0)
            {
                return;
            }
            // CKC goes through DoDetail, which applies its own row and rights checks before
            // opening the ledger.
            if (reportMode == "CKC")
            {
                DoDetail(sender, e);
            }
            else if (reportMode == "CWC")
            {
                DoViewBill(sender, e);
            }
        }
        #endregion

        #region 帮助系统

        public override void IsShowTree()
        {
           
            // CWC has no product tree, so the side board is hidden and the tree-hide logic below
            // is skipped.
            if (this.reportMode == "CWC")
            { 
              // Returning here means CWC never reaches IsTreeHide.
              ReportCommon.IsShowBoard(MainForm,false);
              return;
            }
            // Other modes let ReportCommon decide tree visibility from the ptypeid parameter.
            ReportCommon.IsTreeHide(this.MainForm,"ptypeid");
        }
        /// <summary>
        /// 查询时需从服务器执行过滤
        /// 按审核人、领料人 查询时
        /// </summary>
        public void IsServerFilter()
        {
            // "parid" equal to "ALL" selects the server-side filter path.
            bool result = this.PageParams.GetValue<string>("parid") == "ALL";

            // With "ALL", the Filter button is shown while the screening panel and the grid's own
            // filter are hidden; otherwise the visibility is reversed.
            if (result)
            {
                Form.FindControl<GraspButton>("Filter").IsVisible = true;
                MainForm.Screening.IsVisible = false;
                MainForm.Grid.AllowFilter = false;
            }
            else
            {
                Form.FindControl<GraspButton>("Filter").IsVisible = false;
                MainForm.Screening.IsVisible = true;
                MainForm.Grid.AllowFilter = true;
                
                
            }
        }
        #endregion

        #region 
        /// <summary>
        /// 初始化委外库存报表
        /// </summary>
        private void IniCKCGridData()
        {
            // Sets up CKC controls and the title. The bill viewer and condition query are always
            // hidden, and a list page also hides the list button and gets a "…列表" title.
            string pageTitle = string.Empty;

            // ViewBill is created unconditionally in InitPage, so this lookup needs no null check.
            this.MainForm.FindControl<GraspButton>("ViewBill").IsVisible = false;

            // ConditionQuery exists only when InitPage ran in non-list form, hence the null check.
            GraspButton cmdCondition = this.MainForm.FindControl<GraspButton>("ConditionQuery");
            if (cmdCondition != null)
            {
                cmdCondition.IsVisible = false;
            }
            // flag 0 gives the summary title; any other value gives the list title.
            if (reportFlag == 0)
            {
                pageTitle = "委外库存查询";
            }
            else
            {
                // A list page cannot open a further list, so its ToList button is hidden if
                // present.
                pageTitle = "委外库存查询列表";
                GraspButton cmdList = this.MainForm.FindControl<GraspButton>("ToList");
                if (cmdList != null)
                {
                    cmdList.IsVisible = false;
                }
            }
            this.Form.Title = pageTitle;


        }

        /// <summary>
        /// 初始化委外商品报表
        /// </summary>
        private void IniCLCGridData()
        {
            string pageTitle = string.Empty;

            // CLC hides the ledger and bill-viewer buttons in both forms; both always exist, so no
            // null checks are needed.
            this.MainForm.FindControl<GraspButton>("Detail").IsVisible = false;
            this.MainForm.FindControl<GraspButton>("ViewBill").IsVisible = false;


            // Only the list form hides the condition query and list buttons. Both are null-checked
            // because InitPage skips them when isList is true.
            if (reportFlag == 0)
            {
                pageTitle = "委外商品查询";
            }
            else
            {
                pageTitle = "委外商品查询列表";
                // Looked up by the Name assigned in InitPage.
                GraspButton cmdCondition = this.MainForm.FindControl<GraspButton>("ConditionQuery");
                if (cmdCondition != null)
                {
                    cmdCondition.IsVisible = false;
                }

                // Same null-safe hide as the condition query button above.
                GraspButton cmdList = this.MainForm.FindControl<GraspButton>("ToList");
                if (cmdList != null)
                {
                    cmdList.IsVisible = false;
                }
            }
            this.Form.Title = pageTitle;

        }


        /// <summary>
        /// 初始化委外完工商品报表
        /// </summary>
        private void IniCWCGridData()
        {
            string pageTitle = string.Empty;

            // CWC hides the ledger and partner-choice buttons regardless of flag; double-clicks
            // open bills instead.
            this.MainForm.FindControl<GraspButton>("Detail").IsVisible = false;
            // ChooseBtype is always created by InitPage before this runs, so it is present.
            this.MainForm.FindControl<GraspButton>("ChooseBtype").IsVisible = false;
            // The list button is hidden in every CWC page. It is null-checked because it only
            // exists in non-list form.
            GraspButton cmdList = this.MainForm.FindControl<GraspButton>("ToList");
            if (cmdList != null)
            {
                cmdList.IsVisible = false;
            }
            // Only the title differs between the summary and list forms.
            if (reportFlag == 0)
            {
                pageTitle = "委外完工商品查询";
            }
            else
            {
                pageTitle = "委外完工商品查询列表";

            }
            this.Form.Title = pageTitle;

        }


        #endregion

        #region 查询方案

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // Opens a modal query form with date and product inputs and a screening label. On Ok
            // it merges the result into PageParams, refreshes the tree and the current grid page,
            // and updates both header label sets.
            InputBasePageAction action = new InputBasePageAction();
            // The product selector mode is resolved from its type and mode names, then allowed the
            // AllowUntilQty unit.
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            action.Form.Ptype.Mode.Units.Add(GraspControls.Tc.SelectorUnit.AllowUntilQty);
            //准备查询条件
            InputMode mode = new InputMode();
            // The InputMode passed as "mode" tells the input page which units to show; it is
            // separate from this page's report mode.
            mode.DataMode = InputDataMode.InputCalculateView;
            mode.Units.Add(InputUnit.Date);
            mode.Units.Add(InputUnit.Ptype);
            mode.Lable.Add(InputUnit.Screening);
            action.PageParams["mode"] = mode;
            // Runs only on Ok; a cancelled dialog leaves the query unchanged.
            action.Form.Ok += (sender1, e1) =>
            {
                // The result holds the values entered in the dialog.
                IHashObject data = action.result;

                // Copying into PageParams makes the new conditions the parameters of every later
                // refresh.
                data.CopyTo(this.PageParams);

                // The tree is refreshed before the grid so both reflect the new conditions.
                ReportCommon.RefreshTree(MainForm, true, "", "");

                //重新载入数据
                int rowindex = MainForm.Grid.SelectedRowIndex;
                // The current page and selected row are kept so the reload lands on the same page
                // and row.
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () => { ReportCommon.SelectOldIndex(MainForm.Grid, rowindex); });

                //重新更新界面信息
                this.MainAction.UpdateLable(data);

                // This page's own labels are refreshed after the main action's label update.
                this.UpdateLable();

            };

            // Shows the query dialog modally.
            action.ExecuteModal();
        }
        #endregion

        #region 明细帐本

        internal void DoDetail(object sender, EventArgs e)
        {
            // Requires a valid selected grid row before anything opens; the row check returns
            // false otherwise.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1))
            {
                return;
            }
            // Right 314 with Query must also pass before the ledger dialog opens.
            if (!LimitUtils.Limit(314,OperatorLimit.Query, 1))
            {
                return;
            }
            // The dialog collects screening conditions only; the product comes from the grid row
            // when Ok is pressed.
            InputBasePageAction action = new InputBasePageAction();
            InputMode outpkuCKCLayLimitmode = new InputMode();
            outpkuCKCLayLimitmode.DataMode = InputDataMode.InputCalculateView;
            outpkuCKCLayLimitmode.Lable.Add(InputUnit.Screening);
            action.PageParams["mode"] = outpkuCKCLayLimitmode;
            // The handler reads the selected row when Ok is pressed, not when the dialog opened.
            action.Form.Ok += (sender1, e1) =>
            {
                // 获得选择的商品
                IHashObject data = ((DataGrid)this.MainForm.Grid).SelectedRowData;
                // 返回在本窗体中传递到本页面的条件
                IHashObject result = action.result;

                // The report mode is forwarded only for CKC and CLC, so the ledger page can tell
                // those two sources apart.
                if (reportMode == "CKC" || reportMode == "CLC")
                {
                    result["mode"] = reportMode;
                }
                // Product comes from the selected row, partner from this page's current filter,
                // and operator from the logged-in user.
                result["ptypeid"] = data.GetValue<string>("ptypeid");
                result["btypeid"] = PageParams.GetValue<string>("btypeid");
                result["operatorid"] = UserInfo.UserID;
                // A new ledger page receives a copy of the combined conditions and opens as an MDI
                // child.
                Com_BookDetail ord = new Com_BookDetail();
                result.CopyTo(ord.PageParams);
                ord.ExecuteMDI();
                
            };

            // Shows the screening dialog modally.
            action.ExecuteModal();
        }

        #endregion

        #region 常规单据查看
        /// <summary>
        /// 查看单据
        /// </summary>
        internal void DoViewBill(object sender, EventArgs e)
        {
            // A selected index of -1 means no row is selected, so nothing opens.
            if (this.MainForm.Grid.SelectedRowIndex == -1)
            {
                return ;
            }
            // The shared row check runs as a second guard before the bill is opened.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1))
            {
                return;
            }
            // The selected row data identifies the bill, which opens in HistoryView state.
            ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData, BillOpenState.HistoryView, null);
        }
        #endregion
        #region 列表
        /// <summary>
        /// 拉列表处理程序
        /// </summary>
        internal void DoToList(object sender, EventArgs e)
        {
 
            // Opens a list-style dialog for the selected row. On Ok it launches a new page of this
            // class in list form (flag 1) for either the current product filter or the selected
            // row's product.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid,-1)) return;

            // The dialog shows the selected product's full name, taken from the base-info cache.
            GetListStyleAction action=new GetListStyleAction();
            // Captured now, so the Ok handler uses the row that was selected when the dialog
            // opened.
            IHashObject data = ((DataGrid)this.MainForm.Grid).SelectedRowData;
            if (this.MainForm.Grid.SelectedRowIndex == -1)
            {
               
                return;
            }
            // The dialog shows the selected row's product full name, looked up by its ptypeid.
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");//需指定单位类型

            // Runs only on Ok; the chosen list style decides which product id the new page gets.
            action.Form.Ok += (sender1, e1) =>
            {

                // Index 0 keeps this page's product filter; index 1 lists under the selected row.
                int listStyleIndex = action.Form.ListStyle.SelectedIndex;

                // Style 1 requires a category row (sonnum above 0). A leaf row closes the dialog
                // and reports the error through UIUtils.CheckError.
                if (data.GetValue<int>("sonnum") <= 0 && listStyleIndex == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true,"只能对一类商品进行列表!");
                }

                // The new page inherits all current parameters, so partner and date conditions
                // carry over.
                frmOutPkuCun form = new frmOutPkuCun();
                this.PageParams.CopyTo(form.PageParams);
                // Setting flag 1 makes the new page's isList true, which drops its ConditionQuery
                // and ToList buttons.
                form.PageParams["flag"] = 1;
                // "filter" is removed so the new page's Initialize sets its own default; CKC lists
                // start at 1 (hide zero-quantity rows).
                form.PageParams.Remove("filter");

                // For example, with style 0 and an empty page ptypeid, the name lookup below uses
                // "00000".
                string ptypeid=listStyleIndex == 0 ? this.PageParams.GetValue<string>("ptypeid"):
                    data.GetValue<string>("ptypeid");
                form.PageParams["ptypeid"] = ptypeid;
                // An empty id is looked up as the root "00000" for the displayed product name.
                string ptypefullname = (AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid == "" ? "00000" : ptypeid, "pfullname")).ToString();
                form.PageParams["pfullname"] = ptypefullname;

                // Opens the list page as an MDI child; this page stays open.
                form.ExecuteMDI();

            };
            // Shows the list-style dialog modally.
            action.ExecuteModal();
        }
        #endregion
        #region 过滤选项

        /// <summary>
        /// 过滤选项改变
        /// </summary>
        internal void DoFilterChange(object sender, EventArgs e)
        {
            
            // The selected index is stored directly as the filter value. This works because the
            // items are added with Values 0, 1, 2 in that same order.
            int selectIndex = this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;

            // The next page refresh sends this value to the server query.
            this.PageParams["filter"] = selectIndex;

            // Page and row are captured before the refresh so the same page reloads and the old
            // row is reselected.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            // Focus goes back to the drop-down only after the reload completes.
            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () => 
            { 
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                // Returning focus lets the user keep switching filter options from the keyboard.
                this.MainForm.FindControl<DropDownEdit>("Filter").Focus();
            });
        }

        #endregion

        #region 界面更新
        private void UpdateLable()
        {
            // Fills the header labels from PageParams and falls back to "全部单位" (all partners) and
            // "全部商品" (all products) when the keys are absent.
            switch (this.reportMode)
            {
                // CKC sets only BLable because InitPage creates PLable only for CLC and CWC.
                case "CKC":
                    // Default "全部单位" applies until a partner has been chosen.
                    this.MainForm.FindControl<TextLabel>("BLable").Text = 
                        this.PageParams.GetValue<string>("bfullname", "全部单位");
                    break;
                case "CLC":
                    this.MainForm.FindControl<TextLabel>("BLable").Text = 
                        this.PageParams.GetValue<string>("bfullname", "全部单位");
                    this.MainForm.FindControl<TextLabel>("PLable").Text = 
                        this.PageParams.GetValue<string>("pfullname", "全部商品");
                    break;
                // CWC shows both the partner and product names, like CLC.
                case "CWC":
                    this.MainForm.FindControl<TextLabel>("BLable").Text = 
                        this.PageParams.GetValue<string>("bfullname", "全部单位");
                    this.MainForm.FindControl<TextLabel>("PLable").Text = 
                        this.PageParams.GetValue<string>("pfullname", "全部商品");
                    break;
                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Builds this page's controls once. Each control is added to MainForm.Controls and to a
        /// layout region, and its Name is what FindControl uses later. It then sets the grid's tree
        /// parameters, wires the grid events, and finally runs the per-mode init.
        /// </summary>
        protected override void InitPage()
        {
            #region 往来单位
            // The partner label exists in every mode, so handlers can look up "BLable" without
            // checking the mode.
            TextLabel BLable = new TextLabel();
            BLable.Text = "";
            BLable.Label = "往来单位:";
            BLable.Width = 150;
            BLable.Name = "BLable";
            // Adding to Controls makes the label findable by name; the region list below decides
            // where it is shown.
            this.MainForm.Controls.Add(BLable);

            // CKC places the partner label in the second header row; CLC and CWC use the third
            // row.
            if (reportMode == "CKC")
            {
                this.MainForm.SecondLeft.Items.Add(BLable);
            }
            else if (reportMode == "CLC" || reportMode == "CWC")
            {
                this.MainForm.ThirdLeft.Items.Add(BLable);
            }

            // Only CLC and CWC get a product label; UpdateLable relies on this.
            if (reportMode == "CLC" || reportMode == "CWC")
            {
                // Named "PLable" so UpdateLable can find it.
                TextLabel PLable = new TextLabel();
                PLable.Text = "";
                PLable.Label = "商品:";
                PLable.Width = 150;
                PLable.Name = "PLable";
                this.MainForm.Controls.Add(PLable);

                this.MainForm.ThirdLeft.Items.Add(PLable);
            }
            #endregion

            // One filter drop-down serves all modes; its items and placement depend on the mode.
            DropDownEdit Filter = new DropDownEdit();
            Filter.Label = "过滤";
            Filter.Name = "Filter";
            Filter.SelectedIndex = 0;
            Filter.DropDownStyle = DropDownStyle.DropDownList;
            // DoFilterChange stores the selected index as "filter" and reloads the page.
            Filter.Change += new EventHandler(this.DoFilterChange);
            Filter.Width = 150;



            // CKC and CLC offer show all / hide zero-quantity / only zero-quantity (0, 1, 2). CWC
            // offers show all / hide red-reversed bills (0, 1).
            switch (reportMode)
            {
                case "CKC":
                    // Item Values equal their positions, which DoFilterChange depends on.
                    ListItem showall = new ListItem();
                    showall.Text = "全部显示";
                    showall.Value = 0;
                    Filter.Items.Add(showall);
                    ListItem uneq0 = new ListItem();
                    uneq0.Text = "不显示数量为0的行";
                    uneq0.Value = 1;
                    Filter.Items.Add(uneq0);
                    ListItem eq0 = new ListItem();
                    eq0.Text = "只显示数量为0的行";
                    eq0.Value = 2;
                    Filter.Items.Add(eq0);

                    // The preselection mirrors Initialize: a CKC list page starts at 1, a summary
                    // page at 0.
                    if (reportFlag == 0)
                    {
                        Filter.SelectedIndex = 0;
                    }
                    else
                    { 
                        // Index 1 hides zero-quantity rows.
                        Filter.SelectedIndex = 1;
                    }
                    // CKC places the filter in the second row's right region; CLC and CWC use the
                    // third row's right region.
                    this.MainForm.Controls.Add(Filter);
                    this.MainForm.SecongRight.Items.Add(Filter);
                    break;
                case "CLC":
                    ListItem showall1 = new ListItem();
                    showall1.Text = "全部显示";
                    showall1.Value = 0;
                    Filter.Items.Add(showall1);
                    ListItem uneq01 = new ListItem();
                    uneq01.Text = "不显示数量为0的行";
                    uneq01.Value = 1;
                    Filter.Items.Add(uneq01);
                    ListItem eq01 = new ListItem();
                    eq01.Text = "只显示数量为0的行";
                    eq01.Value = 2;
                    Filter.Items.Add(eq01);

                    // Both branches give 0, so CLC always starts at show all, matching Initialize.
                    Filter.SelectedIndex = reportFlag == 0 ? 0 : 0;
                    this.MainForm.Controls.Add(Filter);
                    this.MainForm.ThirdRight.Items.Add(Filter);
                    break;
                // CWC's filter has no preselection step here and keeps the initial index 0.
                case "CWC":
                    ListItem showallCWC = new ListItem();
                    showallCWC.Text = "全部显示";
                    showallCWC.Value = 0;
                    Filter.Items.Add(showallCWC);
                    ListItem nohcCWC = new ListItem();
                    nohcCWC.Text = "不显示红冲单据";
                    nohcCWC.Value = 1;
                    Filter.Items.Add(nohcCWC);

                    // CWC uses the third row's right region, like CLC.
                    this.MainForm.Controls.Add(Filter);
                    this.MainForm.ThirdRight.Items.Add(Filter);
                    break;
                default:
                    break;
            }
            
            #region 底部按钮

            // The condition query button exists only in summary form; the Ini* methods null-check
            // it for that reason.
            if (!isList)
            {

                // Named "ConditionQuery" so the Ini* methods can find and hide it.
                GraspButton ConditionQuery = new GraspButton();
                ConditionQuery.Text = "查询条件";
                ConditionQuery.Name = "ConditionQuery";
                ConditionQuery.Click += new EventHandler(this.DoConditionQuery);
                this.MainForm.Controls.Add(ConditionQuery);
                this.MainForm.BottomLeft.Items.Add(ConditionQuery);

            }

            // Partner choice, ledger and bill-viewer buttons are always created; each mode's Ini*
            // method hides the ones it does not use.
            GraspButton ChooseBtype = new GraspButton();
            ChooseBtype.Text = "选择单位";
            ChooseBtype.Name = "ChooseBtype";
            ChooseBtype.Click += new EventHandler(this.DoChooseBtype);
            this.MainForm.Controls.Add(ChooseBtype);
            this.MainForm.BottomLeft.Items.Add(ChooseBtype);

            // The ledger button opens DoDetail, which applies its own row and rights checks.
            GraspButton Detail = new GraspButton();
            Detail.Text = "明细账本";
            Detail.Name = "Detail";
            Detail.Click += new EventHandler(this.DoDetail);
            this.MainForm.Controls.Add(Detail);
            this.MainForm.BottomLeft.Items.Add(Detail);

            //查看单据
            GraspButton ViewBill = new GraspButton();
            // The bill viewer opens the selected row's document through DoViewBill.
            ViewBill.Text = "查看单据";
            ViewBill.Name = "ViewBill";
            ViewBill.Click += new EventHandler(this.DoViewBill);
            this.MainForm.Controls.Add(ViewBill);
            this.MainForm.BottomLeft.Items.Add(ViewBill);

            // The list button is also summary-only, so a list page cannot open another list.
            if (!isList)
            {
                // Named "ToList" so the Ini* methods can find and hide it.
                GraspButton toList = new GraspButton();
                toList.Text = "列表";
                toList.Name = "ToList";
                toList.Click += new EventHandler(this.DoToList);
                this.MainForm.Controls.Add(toList);
                this.MainForm.BottomLeft.Items.Add(toList);
                // In summary form the base-info tree browses the "ptypenoserver" type.
                MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
            }
            #endregion
            // Copies the form title into the page-title control at this point.
            this.MainForm.PageTitle.Text = this.Form.Title;
            //是否显示树
            this.MainForm.BaseInfoTreeSpacer.IsVisible = false;
            // The tree and its spacer start hidden; IsShowTree decides visibility on each bind.
            this.MainForm.BaseInfoTreeView.IsVisible=false;

            //是否可以查看列合计
            this.MainForm.Grid.ShowFooter = true;
            //指定树字段，它也是服务器方法的一个参数;业务查询服务器方法必需参数
            this.MainForm.Grid.ParentIdParam = "ptypeid";
            // 除开返回按钮以外的一个树节点类型,供系统库存查询分析时使用
            this.MainForm.Grid.TypeIdField = "ptypeid";
            //显示返回按钮
            ReportCommon.ForBack(MainForm,true,"","");
            // 新加载表格之前
            this.MainForm.Grid.BeforeDataBind += new EventHandler(this.DoBeforeBind);
            //双击
            this.MainForm.Grid.RowDoubleClick += new EventHandler(this.DoRowDoubleClick);
            //表格载入完成
            this.MainForm.Grid.Loaded += new RoutedEventHandler(this.DoLoaded);

            // Runs after every button exists, since each Ini* method looks buttons up by name to
            // hide them and sets the form title.
            switch (this.reportMode)
            {
                case "CKC":
                    IniCKCGridData();
                    break;
                case "CLC":
                    IniCLCGridData();
                    break;
                case "CWC":
                    IniCWCGridData();
                    break;
                default:
                    break;
            }
        }
    }
}
