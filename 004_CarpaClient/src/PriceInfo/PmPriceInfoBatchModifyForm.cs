/*
 * Looks up six rows of editors for a batch price change, each row a pair of DropDownEdit controls
 * rN and lN with a NumberEdit yN, and wires them to PmPriceInfoBatchModifyAction. Every
 * NumberEdit's Change event goes to the same doChangeValue handler. __button1 runs doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.PriceInfo
{
    public class PmPriceInfoBatchModifyForm : Form
    {
        /// <summary>
        /// Rows are numbered 1 to 6, so adding a row takes a new field triple, its three GetControl
        /// lookups and a Change subscription for the new NumberEdit.
        /// </summary>
        internal DropDownEdit r1;
        internal DropDownEdit l1;
        internal NumberEdit y1;
        internal DropDownEdit r2;
        internal DropDownEdit l2;
        internal NumberEdit y2;
        internal DropDownEdit r3;
        internal DropDownEdit l3;
        internal NumberEdit y3;
        internal DropDownEdit r4;
        internal DropDownEdit l4;
        internal NumberEdit y4;
        internal DropDownEdit r5;
        internal DropDownEdit l5;
        internal NumberEdit y5;
        internal DropDownEdit r6;
        internal DropDownEdit l6;
        internal NumberEdit y6;

        public PmPriceInfoBatchModifyForm()
        {
        }

        protected override void InitializeAction()
        {
            this.r1 = this.GetControl<DropDownEdit>("r1");
            this.l1 = this.GetControl<DropDownEdit>("l1");
            this.y1 = this.GetControl<NumberEdit>("y1");
            this.r2 = this.GetControl<DropDownEdit>("r2");
            this.l2 = this.GetControl<DropDownEdit>("l2");
            this.y2 = this.GetControl<NumberEdit>("y2");
            this.r3 = this.GetControl<DropDownEdit>("r3");
            this.l3 = this.GetControl<DropDownEdit>("l3");
            this.y3 = this.GetControl<NumberEdit>("y3");
            this.r4 = this.GetControl<DropDownEdit>("r4");
            this.l4 = this.GetControl<DropDownEdit>("l4");
            this.y4 = this.GetControl<NumberEdit>("y4");
            this.r5 = this.GetControl<DropDownEdit>("r5");
            this.l5 = this.GetControl<DropDownEdit>("l5");
            this.y5 = this.GetControl<NumberEdit>("y5");
            this.r6 = this.GetControl<DropDownEdit>("r6");
            this.l6 = this.GetControl<DropDownEdit>("l6");
            this.y6 = this.GetControl<NumberEdit>("y6");

            Button __button1 = this.GetControl<Button>("__button1");

            // The cast has to succeed before the six subscriptions below, and the DropDownEdit
            // controls receive no handlers in this method.
            PmPriceInfoBatchModifyAction action = (PmPriceInfoBatchModifyAction)this.Action;
            // One handler serves all six NumberEdits, so anything row-specific in doChangeValue
            // has to come from its arguments, such as the sender.
            this.y1.Change +=new EventHandler(action.doChangeValue);
            this.y2.Change += new EventHandler(action.doChangeValue);
            this.y3.Change += new EventHandler(action.doChangeValue);
            this.y4.Change += new EventHandler(action.doChangeValue);
            this.y5.Change += new EventHandler(action.doChangeValue);
            this.y6.Change += new EventHandler(action.doChangeValue);
            __button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
