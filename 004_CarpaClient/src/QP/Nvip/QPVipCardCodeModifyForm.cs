/*
 * Connects the card-code modification form to its action. InitializeAction looks up the old-code
 * text box and two buttons by name, then sends the read-card click and the confirm click to
 * handlers on the form's action object.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.QP.Nvip
{
	public class QPVipCardCodeModifyForm : Form
	{
		#region designfields
		internal TextEdit oldcardcode;
		internal Button ReadCard;
		internal Button btnOk;
		#endregion

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			oldcardcode = GetControl<TextEdit>("oldcardcode");
			ReadCard = GetControl<Button>("ReadCard");
			btnOk = GetControl<Button>("btnOk");
			// The cast throws InvalidCastException if this form is paired with any other action
			// type.
			QPVipCardCodeModifyAction action = (QPVipCardCodeModifyAction)Action;
			ReadCard.Click += action.doReadVipCard;
			btnOk.Click += action.doConfirm;
		}
	}
}
