/*
 * Binds the form's named controls to typed fields and sends three button clicks to its
 * ExportPZDataAction: the first goes to ShowData, the second to ExportData and the third to
 * ExportDataHelp.
 */
namespace CarpaClient.Account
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
    using System.Windows.Markup;
    using System.Windows.Resources;

    /// <summary>
    /// The empty constructor sets nothing, so every control field stays null until InitializeAction
    /// has run.
    /// </summary>
    public class ExportPZDataForm : Form
    {
        internal XWSelectorEdit Branch;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal CheckBox chkunite;
        internal XWGrid ExportPZDataGrid;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.chkunite = base.GetControl<CheckBox>("chkunite");
            Button button1 = base.GetControl<Button>("__button1");
            this.ExportPZDataGrid = base.GetControl<XWGrid>("ExportPZDataGrid");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            // The cast throws InvalidCastException if Action is not an ExportPZDataAction. The
            // three buttons stay local, so after this method they can be reached only through
            // these subscriptions.
            ExportPZDataAction action = (ExportPZDataAction)this.Action;
            button1.Click += new EventHandler(action.ShowData);
            button2.Click += new EventHandler(action.ExportData);
            button3.Click += new EventHandler(action.ExportDataHelp);
        }

        public ExportPZDataForm()
        {
        }
    }
}
