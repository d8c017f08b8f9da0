/*
 * Wires the contact management list: a hidden query field, a grid, a print button, the add button
 * and four unnamed buttons are fetched by name. ContactManagementAction gets the grid's
 * double-click and row-hover events plus five clicks. Editing a contact is reachable both by
 * double-clicking a row and by the first unnamed button, which share doModify.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls; 

namespace CarpaClient.Crm 
{
	/// <summary>
	///ContactManagementForm 的摘要说明。
	/// </summary>
	public class ContactManagementForm:Form
    {
        #region SubControl reference
        internal Galbenia.Windows.Controls.HiddenField queryParam;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button add;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // queryParam and btnPrint are kept as fields but have no handler in this method.
            this.queryParam = this.GetControl<Galbenia.Windows.Controls.HiddenField>("queryParam");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.add = this.GetControl<Galbenia.Windows.Controls.Button>("add");
            Galbenia.Windows.Controls.Button @__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button @__button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button @__button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button @__button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            ContactManagementAction action = ((ContactManagementAction)(this.Action));
            this.grid.RowDoubleClick+=action.doModify;
            this.grid.RowMouseEnter+=action.doRemand;
            // add is written with @ here; the verbatim prefix is allowed on any identifier and
            // still names the same field.
            this.@add.Click+=action.doAdd;
            @__button1.Click+=action.doModify;
            @__button2.Click+=action.doDelete;
            @__button3.Click+=action.doQuery;
            @__button4.Click+=action.doShared;
        }
        #endregion

    }
}
