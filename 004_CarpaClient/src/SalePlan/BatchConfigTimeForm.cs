/*
 * Dialog with week, month and season-named radio buttons whose only wired event sends the OK click
 * to BatchConfigTimeAction.doConfirm. The radio buttons are kept as internal fields and get no
 * handlers here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.SalePlan
{
	public class BatchConfigTimeForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.RadioButton week;
		internal Galbenia.Windows.Controls.RadioButton month;
		internal Galbenia.Windows.Controls.RadioButton seasion;
		internal Galbenia.Windows.Controls.Button btnOk;

		protected override void InitializeAction()
		{
			week = GetControl<Galbenia.Windows.Controls.RadioButton>("week");
			month = GetControl<Galbenia.Windows.Controls.RadioButton>("month");
			seasion = GetControl<Galbenia.Windows.Controls.RadioButton>("seasion");
			btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");

			// If this cast fails it throws before the OK button gets its handler.
			BatchConfigTimeAction action = (BatchConfigTimeAction)base.Action;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)btnOk).Click += action.doConfirm;
		}

		public BatchConfigTimeForm()
		{
		}
	}
} 
