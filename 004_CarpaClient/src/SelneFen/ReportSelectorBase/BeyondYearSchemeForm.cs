/*
 * Fetches the filter box, the search button, the grid and a second button of a form into fields,
 * then casts Action to BeyondYearSchemeAction; no events are subscribed in this method.
 */
using CarpaClient.ReportSelectorBase;
using System;
using System.Windows;
using System.Windows.Browser;
using System.Resources;
using Galbenia.Windows.Controls;
namespace SelneFen.ReportSelectorBase
{
    public class BeyondYearSchemeForm : Form
    {
        internal TextEdit filter;

        internal Button search;

        internal XWGrid grid;

        internal Button btn;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.filter = base.GetControl<TextEdit>("filter");
            this.search = base.GetControl<Button>("search");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btn = base.GetControl<Button>("btn");
            BeyondYearSchemeAction __act;
            // The cast requires Action to be a BeyondYearSchemeAction; otherwise
            // InvalidCastException is thrown during initialization.
            __act = ((BeyondYearSchemeAction)(this.Action));
        }
    }
}
