/*
 * Binds a filter form to its action by casting Action to VipConsumeFilterAction; no controls are
 * looked up and no events are wired.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;


using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.Nvip 
{
	public class VipConsumeFilterForm : Form 
	{
		protected override void InitializeAction()
		{
			VipConsumeFilterAction __action = (VipConsumeFilterAction)this.Action;
		}

    }
}
