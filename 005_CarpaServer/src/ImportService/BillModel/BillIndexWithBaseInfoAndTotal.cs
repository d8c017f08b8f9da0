/*
 * Adds completion, total and invoice amounts and quantities to the bill header data, plus a
 * rounding pass over them. FormatNumberProcess rewrites the six money fields through
 * NumericalProcessAction.totalRound and the two quantity fields through qtyRound, so it only has
 * an effect once those fields have been filled.
 */
using CarpaServer.ImportService.BillModel;
using CarpaServer.ImportService.BillProcessActions;
using CarpaServer.Vch.NewVch.Models;

namespace CarpaServer.ImportService.BillModel
{
    public class BillIndexWithBaseInfoAndTotal : BillIndexBaseInfo
    {

        /// <summary>
        /// Rounds each field in place; no other field is read or changed.
        /// </summary>
        public void FormatNumberProcess() {
            NCompleteTotal = NumericalProcessAction.totalRound(NCompleteTotal);
            CompleteTotal = NumericalProcessAction.totalRound(CompleteTotal);
            NTotalMoney = NumericalProcessAction.totalRound(NTotalMoney);
            TotalMoney = NumericalProcessAction.totalRound(TotalMoney);
            NInvoiceMoney = NumericalProcessAction.totalRound(NInvoiceMoney);
            InvoiceMoney = NumericalProcessAction.totalRound(InvoiceMoney);
            CompleteQty = NumericalProcessAction.qtyRound(CompleteQty);
            TotalQty = NumericalProcessAction.qtyRound(TotalQty);
        }

        /// <summary>
        /// Starts at DefaultNumberValue.PI, while every other amount here starts at 0.
        /// </summary>
        public decimal NCompleteTotal = DefaultNumberValue.PI;

        public decimal CompleteTotal = 0;

        public decimal NTotalMoney = 0;

        public decimal TotalMoney = 0;

        public decimal CompleteQty = 0;

        public decimal TotalQty = 0;

        public decimal NInvoiceMoney = 0;

        public decimal InvoiceMoney = 0;
    }

}
