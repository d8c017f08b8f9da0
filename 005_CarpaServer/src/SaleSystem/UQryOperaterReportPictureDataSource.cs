/*
 * Builds a chart with one item of four coordinates from totals already held in the page parameters
 * under "griddata". The constructor calls DoRefresh immediately, so the chart is filled on
 * creation, with no database access.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
	[Serializable]
	public class UQryOperaterReportPictureDataSource : ChartDataSource
	{
		public UQryOperaterReportPictureDataSource(IHashObject pageParams)
		{
			this.queryParams = pageParams;
			this.DoRefresh();
		}

		protected override void DoRefresh()
		{
            // A missing griddata entry leaves this null and the indexing below throws; a sum
            // stored as anything other than a boxed decimal makes its cast throw.
            IHashObject queryParams = this.queryParams["griddata"] as HashObject;
            ChartItem items = this.AddItem();
            items.AddCoordinate("现金", (decimal)queryParams["factcashsum"]);
            items.AddCoordinate("银行", (decimal)queryParams["factcreditsum"]);
            items.AddCoordinate("代金劵", (decimal)queryParams["factreplacecashsum"]);
            items.AddCoordinate("储值卡", (decimal)queryParams["factcardspaysum"]);
		}
		/// <summary>
		/// Returns the text between a leading "dtb" and the first underscore, e.g. "dtb12_x" gives
		/// "12"; other keys give "".
		/// </summary>
		private string _GetKey(string longKey)
		{
			string key;
			if (longKey.StartsWith("dtb"))
			{
				key = longKey.Substring(3);
				key = key.Substring(0, key.IndexOf('_'));
			}
			else
			{
				key = "";
			}
			return key;
		}
	}
}
