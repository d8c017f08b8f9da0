/*
 * Hooks up the copy bill form. Ten radio buttons and one button are fetched by key into locals,
 * and their Click events go to CopyBillAction handlers. Every handler here comes from the form's
 * own Action rather than the control's, so one action instance receives all eleven events. The
 * class declares no fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.LendBorrow
{
    public class CopyBillForm : Form
    {
        protected override void InitializeAction()
        {
            // The radio buttons are held only in locals; they are fetched so their Click events
            // can be subscribed below.
            Galbenia.Windows.Controls.RadioButton radioButton1 = GetControl<Galbenia.Windows.Controls.RadioButton>("__radioButton1");
            Galbenia.Windows.Controls.RadioButton radioButton2 = GetControl<Galbenia.Windows.Controls.RadioButton>("__radioButton2");
            Galbenia.Windows.Controls.RadioButton radioButton3 = GetControl<Galbenia.Windows.Controls.RadioButton>("__radioButton3");
            Galbenia.Windows.Controls.RadioButton radioButton4 = GetControl<Galbenia.Windows.Controls.RadioButton>("__radioButton4");
            Galbenia.Windows.Controls.RadioButton radioButton5 = GetControl<Galbenia.Windows.Controls.RadioButton>("__radioButton5");
            Galbenia.Windows.Controls.RadioButton radioButton6 = GetControl<Galbenia.Windows.Controls.RadioButton>("__radioButton6");
            Galbenia.Windows.Controls.RadioButton radioButton7 = GetControl<Galbenia.Windows.Controls.RadioButton>("__radioButton7");
            Galbenia.Windows.Controls.RadioButton radioButton8 = GetControl<Galbenia.Windows.Controls.RadioButton>("__radioButton8");
            Galbenia.Windows.Controls.RadioButton radioButton9 = GetControl<Galbenia.Windows.Controls.RadioButton>("__radioButton9");
            Galbenia.Windows.Controls.RadioButton radioButton10 = GetControl<Galbenia.Windows.Controls.RadioButton>("__radioButton10");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // All ten radio buttons share doChange, so clicking any of them runs the same method,
            // and which one was clicked has to come from the event's own arguments. The wiring
            // order (radioButton2 first) does not matter, since each button has its own event.
            radioButton2.Click += (this.Action as CopyBillAction).doChange;
            radioButton1.Click += (this.Action as CopyBillAction).doChange;
            radioButton3.Click += (this.Action as CopyBillAction).doChange;
            radioButton4.Click += (this.Action as CopyBillAction).doChange;
            radioButton5.Click += (this.Action as CopyBillAction).doChange;
            radioButton6.Click += (this.Action as CopyBillAction).doChange;
            radioButton7.Click += (this.Action as CopyBillAction).doChange;
            radioButton8.Click += (this.Action as CopyBillAction).doChange;
            radioButton9.Click += (this.Action as CopyBillAction).doChange;
            radioButton10.Click += (this.Action as CopyBillAction).doChange;
            // button1 is the only control routed to doConfirm. If the form's Action is not a
            // CopyBillAction, the first cast above already yields null and throws before this line
            // is reached.
            button1.Click += (this.Action as CopyBillAction).doConfirm;
        }
    }
}
