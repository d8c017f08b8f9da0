/*
 * Wires a layered list form to PTypeJsCxListAction. It binds a hidden field, the grid, and the
 * previous- and next-layer buttons as fields, keeps three unnamed buttons as locals, and then
 * hooks Loading, two grid events and the button clicks. Detail opens through the grid's
 * NonNextLayerDoubleClick event rather than RowDoubleClick, and __button2 also calls doShowDetail.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;


namespace CarpaClient.Account {
    public class PTypeJsCxListForm : Form {
        #region Attoris generated props//GEN-BEGIN:props
        internal Galbenia.Windows.Controls.HiddenField ntype;
        internal Galbenia.Windows.Controls.XWGrid grid;
        /// <summary>
        /// btnPre and btnNext are typed XWPrevLayerButton and XWNextLayerButton rather than plain
        /// Button, and no handler is attached to them in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        #endregion Attoris generated props//GEN-END:props


        #region Attoris generated code//GEN-BEGIN:code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.ntype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ntype");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            var __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            var __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");

            // If Action is not a PTypeJsCxListAction, the cast throws InvalidCastException.
            var action = (PTypeJsCxListAction)this.Action;

            base.Loading += new System.EventHandler(action.doFormLoading);



            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // This is the only form in the document that uses NonNextLayerDoubleClick.
            // doShowDetail is also reached from __button2, so its sender may be the grid or that
            // button.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            __button1.Click += new System.EventHandler(action.doInput);
            __button2.Click += new System.EventHandler(action.doShowDetail);
            // __button3 goes to doShowLine, a handler separate from doShowDetail.
            __button3.Click += new System.EventHandler(action.doShowLine);
        }

        #endregion Attoris generated code//GEN-END:code
    }
}
