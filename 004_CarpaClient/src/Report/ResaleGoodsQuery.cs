/*
 * Shows a tree-shaped report of retail sales per product, with quantities, pre- and post-discount
 * average prices and totals. A condition dialog writes its result into the shared PageParams,
 * derives the product ids from it and reloads the current grid page. Before each data bind, the
 * full product id is copied so the tree can be shown or hidden. A bottom button, or a double-click
 * on a leaf row, opens a detail ledger for the selected product over the page's date range.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClientScheme.Report;
using GraspControls;
using SelneFen.Report;

#endregion

namespace CarpaClient.Report
{
    public class ResaleGoodsQuery : ReportPage<ResaleGoodsQueryServiceProxy>
    {
        public override int Limit()
        {
            return 333;
        }

        protected override IList<Column> AppendGridColumns()
        {
            MainAction.isTree = true;
            MainForm.Grid.ConfigID = 247;
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false)); //商品
            columns.Add(HHColumn.QtyColumn("零售数量", "qty", true, true)); //零售数量
            // The side-unit quantity column passes true as its third flag only when
            // SysData.TraDevVersion equals 1.
            columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true)); //副单位数量
            columns.Add(HHColumn.PriceColumn("折前均价", "price", true, true)); //折前均价
            columns.Add(HHColumn.TotalColumn("折前金额", "total", true, true)); //折前金额
            columns.Add(HHColumn.PriceColumn("折后均价", "discountprice", true, true)); //折后均价
            columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true)); //折后金额
            return columns;
        }

        //查询条件
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            var action = new InputBasePageAction();
            action.Form.Ptype.ModeName = "palltypemode";
            var inputMode = new InputMode();
            inputMode.DataMode = InputDataMode.基础资料;
            inputMode.Units.Add(InputUnit.主单位);
            inputMode.Lable.Add(InputUnit.草单);
            inputMode.Lable.Add(InputUnit.主单位);
            action.PageParams["mode"] = inputMode;
            // 关键调用：处理弹出窗口结果
            action.Form.Ok += (object sender1, CancelEventArgs e1) =>
                {
                    IHashObject ret = action.result;
                    // The dialog result is copied into PageParams first, so the product id read
                    // next is the one just chosen.
                    ret.CopyTo(PageParams);
                    var fptypeid = PageParams.GetValue("ptypeid", "00000");
                    // The full id keeps its last five characters only in fptypeid. For example,
                    // "0000100002" gives a ptypeid of "00001". Ids of five characters or fewer
                    // fall back to "00000".
                    var ptypeid = fptypeid.Length > 5 ? fptypeid.Substring(0, fptypeid.Length - 5) : "00000";
                    PageParams["fptypeid"] = fptypeid;
                    PageParams["ptypeid"] = ptypeid;
                    ReportCommon.RefreshTree(MainForm, true, "fptypeid");
                    PageParams["operator"] = UserInfo.UserID;
                    // The selected row and page index are captured before the refresh so the
                    // reload stays on the same page. The callback then reselects the old row once
                    // the data is back.
                    var rowindex = MainForm.Grid.SelectedRowIndex;
                    var i = MainForm.Grid.Pager.PageIndex;
                    MainForm.Grid.Pager.RefreshPage(PageParams, i, () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                        });
                    // The labels are updated from the raw dialog result, not from the adjusted
                    // PageParams.
                    MainAction.UpdateLable(ret);
                };
            action.ExecuteModal();
        }

        internal void DoShowDetail(object serder, EventArgs e)
        {
            ShowDetail();
        }

        private void ShowDetail()
        {
            // Returns before the permission check and any lookup when the grid has no usable row.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            UIUtils.CheckError(!LimitUtils.Limit(314));
            var data = MainForm.Grid.SelectedRowData;
            var service = new BookResaleGoods();
            service.PageParams["ptypeid"] = data.GetValue<string>("ptypeid", "");
            // The product's full name comes from the base-info cache keyed by the row's ptypeid,
            // not from the grid row itself.
            service.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname").ToString();
            // The detail ledger gets the same date range the report was queried with.
            service.PageParams["begindate"] = PageParams.GetValue<string>("begindate");
            service.PageParams["enddate"] = PageParams.GetValue<string>("enddate");
            service.PageParams["operatorid"] = UserInfo.UserID;
            service.ExecuteMDI();
        }
        // 载入之前
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            IsShowTree();
        }

        //是否显示树
        public override void IsShowTree()
        {
            // ptypeid2 mirrors the full id that the condition dialog stored, and ReportCommon uses
            // it to decide whether the tree is shown.
            PageParams["ptypeid2"] = PageParams.GetValue<string>("fptypeid");
            ReportCommon.IsTreeHide(MainForm, "ptypeid2");
        }

        //初始化
        protected override void InitPage()
        {
            Form.Title = "零售商品查询";

            MainForm.PageTitle.Text = Form.Title;
            var conditionQuery = new GraspButton { Text = "查询条件", Name = "ConditionQuery" };
            conditionQuery.Click += DoConditionQuery;
            MainForm.Controls.Add(conditionQuery);
            MainForm.BottomLeft.Items.Add(conditionQuery);

            var showDetail = new GraspButton { Text = "明细账本", Name = "ReadBill" };
            showDetail.Click += DoShowDetail;
            MainForm.Controls.Add(showDetail);
            MainForm.BottomLeft.Items.Add(showDetail);

            MainForm.BaseInfoTreeView.TypeName = "ptype";
            MainForm.Grid.ParentIdParam = "ptypeid";
            MainForm.Grid.TypeIdField = "ptypeid";
            ReportCommon.ForBack(MainForm, true, "fptypeid");
            // Runs IsShowTree before every bind, so clicking in the tree re-evaluates tree
            // visibility before the new data appears.
            MainForm.Grid.BeforeDataBind += DoBeforeBind; //点击树刷新之前将树去掉
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
        }

        private void DoRowDoubleClick(object sender, EventArgs e)
        {
            var data = MainForm.Grid.SelectedRowData;
            // Double-clicks do nothing when no row is selected or the row has child entries
            // (sonnum above 0). As a result, only leaf products open the ledger.
            if (data == null || data.GetValue("sonnum", 0) > 0)
            {
                return;
            }
            ShowDetail();
        }
    }
}
