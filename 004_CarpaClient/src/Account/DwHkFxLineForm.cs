/*
 * Wires the analysis line form: it finds its label, grid and four unnamed buttons by name, casts
 * the form's Action to DwHkFxLineAction and subscribes that action's handlers, so all of the
 * form's behaviour lives in the action. Row double-click and the fourth button both call
 * doShowDetail.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls; 

namespace CarpaClient.Account 
{
    /// <summary>
    /// 到期回款分析明细
    /// </summary>
    public class DwHkFxLineForm : Form
    {
        #region SubControl reference
        internal Galbenia.Windows.Controls.Label repLabel;
        internal Galbenia.Windows.Controls.XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.repLabel = this.GetControl<Galbenia.Windows.Controls.Label>("repLabel");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The buttons stay locals rather than fields, so after this method they are reachable
            // only through the handlers attached to them.
            Galbenia.Windows.Controls.Button @__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button @__button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button @__button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button @__button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            // The cast throws InvalidCastException if Action is any other type, so this form only
            // works when paired with DwHkFxLineAction.
            DwHkFxLineAction action = ((DwHkFxLineAction)(this.Action));
            this.grid.RowDoubleClick+=action.doShowDetail;
            this.grid.RowMouseEnter+=action.doRowMouseEnter;
            @__button1.Click+=action.doSort;
            @__button2.Click+=action.doFilter;
            @__button3.Click+=action.doShowHk;
            @__button4.Click+=action.doShowDetail;
        }
        #endregion

    }
}
