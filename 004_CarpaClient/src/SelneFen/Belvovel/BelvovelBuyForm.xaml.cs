/*
 * Binds the buy form's controls to a BelvovelBuyAction. InitializeAction looks up two labels and
 * two grids by name and stores them in the fields declared in the other part of this partial
 * class. It then subscribes the action's handlers to grid events and to four button clicks. The
 * fields are filled before any event wiring because the grid subscriptions read them.
 */
using CarpaClient.Belvovel;
using System;
using System.Windows.Controls;
using SelneFen.Belvovel;
using Galbenia.Windows.Controls;
using SelneFen.Utils;

namespace SelneFen.Belvovel
{
    public partial class BelvovelBuyForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.grid2 = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid2");
            // The cast throws InvalidCastException if Action holds any other action type, so this
            // form works only with a BelvovelBuyAction.
            BelvovelBuyAction __action = (BelvovelBuyAction)Action;
            this.grid.SelectionChanged += new EventHandler(__action.DoSelectChange);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button1").Click += new EventHandler(__action.doQuery);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button2").Click += new EventHandler(__action.doDownLoadBuy);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button3").Click += new EventHandler(__action.doDownLoadBuyCondition);
            this.GetControl<Galbenia.Windows.Controls.Button>("__button4").Click += new EventHandler(__action.doCreateBuy);
            this.grid2.SummaryLoaded += new EventHandler(__action.doSummaryLoaded);
        }
    }
}
