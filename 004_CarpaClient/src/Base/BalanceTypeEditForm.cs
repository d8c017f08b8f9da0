/*
 * Connects a balance type edit form to a BalanceTypeEditAction: three hidden values and the code,
 * name and type inputs are fetched by name, then doLoad runs on Loaded and Submit runs on btnOk.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using CarpaClient.Common;

namespace CarpaClient.Base
{
    public class BalanceTypeEditForm : Form
    {
		internal HiddenField btid;
		internal HiddenField edittype;
		internal HiddenField isuse;
		internal TextEdit usercode;
		internal TextEdit fullname;
		internal XWSelectorEdit atypeid;
		internal Button btnOk;

		public BalanceTypeEditForm()
		{
		}

		protected override void InitializeAction()
		{
			btid = GetControl<HiddenField>("btid");
			edittype = GetControl<HiddenField>("edittype");
			isuse = GetControl<HiddenField>("isuse");
			usercode = GetControl<TextEdit>("usercode");
			fullname = GetControl<TextEdit>("fullname");
			atypeid = GetControl<XWSelectorEdit>("atypeid");
			btnOk = GetControl<Button>("btnOk");

			var action = (BalanceTypeEditAction)base.Action;
			// Loaded is subscribed only after every field is assigned, so doLoad finds the fields
			// already set when the form loads.
			Loaded += action.doLoad;
			btnOk.Click += action.Submit;
		}
    }
}
