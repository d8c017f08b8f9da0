/*
 * Connects a form's radio list, grid and buttons to a BBS_ColTemplateViewAction. The radio list's
 * Change calls doChange, the grid's CellRendering calls DoCellRendering, and each of seven
 * check-box columns reports its Change to the same DoClick handler, while btnSelectOK ends with
 * doSelectOK. The tpower text box is only fetched into a field, with no subscription here.
 */
namespace CarpaClient.NewOA
{
    using System;
    using Galbenia.Windows.Controls;

    #region BBS_ColTemplateViewForm
    public class BBS_ColTemplateViewForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.RadioButtonList radioMenuList;

        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// tpower gets no event here; other code reaches it only through this internal field.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit tpower;

        internal Galbenia.Windows.Controls.Button btnSelectOK;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.radioMenuList = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("radioMenuList");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The seven check-box columns are fetched into locals and, once wired, reach the
            // action only through their Change events.
            Galbenia.Windows.Controls.CheckBoxColumn ___卍grid卍checkBoxColumn1 = this.GetControl<Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn1");
            Galbenia.Windows.Controls.CheckBoxColumn ___卍grid卍checkBoxColumn2 = this.GetControl<Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn2");
            Galbenia.Windows.Controls.CheckBoxColumn ___卍grid卍checkBoxColumn3 = this.GetControl<Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn3");
            Galbenia.Windows.Controls.CheckBoxColumn ___卍grid卍checkBoxColumn4 = this.GetControl<Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn4");
            Galbenia.Windows.Controls.CheckBoxColumn ___卍grid卍checkBoxColumn5 = this.GetControl<Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn5");
            Galbenia.Windows.Controls.CheckBoxColumn ___卍grid卍checkBoxColumn6 = this.GetControl<Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn6");
            Galbenia.Windows.Controls.CheckBoxColumn ___卍grid卍checkBoxColumn7 = this.GetControl<Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn7");
            this.tpower = this.GetControl<Galbenia.Windows.Controls.TextEdit>("tpower");
            this.btnSelectOK = this.GetControl<Galbenia.Windows.Controls.Button>("btnSelectOK");

            // The explicit cast throws InvalidCastException unless Action is a
            // BBS_ColTemplateViewAction, so all subscriptions below depend on that type.
            CarpaClient.NewOA.BBS_ColTemplateViewAction thisAction = ((CarpaClient.NewOA.BBS_ColTemplateViewAction)(this.Action));
            this.radioMenuList.Change += new System.EventHandler(thisAction.doChange);
            // Cell rendering goes to DoCellRendering with DataGridCellRenderingEventArgs, a
            // separate path from the column Change events below.
            this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(thisAction.DoCellRendering);
            // All seven columns share DoClick, so the handler must identify the column from the
            // sender or the ColumnChangeEventArgs; an eighth column would need its own lookup and
            // subscription.
            ___卍grid卍checkBoxColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(thisAction.DoClick);
            ___卍grid卍checkBoxColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(thisAction.DoClick);
            ___卍grid卍checkBoxColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(thisAction.DoClick);
            ___卍grid卍checkBoxColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(thisAction.DoClick);
            ___卍grid卍checkBoxColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(thisAction.DoClick);
            ___卍grid卍checkBoxColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(thisAction.DoClick);
            ___卍grid卍checkBoxColumn7.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(thisAction.DoClick);
            this.btnSelectOK.Click += new System.EventHandler(thisAction.doSelectOK);
        }

        /// <summary>
        /// Construction does nothing; the fields stay null until InitializeAction runs.
        /// </summary>
        public BBS_ColTemplateViewForm()
        {
        }
    }
    #endregion
}
