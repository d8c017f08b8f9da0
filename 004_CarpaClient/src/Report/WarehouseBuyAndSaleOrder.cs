/*
 * Builds a warehouse-level ranking report page with two modes, purchase or sales, chosen by the
 * "typeMode" page parameter, and two layouts, tree or flat list, chosen by "treeOrList". InitPage
 * sets the title, adds the bottom buttons and wires the grid events. AppendGridColumns builds the
 * columns for the active mode, and the BeforeDataBind handler masks money columns the user has no
 * right to browse. Buttons and double-click open follow-up pages: a condition dialog, a list
 * picker, a detail ledger and a goods ranking. Each one copies PageParams and the selected row's
 * warehouse id into the new page's parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient.Common;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaClient.Reportp;
using CarpaServer.Report.Proxy;

using EntityProxy = CarpaServer.Report.Proxy;
using InputMode = CarpaClientScheme.Input.InputMode;

namespace CarpaClient.Report
{    public class WarehouseBuyAndSaleOrder : ReportPage<EntityProxy::BuyAndSaleOrderServiceProxy>
    {
        /// <summary>
        /// Purchase mode holds only when "typeMode" is exactly KtypeBuyOrder; any other value, such
        /// as BuyOrder, yields sales mode.
        /// </summary>
        private bool isBuyMode
        {
            get
            {
                if (PageParams.GetValue<TypeMode>("typeMode") != TypeMode.KtypeBuyOrder)
                {
                    return false;
                }
                return true;                
            }
        }
        /// <summary>
        /// Returns the rights id used by the base page, choosing between a purchase value and a
        /// sales value by mode.
        /// </summary>
        public override int Limit()
        {
            int result = isBuyMode ? 349 : 228;
            return result;
        }

        public override string HelpFileName()
        {            
            // The local isTree is true when "treeOrList" is List, which defaults to Tree when
            // absent, so the list-layout branches below run with isTree true.
            bool isTree = PageParams.GetValue<CarpaServer.Common.Proxy.TreeOrList>("treeOrList", CarpaServer.Common.Proxy.TreeOrList.Tree) == CarpaServer.Common.Proxy.TreeOrList.List ? true : false;
            // In list layout the help topic is a fixed name for each mode; in tree layout it falls
            // back to the form title set in InitPage.
            if (isTree && isBuyMode)
            {
                return "仓库进货排行榜";
            }
            else if (isTree && !isBuyMode)
            {   
                return "仓库销售排行列表";
            }
            else 
            {  
                return this.MainForm.Title; 
            }
        }
        public override void Initialize()
        {
            base.Initialize();
            // Uses the same List test as HelpFileName; only the sales list layout gets a renamed
            // print report.
            bool isTree = PageParams.GetValue<CarpaServer.Common.Proxy.TreeOrList>("treeOrList", CarpaServer.Common.Proxy.TreeOrList.Tree) == CarpaServer.Common.Proxy.TreeOrList.List ? true : false;
            if (isTree && !isBuyMode)
            {
                this.MainForm.PrintReport.ReportName = "仓库销售排行列表";
            }
            // MainAction.isTree is set true for the tree layout, the inverse of the local flag.
            MainAction.isTree = !isTree ? true : false;
            // The grid config id is picked from four values, one per layout/mode pair, so saved
            // column settings stay separate for each combination.
            MainForm.Grid.ConfigID = isTree ? (isBuyMode ? 668 : 550) : (isBuyMode ? 662 : 227);            
        }
        protected override IList<Column> AppendGridColumns()
        {
            // Runs Initialize, and through it the base Initialize, before the columns are built,
            // so the grid ConfigID matches the current parameters.
            Initialize();
            IList<Column> columns = new List<Column>();
            // The warehouse code/name column keyed by ktypeid comes first; ktypeid is also the
            // tree parent key set in InitPage.
            columns.Add(HHColumn.KtypeColumn("kusercode,kfullname","","ktypeid",true,true,"*@#$%8",false));
            columns.Add(HHColumn.QtyColumn(isBuyMode ? "进货数量" : "销售数量", "qty", true, true));
            // The total pieces column is shown only when SysData.TraDevVersion is 2.
            columns.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2 ? true : false, true));
            columns.Add(HHColumn.QtyColumn("其中赠送量", "presentqty", true, true));
            columns.Add(HHColumn.TotalColumn("赠品零售额", "retailtotal", true, true));
            // The pre-discount unit price column is added only in the purchase list layout.
            if (PageParams.GetValue<CarpaServer.Common.Proxy.TreeOrList>("treeOrList", CarpaServer.Common.Proxy.TreeOrList.Tree) == CarpaServer.Common.Proxy.TreeOrList.List && isBuyMode)
            {
                columns.Add(HHColumn.ExpressionNumberColumn("折前单价", "price", "total/qty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
            }
            columns.Add(HHColumn.TotalColumn("折前金额", "total", true, true));
            // Expression columns derive their value from other fields. With total 100 and
            // discounttotal 90, the discount shows 10. The divisions by qty give unit prices, such
            // as 90/3 = 30.
            columns.Add(HHColumn.ExpressionNumberColumn("折扣金额", "discount", "total-discounttotal", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right));
            columns.Add(HHColumn.ExpressionNumberColumn("折后单价", "discountPrice", "discounttotal/qty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
            columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            columns.Add(HHColumn.ExpressionNumberColumn("税后单价", "taxprice", "tax_total/qty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
            columns.Add(HHColumn.TotalColumn("税额", "TaxTotal", true, true));
            columns.Add(HHColumn.TotalColumn("价税合计", "tax_total", true, true));
          
            // Purchase and sales each append their own trailing columns. Both define "proportion"
            // and "sideqty"; sales also adds the cost and profit fields that CheckLimit masks.
            if (isBuyMode)
            {
                columns.Add(HHColumn.ExpressionNumberColumn("入库单价", "inprice", "intotal/qty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
                columns.Add(HHColumn.TotalColumn("入库金额", "intotal", true, true));
                columns.Add(HHColumn.CentRateColumn("进货比重(%)", "proportion", true, true));
                columns.Add(HHColumn.TotalColumn("运费", "feetotal", true, true));
                // sonnum has an empty caption and a false visibility flag; DoShowList and
                // DoGridDoubleClick read it to tell whether a warehouse has children.
                columns.Add(HHColumn.QtyColumn("", "sonnum", false, true));
                columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1 ? true : false, true)); 
            }
            else
            {
                columns.Add(HHColumn.ExpressionNumberColumn("成本单价", "costprice", "costtotal/qty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
                columns.Add(HHColumn.TotalColumn("成本金额", "costtotal", true, true));
                columns.Add(HHColumn.TotalColumn("销售运费", "feetotal", true, true));
                // Gross profit is discounttotal minus costtotal minus feetotal, e.g. 100 - 60 - 5
                // = 35. The rate column divides that by discounttotal, giving 35/100*100 = 35.
                columns.Add(HHColumn.ExpressionNumberColumn("毛利", "grossprofit", "discounttotal-costtotal-feetotal", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right));
                columns.Add(HHColumn.ExpressionNumberColumn("毛利率(%)", "grossprofitrate", "grossprofit/discounttotal*100", DitDefInfo.DitcentRate, "centrate", true, false, true, System.Windows.HorizontalAlignment.Right));               
                columns.Add(HHColumn.CentRateColumn("销售比重(%)", "proportion", true, true));
                columns.Add(HHColumn.CentRateColumn("利润比重(%)", "profitsproportion", true, true));
                columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1 ? true : false, true)); 
            }
            return columns;
        }
        /// <summary>
        /// Opens the query-condition dialog. On OK, its result overwrites matching PageParams, the
        /// tree is refreshed and the grid reloads the same page, then the earlier row is selected
        /// again.
        /// </summary>
        void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction pageAction = new InputBasePageAction();
            pageAction.Form.Ptype.ModeName = "pnoserver";
            InputMode inputMode = new InputMode();
            inputMode.DataMode = InputDataMode.Detail;
            inputMode.Units.Add(InputUnit.Rtype);
            inputMode.Units.Add(InputUnit.Ktype);
            inputMode.Units.Add(InputUnit.Ztype);
            inputMode.Units.Add(InputUnit.Dtype);
            // Sales mode also offers the Ptype unit in the dialog and among its labels.
            if (!isBuyMode)
            {                
                inputMode.Units.Add(InputUnit.Ptype);    
            }
            inputMode.Lable.Add(InputUnit.Sliptype);
            inputMode.Lable.Add(InputUnit.Ktype); inputMode.Lable.Add(InputUnit.Ztype); inputMode.Lable.Add(InputUnit.Dtype);inputMode.Lable.Add(InputUnit.Begindate);
            inputMode.Lable.Add(InputUnit.Rtype);
            //添加品牌
            if (!isBuyMode)
            {
                inputMode.Lable.Add(InputUnit.Ptype);
            }
            inputMode.BillMode = isBuyMode ? InputBillMode.Buy : InputBillMode.Sale;
            // The dialog reads its configuration from its "mode" page parameter.
            pageAction.PageParams["mode"] = inputMode;

            pageAction.Form.Ok += (sender1, e1) =>
            {
                IHashObject result = pageAction.result;
                result.CopyTo(PageParams);
                //刷新树
                ReportCommon.RefreshTree(MainForm, false, "", "");                
                // Row and page index are captured before the refresh so the callback can restore
                // the selection after the reload.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                MainAction.UpdateLable(result);
            };
            pageAction.ExecuteModal();
        }
        /// <summary>
        /// Opens the detail ledger for the selected row if one is selected; unlike double-click, it
        /// does not check sonnum.
        /// </summary>
        void DoDetail(object sender, EventArgs e)
        {
            // Row data is read before the -1 check, but GetBuyMemoB runs only when a row is
            // selected.
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1)
            { return; }
            GetBuyMemoB(data);
        }
        /// <summary>
        /// Asks whether to list all warehouses (index 0) or the selected warehouse's children
        /// (index 1), then opens a new list-layout instance of this page.
        /// </summary>
        void DoShowList(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
                return; 
            GetListStyleAction pageAction = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1)
            { return; }
            // The picker receives the selected warehouse's full name, looked up in the ktype
            // base-info cache.
            pageAction.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype",data["ktypeid"].ToString(),"kfullname");
            pageAction.Form.Ok += (sender1, e1) =>
            {
                int result = pageAction.Form.ListStyle.SelectedIndex;
                // When sonnum is 0 or less and choice 1 is picked, the picker is closed and the
                // error message is reported.
                if (data.GetValue<int>("sonnum") <= 0 && result == 1)
                {
                    pageAction.Form.Close();
                    UIUtils.CheckError(true, "只能对一类仓库进行列表!");
                }
                WarehouseBuyAndSaleOrder ws = new WarehouseBuyAndSaleOrder();
                // The new page starts from a copy of the current parameters, so dates and voucher
                // filters carry over; only the layout, filter and warehouse fields are replaced.
                PageParams.CopyTo(ws.PageParams);
                ws.PageParams["treeOrList"] = CarpaServer.Common.Proxy.TreeOrList.List;
                ws.PageParams["filter"] = 0;
                // Choice 0 uses the all-warehouse id "00000" with its matching name; choice 1 uses
                // the selected row's id and name.
                ws.PageParams["ktypeid"] = result==0? "00000" : data["ktypeid"];
                ws.PageParams["kfullname"] = result == 0 ? "全部仓库" : AppUtilsClient.GetBaseInfoCacheKeyValue("ktype",data["ktypeid"].ToString(),"kfullname");
                ws.ExecuteMDI();
            };
            pageAction.ExecuteModal();
        }
        /// <summary>
        /// Double-click opens the ledger only for rows whose sonnum is 0 or missing; other rows do
        /// nothing here.
        /// </summary>
        void DoGridDoubleClick(object sender, EventArgs e)
        {
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1)
            { return; }
            if (data.GetValue<int>("sonnum", 0) == 0)
            {
                GetBuyMemoB(data);             
            }         
        }

        /// <summary>
        /// Builds the parameters for the detail-ledger page from the report's PageParams and the
        /// row's warehouse fields, after checking that a row is selected and that the browse right
        /// is granted.
        /// </summary>
        void GetBuyMemoB(IHashObject data)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
                return;
            //检测权限
            if (!LimitUtils.Limit(314, CarpaServer.Common.Proxy.OperatorLimit.Browse, 1))
                return;
            GetDlyMemo pageAction = new GetDlyMemo();
            IHashObject data2 = new HashObject();
            // Missing voucher type filters default to -1, and missing base ids below default to
            // "00000".
            data2["firstVchType"] = PageParams.GetValue<int>("firstVchType", -1);
            data2["secondVchType"] = PageParams.GetValue<int>("secondVchType", -1);
            data2["thirdVchType"] = PageParams.GetValue<int>("thirdVchType", -1);
            data2["fourthVchType"] = PageParams.GetValue<int>("fourthVchType", -1);
            data2["fifthVchType"] = PageParams.GetValue<int>("fifthVchType", -1);
            data2["sixVchType"] = PageParams.GetValue<int>("sixVchType", -1);
            data2["sevenVchType"] = PageParams.GetValue<int>("sevenVchType", -1);
            data2["eightVchType"] = PageParams.GetValue<int>("eightVchType", -1);
            data2["vchtype"] = "0";
            data2["atypeid"] = "0000400001";
            data2["ptypeid"] = PageParams.GetValue<string>("ptypeid", "00000");
            data2["btypeid"] = PageParams.GetValue<string>("btypeid", "00000");
            data2["etypeid"] = PageParams.GetValue<string>("etypeid", "00000");
            // Only ktypeid, kwtypeid and sltypeid come from the clicked row; everything else comes
            // from page parameters or fixed values.
            data2["ktypeid"] = data.GetValue<string>("ktypeid", "00000");
            data2["kwtypeid"] = data.GetValue<string>("kwtypeid", "00000");
            data2["dtypeid"] = PageParams.GetValue<string>("dtypeid", "00000");
            data2["begindate"] = PageParams.GetValue<string>("begindate");
            data2["enddate"] = PageParams.GetValue<string>("enddate");
            data2["ztypeid"] = "00000";
            data2["ktypeid2"] = "00000";
            data2["sltypeid"] = data.GetValue<string>("sltypeid","");
            // Sales mode replaces atypeid and adds Period.
            if (!isBuyMode)
            {
                data2["mode"] = PageParams.GetValue<string>("mode");               
                data2["atypeid"] = "0000300001";
                data2["Period"] = "2";            
            }
            data2["operator"] = UserInfo.UserID;
            data2["mode"] = PageParams.GetValue<string>("mode");
            data2["typeMode"] = PageParams.GetValue<TypeMode>("typeMode");
            // data2 is copied into the ledger page's PageParams once fully built; datemode and
            // lable are then set directly on that page.
            data2.CopyTo(pageAction.PageParams);
            //是否带明细
            pageAction.PageParams["datemode"] = InputDataMode.Detail;
            List<InputUnit> lable = new List<InputUnit>();
            lable.Add(InputUnit.Sliptype);
            pageAction.PageParams["lable"] = lable;
            pageAction.ExecuteMDI();       
        }
        /// <summary>
        /// Runs before each grid bind, so masking and the tree board follow the current parameters.
        /// </summary>
        void DoBeforDataBind(object sender, EventArgs e)
        {
            CheckLimit();
            IsShowTree();
        }

        /// <summary>
        /// Masks column values through ReportCommon.ReplaceToMack according to two browse rights.
        /// The first covers price and amount fields for each mode. The second, checked only in
        /// sales mode, covers sales amounts and profit fields, so a sales user lacking both rights
        /// gets both sets masked.
        /// </summary>
        void CheckLimit()
        {
            //采购入库的检测限权
            if (LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.Browse, 0) == false)
            {
                if (isBuyMode)
                {
                    CarpaClient.Common.ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "inprice", "total", "intotal", "buyprice", "price", "discount", "discountPrice", "discounttotal", "taxprice", "tax_total", "taxtotal", "feetotal" });
                }
                else
                {
                    CarpaClient.Common.ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "costprice", "costtotal", "grossprofit", "grossprofitrate" });
                }
            }
            //主营进销存排行榜的限权
            if (!isBuyMode)
            {
                if (LimitUtils.Limit(846, CarpaServer.Common.Proxy.OperatorLimit.Browse, 0) == false)
                {
                    CarpaClient.Common.ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "retailtotal", "total", "price", "discount", "discountPrice", "discounttotal", "taxprice", "tax_total", "taxtotal", "afteryhtotal", "grossprofit", "grossprofitrate", "proportion", "profitsproportion" });               
                }
            }
        }
        /// <summary>
        /// Here isTree also requires the key to exist; a missing "treeOrList" counts as tree
        /// layout, so the board is shown.
        /// </summary>
        public override void IsShowTree()
        {            
            bool isTree = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<CarpaServer.Common.Proxy.TreeOrList>("treeOrList") == CarpaServer.Common.Proxy.TreeOrList.List ? true : false;
            CarpaClient.Common.ReportCommon.IsShowBoard(MainForm, !isTree);
        }
        /// <summary>
        /// Sets the title from mode and layout, adds buttons and wires the grid events. The
        /// condition-query, list and goods-ranking buttons, the buy-type and filter controls, and
        /// the ktype tree are added only in tree layout; the detail button is added in both
        /// layouts.
        /// </summary>
        protected override void InitPage()
        {
            bool isTree = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<CarpaServer.Common.Proxy.TreeOrList>("treeOrList") == CarpaServer.Common.Proxy.TreeOrList.List? true : false;
            Form.Title = isBuyMode ? (isTree ? "仓库进货排行榜列表" : "仓库进货排行榜") : (isTree ? "仓库销售排行榜列表" : "仓库销售排行榜");
            this.MainForm.PageTitle.Text = Form.Title;
            if (!isTree)
            {
                CarpaClient.Common.ReportCommon.GetBuyType(this.MainForm,isBuyMode);
                CarpaClient.Common.ReportCommon.GetFilter(this.MainForm);
                GraspControls.GraspButton otherbtn = new GraspControls.GraspButton() { Text = "查询条件", Name = "ConditionQuery" };
                otherbtn.Click += new EventHandler(DoConditionQuery);
                MainForm.Controls.Add(otherbtn);
                MainForm.BottomLeft.Items.Add(otherbtn);
            }

            GraspControls.GraspButton DetailBtn = new GraspControls.GraspButton() { Text = "明细账本", Name = "Detail" };
            DetailBtn.Click += new EventHandler(DoDetail);
            MainForm.Controls.Add(DetailBtn);
            MainForm.BottomLeft.Items.Add(DetailBtn);

            // The grid uses ktypeid both as the parent id parameter and as the type id field.
            MainForm.Grid.ParentIdParam = "ktypeid";
            MainForm.Grid.TypeIdField = "ktypeid";

            if (!isTree)
            {
                GraspControls.GraspButton otherbtn2 = new GraspControls.GraspButton() { Text = "列表", Name = "ShowList" };
                otherbtn2.Click += new EventHandler(DoShowList);
                MainForm.Controls.Add(otherbtn2);
                MainForm.BottomLeft.Items.Add(otherbtn2);

                MainForm.BaseInfoTreeView.TypeName = "ktype";
                ReportCommon.ForBack(MainForm, false, "", ""); //去掉第一个节点

                GraspControls.GraspButton othernerbtn = new GraspControls.GraspButton() { Text = isBuyMode ? "商品进货排行榜" : "商品销售排行榜", Name = "btnBuyOrSaleOrder" };
                othernerbtn.Click += new EventHandler(DoShowBuyOrSaleOrder);
                MainForm.Controls.Add(othernerbtn);
                MainForm.BottomLeft.Items.Add(othernerbtn);

            }
            MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforDataBind);
        }
        /// <summary>
        /// Opens the goods ranking page for the selected warehouse, after a row check and a
        /// browse-right check that depends on the mode.
        /// </summary>
        void DoShowBuyOrSaleOrder(object sender,EventArgs e)
        {
            //限权
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
                return;
            if (isBuyMode)
            {
                if (!LimitUtils.Limit(344, CarpaServer.Common.Proxy.OperatorLimit.Browse, 1))
                    return;
            }
            else
            {
                if(!LimitUtils.Limit(223, CarpaServer.Common.Proxy.OperatorLimit.Browse, 1))
                    return;
            }  
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1)
            { return; }
            string kutpeid  = data.GetValue<string>("ktypeid");
            // Only the dates, seven voucher-type filters and the warehouse id are carried over.
            // The other ids reset to "00000", incltax is 0 and mode is "p".
            IHashObject data2 = new HashObject();
            data2["btypeid"] = "00000";
            data2["etypeid"] = "00000";
            data2["ptypeid"] = "00000";
            data2["ktypeid"] = kutpeid;
            data2["rtypeid"] = "00000";
            data2["dtypeid"] = "00000";
            data2["incltax"] = 0;
            data2["mode"] = "p";
            data2["operator"] = UserInfo.UserID;
            data2["begindate"] = PageParams.GetValue<string>("begindate");
            data2["enddate"] = PageParams.GetValue<string>("enddate");
                        

            data2["firstVchType"] = PageParams.GetValue<int>("firstVchType", -1);
            data2["secondVchType"] = PageParams.GetValue<int>("secondVchType", -1);
            data2["thirdVchType"] = PageParams.GetValue<int>("thirdVchType", -1);
            data2["fourthVchType"] = PageParams.GetValue<int>("fourthVchType", -1);
            data2["fifthVchType"] = PageParams.GetValue<int>("fifthVchType", -1);
            data2["sixVchType"] = PageParams.GetValue<int>("sixVchType", -1);
            data2["sevenVchType"] = PageParams.GetValue<int>("sevenVchType", -1);
            
            
            // The goods page gets BuyOrder or SaleOrder, not the Ktype value this page tests for.
            if (isBuyMode)
            {
                data2["typeMode"] = TypeMode.BuyOrder;
            }
            else
            {
                data2["typeMode"] = TypeMode.SaleOrder;
            }
            
            // data2 becomes the whole PageParams of the new page rather than being copied into it.
            new GoodsBuyAndSaleOrder() { PageParams = data2 }.ExecuteMDI();
        }

    }
}
