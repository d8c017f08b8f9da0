/*
 * Wires a grid form to PTypeJsCxLineAction, routing form Loading, grid row double-click and mouse
 * enter, and two unnamed buttons to the action.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Account
{
    public class PTypeJsCxLineForm : Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            PTypeJsCxLineAction action=(PTypeJsCxLineAction) this.Action;
			// doFormLoading only receives Loading events raised after this subscription.
			this.Loading += new System.EventHandler(action.doFormLoading);
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowDetail);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			button1.Click += new System.EventHandler(action.doFilter);
			// The second unnamed button and grid double-click both call doShowDetail, so either
			// path runs the same handler.
			button2.Click += new System.EventHandler(action.doShowDetail);
        }
    }
}
