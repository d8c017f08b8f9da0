/*
 * Stores a page control and six radio lists, then routes rule1's Change and three button clicks to
 * BillIDStyleConfigAction handlers.
 */
namespace CarpaClient.BillCodeSet
{
    using System;
    using Galbenia.Windows.Controls;

    public class BillIDStyleConfigForm : Form
    {
        internal PageControl pagecontrol;
        /// <summary>
        /// Of the four rule lists plus styles and usebeam, only rule1 has a change handler
        /// attached; the others are just stored in internal fields.
        /// </summary>
        internal RadioButtonList rule1;
        internal RadioButtonList rule2;
        internal RadioButtonList rule3;
        internal RadioButtonList rule4;
        internal RadioButtonList styles;
        internal RadioButtonList usebeam;

        protected override void InitializeAction()
        {
            this.pagecontrol = base.GetControl<PageControl>("pagecontrol");
            this.rule1 = base.GetControl<RadioButtonList>("rule1");
            this.rule2 = base.GetControl<RadioButtonList>("rule2");
            this.rule3 = base.GetControl<RadioButtonList>("rule3");
            this.rule4 = base.GetControl<RadioButtonList>("rule4");
            this.styles = base.GetControl<RadioButtonList>("styles");
            this.usebeam = base.GetControl<RadioButtonList>("usebeam");
            // Here button, button2 and button3 go to SelectOtherVtype, UseForAllBill and DoOk, and
            // that pairing depends only on the key strings passed to GetControl.
            Button button = base.GetControl<Button>("__button1");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            BillIDStyleConfigAction base2 = (BillIDStyleConfigAction) base.Action;
            this.rule1.Change += new EventHandler(base2.rule1Changed);
            button.Click += new EventHandler(base2.SelectOtherVtype);
            button2.Click += new EventHandler(base2.UseForAllBill);
            button3.Click += new EventHandler(base2.DoOk);
        }
    }
}
