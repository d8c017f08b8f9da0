/*
 * Sets up an edit form for a bank line record. It has hidden values for id, edit type, version and
 * parent, text edits, a bank checkbox, a grid with one selector column, a comment box and an OK
 * button. InitializeAction looks up every control by name and then subscribes four handlers on
 * Ac_BankLineEditAction. Those handlers cover OK, the start of a cell edit, the form's own Loaded
 * event and a change in the selector column.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Base {
    /// <summary>
    ///  - 表单控键显示视图
    /// </summary>
    public class Ac_BankLineEditForm : Form
        {

            #region -- 表单控键字段 --

            /// <summary>
            /// The hidden fields are only stored in fields here. No event is wired to them in this
            /// method.
            /// </summary>
            internal Galbenia.Windows.Controls.HiddenField nid;

            internal Galbenia.Windows.Controls.HiddenField edittype;

            internal Galbenia.Windows.Controls.HiddenField version;

            internal Galbenia.Windows.Controls.HiddenField parid;

            internal Galbenia.Windows.Controls.TextEdit usercode;

            internal Galbenia.Windows.Controls.TextEdit fullname;

            internal Galbenia.Windows.Controls.TextEdit createbank;

            internal Galbenia.Windows.Controls.TextEdit banktype;

            internal Galbenia.Windows.Controls.CheckBox isbank;

            internal Galbenia.Windows.Controls.HPanel hpanel;

            internal Galbenia.Windows.Controls.XWGrid grid;

            internal Galbenia.Windows.Controls.MemoEdit comment;

            internal Galbenia.Windows.Controls.Button btnOk;
            #endregion


            #region -- 表单控键初始化 --
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]  // 方法特性声明
            protected override void InitializeAction() {
                this.nid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("nid");
                this.edittype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("edittype");
                this.version = base.GetControl<Galbenia.Windows.Controls.HiddenField>("version");
                this.parid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
                this.usercode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
                this.fullname = base.GetControl<Galbenia.Windows.Controls.TextEdit>("fullname");
                this.createbank = base.GetControl<Galbenia.Windows.Controls.TextEdit>("createbank");
                this.banktype = base.GetControl<Galbenia.Windows.Controls.TextEdit>("banktype");
                this.isbank = base.GetControl<Galbenia.Windows.Controls.CheckBox>("isbank");
                this.hpanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpanel");
                this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
                // The grid's selector column has no field. It is held as a local only for the
                // Change subscription below.
                Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn1 = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
                this.comment = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("comment");
                this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");

                // Each subscription casts this.Action to Ac_BankLineEditAction on its own, so all
                // four need that action type to be attached.
                this.btnOk.Click += new System.EventHandler(((Ac_BankLineEditAction)this.Action).doOk);
                this.grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(((Ac_BankLineEditAction)this.Action).doCellEdit);
                // Loaded is raised by the form itself, not by a control, and it runs doLoaded.
                this.Loaded += new System.EventHandler(((Ac_BankLineEditAction)this.Action).doLoaded);
                xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(((Ac_BankLineEditAction)this.Action).StypeChange);
            }
            #endregion
        }
}
