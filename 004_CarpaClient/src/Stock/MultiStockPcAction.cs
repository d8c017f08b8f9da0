/*
 * Backs the multi-warehouse stock count detail report, loading its GAML form and tying export and
 * print to the goods-search permissions. When the form loads, the configid page parameter sets the
 * grid's configuration.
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

namespace CarpaClient.Stock
{	
	/// <summary>
	/// 商品多仓盘点明细
	/// </summary>
	public class MultiStockPcAction: ReportBasePager<MultiStockPcForm, MultiStockPcServiceProxy>
	{
		public MultiStockPcAction(MultiStockPcForm form) : base(form)
		{
		}
		public MultiStockPcAction()
		{
		}
		protected override MultiStockPcForm CreateForm()
		{
			return GamlReader.LoadForm<MultiStockPcForm>("Stock/MultiStockPc.gaml");
		}
		public override void Initialize()
		{
			base.Initialize();
		}
		public override Boolean ExportLimit()
		{
			return Limit.LIMIT_GOODS_SEARCH_EXPORT;
		}
		public override Boolean PrintLimit()
		{
			return Limit.LIMIT_GOODS_SEARCH_PRINT;
		}
		public void DoFormLoading(object sender, EventArgs e)
		{
			// configid is read as a ConfigId and cast to its integer value before it is assigned
			// as the grid's ConfigID.
			Int32 configId = (Int32)PageParams.GetValue<ConfigId>("configid");
			Form.grid.ConfigID = configId;
		}
	}
}
