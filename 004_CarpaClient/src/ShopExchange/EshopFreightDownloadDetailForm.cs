/*
 * Connects the freight download detail form to its action. Two buttons with generated names call
 * the query handler and the make-local-order handler.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.ShopExchange
{
	public class EshopFreightDownloadDetailForm : Form
	{
		#region designfields
		internal HiddenField list;
		internal XWGrid grid;
		#endregion

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			list = GetControl<HiddenField>("list");
			grid = GetControl<XWGrid>("grid");
			// The names are fixed strings, so GetControl must find controls with exactly these
			// names in the form's layout.
			Button button1 = GetControl<Button>("__button1");
			Button button2 = GetControl<Button>("__button2");
			EshopFreightDownloadDetailAction action = (EshopFreightDownloadDetailAction)Action;
			button1.Click += action.DoQuery;
			button2.Click += action.DoMakeLocalOrder;
		}
	}
}
