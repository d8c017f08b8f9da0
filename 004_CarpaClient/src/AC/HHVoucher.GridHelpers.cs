/*
 * Part of the HHVoucher form that manages the voucher's detail grid, whose rows are built as six
 * children per row inside LayoutRoot. Three index-aligned lists describe the rows: GridDataList
 * holds each row's data object, GridControls holds each row's controls keyed as "usercode_name",
 * "comment", "bt1" and "bt2", and rowEditList holds a per-row editable flag. The 1-based field
 * selectindex marks the current row and is turned into a 0-based list index before use. Debit and
 * credit amounts live in BLTotalControl instances whose values RefreshSum adds into SumTotalA and
 * SumTotalR. Keyboard handling in UpDownKeyDown moves focus between rows, appends rows and flags
 * isScroll for AutoScrollViewer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

using GraspControls;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.BillRunner;
using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaServer.AC.Proxy;

using CarpaClient.Controls;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.AC
{
    public partial class HHVoucher : Form
    {
        #region 删除表体行
        /// <summary>
        /// Removes the detail row at 0-based rowIndex, or every detail row when rowIndex is -1,
        /// keeping LayoutRoot and the three row lists aligned. changeTag is called with 0 before
        /// and with -1 after a single-row removal, but not in the clear-all path.
        /// </summary>
        public void ClearGridRows(int rowIndex = -1)
        {
            if (rowIndex != -1)
            {
                changeTag(0, rowIndex);

                // Grid row 0 and the first six children come before the detail rows, so detail row
                // n is grid row n+1.
                this.LayoutRoot.RowDefinitions.RemoveAt(rowIndex + 1);

                // Each detail row owns six consecutive children; for rowIndex 2 this gives 18, and
                // children 23 down to 18 are removed.
                int tmpindex = (rowIndex + 1) * 6;

                // Children are removed from the highest index down so that earlier removals do not
                // shift the indexes still to be removed.
                this.LayoutRoot.Children.RemoveAt(tmpindex + 5);
                this.LayoutRoot.Children.RemoveAt(tmpindex + 4);
                this.LayoutRoot.Children.RemoveAt(tmpindex + 3);
                this.LayoutRoot.Children.RemoveAt(tmpindex + 2);
                this.LayoutRoot.Children.RemoveAt(tmpindex + 1);
                this.LayoutRoot.Children.RemoveAt(tmpindex);

                // GridDataList and GridControls must stay the same length and order, because other
                // methods index one by the position of the other.
                GridDataList.RemoveAt(rowIndex);
                GridControls.RemoveAt(rowIndex);

                // rowEditList can be shorter than the data list, so its entry is removed only when
                // it exists.
                if (this.rowEditList.Count > rowIndex)
                    this.rowEditList.RemoveAt(rowIndex);

                changeTag(-1, rowIndex);

                DetailRowCount--;
            }
            else
            {
                // Walks backwards from the last row so each row's child block is still at (i+1)*6
                // when it is removed.
                for (int i = DetailRowCount - 1; i >= 0; i--)
                {
                    this.LayoutRoot.RowDefinitions.RemoveAt(i + 1);

                    int tmpindex = (i + 1) * 6;

                    this.LayoutRoot.Children.RemoveAt(tmpindex + 5);
                    this.LayoutRoot.Children.RemoveAt(tmpindex + 4);
                    this.LayoutRoot.Children.RemoveAt(tmpindex + 3);
                    this.LayoutRoot.Children.RemoveAt(tmpindex + 2);
                    this.LayoutRoot.Children.RemoveAt(tmpindex + 1);
                    this.LayoutRoot.Children.RemoveAt(tmpindex);

                    // rowEditList is emptied on every pass rather than shortened per row, so it is
                    // empty once the loop ends.
                    this.rowEditList.Clear();
                    GridDataList.RemoveAt(i);
                    GridControls.RemoveAt(i);
                }
                DetailRowCount = 0;
            }
        }
        #endregion

        /// <summary>
        /// Treats a null or empty value as 0; any other text goes through decimal.Parse, which
        /// throws FormatException on non-numeric text.
        /// </summary>
        public decimal GetDecimalValue(BLTotalControl blCtrl)
        {
            if (blCtrl.Value == null || blCtrl.Value.ToString() == "")
                return 0m;
            else
                return decimal.Parse(blCtrl.Value.ToString());

        }
        #region 借贷平衡
        /// <summary>
        /// Sets blCtrl to the difference between the two column totals minus blCtrl's own current
        /// value, writes it into the current row's data and recalculates the totals.
        /// </summary>
        public void balanceTotal(BLTotalControl blCtrl, ELendOrLoan etype)
        {
            decimal tmpLValue, tmpRValue, tmpValue;
            // `?? 0` yields a boxed int when a total is null, which Convert.ToDecimal turns into
            // 0.
            tmpLValue = Convert.ToDecimal(SumTotalA.Value ?? 0);
            tmpRValue = Convert.ToDecimal(SumTotalR.Value ?? 0);
            tmpValue = Convert.ToDecimal(blCtrl.Value ?? 0);
            decimal? tmpResult = 0;
            // Trace: SumTotalA 100, SumTotalR 40, blCtrl 10. With ltLoan the result is 40-100-10 =
            // -70; with any other type it is 100-40-10 = 50.
            if (etype == ELendOrLoan.ltLoan) tmpResult = tmpRValue - tmpLValue - tmpValue;
            else tmpResult = tmpLValue - tmpRValue - tmpValue;
            blCtrl.Value = tmpResult;
            // selectindex is 1-based, hence the -1. The result is stored as loanprice for ltLoan
            // and as lendprice otherwise.
            IHashObject tmpHo = GridDataList[selectindex - 1] as  HashObject;
            tmpHo[etype == ELendOrLoan.ltLoan ? "loanprice" : "lendprice"] = blCtrl.Value;
            RefreshSum();
        }
        #endregion
        #region 查看单据
        /// <summary>
        /// Opens an existing bill for editing after checking that its vchcode is still present in
        /// the index table for its type.
        /// </summary>
        public void ViewBill(int avchtype, int avchcode)
        {
            string tmpSql = "";
            // Types 7 and 8 are counted in dlyndxOrder, 12 and 13 in DlyNdxRetail, and every other
            // type in dlyndx.
            if (avchtype == 8 || avchtype == 7)
            {
                tmpSql = "SELECT count(1) as cnt FROM dlyndxOrder WHERE vchcode = " + avchcode;
            }
            else if (avchtype == 12 || avchtype == 13)
            {
                tmpSql = "SELECT count(1) as cnt FROM DlyNdxRetail WHERE vchcode = " + avchcode;
            }
            else
            {
                tmpSql = "SELECT count(1) as cnt FROM dlyndx WHERE vchcode = " + avchcode;
            }
            IList list = Service.ExecuteSQL(tmpSql);
            int tmpCnt = 0;
            if (list.Count > 0)
            {
                IHashObject ho = (IHashObject)list[0];
                tmpCnt = ho.GetValue<int>("cnt", 0);
            }
            // A count below 1, including an empty result list, raises the "bill does not exist,
            // possibly posted or deleted" error before any bill is shown.
            UIUtils.CheckError(tmpCnt < 1, "该单据不存在，可能已经被过账或删除！");
            IHashObject hoTmp = new HashObject();
            hoTmp["vchcode"] = avchcode;
            hoTmp["vchtype"] = avchtype;
            ShowBillHelper.ShowBill(hoTmp, BillOpenState.CanEdit, null);
        }
        #endregion
        #region 清空科目
        /// <summary>
        /// Resets the current row's account and amounts in both the data object and the row's
        /// controls, then refreshes totals and clears the footer fields.
        /// </summary>
        public void GridClearFtypeid()
        {
            IHashObject ho = (IHashObject)GridDataList[this.selectindex - 1];
            ho["lendprice"] = 0;
            ho["loanprice"] = 0;
            ho["fdc"] = 0;
            ho["ftypeid"] = "";
            ho["ffullname"] = "";
            GridDataList[this.selectindex - 1] = ho;

            IHashObject gridControl = this.GridControls[this.selectindex - 1];
            // Each cell is a Border wrapping an HPanel; in "usercode_name" Items[0] is the
            // selector and Items[1] the display label, and in "bt1"/"bt2" Items[0] is the editable
            // amount and Items[1] its view.
            Label labelView = (Label)((HPanel)((Border)gridControl["usercode_name"]).Child).Items[1];
            GraspXWSelectorEdit selectorEdit = (GraspXWSelectorEdit)((HPanel)((Border)gridControl["usercode_name"]).Child).Items[0];

            BLTotalControl blTotalControl1 = (BLTotalControl)((HPanel)((Border)gridControl["bt1"]).Child).Items[0];
            BLTotalView blTotalView1 = (BLTotalView)((HPanel)((Border)gridControl["bt1"]).Child).Items[1];
            BLTotalControl blTotalControl2 = (BLTotalControl)((HPanel)((Border)gridControl["bt2"]).Child).Items[0];
            BLTotalView blTotalView2 = (BLTotalView)((HPanel)((Border)gridControl["bt2"]).Child).Items[1];

            labelView.Text = string.Empty;
            selectorEdit.Value = string.Empty;
            selectorEdit.Text = string.Empty;
            blTotalControl1.Value = blTotalView1.Value = null;
            blTotalControl2.Value = blTotalView2.Value = null;
            // RefreshSum reads the amount controls, so it must run after they have been set to
            // null for the cleared row to drop out of the totals.
            RefreshSum();
            ClearFooter();

        }
        #endregion
        #region 动态创建行后改变行数
        /// <summary>
        /// Updates the row-count and current-row labels from rowEditList.
        /// </summary>
        public void DisGridRow()
        {
            int cntRow = rowEditList.Count;
            // Labels are left unchanged while selectindex points past the known editable rows.
            if (selectindex > cntRow) return;
            lblSumRow.Label = string.Format("共有 {0} 行", cntRow);
            // A selectindex of 0 (no row chosen yet) is shown as row 1.
            lblCurRow.Label = string.Format("当前在第 {0} 行", selectindex == 0 ? 1 : selectindex);
        }
        #endregion

        #region 设置行在第几个控件焦点
        /// <summary>
        /// Moves focus to one cell of the row at 0-based rowIndex; any name other than the four
        /// handled cases does nothing.
        /// </summary>
        public void SetFocus(int rowIndex, string name)
        {
            IHashObject gridControl = this.GridControls[rowIndex];
            Label labelView; GraspXWSelectorEdit selectorEdit;
            switch (name)
            {
                // Text cells swap their read-only label for the selector before focusing it, since
                // a collapsed control cannot take focus.
                case "comment":
                    labelView = (Label)((HPanel)((Border)gridControl["comment"]).Child).Items[1];
                    selectorEdit = (GraspXWSelectorEdit)((HPanel)((Border)gridControl["comment"]).Child).Items[0];
                    labelView.Visibility = Visibility.Collapsed;
                    selectorEdit.Visibility = Visibility.Visible;
                    selectorEdit.Focus(true);
                    break;
                case "usercode":
                    labelView = (Label)((HPanel)((Border)gridControl["usercode_name"]).Child).Items[1];
                    selectorEdit = (GraspXWSelectorEdit)((HPanel)((Border)gridControl["usercode_name"]).Child).Items[0];
                    labelView.Visibility = Visibility.Collapsed;
                    selectorEdit.Visibility = Visibility.Visible;
                    selectorEdit.Focus(true);
                    break;
                // isFirstFocus is set on the amount control before Focus so the control can tell
                // this focus came from navigation.
                case "bt1":
                    BLTotalControl blTotalControl1 = (BLTotalControl)((HPanel)((Border)gridControl["bt1"]).Child).Items[0];
                    blTotalControl1.isFirstFocus = true;
                    blTotalControl1.Focus();
                    break;
                case "bt2":
                    BLTotalControl blTotalControl2 = (BLTotalControl)((HPanel)((Border)gridControl["bt2"]).Child).Items[0];
                    blTotalControl2.isFirstFocus = true;
                    blTotalControl2.Focus();
                    break;
            }

        }
        #endregion

        #region 设置是否允许借贷栏编辑不能编辑
        /// <summary>
        /// Recomputes whether each row's debit and credit cells may be edited.
        /// </summary>
        public void SetBLEnabled()
        {
            for (int i = 0; i < GridDataList.Count; i++)
            {
                bool isEnabled = false;
                // A row with no rowEditList entry is treated as not editable.
                if (i < rowEditList.Count)
                    isEnabled = rowEditList[i];
                isEnabled = gridisreadonly ? false : isEnabled;
                // GridControls is indexed with the GridDataList loop counter, so both lists must
                // have the same length.
                IHashObject gridControl = this.GridControls[i];
                BLTotalControl blTotalControl1 = (BLTotalControl)((HPanel)((Border)gridControl["bt1"]).Child).Items[0];
                BLTotalControl blTotalControl2 = (BLTotalControl)((HPanel)((Border)gridControl["bt2"]).Child).Items[0];
                SetBLEnabled(blTotalControl1, isEnabled);
                SetBLEnabled(blTotalControl2, isEnabled);
            }
        }
        #endregion
        #region 设置红蓝字
        /// <summary>
        /// Sets the Positive flag on both amount controls of every row, switching all of them
        /// together.
        /// </summary>
        public void SetBLColor(bool positive)
        {
            for (int i = 0; i < GridDataList.Count; i++)
            {
                IHashObject gridControl = this.GridControls[i];
                BLTotalControl blTotalControl1 = (BLTotalControl)((HPanel)((Border)gridControl["bt1"]).Child).Items[0];
                BLTotalControl blTotalControl2 = (BLTotalControl)((HPanel)((Border)gridControl["bt2"]).Child).Items[0];
                blTotalControl1.Positive = positive;
                blTotalControl2.Positive = positive;

            }
        }
        #endregion

        #region 设置指定借贷栏编辑
        /// <summary>
        /// Makes one amount control and its twelve text boxes read-only or editable together; a
        /// read-only grid always wins over isEnabled.
        /// </summary>
        public void SetBLEnabled(BLTotalControl BT, bool isEnabled)
        {
            isEnabled = isEnabled && (!gridisreadonly);
            BT.IsReadOnly = !isEnabled;
            BT.tx1.IsReadOnly = !isEnabled;
            BT.tx2.IsReadOnly = !isEnabled;
            BT.tx3.IsReadOnly = !isEnabled;
            BT.tx4.IsReadOnly = !isEnabled;
            BT.tx5.IsReadOnly = !isEnabled;
            BT.tx6.IsReadOnly = !isEnabled;
            BT.tx7.IsReadOnly = !isEnabled;
            BT.tx8.IsReadOnly = !isEnabled;
            BT.tx9.IsReadOnly = !isEnabled;
            BT.tx10.IsReadOnly = !isEnabled;
            BT.tx11.IsReadOnly = !isEnabled;
            BT.tx12.IsReadOnly = !isEnabled;
        }
        #endregion
        #region 清空尾区信息
        /// <summary>
        /// Clears the footer text, then blanks the current row's footer fields in its data object.
        /// </summary>
        public void ClearFooter()
        {
            // Without a selected row nothing is cleared at all.
            if (selectindex < 1) return;
            ClearAssistText();
            // When selectindex is past the data list, only the footer text is cleared and the row
            // data is left alone.
            if (selectindex > GridDataList.Count) return;
            IHashObject ho = (IHashObject)GridDataList[this.selectindex - 1];
            ho["btypeid"] = "";
            ho["dtypeid"] = "";
            ho["etypeid"] = "";
            ho["stypeid"] = "";
            ho["ticket"] = "";
            ho["ticketdate"] = "";
            GridDataList[this.selectindex - 1] = ho;

        }
        /// <summary>
        /// Empties the footer text boxes and restores the hand cursor on the etype field.
        /// </summary>
        public void ClearAssistText()
        {
            ticketdate.Text = "";
            btype.Text = "";
            dtype.Text = "";
            etype.Text = "";
            ticket.Text = "";
            etype.Cursor = System.Windows.Input.Cursors.Hand;
        } 
        #endregion
        #region GridControls刷新合计
        /// <summary>
        /// GridControls刷新合计
        /// </summary>
        public void RefreshSum()
        {
            // Totals start at null so that a grid whose amounts are all null shows empty totals
            // rather than 0.
            SumTotalA.Value = null; SumTotalR.Value = null;
            foreach (IHashObject ho in GridControls)
            {
                object blA, blR;
                // The (decimal) casts below unbox, so each non-null Value must be a boxed decimal;
                // a boxed int or double would throw InvalidCastException.
                blA = ((BLTotalControl)((HPanel)((Border)ho["bt1"]).Child).Items[0]).Value;
                blR = ((BLTotalControl)((HPanel)((Border)ho["bt2"]).Child).Items[0]).Value;
                // A null total takes the row value, and a non-null one adds the row value when it
                // is not null. Amounts null, 5, 3 give totals null, 5, 8.
                if (blA != null && SumTotalA.Value != null)
                    SumTotalA.Value = (decimal)blA + (decimal)SumTotalA.Value;
                else if (SumTotalA.Value == null)
                    SumTotalA.Value = blA;
                if (blR != null && SumTotalR.Value != null)
                    SumTotalR.Value = (decimal)blR + (decimal)SumTotalR.Value;
                else if (SumTotalR.Value == null)
                    SumTotalR.Value = blR;
            }
        }
        #endregion
        #region 得到行凭证记录备注
        /// <summary>
        /// Builds the log note from the voucher character selection followed by the flow number.
        /// </summary>
        public string GetLogComment()
        {
            return "凭证字号:" + cbxVoucherChr.Text + FlowNo.Text;
        }
        #endregion

        #region
        /// <summary>
        /// Replaces the current row's data with an empty HashObject when it has no account name, no
        /// account id and no non-zero amount.
        /// </summary>
        private void RemoveUnValidData()
        {
            if (GridDataList[this.selectindex - 1] is HashObject)
            {
                IHashObject ho = GridDataList[this.selectindex - 1] as HashObject;
                string fmfullname = ho.GetValue("fmfullname", "");
                string ftypeid = ho.GetValue("ftypeid", "");
                BLTotalControl bl1 = FindLendOrLoanContrl("bt1", this.selectindex);
                BLTotalControl bl2 = FindLendOrLoanContrl("bt2", this.selectindex);
                // An amount of zero counts as empty, the same as null.
                string lendprice = bl1.Value == null || Convert.ToDecimal(bl1.Value) == 0 ? "" : bl1.Value.ToString();
                string loanprice = bl2.Value == null || Convert.ToDecimal(bl2.Value) == 0 ? "" : bl2.Value.ToString();
                if (string.IsNullOrEmpty(fmfullname) && string.IsNullOrEmpty(ftypeid)
                    && string.IsNullOrEmpty(lendprice) && string.IsNullOrEmpty(loanprice))
                    GridDataList[this.selectindex - 1] = new HashObject();
            }
        } 
        #endregion
        #region UpDownKey换行
        /// <summary>
        /// Handles Up and Down in a row cell: Down from the last editable row appends a row if the
        /// current one has an account, and otherwise the same column in the neighbouring row is
        /// focused.
        /// </summary>
        public void UpDownKeyDown(KeyEventArgs e, string name)
        {
            MessageBoxShowClosedHandler MessageBoxShow = null;
            if (e != null)
            {
                if (e.Key == System.Windows.Input.Key.Down || e.Key == System.Windows.Input.Key.Up)
                {
                    if (e.Key == System.Windows.Input.Key.Down)
                    {
                        // selectindex is 1-based, so being at or past rowEditList.Count means the
                        // cursor is on the last editable row.
                        if (selectindex >= this.rowEditList.Count)
                        {
                            if (gridisreadonly) return;
                            if (FindSelectorContrl("usercode", -1).Text != "")
                            {
                                rowEditList.Add(true);
                                // CreateUIRow runs only from the fifth row on; below that only the
                                // editable flag is added.
                                if (selectindex >= 5)
                                    CreateUIRow(-1);
                                SetBLEnabled();
                                DisGridRow();
                            }
                            else
                            {
                                string error = "本行的数据无效，请重新输入！\n其中:会计科目不能为空";
                                if (MessageBoxShow == null)
                                {
                                    MessageBoxShow = new MessageBoxShowClosedHandler(() =>
                                    {
                                        // Refocuses the same column of the current row once the
                                        // error box is closed, since selectindex - 1 is its
                                        // 0-based index.
                                        SetFocus(selectindex - 1, name);
                                    });
                                }
                                GraspMessageBox.Show(error, MessageBoxShow);

                            }
                        }
                        else
                        {
                            isScroll = true;
                            // Passing the 1-based selectindex as a 0-based index focuses the next
                            // row.
                            SetFocus(selectindex, name);
                        }

                    }
                    else
                    {
                        // Up does nothing on the first row; otherwise selectindex - 2 is the
                        // previous row's 0-based index.
                        if (selectindex - 1 < 1) return;
                        isScroll = true;
                        SetFocus(selectindex - 2, name);
                    }
                }
            }
        }
        /// <summary>
        /// Scrolls the content so the current row's debit box comes into view, but only after
        /// UpDownKeyDown has set isScroll; the flag is cleared afterwards either way.
        /// </summary>
        private void AutoScrollViewer()
        {
            if (!isScroll) return;
            try
            {
                // The scroll is queued on the dispatcher so it runs after focus and any newly
                // created row have been laid out.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.ContentScoll.ScrollToVerticalOffset(GetVerticalOffset(FindLendOrLoanContrl("bt1", -1).tx1, this.ContentScoll));
                }));
            }
            catch
            {
                isScroll = false;
            }
            isScroll = false;

        }
        /// <summary>
        /// Returns a scroll offset that brings the bottom of child to the bottom of the viewport,
        /// never below 0.
        /// </summary>
        private double GetVerticalOffset(FrameworkElement child, ScrollViewer scrollViewer)
        {
            GeneralTransform childTransform = child.TransformToVisual(scrollViewer);
            Rect childBounds = new Rect(
                childTransform.Transform(new Point(child.Margin.Left, child.Margin.Top)),
                child.RenderSize);

            // Trace: viewport 300, current offset 100, child bottom 350 gives bottomOffset 350 (50
            // is not above 300) and a result of 100+50 = 150. A bottom of 700 is capped to 300,
            // which leaves the offset at 100.
            double bottomOffset = (childBounds.Bottom - scrollViewer.ViewportHeight) > scrollViewer.ViewportHeight ? scrollViewer.ViewportHeight : childBounds.Bottom;
            double verticalOffset = scrollViewer.VerticalOffset + (bottomOffset - scrollViewer.ViewportHeight);
            return verticalOffset < 0 ? 0 : verticalOffset;
        }
        #endregion
    }
}
