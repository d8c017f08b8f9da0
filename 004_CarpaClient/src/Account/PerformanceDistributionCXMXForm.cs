/*
 * Binds a detail form's date labels, type labels and grid to fields, then wires three handlers on
 * PerformanceDistributionCXMXAction. A grid row double-click and the first button's click both
 * call doShowBill, so a change to that method affects both paths. The second button calls
 * doShowTips.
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
	public class PerformanceDistributionCXMXForm : Galbenia.Windows.Controls.Form
	{
        /// <summary>
        /// The dates and types are read-only labels here, not editors, and get no handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.TextLabel stype;
        internal Galbenia.Windows.Controls.TextLabel etype;
        internal Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.etype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("etype");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // The cast throws if Action is not a PerformanceDistributionCXMXAction, so the form
            // and action type must stay paired.
            PerformanceDistributionCXMXAction action = (PerformanceDistributionCXMXAction)Action;
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            // This is the same handler as the row double-click. doShowBill can tell the two
            // sources apart only by its sender argument.
            button1.Click += new EventHandler(action.doShowBill);
            button2.Click += new EventHandler(action.doShowTips);
        }
	}
}
