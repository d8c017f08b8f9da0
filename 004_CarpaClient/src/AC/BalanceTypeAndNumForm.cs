/*
 * Binds the balance entry form's controls by name and wires their events to
 * BalanceTypeAndNumAction. The action also receives the form's Loaded event.
 */
using System.Windows;
using System.Windows.Ink;
using Carpa.Silverlight;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.AC
{
    public class BalanceTypeAndNumForm : Form
    {
        internal DropDownEdit Balancetype;
        internal TextEdit Balancenum;
        internal DateEdit Balancetime;
        internal NumberEdit countname;
        internal NumberEdit pricname;
        internal NumberEdit totalname;
        internal Button btnAdd;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Balancetype = base.GetControl<DropDownEdit>("Balancetype");
            this.Balancenum = base.GetControl<TextEdit>("Balancenum");
            this.Balancetime = base.GetControl<DateEdit>("Balancetime");
            this.countname = base.GetControl<NumberEdit>("countname");
            this.pricname = base.GetControl<NumberEdit>("pricname");
            this.totalname = base.GetControl<NumberEdit>("totalname");
            this.btnAdd = base.GetControl<Button>("btnAdd");
            BalanceTypeAndNumAction action = (BalanceTypeAndNumAction)base.Action;
            base.Loaded += new System.EventHandler(action.PLoaded);
            this.Balancetype.Change += new System.EventHandler(action.BalanceChange);
            // countname and pricname share the Caltotal handler, while totalname goes to Calqty. A
            // change on either side of that pair reaches a different handler.
            this.countname.Change += new System.EventHandler(action.Caltotal);
            this.pricname.Change += new System.EventHandler(action.Caltotal);
            this.totalname.Change += new System.EventHandler(action.Calqty);
            // btnAdd is the only button. Its click runs DoConfirm.
            this.btnAdd.Click += new System.EventHandler(action.DoConfirm);
        }
    }
}
