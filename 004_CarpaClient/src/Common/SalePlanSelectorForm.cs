/*
 * Wires a sale-plan selector to SalePlanSelectorAction: btnFilter calls doFilter, a row
 * double-click on Grid calls doRowDoubleClick, and btnSelect calls doSelectClick. This form
 * attaches no EnterPress handler to the filter box.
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
    public class SalePlanSelectorForm : Form
    {
        internal TextEdit filter;
        internal Galbenia.Windows.Controls.Button btnFilter;
        internal XWGrid Grid;
        internal Galbenia.Windows.Controls.Button btnSelect;

        public SalePlanSelectorForm()
            : base()
        {
        }

        protected override void InitializeAction()
        {
            this.filter = this.GetControl<TextEdit>("filter");
            this.btnFilter = this.GetControl<Galbenia.Windows.Controls.Button>("btnFilter");
            // The field is Grid with a capital G, matching the exact string passed to GetControl.
            this.Grid = this.GetControl<XWGrid>("Grid");
            this.btnSelect = this.GetControl<Galbenia.Windows.Controls.Button>("btnSelect");

            EventHandler action = ((SalePlanSelectorAction)this.Action).doFilter;
            this.btnFilter.Click += action;

            EventHandler action2 = ((SalePlanSelectorAction)this.Action).doRowDoubleClick;
            this.Grid.RowDoubleClick += action2;

            // Selecting is reachable both from btnSelect and from a row double-click, through two
            // different action methods.
            EventHandler action3 = ((SalePlanSelectorAction)this.Action).doSelectClick;
            this.btnSelect.Click += action3;
        }
    }
}
