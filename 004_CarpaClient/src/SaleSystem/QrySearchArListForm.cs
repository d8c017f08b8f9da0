/*
 * Looks up the search view's named controls and keeps the panel, selector, drop-down, check box
 * and grid in internal fields. Each of the three button clicks goes to a method of the form's
 * QrySearchArListAction. The buttons are held only as locals, so after InitializeAction returns
 * they are reached only through the handlers attached to them.
 */
namespace CarpaClient.SaleSystem
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    
    public class QrySearchArListForm : Form
    {
        
        internal HPanel BranchGroup;
        
        internal XWSelectorEdit sBtype;
        
        internal DropDownEdit Filter;
        
        internal CheckBox includeYS;
        
        internal XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.BranchGroup = this.GetControl<HPanel>("BranchGroup");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            this.Filter = this.GetControl<DropDownEdit>("Filter");
            this.includeYS = this.GetControl<CheckBox>("includeYS");
            Button button1 = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            Button button2 = this.GetControl<Button>("__button2");
            Button button3 = this.GetControl<Button>("__button3");
            // The cast throws InvalidCastException if Action holds any other type, and every
            // handler below is bound to this one action instance.
            QrySearchArListAction action = ((QrySearchArListAction)(this.Action));
            button1.Click += new System.EventHandler(action.ShowData);
            button2.Click += new System.EventHandler(action.ShowList);
            button3.Click += new System.EventHandler(action.DetailBills);
        }
    }
}
