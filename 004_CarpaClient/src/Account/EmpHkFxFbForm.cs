/*
 * Binds a report label and a grid to fields, then sends both a grid row double-click and the
 * __button1 click to EmpHkFxFbAction.doShowDetail. The grid's RowMouseEnter event goes to
 * doRowMouseEnter.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account {
    public class EmpHkFxFbForm : Form {
        #region Attoris generated props//GEN-BEGIN:props
        internal Galbenia.Windows.Controls.Label repLabel;
        internal Galbenia.Windows.Controls.XWGrid grid;
        #endregion Attoris generated props//GEN-END:props


        #region Attoris generated code//GEN-BEGIN:code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.repLabel = base.GetControl<Galbenia.Windows.Controls.Label>("repLabel");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            var __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            // The cast requires Action to be an EmpHkFxFbAction and throws InvalidCastException
            // otherwise.
            var action = (EmpHkFxFbAction)this.Action;





            // Two routes run doShowDetail, so its sender may be the grid or __button1.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button1.Click += new System.EventHandler(action.doShowDetail);
        }

        #endregion Attoris generated code//GEN-END:code
    }
}
