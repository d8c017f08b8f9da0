/*
 * Fetches a hint label, a grid and three buttons by name and routes their events to
 * DepYsCxDwLineAction. A row double-click and __button3 both call doShowDetail, while __button1
 * and __button2 lead to doConfig and doFilter. RowMouseEnter lets the action react as the pointer
 * moves over rows.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;


namespace CarpaClient.Account
{
    public class DepYsCxDwLineForm : Form
    {
        internal Label hint;
        internal XWGrid grid;

        public DepYsCxDwLineForm()
        {
        }

        protected override void InitializeAction()
        {
            this.hint = this.GetControl<Label>("hint");
            this.grid = this.GetControl<XWGrid>("grid");

            Button __button1 = this.GetControl<Button>("__button1");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");

            // Every control is fetched before this point because the subscriptions below
            // dereference grid and the button locals.
            DepYsCxDwLineAction action = (DepYsCxDwLineAction)this.Action;
            this.grid.RowDoubleClick += new EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button1.Click += new EventHandler(action.doConfig);
            __button2.Click += new EventHandler(action.doFilter);
            __button3.Click += new EventHandler(action.doShowDetail);
        }
    }
}
