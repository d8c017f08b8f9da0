/*
 * Builds a product-level summary report of goods borrowed in and lent out, with quantities
 * returned, converted and still outstanding in each direction. InitPage sets the title and adds
 * two buttons. The condition button opens a modal input page whose result is copied into
 * PageParams before the current grid page reloads. The detail button and a row double-click both
 * open a ledger page for the selected product, seeded with a copy of the current query parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CarpaServer.Report.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using GraspControls;
using UIUtils = Galbenia.Windows.Common.UIUtils;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaServer.Common.Proxy;
using InputMode = CarpaClientScheme.Input.InputMode;

namespace CarpaClient.Report
{
    public class BorrowAndOwePtypeCollet : ReportPage<BorrowAndOwePtypeColletServiceProxy>
    {
        #region Proxy部分
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 基本函数
        /// <summary>
        /// 显示帮助文件
        /// </summary>
        public override string HelpFileName()
        {
            return Form.Title;
        }
        /// <summary>
        /// 报表打印用户操作类型
        /// </summary>
        public override int Limit()
        {
            return 533;
        }
        /// <summary>
        /// Sets grid ConfigID 1208, then returns the product column followed by eight quantity
        /// columns. Four cover goods borrowed in (borrowed, returned out, turned into purchase,
        /// still unreturned) and four mirror them for goods lent out.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            MainForm.Grid.ConfigID = 1208;
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.QtyColumn("借进数量", "qtyin", true, true));
            columns.Add(HHColumn.QtyColumn("借进还出数量", "qtyinback", true, true));
            columns.Add(HHColumn.QtyColumn("借转进货数量", "qtybuy", true, true));
            columns.Add(HHColumn.QtyColumn("借进未还数量", "qtynoin", true, true));
            columns.Add(HHColumn.QtyColumn("借出数量", "qtyout", true, true));
            columns.Add(HHColumn.QtyColumn("借出还回数量", "qtyoutback", true, true));
            columns.Add(HHColumn.QtyColumn("借转销售数量", "qtysale", true, true));
            columns.Add(HHColumn.QtyColumn("借出未还数量", "qtynoout", true, true));
            return columns;
        }


        #endregion

        #region 页面事件
        /// <summary>
        /// 设置查询条件
        /// </summary>
        void DoConditionQuery(object sender, System.EventArgs e)
        {
            // The dialog is driven by the InputMode stored under the "mode" key. Units picks the
            // editable inputs (Cmode and Etype), and Lable picks the values echoed back on the
            // main page, which adds Month.
            var action = new InputBasePageAction();
            var mode = new InputMode();

            // 设置输入数据类型.
            mode.DataMode = InputDataMode.BillIn;

            // 设置输入单元格.
            mode.Units.Add(InputUnit.Cmode);
            mode.Units.Add(InputUnit.Etype);

            // 设置Lable标签上唯一带到页面。
            mode.Lable.Add(InputUnit.Month);
            mode.Lable.Add(InputUnit.Cmode);
            mode.Lable.Add(InputUnit.Etype);

            // 设置窗口的参数模式
            action.PageParams["mode"] = mode;

            // Runs only when the dialog is confirmed. The result is copied into PageParams so that
            // the reload below and any later detail page use the new conditions.
            action.Form.Ok += (sender1, e1) =>
            {
                var result = action.result;
                result.CopyTo(PageParams);
                // Row and page index are read before RefreshPage so the callback can reselect the
                // old position once the data reloads. For example, if row 3 on page 2 was
                // selected, the grid reloads page 2 and SelectOldIndex is asked for row 3.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });

                // 主页面更新Lable标签显示相关信息。
                MainAction.UpdateLable(result);
            };

            action.ExecuteModal();
        }

        /// <summary>
        /// 显示明细账本
        /// </summary>
        /// <param name="serder"></param>
        /// <param name="e"></param>
        void DoShowDetail(object serder, EventArgs e)
        {
            IHashObject curRecord = MainForm.Grid.SelectedRowData;
            // Returns without any message when there is no selected row data or the index is
            // negative; this covers both the button and the double-click path.
            if (curRecord == null || MainForm.Grid.SelectedRowIndex < 0)
                return;

            UIUtils.CheckError(!LimitUtils.Limit(314, OperatorLimit.View, 1));
            IHashObject Params = new HashObject();
            // PageParams is copied first and the three keys are set afterwards, so they override
            // same-named query values. For example, a cmode chosen in the condition dialog is
            // replaced by "P", and a row without ptypeid sends an empty string.
            PageParams.CopyTo(Params);
            Params["cmode"]="P";
            Params["ptypeid"] = curRecord.GetValue<string>("ptypeid", "");
            Params["operator"]=UserInfo.UserID;
            BookBorrowAndOwePtypeCollet page = new BookBorrowAndOwePtypeCollet();
            Params.CopyTo(page.PageParams);
            page.ExecuteMDI();
        }
        void DoGridLoaded(object sender, EventArgs e)
        {
            ReportCommon.ReportVisbleDsfData(MainForm.Grid, true);
            ReportCommon.ReportVisbleVsfData(MainForm.Grid, true);
        }
        protected override void InitPage()
        {
            Form.Title = "借欠商品汇总表";
            MainAction.isTree = false;
            ReportCommon.IsShowBoard(MainForm, false);
            MainForm.PageTitle.Text = Form.Title;
            MainForm.PrintReport.ReportName = Form.Title;
            MainForm.Grid.AllowDistributing = true;

            Galbenia.Windows.Controls.Button ConditionQuery
              = new Galbenia.Windows.Controls.Button();
            ConditionQuery.Text = "查询条件";
            ConditionQuery.Name = "ConditionQuery";
            ConditionQuery.Click += DoConditionQuery;
            MainForm.Controls.Add(ConditionQuery);
            MainForm.BottomLeft.Items.Add(ConditionQuery);

            Galbenia.Windows.Controls.Button ReadBill =
                new Galbenia.Windows.Controls.Button();
            ReadBill.Text = "明细账本";
            ReadBill.Name = "ReadBill";
            ReadBill.Click += DoShowDetail;
            MainForm.Controls.Add(ReadBill);
            MainForm.BottomLeft.Items.Add(ReadBill);

            // Double-clicking a row runs the same DoShowDetail handler as the ReadBill button, so
            // both share its selection and permission checks.
            MainForm.Grid.RowDoubleClick+=DoShowDetail;
        }
        #endregion

    }
}
