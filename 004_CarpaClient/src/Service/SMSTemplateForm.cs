/*
 * Wires an SMS template list to SMSTemplateAction. The grid and the add, copy, edit, delete and
 * close buttons are fetched by name. Grid double click and four of the buttons are then routed to
 * the action.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Sale;
using Galbenia.Windows.Controls;
namespace CarpaClient.Service
{
	public class SMSTemplateForm : Galbenia.Windows.Controls.Form
	{
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnAddNew;
        internal Galbenia.Windows.Controls.Button btnCopy;
        internal Galbenia.Windows.Controls.Button btnEdit;
        internal Galbenia.Windows.Controls.Button btnDelete;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnAddNew = GetControl<Galbenia.Windows.Controls.Button>("btnAddNew");
            btnCopy = GetControl<Galbenia.Windows.Controls.Button>("btnCopy");
            btnEdit = GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            btnDelete = GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            SMSTemplateAction action = (SMSTemplateAction)Action;

            // Double clicking a row and pressing btnEdit both call doEdit, so editing starts the
            // same way from either path.
            this.grid.RowDoubleClick += new EventHandler(action.doEdit);
            this.btnAddNew.Click += new EventHandler(action.doAdd);
            // The copy button calls doReplicate; btnClose, a CloseButton, gets no handler here.
            this.btnCopy.Click += new EventHandler(action.doReplicate);
            this.btnEdit.Click += new EventHandler(action.doEdit);
            this.btnDelete.Click += new EventHandler(action.doDelete);
        }
	}
}
