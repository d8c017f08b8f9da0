/*
 * Saves column customisation for one bill type through the service, passing along the
 * UseAllOperator checkbox state, and reports success or failure. On success the dialog closes
 * through DoOk. The bill type comes from the billtype page parameter and defaults to 0 when it is
 * absent.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
namespace CarpaClient.Common {
	public class BillColumnDIYConfigAction : PageAction<BillColumnDIYConfigForm, CarpaServer.Common.Proxy.BillColumnDIYConfigServiceProxy> {
		
		public override void Initialize()
		{
			base.Initialize ();
		}
		
		internal void doConfirm(object sender, EventArgs e)
		{
			var savedata = this.Form.grid.SaveData();
			IList saveable_data = new HashObjectList();
			foreach(IHashObject data in savedata)
			{
				// Rows that are still visible and have no modified column name are left out, so
				// only hidden or renamed columns are sent. A missing isvisible value counts as
				// visible.
				if(data.GetValue("isvisible", true) && string.IsNullOrEmpty(data.GetValue("modifiedcolumnname", "")))
				{
					continue;
				}
				saveable_data.Add(data);
			}
			this.Service.SaveConfig(this.PageParams.GetValue("billtype", 0), this.Form.UseAllOperator.IsChecked, saveable_data
			, delegate(bool result){
				if(result)
				{
					MessageBox.Show("保存设置成功！");
					this.Form.DoOk();
				}
				else
				{
					MessageBox.Show("保存设置失败，请重试！");
				}
			});
		}
		
		public BillColumnDIYConfigAction(BillColumnDIYConfigForm form) : base(form)
		{
		}
		
		public BillColumnDIYConfigAction()
		{
		}
		
		protected override BillColumnDIYConfigForm CreateForm()
		{
			return GamlReader.LoadForm<BillColumnDIYConfigForm>("Common/BillColumnDIYConfig.gaml");
		}
	}
}
