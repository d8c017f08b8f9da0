/*
 * Loads the column-configuration form from a GAML layout and, on save, passes the form grid's
 * whole data source to the service, showing a message only when the service reports success.
 */
using System;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
	public class CustomColumnConfigAction :PageAction<CustomColumnConfigForm,CustomColumnConfigServiceProxy>
	{
		public CustomColumnConfigAction(CustomColumnConfigForm form)
			: base(form)
		{
		}

		public CustomColumnConfigAction()
		{
		}

		public override void Initialize()
		{
			base.Initialize();
		}

		public void doSave(object sender, EventArgs e)
		{
			var vs = this.Form.Grid.DataSource;
			// The callback does nothing when the result is false, so a failed save is silent here.
			this.Service.saveConfig(vs, new Carpa.Net.WebServiceSucceedEventHandler<bool>(success => { if (success) { MessageBox.Show("保存成功！\n重新进入系统即可生效！"); } }));
		}

		protected override CustomColumnConfigForm CreateForm()
		{
			// The layout path is resolved by GamlReader.
			return GamlReader.LoadForm<CustomColumnConfigForm>("Vch/CustomColumnConfig.gaml");
		}
	}
}
