/*
 * Stores a grid in a field and sends both a row double-click and an unnamed button's Click to doOK
 * on the form's WorkGroupAction.
 */
namespace SelneFen.QP.Vch
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class WorkGroupForm : Form
    {

        internal XWGrid grid;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.grid= this.GetControl<XWGrid>("grid");
            Button __button1 = this.GetControl<Button>("__button1");
            // With no using for an action namespace, WorkGroupAction is resolved through
            // SelneFen.QP.Vch, its enclosing namespaces or the usings inside it.
            WorkGroupAction action = ((WorkGroupAction)(this.Action));

            this.grid.RowDoubleClick += new System.EventHandler(action.doOK);
            __button1.Click += new System.EventHandler(action.doOK);
        }
    }
}
