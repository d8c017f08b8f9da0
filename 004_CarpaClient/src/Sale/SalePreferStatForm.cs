/*
 * Wires SalePreferStatForm: it fetches a title label, two date labels, the grid and printPannel
 * into fields, then hooks form Loading, grid row double-click, row mouse-enter and two local
 * buttons to SalePreferStatAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{
    public partial class SalePreferStatForm : Form
    {
        protected override void InitializeAction()
        {

            this.title = base.GetControl<Label>("title");
            this.startdate = base.GetControl<Label>("startdate");
            this.enddate = base.GetControl<Label>("enddate");
            this.grid = base.GetControl<XWGrid>("grid");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            Button __button1 = base.GetControl<Button>("__button1");
			Button __button2 = base.GetControl<Button>("__button2");

			SalePreferStatAction _action = (SalePreferStatAction)this.Action;
            this.Loading += new EventHandler(_action.doFormLoading);
            // A row double-click and a click on the second button both run doShowDetail, so either
            // path reaches the same handler.
            this.grid.RowDoubleClick += new EventHandler(_action.doShowDetail);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(_action.doRowMouseEnter);
            __button1.Click += new EventHandler(_action.DoInput);
			__button2.Click += new EventHandler(_action.doShowDetail);
        }
    }
}
