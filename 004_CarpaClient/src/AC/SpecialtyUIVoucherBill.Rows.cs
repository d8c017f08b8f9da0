using System;
using Carpa.Collections;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
using Border = System.Windows.Controls.Border;

namespace CarpaClient.AC
{
    /// <summary>
    /// The voucher page's row members that its pieces call, as HHVoucher (the voucher form of the
    /// same rows) holds them; here rows are numbered from 0 (GridDataList[selectindex]).
    /// </summary>
    public partial class SpecialtyUIVoucherBill
    {
        /// <summary>
        /// Opens or locks an amount control and its twelve digit boxes; a read-only grid locks it
        /// whatever is asked.
        /// </summary>
        public void IsEndabledBLContrl(BLTotalControl BT, bool isEnabled)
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

        /// <summary>
        /// The amount control "bt1" (debit) or "bt2" (credit) of a row, -1 for the current row; a
        /// row past the grid gives an unattached new control, so callers never get null.
        /// </summary>
        private BLTotalControl FindLendOrLoanContrl(string ctrlName, int _selecteindex = -1)
        {
            if (_selecteindex == -1)
            {
                _selecteindex = selectindex;
            }
            BLTotalControl val = new BLTotalControl();
            if (_selecteindex >= 0 && _selecteindex < GridControls.Count)
            {
                IHashObject row = GridControls[_selecteindex];
                val = ((row[ctrlName] as Border).Child as HPanel).Items[0] as BLTotalControl;
            }
            return val;
        }

        /// <summary>
        /// Puts the focus back on the current row's amount: the debit side for a subject whose
        /// direction (fadc) is 1, else the credit side.
        /// </summary>
        private void AfterSelectFocused()
        {
            if (selectindex < 0 || selectindex >= GridDataList.Count) return;
            IHashObject row = GridDataList[selectindex] as IHashObject;
            int fadc = row.GetValue<int>("fadc", 1);
            BLTotalControl ctrl = FindLendOrLoanContrl(fadc == 1 ? "bt1" : "bt2", -1);
            ctrl.isFirstFocus = true;
            ctrl.Focus();
        }

        /// <summary>
        /// A row became current: when it is another row than before, the amount controls learn the
        /// gap between the totals and the footer shows the row's assist and settlement details.
        /// </summary>
        public void GridRowSelected(IHashObject row)
        {
            if (oldselectindex != selectindex)
            {
                GetLendOrLoanPriceTotal(FindLendOrLoanContrl("bt1", -1), FindLendOrLoanContrl("bt2", -1));
                isSelectOldColumn = false;
                SelectedRowDataChanges(row);
            }
        }

        /// <summary>
        /// The footer follows the current row: its assist items and its settlement details.
        /// </summary>
        private void SelectedRowDataChanges(IHashObject row)
        {
            if (row == null) return;
            this.RefreshShowAssist(row);
            this.RefreshShowBalance(row);
        }

        /// <summary>
        /// The gap that the current row still has to cover, without its own amounts: the larger
        /// side of the totals and the absolute difference, handed to both amount controls (the "="
        /// key fills it in).
        /// </summary>
        private void GetLendOrLoanPriceTotal(BLTotalControl bt1, BLTotalControl bt2)
        {
            decimal summoney1 = Convert.ToDecimal(SumTotalA.Value == null ? 0 : SumTotalA.Value);//借
            decimal summoney2 = Convert.ToDecimal(SumTotalR.Value == null ? 0 : SumTotalR.Value);//贷
            decimal price1 = Convert.ToDecimal(bt1.Value == null ? 0 : bt1.Value);//借
            decimal price2 = Convert.ToDecimal(bt2.Value == null ? 0 : bt2.Value);//贷
            summoney1 -= price1;
            summoney2 -= price2;
            property.ELendOrLoanType = summoney1 > summoney2 ? ELendOrLoan.Lend : ELendOrLoan.Loan;
            property.LendOrLoanPriceTotal = System.Math.Abs(summoney1 - summoney2);
            bt1.property = property;
            bt2.property = property;
        }
    }
}
