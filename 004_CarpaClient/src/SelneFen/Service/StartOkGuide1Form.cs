/*
 * Resolves one button, btnUserConfig, and sends its Click to StartOkGuide1Action.doUserConfig;
 * nothing else on the form is wired.
 */
using CarpaClient.Service;
using System;
namespace SelneFen.Service
{
	public class StartOkGuide1Form :   Galbenia.Windows.Controls.Form
	{
	    internal  Galbenia.Windows.Controls.Button btnUserConfig;
	protected override void InitializeAction()
	{
		this.btnUserConfig = base.GetControl<Galbenia.Windows.Controls.Button>("btnUserConfig");
		
		StartOkGuide1Action action = (StartOkGuide1Action)this.Action;
		btnUserConfig.Click += action.doUserConfig;
	}
	}
}
