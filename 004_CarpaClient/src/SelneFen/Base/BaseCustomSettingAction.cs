/*
 * Runs the custom-setting form. It builds the form from its gaml layout and enables the
 * copy-to-all option only under a limit flag. On confirm it sends every grid row and that option
 * to the service, then shows the returned error text or a success prompt.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using CarpaClient.Base;

namespace SelneFen.Base
{
	public class BaseCustomSettingAction : PageAction<BaseCustomSettingForm, BaseCustomSettingServiceProxy>
	{

		public override void Initialize()
		{

			base.Initialize();
			// The copy-all checkbox is usable only when the limit flag is true.
			Form.checkallop.IsEnabled = CarpaClient.Limit.LIMIT_CUSTOMCOLUMN_COPYALL;
		}
		internal void doConfirm(object sender, EventArgs e)
		{
			var collections = Form.grid.SaveData();
			var insert = new HashObjectList();
			for (int i = 0; i < collections.Count; i++)
			{
				// A row that is not a HashObject is added as null, because of the as cast.
				var col = collections[i] as HashObject;
				insert.Add(col);
			}
			// SaveCustom returns error text, and a null or empty result means the save succeeded.
			// An unset checkallop counts as false.
			string ok = Service.SaveCustom(insert,Form.SaveData().GetValue<bool>("checkallop", false));
			if (!string.IsNullOrEmpty(ok))
			{
				UIUtils.CheckError(!string.IsNullOrEmpty(ok), "【系统提示】\n\n" + ok);
			}
			else
			{
				string message = "保存成功！";
				// The form closes only if the user accepts the prompt.
				MessageBox.Confirm(message, delegate(bool oks)
				{
					if (oks)
					{
						Form.DoOk();
					}
				});
			}


		}
		private void elk(bool ok)
		{
			if (ok)
			{
				Form.DoOk();
			}
		}
		public BaseCustomSettingAction(BaseCustomSettingForm form)
			: base(form)
		{
		}
		public BaseCustomSettingAction()
		{
		}

		protected override BaseCustomSettingForm CreateForm()
		{
			return GamlReader.LoadForm<BaseCustomSettingForm>(@"Base/BaseCustomSetting.gaml");
		}
	}
}
