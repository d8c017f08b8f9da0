/*
 * Wires the single button of a range filter form to doConfirm on its BaseFilterRangeAction; the
 * button is kept in a local and no fields are stored.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;


using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient.Controls;

namespace CarpaClient.Common 
{
	public class BaseFilterRangeForm : Form 
	{
		protected override void InitializeAction()
		{
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			
			BaseFilterRangeAction __action = (BaseFilterRangeAction)this.Action;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button1).Click += new System.EventHandler(__action.doConfirm);
		}

    }
}
