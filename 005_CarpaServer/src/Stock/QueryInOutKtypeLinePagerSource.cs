/*
 * Paging data source for stock in/out totals per stock, filled by the Web_InOutStockTotal
 * procedure. The constructor sets fixed query parameters, DoQuery runs the procedure,
 * AddSummaryItems names the columns to total and adds a count from a second procedure, and
 * ExpandColumn groups the columns from index 5 onward under one Customer caption per name.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
	///<summary>
	///从数据服务器检索数据的数据源实现。
	///</summary>
	[Serializable]
	public class QueryInOutKtypeLinePagerSource : XWDbPagerDataSource, IPagerDataColumnExpand
	{
		/// <summary>
		/// Columns before this index are fixed; the per-name columns start here.
		/// </summary>
		const int cCustomerColumnStartIndex = 5;  // 供应商开始列索引

		///<summary>
		///初始化QueryInOutKtypeLinePagerSource类的新实例。
		///</summary>
		public QueryInOutKtypeLinePagerSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			FieldNameIgnoreCase = false;
			// The page parameters object is kept and changed in place, so the values below
			// overwrite any sent with the same keys.
			queryParams = pageParams;
			queryParams["intBpageNo"] = 1;  // 当前页码
			queryParams["strShowStock"] = 1;
			queryParams["chvOperator"] = UserInfo.UserID;
			queryParams["ktypeid"] = "";  //选中仓库的typeid
			queryParams["flag"] = "0";
			queryParams["Button"] = "0";
			queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
			queryParams["ncount"] = 0;  // 查询返回总行数
			queryParams["unitconvert"] = 3;  // 计量单位显示设置(商品表记录中的year0字段)
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			// All settings go to the procedure through queryParams.
			return dbHelper.ExecuteProcedure("Web_InOutStockTotal", queryParams);
		}

		/// <summary>
		/// Every column from index 5 onward is summed, except the unit column 计量单位, which holds
		/// text rather than numbers.
		/// </summary>
		public override void AddSummaryItems(SummaryItemCollection items)
		{
			DataTable data = this.QueryData;
			for (int index = cCustomerColumnStartIndex; index < this.TableColumnCount; ++index)
			{
				if (string.Equals(data.Columns[index].ColumnName, "计量单位"))
					continue;
				items.Add(data.Columns[index].ColumnName);
			}
			// The total count comes from a separate procedure's output parameter ncount and is
			// exposed under _customercount.
			IHashObject result = AppUtilsFunction.ExecuteOutputParameterProcedure("Web_InOutStockTotalCalStock", queryParams);
			items.Add("_customercount", Convert.ToInt32(result["ncount"]));
		}

		public void ExpandColumn(ColumnExpandInfo info)
		{
			DataTable data = this.QueryData;
			info.Name = "Customer";  // 供应商
			// Each name's column is found by stepping 3 from index 5, and its last two characters
			// are cut off; for example, "A仓数量" becomes "A仓", which then maps to A仓数量, A仓入库, A仓出库
			// and A仓库存.
			for (int i = cCustomerColumnStartIndex; i < this.TableColumnCount; i += 3)
			{
				string name = data.Columns[i].ColumnName;
				name = name.Substring(0, name.Length - 2);  // 去除 "数量"、"入库" 等字样
				// Names already added are skipped, as are names left empty after the cut.
				if (info.Captions.Contains(name) || string.Equals(name, string.Empty))
					continue;
				info.Captions.Add(name);
				info.DataFields.Add(name + "数量");
				info.DataFields.Add(name + "入库");
				info.DataFields.Add(name + "出库");
				info.DataFields.Add(name + "库存");
			}
		}
	}
}
