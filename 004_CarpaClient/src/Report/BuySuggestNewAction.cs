/*
 * Drives a purchase-suggestion report: it defines the grid columns, sets the query defaults,
 * chooses which quantity columns are shown, and turns suggested quantities into a purchase order.
 * Initialize adds two buttons. One opens an expression page and reruns the query through doSearch
 * when that page's Ok fires. The other filters the grid rows and sends them, together with the
 * options chosen on an order-settings page, to BuySuggestListServiceProxy.SetSaveOrder. The
 * ddistdetailfield query value links the hooks: QueryItemExtHandler fills it by default,
 * SetRptGridBeforeRefresh uses it to choose visible columns, and InitChartYSelectorItems uses it
 * to build the chart series.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows;

using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;

using DalreMex.Base;
using DalreMex.SysUtils;

using CarpaClient.SysUtils;
using CarpaClient.Controls;
using CarpaClient.Buy;

using CarpaServer.Buy.Proxy;
using CarpaClient.Base;

namespace CarpaClient.Report
{
	public class BuySuggestNewAction : ReportTemplateAction
	{
		public override void Initialize()
		{
			base.Initialize();
			Grid.Loaded += Grid_Loaded;
            // Base-info filtering is turned off on the grid.
            Grid.AllowBaseInfoFilter = false;

            //按钮：表达式处理
            Button exbt = new Button();
            exbt.Text = "公式生成";
            exbt.Click += button1_Click;

            //按钮：生成采购单
            Button Buybt = new Button();
            Buybt.Text = "生成采购单";
            Buybt.Click += button2_Click;

            // Both buttons are added to the form's button panel; their click handlers are
            // button1_Click and button2_Click.
            Form.ButtonListHPanel.Items.Add(exbt);
            Form.ButtonListHPanel.Items.Add(Buybt);
		}


        void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Same whole-word comma lookup as elsewhere: only base-info columns whose lower-cased
            // DataField is ptypeid, btypeid or etypeid stay on the visible list.
            string XWbInfoFields = ",ptypeid,btypeid,etypeid,";
            var drpGrid = sender as DrpGrid;
            //clear 
            drpGrid.ClearVisibleColumns();
            foreach (var column in drpGrid.Columns)
            {
                if (column is XWBaseInfoColumn && XWbInfoFields.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                {
                    drpGrid.AddVisibleColumn(column.DataField);
                }
            }
        }

        protected override void InitRptGridColumns(XWGrid grid)
        {
            List<TorvoDexColumnBase> columns = new List<TorvoDexColumnBase>()
            {
                    new TorvoDexColumnBase(){
                        // The colour and size columns that follow use ColumnName "colorid" and
                        // "sizeid", but they bind to pctypeid and pstypeid. Code that matches on
                        // DataField, such as SetRptGridBeforeRefresh and button2_Click, must use
                        // the pc/ps names.
                        TypeName = "ptype",
                        DataField = "ptypeid",
                        DisplayFields = "pusercode,pfullname",
                        ColumnName = "ptype",
                        IsVisible = true,
                        ColumnType=typeof(XWBaseInfoColumn).ToString()
                    },
                    new TorvoDexColumnBase(){
                        Caption="上市日期",
                        DataField="IssueDate",
                        ColumnName = "IssueDate",
                        IsVisible=true,ColumnType=typeof(TextColumn).ToString()
                    },
                    new TorvoDexColumnBase(){
                        TypeName = "pctype",
                        DataField = "pctypeid",
                        DisplayFields = "pcusercode,pcfullname",
                        ColumnName = "colorid",
                        IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()
                    },
                    new TorvoDexColumnBase(){
                        TypeName = "pstype",
                        DataField = "pstypeid",
                        DisplayFields = "psusercode,psfullname",
                        ColumnName = "sizeid",
                        IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()
                    },
                    new TorvoDexColumnBase(){
                        Caption="库存余量",
                        DataField="kcyl",
                        ColumnName = "kcyl",
                        IsVisible=true,ColumnType=typeof(NumberColumn).ToString(),
						DecimalScale = AppUtils.Pub_Qty,
						RoundMode = DataDigits.Digits_QtyRound
                    },
                    new TorvoDexColumnBase(){
                        Caption="最低库存量",
                        DataField="zdkcl",
                        ColumnName = "zdkcl",
                        IsVisible=true,ColumnType=typeof(NumberColumn).ToString(),
						DecimalScale = AppUtils.Pub_Qty,
						RoundMode = DataDigits.Digits_QtyRound
                    },
                    new TorvoDexColumnBase(){
                        Caption="采购总量",
                        DataField="cgsl",
                        ColumnName = "cgsl",
                        IsVisible=true,ColumnType=typeof(NumberColumn).ToString(),
						DecimalScale = AppUtils.Pub_Qty,
						RoundMode = DataDigits.Digits_QtyRound
                    },
                    new TorvoDexColumnBase(){
                        Caption="采购补货数量",
                        DataField="cgbhl",
                        ColumnName = "cgbhl",
                        IsVisible=true,ColumnType=typeof(NumberColumn).ToString(),
						DecimalScale = AppUtils.Pub_Qty,
						RoundMode = DataDigits.Digits_QtyRound
                    },
                    new TorvoDexColumnBase(){
                        Caption="采购订货量",
                        DataField="cgdhl",
                        ColumnName = "cgdhl",
                        IsVisible=true,ColumnType=typeof(NumberColumn).ToString(),
						DecimalScale = AppUtils.Pub_Qty,
						RoundMode = DataDigits.Digits_QtyRound
                    },
                    new TorvoDexColumnBase(){
                        Caption="对照期销量",
                        DataField="dzqxl",
                        ColumnName = "dzqxl",
                        IsVisible=true,ColumnType=typeof(NumberColumn).ToString(),
						DecimalScale = AppUtils.Pub_Qty,
						RoundMode = DataDigits.Digits_QtyRound
                    },
                    new TorvoDexColumnBase(){
                        Caption="销售总量",
                        DataField="xssl",
                        ColumnName = "xssl",
                        IsVisible=true,ColumnType=typeof(NumberColumn).ToString(),
						DecimalScale = AppUtils.Pub_Qty,
						RoundMode = DataDigits.Digits_QtyRound
                    },
                    new TorvoDexColumnBase(){
                        Caption="均销量",
                        DataField="jxl",
                        ColumnName = "jxl",
                        IsVisible=true,ColumnType=typeof(NumberColumn).ToString(),
						DecimalScale = AppUtils.Pub_Qty,
						RoundMode = DataDigits.Digits_QtyRound
                    },
                    new TorvoDexColumnBase(){
                        Caption="销售补货数量",
                        DataField="xsbhl",
                        ColumnName = "xsbhl",
                        IsVisible=true,ColumnType=typeof(NumberColumn).ToString(),
						DecimalScale = AppUtils.Pub_Qty,
						RoundMode = DataDigits.Digits_QtyRound
                    },
                    new TorvoDexColumnBase(){
                        Caption="销售退货量",
                        DataField="xsthl",
                        ColumnName = "xsthl",
                        IsVisible=true,ColumnType=typeof(NumberColumn).ToString(),
						DecimalScale = AppUtils.Pub_Qty,
						RoundMode = DataDigits.Digits_QtyRound
                    },
                    new TorvoDexColumnBase(){
                        Caption="销售订货量",
                        DataField="xsdhl",
                        ColumnName = "xsdhl",
                        IsVisible=true,ColumnType=typeof(NumberColumn).ToString(),
						DecimalScale = AppUtils.Pub_Qty,
						RoundMode = DataDigits.Digits_QtyRound
                    },
                    new TorvoDexColumnBase(){
                        Caption="配货订货量",
                        DataField="phdhl",
                        ColumnName = "phdhl",
                        IsVisible=true,ColumnType=typeof(NumberColumn).ToString(),
						DecimalScale = AppUtils.Pub_Qty,
						RoundMode = DataDigits.Digits_QtyRound
                    },
                    new TorvoDexColumnBase(){
                        Caption="配货退货申请量",
                        DataField="phthsql",
                        ColumnName = "phthsql",
                        IsVisible=true,ColumnType=typeof(NumberColumn).ToString(),
						DecimalScale = AppUtils.Pub_Qty,
						RoundMode = DataDigits.Digits_QtyRound
                    },
                    new TorvoDexColumnBase(){
                        Caption="建议采购量",
                        DataField="jycgl",
                        ColumnName = "jycgl",
                        IsVisible=true,ColumnType=typeof(NumberColumn).ToString(),
						DecimalScale = AppUtils.Pub_Qty,
						RoundMode = DataDigits.Digits_QtyRound
                    }
            };
            // The product column is followed by the issue-date text column and then the quantity
            // columns, all using AppUtils.Pub_Qty decimals and quantity rounding.
            FzDrpGridUtils.AppendColumnByUser(grid, columns);
        }
		public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            HashObjectList list = new HashObjectList();
            // The chart X axis offers a single choice, product (ptypeid), labelled with pfullname.
            list.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "商品", "ptypeid", "pfullname" }));
            selector.DataSource = list;
        }
		public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
		{
			IHashObject allInfo = new HashObject();
            // Only these seven fields can become chart series, even though the query can select
            // fourteen.
            allInfo.Add(new string[] { "kcyl", "zdkcl", "cgsl", "cgbhl", "xssl", "jxl", "jycgl" }, new object[] { "库存余量", "最低库存量", "采购总量", "采购补货数量", "销售总量", "均销量", "建议采购量" });
			HashObjectList list = new HashObjectList();
			// A missing value becomes "", which splits into nothing and so leaves the chart
			// selector empty.
			string ddistdetailfield = queruData.GetValue<string>("ddistdetailfield", "");
            foreach (string col in ddistdetailfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
			{
				// Each selected field becomes a pre-checked series only if it is one of the seven.
				// For example "kcyl,cgdhl,jycgl" gives two rows, kcyl and jycgl, because cgdhl has
				// no caption.
				if (allInfo.ContainsKey(col))
				{
					list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { allInfo.GetValue<string>(col), col, true }));
				}
			}
			grid.DataSource = list;
			// The row count follows the number of series that matched; it is 0 when none did.
			grid.DefaultRowCount = list.Count > 0 ? list.Count : 0;
		}
		protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            IHashObject rpcs = (IHashObject)ServerContext["ReportPowerList"];
            // These four identity columns are always shown whatever the query selects.
            string specialShowCols = "ptypeid,IssueDate,pctypeid,pstypeid";
            // specialShowCols is a non-empty constant, so the separator is always ",".
            string commaStr = string.IsNullOrEmpty(specialShowCols) ? "" : ",";
            // The result is a lower-case, comma-wrapped list. For ddistdetailfield "kcyl,jycgl" it
            // becomes ",ptypeid,issuedate,pctypeid,pstypeid,kcyl,jycgl,", so column jycgl is shown
            // and xssl is hidden. An empty selection only leaves a harmless ",," at the end.
            specialShowCols = string.Format(",{0}{1}{2},", specialShowCols, commaStr, queryParams.GetValue<string>("ddistdetailfield","")).ToLower();

            foreach (Galbenia.Windows.Controls.Column col in grid.Columns)
            {
                //指定列--需要查看报表，显示的列  必需显示
                if (col.DataField != null && specialShowCols.IndexOf(string.Format(",{0},", col.DataField.ToLower().Trim())) >= 0)
                {
                    // A matched base-info column is added to the grid's visible list and its
                    // visible state is set through the base class. A plain column is shown
                    // directly and registered as a visible common column.
                    if (col is XWBaseInfoColumn)
                    {
                        (grid as DrpGrid).AddVisibleColumn(col.DataField);
                        this.ChangeRptGridColumnVisibleState(col.DataField, true);
                    }
                    else
                    {
                        // For a shown NumberColumn, zero values display as blank.
                        if (col is NumberColumn)
                            (col as NumberColumn).DisplayEmptyForZero = true;
                        col.IsVisible = true;
                        (grid as DrpGrid).SetCommonColumnVisible(col.DataField, true);
                    }
                }
                else
                {
                    // An unmatched column is hidden on both paths. For a plain column
                    // DesignVisible is also cleared, and SetCommonColumnVisible is called only
                    // when the column has a DataField.
                    if (col is XWBaseInfoColumn)
                        this.ChangeRptGridColumnVisibleState(col.DataField, false);
                    else
                    {
                        col.DesignVisible = false;
                        col.IsVisible = false;
                        if (col.DataField != null)
                            (grid as DrpGrid).SetCommonColumnVisible(col.DataField, false);
                    }
                }
            }
        }
		protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            CheckBoxList ddistdetailfield = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // By default all fourteen quantity fields are selected, so a first query shows every
            // quantity column.
            ddistdetailfield.Value = new object[]
            {
                "kcyl", "zdkcl", "cgsl", "cgbhl", "cgdhl", "dzqxl", "xssl", "jxl", "xsbhl", "xsthl", "xsdhl", "phdhl", "phthsql", "jycgl"
            };

            //采购建议业务单据明细表右边智能查询 '数据内容'默认应该全选中',其中,'1'=退货-申请状态已审核，'2'=配货-申请状态已审核，'3'=订货-申请状态已审核'
            CheckBoxList optypeid = queryControlDict["opid"] as CheckBoxList;
            // The three opid codes described above are pre-selected.
            optypeid.Value = new object[] {
                "1","2","3"
            };

            //1.'17.含停售'--是':1' '否':2'
            CheckBox bop = queryControlDict["containsstop"] as CheckBox;
            // containsstop starts ticked.
            bop.IsChecked = true;
            // The opid and ddistdetailfield checkboxes are ticked so those defaults take part in
            // the query.
            queryCheckBoxDict["opid"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;           
        }
        void button1_Click(object sender, EventArgs e)
        {
            // The expression page opens modally; when its Ok fires, the report is re-queried with
            // the current conditions.
            PageAction page = new BuySuggestExpressionAction();
            page.ExecuteModal();
            var form = page.Form;
            // The handler is attached after ExecuteModal is called, and it passes this button's
            // sender and event arguments to doSearch.
            form.Ok += (sender1, e1) =>
            {
                this.doSearch(sender, e);
            };
        }

        void button2_Click(object sender, EventArgs e)
        {
            // The service timeout is raised to 600 before the order request goes out.
            this.Service.Timeout = 600;
            UIUtils.CheckError(Grid.RecordCount == 0, "无数据,无法生成订单！");
            // SaveData supplies the grid rows. Both the row-count check and this null check stop
            // with the same "no data" message.
            IList gridData = Grid.SaveData();
            UIUtils.CheckError(gridData == null, "无数据,无法生成订单！");
            var gridDataFilted = new HashObjectList();
            // rowno counts every row, including skipped ones, so error messages give the row's
            // position in the grid. For example, with jycgl values 5, 0, -2 and 3, rows 1 and 4
            // are kept.
            int rowno = 0;
            foreach (HashObject item in gridData)
            {
                rowno++;
                //过滤空量的离散色码
                if (item.GetValue<double>("jycgl") <= 0) continue;

                // A single jycgl of 1000000 or more fails the whole run; the message names the row
                // number and the product (ptypeid_pfullname).
                UIUtils.CheckError(item.GetValue<decimal>("jycgl") >= 1000000, string.Format("第{0}行，商品『{1}』中，颜色尺码明细『采购建议量』应该< 1000000 ", rowno, item.GetValue<string>("ptypeid_pfullname")));

                // Only the five fields the order needs are copied: btypeid1, jycgl, ptypeid,
                // pctypeid and pstypeid.
                HashObject selectedItem = new HashObject();
                selectedItem["btypeid1"] = item["btypeid1"];
                selectedItem["jycgl"] = item["jycgl"];
                selectedItem["ptypeid"] = item["ptypeid"];
                selectedItem["pctypeid"] = item["pctypeid"];
                selectedItem["pstypeid"] = item["pstypeid"];

                gridDataFilted.Add(selectedItem);
            }
            // The run stops if no rows remain after filtering, or if more than 10000 would be
            // sent.
            UIUtils.CheckError(gridDataFilted.Count == 0, "无采购量，无法生成采购订单！");
            UIUtils.CheckError(gridDataFilted.Count > 10000, "数据量过大，请缩小查询范围后重新生成采购订单！");
            // The order-settings page is opened modally to collect ctypeid and ktypeid.
            PageAction page = new BuySuggestOrderSetAction();
            page.ExecuteModal();
            var form = page.Form;//获取弹出窗口表单
            // The lambda captures gridDataFilted, so the rows that were filtered before the page
            // opened are the ones submitted.
            form.Ok += (sender1, e1) =>
            {
                //获取弹出窗口表单信息，提交时传出前端表单控件信息
                IHashObject orderSetData = page.Form.SaveData();
                // The filtered rows go to SetSaveOrder together with the ctypeid and ktypeid read
                // from the settings page.
                new BuySuggestListServiceProxy().SetSaveOrder(gridDataFilted, orderSetData.GetValue<string>("ctypeid"), orderSetData.GetValue<string>("ktypeid")
                    , (ret) =>
                {
                    // Whatever the server returns is shown as-is in a message box.
                    Galbenia.Windows.Common.MessageBox.Show(ret);
                });
            };
        }

        internal void doSearch(object sender, EventArgs e)
        {
            // The current query form values are saved, and the grid pager is refreshed with them
            // to rerun the report.
            IHashObject queryData = Form.SaveData();
            Grid.Pager.Refresh(queryData);
        }
	}
}
