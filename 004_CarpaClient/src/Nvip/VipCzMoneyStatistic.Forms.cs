/*
 * Connects the statistics form's grid and three unnamed buttons to its action. A row double-click
 * and button2 both run doShowDetail, button1 runs doInput, and button3 runs doShowSummaryDetail.
 * The date label and the grid are kept as internal fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using System.Windows.Browser;

namespace CarpaClient.Nvip
{
    public class VipCzMoneyStatisticForm : Form
    {
        internal Galbenia.Windows.Controls.Label querydate;
        internal XWGrid grid;

        public VipCzMoneyStatisticForm()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            querydate = this.GetControl<Galbenia.Windows.Controls.Label>("querydate");
            grid = this.GetControl<XWGrid>("grid");
            // The buttons are fetched in the order 3, 1, 2, which does not matter because handlers
            // are attached by variable below.
            var button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            var button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            
            

            VipCzMoneyStatisticAction action = (VipCzMoneyStatisticAction)this.Action;

            // A row double-click and button2 share one handler, so any change to doShowDetail
            // affects both ways into it.
            grid.RowDoubleClick += action.doShowDetail;
            button1.Click += action.doInput;
            button2.Click += action.doShowDetail;
            button3.Click += action.doShowSummaryDetail;


        }
    }
}
