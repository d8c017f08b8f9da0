/*
 * Binds an edit form to Ac_FixedAssetsEditAction. The form holds hidden nid, edittype, version and
 * parid values, code and name boxes, a grid in a panel and a comment box. After the lookups, the
 * form's Loaded event, the grid's cell-edit start, a selector column's value change and the OK
 * click are each routed to one action method.
 */
using System;

using System.Windows;


using Galbenia.Windows.Controls;

namespace CarpaClient.Base {
    public class Ac_FixedAssetsEditForm : Form {

        /// <summary>
        /// This file only looks up the four hidden fields; their values are set and read elsewhere.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField nid;
        internal Galbenia.Windows.Controls.HiddenField edittype;
        internal Galbenia.Windows.Controls.HiddenField version;
        internal Galbenia.Windows.Controls.HiddenField parid;
        internal Galbenia.Windows.Controls.TextEdit usercode;
        internal Galbenia.Windows.Controls.TextEdit fullname;
        internal Galbenia.Windows.Controls.HPanel hpanel;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.MemoEdit comment;
        internal Galbenia.Windows.Controls.Button btnOk;



        protected override void InitializeAction() {

            /// 通过GetControl方法获取窗体元素

            nid = GetControl<Galbenia.Windows.Controls.HiddenField>("nid");
            edittype = GetControl<Galbenia.Windows.Controls.HiddenField>("edittype");
            version = GetControl<Galbenia.Windows.Controls.HiddenField>("version");
            parid = GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            usercode = GetControl<Galbenia.Windows.Controls.TextEdit>("usercode");
            fullname = GetControl<Galbenia.Windows.Controls.TextEdit>("fullname");
            hpanel = GetControl<Galbenia.Windows.Controls.HPanel>("hpanel");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The selector column is kept as a local because only its Change event is needed.
            // StypeChange receives ColumnChangeEventArgs from it.
            Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn1 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
            comment = GetControl<Galbenia.Windows.Controls.MemoEdit>("comment");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast throws InvalidCastException unless the attached Action is an
            // Ac_FixedAssetsEditAction.
            Ac_FixedAssetsEditAction action = (Ac_FixedAssetsEditAction)this.Action;
            this.Loaded += new EventHandler(action.doLoad);
            // doCellEdit must accept DataGridCellBeginEditEventArgs, the argument type
            // CellBeginEdit passes when a grid cell starts editing.
            this.grid.CellBeginEdit += new EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doCellEdit);
            xWSelectorColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.StypeChange);
            btnOk.Click += new EventHandler(action.doOk);
        }



        public Ac_FixedAssetsEditForm() {

        }

    }

}
