/*
 * Sets up a supplier on-time delivery report on top of ReportTemplateAction. It defines a fixed
 * column layout: the supplier, bill fields, grouped quantity and amount columns for order,
 * on-time, delayed, terminated and received, and paid and unpaid amounts. It fills the query panel
 * with defaults and seeds the check-time range from the given time range. Before each refresh it
 * shows the bill columns plus the fields chosen in ddistdetailfield, masking amount columns when a
 * report permission flag is false. Grid handlers attached in Initialize control the columns
 * visible on load and cell merging on each data bind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.Controls;
using CarpaClient.SysUtils;
using CarpaClient.Utils;
using DalreMex.Base;
using DalreMex.SysUtils;
using CarpaServer.Service.Proxy;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Control = System.Windows.Controls.Control;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{

	/// <summary>
	/// 启用能力：供应商供货准时统计:供应商/商品类型纬度
	/// </summary>
	public class SupplierSupplyOnTimeAnalyseAction :ReportTemplateAction
	{

		/// <summary>
		/// Base initialization runs before the two grid handlers are attached to Grid.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			((DataGrid)Grid).BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
			(Grid).Loaded += new RoutedEventHandler(Grid_Loaded);
        }

	    /// <summary>
	    /// On load, the visible-column list is cleared and rebuilt from base-info columns whose
	    /// lower-cased data field appears in visibleField.
	    /// </summary>
	    private void Grid_Loaded(object sender, RoutedEventArgs e)
	    {
	        //初始化时显示部分列
            var visibleField = ",ptypeid,";
	        var grid = sender as DrpGrid;
            grid.ClearVisibleColumns();
	        foreach (Column column in (grid).Columns)
	        {
	            // Both sides are wrapped in commas so the match is a whole token: a data field
	            // "PTypeID" becomes ",ptypeid," and matches, while "ptypeid2" would not.
	            if (column is XWBaseInfoColumn && visibleField.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
	                grid.AddVisibleColumn(column.DataField);
	        }

	    }

	    /// <summary>
	    /// Runs on every bind and recomputes AutoMerge for every column, so a column merged in an
	    /// earlier bind is switched off again once it no longer qualifies.
	    /// </summary>
	    protected void Grid_BeforeDataBind(object sender, EventArgs e)
		{
            ((DataGrid)Grid).DefaultRowCount=0;
			foreach (Column column in ((DataGrid)Grid).Columns)
			{
				// Merging is on only when the column name contains "$", the column is visible and
				// the data source has at least one row.
				if (column.ColumnName.Contains("$") && column.IsVisible && ((DataGrid)Grid).DataSource.Count > 0)
				{
					column.AutoMerge = true;
				}
				else
				{
					column.AutoMerge = false;
				}
			}
		}

		/// <summary>
		/// Each entry is a description whose ColumnType is the full type name as a string; entries
		/// of type Column act as group headers whose Children become the quantity, amount and rate
		/// sub-columns.
		/// </summary>
		protected override void InitRptGridColumns(XWGrid grid)
		{
			var columnList = new List<TorvoDexColumnBase>
			                 	{
									new TorvoDexColumnBase()
									{
										
										// One base-info column carries two display fields;
										// DisplayCaptions and DisplayFields pair up by position,
										// so busercode is shown as 供应商编号 and bfullname as 供应商名称.
										TypeName = "btype", DataField = "btypeid", DisplayCaptions = "供应商编号,供应商名称", 
										DisplayFields = "busercode,bfullname", ColumnName = "btype", IsVisible = true, 
										ColumnType = typeof(XWBaseInfoColumn).ToString()
									},
									new TorvoDexColumnBase{Caption = "单据编号", DataField = "billnumber", IsVisible = true, 
										ColumnType = typeof(TextColumn).ToString()}, 
									new TorvoDexColumnBase{Caption = "收货类型", DataField = "shtype", IsVisible = true, 
										ColumnType = typeof(TextColumn).ToString()}, 
									new TorvoDexColumnBase{Caption = "录单日期", DataField = "billdate", IsVisible = true, 
										ColumnType = typeof(TextColumn).ToString()}, 
									new TorvoDexColumnBase{Caption = "交货日期", DataField = "todate", IsVisible = true, 
										ColumnType = typeof(TextColumn).ToString()},
									new TorvoDexColumnBase
										{
											Caption = "订单", ColumnName = "dd", IsVisible = true, 
											ColumnType = typeof(Column).ToString(),Children = new List<TorvoDexColumnBase>
										   {
												new TorvoDexColumnBase{Caption = "数量", DataField = "ddqty", IsVisible = true, 
													ColumnType = typeof(XWNumberColumn).ToString()}, 
												new TorvoDexColumnBase{Caption = "金额", DataField = "ddtotal", IsVisible = true, 
													ColumnType = typeof(XWNumberColumn).ToString()}	}
										},
									new TorvoDexColumnBase
										{
											Caption = "准时交货", ColumnName = "zsjh", IsVisible = true, 
											ColumnType = typeof(Column).ToString(),Children = new List<TorvoDexColumnBase>
										   {
												new TorvoDexColumnBase{Caption = "数量", DataField = "zsjhqty", IsVisible = true, 
													ColumnType = typeof(XWNumberColumn).ToString()}, 
												new TorvoDexColumnBase{Caption = "金额", DataField = "zsjhtotal", IsVisible = true, 
													ColumnType = typeof(XWNumberColumn).ToString()}, 
												new TorvoDexColumnBase{Caption = "准时交货率", DataField = "zsjhl", IsVisible = true, 
													ColumnType = typeof(XWNumberColumn).ToString()}	}
										},
									new TorvoDexColumnBase
										{
											Caption = "延时交货", ColumnName = "ysjh", IsVisible = true, 
											ColumnType = typeof(Column).ToString(),Children = new List<TorvoDexColumnBase>
										   {
												new TorvoDexColumnBase{Caption = "数量", DataField = "ysjhqty", IsVisible = true, 
													ColumnType = typeof(XWNumberColumn).ToString()}, 
												new TorvoDexColumnBase{Caption = "金额", DataField = "ysjhtotal", IsVisible = true, 
													ColumnType = typeof(XWNumberColumn).ToString()}, 
												new TorvoDexColumnBase{Caption = "延时交货率", DataField = "ysjhl", IsVisible = true, 
													ColumnType = typeof(XWNumberColumn).ToString()}	}
										},
									new TorvoDexColumnBase
										{
											Caption = "终止", ColumnName = "end", IsVisible = true, 
											ColumnType = typeof(Column).ToString(),Children = new List<TorvoDexColumnBase>
										   {
												new TorvoDexColumnBase{Caption = "数量", DataField = "endqty", IsVisible = true, 
													ColumnType = typeof(XWNumberColumn).ToString()}, 
												new TorvoDexColumnBase{Caption = "金额", DataField = "endtotal", IsVisible = true, 
													ColumnType = typeof(XWNumberColumn).ToString()}	}
										},
									new TorvoDexColumnBase
										{
											Caption = "到货", DataField = "get", IsVisible = true, 
											ColumnType = typeof(Column).ToString(),Children = new List<TorvoDexColumnBase>
										   {
												new TorvoDexColumnBase{Caption = "数量", DataField = "getqty", IsVisible = true, 
													ColumnType = typeof(XWNumberColumn).ToString()}, 
												new TorvoDexColumnBase{Caption = "金额", DataField = "gettotal", IsVisible = true, 
													ColumnType = typeof(XWNumberColumn).ToString()}	}
										},
									new TorvoDexColumnBase{Caption = "已付款金额", DataField = "yfktotal", IsVisible = true, 
										ColumnType = typeof(XWNumberColumn).ToString()}, 
									new TorvoDexColumnBase{Caption = "未付款金额", DataField = "wfktotal", IsVisible = true, 
										ColumnType = typeof(XWNumberColumn).ToString()}
			                 	};
			// The descriptions are appended to the grid first, and base filtering is turned off
			// before the base class finishes its own column setup.
			FzDrpGridUtils.AppendColumnByUser(grid, columnList);
			grid.AllowBaseInfoFilter = false;
            base.InitRptGridColumns(grid);
		}

		/// <summary>
		/// The X selector offers a single item, goods (ptypeid, shown through pfullname), so the
		/// selected index is always set to 0.
		/// </summary>
		public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queryParams)
		{
			var itemList = new HashObject
			               	{
			               		{
			               			new[] {"btypeid"}, 
			               			new[] {"供应商"}
			               			
			               		}
			               	};
			HashObjectList items = new HashObjectList
			         	{
			         		new HashObject(new[] {"text", "key", "showfield"}, new object[] {"商品", "ptypeid", "pfullname"})
			         	};
			selector.DataSource = items;
			selector.SelectedIndex = items.Count > 0 ? 0 : -1;
		}

		/// <summary>
		/// The Y selector lists only those fields from the query's ddistdetailfield that have a
		/// caption in itemList, in the order the query gives them.
		/// </summary>
		public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
		{
			IHashObject itemList = new HashObject
			                       	{
			                       		{
			                       			new[]
			                       				{
			                       					"ddqty","ddtotal","zsjhqty","zsjhtotal","ysjhqty",
															"ysjhtotal", "endqty", "endtotal", "getqty", "gettotal",
															"yfktotal", "wfktotal"
			                       				},
			                       			new object[]
			                       				{
			                       					"订单数量", "订单金额", "准时交货数量", "准时交货金额",
			                       					"延时交货数量", "延时交货金额", "终止数量", "终止金额", "到货数量", "到货金额",
													"已付款金额", "未付款金额"
			                       				}
			                       			}
			                       	};
			HashObjectList items = new HashObjectList();
			// Empty entries are dropped. For example, "ddqty,zsjhl,,gettotal" gives three fields,
			// and zsjhl is then skipped because the rate fields have no caption here.
			string[] detailFields = queryParams.GetValue<string>("ddistdetailfield", "").Split(new[] {','},StringSplitOptions.RemoveEmptyEntries);
			foreach (string detailField in detailFields)
			{
				// With the example above, two unchecked rows result: 订单数量/ddqty and 到货金额/gettotal.
				if (itemList.ContainsKey(detailField))
					items.Add(new HashObject(new[] {"text", "key", "Checked"}, new object[]
					                                                           	{
					                                                           		itemList.GetValue<string>(detailField),
					                                                           		detailField, false
					                                                           	}));
			}
			((DataGrid)grid).DataSource = items;
			((DataGrid)grid).DefaultRowCount = items.Count > 0 ? items.Count : 0;
		}

		/// <summary>
		/// Adds the start and end of timeRange to the base query values as checktime_s and
		/// checktime_e; when timeRange is null, the base result is returned unchanged.
		/// </summary>
		protected override IList CreateInitQueryValues(HashObject PrevQueryParams, HashObject timeRange)
		{
			IList result = base.CreateInitQueryValues(PrevQueryParams, timeRange);
			// Because isInit is fixed at true, both conditions below short-circuit, so both
			// entries are always added and PrevQueryParams is never read.
			bool isInit = true;
			if (timeRange != null)
			{
				HashObject hashObject = null;
				if (isInit || !PrevQueryParams.ContainsKey("billdate_s"))//制单日期
				{
					hashObject = new HashObject();
					hashObject["fieldvalue"] = timeRange["BeginDate"];
					hashObject["fieldname"] = "checktime_s";
					result.Add(hashObject);

				}
				if (isInit || !PrevQueryParams.ContainsKey("billdate_e"))//制单日结
				{
					hashObject = new HashObject();
					hashObject["fieldvalue"] = timeRange["EndDate"];
					hashObject["fieldname"] = "checktime_e";
					result.Add(hashObject);

				}
			}

			return result;
		}

		/// <summary>
		/// Runs before each refresh and decides each column's visibility and masking from the query
		/// parameters.
		/// </summary>
		protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
		{
            var reportPowerList = (IHashObject)ServerContext["ReportPowerList"];
            // Amounts are shown when there is no permission list, or when the GYSGHZSFX_CBCK flag
            // is absent (defaulting to true) or true.
            var show = reportPowerList == null || reportPowerList.GetValue<bool>("GYSGHZSFX_CBCK", true);
            (grid as DrpGrid).ClearVisibleColumns();
            // The bill columns are always listed, followed by the detail fields chosen in the
            // query.
            string displayFields = "btypeid,billnumber,shtype,billdate,todate," + queryParams.GetValue<string>("ddistdetailfield", "");
			IList gridSource=((DataGrid)grid).DataSource;
			foreach(Column column in ((DataGrid)grid).Columns)
			{
                // Every number column shows blank instead of zero, whether or not it is listed.
                if (column is NumberColumn)
                    (column as NumberColumn).DisplayEmptyForZero = true;

                // This is a substring test on the comma-joined list, so a data field counts as
                // listed when its lower-cased, trimmed name appears anywhere in displayFields.
                if (column.DataField != null && displayFields.IndexOf(column.DataField.ToLower().Trim()) >= 0)
                {
                    //初始化时显示部分列
                    if (column is XWBaseInfoColumn)
                    {
                        {
                            //主体详细信息
                            (grid as DrpGrid).AddVisibleColumn(column.DataField);
                            // Base-info columns are made visible both in the DrpGrid list and
                            // through the base report's visibility state.
                            ChangeRptGridColumnVisibleState(column.DataField, true);
                        }
                    }
                    else//数值列
                    {
                        // Masking applies only when show is false; when show is true, ReplaceText
                        // is left as it is.
                        if (!show)
                        {
                            //隐藏价格,随价格带出的发生额也一起隐藏
                            string backColumnField = (queryParams.GetValue<string>("salepriceid", "").ToUpper());
                            // Any field containing "price" or "total", except reprice itself, has
                            // its text replaced by asterisks.
                            if ((column.DataField.ToLower().IndexOf("price") >= 0 || column.DataField.ToLower().IndexOf("total") >= 0) && !column.DataField.ToLower().Equals("reprice"))
                            {
                                column.ReplaceText = "***";
                            }
                            else if (column.DataField.ToLower().Equals("reprice") && ((backColumnField == "") || (backColumnField.IndexOf("YSSJ")) >= 0)) //当前返回的为预设售价,或没有返回预设售价时也要把回厂价隐藏.
                            {
                                // reprice is masked when no sale price type was chosen or the
                                // chosen one contains YSSJ. For example, "yssj2" becomes "YSSJ2"
                                // and is masked, while "YSCGJ1" is not.
                                column.ReplaceText = "***";
                            }
                            else
                            {
                                // Clears a mask set by an earlier refresh.
                                column.ReplaceText = "";
                            }
                        }
                        column.IsVisible = true;
                        (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                    }
                }
                else
                {
                    if (column is XWBaseInfoColumn)
                    {
                        // Unlisted base-info columns are hidden through the base report's
                        // visibility state; other columns are hidden directly.
                        ChangeRptGridColumnVisibleState(column.DataField, false);
                    }
                    else
                    {
                        column.IsVisible = false;
                        // Group header columns can have no DataField, so the grid-level visibility
                        // call is made only for columns that have one.
                        if (column.DataField != null)
                            (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                    }
                }

				
			}
		}

		/// <summary>
		/// Reorders columns by the query's groupfield list; without a groupfield, column order is
		/// left unchanged.
		/// </summary>
		protected override void ReSortGridColumn(HashObject queryParams)
		{
			String groupField = null;
			if (groupField == null && queryParams.ContainsKey("groupfield"))
			{
				groupField = queryParams.GetValue<string>("groupfield");
			}
			if (groupField != null)
			{
				// One bucket is made per group field. For example, "btypeid,ptypeid" gives the
				// buckets btypeid and ptypeid, in that order.
				string[] fields = groupField.ToLower().Split(',');
				HashObject hClumns = new HashObject();
				foreach (string field in fields)
				{
					hClumns.Add(field, new List<Column>());
				}
				List<Column> columns = null;
				string columnField = null;
				//字段关联的列放到一起
				string filedStr = "," + groupField.ToLower().Trim(',') + ",";
				foreach (Column column in ((DataGrid)Grid).Columns)
				{
					columnField = (column.DataField ?? "").ToLower();
					// Columns whose name contains "$" go into every bucket whose field is a prefix
					// of their data field; other columns join a bucket only when the data field
					// equals the field exactly.
					if ((column.ColumnName ?? "").Contains("$"))
					{
						foreach (string field in fields)
						{
							if (columnField.StartsWith(field))
							{
								columns = hClumns.GetValue<List<Column>>(field);
								columns.Add(column);
							}
						}
                    }
                    else if (hClumns.ContainsKey(columnField))
                    {
                        columns = hClumns.GetValue<List<Column>>(columnField);
                        columns.Add(column);
                    }
				}
				//重排序
				int orderIndex = 0;
				// Display indexes are handed out from 0, bucket by bucket in groupfield order. A
				// column placed in two buckets ends up with the later index, and columns in no
				// bucket keep their current index.
				foreach (string field in fields)
				{
					columns = hClumns.GetValue<List<Column>>(field);
					foreach (Column column in columns)
					{
						column.DisplayIndex = orderIndex;
						orderIndex++;
					}
				}
			}
		}

		/// <summary>
		/// Fills the query panel with default values before the user runs the report.
		/// </summary>
		protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
		{
			// The price list comes from the service, and the list is asked to remove entries built
			// to match retail and preset prices 1–6 by text and value.
			var PriceTypes = Service.GetPrice_RSB();
		    PriceTypes.Remove(new HashObject(new[] {"text", "value"}, new object[] {"零售价", "LSSJ1"}));
		    PriceTypes.Remove(new HashObject(new[] {"text", "value"}, new object[] {"预设售价1", "YSSJ1"}));
		    PriceTypes.Remove(new HashObject(new[] {"text", "value"}, new object[] {"预设售价2", "YSSJ2"}));
		    PriceTypes.Remove(new HashObject(new[] {"text", "value"}, new object[] {"预设售价3", "YSSJ3"}));
		    PriceTypes.Remove(new HashObject(new[] {"text", "value"}, new object[] {"预设售价4", "YSSJ4"}));
		    PriceTypes.Remove(new HashObject(new[] {"text", "value"}, new object[] {"预设售价5", "YSSJ5"}));
		    PriceTypes.Remove(new HashObject(new[] {"text", "value"}, new object[] {"预设售价6", "YSSJ6"}));


			DropDownEdit edit = queryControlDict["salepriceid"] as DropDownEdit;
			edit.DataTextField= "text";
			edit.DataValueField = "value";
			edit.DataSource=PriceTypes;
			// The default YSCGJ1 does not contain YSSJ, so with this default reprice is not masked
			// through the YSSJ branch in SetRptGridBeforeRefresh.
			edit.Value = "YSCGJ1";

			//查询包含终止单据
			CheckBox check = queryControlDict["containsstop"] as CheckBox;
			// Terminated bills are included by default, which feeds the 终止 columns.
			check.IsChecked = true;

			//业务范围
			CheckBoxList clist = queryControlDict["opid1"] as CheckBoxList;
			// Every business-scope option returned for 2 is preselected by copying each entry's
			// "value" into vList.
			var opList = Service.GetOpList(2);
			clist.DataSource = opList;
			clist.DataTextField = "text";
			clist.DataValueField = "value";
			object[] vList = new object[opList.Count];
			for (int i = 0; i < opList.Count; i++)
			{
				HashObject ho = opList[i] as HashObject;
				vList[i] = ho.GetValue<string>("value");
			}
			clist.Value = vList;
			queryCheckBoxDict["opid1"].IsChecked = true;

			//明细信息
			CheckBoxList distList = queryControlDict["ddistdetailfield"] as CheckBoxList;
			// All fourteen detail fields are selected by default, including the two rate fields,
			// which the chart's Y selector leaves out.
			distList.Value = new object[] { "ddqty", "ddtotal", "zsjhqty", "zsjhtotal", "zsjhl", "ysjhqty", "ysjhtotal", "ysjhl", "endqty", "endtotal", "getqty", "gettotal", "yfktotal", "wfktotal"};

			// Enables the price-type and detail-field filters so their default values are applied
			// to the query.
			queryCheckBoxDict["salepriceid"].IsChecked = true;
			queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
		}
	}
}
