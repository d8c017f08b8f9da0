/*
 * Shows a goods in/out stock line report whose grid is paged by a separate pager control. The
 * starting dates come from page parameters, and option changes reload the grid with new query
 * data. The zero-stock option and the pager both use the intBpageNo key, so switching options
 * returns to page one and the pager index is reset to match. Other handlers open the query page,
 * the grid configuration dialog or a full print after confirmation.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows;
using System.Runtime.CompilerServices;
using System.Windows;
using CarpaServer.Stock.Proxy;

using Galbenia.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Text;
using CarpaClient.Plug;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Stock
{	
	public class KinOutStockLineAction: ReportBasePager<KinOutStockLineForm, KinOutStockLineServiceProxy>
	{
		StringBuilder sb = new StringBuilder();
		
		public KinOutStockLineAction(KinOutStockLineForm form) : base(form)
		{
		}

		public KinOutStockLineAction()
		{
		}

		protected override KinOutStockLineForm CreateForm()
		{
			return GamlReader.LoadForm<KinOutStockLineForm>("Stock/KinOutStockLine.gaml");
		}
		
		public override void Initialize()
		{
			base.Initialize();
			// startdate fills both the date control and its label; enddate only feeds a label.
			Form.startdate.Value = PageParams["startdate"].ToString();
			Form.startLb.Text = PageParams["startdate"].ToString();
			Form.endLb.Text = PageParams["enddate"].ToString();
		}

		public void doonchange(object sender, EventArgs e)
		{
			IHashObject data = Form.SaveData();
			// The unit choice is added to the form's own data as unitconvert before the grid pager
			// reloads.
			data["unitconvert"] = (((Form.unit.Value).ToString()).ToString());
			Form.grid.Pager.Refresh(data);
		}
		public override Boolean ExportLimit()
		{
			return Limit.LIMIT_GOODS_InOutStock_SEARCH_EXPORT;
		}
		public override Boolean PrintLimit()
		{
			return Limit.LIMIT_GOODS_InOutStock_SEARCH_PRINT;
		}
		public void doQuery(object sender, EventArgs e)
		{
			new FilterTraveler("ptype")
				.Filter(Form.grid);
		}

		// 改变是否显示库存为0的仓库
		public void doChangeShowZeroValue(object sender, EventArgs e)
		{
			IHashObject data = new HashObject();
			data["intBpageNo"] = "1";
			data["strShowStock"] = Form.selStock.Value;
			// The pager index is reset in the refresh callback, after page one has loaded.
			Form.grid.Pager.Refresh(data, () => {
				Form.pgCustomer.ResetPageIndex();
			});
		}

		// 显示注解
		public void doShowComment(object sender, EventArgs e)
		{
			MessageBox.Show("1.显示全部仓库->以仓库基本信息为标准来显示仓库信息\n\n2.不显示库存数量为0的仓库->以当前库存数量来显示仓库信息\n\n3.不显示出入库记录为0的仓库->以所选的时间段内的商品出入库记录来显示仓库信息\n\n4.不显示出入库记录为0的商品->以所选的时间段内的商品出入库记录来显示商品信息");
		}

		// 页码变更事件
		public void doCustomerPageIndexChanged(object sender, EventArgs e)
		{
			// The pager helper reuses intBpageNo, the key doChangeShowZeroValue sets, to request
			// the chosen page.
			new MultiHeadPagerEvent().doPagerIndexChanged((Galbenia.Windows.Controls.DataPager)sender, "intBpageNo", Form.grid);
		}

		// 合计值加载
		public void doSummaryLoaded(object sender, EventArgs e)
		{
			new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, Form.pgCustomer);
		}

		/// <summary>
		/// 查询按钮
		/// </summary>
		public void DoSelect(object sender, EventArgs e)
		{
			new CarpaClient.CreateMenu.LIMIT_GOODS_InOutStock_SEARCH()
			{
				_Form = Form
			}.ExecuteCreatPage();
		}

		/// <summary>
		/// 配置按钮
		/// </summary>
		internal void doconfig(object sender, EventArgs e)
		{
			// Configuration is refused while the grid is grouped or merged.
			if (Form.grid.XWGridState != XWGridState.Normal)
			{
				MessageBox.Show("分组与合并状态下，不能进行表格配置！");
			}
			else
			{
				PageAction pa = ObjectFactory.Create<PageAction>(typeof(KinOutStockConfigAction), new object[0]);
				pa.ExecuteModal();

				// On Ok the whole page reloads with its current URL and parameters.
				pa.Form.Ok += (sender1, e1) =>
					{
						Form.Refresh(Form.Url, Form.PageParams);
					};
			}
		}

		/// <summary>
		/// 打印汇总
		/// </summary>
		internal void doFullReportBeforeExecute(object sender, EventArgs e)
		{
			// A hidden button does nothing; otherwise its own action runs only after the user
			// accepts the large-print warning.
			if (! ((Galbenia.Windows.Controls.Button)sender).IsVisible) return;
			
			MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的出入库汇总，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", () =>
				{
					((IAction)(sender as Galbenia.Windows.Controls.Button).Action).Execute();
				});
		}
	}
}
