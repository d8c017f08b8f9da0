namespace CarpaClient.Service
{
    using CarpaClient.Controls;
    using Carpa.Collections;
    using System;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Interop;

    public class ProjectManagementForm : Form
    {
        internal Label notic;
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.notic = base.GetControl<Label>("notic");
            this.grid = base.GetControl<XWGrid>("grid");
            // The buttons stay in locals, so once this method returns only their Click
            // subscriptions refer to them.
            Button button1 = base.GetControl<Button>("__button1");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            Button button4 = base.GetControl<Button>("__button4");
            // The cast throws InvalidCastException if the form's Action is not a
            // ProjectManagementAction.
            ProjectManagementAction action = (ProjectManagementAction)this.Action;
            button1.Click += new EventHandler(action.btnAddProj);
            button2.Click += new EventHandler(action.btnModifyProj);
            button3.Click += new EventHandler(action.btnDeleteProj);
            button4.Click += new EventHandler(action.btnOK);
        }

        public ProjectManagementForm()
        {
        }
    }
}
