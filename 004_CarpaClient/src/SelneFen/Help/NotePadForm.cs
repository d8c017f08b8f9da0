/*
 * Binds a note form's hidden field, flag drop-down, memo box and save button. Two input paths go
 * to the form's NotePadAction: the button's Click to doSave and a hotkey's Execute to KJJSave.
 */
using CarpaClient.Help;
namespace SelneFen.Help
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class NotePadForm : Form
    {
        
        internal HiddenField oldalerttime;
        
        internal DropDownEdit Flag;
        
        internal MemoEdit content;
        
        internal Button SaveBtn;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.oldalerttime= this.GetControl<HiddenField>("oldalerttime");

            this.Flag= this.GetControl<DropDownEdit>("Flag");

            this.content= this.GetControl<MemoEdit>("content");

            this.SaveBtn= this.GetControl<Button>("SaveBtn");
            // The hotkey is looked up like any control but kept only as a local.
            Hotkey __hotkey1 = this.GetControl<Hotkey>("__hotkey1");
            NotePadAction action = ((NotePadAction)(this.Action));

            this.SaveBtn.Click += new System.EventHandler(action.doSave);
            // The hotkey goes to KJJSave, not to doSave, so the two ways of saving run separate
            // handlers.
            __hotkey1.Execute += new System.EventHandler(action.KJJSave);
        }
    }
}
