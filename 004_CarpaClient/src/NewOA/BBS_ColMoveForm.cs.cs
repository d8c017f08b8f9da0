/*
 * Fetches two catalog dropdowns and two unnamed buttons, and routes their events to a
 * BBS_ColMoveAction. Both dropdowns share the same Change and ListItemRendering handlers, so any
 * change to those methods affects both lists alike. The two buttons call DoReadme_Click and
 * DoMove_Click.
 */
namespace CarpaClient.NewOA {
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    
    
    public class BBS_ColMoveForm : Form {
        
        internal DropDownEdit beginCatalog;

        internal DropDownEdit endCatalog;

        /// <summary>
        /// DebuggerNonUserCode is the same attribute as DebuggerNonUserCodeAttribute used in the
        /// other forms.
        /// </summary>
        [DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.beginCatalog = this.GetControl<DropDownEdit>("beginCatalog");
            this.endCatalog = this.GetControl<DropDownEdit>("endCatalog");
            Button _button1;
            _button1 = this.GetControl<Button>("__button1");
            Button _button2;
            _button2 = this.GetControl<Button>("__button2");
            BBS_ColMoveAction action;
            // Throws InvalidCastException if Action is not a BBS_ColMoveAction.
            action = ((BBS_ColMoveAction)(this.Action));
            this.beginCatalog.Change += new System.EventHandler(action.DoChange);
            // ListItemRendering is typed with ListItemRenderingEventArgs, so DoListItemRendering
            // must accept that argument type.
            this.beginCatalog.ListItemRendering += new System.EventHandler<ListItemRenderingEventArgs>(action.DoListItemRendering);
            // endCatalog reuses the handlers already attached to beginCatalog.
            this.endCatalog.Change += new System.EventHandler(action.DoChange);
            this.endCatalog.ListItemRendering += new System.EventHandler<ListItemRenderingEventArgs>(action.DoListItemRendering);
            _button1.Click += new System.EventHandler(action.DoReadme_Click);
            _button2.Click += new System.EventHandler(action.DoMove_Click);
        }
    }
}
