/*
 * Shows a tree-structured report with one row per rtypeid node, carrying receivable, payable,
 * advance-received and advance-paid amounts. Initialize switches the page into tree mode, and the
 * grid links parent and child rows through the dtypeid parameter and the rtypeid field. A query
 * dialog merges its result into PageParams and refreshes the current page. Two detail buttons copy
 * those PageParams into a TBookArAp ledger page; they differ only in cmode and both take dtypeid
 * from the selected row. Before each bind the side board is shown through ReportCommon.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Controls;
using GraspControls;
using Carpa.Collections;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Report
{
    public class TArApRtype : ReportPage<TArApRtypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // 设置树形
            MainAction.isTree = true;
            MainForm.Grid.ConfigID = 267;
        }

        public override int Limit()
        {
            int limitid = 0;
            limitid = 268;
            return limitid;
        }

        protected override IList<Column> AppendGridColumns()
        {
            Initialize();
            IList<Column> columns = new List<Column>();
            // The first column shows rusercode and rfullname bound to rtypeid, the same field
            // named below as the grid's TypeIdField; the four amount columns follow.
            columns.Add(HHColumn.AreatypeColumn("rusercode,rfullname", "", "rtypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.TotalColumn("应收发生额", "artotal", true, true));
            columns.Add(HHColumn.TotalColumn("应付发生额", "aptotal", true, true));
            columns.Add(HHColumn.TotalColumn("预收发生额", "yartotal", true, true));
            columns.Add(HHColumn.TotalColumn("预付发生额", "yaptotal", true, true));
            return columns;
        }


        /// <summary>
        /// 条件查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            //客户单条件参数
            mode.DataMode = InputDataMode.Multiple;
            mode.Lable.Add(InputUnit.EndDate);
            action.PageParams["mode"] = mode;//客户单查询条件模式
            // The row restore runs in RefreshPage's completion callback, but the label update is
            // called right after RefreshPage returns.
            action.Form.Ok += (sender1, e1) =>
            {
                Carpa.Collections.IHashObject param = action.result;
                param.CopyTo(this.PageParams);
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int oldpage = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, oldpage, () =>
                {
                    //恢复游标
                    CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                //添加到lable标签
                MainAction.UpdateLable(action.result);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 单位往来明细账，参数字段格式有要求，取值此数据集的字段
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBtypeDetail(object sender, EventArgs e)
        {
            // Returns without opening a ledger when the grid row check fails.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            IHashObject obj = MainForm.Grid.SelectedRowData;
            IHashObject param = new HashObject();
            // The current query parameters are copied first so the ledger inherits the same
            // conditions. Then cmode 2 and the row's rtypeid as dtypeid are set on top,
            // overwriting any copied values under those keys.
            this.PageParams.CopyTo(param);
            param["cmode"] = 2;
            param["dtypeid"] = obj.GetValue<string>("rtypeid");
            TBookArAp book = new TBookArAp();
            param.CopyTo(book.PageParams);
            book.ExecuteMDI();
        }

        /// <summary>
        /// 职员往来明细账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoEtypeDetail(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            IHashObject obj = MainForm.Grid.SelectedRowData;
            IHashObject param = new HashObject();
            this.PageParams.CopyTo(param);
            // Follows the same flow as DoBtypeDetail but with cmode 3, and the new HashObject is
            // assigned as PageParams rather than copied into the ledger's existing one.
            param["cmode"] = 3;
            param["dtypeid"] = obj.GetValue<string>("rtypeid");
            new TBookArAp()
            {
                PageParams = param
            }.ExecuteMDI();
        }

        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            IsShowTree();
        }

        /// <summary>
        /// Called before each data bind so the board is shown with the true flag every time data is
        /// bound.
        /// </summary>
        public override void IsShowTree()
        {
            ReportCommon.IsShowBoard(MainForm, true);
        }

        protected override void InitPage()
        {
            Form.Title = "地区应收应付";
            MainForm.PageTitle.Text = Form.Title;
            // 查询条件按钮设计
            GraspButton btnConditionQuery = new GraspButton();
            btnConditionQuery.Text = "查询条件";
            btnConditionQuery.Name = "ConditionQuery";
            btnConditionQuery.Click += this.DoConditionQuery;
            MainForm.Controls.Add(btnConditionQuery);
            MainForm.BottomLeft.Items.Add(btnConditionQuery);
            // 单位明细按钮设计
            GraspButton btnBtypeDetail = new GraspButton();
            btnBtypeDetail.Text = "单位明细";
            btnBtypeDetail.Name = "BtypeDetail";
            btnBtypeDetail.Click += this.DoBtypeDetail;
            MainForm.Controls.Add(btnBtypeDetail);
            MainForm.BottomLeft.Items.Add(btnBtypeDetail);
            // 职员明细按钮设计
            GraspButton btnEtypeDetail = new GraspButton();
            btnEtypeDetail.Text = "职员明细";
            btnEtypeDetail.Name = "EtypeDetail";
            btnEtypeDetail.Click += this.DoEtypeDetail;
            MainForm.Controls.Add(btnEtypeDetail);
            MainForm.BottomLeft.Items.Add(btnEtypeDetail);
            MainForm.BaseInfoTreeView.TypeName = "rtype";

            (MainForm.Grid as XWGrid).ParentIdParam = "dtypeid";
            (MainForm.Grid as XWGrid).TypeIdField = "rtypeid";

            CarpaClient.Common.ReportCommon.ForBack(MainForm, false, "","");

            MainForm.Grid.BeforeDataBind += this.DoBeforeDataBind;
        }
    }
}
