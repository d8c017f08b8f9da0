/*
 * Runs a stock-age analysis report on top of ReportTemplateAction. It defines the report's grid
 * columns and chart selectors, and names the data procedure the template calls. Initialize reads
 * the CostView right and turns it into a mask string, which the column definitions, the
 * pre-refresh step and the chart Y list all reuse. Before each data bind, visible "$" columns
 * merge; after it, distributing columns stay visible only if their expand type is a normal column.
 * Toolbar buttons, added once the form loads, open the age-interval setup or a per-product detail
 * page, and querying is refused until an interval exists.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using DalreMex;
using DalreMex.Base;
using DalreMex.SysUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CarpaClient.SysUtils;
using System.Windows.Controls;
using CarpaClient.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using Button = Galbenia.Windows.Controls.Button;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Control = System.Windows.Controls.Control;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.Report
{
    public class StockAgeAnalyseAction : ReportTemplateAction
    {
        /// <summary>
        /// Mask text for cost figures: empty when CostView is granted, "****" otherwise; it becomes
        /// the ReplaceText of the price and total columns.
        /// </summary>
        private string rePlaceText = string.Empty;
        /// <summary>
        /// Also decides whether the chart Y list offers the stock amount item.
        /// </summary>
        private bool costView = false;
        public override void Initialize()
        {
            base.Initialize();
            Grid.BeforeDataBind += Grid_BeforeDataBind;
            Grid.AfterDataBind += Grid_AfterDataBind;
            this.Form.Loaded += Form_Loaded;
            this.TabControl.Selected += TabControl_Selected;

            var reportPowerList = this.ServerContext["ReportPowerList"] as IHashObject;
            // A missing CostView key reads as false, so costs stay masked unless the right is
            // explicitly present.
            costView = reportPowerList.GetValue<bool>("CostView", false);
            rePlaceText = costView ? "" : "****";
        }

        /// <summary>
        /// The bill detail button is shown only on the first tab; the null check covers the time
        /// before Form_Loaded has created it.
        /// </summary>
        void TabControl_Selected(object sender, EventArgs e)
        {
            var btnBillDetail = this.Form.FindControl<Button>("billdetail");
            if (btnBillDetail != null)
            {
                btnBillDetail.IsVisible = this.TabControl.SelectedTabIndex == 0;
            }
        }

        void Form_Loaded(object sender, EventArgs e)
        {
            // Buttons go into the "ActionBtnList" panel and the notice label into "Notice", which
            // is re-rendered afterwards so the new label appears.
            var btnlist = this.Form.FindControl<HPanel>("ActionBtnList");
            var notice = this.Form.FindControl<HPanel>("Notice");
            btnlist.IsVisible = true;
            Button configBtn = new Button() { Name = "stockAgeConfig", Text = "库龄区间" };
            // Both buttons share btn_Click, which dispatches on Name, so these names must match
            // its switch cases.
            configBtn.Click += btn_Click;
            Button billDetailBtn = new Button() { Name = "billdetail", Text = "单据明细" };
            billDetailBtn.Click += btn_Click;

            Label temporaryNotice = new Label() { Text = "            温馨提示：当前报表考虑到性能问题，采用的是作业方式取数据(作业执行时间可自行配置)，故该报表数据和其他报表数据可能出现不一致情况", TextColor = "RED", FontSize = 16, Name = "noticeBtn", IsVisible = true };
            // Clicking the notice shows where the scheduled data job's run time is configured.
            temporaryNotice.Click += new EventHandler(lb_LabelClick);
            btnlist.Items.Add(configBtn);
            btnlist.Items.Add(billDetailBtn);
            notice.Items.Add(temporaryNotice);
            notice.Render();

        }

        private void lb_LabelClick(object sender, EventArgs e)
        {
            MessageBox.Show("配置方式：数据库备份工具-自动备份设置-(登陆成功后)其他" +
                            "\n勾选当前帐套对应的执行计划，设置执行时间，点确认修改保存当前配置");
        }
        private void btn_Click(object sender, EventArgs e)
        {
            var btn = sender as Button;
            switch (btn.Name)
            {
                case "stockAgeConfig":
                    var configForm = new StockAgeConfigAction();
                    configForm.ExecuteModal();
                    break;
                case "billdetail":
                    // Nothing opens without a selected row or when the row's "_type" is "1".
                    if (Grid.SelectedRowData == null || "1".Equals(Grid.SelectedRowData.GetValue<string>("_type",""))) return;
                    var detailform = new StockAgeDetailAction();
                    // The detail page gets a clone of the last query plus ptypeid written as
                    // "id|||fullname", e.g. "12|||Widget".
                    var pageparams = PrevQueryParams.Clone();
                    pageparams["ptypeid"] = string.Format("{0}|||{1}", Grid.SelectedRowData.GetValue<string>("ptypeid", ""), Grid.SelectedRowData.GetValue<string>("ptypeid_pfullname", ""));
                    detailform.PageParams = pageparams;
                   detailform.ExecuteMDI();
                    break;
                default:
                    break;
            }
        }




        void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // With zero rows every column has AutoMerge turned off; otherwise only visible columns
            // whose name contains "$" merge.
            var rowcount = this.Grid.DataSource.Count;

            foreach (var c in this.Grid.Columns)
            {
                if (c.IsVisible && c.ColumnName.Contains("$") && rowcount != 0)
                    c.AutoMerge = true;
                else
                    c.AutoMerge = false;
            }

            // Both branches yield rowcount, so the default row count always equals the number of
            // data rows.
            this.Grid.DefaultRowCount = rowcount == 0 ? 0 : rowcount;
        }

        protected void Grid_AfterDataBind(object sender, EventArgs e)
        {
            //常规列字段名
            string normalColumns = "qty,total,retailtotal";

            (sender as DrpGrid).ClearVisibleDisColumns();
            foreach (Column c in this.Grid.Columns)
            {
                // Columns without a DataField, such as the DistributingExpand group header, are
                // skipped.
                if (c.DataField == null) continue;

                if (IsDistributingField(c.DataField))
                {
                    // The fourth underscore-separated part is the expand type, e.g. "a_b_c_total"
                    // gives "total". The IndexOf test is a substring match against
                    // "qty,total,retailtotal", so any part contained in that string keeps its
                    // column visible.
                    var expandType = c.DataField.Split('_')[3];
                    c.IsVisible = normalColumns.IndexOf(expandType) >= 0 ? true : false;

                    if (c.IsVisible)
                        (sender as DrpGrid).AddVisibleColumns(c.DataField);
                }

            }
        }

        protected override string DataProcName
        {
            get
            {
                return "StockAgeAnalyse";
            }
        }


        /// <summary>
        /// Builds the product, average age, average price and retail price columns, plus a
        /// DistributingExpand group holding quantity, amount and retail amount. Average price and
        /// amount carry the cost mask.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            var columns = new List<TorvoDexColumnBase>()
            {
                new TorvoDexColumnBase()
                {
                TypeName = "ptype", DataField = "ptypeid", DisplayFields = "pusercode,pfullname", ColumnName = "ptypeid", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()
                },

                new TorvoDexColumnBase()
                {
                    Caption = "平均库龄",  DataField = "stockageavg", TypeName="qty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()
                },
                new TorvoDexColumnBase()
                {
                    Caption = "库存均价",  DataField = "price", TypeName="price", ReplaceText = rePlaceText, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()
                },

                new TorvoDexColumnBase()
                {
                    Caption = "零售价",  DataField = "retailprice", TypeName="price", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()
                }, 
                
                new TorvoDexColumnBase()
                {
                    Caption = "", ColumnName = "DistributingExpand", IsVisible = true, ColumnType = typeof(Column).ToString(),
                    Children = new List<TorvoDexColumnBase>()
                    {
                        new TorvoDexColumnBase()
                        {
                            Caption = "库存数量",  DataField = "qty", TypeName = "qty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()
                        },

                        new TorvoDexColumnBase()
                        {
                            Caption = "库存金额",  DataField = "total", TypeName = "total", ReplaceText = rePlaceText, DecimalScale = AppUtils.Pub_Total, RoundMode = DataDigits.Digits_TotalRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()
                        },

                        new TorvoDexColumnBase()
                        {
                            Caption = "零售金额",  DataField = "retailtotal", TypeName = "total", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()
                        }

                    }
                }
            };

            // Each definition is turned into a concrete grid column before being appended.
            grid.AppendColumnByUser(columns.ConvertAll(c => (Column)TorvoDexColumnBase.CreateTorvoDexColumn(c)));
        }

        /// <summary>
        /// Before each refresh the visible set is rebuilt: base-info columns are added as visible
        /// columns, and every other column with a DataField is marked visible as a common column.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, Carpa.Collections.HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();

            foreach (var column in grid.Columns)
            {
                if (column.DataField == null) continue;
                if (column is XWBaseInfoColumn)
                {
                    (grid as DrpGrid).AddVisibleColumn(column.DataField);
                }
                else
                {
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                }

                // The comparison is case-insensitive but exact, so only price and total are
                // masked; retailprice and retailtotal never are.
                if (column.DataField.ToLower().Equals("total") || column.DataField.ToLower().Equals("price"))
                {
                    column.ReplaceText = rePlaceText;
                }
            }
        }

        /// <summary>
        /// The X axis offers a single choice, products keyed by ptypeid and labelled by pfullname,
        /// and it is preselected.
        /// </summary>
        public override void InitChartXSelectorItems(Galbenia.Windows.Controls.DropDownEdit selector)
        {
              IHashObject item1 = new Carpa.Collections.HashObject(
                new string[] { "text", "key", "showfield" },
                new object[] { "商品", "ptypeid", "pfullname" }
            );
              var list = new Carpa.Collections.HashObjectList();
              list.Add(item1);

              selector.DataSource = list;
              selector.SelectedIndex = 0;
        }

        /// <summary>
        /// The Y choices start unchecked. Stock amount is added only with CostView, so the list has
        /// three or four rows.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, Carpa.Collections.IHashObject queryData)
        {

            IHashObject item1 = new Carpa.Collections.HashObject(
               new string[] { "text", "key", "Checked" },
               new object[] { "平均库龄", "stockageavg", false }
           );

            IHashObject item2 = new Carpa.Collections.HashObject(
              new string[] { "text", "key", "Checked" },
              new object[] { "库存数量", "qty", false }
          );
            IHashObject item3 = new Carpa.Collections.HashObject(
              new string[] { "text", "key", "Checked" },
              new object[] { "库存金额", "total", false }
          );
            IHashObject item4 = new Carpa.Collections.HashObject(
              new string[] { "text", "key", "Checked" },
              new object[] { "零售金额", "retailtotal", false }
          );

            var list = new Carpa.Collections.HashObjectList();
            list.Add(item1);
            list.Add(item2);
            if (costView)
            {
                list.Add(item3);
            }
            list.Add(item4);
            grid.DataSource = list;
            // The list is never empty here, so the row count is simply its size.
            grid.DefaultRowCount = list.Count > 0 ? list.Count : 0;
        }

        /// <summary>
        /// Querying is blocked with a message while the service reports no age interval set; it
        /// returns true once that check passes.
        /// </summary>
        protected override bool ValidationQueryValue(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            var isSetted = Service.CheckIsSetted();
            UIUtils.CheckError(!isSetted, "您还未设置库龄区间，请先设置库龄区间");
            return true;
        }

        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // For these operators the branch filter is fixed to their own branch and cannot be
            // changed.
            if (AppUtils.IsJmOperator)
            {
                // The query dictionary must contain "branchid" and "containsstop" keys for this
                // handler to work.
                var branchIdEdit = queryControlDict["branchid"] as XWSelectorEdit;
                branchIdEdit.Text = AppUtils.branchname;
                branchIdEdit.Value = AppUtils.branchid;
                branchIdEdit.IsEnabled = false;
            }
            var ktypeEdit = (queryControlDict["ktypeid"] as XWSelectorEdit);
            (queryControlDict["containsstop"] as CheckBox).IsChecked = true ;
        }

    }
}
