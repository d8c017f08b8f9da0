/*
 * Drives a product buy/sale/stock analysis report on top of ReportTemplateAction, with data from
 * the "PtypeBuySale" data procedure. It defines a column tree: base-info columns for supplier,
 * branch, category levels, product, colour and size; eight hidden assist columns; and grouped
 * quantity/amount columns for purchases, sales and stock. Before each refresh it shows only the
 * columns named by the query's grouping and detail selections, expanding the "qty" and "total"
 * tokens into field lists that depend on branch mode. It masks cost amounts when the user lacks
 * cost view and no sale price is chosen. Initialize reads that permission, so it must run before
 * refreshes and the chart Y selector, which both depend on it. Query-form setup fills in defaults,
 * locks branch choices for JM operators and keeps the branch selector's parameters in step with
 * the branch mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

using DalreMex.Base;
using DalreMex.SysUtils;
using CarpaClient.SysUtils;
using CarpaClient.Controls;

namespace CarpaClient.Report
{
    /// <summary>
    /// Report action whose field names must stay in step across the column tree, the dinField
    /// lists, the chart label map and the JM hiding list.
    /// </summary>
    public class PtypeBuySaleAnalyseAction : ReportTemplateAction
    {

        /// <summary>
        /// Calls the base first, then registers starting visibility, reads the cost permission and
        /// hooks data binding.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Six columns start hidden. ptypeid1 and ptype are left out, so the first category
            // level and the product stay visible by default.
            this.RptGridColInitVisibleStateRegister.Add("btypeid", false);
            this.RptGridColInitVisibleStateRegister.Add("branchid", false);
            this.RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            this.RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            this.RptGridColInitVisibleStateRegister.Add("colorid", false);
            this.RptGridColInitVisibleStateRegister.Add("sizeid", false);

            // CostView defaults to false when the key is absent. Without it, masked amount columns
            // show "****" instead of their values.
            IHashObject reportPowerList = ServerContext["ReportPowerList"] as IHashObject;
            costView = reportPowerList.GetValue<bool>("CostView", false);
            this.rePlaceText = costView ? "" : "****";

            // Runs before each bind, so merge flags follow the columns made visible by the last
            // refresh.
            this.Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);

            // JM operators lose the distribution, transfer and return purchase columns and the JM
            // distribution column.
            if (AppUtils.IsJmOperator)
                this.InitColumnVisibleWhenJM();
        }

        /// <summary>
        /// Mask text for cost amounts: empty when cost view is allowed, "****" otherwise. It is set
        /// in Initialize and read in SetRptGridBeforeRefresh.
        /// </summary>
        private string rePlaceText = string.Empty;
        /// <summary>
        /// Cost-view permission from ReportPowerList. It also restricts the amount options offered
        /// in InitChartYSelectorItems.
        /// </summary>
        private bool costView = false;

        /// <summary>
        /// Hides the eight JM-excluded columns by their names.
        /// </summary>
        private void InitColumnVisibleWhenJM()
        {
            this.Grid.FindColumn("phjhqty").IsVisible = false;
            this.Grid.FindColumn("phjhtotal").IsVisible = false;
            this.Grid.FindColumn("dpjhqty").IsVisible = false;
            this.Grid.FindColumn("dpjhtotal").IsVisible = false;

            this.Grid.FindColumn("thjhqty").IsVisible = false;
            this.Grid.FindColumn("thjhtotal").IsVisible = false;

            this.Grid.FindColumn("jmphqty").IsVisible = false;
            this.Grid.FindColumn("jmphtotal").IsVisible = false;
        }

        /// <summary>
        /// Turns on AutoMerge only for visible columns whose name contains "$" or "assist", and
        /// only when rows exist. Every other column has merging switched off. For example, with 5
        /// rows a visible assist1 merges, while with 0 rows nothing merges.
        /// </summary>
        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            int count = (this.Grid.DataSource as ICollection).Count;
            foreach (Column column in this.Grid.Columns)
            {
                if (column.IsVisible && column.ColumnName.Contains("$") && count != 0)
                    column.AutoMerge = true;
                else if (column.IsVisible && column.ColumnName.Contains("assist") && count != 0)
                {
                    column.AutoMerge = true;
                }
                else
                    column.AutoMerge = false;
            }
            // Both branches of the conditional give count, so the default row count always equals
            // the number of bound rows.
            this.Grid.DefaultRowCount = (count == 0 ? 0 : count);
        }


        /// <summary>
        /// Name of the data procedure the template base class uses for this report.
        /// </summary>
        protected override string DataProcName
        {
            get
            {
                return "PtypeBuySale";
            }
        }

        /// <summary>
        /// Describes the report's column tree and adds it to the grid, with product assist columns
        /// after it.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // Base-info columns show code and full name through DisplayFields. The data fields of
            // the leaf columns are the names matched by the dinField lists and the chart label
            // map. Amount leaves use Digits_QtyRound, the same rounding as quantities.
            var sourceDict = new List<TorvoDexColumnBase>() { 
                new TorvoDexColumnBase{ TypeName = "btype", DataField = "btypeid", DisplayFields = "busercode,bfullname", DisplayCaptions = "主供应商编号,主供应商名称", ColumnName = "btypeid", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() }, 

               new TorvoDexColumnBase{ TypeName="bctype",DataField="branchid", DisplayFields="bcusercode,bcfullname", ColumnName="bctype", IsVisible = true ,ColumnType=typeof(XWBaseInfoColumn).ToString()}, 

               new TorvoDexColumnBase{ TypeName="ptype",DataField="ptypeid1", DisplayCaptions="商品类别1编号,商品类别1名称",DisplayFields="pusercode,pfullname", ColumnName="ptypeid1", IsVisible = true,ColumnType=typeof(XWBaseInfoColumn).ToString() }, 
               new TorvoDexColumnBase{ TypeName="ptype",DataField="ptypeid2", DisplayCaptions="商品类别2编号,商品类别2名称",DisplayFields="pusercode,pfullname", ColumnName="ptypeid2", IsVisible =true ,ColumnType=typeof(XWBaseInfoColumn).ToString()}, 
               new TorvoDexColumnBase{ TypeName="ptype",DataField="ptypeid3", DisplayCaptions="商品类别3编号,商品类别3名称",DisplayFields="pusercode,pfullname", ColumnName="ptypeid3", IsVisible = true,ColumnType=typeof(XWBaseInfoColumn).ToString() }, 
               new TorvoDexColumnBase{ TypeName="ptype",DataField="ptypeid", DisplayFields="pusercode,pfullname", ColumnName="ptype", IsVisible = true ,ColumnType=typeof(XWBaseInfoColumn).ToString()}, 
               new TorvoDexColumnBase{ TypeName="pctype",DataField="colorid",DisplayFields="pcusercode,pcfullname", ColumnName="colorid", IsVisible = true ,ColumnType=typeof(XWBaseInfoColumn).ToString()}, 
               new TorvoDexColumnBase{ TypeName="pstype",DataField="sizeid", DisplayFields="psusercode,psfullname", ColumnName="sizeid", IsVisible = true ,ColumnType=typeof(XWBaseInfoColumn).ToString()}, 
               // assist
               new TorvoDexColumnBase{ DataField = "assist1", ColumnName = "assist1", IsVisible = false, ColumnType = typeof(TextColumn).ToString() },
               new TorvoDexColumnBase{ DataField = "assist2", ColumnName = "assist2", IsVisible = false, ColumnType = typeof(TextColumn).ToString() },
               new TorvoDexColumnBase{ DataField = "assist3", ColumnName = "assist3", IsVisible = false, ColumnType = typeof(TextColumn).ToString() },
               new TorvoDexColumnBase{ DataField = "assist4", ColumnName = "assist4", IsVisible = false, ColumnType = typeof(TextColumn).ToString() },
               new TorvoDexColumnBase{ DataField = "assist5", ColumnName = "assist5", IsVisible = false, ColumnType = typeof(TextColumn).ToString() },
               new TorvoDexColumnBase{ DataField = "assist6", ColumnName = "assist6", IsVisible = false, ColumnType = typeof(TextColumn).ToString() },
               new TorvoDexColumnBase{ DataField = "assist7", ColumnName = "assist7", IsVisible = false, ColumnType = typeof(TextColumn).ToString() },
               new TorvoDexColumnBase{ DataField = "assist8", ColumnName = "assist8", IsVisible = false, ColumnType = typeof(TextColumn).ToString() },
               
            new TorvoDexColumnBase{ Caption = "进货", ColumnName = "JH", IsVisible = true ,ColumnType=typeof(Column).ToString() , Children = new List<TorvoDexColumnBase>{
               new TorvoDexColumnBase{ Caption = "采购进货", ColumnName = "CGJH", IsVisible = true ,ColumnType=typeof(Column).ToString() , Children = new List<TorvoDexColumnBase>{
                       new TorvoDexColumnBase{ Caption="数量",DataField="cgjhqty",TypeName="qty",RoundMode = AppUtils.DataDigits.Digits_QtyRound,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                       new TorvoDexColumnBase{ Caption="参考金额",DataField="cgjhtotal",TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound ,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                    }
                },

                new TorvoDexColumnBase{ Caption = "配货进货", ColumnName = "PHJH", IsVisible = true ,ColumnType=typeof(Column).ToString() , Children = new List<TorvoDexColumnBase>{
                       new TorvoDexColumnBase{ Caption="数量",DataField="phjhqty",TypeName="qty",RoundMode = AppUtils.DataDigits.Digits_QtyRound,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                       new TorvoDexColumnBase{ Caption="参考金额",DataField="phjhtotal",TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound ,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                    }
                },
            
                new TorvoDexColumnBase{ Caption = "调配进货", ColumnName = "DPJH", IsVisible = true ,ColumnType=typeof(Column).ToString() , Children = new List<TorvoDexColumnBase>{
                       new TorvoDexColumnBase{ Caption="数量",DataField="dpjhqty",TypeName="qty",RoundMode = AppUtils.DataDigits.Digits_QtyRound,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                       new TorvoDexColumnBase{ Caption="参考金额",DataField="dpjhtotal",TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound ,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                    }
                },
            
                new TorvoDexColumnBase{ Caption = "退货进货", ColumnName = "THJH", IsVisible = true ,ColumnType=typeof(Column).ToString() , Children = new List<TorvoDexColumnBase>{
                       new TorvoDexColumnBase{ Caption="数量",DataField="thjhqty",TypeName="qty",RoundMode = AppUtils.DataDigits.Digits_QtyRound,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                       new TorvoDexColumnBase{ Caption="参考金额",DataField="thjhtotal",TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound ,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                    }
                },

                new TorvoDexColumnBase{ Caption = "进货合计", ColumnName = "JHHJ", IsVisible = true ,ColumnType=typeof(Column).ToString() , Children = new List<TorvoDexColumnBase>{
                       new TorvoDexColumnBase{ Caption="数量",DataField="jhhjqty",TypeName="qty",RoundMode = AppUtils.DataDigits.Digits_QtyRound,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                       new TorvoDexColumnBase{ Caption="参考金额",DataField="jhhjtotal",TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound ,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                    }
                },
            

               }},


               new TorvoDexColumnBase{ Caption = "销售", ColumnName = "XS", IsVisible = true ,ColumnType=typeof(Column).ToString() , Children = new List<TorvoDexColumnBase>{
               new TorvoDexColumnBase{ Caption = "零售", ColumnName = "LS", IsVisible = true ,ColumnType=typeof(Column).ToString() , Children = new List<TorvoDexColumnBase>{
                       new TorvoDexColumnBase{ Caption="数量",DataField="lsqty",TypeName="qty",RoundMode = AppUtils.DataDigits.Digits_QtyRound,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                       new TorvoDexColumnBase{ Caption="参考金额",DataField="lstotal",TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound ,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                    }
                },

                new TorvoDexColumnBase{ Caption = "批发销售", ColumnName = "PFXS", IsVisible = true ,ColumnType=typeof(Column).ToString() , Children = new List<TorvoDexColumnBase>{
                       new TorvoDexColumnBase{ Caption="数量",DataField="pfxsqty",TypeName="qty",RoundMode = AppUtils.DataDigits.Digits_QtyRound,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                       new TorvoDexColumnBase{ Caption="参考金额",DataField="pfxstotal",TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound ,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                    }
                },
            
                new TorvoDexColumnBase{ Caption = "加盟配货", ColumnName = "JMPH", IsVisible = true ,ColumnType=typeof(Column).ToString() , Children = new List<TorvoDexColumnBase>{
                       new TorvoDexColumnBase{ Caption="数量",DataField="jmphqty",TypeName="qty",RoundMode = AppUtils.DataDigits.Digits_QtyRound,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                       new TorvoDexColumnBase{ Caption="参考金额",DataField="jmphtotal",TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString()}, 
                    }
                },
            
                new TorvoDexColumnBase{ Caption = "销售合计", ColumnName = "XSHJ", IsVisible = true ,ColumnType=typeof(Column).ToString() , Children = new List<TorvoDexColumnBase>{
                       new TorvoDexColumnBase{ Caption="数量",DataField="xshjqty",TypeName="qty",RoundMode = AppUtils.DataDigits.Digits_QtyRound,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                       new TorvoDexColumnBase{ Caption="参考金额",DataField="xshjtotal",TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString()}, 
                    }
                },
            
               }},

               new TorvoDexColumnBase{ Caption = "库存", ColumnName = "KC", IsVisible = true ,ColumnType=typeof(Column).ToString() , Children = new List<TorvoDexColumnBase>{
                       new TorvoDexColumnBase{ Caption="上期数量",DataField="kcsqqty",TypeName="qty",RoundMode = AppUtils.DataDigits.Digits_QtyRound,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                       new TorvoDexColumnBase{ Caption="上期参考金额",DataField="kcsqtotal",TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound ,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                       new TorvoDexColumnBase{ Caption="本期数量",DataField="kcqty",TypeName="qty",RoundMode = AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString()}, 
                       new TorvoDexColumnBase{ Caption="本期参考金额",DataField="kctotal",TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound,IsVisible = true ,ColumnType=typeof(XWNumberColumn).ToString()}, 
                    }
                },
               
            };
            // The fixed column descriptions are appended before AddPtypeAssists is called on the
            // same grid.
            FzDrpGridUtils.AppendColumnByUser(grid, sourceDict);
            this.AddPtypeAssists(grid);
        }

        /// <summary>
        /// Sets column visibility and amount masking from the query parameters before data is
        /// reloaded. Each grid column is matched against a comma-wrapped list of selected fields.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(Galbenia.Windows.Controls.XWGrid grid, Carpa.Collections.HashObject queryParams)
        {
            #region MyRegion

            // dinField1 and dinField2 list every quantity and amount field. dinField3 and
            // dinField4 are the branch mode 1 subsets, which drop the distribution, transfer,
            // return and JM distribution fields.
            string dinField1 = "cgjhqty,phjhqty,dpjhqty,thjhqty,jhhjqty,lsqty,pfxsqty,jmphqty,xshjqty,kcqty,kcsqqty",
                   dinField2 = "cgjhtotal,phjhtotal,dpjhtotal,thjhtotal,jhhjtotal,lstotal,pfxstotal,jmphtotal,xshjtotal,kctotal,kcsqtotal",
                   dinField3 = "cgjhqty,jhhjqty,lsqty,pfxsqty,xshjqty,kcqty,kcsqqty",
                   dinField4 = "cgjhtotal,jhhjtotal,lstotal,pfxstotal,xshjtotal,kctotal,kcsqtotal";
            #endregion

            ((DrpGrid)grid).ClearVisibleColumns();
            // Joins the grouping and detail selections and wraps them in commas. For example,
            // "ptypeid,btypeid" plus "qty,total" gives ",ptypeid,btypeid,qty,total,", and an empty
            // grouping gives ",qty,total,".
            string ddinField = queryParams.GetValue<string>("dlistfield", "");
            ddinField = String.Format(",{0}{1}{2},", ddinField, String.IsNullOrEmpty(ddinField) ? "" : ",", queryParams.GetValue<string>("ddistdetailfield", ""));

            // "qty" is expanded first. No quantity field contains "total", so the next replace
            // only touches the original token. For example, ",qty," in mode 0 becomes
            // ",cgjhqty,phjhqty,...,kcsqqty,".
            ddinField = ddinField.Replace("qty", queryParams.GetValue<int>("branchmode", 0) == 1 ? dinField3 : dinField1);
            // Expands "total" the same way. It cannot touch the already expanded quantity names.
            ddinField = ddinField.Replace("total", queryParams.GetValue<int>("branchmode", 0) == 1 ? dinField4 : dinField2);

            // The grid columns were cleared of visibility just before this loop, so every column
            // is re-decided here.
            foreach (Column column in grid.Columns)
            {
                #region 列显示控制

                // Wrapping the lower-cased data field in commas gives whole-entry matches only.
                // Columns without a data field always take the hide branch.
                if (column.DataField != null && ddinField.IndexOf("," + column.DataField.ToLower().Trim() + ",") >= 0)
                {
                    //Col中的XWEdit显示控制
                    if (column is XWBaseInfoColumn)
                    {
                        // Base-info columns are shown through the report visibility register and
                        // DrpGrid's visible-column list, not through IsVisible directly.
                        ChangeRptGridColumnVisibleState(column.DataField, true);
                        (grid as DrpGrid).AddVisibleColumn(column.DataField);
                    }
                    else
                    {
                        // Applies the mask to an amount column only when no sale price is chosen
                        // and the field is not one of the four sale amounts. For example, with
                        // cost view off and sale price "", kctotal shows "****" but lstotal shows
                        // its value. Picking any sale price clears the mask everywhere.
                        if (column.DataField.IndexOf("total") > -1 && queryParams.GetValue<string>("salepriceid", "").Equals("") && ",lstotal,pfxstotal,jmphtotal,xshjtotal,".IndexOf(column.DataField) == -1)
                            column.ReplaceText = this.rePlaceText;
                        else
                            column.ReplaceText = "";

                        column.IsVisible = true;
                        (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                    }
                }
                else
                {
                    // Unselected columns are hidden by the same two routes used to show them.
                    if (column is XWBaseInfoColumn)
                        ChangeRptGridColumnVisibleState(column.DataField, false);
                    else
                    {
                        column.IsVisible = false;
                        (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                    }
                }
                #endregion
                #region 商品的是否显示，取决于类别
                // "ptypecategory" can only come from the grouping list, because the expansions
                // never contain it.
                if (ddinField.IndexOf("ptypecategory") != -1)
                {
                    // Splits the selected category levels. Empty entries are dropped, so an empty
                    // selection gives a zero-length array.
                    string[] ptypeTypeArr = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // A length of 8 picks "ptypeidN" fields and excludes "ptypeid", which is 7
                    // characters. The eighth character is the level digit.
                    if (column.DataField != null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                    {
                        // Uses the number of selected levels, not their values. "1,2" shows
                        // ptypeid1 and ptypeid2, "3" alone shows only ptypeid1, and an empty
                        // selection still shows level 1.
                        int maxtypevalue = ptypeTypeArr.Length == 0 ? 1 : ptypeTypeArr.Length;
                        if (Convert.ToInt32(column.DataField.Substring(7, 1)) <= maxtypevalue)
                        {
                            ChangeRptGridColumnVisibleState(column.DataField, true);
                            (grid as DrpGrid).AddVisibleColumn(column.DataField);
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Offers the chart X axis choices: product, supplier and branch, in the order they appear
        /// in the grouping selection. Other grouping fields are skipped.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            var temp = new HashObject { { "ptypeid", "商品" }, { "btypeid", "主供应商" }, { "branchid", "机构" } };
            HashObjectList list = new HashObjectList();
            // Removing "ptypecategory" leaves an empty entry, which the split then drops.
            string groupSelection = queruData.GetValue<string>("dlistfield", "").Replace("ptypecategory", "");
            foreach (string field in groupSelection.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (temp.ContainsKey(field))
                {
                    // showfield names the full-name display field of the matching base-info
                    // column: "bcfullname" for branchid, "pfullname" for ptypeid and "bfullname"
                    // for btypeid.
                    list.Add(new HashObject { { "text", temp.GetValue<string>(field) }, { "key", field }, { "showfield", String.Format("{0}fullname", field.IndexOf("branchid") != -1 ? "bc" : field.Substring(0, 1)) } });
                }
            }
            selector.DataSource = list;
            // Selects the first choice, or nothing (-1) when no groupable field was selected.
            selector.SelectedIndex = list.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Fills the chart Y grid with one checkable row per measure. The detail tokens are
        /// expanded the same way as in the refresh, except amounts are cut down to sale amounts
        /// when cost would be masked.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            #region

            // Same four lists as in SetRptGridBeforeRefresh. Changes there must be repeated here.
            string dinField1 = "cgjhqty,phjhqty,dpjhqty,thjhqty,jhhjqty,lsqty,pfxsqty,jmphqty,xshjqty,kcqty,kcsqqty",
                   dinField2 = "cgjhtotal,phjhtotal,dpjhtotal,thjhtotal,jhhjtotal,lstotal,pfxstotal,jmphtotal,xshjtotal,kctotal,kcsqtotal",
                   dinField3 = "cgjhqty,jhhjqty,lsqty,pfxsqty,xshjqty,kcqty,kcsqqty",
                   dinField4 = "cgjhtotal,jhhjtotal,lstotal,pfxstotal,xshjtotal,kctotal,kcsqtotal";
            #endregion
            #region
            // Label map for each measure. Expanded names missing from it are dropped from the
            // list.
            var temp = new HashObject { { "cgjhqty", "采购进货数量" }, { "cgjhtotal", "采购进货参考金额" }, 
                                        { "phjhqty", "配货进货数量" }, { "phjhtotal", "配货进货参考金额" }, 
                                        { "dpjhqty", "调配进货数量" }, { "dpjhtotal", "调配进货参考金额" }, 
                                        { "thjhqty", "退货进货数量" }, { "thjhtotal", "退货进货参考金额" }, 
                                        { "jhhjqty", "进货合计数量" }, { "jhhjtotal", "进货合计参考金额" }, 
                                        { "lsqty", "零售数量" }, { "lstotal", "零售参考金额" }, 
                                        { "pfxsqty", "批发销售数量" }, { "pfxstotal", "批发销售参考金额" }, 
                                        { "jmphqty", "加盟配货数量" }, { "jmphtotal", "加盟配货参考金额" }, 
                                        { "xshjqty", "销售合计数量" }, { "xshjtotal", "销售合计参考金额" }, 
                                        { "kcsqqty", "上期库存数量" }, { "kcsqtotal", "上期库存参考金额" }, 
                                        { "kcqty", "本期库存数量" }, { "kctotal", "本期库存参考金额" }};
            #endregion
            #region
            HashObjectList list = new HashObjectList();
            string groupSelection = queruData.GetValue<string>("ddistdetailfield", "");
            // True when amounts would be masked in the grid. In that case only sale amounts are
            // offered, and jmphtotal is also left out in branch mode 1.
            bool onlySaleTotal = !costView && queruData.GetValue<string>("salepriceid", "").Equals("");
            // For example, "qty,total" in mode 0 with cost view off and sale price "" gives 11
            // quantities plus 4 amounts, 15 rows. In mode 1 it gives 7 plus 3, 10 rows.
            groupSelection = groupSelection.Replace("qty", queruData.GetValue<int>("branchmode", 0) == 1 ? dinField3 : dinField1);
            groupSelection = groupSelection.Replace("total", queruData.GetValue<int>("branchmode", 0) == 1 ? (onlySaleTotal ? "lstotal,pfxstotal,xshjtotal" : dinField4) :
                                                             (onlySaleTotal ? "lstotal,pfxstotal,jmphtotal,xshjtotal" : dinField2));



            foreach (string field in groupSelection.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (temp.ContainsKey(field))
                {
                    // Every measure row starts unchecked.
                    list.Add(new HashObject { { "text", temp.GetValue<string>(field) }, { "key", field }, { "Checked", false } });
                }
            }
            grid.DataSource = list;

            // Both branches of the conditional give list.Count.
            grid.DefaultRowCount = list.Count > 0 ? list.Count : 0;
            #endregion
        }

        /// <summary>
        /// Sets the query form's starting state and the branch-mode behaviour. It forces category
        /// and product grouping on, fills the sale price list, sets default levels and details, and
        /// chooses branch defaults by operator type.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // Keys that must always be ticked in the grouping list, whatever their saved state.
            IHashObject temp = new HashObject(new string[] { "ptypecategory", "ptypeid" }, new object[] { "", "" });
            DataGrid dlistfield = queryControlDict["dlistfield"] as DataGrid;
            IList selector = dlistfield.SaveData();
            IHashObject obj = null;
            foreach (IHashObject item in selector)
            {
                // Ticks the category and product options in the saved selection.
                if (temp.ContainsKey(item.GetValue<string>("value", "")))
                {
                    item["checked"] = true;
                }
                // JM operators may not group by supplier, so that option is removed below.
                if (AppUtils.IsJmOperator && item.GetValue<string>("value", "").Equals("btypeid"))
                {
                    obj = item;
                }
            }
            // Removal happens after the loop, because changing the list while enumerating it would
            // break the enumeration.
            if (obj != null)
            {
                selector.Remove(obj);
            }
            dlistfield.DataSource = selector;
            DropDownEdit salepriceSelector = queryControlDict["salepriceid"] as DropDownEdit;

            var priceList = this.Service.GetPrice_RSB();

            #region 判断加盟商价

            // Both branches put the "单据单价" entry, value "", at index 0. That empty value becomes
            // salepriceid "", which turns on masking and the sale-only amount choices.
            if (priceList.Count > 0)
            {
                priceList.Insert(0, new HashObject(new string[] { "text", "value" }, new object[] { "单据单价", "" }));
            }
            else
            {
                priceList.Add(new HashObject(new string[] { "text", "value" }, new object[] { "单据单价", "" }));
            }

            #endregion
            salepriceSelector.DataSource = priceList;

            // Index 0 is always the empty-valued "单据单价" entry inserted above.
            salepriceSelector.SelectedIndex = 0; ;

            ((CheckBox)queryControlDict["containsstop"]).IsChecked = true;

            CheckBoxList checkBoxList = (CheckBoxList)queryControlDict["ptypecategory"];
            // One category level by default, so a refresh shows only ptypeid1.
            checkBoxList.Value = new object[] { "1" };

            CheckBoxList checkBoxList1 = (CheckBoxList)queryControlDict["ddistdetailfield"];
            // The "qty" and "total" tokens are expanded later by the refresh and the chart Y
            // selector.
            checkBoxList1.Value = new object[] { "qty", "total" };

            XWSelectorEdit btypeidControl = (XWSelectorEdit)queryControlDict["btypeid"];
            XWSelectorEdit branchid = (XWSelectorEdit)queryControlDict["branchid"];

            // JM operators are fixed to their own branch in branch mode index 1, with the branch,
            // mode and supplier controls disabled.
            if (AppUtils.IsJmOperator)
            {
                branchid.Value = AppUtils.branchid;
                branchid.Text = AppUtils.branchname;
                branchid.IsEnabled = false;
                RadioButtonList branchmodeControl = (RadioButtonList)queryControlDict["branchmode"];
                branchmodeControl.SelectedIndex = 1;
                branchmodeControl.IsEnabled = false;
                btypeidControl.IsEnabled = false;
            }
            else
            {
                // Default internal branch, matching the values the mode change handler sets for
                // mode "0".
                branchid.Value = "00001";
                branchid.Text = "内部机构";
            }

            ((CarpaClient.Selector.ReportSelector)branchid.Selector).SetParamsBeforeBegin = new CarpaClient.Selector.SelectorSetParams(SelectorSetParams);
            ((ToggleButton)queryCheckBoxDict["dlistfield"]).IsChecked = true;
            ((ToggleButton)queryCheckBoxDict["ddistdetailfield"]).IsChecked = true;
            ((ToggleButton)queryCheckBoxDict["ptypecategory"]).IsChecked = true;
            //内外部机构切换时更换branchid的选择方式
            ((RadioButtonList)queryControlDict["branchmode"]).Change += delegate(object sender, EventArgs e)
            {
                // "0" selects the internal branch set. Any other value selects the JM set.
                string branchModeValue = ((RadioButtonList)sender).Value.ToString() ?? "0";//内部机构
                XWSelectorEdit branchidSelector = queryControlDict["branchid"] as XWSelectorEdit;
                XWSelectorEdit ktypeidSelector = queryControlDict["ktypeid"] as XWSelectorEdit;

                #region 判断

                if (branchModeValue.Equals("0"))
                {
                    // Mode 0 uses select type 15 and mode 1 uses select type 16. Both clear
                    // ktypeid. SetSetParams writes the same values into the selector parameters.
                    branchidSelector.Tag = "SELECTTYPE=15|ISQUICKQUERY=1|CLEARCONTROL=ktypeid";
                    branchidSelector.Value = "00001";
                    branchidSelector.Text = "内部机构";
                }
                else
                {
                    branchidSelector.Tag = "SELECTTYPE=16|ISQUICKQUERY=1|CLEARCONTROL=ktypeid";
                    branchidSelector.Value = "00004";
                    branchidSelector.Text = "加盟机构";
                }

                #endregion

                // The store choice is cleared because it may not belong to the newly chosen branch
                // set.
                ktypeidSelector.Text = null;
                ktypeidSelector.Value = null;

                #region 初始化

                ((ToggleButton)queryCheckBoxDict["branchid"]).IsChecked = true;
                ((ToggleButton)queryCheckBoxDict["ktypeid"]).IsChecked = false;

                #endregion
            };
        }

        /// <summary>
        /// Callback run before the branch selector opens. It refreshes the selector parameters from
        /// the current mode and always returns true.
        /// </summary>
        public bool SelectorSetParams(object sender, string PageUrl, bool IsEnterPress)
        {
            SetSetParams(this.Form.ChildForms[0].GetControl<XWSelectorEdit>("branchid"));
            return true;
        }

        /// <summary>
        /// 改变tag属性值，点击带出选择方式
        /// </summary>
        /// <param name="control"></param>
        private void SetSetParams(XWSelectorEdit control)
        {
            // Reads the mode from the first child form, so that form must hold the branchmode
            // control.
            RadioButtonList branchmodeControl = this.Form.ChildForms[0].FindControl<RadioButtonList>("branchmode");
            string branchModeValue = branchmodeControl.Value.ToString();

            // The values match the Tag strings set by the branch mode change handler: 15 for
            // internal, 16 otherwise.
            if (branchModeValue.Equals("0"))
            {
                control.SelectorPageParams["selecttype"] = 15;
                control.SelectorPageParams["isquickquery"] = 1;
                control.SelectorPageParams["clearcontrol"] = "ktypeid";
            }
            else
            {
                control.SelectorPageParams["selecttype"] = 16;
                control.SelectorPageParams["isquickquery"] = 1;
                control.SelectorPageParams["clearcontrol"] = "ktypeid";
            }
        }
    }
}
