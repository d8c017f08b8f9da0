/*
 * Binds an entry grid to its action: it resolves the grid, one selector column and a numbered OK
 * button, then routes column edits, selector picks and OK clicks to action methods.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.vch.Retail
{
    public class RetailAtype_InputForm : Form
    {
        #region InitializeAction Method

        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            // The column is looked up through the form by its generated name, not through the
            // grid, and is kept only as a local.
            XWSelectorColumn column1 = GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
            Button btnOk = GetControl<Button>("__button1");
            RetailAtype_InputAction action = (RetailAtype_InputAction)Action;
            column1.Change += new EventHandler<ColumnChangeEventArgs>(action.OnAtypeChange);
            column1.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.OnAtypeSelected);
            btnOk.Click += new EventHandler(action.DoOk);
        }
        #endregion
    }
}
