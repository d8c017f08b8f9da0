/*
 * Binds the repLabel label and the XWGrid. Grid row double-clicks and the __button1 click both go
 * to doShowDetail, and row mouse-enter goes to doRowMouseEnter, on the DepartmentHkFxFbAction.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Account
{
    public class DepartmentHkFxFbForm : Form
    {
        internal Label repLabel;

        internal XWGrid grid;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.repLabel = base.GetControl<Label>("repLabel");
            this.grid = base.GetControl<XWGrid>("grid");
            Button button__button = base.GetControl<Button>("__button1");
            DepartmentHkFxFbAction action = (DepartmentHkFxFbAction)base.Action;
            this.grid.RowDoubleClick += new EventHandler(action.doShowDetail);
            // doRowMouseEnter takes DataGridRowMouseEnterEventArgs. That is why it is wrapped in
            // the generic EventHandler rather than plain EventHandler.
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            button__button.Click += new EventHandler(action.doShowDetail);
        }
    }
}
