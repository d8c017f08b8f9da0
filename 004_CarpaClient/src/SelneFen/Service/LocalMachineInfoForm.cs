/*
 * Fetches seven named panels and labels into fields, then hands the form's Loaded event and the
 * Click of both Driver labels to LocalMachineInfoAction. Driver1 and Driver2 share doDownLoad, so
 * a click on either label ends in the same method.
 */
using System;
using CarpaClient.Service;
namespace SelneFen.Service
{
	public class LocalMachineInfoForm :   Galbenia.Windows.Controls.Form
	{
	    internal  Galbenia.Windows.Controls.VPanel LL;
	    internal  Galbenia.Windows.Controls.Label Driver1;
	    internal  Galbenia.Windows.Controls.VPanel LS;
	    internal  Galbenia.Windows.Controls.Label Driver2;
	    internal  Galbenia.Windows.Controls.Label Hint;
	    internal  Galbenia.Windows.Controls.TextLabel MAC;
	    internal  Galbenia.Windows.Controls.TextLabel Disk;
	protected override void InitializeAction()
	{
		this.LL = base.GetControl<Galbenia.Windows.Controls.VPanel>("LL");
		this.Driver1 = base.GetControl<Galbenia.Windows.Controls.Label>("Driver1");
		this.LS = base.GetControl<Galbenia.Windows.Controls.VPanel>("LS");
		this.Driver2 = base.GetControl<Galbenia.Windows.Controls.Label>("Driver2");
		this.Hint = base.GetControl<Galbenia.Windows.Controls.Label>("Hint");
		this.MAC = base.GetControl<Galbenia.Windows.Controls.TextLabel>("MAC");
		this.Disk = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Disk");
		
		LocalMachineInfoAction action = (LocalMachineInfoAction)this.Action;
		// Loaded is subscribed on the form itself rather than on a child control, so doFormLoaded
		// is tied to this form's own load.
		this.Loaded += action.doFormLoaded;
		Driver1.Click += action.doDownLoad;
		Driver2.Click += action.doDownLoad;
	}
	}
}
