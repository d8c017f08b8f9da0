/*
 * Detail form that fetches four TextLabels and an RFGrid by name and binds grid and button events
 * to AllotDistQueryDetailAction. Double-clicking a grid row and clicking __button2 both run
 * doShowBill, while __button1 runs doSort. The mouse-enter and after-bind grid events each go to
 * their own handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Stock
{
    public class AllotDistQueryDetailForm : Form
    {
		internal TextLabel startTime;
		internal TextLabel endTime;
		internal TextLabel Outstock;
		internal TextLabel Instock;
		internal RFGrid grid;

		protected override void InitializeAction()
		{
			startTime = GetControl<TextLabel>("startTime");
			endTime = GetControl<TextLabel>("endTime");
			Outstock = GetControl<TextLabel>("Outstock");
			Instock = GetControl<TextLabel>("Instock");
			grid = GetControl<RFGrid>("grid");
			Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
			AllotDistQueryDetailAction action = (AllotDistQueryDetailAction)this.Action;
            // Method-group conversion binds the same handler as the explicit EventHandler wrapping
            // used for button2.
            grid.RowDoubleClick += action.doShowBill;
			grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			grid.AfterDataBind += new EventHandler(action.doAfterDataBind);			
			button1.Click += new System.EventHandler(action.doSort);
			button2.Click += new System.EventHandler(action.doShowBill);
		}

	}
}
