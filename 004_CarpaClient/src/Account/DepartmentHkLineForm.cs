/*
 * Wires the department report to DepartmentHkLineAction. Grid row double-clicks and hovers go to
 * doShowDetail and doRowMouseEnter, and three unnamed buttons held in locals run doSort, doFilter
 * and doShowDetail.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.XiWa;
using Visifire.Charts;

namespace CarpaClient.Account
{
    public class DepartmentHkLineForm : Form
    {
        internal Label repLable;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            repLable = this.GetControl<Label>("repLable");
            grid = this.GetControl<XWGrid>("grid");
            Button sortButton = this.GetControl<Button>("__button1");
            Button filterButton = this.GetControl<Button>("__button2");
            // The third button shares doShowDetail with the row double-click, so both reach the
            // same detail handler.
            Button detailButton = this.GetControl<Button>("__button3");
            DepartmentHkLineAction action = (DepartmentHkLineAction)Action;

            this.grid.RowDoubleClick += action.doShowDetail;
            this.grid.RowMouseEnter += action.doRowMouseEnter;
            sortButton.Click += action.doSort;
            filterButton.Click += action.doFilter;
            detailButton.Click += action.doShowDetail;

        }
    }

}
