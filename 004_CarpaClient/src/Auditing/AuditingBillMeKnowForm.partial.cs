/*
 * Wires this form's controls to its AuditingBillMeKnowAction when InitializeAction runs. It looks
 * up grid1, grid4 and an unnamed button by name and keeps the two grids in fields. Form load,
 * grid1 selection, grid1 double-click and the button's click are each routed to a handler on the
 * action.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using System.Windows;

namespace CarpaClient.Auditing
{
    public class AuditingBillMeKnowForm : Galbenia.Windows.Controls.Form
    {
        protected override void InitializeAction()
        {
            this.grid1 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid1");
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid4 = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid4");
            AuditingBillMeKnowAction action = (AuditingBillMeKnowAction)this.Action;
            this.Loaded += new System.EventHandler(action.doLoaded);
            // A change of selection in grid1 runs doFormLoaded; the grid has no selection handler
            // of its own.
            this.grid1.SelectionChanged += new System.EventHandler(action.doFormLoaded);
            this.grid1.RowDoubleClick += new System.EventHandler(action.doBillDouble);
            button1.Click += new System.EventHandler(action.doInput);
        }

        internal Galbenia.Windows.Controls.XWGrid grid1;

        internal Galbenia.Windows.Controls.XWGrid grid4;
    }
}
