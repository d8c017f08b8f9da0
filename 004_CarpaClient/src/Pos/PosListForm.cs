/*
 * Connects a list form with search fields to PosListAction. InitializeAction looks up a branch
 * selector, two text filters, an administrator selector, a search button, the grid and four
 * command buttons. It then binds the search button to doShowData and btnAdd, btnEdit, btnDelete
 * and btnEditPwd to their own handlers. A grid row double-click and btnEdit both call doEdit.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Pos
{
	public class PosListForm : Form
	{
        /// <summary>
        /// 展开点
        /// </summary>
        internal XWSelectorEdit Branch;
        /// <summary>
        /// The text inputs and selectors have no handlers of their own; only the buttons and the
        /// grid call into the action.
        /// </summary>
        internal TextEdit posNumber;
        internal TextEdit posName;
        internal XWSelectorEdit employeeAdministrator;
        internal XWGrid grid;
        internal Button btnAdd;
        internal Button btnEdit;
        internal Button btnDelete;
        internal Button btnEditPwd;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.Branch = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            this.posNumber = base.GetControl<Galbenia.Windows.Controls.TextEdit>("posNumber");
            this.posName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("posName");
            this.employeeAdministrator = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("employeeAdministrator");
            // __button1 is not kept in a field; its single role in this class is to trigger
            // doShowData.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnAdd = base.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            this.btnEditPwd = base.GetControl<Galbenia.Windows.Controls.Button>("btnEditPwd");
            CarpaClient.Pos.PosListAction __intern__action = ((CarpaClient.Pos.PosListAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__intern__action.doShowData);
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowDoubleClick += new System.EventHandler(__intern__action.doEdit);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnAdd)).Click += new System.EventHandler(__intern__action.doAdd);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnEdit)).Click += new System.EventHandler(__intern__action.doEdit);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnDelete)).Click += new System.EventHandler(__intern__action.doDelete);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnEditPwd)).Click += new System.EventHandler(__intern__action.doEditPwd);
        }
	}
}
