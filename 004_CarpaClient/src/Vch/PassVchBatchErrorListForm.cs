/*
 * Error list dialog for a batch voucher pass. The grid holds the entries, and the only wired event
 * sends the confirm click to PassVchBatchErrorListAction.doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch
{
	public class PassVchBatchErrorListForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.Button btnConfirm;

		protected override void InitializeAction()
		{
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			btnConfirm = GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");

			// The cast throws if Action is any other type.
			PassVchBatchErrorListAction action = (PassVchBatchErrorListAction)base.Action;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)btnConfirm).Click += action.doConfirm;
		}

		public PassVchBatchErrorListForm()
		{
		}
	}
} 
