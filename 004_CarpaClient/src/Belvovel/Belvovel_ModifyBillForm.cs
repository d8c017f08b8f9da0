/*
 * Binds a form's grid and two of its number columns to the form's action, so that a Change on
 * either column runs the same handler, dochange.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Belvovel {
    public class Belvovel_ModifyBillForm : Form {
        protected override void InitializeAction() {
            this.grid = ((global::Galbenia.Windows.Controls.XWGrid)(this.GetControl("grid")));
            // The two columns are held only in locals, so once this method ends the form keeps no
            // field for them and the Change subscriptions are their only link to the action.
            global::Galbenia.Windows.Controls.XWNumberColumn _卍grid卍xWNumberColumn1 = ((global::Galbenia.Windows.Controls.XWNumberColumn)(this.GetControl("__卍grid卍xWNumberColumn1")));
            global::Galbenia.Windows.Controls.XWNumberColumn _卍grid卍xWNumberColumn2 = ((global::Galbenia.Windows.Controls.XWNumberColumn)(this.GetControl("__卍grid卍xWNumberColumn2")));
            // The cast throws InvalidCastException if the form carries an action of another type,
            // and it runs before any handler is attached.
            Belvovel_ModifyBillAction action = ((Belvovel_ModifyBillAction)(this.Action));
            _卍grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.dochange);
            _卍grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.dochange);
        }

        #region Generated Fields

        internal global::Galbenia.Windows.Controls.XWGrid grid;

        #endregion
    }
}
