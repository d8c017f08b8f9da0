/*
 * Wires a selector form to a VchPCSelectorVAction and exposes what was picked. InitializeAction
 * fetches a search box, a search button, a grid, a multi-select column and an OK button, then
 * subscribes each of them to an action method. ColorSizeQty reads the action's _lstSelected list
 * on every access, so its result reflects whatever the action holds at that moment.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Controls;
using Carpa;

namespace CarpaClient.Selector
{
    public class VchPCSelectorVForm : Form
    {

        internal TextEdit txtSearch;
        internal Button btnSearch;
        internal XWGrid grid;
        internal Button btnOk;


        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.txtSearch  = this.GetControl<TextEdit>("txtSearch");
            this.btnSearch  = this.GetControl<Button>("btnSearch");
            this.grid  = this.GetControl<XWGrid>("grid");
            // The column is held only in a local, so its Change subscription to doCheckSelect is
            // the form's sole link to it.
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnOk  = this.GetControl<Button>("btnOk");
            VchPCSelectorVAction action = (VchPCSelectorVAction) this.Action;
// Enter in txtSearch goes to OnEnterPress, while the search button goes to doSearch, so the two
// search triggers run different handlers.
this.txtSearch.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.OnEnterPress);
this.btnSearch.Click += new System.EventHandler(action.doSearch);
this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterPress);
this.grid.RowDoubleClick += new System.EventHandler(action.doRowDBClick);
multiSelectColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckSelect);
this.btnOk.Click += new System.EventHandler(action.doOk);
        }

        /// <summary>
        /// The colours picked on OK (written after its caller GoodsBillBase.GridSelector_ReturnSel):
        /// "details." holds the picked rows (each with its qty), in the order picked; null while none
        /// is picked.
        /// </summary>
        public Carpa.Collections.IHashObject ColorSizeQty
        {
            get
            {
                // The same Action cast as in InitializeAction. It throws InvalidCastException if
                // Action is of another type.
                VchPCSelectorVAction action = (VchPCSelectorVAction)this.Action;
                // An empty selection yields null rather than a result with an empty list, so
                // callers must test for null first.
                if (action._lstSelected.Count == 0) return null;
                // A new ArrayList is filled on each read, so later additions to or removals from
                // _lstSelected don't change a result already returned. For example, three selected
                // rows give a list of three, in _lstSelected's enumeration order.
                System.Collections.ArrayList details = new System.Collections.ArrayList();
                // The foreach casts each element to IHashObject as it reads it.
                foreach (Carpa.Collections.IHashObject row in action._lstSelected)
                {
                    details.Add(row);
                }
                // The result holds a single key, whose value is the list built above.
                Carpa.Collections.IHashObject result = new Carpa.Collections.HashObject();
                result["details."] = details;
                return result;
            }
        }

    }
}
