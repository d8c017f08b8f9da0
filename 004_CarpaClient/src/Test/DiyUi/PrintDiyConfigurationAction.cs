using System.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Test.Proxy;

namespace CarpaClient.Test.DiyUi
{
	/// <summary>
	/// 打印 DIY 配置单(DiySystem 的打印打开)：配置明细由服务端按页面参数 gridlist 原样返回，
	/// 合计、单号、备注等由页面数据显示
	/// </summary>
	public class PrintDiyConfigurationAction : PageAction<PrintDiyConfigurationForm, PrintDiyConfigurationServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			Service.testmethod(delegate(IList list)
			{
				Form.diygrid.DataSource = list;
			});
		}

		public PrintDiyConfigurationAction(PrintDiyConfigurationForm form) : base(form)
		{
		}

		public PrintDiyConfigurationAction()
		{
		}

		protected override PrintDiyConfigurationForm CreateForm()
		{
			return GamlReader.LoadForm<PrintDiyConfigurationForm>("Test/DiyUi/PrintDiyConfiguration.gaml");
		}
	}
}
