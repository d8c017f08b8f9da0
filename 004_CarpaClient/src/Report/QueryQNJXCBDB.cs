/*
 * Builds the client page of a stock movement report that shows, per product, opening stock, each
 * kind of inbound and outbound movement, and closing stock, each as a quantity and an amount. The
 * page runs in one of two modes chosen by the "treeOrList" page parameter: a tree mode with a
 * product side tree, drill-down and query buttons, and a list mode that DoShowList opens as a new
 * page. InitPage builds the filter and buttons and wires every event, AppendGridColumns defines
 * the grid, and DoBeforeBind masks amounts and sets the side tree before each data bind. The
 * handlers share PageParams for the filter, the query conditions and the parent product id. After
 * changing these values, they reload the current grid page and reselect the previously selected
 * row index.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;
using GraspControls;
using CarpaClientScheme.Report;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.Proxy;
using Carpa.Collections;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using System.Linq.Expressions;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using InputMode = CarpaClientScheme.Input.InputMode;
using ListItem = Galbenia.Windows.Controls.ListItem;

namespace CarpaClient.Report
{
    /// <summary>
    /// 全能进销存变动表
    /// </summary>
    public class QueryQNJXCBDB : ReportPage<QueryQNJXCBDBServiceProxy>
    {
        /// <summary>
        /// True only when PageParams holds TreeOrList.List under "treeOrList". With no such key the
        /// default Tree applies, so a page opened without that key is a tree page. DoShowList sets
        /// List on the page it opens, which makes AppendGridColumns, InitPage and IsShowTree take
        /// their list branches there.
        /// </summary>
        public bool IsList
        {
            get
            {
                //treeorlist  台账类型 1是列表 0是树
                return PageParams.GetValue("treeOrList", TreeOrList.Tree) == TreeOrList.List;
            }
        }

        /// <summary>
        /// Returns a fixed 310, the same number AppendGridColumns uses as the grid ConfigID in tree
        /// mode. List mode uses 386 there but still returns 310 here.
        /// </summary>
        public override int Limit()
        {
            return 310;
        }

        /// <summary>
        /// 填充列表的列
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // The grid's tree flag is the negation of IsList, and the ConfigID follows the same
            // mode: 386 for list, 310 for tree.
            MainAction.isTree = !(bool)IsList;
            MainForm.Grid.ConfigID = IsList ? 386 : 310;
            // Top-level columns are added in display order: the product column, then the groups
            // 上期存, 本期入, 本期出 and 本期存. Each group holds quantity and amount columns as children.
            IList<Column> list = new List<Column>();

            //编号 品名
            list.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));

            //上期存
            Column col = new Column() { Caption = "上期存", DataField = "sqc" };
            // The opening quantity is not read from the data but derived from the closing quantity
            // as current + all outbound quantities − all inbound quantities. It uses exactly the
            // field lists of the qout and qin totals below. Example: qcurrentperiod 10, outbound
            // sum 5 and inbound sum 8 give 10 + 5 − 8 = 7.
            col.Children.Add(HHColumn.ExpressionNumberColumn("上期数量", "qforwardperiod", "qcurrentperiod + (qsale+qbuyback+qproduce_out+qlose+qallot_out+qprice_allot_out+qsaleswitch_out+qbuyswitch_out+qcommission+qrecommissionback+qgive+qchange_out+qborrow_back+qlend+qohtdring_out+ration_qty_out+ration_qty_back_out+produce_qty_out+jmd_qty_out+jmd_qty_back_out)-(qbuy + qsaleback + qproduce_in + qget + qallot_in + qprice_allot_in + qsaleswitch_in + qbuyswitch_in + qcommissionback + qrecommission +qgiveme+qchange_in+qborrow+qlend_back+qohtback_in+qohtfining_in+ration_qty_in+ration_qty_back_in+produceback_qty_in+producefin_qty_in+jmd_qty_in+jmd_qty_back_in)", DitDefInfo.DitQty, "qty", true, true, true, HorizontalAlignment.Left));
            // The opening amount follows the same rule with the amount fields, matching the tout
            // and tin sums. A field added to tin or tout has to be added here too, or the opening
            // amount no longer reconciles with the closing amount.
            col.Children.Add(HHColumn.ExpressionNumberColumn("上期金额", "tforwardperiod", "tcurrentperiod + (tsale+tbuyback+tproduce_out+tlose+tallot_out+tprice_allot_out+tsaleswitch_out+tbuyswitch_out+tcommission+trecommissionback+tgive+tchange_out+tborrow_back+tlend+tohtdring_out+ration_total_out+ration_total_back_out+produce_total_out+jmd_total_out+jmd_total_back_out)-(tbuy+tsaleback+tproduce_in+tget+tallot_in+tprice_allot_in+tsaleswitch_in+tbuyswitch_in+tcommissionback+trecommission+tgiveme+tchange_in+tborrow+tlend_back+tohtback_in+tohtfining_in+ration_total_in+ration_total_back_in+produceback_total_in+producefin_total_in+jmd_total_in+jmd_total_back_in)", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
            list.Add(col);

            //本期入
            Column col2 = new Column() { Caption = "本期入", DataField = "bqr" };
            // Each inbound movement type gets a quantity column and an amount column for the same
            // movement. Every pair here also appears in the qin/tin sums and in the opening-period
            // expressions above.
            col2.Children.Add(HHColumn.QtyColumn("进货数量", "qbuy", true, true));
            col2.Children.Add(HHColumn.TotalColumn("进货金额", "tbuy", true, true));

            col2.Children.Add(HHColumn.QtyColumn("销售退货数量", "qsaleback", true, true));
            col2.Children.Add(HHColumn.TotalColumn("销售退货金额", "tsaleback", true, true));

            col2.Children.Add(HHColumn.QtyColumn("生产入库数量", "qproduce_in", true, true));
            col2.Children.Add(HHColumn.TotalColumn("生产入库金额", "tproduce_in", true, true));

            col2.Children.Add(HHColumn.QtyColumn("报溢数量", "qget", true, true));
            col2.Children.Add(HHColumn.TotalColumn("报溢金额", "tget", true, true));

            col2.Children.Add(HHColumn.QtyColumn("同价调拨入库数量", "qallot_in", true, true));
            col2.Children.Add(HHColumn.TotalColumn("同价调拨入库金额", "tallot_in", true, true));

            col2.Children.Add(HHColumn.QtyColumn("变价调拨入库数量", "qprice_allot_in", true, true));
            col2.Children.Add(HHColumn.TotalColumn("变价调拨入库金额", "tprice_allot_in", true, true));

            col2.Children.Add(HHColumn.QtyColumn("销售换货入库数量", "qsaleswitch_in", true, true));
            col2.Children.Add(HHColumn.TotalColumn("销售换货入库金额", "tsaleswitch_in", true, true));

            col2.Children.Add(HHColumn.QtyColumn("进货换货入库数量", "qbuyswitch_in", true, true));
            col2.Children.Add(HHColumn.TotalColumn("进货换货入库金额", "tbuyswitch_in", true, true));

            col2.Children.Add(HHColumn.QtyColumn("委托退货数量", "qcommissionback", true, true));
            col2.Children.Add(HHColumn.TotalColumn("委托退货金额", "tcommissionback", true, true));

            col2.Children.Add(HHColumn.QtyColumn("受托数量", "qrecommission", true, true));
            col2.Children.Add(HHColumn.TotalColumn("受托金额", "trecommission", true, true));

            col2.Children.Add(HHColumn.QtyColumn("其它入库数量", "qgiveme", true, true));
            col2.Children.Add(HHColumn.TotalColumn("其它入库金额", "tgiveme", true, true));

            col2.Children.Add(HHColumn.QtyColumn("调价入库数量", "qchange_in", true, true));
            col2.Children.Add(HHColumn.TotalColumn("调价入库金额", "tchange_in", true, true));

            // When SysData.FINANCE is set, isIn becomes false. It is passed, in the argument
            // position where the other columns give true, to the four borrow/lend pairs: 借进 and
            // 借出还回 here, and 借进还出 and 借出 in the outbound group.
            bool isIn = true;
            if (SysData.FINANCE)
            {
                isIn = false;
            }
            col2.Children.Add(HHColumn.QtyColumn("借进数量", "qborrow", isIn, true));
            col2.Children.Add(HHColumn.TotalColumn("借进金额", "tborrow", isIn, true));

            col2.Children.Add(HHColumn.QtyColumn("借出还回数量", "qlend_back", isIn, true));
            col2.Children.Add(HHColumn.TotalColumn("借出还回金额", "tlend_back", isIn, true));

            col2.Children.Add(HHColumn.QtyColumn("委外退料数量", "qohtback_in", true, true));
            col2.Children.Add(HHColumn.TotalColumn("委外退料金额", "tohtback_in", true, true));

            col2.Children.Add(HHColumn.QtyColumn("委外完工数量", "qohtfining_in", true, true));
            col2.Children.Add(HHColumn.TotalColumn("委外完工金额", "tohtfining_in", true, true));

            col2.Children.Add(HHColumn.QtyColumn("配送入库数量", "ration_qty_in", true, true));
            col2.Children.Add(HHColumn.TotalColumn("配送入库金额", "ration_total_in", true, true));

            col2.Children.Add(HHColumn.QtyColumn("配送退货入库数量", "ration_qty_back_in", true, true));
            col2.Children.Add(HHColumn.TotalColumn("配送退货入库金额", "ration_total_back_in", true, true));

            // MenType decides which 加盟店 columns are added. Value 1 adds the delivery-inbound pair
            // here and the return-outbound pair in 本期出. Value 2 adds the return-inbound pair here
            // and the delivery-outbound pair there. Any other value adds none of them, while the
            // total expressions still name all four jmd fields.
            if (SysData.MenType == 1)
            {
                col2.Children.Add(HHColumn.QtyColumn("加盟店配送入库数量", "jmd_qty_in", true, true));
                col2.Children.Add(HHColumn.TotalColumn("加盟店配送入库金额", "jmd_total_in", true, true));
            }
            if (SysData.MenType == 2)
            {
                col2.Children.Add(HHColumn.QtyColumn("加盟店配送退货入库数量", "jmd_qty_back_in", true, true));
                col2.Children.Add(HHColumn.TotalColumn("加盟店配送退货入库金额", "jmd_total_back_in", true, true));
            }

            // isShow becomes false for any nonzero TraDevVersion. It is passed in the same
            // argument position to the three 生产组装 pairs: 退料 and 完工 here, and 领料 in the outbound
            // group.
            bool isShow = true;
            if (SysData.TraDevVersion != 0)
            {
                isShow = false;
            }
            //生产组装-退料入库
            col2.Children.Add(HHColumn.QtyColumn("生产组装退料数量", "produceback_qty_in", isShow, true));
            col2.Children.Add(HHColumn.TotalColumn("生产组装退料金额", "produceback_total_in", isShow, true));

            //生产组装-完工入库
            col2.Children.Add(HHColumn.QtyColumn("生产组装完工数量", "producefin_qty_in", isShow, true));
            col2.Children.Add(HHColumn.TotalColumn("生产组装完工金额", "producefin_total_in", isShow, true));

            // The inbound totals are expressions over the movement fields, not data fields. For
            // example, qbuy 5 and qsaleback 2 with every other field 0 give qin 7. The same field
            // list is reused inside the opening-period expression.
            col2.Children.Add(HHColumn.ExpressionNumberColumn("入库合计数量", "qin", "qbuy + qsaleback + qproduce_in + qget + qallot_in + qprice_allot_in + qsaleswitch_in + qbuyswitch_in + qcommissionback + qrecommission +qgiveme+qchange_in+qborrow+qlend_back+qohtback_in+qohtfining_in+ration_qty_in+ration_qty_back_in+produceback_qty_in+producefin_qty_in+jmd_qty_in+jmd_qty_back_in", DitDefInfo.DitQty, "qty", true, true, true, HorizontalAlignment.Left));
            col2.Children.Add(HHColumn.ExpressionNumberColumn("入库合计金额", "tin", "tbuy+tsaleback+tproduce_in+tget+tallot_in+tprice_allot_in+tsaleswitch_in+tbuyswitch_in+tcommissionback+trecommission+tgiveme+tchange_in+tborrow+tlend_back+tohtback_in+tohtfining_in+ration_total_in+ration_total_back_in+produceback_total_in+producefin_total_in+jmd_total_in+jmd_total_back_in", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));

            list.Add(col2);

            //本期出
            Column col3 = new Column() { Caption = "本期出", DataField = "bqc" };
            // The outbound group mirrors the inbound one, and each pair added here also appears in
            // the qout/tout sums and the opening-period expressions.
            col3.Children.Add(HHColumn.QtyColumn("销售数量", "qsale", true, true));
            col3.Children.Add(HHColumn.TotalColumn("销售金额", "tsale", true, true));

            col3.Children.Add(HHColumn.QtyColumn("进货退货数量", "qbuyback", true, true));
            col3.Children.Add(HHColumn.TotalColumn("进货退货金额", "tbuyback", true, true));

            col3.Children.Add(HHColumn.QtyColumn("生产出库数量", "qproduce_out", true, true));
            col3.Children.Add(HHColumn.TotalColumn("生产出库金额", "tproduce_out", true, true));

            col3.Children.Add(HHColumn.QtyColumn("报损数量", "qlose", true, true));
            col3.Children.Add(HHColumn.TotalColumn("报损金额", "tlose", true, true));

            col3.Children.Add(HHColumn.QtyColumn("同价调拨出库数量", "qallot_out", true, true));
            col3.Children.Add(HHColumn.TotalColumn("同价调拨出库金额", "tallot_out", true, true));

            col3.Children.Add(HHColumn.QtyColumn("变价调拨出库数量", "qprice_allot_out", true, true));
            col3.Children.Add(HHColumn.TotalColumn("变价调拨出库金额", "tprice_allot_out", true, true));

            col3.Children.Add(HHColumn.QtyColumn("销售换货出库数量", "qsaleswitch_out", true, true));
            col3.Children.Add(HHColumn.TotalColumn("销售换货出库金额", "tsaleswitch_out", true, true));

            col3.Children.Add(HHColumn.QtyColumn("进货换货出库数量", "qbuyswitch_out", true, true));
            col3.Children.Add(HHColumn.TotalColumn("进货换货出库金额", "tbuyswitch_out", true, true));

            col3.Children.Add(HHColumn.QtyColumn("委托数量", "qcommission", true, true));
            col3.Children.Add(HHColumn.TotalColumn("委托金额", "tcommission", true, true));

            col3.Children.Add(HHColumn.QtyColumn("受托退货数量", "qrecommissionback", true, true));
            col3.Children.Add(HHColumn.TotalColumn("受托退货金额", "trecommissionback", true, true));

            col3.Children.Add(HHColumn.QtyColumn("其它出库数量", "qgive", true, true));
            col3.Children.Add(HHColumn.TotalColumn("其它出库金额", "tgive", true, true));

            col3.Children.Add(HHColumn.QtyColumn("调价出库数量", "qchange_out", true, true));
            col3.Children.Add(HHColumn.TotalColumn("调价出库金额", "tchange_out", true, true));

            col3.Children.Add(HHColumn.QtyColumn("借进还出数量", "qborrow_back", isIn, true));
            col3.Children.Add(HHColumn.TotalColumn("借进还出金额", "tborrow_back", isIn, true));

            col3.Children.Add(HHColumn.QtyColumn("借出数量", "qlend", isIn, true));
            col3.Children.Add(HHColumn.TotalColumn("借出金额", "tlend", isIn, true));

            col3.Children.Add(HHColumn.QtyColumn("委外领料数量", "qohtdring_out", true, true));
            col3.Children.Add(HHColumn.TotalColumn("委外领料金额", "tohtdring_out", true, true));

            col3.Children.Add(HHColumn.QtyColumn("配送出库数量", "ration_qty_out", true, true));
            col3.Children.Add(HHColumn.TotalColumn("配送出库金额", "ration_total_out", true, true));

            col3.Children.Add(HHColumn.QtyColumn("配送退货出库数量", "ration_qty_back_out", true, true));
            col3.Children.Add(HHColumn.TotalColumn("配送退货出库金额", "ration_total_back_out", true, true));

            if (SysData.MenType == 2)
            {
                col3.Children.Add(HHColumn.QtyColumn("加盟店配送出库数量", "jmd_qty_out", true, true));
                col3.Children.Add(HHColumn.TotalColumn("加盟店配送出库金额", "jmd_total_out", true, true));
            }
            if (SysData.MenType == 1)
            {
                col3.Children.Add(HHColumn.QtyColumn("加盟店配送退货出库数量", "jmd_qty_back_out", true, true));
                col3.Children.Add(HHColumn.TotalColumn("加盟店配送退货出库金额", "jmd_total_back_out", true, true));
            }
            //生产组装-领料出库
            col3.Children.Add(HHColumn.QtyColumn("生产组装领料数量", "produce_qty_out", isShow, true));
            col3.Children.Add(HHColumn.TotalColumn("生产组装领料金额", "produce_total_out", isShow, true));

            // The outbound totals sum the outbound fields the same way. For example, qsale 3 and
            // qlose 1 with the rest 0 give qout 4.
            col3.Children.Add(HHColumn.ExpressionNumberColumn("出库合计数量", "qout", "qsale+qbuyback+qproduce_out+qlose+qallot_out+qprice_allot_out+qsaleswitch_out+qbuyswitch_out+qcommission+qrecommissionback+qgive+qchange_out+qborrow_back+qlend+qohtdring_out+ration_qty_out+ration_qty_back_out+produce_qty_out+jmd_qty_out+jmd_qty_back_out", DitDefInfo.DitQty, "qty", true, true, true, HorizontalAlignment.Left));
            col3.Children.Add(HHColumn.ExpressionNumberColumn("出库合计金额", "tout", "tsale+tbuyback+tproduce_out+tlose+tallot_out+tprice_allot_out+tsaleswitch_out+tbuyswitch_out+tcommission+trecommissionback+tgive+tchange_out+tborrow_back+tlend+tohtdring_out+ration_total_out+ration_total_back_out+produce_total_out+jmd_total_out+jmd_total_back_out", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));

            list.Add(col3);

            //本期存
            Column col4 = new Column() { Caption = "本期存", DataField = "bqch" };
            // The closing quantity and amount are plain data fields and serve as the base from
            // which the opening columns are derived.
            col4.Children.Add(HHColumn.QtyColumn("本期数量", "qcurrentperiod", true, true));
            col4.Children.Add(HHColumn.TotalColumn("本期金额", "tcurrentperiod", true, true));
            list.Add(col4);
            return list;
        }


        /// <summary>
        /// 重新加载网格数据
        /// </summary>
        public void LoadBrGridData()
        {
            // The row index and page index are captured before the refresh because RefreshPage
            // rebinds the grid. The callback then reselects the same index on the same page, so
            // the selection is restored by position.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
            {
                CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            });
        }

        /// <summary>
        /// [动作execute]选中不同过滤项时候执行后续操作
        /// </summary>
        internal void DoChange(object sender, EventArgs e)
        {


            #region Generated Code

            #region 执行前
            #endregion

            // The filter's SelectedIndex (0, 1 or 2, matching the items built in InitPage) is
            // stored in PageParams before the refresh so the reloaded page uses it. The control is
            // found by the name "Filter" that InitPage gives it.
            PageParams["filter"] = this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
            {
                // After the old row index is reselected, focus returns to the filter dropdown so
                // the user can keep switching filters.
                CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                //选中当前行
                MainForm.FindControl<DropDownEdit>("Filter").Focus();
                #region 执行后
                #endregion
            });
            #endregion
            #region Customized Code
            #endregion
        }

        /// <summary>
        /// [动作execute]查询条件
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {


            #region Generated Code

            #region 执行前
            #endregion

            // Opens a modal input page in department data mode that asks for the period and a
            // warehouse. Its Ktype field is relabelled 仓库.
            var action = new InputBasePageAction();
            action.Form.Ktype.Label = "仓库";
            var inputMode = new InputMode { DataMode = InputDataMode.Department, Units = { InputUnit.SelectKType }, Lable = { InputUnit.Period, InputUnit.SelectKType } };
            action.PageParams["mode"] = inputMode;
            // On OK the filter is reset to 0 on both the control and PageParams. The dialog result
            // is then copied into PageParams, and the tree, grid and header label are refreshed in
            // that order, all from the updated PageParams.
            action.Form.Ok += (sender1, e1) =>
            {
                MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
                PageParams["filter"] = 0;
                IHashObject cond = action.result;
                cond.CopyTo(PageParams);
                ReportCommon.RefreshTree(MainForm, false, "", ""); ;
                LoadBrGridData();//重新加载网格
                MainAction.UpdateLable(PageParams);
                #region 执行后
                #endregion
            };
            // The dialog is shown modally, and the Ok handler above does all the work.
            action.ExecuteModal();
            #endregion
            #region Customized Code
            #endregion
        }

        /// <summary>
        /// [动作execute]显示列表
        /// </summary>
        internal void DoShowList(object sender, EventArgs e)
        {


            #region Generated Code

            #region 执行前
            #endregion

            //没选中行退出
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            // This runs only with a selected row. The dialog receives the selected product's full
            // name, looked up from the ptype cache by the row's ptypeid.
            var action = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname");
            action.Form.Ok += (sender1, e1) =>
            {
                //汇总（明细）   listStyle 2   1明细  0 汇总
                int listStyle = action.Form.ListStyle.SelectedIndex;
                // The detail style (1) needs a row with child rows (sonnum above 0). For any other
                // row, the style dialog is closed and the error message is raised through
                // UIUtils.CheckError.
                if ((int)data.GetValue<int>("sonnum") <= 0 && listStyle == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");

                }
                #region 执行前
                #endregion
                // A new page instance is opened instead of reloading this one. It gets a copy of
                // all PageParams before the list-mode keys are set, so its IsList is true and its
                // InitPage and AppendGridColumns take the list branches. The current filter is
                // written to both pages.
                QueryQNJXCBDB newAction = new QueryQNJXCBDB();
                this.PageParams.CopyTo(newAction.PageParams);
                PageParams["filter"] = newAction.PageParams["filter"] = this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
                newAction.PageParams["treeOrList"] = TreeOrList.List;
                newAction.PageParams["cmode"] = 1;//表示查询参数带 filter ptypeid  qcurrperiod
                // The summary style (0) passes "00000" with the caption 全部商品. The detail style
                // passes the selected row's ptypeid and its cached full name.
                newAction.PageParams["ptypeid"] = listStyle == 0 ? "00000" : data.GetValue<string>("ptypeid");
                newAction.PageParams["pfullname"] = listStyle == 0 ? "全部商品" : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname");
                newAction.ExecuteMDI();
                #region 执行后
                #endregion
            };
            action.ExecuteModal();
            #endregion
            #region Customized Code
            #endregion
        }

        /// <summary>
        /// [动作execute]明细账本
        /// </summary>
        internal void DoGetDetail(object sender, EventArgs e)
        {


            #region Generated Code

            #region 执行前
            #endregion

            //没选中行退出
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            // The row data is captured before the permission check and the period dialog, so the
            // ledger opens for the row that was selected when the action started. Without read
            // permission 314, the method returns before any dialog is shown.
            var data = MainForm.Grid.SelectedRowData;

            //检查操作员权限
            if (!LimitUtils.Limit(314, OperatorLimit.Jur_Read, 1))
                return;

            #region 执行前
            #endregion
            // This dialog asks only for the period.
            var inaction = new InputBasePageAction();
            var inputMode = new InputMode { DataMode = InputDataMode.Department, Lable = { InputUnit.Period } };
            inaction.PageParams["mode"] = inputMode;
            inaction.Form.Ok += (sender1, e1) =>
            {
                // The dialog result is copied into a fresh HashObject, and the fixed keys are
                // written after the copy, so they take the place of any same-named dialog values.
                // The period in particular is set from SysData.Period.
                IHashObject result = new Carpa.Collections.HashObject();
                inaction.result.CopyTo(result);
                result["mode"] = "KCP";
                result["typeMode"] = TypeMode.PTypeKTypeInvbalMode;
                result["atypeid"] = "";
                result["btypeid"] = "";
                result["etypeid"] = "";

                result["vchtype"] = 0;
                // Only ptypeid comes from the selected row. The ktypeid comes from this page's
                // query conditions, with "00000" used when none was chosen.
                result["ptypeid"] = data.GetValue<string>("ptypeid");//商品编码
                result["ktypeid"] = PageParams.GetValue<string>("ktypeid", "00000");
                result["sltypeid"] = "";
                result["dtypeid"] = "00000";
                result["ztypeid"] = "00000";
                result["ktypeid2"] = "00000";
                result["period"] = SysData.Period;
                result["operator"] = UserInfo.UserID;

                // TfrmBookBasedetail receives the whole result as its PageParams and opens as a
                // separate MDI page.
                var newAction = new TfrmBookBasedetail();
                result.CopyTo(newAction.PageParams);
                newAction.ExecuteMDI();
                #region 执行后
                #endregion
            };
            inaction.ExecuteModal();
            #endregion
            #region Customized Code
            #endregion
        }

        /// <summary>
        /// [动作execute]执行之前
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {

            #region Generated Code
            #endregion
            #region Customized Code
            // This runs before every grid bind. Amount fields are masked first, then the side tree
            // is shown or hidden for the current mode.
            CheckLimit();
            IsShowTree();
            #endregion
        }


        /// <summary>
        /// 检查金额权限
        /// </summary>
        void CheckLimit()
        {
            // Without read permission 403, the listed fields are passed to ReplaceToMack. The list
            // names every amount field that AppendGridColumns creates, including the
            // tforwardperiod, tin and tout expressions. A new amount column has to be added to
            // this array to be treated the same way.
            if (!LimitUtils.Limit(403, OperatorLimit.Jur_Read, 0))
            {
                ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "tcurrentperiod", "tout", "tin"
                    , "tforwardperiod", "tbuy", "tsaleback", "tproduce_in", "tget", "tallot_in","tprice_allot_in", "tsaleswitch_in", "tbuyswitch_in", "tcommissionback", "trecommission", "tgiveme", "tchange_in"
                    , "tborrow", "tlend_back","tohtback_in","tohtfining_in","ration_total_in","ration_total_back_in","produceback_total_in","producefin_total_in","tsale", "tbuyback", "tproduce_out", "tlose", "tallot_out","tprice_allot_out", "tsaleswitch_out", "tbuyswitch_out", "tcommission", "trecommissionback", "tgive", "tchange_out"
                    , "tborrow_back", "tlend","ration_total_out","ration_total_back_out","tohtdring_out","produce_total_out"
                    , "jmd_total_in","jmd_total_back_in","jmd_total_out","jmd_total_back_out"});
            }
        }

        /// <summary>
        /// [界面加载完成]
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            // Distributing is turned off on the grid once it has loaded.
            MainForm.Grid.AllowDistributing = false;
        }

        /// <summary>
        /// [动作execute]双击行查看明细
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            #region Generated Code

            #region 前置验证
            //没选中行退出
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }

            // Only leaf rows (sonnum 0) open the ledger, through DoGetDetail, which repeats the
            // row check and adds the permission check. In tree mode, InitPage attaches a second
            // RowDoubleClick handler that drills into rows with children, so each double-click is
            // acted on by one of the two.
            var data = MainForm.Grid.SelectedRowData;

            #endregion
            #region 执行前
            #endregion
            if (data.GetValue<int>("sonnum") == 0)
            {
                DoGetDetail(sender, e);
            }
            #endregion
        }

        /// <summary>
        /// The board is shown in tree mode and hidden in list mode. Because DoBeforeBind calls this
        /// method, the setting is reapplied on each bind.
        /// </summary>
        public override void IsShowTree()
        {
            //统一判断是否隐藏左侧树
            ReportCommon.IsShowBoard(MainForm, !this.IsList);
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        protected override void InitPage()
        {
            #region Generated Code

            // The title and the later toolbar depend on IsList, so PageParams must already hold
            // "treeOrList" when the page is initialised, as DoShowList arranges before ExecuteMDI.
            Form.Title = IsList ? "全能进销存变动表列表" : "全能进销存变动表";
            MainForm.PageTitle.Text = Form.Title;

            //过滤
            DropDownEdit inputFilter = new DropDownEdit()
            {
                Label = "过滤",
                Name = "Filter",
                SelectedIndex = 0,
                DropDownStyle = DropDownStyle.DropDownList
            };
            // The control must keep the name "Filter", because DoChange, DoConditionQuery,
            // DoShowList and the tree node handler all look it up by that name.
            inputFilter.Change += new EventHandler(DoChange);
            ListItem item;
            item = new ListItem();
            item.Text = "显示所有";
            item.Value = 0;
            inputFilter.Items.Add(item);//必须使用集合的add方法添加
            item = new ListItem();
            item.Text = "显示不为0";
            item.Value = 1;
            inputFilter.Items.Add(item);
            item = new ListItem();
            item.Text = "显示有变动";
            item.Value = 2;
            inputFilter.Items.Add(item);
            // Each item's Value equals its index, so the stored index doubles as the filter value.
            // The initial index comes from PageParams "filter", or 0 if the key is absent, so a
            // list page opened by DoShowList starts with its parent page's filter.
            inputFilter.SelectedIndex = PageParams.GetHashObject<int>("filter", 0);
            MainForm.Controls.Add(inputFilter);
            MainForm.ThirdRight.Items.Add(inputFilter);


            // The query and list buttons exist only in tree mode. A list page keeps just the
            // filter and 明细账本.
            if (IsList == false)
            {
                //查询条件
                GraspButton conditionQuery = new GraspButton()
                {
                    Text = "查询条件",
                    Name = "ConditionQuery"
                };
                conditionQuery.Click += new EventHandler(DoConditionQuery);
                MainForm.Controls.Add(conditionQuery);
                MainForm.BottomLeft.Items.Add(conditionQuery);

                //列表
                GraspButton showList = new GraspButton()
                {
                    Text = "列表",
                    Name = "ShowList"
                };
                showList.Click += new EventHandler(DoShowList);
                MainForm.Controls.Add(showList);
                MainForm.BottomLeft.Items.Add(showList);

            }

            //明细账本
            GraspButton getDetail = new GraspButton()
            {
                Text = "明细账本",
                Name = "GetDetail"
            };
            getDetail.Click += new EventHandler(DoGetDetail);
            MainForm.Controls.Add(getDetail);
            MainForm.BottomLeft.Items.Add(getDetail);


            if (IsList == false)         //不是列表状态 将仓库树换成商品树
            {
                // The side tree is switched to products.
                this.MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
                // A double-click on a row with children makes that row the new parent: its
                // TypeIdField value is written under ParentIdParam and the grid reloads. Leaf rows
                // return early here and are handled by DoRowDoubleClick.
                this.MainForm.Grid.RowDoubleClick += (sender, e) =>
                {
                    IHashObject selData = MainForm.Grid.SelectedRowData;
                    if (selData == null)
                    {
                        return;
                    }
                    if (selData.GetValue<int>("sonnum") == 0)
                    {
                        return;
                    }
                    PageParams[MainForm.Grid.ParentIdParam] = selData.GetValue<string>(MainForm.Grid.TypeIdField);
                    LoadBrGridData();//重新加载网格
                };
                // Double-clicking a tree node resets the filter to 0 and loads the node's "id" as
                // the parent product. The node's Data is cast to IHashObject, so tree nodes must
                // carry that type.
                this.MainForm.BaseInfoTreeView.TreeNodeDoubleClick += (sender, e) =>
                {
                    PageParams["filter"] = 0;
                    MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
                    IHashObject selData = (IHashObject)this.MainForm.BaseInfoTreeView.SelectedNode.Data;
                    PageParams[MainForm.Grid.ParentIdParam] = selData.GetValue<string>("id");
                    LoadBrGridData();//重新加载网格
                };

                
                // Both names are set to ptypeid after the handlers above are attached. The
                // handlers read these values only when an event fires, so they see ptypeid.
                this.MainForm.Grid.ParentIdParam = "ptypeid";
                this.MainForm.Grid.TypeIdField = "ptypeid";
                CarpaClient.Common.ReportCommon.ForBack(MainForm, false, "", "");   //设置转发和回退按键的可见状态
            }
     

            //执行之前
            this.MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            //界面加载完成
            this.MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);
            //双击行查看明细
            MainForm.Grid.RowDoubleClick += new EventHandler(DoRowDoubleClick);
            #endregion
            #region Customized Code
            #endregion
        }
    }
}
