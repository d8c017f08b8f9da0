/*
 * Binds the report form's grid to its field and routes the click of __button1 to doFilter on the
 * form's API_ApplicationReportAction.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.APIBill
{
    public class API_ApplicationReportForm : Form
    {
        internal XWGrid grid;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<XWGrid>("grid");
            // This button is held in a local rather than a field and is used here only to attach
            // the click handler.
            Button button__button = base.GetControl<Button>("__button1");
            API_ApplicationReportAction action = (API_ApplicationReportAction)base.Action;
            button__button.Click += new EventHandler(action.doFilter);
        }
    }
}
