/*
 * Wires the form's Loading event, the grid's row double-click and mouse-enter, and two buttons to
 * handlers on the form's Action. Every subscription casts Action to IncExpLineBaseAction, so any
 * other Action type makes the cast throw InvalidCastException.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public partial class IncExpLineBaseForm : Form
    {
        protected override void InitializeAction()
        {
            Galbenia.Windows.Controls.Button queryButton = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            this.Loading += ((IncExpLineBaseAction)this.Action).DoLoading;
            this.grid.RowDoubleClick += ((IncExpLineBaseAction)this.Action).doShowDetail;
            this.grid.RowMouseEnter += ((IncExpLineBaseAction)this.Action).doRowMouseEnter;
            queryButton.Click += ((IncExpLineBaseAction)this.Action).doQueryCond;
            // Same handler as the grid row double-click, so doShowDetail is reached from either
            // gesture.
            this.btnMx.Click += ((IncExpLineBaseAction)this.Action).doShowDetail;
        }
    }
}
