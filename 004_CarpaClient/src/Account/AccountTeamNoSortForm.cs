/*
 * Fetches three radio buttons and a confirm button by name into internal fields, then sends the
 * button's click to the doConfirm method of the form's AccountTeamNoSortAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient;
using Galbenia.Windows.Controls;
using Carpa;
using CommonAttribute;

namespace CarpaClient.Account
{
	public class AccountTeamNoSortForm : Form 	{
		internal RadioButton rad0;
		internal RadioButton rad1;
		internal RadioButton rad2;
		internal Button btnOk;
		protected override void InitializeAction()
		{
			this.rad0 = base.GetControl<RadioButton>("rad0");
			this.rad1 = base.GetControl<RadioButton>("rad1");
			this.rad2 = base.GetControl<RadioButton>("rad2");
			this.btnOk = base.GetControl<Button>("btnOk");
			// The cast throws if Action is another type. It runs after the lookups, so the handler
			// attaches to a button that has already been fetched.
			var ac = (AccountTeamNoSortAction)this.Action;
			this.btnOk.Click += new EventHandler(ac.doConfirm);
		}
	}
}
