/*
 * Looks up the editors of a cash and bank query condition dialog and wires them to
 * QueryCashBankConditionInputAction. BillType, a plain SelectorEdit, gets two handlers:
 * ButtonClick goes to doBillSelect and SelectorSelected goes to doBillSelectSelected. btnOk sends
 * the confirmation to doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class QueryCashBankConditionInputForm : Form
    {
        internal DateEdit StartDate;
        internal DateEdit EndDate;
        internal XWSelectorEdit BTypeid;
        internal XWSelectorEdit ETypeid;
        internal XWSelectorEdit DTypeid;
        internal SelectorEdit BillType;
        internal XWSelectorEdit ATypeid;
        internal Button btnOk;

        public QueryCashBankConditionInputForm()
        {
        }

        protected override void InitializeAction()
        {
            this.StartDate = this.GetControl<DateEdit>("StartDate");
            this.EndDate = this.GetControl<DateEdit>("EndDate");
            this.BTypeid = this.GetControl<XWSelectorEdit>("BTypeid");
            this.ETypeid = this.GetControl<XWSelectorEdit>("ETypeid");
            this.DTypeid = this.GetControl<XWSelectorEdit>("DTypeid");
            this.BillType = this.GetControl<SelectorEdit>("BillType");
            this.ATypeid = this.GetControl<XWSelectorEdit>("ATypeid");
            this.btnOk = this.GetControl<Button>("btnOk");

            QueryCashBankConditionInputAction action = (QueryCashBankConditionInputAction)this.Action;
            // The BillType button press and its selection are handled by separate action methods,
            // and the XWSelectorEdit fields get no handlers in this method.
            this.BillType.ButtonClick += new EventHandler(action.doBillSelect);
            this.BillType.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.doBillSelectSelected);
            this.btnOk.Click += new EventHandler(action.doConfirm);
        }
    }
}
