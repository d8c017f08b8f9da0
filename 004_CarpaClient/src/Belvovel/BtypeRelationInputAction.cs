/*
 * Collects query conditions for the customer mapping page. doConfirm saves the form values and can
 * store them as the default scheme. When opened with notre 1 it only raises the form's Ok;
 * otherwise it opens BtypeRelationAction with the values through doExecuteMdiClose.
 */
using System;
using System.Data;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer;
using CarpaServer.Belvovel;
using CarpaServer.Belvovel.Proxy;

namespace CarpaClient.Belvovel
{
	/// <summary>
	/// 客户点对应关系建立
	/// </summary>
	[XiWaPlugin]
	public class BtypeRelationInputAction : ReportBasePager<BtypeRelationInputForm,BtypeRelationInputServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}
			
		internal void doConfirm(object sender, EventArgs e)
		{
			IHashObject hashObj = Form.SaveData(false, true);
			if (UserConfig.saveinput)
				schemeEvent.DefaultSchemeRegClick(true);
			// notre 1 means a caller is waiting for Ok and will read the values itself.
			if (PageParams.GetValue<int>("notre") ==1)
			{
				Form.DoOk();
			}
			else
			{
				new ActionFormEvent().doExecuteMdiClose(ObjFty.New<BtypeRelationAction>(), hashObj, Form);
			}
		}
		
		#region BasePager Members

		public BtypeRelationInputAction(BtypeRelationInputForm form)
			: base(form)
		{
		}
		
		public BtypeRelationInputAction()
		{
		}

		protected override BtypeRelationInputForm CreateForm()
		{
			return GamlReader.LoadForm<BtypeRelationInputForm>("Belvovel/BtypeRelationInput.gaml");
		}
		#endregion
	}
}
