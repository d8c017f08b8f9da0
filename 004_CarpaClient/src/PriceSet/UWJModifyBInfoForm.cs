/*
 * Binds an employee selector, a comment box, four number edits, three drop-downs and two check
 * boxes, then attaches four handlers of a UWJModifyBInfoAction. Only the trade check box reports
 * changes. Each of the three buttons maps to its own handler, doSaveAgain, doSave and doOk, so the
 * three button paths run separate code.
 */
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Stock.Proxy;
using CarpaServer.Proxy;
namespace CarpaClient.PriceSet
{
    public class UWJModifyBInfoForm : Form
    {
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.TextEdit comment;
        internal Galbenia.Windows.Controls.NumberEdit barterrate;
        internal Galbenia.Windows.Controls.NumberEdit barterterm;
        internal Galbenia.Windows.Controls.DropDownEdit discounttypeid;
        internal Galbenia.Windows.Controls.DropDownEdit pricetypeid;
        internal Galbenia.Windows.Controls.DropDownEdit marketdiscount;
        internal Galbenia.Windows.Controls.NumberEdit nowchange;
        internal Galbenia.Windows.Controls.NumberEdit dModifyChang;
        internal Galbenia.Windows.Controls.CheckBox canchange;
        /// <summary>
        /// canchange and trade are both check boxes, but only trade's Change event is subscribed
        /// below.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox trade;
        internal Galbenia.Windows.Controls.Button btnSaveAgain;
        internal Galbenia.Windows.Controls.Button btnSave;
        internal Galbenia.Windows.Controls.Button btnOK;

        protected override void InitializeAction()
        {
            Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            comment = this.GetControl<Galbenia.Windows.Controls.TextEdit>("comment");
            barterrate = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("barterrate");
            barterterm = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("barterterm");
            discounttypeid = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("discounttypeid");
            pricetypeid = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("pricetypeid");
            marketdiscount = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("marketdiscount");
            nowchange = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("nowchange");
            dModifyChang = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("dModifyChang");
            canchange = this.GetControl<Galbenia.Windows.Controls.CheckBox>("canchange");
            trade = this.GetControl<Galbenia.Windows.Controls.CheckBox>("trade");
            btnSaveAgain = this.GetControl<Galbenia.Windows.Controls.Button>("btnSaveAgain");
            btnSave = this.GetControl<Galbenia.Windows.Controls.Button>("btnSave");
            btnOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
            // The explicit cast throws InvalidCastException if Action is of any other type.
            UWJModifyBInfoAction action = (UWJModifyBInfoAction)this.Action;
            // Editing the number edits, the drop-downs, the comment or canchange raises no event
            // handled here, so in this form's wiring only a trade change or a button press reaches
            // the action.
            trade.Change += action.doChangeuser;
            // The three buttons have distinct handlers; swapping any two of these lines would make
            // a button run another button's handler.
            btnSaveAgain.Click += action.doSaveAgain;
            btnSave.Click += action.doSave;
            btnOK.Click += action.doOk;
        }

        public UWJModifyBInfoForm()
        {
        }
    }
}
