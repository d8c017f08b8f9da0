/*
 * Attaches the grid's row double-click and mouse-enter, two zero-quantity toggle buttons and one
 * named button to handlers on a PTypeGiveMeLineAction; any other Action type makes the cast throw.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using SelneFen.GiveBill;

namespace CarpaClient.GiveBill
{
    public partial class PTypeGiveMeLineForm : Form
    {
        protected override void InitializeAction()
        {
            Galbenia.Windows.Controls.Button detailButton = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            this.grid.RowDoubleClick += ((PTypeGiveMeLineAction)this.Action).doShowDetail;
            this.grid.RowMouseEnter += ((PTypeGiveMeLineAction)(this.Action)).doRowMouseEnter;

            this.btnHiddenZero.Click += ((PTypeGiveMeLineAction)(this.Action)).doHiddenZeroQty;
            this.btnShowZero.Click += ((PTypeGiveMeLineAction)(this.Action)).doShowZeroQty;

            // Same handler as the grid row double-click, so doShowDetail receives either the grid
            // or this button as its sender.
            detailButton.Click += ((PTypeGiveMeLineAction)(this.Action)).doShowDetail;
        }
    }
}
