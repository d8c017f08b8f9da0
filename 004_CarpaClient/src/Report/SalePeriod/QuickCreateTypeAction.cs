/*
 * Runs a dialog for choosing a quick-generate mode for one year. Initialize puts the caller's
 * SPGYear page parameter into the title label. Confirm closes the form through DoOk without
 * changing any page parameters.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using CarpaServer.Proxy;
using CarpaClient;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Gaml;
using CarpaServer.Report.SalePeriod.Proxy;

namespace CarpaClient.Report.SalePeriod
{
	public class QuickCreateTypeAction : PageAction<QuickCreateTypeForm, QuickCreateTypeServiceProxy>
	{
		
		#region 实现方法
		public override void Initialize ()
		{
			base.Initialize ();
			
			// SPGYear is read with the indexer and formatted as-is inside the full-width brackets,
			// just before 年.
			this.Form.labTitle.Text = String.Format("快速生成方式选择（{0}年）",this.PageParams["SPGYear"]);
		}
		#endregion

		#region 事件方法
		internal void Confirm (object sender, EventArgs e)
		{
			this.Form.DoOk();
		}
		#endregion

		#region 重载方法

		public QuickCreateTypeAction(QuickCreateTypeForm form)
			: base(form)
		{
		}

		public QuickCreateTypeAction()
		{
			
		}

		protected override QuickCreateTypeForm CreateForm()
		{
			return GamlReader.LoadForm<QuickCreateTypeForm>("Report/SalePeriod/QuickCreateType.gaml");
		}
		#endregion
	}
}
