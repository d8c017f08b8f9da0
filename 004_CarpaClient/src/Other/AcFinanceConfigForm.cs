/*
 * Fetches a panel, a title label, a grid and an OK button by name, then lets AcFinanceConfigAction
 * handle the form's Loading event and the OK click.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    public class AcFinanceConfigForm : Form
    {
        internal VBlock FormPanle;
        internal Label PageTitle;
        internal XWGrid Grid;
        internal GraspOkButton Okbtn;

        protected override void InitializeAction()
        {
            FormPanle = GetControl<VBlock>("FormPanle");
            PageTitle = GetControl<Label>("PageTitle");
            Grid = GetControl<XWGrid>("Grid");
            Okbtn = GetControl<GraspOkButton>("Okbtn");
            // The cast throws InvalidCastException if Action is of any other type.
            var action = (AcFinanceConfigAction)this.Action;
            Loading += action.DoLoading;
            Okbtn.Click += action.DoOK;
        }
    }
}
