/*
 * Connects a grid editing form to PTypeDbmSetAction. Two hidden fields, a selector edit, the grid,
 * a spacer, the layer buttons and a modify button go into internal fields, while four unnamed
 * buttons stay local. The selector's Change event, two grid events and five button clicks are then
 * routed to the action, so a Change on btypeFullName runs doChangeBType.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.PriceProtect
{
    public class PTypeDbmSetForm : Form
    {
        /// <summary>
        /// btypeid and mqx are hidden fields with no events attached; they are exposed only through
        /// these internal fields.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField btypeid;
        internal Galbenia.Windows.Controls.HiddenField mqx;
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        internal Galbenia.Windows.Controls.Button btnModify;
        protected override void InitializeAction()
        {
            this.btypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("btypeid");
            this.mqx = this.GetControl<Galbenia.Windows.Controls.HiddenField>("mqx");
            this.btypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            // The unnamed buttons are looked up interleaved with btnModify, but each binding below
            // goes through its variable, so lookup order does not change which method a click
            // runs.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnModify = this.GetControl<Galbenia.Windows.Controls.Button>("btnModify");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            PTypeDbmSetAction action=(PTypeDbmSetAction) this.Action;
			// Change on the selector edit is the only event here that is neither a grid event nor
			// a button click.
			this.btypeFullName.Change += new System.EventHandler(action.doChangeBType);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doMouseEnter);
			// Row double-click goes to doRowDoubleClick, separate from btnModify's doModify.
			this.grid.RowDoubleClick += new System.EventHandler(action.doRowDoubleClick);
			button1.Click += new System.EventHandler(action.doFilter);
			this.btnModify.Click += new System.EventHandler(action.doModify);
			button2.Click += new System.EventHandler(action.doCopy);
			button3.Click += new System.EventHandler(action.doClear);
			button4.Click += new System.EventHandler(action.doLine);
        }
    }
}
