/*
 * Prepares a detail query form by fetching two labels, two text labels and the grid by name. A
 * grid row double-click and the single button's click are both sent to the same doShowBill
 * handler, so either gesture runs identical code.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;


using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.Account 
{
	public class queryPerformanceDistributiondetailForm : Form 
	{
		protected override void InitializeAction()
		{
			this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
			this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
			this.etype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("etype");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			
			// The cast throws InvalidCastException unless the form's action is a
			// queryPerformanceDistributiondetailAction, so the form and its action class must be
			// paired.
			queryPerformanceDistributiondetailAction __action = (queryPerformanceDistributiondetailAction)this.Action;
			((Galbenia.Windows.Controls.DataGrid)this.grid).RowDoubleClick += new System.EventHandler(__action.doShowBill);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button1).Click += new System.EventHandler(__action.doShowBill);
		}

        internal Galbenia.Windows.Controls.Label startdate;
        internal Galbenia.Windows.Controls.Label enddate;
        internal Galbenia.Windows.Controls.TextLabel stype;
        internal Galbenia.Windows.Controls.TextLabel etype;
        internal Galbenia.Windows.Controls.XWGrid grid;
    }
}
