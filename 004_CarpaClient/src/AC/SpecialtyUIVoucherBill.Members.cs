using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaServer.Common.Proxy;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.AC
{
    /// <summary>
    /// The members the voucher page's pieces call and no piece holds, read from their callers and
    /// from the twins VoucherBillAction (the same voucher in a grid) and HHVoucher (the same row
    /// controls): the paging buttons, the state stamps, the saved data, the row editors' focus.
    /// </summary>
    public partial class SpecialtyUIVoucherBill
    {
        #region 翻页、戳记、打印

        /// <summary>
        /// Asks the server whether this voucher is the first (isPrev) or the last one; the paging
        /// button of that side is enabled only when another voucher stands there.
        /// </summary>
        private void IsLastOrFirstVoucher(bool isPrev)
        {
            IHashObject param = new HashObject();
            param["billnumberid"] = BillNumberId.Value;
            param["vgid"] = VGId.Value;
            param["stypeid"] = Subsite.Value;
            param["fperiod"] = BillFPeriod.Value;
            param["flowno"] = FlowNo.Value;
            param["queryconditions"] = PageParams.GetValue<object>("queryconditions", null);
            Service.IsLastOrFirstVoucher(param, isPrev, delegate(bool isEnd)
            {
                if (isPrev)
                    Left.IsEnabled = !isEnd;
                else
                    Right.IsEnabled = !isEnd;
            });
        }

        /// <summary>The stamps of the voucher's state (复核, 记账), as VoucherBillAction's; a stamp a command set stays.</summary>
        private void CreateVoucherFloatingControl()
        {
            if (!isCreateVoucherFloatingControl)
                return;
            FloatingControlImplement.CreatePopupVoucherReCheck(this, string.IsNullOrEmpty(Review.Text) ? BillState.未复核 : BillState.复核);
            FloatingControlImplement.CreatePopupVoucherTally(this, string.IsNullOrEmpty(Accounting.Text) ? BillState.未复核 : BillState.记账);
        }

        /// <summary>Another voucher shown (a location): its stamps, its commands and its totals.</summary>
        private void PageIndexChangeRefresh()
        {
            isCreateVoucherFloatingControl = true;
            CreateVoucherFloatingControl();
            showMenuItem();
            RefreshSum();
        }

        /// <summary>Whether the page may edit the voucher it shows (the default page may).</summary>
        private readonly bool editable = true;

        /// <summary>A page that shows its voucher without editing it when editable is false.</summary>
        public SpecialtyUIVoucherBill(bool editable)
            : this()
        {
            this.editable = editable;
        }

        /// <summary>
        /// 辅助核算限制: as VoucherBillAction.SetAssistItemLimit, a limited voucher, or one on a page
        /// that may not edit, keeps its header and its lines read-only.
        /// </summary>
        private void CheckAssistItemLimit()
        {
            if (!assistitemLimitFlag && editable)
                return;
            BatchEnabled(new IControl[] { BillDate, VGId, FlowNo, Subsite, AttachfileCount, FComment }, false);
            gridisreadonly = true;
            GridReadonlyOperator();
            RefreshCommentAndUserCodeUI("", false);
        }

        /// <summary>The voucher as it would be saved, as the report's master data.</summary>
        public void DoGetMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            e.Data = NewSaveData();
        }

        /// <summary>The voucher report's style "保存科目名称", as the voucher print page registers it.</summary>
        public void DoInitReportStyle(object sender, ReportInitStyleEventArgs e)
        {
            string[] names = { "保存科目名称" };
            foreach (string defname in names)
            {
                if (e.GetStyleIndex(defname) > 0)
                    continue;
                if (e.AppendStyle(defname) == -1)
                    continue;
                e.SetStyleIndex(defname);
            }
        }

        #endregion

        #region 保存数据

        /// <summary>
        /// The lines to save (HHVoucher.GetDetails): every line with an account or an amount, with
        /// its 1-based position in "__rowIndex".
        /// </summary>
        public IHashObjectList GetDetails()
        {
            IHashObjectList list = new HashObjectList();
            int position = 0;
            foreach (IHashObject row in GridDataList)
            {
                position++;
                if (row == null || row.Count == 0)
                    continue;
                if (!string.IsNullOrEmpty(row.GetValue<string>("typeid", "")) || !string.IsNullOrEmpty(row.GetValue<string>("lendprice", "") + row.GetValue<string>("loanprice", "")))
                {
                    row["__rowIndex"] = position;
                    list.Add(row);
                }
            }
            return list;
        }

        /// <summary>The voucher's data with its header as edited and its lines (GetDetails).</summary>
        public IHashObject NewSaveData()
        {
            IHashObject data = new HashObject();
            if (FormData != null)
                FormData.CopyTo(data);
            data["billnumberid"] = BillNumberId.Value;
            data["billdate"] = BillDate.Value;
            data["vgid"] = VGId.Value;
            data["flowno"] = FlowNo.Value;
            data["stypeid"] = Subsite.Value;
            data["sfullname"] = Subsite.Text;
            data["attachfilecount"] = AttachfileCount.Value;
            data["comment"] = FComment.Value;
            data["lendtotal"] = SumTotalA.Value;
            data["loantotal"] = SumTotalR.Value;
            data["details"] = GetDetails();
            return data;
        }

        /// <summary>
        /// 这是前一年度的单据: "1" when the voucher's year lies before the year of the current
        /// period, else "0".
        /// </summary>
        private string g_isoldyear
        {
            get
            {
                IHashObject period = Period.Value as IHashObject;
                if (period == null || FormData == null || !FormData.ContainsKey("fyear"))
                    return "0";
                return FormData.GetValue<int>("fyear") < period.GetValue<int>("fyear") ? "1" : "0";
            }
        }

        #endregion

        #region 数量、原币

        /// <summary>
        /// The quantity page confirmed: its quantity and total go to the row (as VoucherBillAction
        /// takes them), the total on the side it was opened for, the other side cleared.
        /// </summary>
        private void ShuLiangOk(object sender, EventArgs e, IHashObject row, IHashObject list, AuxiliaryAccountAction assaction, string ctrlname)
        {
            IHashObject data = assaction.data ?? list;
            row["qty"] = data.GetValue<string>("qty");
            row["total"] = data.GetValue<string>("total");
            shuliang.Text = row.GetValue<string>("qty", "");
            if (row.GetValue<string>("total", "") == "")
                return;
            decimal total = Convert.ToDecimal(row.GetValue<string>("total"));
            string field = ctrlname == "bt1" ? "lendprice" : "loanprice";
            row[field] = total;
            row[field == "lendprice" ? "loanprice" : "lendprice"] = null;
            FindLendOrLoanContrl(ctrlname, -1).Value = total;
            FindLendOrLoanContrl(ctrlname == "bt1" ? "bt2" : "bt1", -1).Value = null;
            sumbalanceprice(row, total);
            RefreshSum();
        }

        /// <summary>
        /// The original-currency panel (BL) follows the current row: shown, on that row (its Tag
        /// is the 1-based row), when the row's account keeps a currency (mcid), else hidden.
        /// </summary>
        public void SetBlanceColumn()
        {
            IHashObject row = GridDataList[selectindex] as IHashObject;
            if (row != null && row.GetValue<int>("mcid", 0) != 0)
            {
                BL.Tag = selectindex + 1;
                BL.Visibility = Visibility.Visible;
                BL.Value = row.GetValue<string>("balanceprice");
            }
            else
                BL.Visibility = Visibility.Collapsed;
        }

        /// <summary>An account chosen: the current row's amounts may be entered (unless the grid is read-only).</summary>
        private void RefreshBLContrl()
        {
            IsEndabledBLContrl(FindLendOrLoanContrl("bt1", -1), true);
            IsEndabledBLContrl(FindLendOrLoanContrl("bt2", -1), true);
        }

        #endregion

        #region 行编辑框

        /// <summary>A click on a link that the cell under it must not take as its own.</summary>
        private bool lnk_cleeck = false;

        /// <summary>
        /// The summary and account cells of every row: the editor named ctrlName shows (when
        /// isEdit and the grid is editable), every other cell shows its label with the editor's
        /// text.
        /// </summary>
        private void RefreshCommentAndUserCodeUI(string ctrlName, bool isEdit)
        {
            foreach (IHashObject row in GridControls)
            {
                foreach (string column in new string[] { "comment", "usercode_name" })
                {
                    HPanel panel = (row[column] as Border).Child as HPanel;
                    XWSelectorEdit edit = panel.Items[0] as XWSelectorEdit;
                    Label label = panel.Items[1] as Label;
                    bool show = isEdit && !gridisreadonly && edit.Name == ctrlName;
                    if (!show)
                        label.Text = edit.Text;
                    edit.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
                    label.Visibility = show ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }

        /// <summary>The editor of column (summary or account) of the current row shows, every other cell its label.</summary>
        private void SetEditControlVisibility(EDetailGridColumns column)
        {
            XWSelectorEdit edit = CurrentRowEditor(column);
            RefreshCommentAndUserCodeUI(edit == null ? "" : edit.Name, edit != null);
        }

        private XWSelectorEdit CurrentRowEditor(EDetailGridColumns column)
        {
            if (selectindex < 0 || selectindex >= GridControls.Count)
                return null;
            if (column != EDetailGridColumns.Comment && column != EDetailGridColumns.Usercode_Name)
                return null;
            IHashObject row = GridControls[selectindex];
            string key = column == EDetailGridColumns.Comment ? "comment" : "usercode_name";
            return ((row[key] as Border).Child as HPanel).Items[0] as XWSelectorEdit;
        }

        /// <summary>
        /// 判断是否为空，显示空白界面或添加行界面: a row without an account shows the blank amount
        /// views, a row with one its amount controls.
        /// </summary>
        private void SetControlTotalValueVisibility()
        {
            foreach (IHashObject row in GridControls)
            {
                XWSelectorEdit account = ((row["usercode_name"] as Border).Child as HPanel).Items[0] as XWSelectorEdit;
                bool hasAccount = !string.IsNullOrEmpty(account.Text);
                foreach (string side in new string[] { "bt1", "bt2" })
                {
                    HPanel panel = (row[side] as Border).Child as HPanel;
                    (panel.Items[0] as UIElement).Visibility = hasAccount ? Visibility.Visible : Visibility.Collapsed;
                    (panel.Items[1] as UIElement).Visibility = hasAccount ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Enter in an amount (HHVoucher's amount keys): from the debit to the credit of the row,
        /// from the credit to the summary of the next row, which is added when there is none.
        /// </summary>
        private void DoEnterPress(int control_type, BLTotalControl sender, string value, string username, decimal lendprice, decimal loanprice, decimal? balanceprice, int rate)
        {
            if (control_type == (int)ELendOrLoan.Lend)
            {
                BLTotalControl credit = FindLendOrLoanContrl("bt2", -1);
                credit.isFirstFocus = true;
                credit.Focus();
                return;
            }
            if (selectindex + 1 >= GridControls.Count)
            {
                if (gridisreadonly)
                    return;
                CreateUIRow(-999);
            }
            NextColumnCommentFocus(selectindex + 1);
        }

        /// <summary>
        /// A double click on a locked amount (HHVoucher's): the amount of the other side of the row
        /// moves to this side, since a row holds an amount on one side only.
        /// </summary>
        private void DoTextDoubleClick(int control_type, BLTotalControl sender, string value, string username, decimal lendprice, decimal loanprice, decimal? balanceprice, int rate)
        {
            if (gridisreadonly || !sender.tx1.IsReadOnly)
                return;
            bool lend = control_type == (int)ELendOrLoan.Lend;
            BLTotalControl other = FindLendOrLoanContrl(lend ? "bt2" : "bt1", -1);
            sender.Value = other.Value;
            other.Value = null;
            IHashObject row = GridDataList[selectindex] as IHashObject;
            row[lend ? "lendprice" : "loanprice"] = sender.Value;
            row[lend ? "loanprice" : "lendprice"] = null;
            IsEndabledBLContrl(sender, true);
            IsEndabledBLContrl(other, false);
            RefreshSum();
        }

        /// <summary>The first column of a row (the summary), where focus goes after a line's dialog.</summary>
        private int Grid_FirstColIndex()
        {
            return (int)EDetailGridColumns.Comment;
        }

        private RowFocus grid_FirstControl;

        /// <summary>Moves the focus to a cell of the rows (the summary or the account of a row).</summary>
        private RowFocus Grid_FirstControl
        {
            get { return grid_FirstControl ?? (grid_FirstControl = new RowFocus(this)); }
        }

        private LoseFocusTraffic _loseFocusTrafficControl;

        /// <summary>The row editors' focus: the row clicked or focused becomes the current row, a left editor shows its label again.</summary>
        private LoseFocusTraffic loseFocusTrafficControl
        {
            get { return _loseFocusTrafficControl ?? (_loseFocusTrafficControl = new LoseFocusTraffic(this)); }
        }

        /// <summary>Focus on a cell of the voucher's rows.</summary>
        private class RowFocus
        {
            private readonly SpecialtyUIVoucherBill page;

            public RowFocus(SpecialtyUIVoucherBill page)
            {
                this.page = page;
            }

            /// <summary>The summary (column 0) or account (column 1) of row; a row past the last is added.</summary>
            public void SetFocus(int column, int row)
            {
                if (row >= page.GridControls.Count)
                {
                    if (page.gridisreadonly)
                        return;
                    page.CreateUIRow(-999);
                }
                page.NextColumnCommentFocus(row);
                if (column == (int)EDetailGridColumns.Usercode_Name)
                {
                    page.SetEditControlVisibility(EDetailGridColumns.Usercode_Name);
                    XWSelectorEdit edit = page.CurrentRowEditor(EDetailGridColumns.Usercode_Name);
                    if (edit != null) edit.Focus(true);
                }
            }

            public void Goto(int column, int row)
            {
                SetFocus(column, row);
            }
        }

        /// <summary>The focus of the row editors (summary, account) as their cells report it.</summary>
        private class LoseFocusTraffic
        {
            private readonly SpecialtyUIVoucherBill page;

            public LoseFocusTraffic(SpecialtyUIVoucherBill page)
            {
                this.page = page;
            }

            /// <summary>A click on a row's cell makes that row current.</summary>
            public void LoseFocus_MouseLeftButtonDown(int? row)
            {
                Select(row);
            }

            /// <summary>An editor focused: its row is current.</summary>
            public void LoseFocus_GotFocus(int? row)
            {
                Select(row);
            }

            /// <summary>A cell left: its editor gives way to its label.</summary>
            public void LoseFocus_LostFocus(int? row)
            {
                page.RefreshCommentAndUserCodeUI("", false);
            }

            /// <summary>A value chosen in an editor: the labels show it.</summary>
            public void LoseFocus_Selected(int? row)
            {
                Select(row);
                page.RefreshCommentAndUserCodeUI("", false);
            }

            /// <summary>Enter in the summary: on to the account of the row.</summary>
            public void LoseFocus_EnterPress()
            {
                page.SetEditControlVisibility(EDetailGridColumns.Usercode_Name);
                XWSelectorEdit edit = page.CurrentRowEditor(EDetailGridColumns.Usercode_Name);
                if (edit != null) edit.Focus(true);
            }

            private void Select(int? row)
            {
                if (!row.HasValue || row.Value < 0 || row.Value >= page.GridDataList.Count || row.Value == page.selectindex)
                    return;
                page.oldselectindex = page.selectindex;
                page.selectindex = row.Value;
                page.GridRowSelected(page.GridDataList[row.Value] as IHashObject);
            }
        }

        #endregion
    }
}
