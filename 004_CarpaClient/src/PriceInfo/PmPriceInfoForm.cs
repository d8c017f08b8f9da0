/*
 * Prepares a price information form by fetching a hidden field, the grid, a print button, a spacer
 * and nine other buttons by name. Three of those buttons live only in locals; everything else goes
 * into fields. The form's Loaded event, the grid's row rendering and nine button clicks are then
 * routed to handlers on the PmPriceInfoAction. Zero-quantity display has three separate handlers,
 * one each for hide, show and toggle.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;


using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.PriceInfo 
{
	public class PmPriceInfoForm : Form 
	{
		protected override void InitializeAction()
		{
			this.DisplayZero = this.GetControl<Galbenia.Windows.Controls.HiddenField>("DisplayZero");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// The print button and the spacer are stored in fields but get no handlers in this
			// method.
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			this.btnHiddenZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnHiddenZero");
			this.btnShowZero = this.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero");
			this.btnZeroToggle = this.GetControl<Galbenia.Windows.Controls.Button>("btnZeroToggle");
			this.modifyprice = this.GetControl<Galbenia.Windows.Controls.Button>("modifyprice");
			Galbenia.Windows.Controls.Button __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			this.GeneratePriceBill = this.GetControl<Galbenia.Windows.Controls.Button>("GeneratePriceBill");
			this.btnImport = this.GetControl<Galbenia.Windows.Controls.Button>("btnImport");
			
			// RowRendering carries DataGridRowRenderingEventArgs, so doRending receives per-row
			// arguments, while every click handler takes plain EventArgs.
			PmPriceInfoAction __action = (PmPriceInfoAction)this.Action;
			// Loaded is the form's own event rather than a control's, so OnLoaded is tied to the
			// form itself.
			this.Loaded += new System.EventHandler(__action.OnLoaded);
			((Galbenia.Windows.Controls.DataGrid)this.grid).RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(__action.doRending);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button1).Click += new System.EventHandler(__action.doShaiXuan);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button2).Click += new System.EventHandler(__action.doFilterPType);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.btnHiddenZero).Click += new System.EventHandler(__action.doHiddenZeroQty);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.btnShowZero).Click += new System.EventHandler(__action.doShowZeroQty);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.btnZeroToggle).Click += new System.EventHandler(__action.btnZeroToggleClick);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.modifyprice).Click += new System.EventHandler(__action.doModifyPrice);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button3).Click += new System.EventHandler(__action.doBatchModify);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.GeneratePriceBill).Click += new System.EventHandler(__action.doGeneratePriceBill);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.btnImport).Click += new System.EventHandler(__action.doImport);
		}

        /// <summary>
        /// DisplayZero is a hidden field kept next to the hide, show and toggle buttons, readable
        /// by other assembly code through this internal field.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField DisplayZero;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnHiddenZero;
        internal Galbenia.Windows.Controls.Button btnShowZero;
        internal Galbenia.Windows.Controls.Button btnZeroToggle;
        internal Galbenia.Windows.Controls.Button modifyprice;
        internal Galbenia.Windows.Controls.Button GeneratePriceBill;
        internal Galbenia.Windows.Controls.Button btnImport;
    }
}
