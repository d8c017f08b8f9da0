/*
 * Fetches an employee selector and an OK button by name. It routes the OK click to
 * SelectETypeForSaleAction.doVaildata; the selector itself gets no event handler from this form.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Sale
{
	public class SelectETypeForSaleForm:Form
	{
		internal XWSelectorEdit Employee;
		internal Button btnOk;

		protected override void InitializeAction()
		{
			this.Employee = this.GetControl<XWSelectorEdit>("Employee");
			this.btnOk = this.GetControl<Button>("btnOk");
			SelectETypeForSaleAction action = (SelectETypeForSaleAction)this.Action;
            this.btnOk.Click += new System.EventHandler(action.doVaildata);
		}
	}
}
