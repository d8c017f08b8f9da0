/*
 * Manages a list of plans shown in the form's grid. Add and edit open an AutoBackUpDataAction page
 * modally through ObjectFactory, passing bflag 0 for a new record or 1 for an edit. After that
 * page finishes, the grid is reloaded from the service's NGetPlan. Delete sends the selected row's
 * jobid to NDelPlan and removes the row from the grid only when the service reports success.
 */
using SelneFen.Tray;
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Tray.Proxy;
using Carpa.Net;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;
using System.Collections;

namespace CarpaClient.Tray
{
	public class AutoBackUpAction : PageAction<AutoBackUpForm, AutoBackUpServiceProxy>
	{
		public AutoBackUpAction(AutoBackUpForm form) : base(form)
		{
		}
		public AutoBackUpAction()
		{
		}
		protected override AutoBackUpForm CreateForm()
		{
			return GamlReader.LoadForm<AutoBackUpForm>("Tray/AutoBackUp.gaml");
		}
		public override void Initialize()
		{
			base.Initialize();
		}
		public void DoCancel(object sender, EventArgs e)
		{
			this.Form.Close();
		}
		public void DoAdd(object sender, EventArgs e)
		{
			PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(AutoBackUpDataAction), new object[0]);
			// bflag 0 marks a new record for the data page. The suggested plan_name is a fixed
			// prefix followed by today's date in yyyy-MM-dd form.
			pageAction.PageParams["bflag"] = 0;
			pageAction.PageParams["plan_name"] = "QuavoZa 维护计划_" + DateTime.Now.ToString("yyyy-MM-dd");
			pageAction.ExecuteModal();
			// The grid is refilled from NGetPlan whenever the data form raises Ok.
			pageAction.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e2)
			{
				((DataGrid)this.Form.grid).DataSource = this.Service.NGetPlan();
			};
		}
		public void DoModfly(object sender, EventArgs e)
		{
			IHashObject IHashObject = ((DataGrid)this.Form.grid).SelectedRowData;
			// If no row is selected, the method does nothing.
			if (IHashObject != null)
			{
				PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(AutoBackUpDataAction), new object[0]);
				// The selected row's fields are copied into PageParams so the data page opens with
				// the existing values. bflag is set after the copy, so it overrides any bflag
				// column the row has.
				IHashObject.CopyTo(((System.Collections.Generic.IDictionary<string,object>)pageAction.PageParams));
				pageAction.PageParams["bflag"] = 1;
				pageAction.ExecuteModal();
				Form planForm = pageAction.Form;
				// The refresh is tied to Closed rather than Ok, so it runs however the form is
				// closed.
				planForm.Closed += delegate(object sender1, EventArgs e1)
				{
					((DataGrid)this.Form.grid).DataSource = base.Service.NGetPlan();
				};
			}
		}
		public void DoDel(object sender, EventArgs e)
		{
			IHashObject IHashObject = ((DataGrid)this.Form.grid).SelectedRowData;
			if (IHashObject != null)
			{
				AutoBackUpServiceProxy service = base.Service;
				string value = IHashObject.GetValue<string>("jobid");
				// NDelPlan reports through a callback. On failure only a message is shown and the
				// grid is left as it was. On success the row is removed once the user dismisses
				// the message.
				service.NDelPlan(value, delegate(bool result)
				{
					if (!result)
					{
						MessageBox.Show("删除失败！", delegate
						{
						});
					}
					else
					{
						MessageBox.Show("删除成功！", delegate
						{
							((DataGrid)this.Form.grid).DeleteSelectedRow();
						});
					}
				});
			}
		}
	}
}
