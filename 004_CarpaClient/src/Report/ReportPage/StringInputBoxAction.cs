/*
 * Runs a one-field text prompt. Initialize fills InputText from the "inputtext" page parameter,
 * and DoOK writes the edited text back under the same key, so the caller reads the result from
 * PageParams.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient;
using CarpaServer.Proxy;
using Galbenia.Windows.Gaml;
using System.Windows.Browser;
using CarpaServer.Report.ReportPage.Proxy;

namespace CarpaClient.Report.ReportPage
{
	public class StringInputBoxAction : PageAction<StringInputBoxForm, StringInputBoxServiceProxy>
	{
		
		#region 实现方法
		public override void Initialize()
		{
			base.Initialize();
			// The second argument supplies an empty string when the caller passed no inputtext.
			this.Form.InputText.Text = this.PageParams.GetValue<string>("inputtext","");
		}
		#endregion
	
		#region 事件方法
		internal void DoOK(object sender, EventArgs e)
		{
			this.PageParams["inputtext"] = this.Form.InputText.Text;
		}
		#endregion
	
		#region 重载方法
		public StringInputBoxAction(StringInputBoxForm form)
			: base(form)
		{
		}
		public StringInputBoxAction()
		{	}
		protected override StringInputBoxForm CreateForm()
		{
			return GamlReader.LoadForm<StringInputBoxForm>("Report/ReportPage/StringInputBox.gaml");
		}
		#endregion
	}
}
