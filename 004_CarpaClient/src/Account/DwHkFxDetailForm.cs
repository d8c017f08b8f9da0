/*
 * Binds the detail list's controls to its action: two date labels and a grid are looked up by name
 * and kept in fields. A grid double-click and the unnamed button both open the bill through the
 * same handler, while hovering over a row goes to a separate handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls; 
using CarpaClient.Controls;

namespace CarpaClient.Account 
{
    /// <summary>
    /// 到期回款明细列表
    /// </summary>
    public class DwHkFxDetailForm : Form
    {
        #region SubControl reference
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal RFGrid grid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = this.GetControl<RFGrid>("grid");
            Galbenia.Windows.Controls.Button @__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            DwHkFxDetailAction action = ((DwHkFxDetailAction)(this.Action));
            // Double-click and the button below share doShowBill, so any change to that handler
            // affects both paths.
            this.grid.RowDoubleClick+=action.doShowBill;
            this.grid.RowMouseEnter+=action.doRowMouseEnter;
            @__button1.Click+=action.doShowBill;
        }
        #endregion

    }
}
