/*
 * Shows a columnar ledger (多栏账簿) for one account, with grid columns that depend on the query held
 * in PageParams. AppendGridColumns clears the grid and calls GetColumn. GetColumn adds fixed date,
 * voucher, summary, debit, credit, direction and balance columns, then asks Service.GetColumn for
 * detail columns grouped under a debit or credit header. The query button copies the confirmed
 * results into PageParams, clears IsFirstLoad, re-renders and refreshes the form, and reloads the
 * grid page. Rendering hooks color rows by ischarged, show flagged negative amounts unsigned in
 * red, and turn direction codes into text. Double-clicking a row or pressing 调阅凭证 opens that row's
 * voucher read-only.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
using Galbenia.Common;
using CarpaServer.Common.Proxy;
using System.Collections.Generic;
using CarpaClient.Common;
using GraspControls;
using CarpaClient;
using CarpaServer.Report.finance.Proxy;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.Report.finance
{
    public class ColumnarAccount : ReportPage<ColumnarAccountServiceProxy>
    {
        /// <summary>
        /// This is true until the first confirmed query. InitPage uses it so that toolbar controls,
        /// labels and grid event handlers are added only once; later runs just reapply the grid
        /// template.
        /// </summary>
        private bool IsFirstLoad = true;

        public override int Limit()
        {
            return 1421;
        }
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.LevelPowerReport;
        }
        protected override IList<Column> AppendGridColumns()
        {
            MainForm.Grid.AllowSort = false;
            MainForm.Grid.ConfigID = 997;
            // The data source and columns are cleared before the rebuilt list is returned, because
            // the detail columns depend on the current MultiColID and periods in PageParams.
            MainForm.Grid.DataSource = null;
            MainForm.Grid.Columns.Clear();
            return GetColumn(PageParams);
        }
        private IList<Column> GetColumn(IHashObject Data)
        {
            IList<Column> ColumnList = new List<Column>();
            ColumnList.Add(HHColumn.TextColumn("凭证日期", "date", true, true, System.Windows.HorizontalAlignment.Left));
            ColumnList.Add(HHColumn.TextColumn("凭证字号", "chrno", true, true, System.Windows.HorizontalAlignment.Left));
            ColumnList.Add(HHColumn.TextColumn("摘要", "summary", true, true, System.Windows.HorizontalAlignment.Left));
            XWNumberColumn Column1 = (XWNumberColumn)HHColumn.AcTotalColumn("借方", "debit", true, true);
            Column1.GetDisplayText += NumberGetDisplayText;
            ColumnList.Add(Column1);
            XWNumberColumn Column2 = (XWNumberColumn)HHColumn.AcTotalColumn("贷方", "credit", true, true);
            Column2.GetDisplayText += NumberGetDisplayText;
            ColumnList.Add(Column2);
            TextColumn Column3 = (TextColumn)HHColumn.TextColumn("方向", "fdc", true, true, System.Windows.HorizontalAlignment.Left);
            Column3.GetDisplayText += FDCGetDisplayText;
            ColumnList.Add(Column3);
            XWNumberColumn Column4 = (XWNumberColumn)HHColumn.AcTotalColumn("余额", "balance", true, true);
            Column4.GetDisplayText += NumberGetDisplayText;
            ColumnList.Add(Column4);
            Column Jf = new Column() { Caption = "借方", DataField = "jf" };
            Column Df = new Column() { Caption = "贷方", DataField = "df" };
            // The query keys are renamed for the service: PeriodStart and PeriodEnd become
            // StartPeriod and EndPeriod, and chk1, chk2 and chk3 become IsCharged, IsAccrual and
            // IsAccrualAndBanlace.
            IHashObject param = new HashObject();
            param["MultiColID"] = Data["MultiColID"];//科目编号
            param["StartPeriod"] = Data["PeriodStart"];//开始期间
            param["EndPeriod"] = Data["PeriodEnd"];//结束期间
            param["IsCharged"] = Data["chk1"];
            param["IsAccrual"] = Data["chk2"];
            param["IsAccrualAndBanlace"] = Data["chk3"];
            System.Collections.IList DetailColumn = Service.GetColumn(param);
            // Each returned row becomes one amount column, with newids as its DataField and
            // ffullname as its caption. An fdc of "1" puts it under the 借方 header and any other
            // value puts it under 贷方. For example, rows with fdc 1, 0, 1 give two debit children
            // and one credit child.
            foreach (IHashObject iho in DetailColumn)
            {
                string id = iho.GetValue("newids", string.Empty);
                string name = iho.GetValue("ffullname", string.Empty);
                XWNumberColumn childcolumn = (XWNumberColumn)HHColumn.AcTotalColumn(name, id, true, true);
                childcolumn.GetDisplayText += NumberGetDisplayText;
                if (iho.GetValue("fdc", string.Empty) == "1")
                {
                    Jf.Children.Add(childcolumn);
                }
                else
                {
                    Df.Children.Add(childcolumn);
                }
            }
            // A group header is added only if it received at least one child, so an account with
            // no credit-side detail columns shows no empty 贷方 header.
            if (Jf.Children.Count > 0)
            {
                ColumnList.Add(Jf);
            }
            if (Df.Children.Count > 0)
            {
                ColumnList.Add(Df);
            }
            return ColumnList;
        }
        protected override void InitPage()
        {
            if (IsFirstLoad)
            {
                MainForm.Screening.IsVisible = false;
                MainForm.PageTitle.Text = Form.Title = "多栏账簿";
                //设置列表底部合计内容
                MainForm.Grid.SummaryText = string.Empty;
                //运行的操作项目
                MainForm.Grid.AllowBaseInfoFilter = false;//是否允许基础资料过滤条件
                MainForm.Grid.AllowCollapse = false;
                MainForm.Grid.AllowDisplayNumberFormat = false;// 允许数据只显示整数
                MainForm.Grid.AllowDistributing = false;//是否允许统计分析
                MainForm.Grid.AllowExpression = false; //是否允许插入计算列
                MainForm.Grid.AllowFilter = false;//是否允许过滤条件
                MainForm.Grid.AllowFrozen = false;//是否允许冻结列
                MainForm.Grid.AllowGrouping = false;//是否允许报表分组
                MainForm.Grid.AllowHideColumn = false;//是否允许显示隐藏字段
                MainForm.Grid.AllowAddColumn = false;
                MainForm.Grid.RowRendering += DoRowRendering;
                MainForm.Grid.CellRendering += DoGridCellRendering;
                MainForm.Grid.RowDoubleClick += DoShowBill;
                ImageButton issue = new ImageButton();
                issue.Image = "Images/common/gry.png";
                issue.UrlKind = UrlKind.Relative;
                MainForm.FirstRight.Items.Add(issue);
                MainForm.Controls.Add(issue);
                Label Mulu = new Label();
                Mulu.Text = "未记账凭证";
                MainForm.FirstRight.Items.Add(Mulu);
                MainForm.Controls.Add(Mulu);
                GraspLabel Date, Ftype;
                GraspButton BtnPageQuery, BtnShowBill;//查询 调阅
                // Both labels are named so DoQueryClick can find them. The account label shows the
                // text Service.GetFtypeInfo returns for MultiColID, fetched here and again after
                // each query.
                Date = new GraspLabel() { Label = "查询期间:", Name = "Period", Text = PageParams.GetValue("ResultProid", string.Empty) };
                Ftype = new GraspLabel() { Label = "会计科目:", Name = "Ftype", Text = Service.GetFtypeInfo(PageParams.GetValue("MultiColID", string.Empty)) };
                MainForm.SecondLeft.Items.Add(Date);
                MainForm.Controls.Add(Date);
                MainForm.SecondLeft.Items.Add(Ftype);
                MainForm.Controls.Add(Ftype);
                //按钮               
                BtnPageQuery = new GraspButton() { Text = "查询条件", Name = "Query" };
                BtnPageQuery.Click += new EventHandler(DoQueryClick);
                MainForm.Controls.Add(BtnPageQuery);
                MainForm.BottomLeft.Items.Add(BtnPageQuery);
                BtnShowBill = new GraspButton() { Text = "调阅凭证", Name = "ShowBill" };
                BtnShowBill.Click += new EventHandler(DoShowBill);
                MainForm.Controls.Add(BtnShowBill);
                MainForm.BottomLeft.Items.Add(BtnShowBill);

            }
            else
            {
                // On later runs the controls and handlers already exist, so only the grid template
                // is reapplied; repeating the setup above would add them a second time.
                MainForm.Grid.OnApplyTemplate();
            }
        }

        private void DoGridCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            string DataField = e.Column.DataField;
            // Only debit, credit and fields starting with v other than vchcode are colored. A
            // negative amount on a row whose ini is "1" is drawn red. Under the same ini condition
            // NumberGetDisplayText drops the sign for non-balance columns, so for debit and credit
            // the red color carries the minus.
            if (DataField == "debit" || DataField == "credit" || (DataField != "vchcode" && DataField.Substring(0, 1) == "v"))
            {
                double SourceAmount = FormatData.GetHashObject(e.RowData as IHashObject, DataField, 0.0);
                string ini = (e.RowData as IHashObject).GetValue<string>("ini", string.Empty);
                if (SourceAmount < 0.0 && ini == "1")
                {
                    e.TextColor = "red";
                }
            }
        }
        private void DoShowBill(object sender, EventArgs e)
        {
            // Nothing happens without a selected row. When vchcode is 0 or below,
            // UIUtils.CheckError is given an error naming the row's summary.
            if (MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            IHashObject data = MainForm.Grid.SelectedRowData;
            string summary = data.GetValue<string>("summary", string.Empty);
            int vchcode = FormatData.GetHashObject<int>(data, "vchcode", 0);
            UIUtils.CheckError(vchcode <= 0, string.Format("{0}行不能调阅凭证！", summary));
            // The voucher opens only if LimitUtils.Limit grants 1409 at select level, and then
            // only read-only.
            if (!LimitUtils.Limit(1409, OperatorLimit.LevelSelect, 1))
            {
                return;
            }
            VoucherHelp.CallFormVoucher(vchcode, BillOpenState.Readonly, 0, true);
        }
        private void NumberGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            IHashObject RowParams = e.RowData as IHashObject;
            if (RowParams == null)
            {
                return;
            }
            Column column = e.Column as Column;
            double SourceAmount = FormatData.GetHashObject(RowParams, column.DataField, 0.0);
            string ini = (e.RowData as IHashObject).GetValue<string>("ini", string.Empty);
            // Negative non-balance amounts on rows with ini "1" are shown unsigned. For example,
            // -125.5 is passed as NumberUtils.Format("125.5", 2, 2, true, false). The balance
            // keeps its sign, and only a zero balance is forced to 0.00.
            if (SourceAmount < 0.0 && ini == "1" && column.DataField != "balance")
            {
                e.Text = NumberUtils.Format(System.Math.Abs(SourceAmount).ToString(), 2, 2, true, false);
            }
            if (SourceAmount == 0.0 && column.DataField == "balance")
            {
                e.Text = "0.00";
            }
        }
        private void FDCGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            string text = e.Text;
            // Direction codes 1, -1 and 0 become 借, 贷 and 平; any other text is left as the grid
            // produced it.
            if (text == "1")
            {
                e.Text = "借";
                return;
            }
            if (text == "-1")
            {
                e.Text = "贷";
                return;
            }
            if (text == "0")
            {
                e.Text = "平";
            }
        }
        private void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject row = (IHashObject)e.RowData;
            if (row == null)
            {
                return;
            }
            // Rows are colored by ischarged: -1, 0 and 1 each get their own fixed background, and
            // other values keep the default.
            string ischarged = row.GetValue<string>("ischarged", string.Empty);
            if (ischarged == "-1")
            {
                e.BackColor = "#A6CAF0";
                return;
            }
            if (ischarged == "0")
            {
                e.BackColor = "#C0DCC0";
                return;
            }
            if (ischarged == "1")
            {
                e.BackColor = "#FFFFFF";
            }
        }
        private void DoQueryClick(object sender, EventArgs e)
        {
            FinanceInputBasePageAction BaseAction = new FinanceInputBasePageAction();
            BaseAction.PageParams["cmode"] = "G";
            // The selected row and page index are saved before ResultData overwrites PageParams,
            // so the reload can return to them.
            BaseAction.Form.Ok += ((object sender1, CancelEventArgs e1) =>
            {
                //保存查询前的当前行
                int rowindex = MainForm.Grid.SelectedRowIndex;
                //保存页索引便于刷新时恢复
                int OldPageindex = MainForm.Grid.Pager.PageIndex;
                //查询结束后保存新的基础参数
                BaseAction.ResultData.CopyTo(PageParams);
                // IsFirstLoad is cleared before Render and Refresh, so any InitPage run they
                // trigger takes the short path instead of adding controls again.
                IsFirstLoad = false;
                MainForm.FormPanle.Render();
                //重新加载Control 
                MainForm.Refresh();//重新加载整个Form
                // The grid page reloads with the new ResultData at the old page index, and the
                // saved row is reselected in the callback once that reload is done.
                MainForm.Grid.Pager.RefreshPage(BaseAction.ResultData, OldPageindex, delegate()
               {
                   //刷新完成后回到查询前行数。
                   CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
               });
                MainForm.FindControl<GraspLabel>("Period").Text = BaseAction.ResultData.GetValue<string>("ResultProid", string.Empty);
                // The account label asks the service again because the confirmed query may carry a
                // different MultiColID.
                MainForm.FindControl<GraspLabel>("Ftype").Text = Service.GetFtypeInfo(BaseAction.ResultData.GetValue<string>("MultiColID", string.Empty));
            });
            BaseAction.ExecuteModal();
        }
    }
}
