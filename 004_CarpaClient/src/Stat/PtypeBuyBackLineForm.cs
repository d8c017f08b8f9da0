/*
 * Wires a unit drop-down and a grid to the action, and fetches two date labels for the form. A row
 * double-click and the unnamed button both call doShowDetail, so both open the same detail path.
 * Changing the unit calls doonchange.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.Utils;
namespace CarpaClient.Stat
{
    public class PtypeBuyBackLineForm : Form
    {
         #region 布局
        internal Label startdate;
        internal Label enddate;
        internal DropDownEdit unit;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            startdate = this.GetControl<Label>("startdate");
            enddate = this.GetControl<Label>("enddate");
            unit = this.GetControl<DropDownEdit>("unit");
            grid = this.GetControl<XWGrid>("grid");
            // The button is held only in a local because nothing else in the form refers to it
            // once its click handler is attached.
            Button __button1 = this.GetControl<Button>("__button1");
            PtypeBuyBackLineAction action = (PtypeBuyBackLineAction)this.Action;

            #region 事件挂钩
            unit.Change += new EventHandler(action.doonchange);
            grid.RowDoubleClick += new EventHandler(action.doShowDetail);
            grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button1.Click += new EventHandler(action.doShowDetail);
            #endregion
        }
        #endregion

         public PtypeBuyBackLineForm()
        {
        }
    }
}
