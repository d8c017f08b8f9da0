/*
 * Wires a pay-info selector form to PayInfoSelectorAction. Enter in the filter box and the first
 * button both call doFilter. In the grid, Enter on a row calls doEnterPress and a double-click
 * calls doRowDbClick. The second button calls doConfirm. The hidden stypeid and paytype fields and
 * the searchtype label are only stored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;

using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class PayInfoSelectorForm : Form
    {
        internal HiddenField stypeid;
        internal HiddenField paytype;
        internal Galbenia.Windows.Controls.Label searchtype;
        internal TextEdit filter;
        internal XWGrid grid;

        public PayInfoSelectorForm()
            : base()
        {
        }

        protected override void InitializeAction()
        {
            this.stypeid = this.GetControl<HiddenField>("stypeid");
            this.paytype = this.GetControl<HiddenField>("paytype");
            this.searchtype = this.GetControl<Galbenia.Windows.Controls.Label>("searchtype");
            this.filter = this.GetControl<TextEdit>("filter");
            // __button1 filters and __button2 confirms, so swapping these names in the layout
            // would swap the buttons' roles.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            // The same doFilter method serves EnterPress and Click, which compiles through an
            // overload or through the parameter types being compatible.
            EventHandler<EnterPressEventArgs> action2 = ((PayInfoSelectorAction)this.Action).doFilter;
            this.filter.EnterPress += action2;

            EventHandler action5 = ((PayInfoSelectorAction)this.Action).doFilter;
            button1.Click += action5;

            // RowEnterPress supplies CancelEventArgs, so doEnterPress gets a Cancel flag that the
            // double-click handler below does not.
            EventHandler<System.ComponentModel.CancelEventArgs> action = ((PayInfoSelectorAction)this.Action).doEnterPress;
            this.grid.RowEnterPress += action;

            EventHandler action3 = ((PayInfoSelectorAction)this.Action).doRowDbClick;
            this.grid.RowDoubleClick += action3;

            EventHandler action4 = ((PayInfoSelectorAction)this.Action).doConfirm;
            button2.Click += action4;
        }
    }
}
