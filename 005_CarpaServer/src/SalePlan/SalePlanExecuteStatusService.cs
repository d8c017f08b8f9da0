/*
 * Shows how a sales plan is being carried out, with one group of four columns for each customer.
 * The data source maps page parameters for Web_SalePlanExecuteStatusLine, which returns the rows
 * plus an output hash. DoQuery must run before AddSummaryItems and ExpandColumn, because both read
 * what it fills: the output hash or QueryData. ExpandColumn scans the returned columns from index
 * 8 in steps of four and builds one caption and four data fields for each customer.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.SalePlan
{
    /// <summary>
    /// 销售计划执行状态服务
    /// </summary>
	[NeedLogin]
	public class SalePlanExecuteStatusService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			Context["showAssignUnit"] = true;
			Context["SalePlanExecuteStatus"] =new SalePlanExecuteStatusDataSource(PageParams);
		}
	}

    /// <summary>
    /// 销售计划执行状态数据源
    /// </summary>
	[Serializable]
	public class SalePlanExecuteStatusDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
	{
		/// <summary>
		/// Index of the first per-customer column; ExpandColumn starts its scan here.
		/// </summary>
		private const int cCustomerColumnStartIndex = 8;

		/// <summary>
		/// Output parameters of the last procedure run; AddSummaryItems reads ColCount from it.
		/// </summary>
		[NeedSerialized]
		private IHashObject data = new HashObject();

		public SalePlanExecuteStatusDataSource(IHashObject pageParams)
			: base(UserInfo.ConnectionString)
		{
			this.FieldNameIgnoreCase = false;
			queryParams = pageParams;			
			queryParams["OperatorID"] = UserInfo.UserID;
			queryParams["planid"] = queryParams.GetValue<string>("plan");
            queryParams["startdate"] = queryParams.GetValue<string>("startdate", "");  //开始日期
			queryParams["enddate"] = queryParams.GetValue<string>("enddate", ""); //结束日期
			queryParams["stypeid"] = queryParams.GetValue<string>("stypeid", ""); //客户类别
			queryParams["dtypeid"] = queryParams.GetValue<string>("dtypeid", ""); //客户部门
			queryParams["etypeid"] = queryParams.GetValue<string>("etypeid", ""); //业务员
			queryParams["GoPageNo"] = 1;
			queryParams["bPageNo"] = 1;
			queryParams["flag"] = queryParams.GetValue<string>("flag", "0");
			queryParams["colcount"] = 0;
			queryParams["ifstype"] = SysData.IfSType ? "1" : "0";//是否限制业务员能查询自己名下所有客户的数据。
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			
			DataTable Result;
			string procName = "Web_SalePlanExecuteStatusLine";
			// For reports every column block is requested on a single page. Any failure is
			// rethrown with a message about exceeding the printable maximum of 256 columns.
			if (this.IsReporting)
			{
				queryParams["PageRows"] = 9999999;
                queryParams["bCount"] = 9999999;
                queryParams["bpageno"] = 1;
				try
				{
					Result = dbHelper.ExecuteProcedureAndOutputParameter(procName, out data, queryParams);
                }
				catch (Exception )
				{
                    throw new Exception("超过可打印的最大列数256！");
				}

			}
			else
			{
                queryParams["PageRows"] = 9999999;
                queryParams["bCount"] = 10;
				Result = dbHelper.ExecuteProcedureAndOutputParameter(procName, out data, queryParams);
			}

			// Keeps only the most specific grouping key on each row. With an etypeid, dtypeid and
			// stypeid are blanked. With only a dtypeid, stypeid is blanked. Otherwise the row is
			// left unchanged.
			foreach (DataRow row in Result.Rows)
			{
				if (row["etypeid"].ToString() != "")
				{
					row["dtypeid"] = "";
					row["stypeid"] = "";
				}
				else if (row["dtypeid"].ToString() != "")
				{
					row["stypeid"] = "";
				}
			}

			return Result;
		}

		public override void AddSummaryItems(SummaryItemCollection items)
		{
			DataTable table = QueryData;

			// ColCount comes from the output hash that DoQuery fills, so this needs a query to
			// have run first.
			int cnt = data.GetValue<int>("ColCount");
			items.Add("_customercount", cnt);
		}

		public void ExpandColumn(ColumnExpandInfo info)
		{
			DataTable table = QueryData;
			info.Name = "Customer";
			int index = cCustomerColumnStartIndex;
			// Each pass handles one block of four columns. Example with TableColumnCount 16: index
			// 8 yields one block and moves to 12, which is bumped to 13 and yields a second block.
			// The next index, 17, ends the loop.
			while (index < TableColumnCount)
			{
                if (index == 12)  //12是销售计划的id  13是销售终稿的id
                    index++;
                if (index == 13 && TableColumnCount == 13) return; //等于13 则证明这个是销售终稿，退出去！
				string columnName = table.Columns[index].ColumnName;
				// Dropping the last two characters of the column name gives the caption for the
				// block. A caption that is already present is skipped, so duplicates add no
				// fields.
				columnName = columnName.Substring(0, columnName.Length-2);
				if(info.Captions.Contains(columnName))
				{
				}
				else
				{
					info.Captions.Add(columnName);

                    // Any flag other than "0" selects field names with a (%) suffix for the two
                    // achievement columns.
                    if (queryParams.GetValue<string>("flag") == "0")
                    {
                        info.DataFields.Add(columnName + "额定");
                        info.DataFields.Add(columnName + "额定达成");
                        info.DataFields.Add(columnName + "计划");
                        info.DataFields.Add(columnName + "计划达成");
                    }
                    else
                    {
                        info.DataFields.Add(columnName + "额定");
                        info.DataFields.Add(columnName + "额定达成(%)");
                        info.DataFields.Add(columnName + "计划");
                        info.DataFields.Add(columnName + "计划达成(%)");
                    }
				}

                index = index + 4;

			}

		}

	}
}
