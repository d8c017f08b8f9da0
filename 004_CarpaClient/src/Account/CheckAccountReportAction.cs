/*
 * 页面动作 CarpaClient.Account.CheckAccountReportAction
 * 对账报表
 */
namespace CarpaClient.Account {
	using System;
	using System.Windows;
	using System.Windows.Browser;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using Carpa;
	using Carpa.Collections;
	using Galbenia.Common;
	using Carpa.Net;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using CarpaServer.Account.Proxy;

	/// <summary>
	/// Report page action for a check-account report: it loads its form from a GAML file, and its
	/// save handler uploads the report's text to the service, then sends the browser to a download
	/// page for the stored file.
	/// </summary>
	public class CheckAccountReportAction : ReportBasePager<CheckAccountReportForm, CheckAccountReportServiceProxy> {

		/* 
		 * 方法 CarpaClient.Account.CheckAccountReportAction.Initialize()
		 * 初始化
		 */
		public override void Initialize() {
			base.Initialize();
		}
		/*
		 * 方法 CarpaClient.Account.CheckAccountReportAction.doSave(sender, e)
		 * 导出文本文件
		 */
		public void doSave(object sender, EventArgs e) {
			// The upload is asynchronous, and navigation happens only in the callback, once the
			// server has returned the name under which it stored the text.
			Service.UploadText(Form.ReportContent.Text, (filename) => {
				// The returned filename is appended to the query string as it is.
				BrowserUtils.Navigate("~/Vch/ExplainTextFileDownload.gspx?filename=" + filename);
			});
		}


		/* 
		 * 方法 CarpaClient.Account.CheckAccountReportAction(form)
		 * 构造函数
		 */
		public CheckAccountReportAction(CheckAccountReportForm form): base(form) {}

		/* 
		 * 方法 CarpaClient.Account.CheckAccountReportAction()
		 * 构造函数
		 */
		public CheckAccountReportAction() {}

		/* 
		 * 方法 CarpaClient.Account.CheckAccountReportAction.CreateForm()
		 * 创建窗体
		 */
		protected override CheckAccountReportForm CreateForm() {
			return GamlReader.LoadForm<CheckAccountReportForm>("Account/CheckAccountReport.gaml");
		}
	} 
}
