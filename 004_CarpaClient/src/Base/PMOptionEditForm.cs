/*
 * Binds an edit dialog to PMOptionEditAction. Text boxes, a stop check box, a hidden field and a
 * grid are looked up into fields, and then grid, column and button events are attached. Two
 * selector columns of the grid share the same button and change handlers, so either column runs
 * the same action code. OK and Cancel go to separate action methods.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Windows;
using System.Windows.Controls;


namespace CarpaClient.Base
{
    /// <summary>
    /// PMOptionEditForm
    /// </summary>
    public class PMOptionEditForm : Form
    {
        #region page control
        internal Galbenia.Windows.Controls.TextEdit txtUserCode;
        internal Galbenia.Windows.Controls.TextEdit txtPMName;
        internal Galbenia.Windows.Controls.TextEdit txtComment;
        internal Galbenia.Windows.Controls.CheckBox chkIsStop;
        internal Galbenia.Windows.Controls.HiddenField PSDetailIsEdited;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnOk;
        #endregion


        #region Contructors
        /// <summary>
        /// Initializes the action
        /// </summary>
        protected override void InitializeAction()
        {
            txtUserCode = GetControl<Galbenia.Windows.Controls.TextEdit>("txtUserCode");
            txtPMName = GetControl<Galbenia.Windows.Controls.TextEdit>("txtPMName");
            txtComment = GetControl<Galbenia.Windows.Controls.TextEdit>("txtComment");
            chkIsStop = GetControl<Galbenia.Windows.Controls.CheckBox>("chkIsStop");
            // PSDetailIsEdited is kept in an internal field like the visible controls, so the
            // action can reach it.
            PSDetailIsEdited = GetControl<Galbenia.Windows.Controls.HiddenField>("PSDetailIsEdited");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // Columns are fetched under layout names that embed the grid name between 卍 marks, so
            // these strings have to match the names used in the page layout.
            Galbenia.Windows.Controls.SelectorColumn grid_PMSubjectId3 = GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn1");
            Galbenia.Windows.Controls.SelectorColumn grid_PMSubjectId4 = GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn2");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            Galbenia.Windows.Controls.CancelButton btnCancel = GetControl<Galbenia.Windows.Controls.CancelButton>("__cancelButton1");
        
            PMOptionEditAction action = (PMOptionEditAction)Action;
            // doGridChange is attached to the grid's own Change event, separate from the
            // per-column handlers below.
            grid.Change += new EventHandler(action.doGridChange);
            // SizeButtonClick and doPtypeChange handle both selector columns, so the action must
            // tell them apart through the sender or the event arguments if it needs to.
            grid_PMSubjectId3.ButtonClick += new EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(action.SizeButtonClick);
            grid_PMSubjectId3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            grid_PMSubjectId4.ButtonClick += new EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(action.SizeButtonClick);
            grid_PMSubjectId4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            btnOk.Click += new System.EventHandler(action.ClickBtnOk);
            btnCancel.Click += new System.EventHandler(action.ClickBtnCancel);
        }
        #endregion
    }
}
