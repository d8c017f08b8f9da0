/*
 * Looks up the named hint label, grid and three unnamed buttons on the form and routes their user
 * events to handlers on the form's action object. Double-clicking a grid row and pressing the
 * third button both call the same detail handler, so the two paths lead to the same result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Account
{
    // 表单类：DepYfCxDwLine
	public class DepYfCxDwLineForm : Form
	{
        internal global::Galbenia.Windows.Controls.Label hint;

        internal global::Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
			this.hint = this.GetControl<global::Galbenia.Windows.Controls.Label>("hint");
			this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			global::Galbenia.Windows.Controls.Button btn__button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			global::Galbenia.Windows.Controls.Button btn__button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
			global::Galbenia.Windows.Controls.Button btn__button3 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
            // The cast fails if the action object is of another type, and then no handler gets
            // attached.
            DepYfCxDwLineAction action = (DepYfCxDwLineAction)this.Action;
            this.grid.RowDoubleClick += action.doShowDetail;
            this.grid.RowMouseEnter += action.doRowMouseEnter;
            btn__button1.Click += action.doConfig;
            btn__button2.Click += action.doFilter;
            btn__button3.Click += action.doShowDetail;
        }
	}
}
