/*
 * Looks up a form's named controls, stores them in typed fields, then attaches handlers on
 * pfullname, selectitem and one button to the form's LendSerialAddAction. Each control is looked
 * up by name before Action is cast and before any += line, so every control that gets a handler is
 * assigned when the handler is attached. The other fields get no handler here.
 */
namespace CarpaClient.Serial {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using Carpa.Collections;
    using RadioButton = Galbenia.Windows.Controls.RadioButton;
    using Button = Galbenia.Windows.Controls.Button;
    
    
    public class LendSerialAddForm : Form {

        internal HiddenField mngLendSerial;
        
        internal RadioButton r1;
        
        internal RadioButton r2;
        
        internal RadioButton r3;
        
        internal RadioButton r4;
        
        internal XWSelectorEdit bfullname;
        
        internal XWSelectorEdit pfullname;
        
        internal XWSelectorEdit kfullname;
        
        internal TextEdit serial;
        
        internal XWSelectorEdit selectitem;
        
        internal TextEdit goodsnumber;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.mngLendSerial = this.GetControl<HiddenField>("mngLendSerial");
            this.r1 = this.GetControl<RadioButton>("r1");
            this.r2 = this.GetControl<RadioButton>("r2");
            this.r3 = this.GetControl<RadioButton>("r3");
            this.r4 = this.GetControl<RadioButton>("r4");
            this.bfullname = this.GetControl<XWSelectorEdit>("bfullname");
            this.pfullname = this.GetControl<XWSelectorEdit>("pfullname");
            this.kfullname = this.GetControl<XWSelectorEdit>("kfullname");
            this.serial = this.GetControl<TextEdit>("serial");
            this.selectitem = this.GetControl<XWSelectorEdit>("selectitem");
            this.goodsnumber = this.GetControl<TextEdit>("goodsnumber");
            // The button is kept only in a local, so code outside this method cannot reach it
            // through the form.
            Button __button1 = this.GetControl<Button>("__button1");
            // An explicit cast: if the form's Action is another type, this throws
            // InvalidCastException here, before any handler is attached.
            LendSerialAddAction LendSerialAddAction1 = ((LendSerialAddAction)(this.Action));
            // pfullname is the only editor with three subscriptions: selection, change and Enter.
            // Each is a separate subscription, so removing one leaves the other two in place.
            this.pfullname.SelectorSelected += new System.EventHandler<SelectorSelectedEventArgs>(LendSerialAddAction1.onselected);
            this.pfullname.Change += new System.EventHandler(LendSerialAddAction1.onchange);
            this.pfullname.EnterPress += new System.EventHandler<EnterPressEventArgs>(LendSerialAddAction1.onenterpress);
            this.selectitem.SelectorInit += new System.EventHandler<Galbenia.Windows.Controls.SelectorInitEventArgs>(LendSerialAddAction1.onInit);
            __button1.Click += new System.EventHandler(LendSerialAddAction1.doConfirm);
        }
    }
}
