using System;
using CarpaServer.Teller.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Teller
{
	/// <summary>
	/// 现金汇总表查询代理类: the report that TEMoneySummaryReportInputAction opens with its query
	/// data; its filter button opens that input again and shows the report with the new query.
	/// </summary>
	public class TEMoneySummaryReportAction : PageAction<TEMoneySummaryReportForm, TEMoneySummaryReportServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			this.Form.grid.AllowExport = Limit.LIMIT_TELLER_CASHSUMMARYTABLE_EXPORT;
			this.Form.acReport.AllowExport = Limit.LIMIT_TELLER_CASHSUMMARYTABLE_EXPORT;
			this.Form.acReport.AllowPrint = Limit.LIMIT_TELLER_CASHSUMMARYTABLE_PRINT;
		}

		internal void doFilter(object sender, System.EventArgs e)
		{
			IHashObject pageParams = new HashObject();
			pageParams["notre"] = 1;
			PageAction action = ObjectFactory.Create<PageAction>(typeof(TEMoneySummaryReportInputAction));
			action.PageParams = pageParams;
			action.ExecuteModal();
			action.Form.Ok += (sender1, e1) =>
			{
				IHashObject para = (action as TEMoneySummaryReportInputAction).QueryData;
				this.Form.Refresh(this.Form.Url, para);
			};
		}

		public TEMoneySummaryReportAction(TEMoneySummaryReportForm form) : base(form)
		{
		}

		public TEMoneySummaryReportAction()
		{
		}

		protected override TEMoneySummaryReportForm CreateForm()
		{
			return GamlReader.LoadForm<TEMoneySummaryReportForm>("Teller/TEMoneySummaryReport.gaml");
		}
	}
}
