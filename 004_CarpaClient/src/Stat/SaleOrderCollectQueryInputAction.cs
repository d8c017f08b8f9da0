/*
 * Handles the query-condition page for sale or purchase order summary reports. The flag parameter
 * picks sale ("0", the default) or purchase ("1"), and querytype picks the grouping. ini uses
 * these to choose the type-selector names and the title. doTypeChanged reruns ini when the
 * grouping changes. doConfirm checks the dates, normalises the values, and either returns through
 * DoOk or opens the summary report.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using CarpaServer.Stat.Proxy;
using System.Windows.Browser;
using Carpa.Silverlight;

namespace CarpaClient.Stat
{
	/// <summary>
	/// 销售或采购订单汇总表
	/// </summary>
	public class SaleOrderCollectQueryInputAction : ReportBasePager<SaleOrderCollectQueryInputForm, SaleOrderCollectQueryInputServiceProxy>
	{
		public override void Initialize()
		{
			// inputtype joins flag and querytype, so flag "1" with querytype "2" gives "12".
			// Missing keys add nothing. It is set before base.Initialize runs.
			inputtype = PageParams.GetValue("flag", string.Empty) + PageParams.GetValue("querytype", string.Empty);
			base.Initialize();
			Form.startData.Value = SysData.MothFirstDay;
			Form.endData.Value = SysData.CruDate;
			Form.stypePanel.IsVisible = SysData.IfSType;
			ini();
		}

		private void ini()
		{
			// The selector names start from defaults, and the querytype switch changes at most one
			// of them. For example, flag "1" with querytype "2" and BtypeAll off gives rsgtype
			// plus the trading-unit purchase order title.
			string str = PageParams.GetValue<string>("querytype");
			string rptpvTTName = "mfavptype";
			string rmbTTName = UserConfig.BtypeAll ? "rmbtype" : "rmgtype";
			string rmeTTName = "rmetype";
			string rmkTTName = "rmktype";
			string vchtypenum = PageParams.GetValue("flag", "0");
			if (vchtypenum == "0")
				rmbTTName = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
			string title = "";
			title = "销售订单汇总表";
			if (vchtypenum == "1")
				title = "采购订单汇总表";
			// A querytype outside "1" to "4" leaves every default in place, and the title gets no
			// prefix.
			switch (str)
			{
				case "1":
					rptpvTTName = "sfavptype";
					title = "商品" + title;
					break;
				case "2":
					if (vchtypenum == "1")
						rmbTTName = UserConfig.BtypeAll ? "rsbtype" : "rsgtype";
					else if (vchtypenum == "0")
						rmbTTName = UserConfig.BtypeAll ? "rsbtype" : "rsjtype";
					title = "往来单位" + title;
					break;
				case "3":
					rmeTTName = "rsetype";
					title = "职员" + title;
					break;
				case "4":
					rmkTTName = "rsktype";
					title = "仓库" + title;
					break;
			}
			// All four selector values are cleared, so a choice made under an earlier grouping
			// does not carry into the newly named selector.
			Form.ptype.Value = "";
			Form.ptype.TypeName = rptpvTTName;
			Form.btype.Value = "";
			Form.btype.TypeName = rmbTTName;
			Form.etype.Value = "";
			Form.etype.TypeName = rmeTTName;
			Form.ktype.Value = "";
			Form.ktype.TypeName = rmkTTName;
			Form.Title = title;
			Form.lblReport.Text = title;
		}

		/// <summary>
		/// 确定
		/// </summary>
		public void doConfirm(object sender, EventArgs e)
		{
			IHashObject data = Form.SaveData();
			// A missing start or end date shows an alert and stops the confirm.
			if (UIUtils.CheckAlert(Form.startData.Value == null || Form.endData.Value == null, "无效日期！")) return;
			var action = ObjectFactory.Create<PageAction>(typeof(SaleOrderCollectQueryAction));
			// includestop is turned from a boolean into "1" or "0" before it is passed on.
			data["includestop"] = Convert.ToBoolean(data["includestop"]) ? "1" : "0";
			data["querytype"] = PageParams["querytype"];
			data["flag"] = PageParams["flag"];
			// The values are copied into this page's PageParams, so the scheme save and the caller
			// reached through DoOk see the final conditions.
			data.CopyTo(PageParams);
			if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
			// notre is read as an int here. 1 returns through DoOk; otherwise the report opens in
			// an MDI window with the same data, and this page closes.
			if (PageParams.GetValue<int>("notre") == 1)
				Form.DoOk();
			else
			{
				data.CopyTo(action.PageParams);
				action.ExecuteMDI();
				Form.Close();
			}
		}

		public void doTypeChanged(object sender, EventArgs e)
		{
			ini();
		}

		#region 构造
		public SaleOrderCollectQueryInputAction(SaleOrderCollectQueryInputForm form)
			: base(form)
		{ }

		public SaleOrderCollectQueryInputAction()
		{ }
		#endregion

		protected override SaleOrderCollectQueryInputForm CreateForm()
		{
			return GamlReader.LoadForm<SaleOrderCollectQueryInputForm>("Stat/SaleOrderCollectQueryInput.gaml");
		}
	}
}
