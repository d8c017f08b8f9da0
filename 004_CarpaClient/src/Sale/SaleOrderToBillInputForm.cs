/*
 * Hooks the single button of an input form to SaleOrderToBillInputAction's confirm handler. No
 * control is kept in a field, so afterwards the button is reachable only through that
 * subscription.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Sale
{
	public class SaleOrderToBillInputForm : Galbenia.Windows.Controls.Form
	{
		protected override void InitializeAction()
		{
			Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			SaleOrderToBillInputAction action = (SaleOrderToBillInputAction)Action;
			button1.Click += action.doConfirm;
		}
	}
}
