/*
 * Binds a list form with layer navigation to EmployeeWldzCxListAction. Two hidden fields, three
 * labels, a grid, a ReportAction and the layer buttons are looked up by name and kept in internal
 * fields, while four unnamed buttons are kept only as locals. The form's Loading event, two grid
 * events and every button's Click are then routed to action methods. The grid's non-next-layer
 * double-click and the second unnamed button both call doShowDetail.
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
    public class EmployeeWldzCxListForm : Form
    {
        /// <summary>
        /// Hidden fields hold values without a visible control; both are internal fields, so other
        /// code in the same assembly can read or set them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField etypeid;
        internal Galbenia.Windows.Controls.HiddenField efullname;
        internal Galbenia.Windows.Controls.Label repLabel;
        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.ReportAction printGrid;
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        internal Galbenia.Windows.Controls.Button Init;
        protected override void InitializeAction()
        {
            this.etypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("etypeid");
            this.efullname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("efullname");
            this.repLabel = this.GetControl<Galbenia.Windows.Controls.Label>("repLabel");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.printGrid = this.GetControl<Galbenia.Windows.Controls.ReportAction>("printGrid");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            this.Init = this.GetControl<Galbenia.Windows.Controls.Button>("Init");
            EmployeeWldzCxListAction action=(EmployeeWldzCxListAction) this.Action;
			this.Loading += new System.EventHandler(action.doFormLoading);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			// NonNextLayerDoubleClick is subscribed here rather than RowDoubleClick, and
			// doShowDetail is also the target of the second unnamed button, so both paths share
			// one handler.
			this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
			// Each __buttonN variable is bound to exactly one action method by variable, not by
			// lookup order, so renaming a button's control means changing both its string key and
			// nothing else.
			button1.Click += new System.EventHandler(action.doGridPagerRefresh);
			button2.Click += new System.EventHandler(action.doShowDetail);
			button3.Click += new System.EventHandler(action.doShowLine);
			button4.Click += new System.EventHandler(action.doShowHint);
			// Init is the only named button given a handler in this form, and it calls doInit.
			this.Init.Click += new System.EventHandler(action.doInit);
        }
    }
}
