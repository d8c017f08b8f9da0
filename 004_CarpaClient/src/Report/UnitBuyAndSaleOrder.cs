/*
 * Shows a ranking of trading units by purchases or by sales: `typeMode` in PageParams picks the
 * buy or sale variant, and `treeOrList` picks the tree view or the list view. InitPage builds the
 * titles, buttons and labels and hooks the grid events. Initialize and AppendGridColumns set the
 * grid config and columns. Before each data bind, DoBeforDataBind masks columns the operator may
 * not see. The button handlers all read the shared PageParams and open a follow-up page: the
 * condition dialog, the detail ledger (GetDlyMemo), a list-mode copy of this report, or the goods
 * ranking (GoodsBuyAndSaleOrder).
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using GraspControls;

using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClient.Reportp;

using CarpaServer.Common.Proxy;
using CarpaServer.Report.Proxy;

namespace CarpaClient.Report
{
    /// <summary>
    /// ============================================ 
    /// 类型 : 单位进销排行榜(从汇总转过来)
    /// 状态 : 最新
    /// 修复 : 2011-01-20
    /// ============================================ 
    /// </summary>
    public class UnitBuyAndSaleOrder : ReportPage<BuyAndSaleOrderServiceProxy>
    {
        //是否是进销统计报表:是进货为true
        private bool isBuyMode
        {
            // Read from PageParams on every access. It is true only for TypeMode.BuyC, so any
            // other typeMode value gives the sale columns, buttons and permissions.
            get { return PageParams.GetValue<TypeMode>("typeMode")==TypeMode.BuyC ? true : false ; }
        }
        //是否是菜单调用:菜单调用为true
        private bool isMenuCall
        {
            // True only when the parameter is the string "1". DoShowList sets it on the child
            // report it opens, so such pages skip the filter labels and send label updates through
            // MainAction.
            get { return PageParams.GetValue<string>("isMenuCall") == "1" ? true : false; }
        }

        public override int Limit()
        {
            // The permission ID depends only on the mode: 346 for buy, 225 for sale.
            int isLimit = isBuyMode ? 346 : 225;
            return isLimit;
        }

        public override string HelpFileName()
        {
            // isTree is true when treeOrList is List, and Tree is assumed when the key is absent.
            // So the two topic names apply to list pages, and tree pages fall back to the form
            // title.
            bool isTree = (PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) == TreeOrList.List);
            if (isTree && isBuyMode ) return "单位进货排行榜";
            if (isTree && !isBuyMode ) return "客户销售排行列表";
            return MainForm.Title;
        }

        public override void Initialize()
        {
            // base.Initialize runs first, then the print name, MainAction.isTree and the grid
            // ConfigID are set from the two flags. Example: list mode with sale gives the renamed
            // print title, MainAction.isTree false and ConfigID 548; tree mode with buy gives
            // ConfigID 658.
            base.Initialize();
            
            bool isTree = (PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) == TreeOrList.List);
            if (isTree && !isBuyMode)
            {//单位销售排行树列表,打印标题要改
                MainForm.PrintReport.ReportName = "单位销售排行列表";
            }
            //菜单调用,左侧按钮不能选择
            this.MainAction.isTree = !isTree;
            //配置ID
            this.MainForm.Grid.ConfigID =isTree? (isBuyMode ? 664 : 548) : (isBuyMode ? 658 : 225);
        }
        /// <summary>
        /// 列展示
        /// </summary>
        /// <returns></returns>
        protected override IList<Column> AppendGridColumns()
        {
            // Initialize, including base.Initialize, runs again here, so the config ID and print
            // name follow the PageParams current when the columns are built.
            this.Initialize();
            // Shared columns come first, then the branch for the mode. Field names such as
            // "yhtotal", "costtotal" and "proportion" must match the names that HidePrivilege and
            // CheckLimit mask. The pgholinqty and sideqty columns pass a flag that depends on
            // SysData.TraDevVersion being 2 or 1.
            IList<Column> listColumn = new List<Column>();
            //往来单位
            listColumn.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8"));
            //进货量(销售量)
            listColumn.Add(HHColumn.QtyColumn(isBuyMode ? "进货数量" : "销售数量", "qty", true, true));
            //总件数
            listColumn.Add(HHColumn.QtyColumn("总件数", "pgholinqty", (SysData.TraDevVersion == 2 ? true : false), true));
            //赠送量
            listColumn.Add(HHColumn.QtyColumn("其中赠送量", "presentqty", true, true));
            //赠品零售额
            listColumn.Add(HHColumn.TotalColumn("赠品零售额", "retailtotal", true, true));

            //折前单价,只有树列表时显示
            if (PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) == TreeOrList.List &&isBuyMode )
            {
                // The pre-discount price is added only for list pages in buy mode and is computed
                // as total/qty. Example: total 500 and qty 20 show 25.
                listColumn.Add(HHColumn.ExpressionNumberColumn("折前单价", "price", "total/qty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
            }
            //折前总额
            listColumn.Add(HHColumn.TotalColumn("折前金额", "total", true, true));
            //折扣金额
            listColumn.Add(HHColumn.ExpressionNumberColumn("折扣金额", "discount", "total-discounttotal", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right));
            //折后单价
            listColumn.Add(HHColumn.ExpressionNumberColumn("折后单价", "discountPrice", "discounttotal/qty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
            //折后金额
            listColumn.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            //税后单价
            listColumn.Add(HHColumn.ExpressionNumberColumn("税后单价", "taxprice", "tax_total/qty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
            //税额
            listColumn.Add(HHColumn.TotalColumn("税额", "TaxTotal", true, true));
            //价税合计
            listColumn.Add(HHColumn.TotalColumn("价税合计", "tax_total", true, true));
            //优惠
            listColumn.Add(HHColumn.TotalColumn("优惠", "yhtotal", true, true));
            //优惠后金额
            listColumn.Add(HHColumn.ExpressionNumberColumn("优惠后金额", "afteryhtotal", "tax_total-yhtotal", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right));
            //判断是进货还是销售
            if (isBuyMode)
            {
                //入库单价
                listColumn.Add(HHColumn.ExpressionNumberColumn("入库单价", "inprice", "intotal/qty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
                //入库金额
                listColumn.Add(HHColumn.TotalColumn("入库金额", "intotal", true, true));
                //进货比重(%)
                listColumn.Add(HHColumn.CentRateColumn("进货比重(%)", "proportion", true, true));
                //运费
                listColumn.Add(HHColumn.TotalColumn("运费", "feetotal", true, true));
                //序列间隔数，用于检测表格上下移动时跳过的行数
                listColumn.Add(HHColumn.QtyColumn("", "sonnum", false, true));//序列间隔数，主要用于DrillColumn点击单位表格上下鍵移动经过该行弹出列表--2011-01-27
                //副单位数量
                listColumn.Add(HHColumn.QtyColumn("副单位数量", "sideqty", (SysData.TraDevVersion == 1 ? true : false), true));
            }
            else//销售：单位销售排行榜
            {
                //成本单价
                listColumn.Add(HHColumn.ExpressionNumberColumn("成本单价", "costprice", "costtotal/qty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
                //成本金额
                listColumn.Add(HHColumn.TotalColumn("成本金额", "costtotal", true, true));
                //销售运费
                listColumn.Add(HHColumn.TotalColumn("销售运费", "feetotal", true, true));
                //毛利
                listColumn.Add(HHColumn.ExpressionNumberColumn("毛利", "grossprofit", "discounttotal-costtotal-feetotal", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right));
                //毛利率(%)
                listColumn.Add(HHColumn.ExpressionNumberColumn("毛利率(%)", "grossprofitrate", "grossprofit/discounttotal*100", DitDefInfo.DitcentRate, "centrate", true, false, true, System.Windows.HorizontalAlignment.Right));
                //销售比重(%)
                listColumn.Add(HHColumn.CentRateColumn("销售比重(%)", "proportion", true, true));
                //利润比重(%)
                listColumn.Add(HHColumn.CentRateColumn("利润比重(%)", "profitsproportion", true, true));
                //副单位数量
                listColumn.Add(HHColumn.QtyColumn("副单位数量", "sideqty", (SysData.TraDevVersion == 1 ? true : false), true));
            }
            // The expression columns are derived from the other fields. discount = total -
            // discounttotal, so 100 and 90 give 10. In sale mode, grossprofit = discounttotal -
            // costtotal - feetotal, so 1000, 700 and 50 give 250, and grossprofitrate =
            // 250/1000*100 = 25.
            return listColumn;
        }
        #region 菜单相关消息
        /// <summary>
        /// 查询按钮单击响应函数
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // Describes the condition dialog: a date range, the unit pickers (EType only for
            // sales) and the label units. Mode also sets whether buy or sale bills come first.
            InputBasePageAction Action = new InputBasePageAction();
            InputMode Mode = new InputMode();
            Mode.DataMode = InputDataMode.DateRange;
            Mode.Units.Add(InputUnit.BType);
            Mode.Units.Add(InputUnit.SumBType);   //加入第二行往来单位[汇总往来单位]
            Mode.Units.Add(InputUnit.DType);
            Mode.Units.Add(InputUnit.PPType);
            if (!isBuyMode ) Mode.Units.Add(InputUnit.EType);//只有销售报表时有内部职员
            Mode.Lable.Add(InputUnit.Filter);
            Mode.Lable.Add(InputUnit.TimeInterval);
            Mode.Lable.Add(InputUnit.SumBType);
            Mode.Lable.Add(InputUnit.DType);
            Mode.Lable.Add(InputUnit.PPType);
            Mode.Lable.Add(InputUnit.BType);
            if (!isBuyMode) Mode.Lable.Add(InputUnit.EType);

            Mode.BillMode = isBuyMode ? InputBillMode.BuyFirst : InputBillMode.SaleFirst;
            //传查询参数到界面显示
            Action.PageParams["mode"] = Mode;
            //查询按钮的时间事件
            Action.Form.Ok += (sender1, e1) =>
            {
                //copy参数
                IHashObject r = Action.result;
                // The dialog result overwrites the matching PageParams keys, so the refresh, the
                // ledger drill-down and the goods ranking all use the new conditions. Afterwards
                // the labels update through MainAction on menu-call pages, because only non-menu
                // pages own the label controls.
                r.CopyTo(PageParams);
                //刷新树
                ReportCommon.RefreshTree(MainForm, false);
                //修改过的点击查询后还可以选中
                int selectRowIndex = MainForm.Grid.SelectedRowIndex;
                // The selected row and page are captured before the refresh. The callback
                // reselects the same row index after RefreshPage reloads the old page, so the
                // cursor stays put.
                int oldpage = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, oldpage, () => { ReportCommon.SelectOldIndex(MainForm.Grid, selectRowIndex); });
                //更新标签
                if (isMenuCall) this.MainAction.UpdateLable(r);
                else this.UpdateLable();
            };
            //条件界面
            Action.ExecuteModal();
        }
        /// <summary>
        /// 明细账本查询点击明细账本弹出查看明细的界面
        /// </summary>
        internal void DoDetail(object sender, EventArgs e)
        {
            IHashObject rowdata = MainForm.Grid.SelectedRowData;

            // The row data is read before the index check. With no selection (index -1), nothing
            // opens.
            if (MainForm.Grid.SelectedRowIndex == -1) return;

            GetBuyMemoB(rowdata);
        }
        ///// <summary>
        ///// 列表按钮单击响应函数--点击列表按钮弹出列表选择单位
        ///// </summary>
        internal void DoShowList(object sender, EventArgs e)
        {
            // Two guards apply: CheckGridRow first, then the explicit -1 index check.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) { return; }
            //查列表按钮
            GetListStyleAction Action = new GetListStyleAction();
            IHashObject rowdata = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1) return;
            // The style dialog shows the selected unit's full name, looked up in the btype cache
            // by the row's btypeid.
            Action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype",
              rowdata["btypeid"].ToString(), "bfullname");
            Action.Form.Ok += (sender1, e1) =>
            {
                int selectIndex = Action.Form.ListStyle.SelectedIndex;
                // Style index 1 lists the units under the selected one, and it is refused when the
                // row's sonnum is zero or less. Index 0 lists all units.
                if (rowdata.GetValue<int>("sonnum") <= 0 && selectIndex == 1)
                {
                    Action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类单位进行列表!");//There are no lower-level units can not listing 
                }
                // Opens a new instance of this same report. It copies the current PageParams, then
                // forces a menu-call list page with filter 0. Example: style 0 gives btypeid
                // "00000" and "全部单位"; style 1 gives the row's btypeid and its cached name.
                UnitBuyAndSaleOrder report = new UnitBuyAndSaleOrder();
                PageParams.CopyTo(report.PageParams);

                report.PageParams["isMenuCall"] = "1";//菜单调用
                report.PageParams["treeOrList"] = TreeOrList.List;//列表
                report.PageParams["filter"] = 0;//选中单位下级往来单位
                report.PageParams["btypeid"] = selectIndex == 0 ? "00000" : rowdata["btypeid"];
                report.PageParams["bfullname"] = selectIndex == 0 ? "全部单位" : AppUtilsClient.GetBaseInfoCacheKeyValue("btype",rowdata["btypeid"].ToString(), "bfullname");//将往来单位名称传过去
                report.ExecuteMDI();
            };
            //选择列表样式
            Action.ExecuteModal();
        }
        /// <summary>
        /// 双击事件
        /// </summary>
        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            IHashObject rowdata = MainForm.Grid.SelectedRowData;

            if (MainForm.Grid.SelectedRowIndex == -1) return;

            // Only rows whose sonnum is 0 open the ledger on double-click, and a missing sonnum
            // counts as 0. Rows with a positive sonnum do nothing here.
            if (rowdata.GetValue<int>("sonnum", 0) == 0)
            {
                GetBuyMemoB(rowdata);
            }
        }
        /// <summary>
        /// Builds the parameters for the GetDlyMemo ledger page. The clicked row supplies btypeid
        /// and sltypeid, and the other filters come from PageParams.
        /// </summary>
        private void GetBuyMemoB(IHashObject data)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) { return; }
            // Stops with no page opened when the operator lacks browse permission 314.
            if (!LimitUtils.Limit(314, OperatorLimit.Browse, true)) return;//无流水账本查看权限
            GetDlyMemo Action = new GetDlyMemo();

            IHashObject para = new HashObject();
            // Each voucher-type filter is copied from PageParams and set to -1 when absent.
            para["firstVchType"] = PageParams.GetValue<int>("firstVchType", -1);
            para["secondVchType"] = PageParams.GetValue<int>("secondVchType", -1);
            para["thirdVchType"] = PageParams.GetValue<int>("thirdVchType", -1);
            para["fourthVchType"] = PageParams.GetValue<int>("fourthVchType", -1);
            para["fifthVchType"] = PageParams.GetValue<int>("fifthVchType", -1);
            para["sixVchType"] = PageParams.GetValue<int>("sixVchType", -1);
            para["sevenVchType"] = PageParams.GetValue<int>("sevenVchType", -1);
            para["eightVchType"] = PageParams.GetValue<int>("eightVchType", -1);
            para["vchtype"] = "0";
            para["atypeid"] = "0000400001";
            // Only the unit comes from the clicked row, falling back to "00000". Product,
            // employee, warehouse, department and brand ids come from PageParams with "00000" as
            // the fallback.
            para["btypeid"] = data.GetValue<string>("btypeid", "00000");
            para["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid"),
              "pfullname");
            para["ptypeid"] = PageParams.GetValue<string>("ptypeid", "00000");
            para["etypeid"] = PageParams.GetValue<string>("etypeid", "00000");
            para["ktypeid"] = PageParams.GetValue<string>("ktypeid", "00000");
            para["kwtypeid"] = PageParams.GetValue<string>("kwtypeid", "00000");
            para["dtypeid"] = PageParams.GetValue<string>("dtypeid", "00000");
            para["pptypeid"] = PageParams.GetValue<string>("pptypeid", "00000");
            para["begindate"] = PageParams.GetValue<string>("begindate");
            para["enddate"] = PageParams.GetValue<string>("enddate");
            para["ztypeid"] = "00000";
            para["ktypeid2"] = "00000";
            para["sltypeid"] = data.GetValue<string>("sltypeid", "");

            // Sale mode overrides mode, atypeid and Period. Buy mode leaves mode unset and keeps
            // the earlier atypeid.
            if (!isBuyMode)
            {
                para["mode"] = "S";
                para["atypeid"] = "0000300001";
                para["Period"] = "2";
            }
            para["operator"] = UserInfo.UserID;
            para["typeMode"] = PageParams.GetValue<TypeMode>("typeMode");
            // The parameter set is copied first, so datemode and lable are added on top of it.
            para.CopyTo(Action.PageParams);

            Action.PageParams["datemode"] = InputDataMode.DateRange;

            // The ledger page shows only the Filter and BType labels.
            List<InputUnit> u = new List<InputUnit>();
            u.Add(InputUnit.Filter);
            u.Add(InputUnit.BType);
            Action.PageParams["lable"] = u;

            Action.ExecuteMDI();
        }
        #endregion 

        #region 初始化界面
        /// <summary>
        /// 控制是否显示树
        /// </summary>
        internal void DoBeforDataBind(object sender, EventArgs e)
        {
            // Runs before each data bind. Board visibility is set first, then the privilege
            // columns are masked, then the permission checks run. Both masking steps can touch
            // yhtotal and afteryhtotal.
            this.IsShowTree();
            HidePrivilege();
            CheckLimit();
        }

        /// <summary>
        /// 不显示优惠和优惠后的列
        /// </summary>
        private void HidePrivilege()
        {
            //替换表格列名并变色
            ReportCommon.ReplaceToGap(MainForm, new string[] { "yhtotal", "afteryhtotal" });
        }
        /// <summary>
        /// 检查各列显示权限
        /// </summary>
        private void CheckLimit()
        {
            // Without browse permission 403, buy mode masks the price and amount columns, and sale
            // mode masks only the cost and gross-profit columns.
            if (!LimitUtils.Limit(403, OperatorLimit.Browse))
            {
                if (isBuyMode)
                {
                    //进货隐藏成本
                    ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "inprice", "total", "intotal", "buyprice", "price", "discount","discountPrice","discounttotal",
                        "taxprice", "tax_total", "taxtotal", "feetotal", "yhtotal", "afteryhtotal" });
                }
                else
                {
                    //销售隐藏成本
                    ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "costprice", "costtotal", "grossprofit", "grossprofitrate" });
                }
            }
            // This check applies only to sales with no permission 846. It can add to the 403
            // masking, since both blocks can run for the same page.
            if (!isBuyMode && !LimitUtils.Limit(846, OperatorLimit.Browse))//联机-销售-零售额-采集出来那一列
            {
                ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "retailtotal", "total", "price", "discount", "discountPrice", "discounttotal",
                    "taxprice", "tax_total", "taxtotal","afteryhtotal" ,"grossprofit","grossprofitrate","proportion","profitsproportion"});
            }
        }
        //列表时不显示单位分类，同时不显示期初期末
        public override void IsShowTree() { ReportCommon.IsShowBoard(MainForm, !(PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List)); }

        protected override void InitPage()
        {
            // isTree is again true for list pages. Example: buy mode on a list page gets
            // "单位进货排行榜列表", and sale mode on a tree page gets "客户销售排行榜".
            bool isTree = (PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) == TreeOrList.List);
            Form.Title = isBuyMode ? (isTree ? "单位进货排行榜列表" : "单位进货排行榜") : (isTree ? "客户销售排行榜列表" : "客户销售排行榜");
            MainForm.PageTitle.Text = Form.Title;//界面上方标题(左侧蓝色标题)
            // Only tree pages get the buy-type selector, the filter options and the
            // condition-query button. List pages opened through DoShowList have none of these.
            if (!isTree)
            {
                ReportCommon.GetBuyType(MainForm, isBuyMode);//获取进货方式
                ReportCommon.GetFilter(MainForm);//明细选项(按单位，按辅助分类，按辅助属性)

                //查询条件
                GraspButton ConditionQuery = new GraspButton();
                ConditionQuery.Text = "查询条件";
                ConditionQuery.Name = "ConditionQuery";
                ConditionQuery.Click += new System.EventHandler(this.DoConditionQuery);
                MainForm.Controls.Add(ConditionQuery);
                MainForm.BottomLeft.Items.Add(ConditionQuery);
            }
            //查询时间
            if (!isMenuCall)
            {
                // These labels exist only on non-menu pages. Their Names must match the
                // FindControl lookups in UpdateLable, which would find nothing on menu-call pages.
                TextLabel TLable = new TextLabel();
                TLable.Text = "";
                TLable.Label = "查询时间:";
                TLable.Width = 180.0;
                TLable.Name = "TLable";
                MainForm.Controls.Add(TLable);
                MainForm.SecondLeft.Items.Add(TLable);//--2010-12-21
                //往来单位
                TextLabel BLable = new TextLabel();
                BLable.Text = "";
                BLable.Label = "往来单位:";
                BLable.Width = 90.0;
                BLable.Name = "BLable";
                MainForm.Controls.Add(BLable);
                MainForm.ThirdLeft.Items.Add(BLable);
                //内部职员
                TextLabel ELable = new TextLabel();
                ELable.Text = "";
                ELable.Label = "内部职员:";
                ELable.Width = 90.0;
                ELable.Name = "ELable";
                MainForm.Controls.Add(ELable);
                MainForm.ThirdLeft.Items.Add(ELable);
                //部门
                TextLabel DLable = new TextLabel();
                DLable.Text = "";
                DLable.Label = "部门:";
                DLable.Width = 90.0;
                DLable.Name = "DLable";
                MainForm.Controls.Add(DLable);
                MainForm.ThirdLeft.Items.Add(DLable);
                //仓库
                TextLabel KLable = new TextLabel();
                KLable.Text = "";
                KLable.Label = "仓库:";
                KLable.Width = 90.0;
                KLable.Name = "KLable";
                MainForm.Controls.Add(KLable);
                MainForm.ThirdLeft.Items.Add(KLable);
                //商品
                TextLabel PLable = new TextLabel();
                PLable.Text = "";
                PLable.Label = "商品:";
                PLable.Width = 90.0;
                PLable.Name = "PLable";
                MainForm.Controls.Add(PLable);
                MainForm.ThirdLeft.Items.Add(PLable);
                //品牌
                TextLabel PPLable = new TextLabel();
                PPLable.Text = "";
                PPLable.Label = "品牌:";
                PPLable.Width = 90.0;
                PPLable.Name = "PPLable";
                MainForm.Controls.Add(PPLable);
                MainForm.ThirdLeft.Items.Add(PPLable);
            }
            //明细账本
            GraspButton Detail = new GraspButton();
            // Every page gets the detail-ledger button.
            Detail.Text = "明细账本";
            Detail.Name = "Detail";
            Detail.Click += new System.EventHandler(this.DoDetail);
            this.MainForm.Controls.Add(Detail);
            this.MainForm.BottomLeft.Items.Add(Detail);

            // The grid links rows by btypeid, the same key every handler reads from the selected
            // row.
            this.MainForm.Grid.ParentIdParam = "btypeid";
            this.MainForm.Grid.TypeIdField = "btypeid";
            if (!isTree)
            {
                //列表
                GraspButton ShowList = new GraspButton();
                // The list button, the btype tree, ForBack and the goods-ranking button are added
                // only to tree pages.
                ShowList.Text = "列表";
                ShowList.Name = "ShowList";
                ShowList.Click += new System.EventHandler(this.DoShowList);
                MainForm.Controls.Add(ShowList);
                MainForm.BottomLeft.Items.Add(ShowList);
                //换树和设置树
                this.MainForm.BaseInfoTreeView.TypeName = "btype";

                ReportCommon.ForBack(MainForm);
                //商品进货(销售)排行榜
                GraspButton btnBuyOrSaleOrder = new GraspButton();
                btnBuyOrSaleOrder.Text = isBuyMode ? "商品进货排行榜" : "商品销售排行榜";
                btnBuyOrSaleOrder.Name = "btnBuyOrSaleOrder";
                btnBuyOrSaleOrder.Click += new System.EventHandler(this.DoShowBuyOrSaleOrder);
                MainForm.Controls.Add(btnBuyOrSaleOrder);
                MainForm.BottomLeft.Items.Add(btnBuyOrSaleOrder);
            }

            // DoLoaded fills the labels once the form loads, DoBeforDataBind runs before each
            // bind, and a double-click opens the ledger.
            this.MainForm.Loaded += new System.EventHandler(this.DoLoaded);
            //控制明细显示
            this.MainForm.Grid.BeforeDataBind += new System.EventHandler(this.DoBeforDataBind);
            //绑定双击单位弹出明细账本
            MainForm.Grid.RowDoubleClick += new System.EventHandler(this.DoGridDoubleClick);
        }

        /// <summary>
        /// 打开商品进打进货(销售)排行榜 单击
        /// </summary>
        internal void DoShowBuyOrSaleOrder(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) { return; }
            // Needs a selected row, then browse permission 344 in buy mode or 223 in sale mode.
            // Failing either stops here.
            if ((isBuyMode && !LimitUtils.Limit(344, OperatorLimit.Browse , true)) || (!isBuyMode && !LimitUtils.Limit(223, OperatorLimit.Browse , true))) { return; }

            IHashObject rowdata = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1) return;

            // A fresh parameter set replaces the goods report's PageParams entirely. Only the
            // unit, the date range and the voucher types carry over, and the other ids reset to
            // "00000".
            string btypeid = rowdata.GetValue<string>("btypeid");
            IHashObject para = new HashObject();
           
            para["btypeid"] = btypeid;
            para["etypeid"] = "00000";//职员编码
            para["ptypeid"] = "00000";//商品编码
            para["ktypeid"] = "00000";//仓库编码
            para["rtypeid"] = "00000";//业务类型
            para["dtypeid"] = "00000";//部门编码
            para["incltax"] = 0;//是否含税
            para["mode"] = "p";//商品得排行榜
            para["operator"] = UserInfo.UserID;

            para["begindate"] = PageParams.GetValue<string>("begindate");
            para["enddate"] = PageParams.GetValue<string>("enddate");
           
            para["firstVchType"] = PageParams.GetValue<int>("firstVchType", -1);
            para["secondVchType"] = PageParams.GetValue<int>("secondVchType", -1);
            para["thirdVchType"] = PageParams.GetValue<int>("thirdVchType", -1);
            para["fourthVchType"] = PageParams.GetValue<int>("fourthVchType", -1);
            para["fifthVchType"] = PageParams.GetValue<int>("fifthVchType", -1);
            para["sixVchType"] = PageParams.GetValue<int>("sixVchType", -1);
            para["sevenVchType"] = PageParams.GetValue<int>("sevenVchType", -1);
            
            // Buy pages open the goods report as BuyR and sale pages as SaleP, no matter which
            // typeMode this page holds.
            if (isBuyMode)
            {
                para["typeMode"] = TypeMode.BuyR;
            }
            else
            {
                para["typeMode"] = TypeMode.SaleP;
            }
            GoodsBuyAndSaleOrder report = new GoodsBuyAndSaleOrder();
            report.PageParams = para;
            report.ExecuteMDI();
        }

        //更新标签显示
        private void UpdateLable()
        {
            // Missing ids read as empty strings. The unit, product, department and warehouse ids
            // are then mapped back to "00000" before the cache lookup.
            string btypeid = PageParams.GetValue<string>("btypeid", string.Empty);
            string ptypeid = PageParams.GetValue<string>("ptypeid", string.Empty);
            string etypeid = PageParams.GetValue<string>("etypeid", string.Empty);
            string dtypeid = PageParams.GetValue<string>("dtypeid", string.Empty);
            string ktypeid = PageParams.GetValue<string>("ktypeid", string.Empty);
            
            string efullname;
            string pptypeid = PageParams.GetValue<string>("pptypeid", "00000");
            // "00000" or an empty employee id is shown as "全部职员", and the brand id "00000" the same
            // way. The other ids fall back to "00000" and are looked up in the cache like any other value.
            efullname = (etypeid == "00000" || etypeid == "") ? "全部职员" : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeid, "efullname").ToString();
          
            string ppfullname = pptypeid == "00000" ? "全部品牌" : AppUtilsClient.GetBaseInfoCacheKeyValue("pptype", pptypeid, "ppfullname").ToString();

            (MainForm.FindControl<TextLabel>("BLable")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid == "" ? "00000" : btypeid, "bfullname").ToString();
            (MainForm.FindControl<TextLabel>("PLable")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid == "" ? "00000" : ptypeid, "pfullname").ToString();
            (MainForm.FindControl<TextLabel>("ELable")).Text = efullname;
            (MainForm.FindControl<TextLabel>("DLable")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", dtypeid == "" ? "00000" : dtypeid, "dfullname").ToString();
            (MainForm.FindControl<TextLabel>("KLable")).Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid == "" ? "00000" : ktypeid, "kfullname").ToString();
            (MainForm.FindControl<TextLabel>("PPLable")).Text = ppfullname;
            (MainForm.FindControl<TextLabel>("TLable")).Text = PageParams.GetValue<string>("begindate") + " 至 " + PageParams.GetValue<string>("enddate");
        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            // Only non-menu pages own the labels, so only they fill them on load. Menu-call pages
            // rely on MainAction instead.
            if (!isMenuCall) this.UpdateLable();
        }
        #endregion
    }
}
