/*
 * Connects a list form to its PMOptionListAction. InitializeAction looks up each named control of
 * the form's layout and keeps most of them in internal fields. It then casts Action and attaches
 * action methods to the search button, the grid's selection-change and row double-click events,
 * and the add, edit and delete buttons.
 */
namespace CarpaClient.Base {
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Browser;
    
    public partial class PMOptionListForm : Form {
        
        internal Label title;
        
        internal HPanel searchPanel;
        
        internal TextEdit txtUserCode;
        
        internal TextEdit txtPMName;
        
        internal XWGrid grid;
        
        internal XWGrid gridDetail;
        
        internal XWPrintButton btnPrint;
        
        /// <summary>
        /// btnPrint and acReport get no handler in this method; they are only stored so other code
        /// on the form can reach them.
        /// </summary>
        internal ReportAction acReport;
        
        internal Button btnEdit;
        
        /// <summary>
        /// Every lookup runs before the cast, because each subscription needs its control. If
        /// Action is not a PMOptionListAction, the cast throws InvalidCastException before any
        /// handler is attached.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.title = base.GetControl<Label>("title");
            this.searchPanel = base.GetControl<HPanel>("searchPanel");
            this.txtUserCode = base.GetControl<TextEdit>("txtUserCode");
            this.txtPMName = base.GetControl<TextEdit>("txtPMName");
            // Generated buttons such as __button1 are held only in locals. No field refers to
            // them, so only the handlers attached below tie them to the action.
            Button __button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            this.gridDetail = base.GetControl<XWGrid>("gridDetail");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.acReport = base.GetControl<ReportAction>("acReport");
            Button __button2 = base.GetControl<Button>("__button2");
            this.btnEdit = base.GetControl<Button>("btnEdit");
            Button __button3 = base.GetControl<Button>("__button3");
            PMOptionListAction action = ((PMOptionListAction)(this.Action));
            __button1.@Click += new System.EventHandler(action.BtnSearchClick);
            this.grid.@SelectionChanged += new System.EventHandler(action.PMSelectionChanged);
            this.grid.@RowDoubleClick += new System.EventHandler(action.GridRowDoubleClick);
            __button2.@Click += new System.EventHandler(action.doAdd);
            this.btnEdit.@Click += new System.EventHandler(action.doEdit);
            __button3.@Click += new System.EventHandler(action.doDelete);
        }
    }
}
