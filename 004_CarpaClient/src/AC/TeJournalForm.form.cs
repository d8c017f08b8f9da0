/*
 * Fills five fields by name lookup, then wires the Change events of stype and type and an unnamed
 * button's Click to the TeJournalAction, so a choice in either selector or a press of that button
 * calls into the action.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.AC;

namespace CarpaClient.AC
{
    public class TeJournalForm : Form
    {
        internal XWSelectorEdit stype;
        internal Label finishday;
        internal DateEdit beginday;
        internal DateEdit endday;
        internal RadioButtonList type;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.stype = base.GetControl<XWSelectorEdit>("stype");
            this.finishday = base.GetControl<Label>("finishday");
            this.beginday = base.GetControl<DateEdit>("beginday");
            this.endday = base.GetControl<DateEdit>("endday");
            this.type = base.GetControl<RadioButtonList>("type");
            // The button stays a local; its Click subscription to DoOk is the only reference the
            // form keeps to it.
            Button __button1 = base.GetControl<Button>("__button1");
            TeJournalAction action = (TeJournalAction) base.Action;
            this.stype.Change += action.ChangeStype;
            this.type.Change += action.TypeChange;
            __button1.Click += action.DoOk;
        }
    }
}
