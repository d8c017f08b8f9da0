/*
 * Binds a six-button form to its LiftSetAction. InitializeAction looks up two hidden fields, two
 * drop-downs, a number editor, a text editor and a memo by name, then casts Action and attaches
 * one Click handler to each button. No editor gets an event handler here, and none of the six
 * buttons is kept in a field.
 */
namespace CarpaClient.Stat {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using Carpa.Collections;
    using Button = Galbenia.Windows.Controls.Button;
    
    
    public class LiftSetForm : Form {

        internal HiddenField hiddenSub;
        
        internal HiddenField id;
        
        internal DropDownEdit col;
        
        internal DropDownEdit oper;
        
        internal NumberEdit setConst;
        
        internal TextEdit subName;
        
        internal MemoEdit sub;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.hiddenSub = this.GetControl<HiddenField>("hiddenSub");
            this.id = this.GetControl<HiddenField>("id");
            this.col = this.GetControl<DropDownEdit>("col");
            // Each of the first three buttons is looked up right after col, oper and setConst in
            // turn. They are wired to doAddCol, doAddOper and doAddConst in that same order.
            Button __button1 = this.GetControl<Button>("__button1");
            this.oper = this.GetControl<DropDownEdit>("oper");
            Button __button2 = this.GetControl<Button>("__button2");
            this.setConst = this.GetControl<NumberEdit>("setConst");
            Button __button3 = this.GetControl<Button>("__button3");
            this.subName = this.GetControl<TextEdit>("subName");
            this.sub = this.GetControl<MemoEdit>("sub");
            // The last three buttons are locals wired to doClear, doCheck and doConfirm, with no
            // editor lookup between them.
            Button __button4 = this.GetControl<Button>("__button4");
            Button __button5 = this.GetControl<Button>("__button5");
            Button __button6 = this.GetControl<Button>("__button6");
            // An explicit cast: a form whose Action is not a LiftSetAction throws
            // InvalidCastException here, before any button is wired.
            LiftSetAction LiftSetAction1 = ((LiftSetAction)(this.Action));
            __button1.Click += new System.EventHandler(LiftSetAction1.doAddCol);
            __button2.Click += new System.EventHandler(LiftSetAction1.doAddOper);
            __button3.Click += new System.EventHandler(LiftSetAction1.doAddConst);
            __button4.Click += new System.EventHandler(LiftSetAction1.doClear);
            __button5.Click += new System.EventHandler(LiftSetAction1.doCheck);
            __button6.Click += new System.EventHandler(LiftSetAction1.doConfirm);
        }
    }
}
