using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Test.DIYsys.Proxy;

namespace CarpaClient.Test.DIYsys
{
	/// <summary>
	/// 商品查询条件(DIY 后台的【查询商品】打开)：确定后由调用方读取表单数据
	/// </summary>
	public class DiyPtypeFilterRangeAction : PageAction<DiyPtypeFilterRangeForm, DiyPtypeFilterRangeServiceProxy>
	{
		public void doConfirm(object sender, EventArgs e)
		{
			Form.DoOk();
		}

		public DiyPtypeFilterRangeAction(DiyPtypeFilterRangeForm form) : base(form)
		{
		}

		public DiyPtypeFilterRangeAction()
		{
		}

		protected override DiyPtypeFilterRangeForm CreateForm()
		{
			return GamlReader.LoadForm<DiyPtypeFilterRangeForm>("Test/DIYsys/DiyPtypeFilterRange.gaml");
		}
	}
}
