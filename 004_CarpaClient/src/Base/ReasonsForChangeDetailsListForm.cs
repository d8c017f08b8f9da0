/*
 * Wires the change-reason detail list: the grid's three selector columns, the filter and OK
 * buttons, and the form's Closing event go to ReasonsForChangeDetailsListAction. The print button
 * and report action are stored but get no handler here.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;


namespace CarpaClient.Base
{
    public class ReasonsForChangeDetailsListForm : global::Galbenia.Windows.Controls.Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction ReasonsForChangeDetailsList;
        internal Button btnFilter;
        internal Button btnOk;
        protected override void InitializeAction()
        {
            this.grid = GetControl<XWGrid>("grid");
            // The selector columns have no fields and are found only by their generated layout
            // names.
            XWSelectorColumn xWSelectorColumn1 = GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
            XWSelectorColumn xWSelectorColumn2 = GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
            XWSelectorColumn xWSelectorColumn3 = GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn3");
            this.btnPrint = GetControl<XWPrintButton>("btnPrint");
            this.ReasonsForChangeDetailsList = GetControl<ReportAction>("ReasonsForChangeDetailsList");
            this.btnFilter = GetControl<Button>("btnFilter");
            this.btnOk = GetControl<Button>("btnOk");
            ReasonsForChangeDetailsListAction action =
                (ReasonsForChangeDetailsListAction)Action;
            // Closing goes to doClosing, which sets Cancel on every Closing event it receives.
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doClosing);
            // All three columns share doAtypeChange, which ignores changes outside the atype
            // column, so edits in the other selector columns have no effect there.
            xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doAtypeChange);
            xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doAtypeChange);
            xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doAtypeChange);
            this.btnFilter.Click += new System.EventHandler(action.doFilter);
            this.btnOk.Click += new System.EventHandler(action.doOk);
        }
    }
} 
