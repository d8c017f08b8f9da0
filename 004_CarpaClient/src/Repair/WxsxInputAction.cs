/*
 * Condition-input page for a repair report. It loads its layout from a GAML file and shows the
 * stype panel only when system data enables it. On confirm it optionally registers the default
 * scheme, collects the form data and hands it to a WxSxListBaseAction page through
 * doExecuteMdiClose.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using CarpaClient.Utils;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Repair.Proxy;
using CarpaClient.Plug;


namespace CarpaClient.Repair {
	public class WxsxInputAction : ReportBasePager<WxsxInputForm, WxsxInputServiceProxy> {
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

		public void doConfirm(object sender, EventArgs e)
		{
			// The scheme is registered before the form data is read, and only when the user config
			// asks for input to be kept.
			if (UserConfig.saveinput)
			{
			    schemeEvent.DefaultSchemeRegClick(true);
			}
			IHashObject form = Form.SaveData();
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(WxSxListBaseAction)), form, Form);
		}

		public WxsxInputAction(WxsxInputForm form)
			: base(form) {
		}

		public WxsxInputAction() {
		}

		protected override WxsxInputForm CreateForm() {
			return GamlReader.LoadForm<WxsxInputForm>("Repair/WxsxInput.gaml");
		}
	}
}
