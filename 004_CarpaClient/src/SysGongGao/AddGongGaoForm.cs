/*
 * Form for entering a notice with a user label, start date, selector, title and memo content. A
 * hotkey and a confirm button both call AddGongGaoAction.doConfirm. The values stay in the
 * controls; this class copies nothing out of them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.SysGongGao
{
	public class AddGongGaoForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label userId;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.XWSelectorEdit StypeName;
		internal Galbenia.Windows.Controls.TextEdit Title;
		internal Galbenia.Windows.Controls.MemoEdit Content;

		protected override void InitializeAction()
		{
			// The hotkey and the confirm button are locals. Subscribing the same doConfirm to both
			// means either trigger runs identical confirm logic.
			Galbenia.Windows.Controls.Hotkey confirmHotkey = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
			userId = GetControl<Galbenia.Windows.Controls.Label>("userId");
			startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			StypeName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StypeName");
			Title = GetControl<Galbenia.Windows.Controls.TextEdit>("Title");
			Content = GetControl<Galbenia.Windows.Controls.MemoEdit>("Content");
			Galbenia.Windows.Controls.Button btnConfirm = GetControl<Galbenia.Windows.Controls.Button>("__button1");

			// The cast throws if the form's Action is not an AddGongGaoAction, leaving both
			// triggers unwired.
			AddGongGaoAction action = (AddGongGaoAction)base.Action;
			confirmHotkey.Execute += action.doConfirm;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)btnConfirm).Click += action.doConfirm;
		}

		public AddGongGaoForm()
		{
		}
	}
} 
