/*
 * Looks up the print-parameter controls by name and connects their events to a
 * SetPrintParameterAction. Both price-type selectors share the same two handlers,
 * doSelectPriceType and doOnEnterPress, so the sender is the only input that tells those handlers
 * which selector fired. The check box and its label get separate click handlers, and a button held
 * only in a local calls doOk.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using CarpaServer.Stock.Proxy;
namespace CarpaClient.Base
{
    public class SetPrintParameterForm : Form
    {
        internal Galbenia.Windows.Controls.TextEdit txtPeiceType;
        internal Galbenia.Windows.Controls.SelectorEdit sePriceType;
        internal Galbenia.Windows.Controls.TextEdit txtPeiceType2;
        internal Galbenia.Windows.Controls.SelectorEdit sePriceType2;
        internal Galbenia.Windows.Controls.NumberEdit txtPrintNo;
        internal Galbenia.Windows.Controls.CheckBox IsPrintNo;
        internal Galbenia.Windows.Controls.Label labIsPrintNo;
        internal Galbenia.Windows.Controls.TextEdit StartPrintno;

        protected override void InitializeAction()
        {
            txtPeiceType = this.GetControl<Galbenia.Windows.Controls.TextEdit>("txtPeiceType");
            sePriceType = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("sePriceType");
            txtPeiceType2 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("txtPeiceType2");
            sePriceType2 = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("sePriceType2");
            txtPrintNo = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("txtPrintNo");
            IsPrintNo = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IsPrintNo");
            labIsPrintNo = this.GetControl<Galbenia.Windows.Controls.Label>("labIsPrintNo");
            StartPrintno = this.GetControl<Galbenia.Windows.Controls.TextEdit>("StartPrintno");
            // button1 is not stored in a field; after set-up it is reachable from this form only
            // through its subscription to doOk.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            SetPrintParameterAction action = (SetPrintParameterAction)this.Action;
            // The same delegate is attached to both selectors; renaming or retyping either
            // selector's events would break one of these four lines.
            sePriceType.ButtonClick += action.doSelectPriceType;
            sePriceType.EnterPress += action.doOnEnterPress;
            sePriceType2.ButtonClick += action.doSelectPriceType;
            sePriceType2.EnterPress += action.doOnEnterPress;
            IsPrintNo.Click += action.chkClick;
            // The label has its own Click handler, doCheck, distinct from the box's chkClick, so a
            // click on the label does not run chkClick through this wiring.
            labIsPrintNo.Click += action.doCheck;
            button1.Click += action.doOk;
        }

        public SetPrintParameterForm()
        {
        }
    }
}
