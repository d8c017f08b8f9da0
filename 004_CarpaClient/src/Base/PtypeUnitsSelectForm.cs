/*
 * Wires the product-unit picker: the grid, its multi-select column and the Mod, Del and Confirm
 * buttons go to PtypeUnitsSelectAction, and the three hidden fields are only stored. doConfirm is
 * reached three ways: double-click, Enter on a row, and the Confirm button.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Base
{
    public class PtypeUnitsSelectForm : global::Galbenia.Windows.Controls.Form
    {
        internal HiddenField SelectList;
        internal HiddenField typeid;
        internal HiddenField fullname;
        internal XWGrid grid;
        internal Button Mod;
        internal Button Del;
        internal Button Confirm;
        protected override void InitializeAction()
        {
            this.SelectList = GetControl<HiddenField>("SelectList");
            this.typeid = GetControl<HiddenField>("typeid");
            this.fullname = GetControl<HiddenField>("fullname");
            this.grid = GetControl<XWGrid>("grid");
            // This column has no field and is found by its generated layout name; its Change
            // drives doCheckBox's rule of unchecking the other rows.
            MultiSelectColumn multiSelectColumn1 = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.Mod = GetControl<Button>("Mod");
            this.Del = GetControl<Button>("Del");
            this.Confirm = GetControl<Button>("Confirm");
            PtypeUnitsSelectAction action =
                (PtypeUnitsSelectAction)Action;
            this.grid.RowDoubleClick += new System.EventHandler(action.doConfirm);
            // doConfirm takes plain EventArgs, so through delegate contravariance it can also
            // serve this CancelEventArgs event.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doConfirm);
            multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBox);
            this.Mod.Click += new System.EventHandler(action.doMod);
            this.Del.Click += new System.EventHandler(action.doDel);
            this.Confirm.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
