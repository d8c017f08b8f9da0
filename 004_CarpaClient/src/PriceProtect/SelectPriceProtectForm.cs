/*
 * Prepares a selection form: three hidden fields and the grid are stored, while a multi-select
 * column and two buttons are fetched into locals. Events go to the SelectPriceProtectAction: a row
 * double-click and the first button both call doView, a change in the multi-select column calls
 * doCheckBox, and the second button calls doConfirm.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;


using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using SelneFen.PriceProtect;

namespace CarpaClient.PriceProtect 
{
	public class SelectPriceProtectForm : Form 
	{
		protected override void InitializeAction()
		{
			this.billdate = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billdate");
			this.BtypeId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BtypeId");
			this.BfullName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BfullName");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			// Grid columns are fetched through the same GetControl lookup as ordinary controls,
			// using the name string exactly as it stands.
			Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			
			// The column is cast to Column to reach its Change event, whose ColumnChangeEventArgs
			// are passed to doCheckBox.
			SelectPriceProtectAction __action = (SelectPriceProtectAction)this.Action;
			((Galbenia.Windows.Controls.DataGrid)this.grid).RowDoubleClick += new System.EventHandler(__action.doView);
			((Galbenia.Windows.Controls.Column)__卍grid卍multiSelectColumn1).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doCheckBox);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button1).Click += new System.EventHandler(__action.doView);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button2).Click += new System.EventHandler(__action.doConfirm);
		}

        internal Galbenia.Windows.Controls.HiddenField billdate;
        internal Galbenia.Windows.Controls.HiddenField BtypeId;
        internal Galbenia.Windows.Controls.HiddenField BfullName;
        internal Galbenia.Windows.Controls.XWGrid grid;
    }
}
