/*
 * Looks up a chart, a radio button list and a drop-down by name. It then routes the list's Change
 * to doRadioButtonListChange and the drop-down's Change to doZoomChange on the form's
 * StatLoseBtypeAnsiChartAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace  CarpaClient.Stat{public  class StatLoseBtypeAnsiChartForm : Form{
	internal Galbenia.Windows.Controls.Chart chart; 
	internal Galbenia.Windows.Controls.DropDownEdit factor; 
	protected override void InitializeAction() 
	{
	    this.chart = base.GetControl<Galbenia.Windows.Controls.Chart>("chart");
	    Galbenia.Windows.Controls.RadioButtonList _radioButtonList1 = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("__radioButtonList1");
	    // This assignment must run before the Change subscription below, which goes through
	    // this.factor rather than through a local.
	    this.factor = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("factor");
	    StatLoseBtypeAnsiChartAction action = (StatLoseBtypeAnsiChartAction)this.Action;
	    _radioButtonList1.Change += new EventHandler(action.doRadioButtonListChange);
	    this.factor.Change += new EventHandler(action.doZoomChange);
	}
}
}
