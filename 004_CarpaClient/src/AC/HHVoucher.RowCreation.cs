/*
 * Builds one detail row of the accounting voucher grid. CreateUIRow inserts, all at the same
 * position, a grid row definition, six bordered cells (summary, subject, debit, span, credit and a
 * trailing border), an empty data object in GridDataList and a control map in GridControls. Each
 * row's 1-based number lives in the Tag of its controls and borders. Handlers read that Tag when
 * they fire, set the shared selectindex from it, and index the 0-based GridDataList and
 * GridControls with it, so row n maps to n-1. Editors start hidden behind labels and are swapped
 * in on click or keyboard navigation, and a changeTag subscription lets every row renumber itself
 * when rows move.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

using System.Collections;
using System.Collections.Generic;

using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer.AC.Proxy;
using CarpaClient.Tc;
using CarpaClient.Controls;
using CarpaClient.Utils;
using CarpaClient;
using GraspControls;




namespace CarpaClient.AC
{
	/// <summary>
	/// 会计凭证界面
	/// </summary>
    public partial class HHVoucher : Form
    {

        #region 添加Ui行
        /// <summary>
        /// Appends a row when rowIndex is -1, otherwise places the new row directly after rowIndex.
        /// This method does not raise changeTag itself, so rows already below the insertion point
        /// keep their old numbers until changeTag is raised.
        /// </summary>
        public void CreateUIRow(int rowIndex = -1)
        {
            // The count is raised first, so that on append it already equals the new row's number.
            DetailRowCount ++;
            //如果是RowCount 反回来刚好作为新增行的下标
            int insertIndex = rowIndex == -1 ? DetailRowCount : rowIndex + 1;
            var gridRow = new RowDefinition();
            //设置为RowHeight 指定高度
            gridRow.Height = new GridLength(RowHeight);
            // Grid row 0 is not a detail row: detail row n sits at grid row n and at list index
            // n-1. Row 1 is also the only row whose borders draw a top edge.
            LayoutRoot.RowDefinitions.Insert(insertIndex, gridRow);

            //摘要
            var comment = new GraspXWSelectorEdit()
            {
                Name = "comment" + insertIndex, TypeName = "fmtype", ModeName = "fmtypeMode",
                DataField = "fmtypeid", DisplayField = "fmfullname",
                SearchType = SearchMode.KEYWORD, AllowHandInput = true,
                Tag = insertIndex
            };

            (comment.Selector as GraspSelector).bindDataSelf += TcSelectorSelected;
            (comment.Selector as GraspSelector).tcClosed += () => SetFocus(int.Parse(comment.Tag.ToString()) - 1, "comment");
           
            // The selector handlers above read comment.Tag when they fire rather than capturing
            // insertIndex. SetFocus therefore receives the row's current 0-based index even after
            // changeTag has renumbered the row.
            comment.HorizontalAlignment = HorizontalAlignment.Center;
            comment.Width = 180;//200; 20111127改为200 20120525改为内部自动宽180
            comment.MaxLength = 255;

            // Only row 1 draws a top edge, and only this first column draws a left edge, so
            // neighbouring cells share a single line.
            var commentborder = new Border()
            {
                BorderThickness = new Thickness(1, insertIndex == 1 ? 1 : 0, 1, 1),
                BorderBrush = new SolidColorBrush(Colors.Black),
                Height = RowHeight, //20120525改为内部自动高 20120612改为传入自动高
                Background = new SolidColorBrush(Colors.White),
                Tag = insertIndex
            };
            commentborder.SetValue(Grid.ColumnProperty, 0);
            commentborder.SetValue(Grid.RowProperty, insertIndex);
            // The label shows the summary while the editor is hidden. It starts as a run of spaces
            // and is refreshed from the editor when the cell loses focus.
            var tb1 = new Galbenia.Windows.Controls.Label() { Width = 180, Text = "                    ", WordWrap = true };
            var c = new HPanel() { VerticalAlignment = VerticalAlignment.Center };
            c.Items.Add(comment);
            c.Items.Add(tb1);
            commentborder.Child = c;

            //科目编码名称
            var usercode_name = new GraspXWSelectorEdit() 
            { 
                Name = "usercode_name" + insertIndex, HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                TypeName = "ftype", ModeName = "ftypemode", DataField = "ftypeid",
                DisplayField = "ffullname" + insertIndex, SearchType = SearchMode.KEYWORD, 
                Tag = insertIndex };
            (usercode_name.Selector as GraspSelector).bindDataSelf += TcSelectorSelected;
            (usercode_name.Selector as GraspSelector).selectorCollForTc += (bool isEnterPrice) =>
                {
                    // Runs each time the selector raises selectorCollForTc. It re-fetches the
                    // ftype mode and stamps Assistant8 with the voucher type computed from
                    // cbxVoucherChr's text at that moment, so a voucher type changed later affects
                    // the next search.
                    usercode_name.Mode = GraspSelectorManager.FindSelector("ftype", "ftypemode");
                    usercode_name.Mode.Assistant8 = GetVoucherType(cbxVoucherChr.Text).ToString();
                    usercode_name.Subjecttype = 0;
                };
            (usercode_name.Selector as GraspSelector).tcClosed += () => SetFocus(int.Parse(usercode_name.Tag.ToString()) - 1, "usercode");

            usercode_name.Width = 250;
            // Tag was already set in the initializer; both assignments hold the same row number.
            usercode_name.Tag = insertIndex;

            var usercode_nameborder = new Border()
            {
                BorderThickness = new Thickness(0, insertIndex == 1 ? 1 : 0, 1, 1),
                BorderBrush = new SolidColorBrush(Colors.Black),
                Height = RowHeight, //20120525改为内部自动高 20120612改为传入自动高
                Background = new SolidColorBrush(Colors.White),
                Tag = insertIndex
            };
            usercode_nameborder.SetValue(Grid.ColumnProperty, 1);
            usercode_nameborder.SetValue(Grid.RowProperty, insertIndex);
            var tb2 = new Galbenia.Windows.Controls.Label() { Width = 250, Text = "                    ", WordWrap = true};
            var d = new HPanel() { VerticalAlignment = VerticalAlignment.Center };
            d.Items.Add(usercode_name);
            d.Items.Add(tb2);
            usercode_nameborder.Child = d;

            // bt1 is the debit (Lend) entry control. bv1 is a display view that is kept equal to
            // bt1's value by the text-changed and double-click handlers.
            var bt1 = new BLTotalControl()
            {
                Height = RowHeight, 
                OwnLendOrLoanType = ELendOrLoan.Lend
            };

            var bv1 = new BLTotalView(){Height = RowHeight};
            bt1.Name = "bt1" + insertIndex;
            var bt1border = new Border()
            {
                BorderThickness = new Thickness(0, insertIndex == 1 ? 1 : 0, 1, 1),
                BorderBrush = new SolidColorBrush(Colors.Black),

            };

            bt1border.SetValue(Grid.ColumnProperty, 2);
            bt1border.SetValue(Grid.RowProperty, insertIndex);
            var lendPanel = new HPanel() { VerticalAlignment = VerticalAlignment.Center };
            lendPanel.Items.Add(bt1);
            lendPanel.Items.Add(bv1);
            bt1border.Child = lendPanel;
            bt1border.Tag = insertIndex;

            // The span cell carries only a border and has no Tag, so it takes no part in row
            // selection.
            var span = new Border()
            {
                   BorderThickness = new Thickness(0, insertIndex == 1 ? 1 : 0, 1, 1),
                   BorderBrush = new SolidColorBrush(Colors.Black),
 
            };
            span.SetValue(Grid.ColumnProperty, 3);
            span.SetValue(Grid.RowProperty, insertIndex);

            var bt2 = new BLTotalControl() 
            { 
                Height = RowHeight,
                Name = "bt2" + insertIndex,
                OwnLendOrLoanType = ELendOrLoan.Loan
            };
            // tx1's Tag receives bt2's name as it stands at creation, for example "bt24" for row
            // 4.
            bt2.tx1.Tag = bt2.Name;

            var bv2 = new BLTotalView() { Height = RowHeight };

            var bt2border = new Border()
            {
                BorderThickness = new Thickness(0, insertIndex == 1 ? 1 : 0, 1, 1),
                BorderBrush = new SolidColorBrush(Colors.Black),

            };
            bt2border.SetValue(Grid.ColumnProperty, 4);
            bt2border.SetValue(Grid.RowProperty, insertIndex);
            var f = new HPanel() { VerticalAlignment = VerticalAlignment.Center };
            f.Items.Add(bt2);
            f.Items.Add(bv2);
            bt2border.Child = f;
            bt2border.Tag = insertIndex;

            // Every row starts in display mode: the two labels are visible and the editors and
            // value views are collapsed.
            tb2.Visibility = System.Windows.Visibility.Visible;
            tb1.Visibility = System.Windows.Visibility.Visible;
            comment.Visibility = System.Windows.Visibility.Collapsed;
            usercode_name.Visibility = System.Windows.Visibility.Collapsed;
            bv1.Visibility = System.Windows.Visibility.Collapsed;
            bv2.Visibility = System.Windows.Visibility.Collapsed;
            //明细数据
            GridDataList.Insert(insertIndex - 1, new HashObject());

            //表格控件
            int toIndex = insertIndex * 6;

            // Each detail row owns exactly six LayoutRoot children, so row n's block starts at
            // n*6. Example: insertIndex 3 fills children 18–23. This only holds while every
            // earlier row, row 0 included, has exactly six children.
            LayoutRoot.Children.Insert(toIndex, commentborder);
            LayoutRoot.Children.Insert(toIndex + 1, usercode_nameborder);
            LayoutRoot.Children.Insert(toIndex + 2, bt1border);
            LayoutRoot.Children.Insert(toIndex + 3, span);
            LayoutRoot.Children.Insert(toIndex + 4, bt2border);
            // The sixth border has no right edge and is left out of rowControls, so the changeTag
            // handler never moves it.
            var bt1border_Tag = new Border()
            {
                Width = 60,
                BorderThickness = new Thickness(0, insertIndex == 1 ? 1 : 0, 0, 1),
                BorderBrush = new SolidColorBrush(Colors.Black),
            };
            LayoutRoot.Children.Insert(toIndex + 5, bt1border_Tag);

            // These keys are what bt2's Enter and Tab handlers use to reach the summary and
            // subject cells of a row through GridControls.
            IHashObject rowControls = new HashObject();
            rowControls["comment"] = commentborder;
            rowControls["usercode_name"] = usercode_nameborder;
            rowControls["bt1"] = bt1border;
            rowControls["span"] = span;
            rowControls["bt2"] = bt2border;
            //控件数据
            GridControls.Insert(insertIndex - 1, rowControls);
            // Every row subscribes, so raising changeTag(tag, doIndex) reaches all rows. Rows
            // numbered at or above doIndex return at once. A tag of 0 only prefixes the control
            // names of lower rows with "tag". Any other tag shifts the row by that amount.
            // Example: changeTag(-1, 2) moves the row numbered 4 to 3 and the row numbered 3 to 2,
            // while rows 1 and 2 stay put.
            changeTag += (int tag, int doIndex) =>
            {
                //是当前行
                if ((int)comment.Tag <= doIndex) return;
                //删除行
                if (tag == 0)
                {
                    comment.Name = "tag" + comment.Name;
                    usercode_name.Name = "tag" + usercode_name.Name;
                    bt1.Name = "tag" + bt1.Name;
                    bt2.Name = "tag" + bt2.Name;
                    return;
                }

                // The row's name, Tag, grid row and DisplayField suffix are all rewritten from
                // newTag. Later handlers read Tag, so they then address GridDataList[newTag - 1].
                int newTag = (int)comment.Tag + tag;
                comment.Name = "comment" + newTag;
                comment.Tag = newTag;
                commentborder.SetValue(Grid.RowProperty, newTag);
                commentborder.Tag = newTag;

                usercode_name.Name = "usercode_name" + newTag;
                usercode_name.Tag = newTag;
                usercode_nameborder.SetValue(Grid.RowProperty, newTag);
                usercode_nameborder.Tag = newTag;
                usercode_name.DisplayField = "ffullname" + newTag;

                bt1.Name = "bt1" + newTag;
                bt1border.SetValue(Grid.RowProperty, newTag);
                bt1border.Tag = newTag;
                span.SetValue(Grid.RowProperty, newTag);

                bt2.Name = "bt2" + newTag;
                bt2border.SetValue(Grid.RowProperty, newTag);
                bt2border.Tag = newTag;


                //设置新的第一个UI行
                if (doIndex == 0 && tag == -1 && (int)comment.Tag == 1)
                {
                    // After a removal at the top (doIndex 0, tag -1), the row that is now number 1
                    // gains the top edge that only the first row draws.
                    commentborder.BorderThickness = new Thickness(1, 1, 1, 1);
                    usercode_nameborder.BorderThickness = new Thickness(0, 1, 1, 1);
                    bt1border.BorderThickness = new Thickness(0, 1, 1, 1);
                    span.BorderThickness = new Thickness(0, 1, 1, 1);
                    bt2border.BorderThickness = new Thickness(0, 1, 1, 1);
                }
                if (doIndex == 0 && tag == 1 && (int)comment.Tag == 2)
                {
                    // After a shift down from the top (doIndex 0, tag 1), the former first row,
                    // now number 2, gives up its top edge.
                    commentborder.BorderThickness = new Thickness(1, 0, 1, 1);
                    usercode_nameborder.BorderThickness = new Thickness(0, 0, 1, 1);
                    bt1border.BorderThickness = new Thickness(0, 0, 1, 1);
                    span.BorderThickness = new Thickness(0, 0, 1, 1);
                    bt2border.BorderThickness = new Thickness(0, 0, 1, 1);
                }


            };
            // Clicking a debit or credit cell selects the row by the border's current Tag.
            bt1border.MouseLeftButtonDown += (s, e) => { 
                selectindex = (int)bt1border.Tag;
                if (selectindex >= 1) GridRowSelected(GridDataList[selectindex - 1] as IHashObject);
            };
            bt1.OnSelected += (s, value, username, lendprice, loanprice, balanceprice, rate) =>
                {
                    // Selecting the control of the row that is already selected does nothing.
                    // Otherwise the row is selected, the debit/credit totals are recomputed from
                    // both controls, and the view scrolls.
                    if (selectindex == (int)bt1border.Tag) return;
                    selectindex = (int)bt1border.Tag;
                    if (selectindex >= 1) GridRowSelected(GridDataList[selectindex - 1] as HashObject);

                    GetLendOrLoanPriceTotal(bt1, bt2);
                    AutoScrollViewer();
                };
            bt2border.MouseLeftButtonDown += (s, e) => { 
                selectindex = (int)bt2border.Tag;
                if (selectindex >= 1) GridRowSelected(GridDataList[selectindex - 1] as IHashObject); 
            };
            bt2.OnSelected += (s, value, username, lendprice, loanprice, balanceprice, rate) =>
                {
                    if (selectindex == (int)bt2border.Tag) return;
                    selectindex = (int)bt2border.Tag;
                    if (selectindex >= 1) GridRowSelected(GridDataList[selectindex - 1] as HashObject);

                    GetLendOrLoanPriceTotal(bt1, bt2);
                    AutoScrollViewer();
                };
            bt1.TextDoubleClick += (control_type, s, value, username, lendprice, loanprice, balanceprice, rate) =>
            {
                // Works only when rows are editable and this column's text box is read-only. It
                // moves the credit amount into the debit column, mirrors both views, and writes
                // lendprice and loanprice into the selected row.
                if (!CanRowEdit) return;
                if (bt1.tx1.IsReadOnly)
                {
                    bt1.Value = bt2.Value;
                    bv1.Value = bt2.Value;
                    bv2.Value = null;
                    bt2.Value = null;
                    // Uses selectindex rather than this row's Tag, so it relies on selectindex
                    // already being at least 1 and pointing at this row.
                    var item = GridDataList[selectindex - 1] as HashObject;
                    item["lendprice"] = bt1.Value;
                    item["loanprice"] = null;
                    RefreshSum();
                }
            };
            bt2.TextDoubleClick += (control_type, s, value, username, lendprice, loanprice, balanceprice, rate) =>
            {
                if (!CanRowEdit) return;
                if (bt2.tx1.IsReadOnly)
                {
                    bt2.Value = bt1.Value;
                    bv2.Value = bt1.Value;
                    bv1.Value = null;
                    bt1.Value = null;
                    var item = GridDataList[selectindex - 1] as HashObject;
                    item["loanprice"] = bt2.Value;
                    item["lendprice"] = null;
                    RefreshSum(); 
                }
            };
            bt1.OnTextChanged += (s, e) =>
                {
                    // Non-zero amounts are kept, while null, empty or zero becomes null. Example:
                    // typing 0 leaves bt1.Value null and stores null as lendprice. The cast
                    // expects a boxed decimal whenever the value is non-empty.
                    if (bt1.Value != null && !string.IsNullOrEmpty(bt1.Value.ToString()) && (decimal)bt1.Value != 0)
                    {
                        bt1.Value = bt1.Value;
                    }
                    else
                    {
                        bt1.Value = null;
                    }
                    bv1.Value = bt1.Value;
                    RefreshSum();
                    // The amount is stored on the row that selectindex names, which the selection
                    // handlers keep in step with the focused row.
                    if (selectindex >= 1)
                    {
                        var item = GridDataList[selectindex - 1] as IHashObject;
                        item["lendprice"] = bt1.Value;
                    }
                    GetLendOrLoanPriceTotal(bt1, bt2);
                    RemoveUnValidData();
                };
            bt2.OnTextChanged += (s, e) =>
                {
                    if (bt2.Value != null && !string.IsNullOrEmpty(bt2.Value.ToString()) && (decimal)bt2.Value != 0)
                    {
                        bt2.Value = bt2.Value;
                    }
                    else
                    {
                        bt2.Value = null;
                    }
                    bv2.Value = bt2.Value;
                    RefreshSum();
                    if (selectindex >= 1)
                    {
                        var item = GridDataList[selectindex - 1] as IHashObject;
                        item["loanprice"] = bt2.Value;
                    }
                    GetLendOrLoanPriceTotal(bt1, bt2);
                    RemoveUnValidData();
                };
            bt1.TextKeyDown += (object sender, KeyEventArgs e) =>
            {
                if (e != null)
                {
                    // Ctrl+Delete and Insert record which column was active in focusdName.
                    if ((Galbenia.Windows.Common.KeyboardUtils.IsControlKeyDown && e.Key == Key.Delete) || e.Key == Key.Insert) { focusdName = "bt1"; }
                    // When the debit box is read-only, every key except Tab, code 13, Down and Up
                    // is ignored.
                    if (bt1.tx1.IsReadOnly
                    && (e.Key != Key.Tab)
                    && e.PlatformKeyCode != 13 //兼容安卓键盘
                    && e.Key != Key.Down
                    && e.Key != Key.Up)
                    {
                        return;
                    }
                }
                UpDownKeyDown(e, "bt1");
                if (e != null)
                {
                    // Platform key codes 187 and 229 trigger a recomputation of the debit/credit
                    // totals.
                    if (e.PlatformKeyCode == 187 || e.PlatformKeyCode == 229)
                    {
                        GetLendOrLoanPriceTotal(bt1, bt2);
                    }
                }
                if (e != null && e.Key == Key.Space)
                {
                    // Space moves the debit amount into the credit column and focuses credit.
                    // Example: 120 in debit becomes 120 in credit with debit null; an empty debit
                    // gives credit 0.
                    decimal value = Convert.ToDecimal(bt1.Value ?? 0);
                    bt2.Value = value;
                    bt1.Value = null;
                    var item = GridDataList[selectindex - 1] as IHashObject;
                    item["loanprice"] = bt2.Value;
                    item["lendprice"] = bt1.Value;
                    RefreshSum();
                    bt2.isFirstFocus = true;
                    bt2.Focus();
                }
                Galbenia.Windows.Common.MessageBoxShowClosedHandler action = null;
                if (e != null)
                {
                    // For platform key codes 49–57 and 97–105, the keystroke is suppressed while
                    // the credit column holds a non-zero amount, so a row never carries both a
                    // debit and a credit.
                    if ((49 <= e.PlatformKeyCode && e.PlatformKeyCode <= 57) || (97 <= e.PlatformKeyCode && e.PlatformKeyCode <= 105))
                    {
                        if (GetDecimalValue(bt2) != 0)
                        {
                            e.Handled = true;//屏蔽录入
                            string errMsg = "贷方栏已经录有金额数据，\n不可再在借方栏输入数据。";
                            if (action == null)
                                action = () =>
                                {
                                    // When the message box closes, the debit cell is cleared, the
                                    // lendprice key is removed from the selected row, and focus
                                    // returns to the debit cell.
                                    bt1.Value = null;
                                    var item = GridDataList[selectindex - 1] as IHashObject;
                                    item.Remove("lendprice");
                                    RefreshSum();
                                    bt1.isFirstFocus = true;
                                    bt1.Focus();
                                };
                            CarpaClient.GraspMessageBox.Show(errMsg, action);
                        }
                    }
                }
                if (e != null)
                {
                    // Code 13 or Tab moves to the credit cell. Setting isFirstFocus first is done
                    // for every programmatic focus of an amount control in this file.
                    if (e.PlatformKeyCode == 13 || e.Key == Key.Tab)
                    {
                        bt2.isFirstFocus = true;
                        bt2.Focus();
                    }
                }
            };

            bt2.TextKeyDown += (object sender, KeyEventArgs e) =>
            {
                Carpa.Collections.IHashObject currentRow;
                Galbenia.Windows.Controls.Label currentCommentTb;
                GraspXWSelectorEdit currentCommentEdit;
                Galbenia.Windows.Controls.Label subjectNameLabel;
                GraspXWSelectorEdit subjectNameEdit;
                if (e != null)
                {

                    if ((Galbenia.Windows.Common.KeyboardUtils.IsControlKeyDown && e.Key == Key.Delete) || e.Key == Key.Insert) { focusdName = "bt2"; }
                    if (bt2.tx1.IsReadOnly
                    && (e.Key != Key.Tab)
                    && e.PlatformKeyCode != 13 //兼容安卓键盘
                    && e.Key != Key.Down
                    && e.Key != Key.Up)
                    {
                        return;
                    }

                }
                // Unlike the debit handler, Space is handled here before UpDownKeyDown, and it
                // moves the credit amount into the debit column.
                if (e != null && e.Key == Key.Space)
                {
                    decimal value = Convert.ToDecimal(bt2.Value ?? 0);
                    bt1.Value = value;
                    bt2.Value = null;
                    var item = GridDataList[selectindex - 1] as IHashObject;
                    item["loanprice"] = bt2.Value;
                    item["lendprice"] = bt1.Value;
                    RefreshSum();
                    bt1.isFirstFocus = true;
                    bt1.Focus();
                }
                UpDownKeyDown(e, "bt2");
                if (e != null)
                {
                    if (e.PlatformKeyCode == 187 || e.PlatformKeyCode == 229)
                    {
                        GetLendOrLoanPriceTotal(bt1, bt2);
                    }
                }
                Galbenia.Windows.Common.MessageBoxShowClosedHandler action = null;
                if (e != null)
                {
                    if ((49 <= e.PlatformKeyCode && e.PlatformKeyCode <= 57) || (97 <= e.PlatformKeyCode && e.PlatformKeyCode <= 105))
                    {
                        if (GetDecimalValue(bt1) != 0)
                        {
                            e.Handled = true;//屏蔽录入
                            string errMsg = "借方栏已经录有金额数据，\n不可再在贷方栏输入数据。";
                            if (action == null)
                                action = () =>
                                {
                                    bt2.Value = null;
                                    var item = GridDataList[selectindex - 1] as IHashObject;                 
                                    item.Remove("loanprice");
                                    RefreshSum();
                                    bt2.isFirstFocus = true;
                                    bt2.Focus();
                                };
                            CarpaClient.GraspMessageBox.Show(errMsg, action);
                        }
                    }
                }
                if (e != null && e.PlatformKeyCode == 13)
                {
                    // Enter first tries to balance the voucher. If this row has no amounts, the
                    // SumTotalA and SumTotalR totals differ, and credit is editable, balanceTotal
                    // fills the credit cell. Otherwise Enter advances to the next row.
                    decimal sumA = Convert.ToDecimal(SumTotalA.Value ?? 0);
                    decimal sumR = Convert.ToDecimal(SumTotalR.Value ?? 0);
                    decimal T1 = Convert.ToDecimal(bt1.Value ?? 0);
                    decimal T2 = Convert.ToDecimal(bt2.Value ?? 0);
                    if ((T1 == 0) && (T2 == 0) && (sumA != sumR) && !bt2.tx1.IsReadOnly)
                    {
                        balanceTotal(bt2, ELendOrLoan.Loan);
                    }
                    else if (selectindex <= MaxRowCount)
                    {
                        // Because selectindex is 1-based, it reaches rowEditList.Count only on the
                        // last edited row. Example: with 3 entries and selectindex 3, the row
                        // counts as new.
                        bool isNew = selectindex >= rowEditList.Count;
                        if (isNew && !gridisreadonly)
                        {
                            rowEditList.Add(true);
                            // Only the edit flag is added below row 5; a new UI row is created
                            // only from row 5 on.
                            if(selectindex >= 5 )CreateUIRow();
                            //只有增加新行才需要改变内容
                            SetBLEnabled();
                            DisGridRow();
                        }
                        // In a read-only grid, Enter on a new row opens this row's own summary
                        // editor instead of moving on.
                        if (gridisreadonly)
                        {
                            if (isNew)
                            {
                                tb1.Visibility = System.Windows.Visibility.Collapsed;
                                comment.Visibility = System.Windows.Visibility.Visible;
                                comment.Focus(true);
                            }
                        }
                        else
                            try
                            {
                                // Index selectindex is the next row, since lists are 0-based.
                                // Example: on row 3 it reads GridDataList[3], which is row 4. Any
                                // exception raised in this block is swallowed and leaves focus
                                // where it was.
                                currentRow = (IHashObject)GridDataList[selectindex];
                                var foundItem = GridControls[selectindex];
                                currentCommentTb = (((Border)foundItem["comment"]).Child as HPanel).Items[1] as Galbenia.Windows.Controls.Label;
                                currentCommentEdit = (((Border)foundItem["comment"]).Child as HPanel).Items[0] as GraspXWSelectorEdit;
                                subjectNameLabel = (((Border)foundItem["usercode_name"]).Child as HPanel).Items[1] as Galbenia.Windows.Controls.Label;
                                subjectNameEdit =
                                    (((Border)foundItem["usercode_name"]).Child as HPanel).Items[0] as GraspXWSelectorEdit;
                                // An empty summary on the next row inherits this row's summary
                                // text, both on screen and in the data as fmfullname.
                                if (currentCommentEdit.Text == "")
                                {
                                    currentCommentEdit.Text = comment.Text;
                                    currentCommentTb.Text = comment.Text;
                                    currentRow["fmfullname"] = comment.Text;
                                }

                                // If the next row's summary label is still empty, its summary
                                // editor gets focus; otherwise focus skips ahead to its subject
                                // editor.
                                if (currentCommentTb.Text == "")
                                {
                                    currentCommentTb.Visibility = System.Windows.Visibility.Collapsed;
                                    currentCommentEdit.Visibility = System.Windows.Visibility.Visible;
                                    isScroll = true;
                                    currentCommentEdit.Focus(true);
                                }
                                else
                                {
                                    subjectNameLabel.Visibility = System.Windows.Visibility.Collapsed;
                                    subjectNameEdit.Visibility = System.Windows.Visibility.Visible;
                                    isScroll = true;
                                    subjectNameEdit.Focus(true);
                                }
                                currentCommentEdit.Text = currentCommentEdit.Text;
                                // The next row's summary value is overwritten with this row's,
                                // even when its text was already filled.
                                currentCommentEdit.Value = comment.Value;
                            }
                            catch { }
                    }
                }
                if (e != null && e.Key == Key.Tab)
                {
                    // Tab opens the next row's summary editor when rowEditList has an entry past
                    // selectindex and the grid is editable. Otherwise it reopens this row's
                    // summary editor.
                    bool isNew = rowEditList.Count > selectindex && !gridisreadonly ? true : false;
                    if (isNew)
                    {
                        var foundItem = GridControls[selectindex];
                        currentCommentTb = (((Border)foundItem["comment"]).Child as HPanel).Items[1] as Galbenia.Windows.Controls.Label;
                        currentCommentEdit = (((Border)foundItem["comment"]).Child as HPanel).Items[0] as GraspXWSelectorEdit;
                        currentCommentTb.Visibility = System.Windows.Visibility.Collapsed;
                        currentCommentEdit.Visibility = System.Windows.Visibility.Visible;
                        isScroll = true;
                        currentCommentEdit.Focus(true);
                    }
                    else
                    {
                        tb1.Visibility = System.Windows.Visibility.Collapsed;
                        comment.Visibility = System.Windows.Visibility.Visible;
                        comment.Focus(true);
                    }
                }
            };

            bt1.TextEqualKeyDown += (s, e) =>
                {
                    // The equals key in one amount column clears the other column and its stored
                    // price, then refreshes the sums.
                    bt2.Value = null;
                    if (selectindex >= 1)
                    {
                        var item = GridDataList[selectindex - 1] as IHashObject;
                        item["loanprice"] = bt2.Value;
                    }
                    RefreshSum();
                };
            bt2.TextEqualKeyDown += (s, e) =>
            {
                bt1.Value = null;
                if (selectindex >= 1)
                {
                    var item = GridDataList[selectindex - 1] as IHashObject;
                    item["lendprice"] = bt1.Value;
                }
                RefreshSum();
            }; ;
            comment.TextChanged += (s, e) =>
                {
                    if (!CanRowEdit) return;

                    // Marks the voucher as modified. The label hint shows the selected value's
                    // text, so comment.Value must not be null here.
                    _modified = true;
                    tb1.Hint = comment.Value.ToString();
                    if (selectindex >= 1)
                    {
                        var item = GridDataList[selectindex - 1] as IHashObject;
                        item["fmfullname"] = comment.Text;
                        item["fmtypeid"] = comment.Value;
                        RemoveUnValidData();
                    }
                };
            usercode_name.TextChanged += (s, e) =>
            {
                if (!CanRowEdit) return;
                // The amounts are captured as strings before anything else changes. They decide
                // whether clearing the subject wipes the whole row or only its subject fields.
                string bt1Value = bt1.Value == null ? string.Empty : bt1.Value.ToString();
                string bt2Value = bt2.Value == null ? string.Empty : bt2.Value.ToString();
                _modified = true;
                tb2.Hint = usercode_name.Text;
                // An emptied subject triggers GridClearFtypeid before the row's own fields are
                // handled below.
                if (usercode_name.Text == "")
                {
                    GridClearFtypeid();
                }

                // Text with no selected value means the user is still typing a search, so nothing
                // else is updated yet.
                if (!string.IsNullOrEmpty(usercode_name.Text) && string.IsNullOrEmpty(usercode_name.Value.ToString()))
                {
                    return; //输入
                }

                if (!string.IsNullOrEmpty(usercode_name.Text) && !string.IsNullOrEmpty(usercode_name.Value.ToString()))
                {
                    string currentID = usercode_name.Value.ToString();
                    // With a selected subject, the label shows the cached subject code, a space,
                    // and the full-name path from VoucherHelp.
                    tb2.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", currentID, "fusercode") + " " + VoucherHelp.GetFFullNameArrow(currentID);

                }
                else
                {
                    // This branch is reached only when the subject text is empty, because the case
                    // of text without a value returned above.
                    tb2.Text = "                    ";
                    if (selectindex >= 1)
                    {
                        if (string.IsNullOrEmpty(bt1Value) && string.IsNullOrEmpty(bt2Value))
                        {
                            // A row with no amounts is replaced by a fresh HashObject when the
                            // list has that row and the entry is a HashObject. A row that holds
                            // amounts keeps them, and only its subject-related keys are blanked.
                            if (((ICollection)GridDataList).Count >= selectindex)
                            {
                                if (GridDataList[selectindex - 1] is Carpa.Collections.HashObject)
                                    GridDataList[selectindex - 1] = new Carpa.Collections.HashObject();
                            }
                        }
                        else
                        {
                            var item = GridDataList[selectindex - 1] as HashObject;
                            if (item != null)
                            {
                                item["atypeid"] = "";
                                item["ftypeid"] = "";
                                item["typeid"] = "";
                                item["ffullname"] = "";
                                item["asfullname"] = "";
                            }
                        }
                        RemoveUnValidData();
                    }
                }
                // Both amount views are re-synced from the entry controls after any subject
                // change.
                bv1.Value = bt1.Value;
                bv2.Value = bt2.Value;
            };

            //面板切换与行选中
            DateTime dtime = new DateTime();
            // Clicking the summary cell selects the row and, when rows are editable, swaps the
            // label for the editor. The click time is saved in dtime for the LostFocus check.
            // Unlike the amount cells, this handler does not guard selectindex against 0 before
            // indexing GridDataList.
            commentborder.MouseLeftButtonDown += (s, e) =>
             {

                 selectindex = (int)commentborder.Tag;
                 if (CanRowEdit)
                 {
                     tb1.Visibility = System.Windows.Visibility.Collapsed;
                     comment.Visibility = System.Windows.Visibility.Visible;
                     comment.Focus(true);
                 }
                 else
                 {
                     tb1.Visibility = System.Windows.Visibility.Visible;
                     tb1.Hint = tb1.Text;
                     comment.Visibility = System.Windows.Visibility.Collapsed;
                 }
                 selectindex = (int)commentborder.Tag;
                 GridRowSelected(GridDataList[selectindex - 1] as IHashObject);
                 dtime = DateTime.Now;
             };
            comment.GotFocus += (s, e) =>
            {
                // Focus selects this row by Tag and scrolls only while isSelectOldColumn is false.
                if (!isSelectOldColumn)
                {
                    isSelectOldColumn = false;
                    selectindex = (int)comment.Tag;
                    if (selectindex >= 1) SelectedRowDataChanges(GridDataList[selectindex - 1] as IHashObject);
                    AutoScrollViewer();
                }
            };
            comment.KeyDown += (sender, e) =>
            {
                if (e != null)
                {
                    // Tab leaves the summary for the subject editor, revealing it in place of its
                    // label.
                    if (e.Key == Key.Tab)
                    {
                        tb2.Visibility = System.Windows.Visibility.Collapsed;
                        usercode_name.Visibility = System.Windows.Visibility.Visible;
                        usercode_name.Focus(true);
                    }
                    if ((Galbenia.Windows.Common.KeyboardUtils.IsControlKeyDown && e.Key == Key.Delete) || e.Key == Key.Insert) { focusdName = "comment"; }
                }
                // Code 13 on a read-only summary also advances to the subject editor.
                if (e != null && e.PlatformKeyCode == 13 && comment.IsReadOnly)
                {
                    tb2.Visibility = System.Windows.Visibility.Collapsed;
                    usercode_name.Visibility = System.Windows.Visibility.Visible;
                    usercode_name.Focus(true);
                }
                // Up/down row navigation runs only in an editable grid. Left and Right are
                // swallowed so they don't leave the cell.
                if (!gridisreadonly)
                    UpDownKeyDown(e, "comment");
                if (e.Key == Key.Left || e.Key == Key.Right)
                {
                    e.Handled = true;
                }
            };


            commentborder.LostFocus += (s, e) =>
            {
                // A LostFocus that arrives within 100 ms of the click is ignored, so the editor
                // the click just revealed stays open.
                if (DateTime.Now.Subtract(dtime).TotalMilliseconds <= 100) return;
                // When focus has moved to an EditButton the editor stays open. Otherwise the label
                // takes the editor's text and is shown again.
                if (FocusManager.GetFocusedElement() as Galbenia.Windows.Controls.Primitives.EditButton != null) return;
                {
                    tb1.Hint = comment.Text;
                    tb1.Text = comment.Text;
                    tb1.Visibility = System.Windows.Visibility.Visible;
                    comment.Visibility = System.Windows.Visibility.Collapsed;
                }
            };
            //面板切换与行选中
            DateTime dt = new DateTime();
            usercode_nameborder.MouseLeftButtonDown += (s, e) =>
            {
                // Mirrors the summary cell: it selects the row, shows the subject editor when rows
                // are editable, and records the click time in dt.
                selectindex = (int)usercode_nameborder.Tag;
                if (CanRowEdit)
                {
                    tb2.Visibility = System.Windows.Visibility.Collapsed;
                    usercode_name.Visibility = System.Windows.Visibility.Visible;
                    usercode_name.Focus(true);
                }
                else
                {
                    tb2.Visibility = System.Windows.Visibility.Visible;
                    tb2.Hint = tb2.Text;
                    usercode_name.Visibility = System.Windows.Visibility.Collapsed;
                }
                selectindex = (int)usercode_nameborder.Tag;
                if (selectindex >= 1) GridRowSelected(GridDataList[selectindex - 1] as IHashObject);
                dt = DateTime.Now;
            };
            usercode_name.GotFocus += (s, e) =>
            {
                if (!isSelectOldColumn)
                {
                    isSelectOldColumn = false;
                    selectindex = (int)usercode_name.Tag;
                    if (selectindex >= 1) SelectedRowDataChanges(GridDataList[selectindex - 1] as IHashObject); 
                    AutoScrollViewer();
                }
            };
            usercode_name.KeyDown += (sender, e) =>
            {
                // Ctrl+Delete is handled here at once, through DoKeyCtrlDel, and stops all further
                // key handling for this press.
                if ((Galbenia.Windows.Common.KeyboardUtils.IsControlKeyDown) && e.Key == Key.Delete)
                {
                    focusdName = "usercode";
                    DoKeyCtrlDel(sender, e);
                    return;
                }
                if (e != null)
                {
                    if (e.Key == Key.Tab)
                    {
                        // Tab, and code 13 on a read-only subject, move focus to the debit control
                        // that FindLendOrLoanContrl returns for "bt1" with -1.
                        var BalLend = FindLendOrLoanContrl("bt1", -1);
                        BalLend.isFirstFocus = true;
                        BalLend.Focus();
                    }
                    if ((Galbenia.Windows.Common.KeyboardUtils.IsControlKeyDown && e.Key == Key.Delete) || e.Key == Key.Insert) { focusdName = "usercode"; }
                }
                if (e != null && e.PlatformKeyCode == 13 && usercode_name.IsReadOnly)
                {
                    var BalLend = FindLendOrLoanContrl("bt1", -1);
                    BalLend.isFirstFocus = true;
                    BalLend.Focus();
                }
                if (!gridisreadonly)
                    UpDownKeyDown(e, "usercode");
                if (e.Key == Key.Left || e.Key == Key.Right)
                {
                    e.Handled = true;
                }
            };

            usercode_nameborder.LostFocus += (s, e) =>
            {
                // Uses the same 100 ms and EditButton checks as the summary cell before switching
                // back to the label.
                if (DateTime.Now.Subtract(dt).TotalMilliseconds <= 100) return;
                if (FocusManager.GetFocusedElement() as Galbenia.Windows.Controls.Primitives.EditButton != null) return;
                {
                    usercode_name.Visibility = System.Windows.Visibility.Collapsed;
                    tb2.Visibility = System.Windows.Visibility.Visible;
                    tb2.Hint = tb2.Text;
                }
            };

        }
        #endregion
    }
}
