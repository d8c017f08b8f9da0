/*
 * Drives the cash daily report page. Initialize sets export and print permissions on the grid and
 * acReport from Limit flags. doFilter opens the input page modally with notre set to 1. When that
 * page reports Ok, its QueryData reloads this form at its current Url.
 */
using System;
using CarpaServer.Teller.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using CarpaClient.Plug;

namespace CarpaClient.Teller
{
	/// <summary>
	/// 现金日报查询代理类.
	/// </summary>
	public class TEMoneyDailyReportAction : PageAction<TEMoneyDailyReportForm, TEMoneyDailyReportServiceProxy>
	{

		/// <summary>
		/// 初始化输入操作
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			// The grid's export and acReport's export share one permission flag, while printing
			// uses a separate flag.
			this.Form.grid.AllowExport = Limit.LIMIT_TELLER_DAILYCASHREPORT_EXPROT;
			this.Form.acReport.AllowExport = Limit.LIMIT_TELLER_DAILYCASHREPORT_EXPROT;
			this.Form.acReport.AllowPrint = Limit.LIMIT_TELLER_DAILYCASHREPORT_PRINT;
		}

		internal void doFilter(object sender, System.EventArgs e)
		{
			var hobj = new HashObject();
			hobj["notre"] = 1;
			PageAction action = ObjectFactory.Create<PageAction>(typeof(TEMoneyDailyReportInputAction));
			action.PageParams = hobj;
			action.ExecuteModal();
			// On Ok the cast to TEMoneyDailyReportInputAction reads its QueryData, which becomes
			// the refresh parameters.
			action.Form.Ok += (sender1, e1) => {
				IHashObject para = (action as TEMoneyDailyReportInputAction).QueryData;
				this.Form.Refresh(this.Form.Url, para);
			};
		}
		
		/// <summary>
		/// 构建一个UIAction代理类.
		/// </summary>
		/// <param name="form">现金日报界面.</param>
		public TEMoneyDailyReportAction(TEMoneyDailyReportForm form) : base(form)
		{
		}

		/// <summary>
		/// 构建一个空的UIAction代理类.
		/// </summary>
		public TEMoneyDailyReportAction()
		{
		}

		/// <summary>
		/// 创建界面.
		/// </summary>
		/// <returns>界面实例.</returns>
		protected override TEMoneyDailyReportForm CreateForm()
		{
			return GamlReader.LoadForm<TEMoneyDailyReportForm>("Teller/TEMoneyDailyReport.gaml");
		}
	}
}
