/*
 * Fetches a filter form's bill type drop-down into a field and casts the form's action to
 * VipConsumeMxFilterAction, with no events wired.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;


using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.Nvip 
{
	public class VipConsumeMxFilterForm : Form 
	{
		protected override void InitializeAction()
		{
			this.billtype = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("billtype");
			
			VipConsumeMxFilterAction __action = (VipConsumeMxFilterAction)this.Action;
		}

        internal Galbenia.Windows.Controls.DropDownEdit billtype;
    }
}
