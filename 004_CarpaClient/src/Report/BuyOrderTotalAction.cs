/*
 * Sets up a purchase-order summary report grid, grouped by base-info columns such as supplier,
 * handler, product category, color, size and the assist fields. Its measures are ordered, arrived,
 * terminated and not-arrived quantities and amounts. InitRptGridColumns declares every column, and
 * Initialize registers which base-info columns start hidden and hooks the grid's Loaded and
 * BeforeDataBind events. QueryItemExtHandler fills the query form with defaults under the keys
 * dlistfield, ddistdetailfield and ptypecategory. SetRptGridBeforeRefresh and the two chart
 * selector methods read those same keys from queryParams to choose visible columns and chart axes.
 * CreateInitQueryValues adds the date range as checktime_s/checktime_e query entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Controls;
using CarpaClient.SysUtils;
using DalreMex;
using DalreMex.Base;
using DalreMex.SysUtils;
using Carpa.Silverlight;
using CarpaClient.Utils;
using Control = System.Windows.Controls.Control;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    /// <summary>
    /// Declares no fields of its own; it works through base members (Grid, Service,
    /// RptGridColInitVisibleStateRegister, ChangeRptGridColumnVisibleState) and overrides base
    /// hooks.
    /// </summary>
    public class BuyOrderTotalAction : ReportTemplateAction
    {
        /// <summary>
        /// Grid and the visibility register are used only after base.Initialize has run. Each call
        /// to this method subscribes the two grid handlers once more.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            #region 报表字段初始隐藏状态
            // The entries are keyed by DataField and cover every base-info column from
            // InitRptGridColumns except ptypeid1. This matches Grid_Loaded, which keeps ptypeid1
            // as the only visible base-info column.
            RptGridColInitVisibleStateRegister.Add("btypeid", false);
            RptGridColInitVisibleStateRegister.Add("etypeid", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid", false);

            RptGridColInitVisibleStateRegister.Add("assist1", false);
            RptGridColInitVisibleStateRegister.Add("assist2", false);
            RptGridColInitVisibleStateRegister.Add("assist3", false);
            RptGridColInitVisibleStateRegister.Add("assist4", false);
            RptGridColInitVisibleStateRegister.Add("assist5", false);
            RptGridColInitVisibleStateRegister.Add("assist6", false);
            RptGridColInitVisibleStateRegister.Add("assist7", false);
            RptGridColInitVisibleStateRegister.Add("assist8", false);

            RptGridColInitVisibleStateRegister.Add("colorid", false);
            RptGridColInitVisibleStateRegister.Add("sizeid", false);

            #endregion

            Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            Grid.Loaded += new RoutedEventHandler(Grid_Loaded);
        }


        /// <summary>
        /// Empties the DrpGrid's visible-column list and re-adds only XWBaseInfoColumn columns
        /// named in dlistfield, so after loading only ptypeid1 is listed. Number and group columns
        /// are not touched here.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Names are wrapped in commas so lookups match whole names only. For example,
            // ",ptypeid," is not found in ",ptypeid1,", so the plain product column stays out.
            string dlistfield = ",ptypeid1,";


            // The handler expects a DrpGrid sender. With any other sender the 'as' cast yields
            // null and the next call throws NullReferenceException.
            DrpGrid getGrid = sender as DrpGrid;
            getGrid.ClearVisibleColumns();
            foreach (Column column in getGrid.Columns)
            {
                // DataField is lowercased before the lookup, so a DataField of "PtypeID1" would
                // also match.
                if (column is XWBaseInfoColumn && dlistfield.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                    getGrid.AddVisibleColumn(column.DataField);
            }

        }

        /// <summary>
        /// Recomputes cell merging before each bind from the current DataSource. Every column is
        /// set explicitly, so a merge flag from an earlier bind never carries over.
        /// </summary>
        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {

            // Grid is cast to the Galbenia DataGrid to read DataSource.Count. An empty source
            // gives rowCount 0.
            int rowCount = ((DataGrid)Grid).DataSource.Count;

            foreach (Column column in Grid.Columns)
            {
                // Merging needs all three conditions together: the column is visible, its
                // ColumnName contains "$", and there is at least one row. An empty result
                // therefore switches merging off on every column.
                if (column.IsVisible && column.ColumnName.Contains("$") && rowCount != 0)
                    column.AutoMerge = true;
                else
                    column.AutoMerge = false;
            }
            // DefaultRowCount follows the bound row count. For example, 25 rows gives 25 and an
            // empty source gives 0.
            Grid.DefaultRowCount = rowCount == 0 ? 0 : rowCount;
        }

        #region 初始化动态变化列名称
        /// <summary>
        /// Builds the full column catalogue and passes it to FzDrpGridUtils.AppendColumnByUser. The
        /// IsVisible flags here are starting values only; SetRptGridBeforeRefresh later sets
        /// visibility from the selected field lists. The entries are base-info columns, four
        /// grouped header columns (dh, tp, end, not) whose Children are NumberColumns, and two
        /// standalone percentage columns.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            List<TorvoDexColumnBase> columns = new List<TorvoDexColumnBase>
			{
		        new TorvoDexColumnBase
                {
                   // Each base-info entry names its lookup TypeName and pairs a code field with a
                   // full-name field. The full-name field's first letter (b, e, p) is the same one
                   // InitChartXSelectorItems uses to build showfield; for example, btypeid gives
                   // bfullname.
                   TypeName="btype", DataField="btypeid", DisplayCaptions="供应商编号,供应商名称", DisplayFields="busercode,bfullname", ColumnName="btype",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()

                },
                  new TorvoDexColumnBase
                {
                   TypeName="etype", DataField="etypeid", DisplayCaptions="经手人编号,经手人名称", DisplayFields="eusercode,efullname", ColumnName="etype",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()

                },
                   new TorvoDexColumnBase
                {
                    TypeName="ptype", DataField="ptypeid1", DisplayCaptions="商品类别1编号,商品类别1名称", DisplayFields="pusercode,pfullname", ColumnName="ptypeid1",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()

                },
                    new TorvoDexColumnBase
                {
                    TypeName="ptype",  DataField="ptypeid2", DisplayCaptions="商品类别2编号,商品类别2名称", DisplayFields="pusercode,pfullname", ColumnName="ptypeid2",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()

                },
                    new TorvoDexColumnBase
                {
                   TypeName="ptype",  DataField="ptypeid3", DisplayCaptions="商品类别3编号,商品类别3名称", DisplayFields="pusercode,pfullname", ColumnName="ptypeid3",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()

                },
                    new TorvoDexColumnBase
                {
                   TypeName="ptype", DataField="ptypeid", DisplayFields="pusercode,pfullname", ColumnName="ptype",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()

                },
                new TorvoDexColumnBase
                {
                   TypeName="pctype",  DataField="colorid", DisplayFields="pcusercode,pcfullname", ColumnName="colorid",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()

                },
                new TorvoDexColumnBase
                {
                    TypeName="pstype",  DataField="sizeid", DisplayFields="psusercode,psfullname", ColumnName="sizeid",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()

                },
	           new TorvoDexColumnBase
                {
                    TypeName="ptype", DataField="assist1",  DisplayFields="assist1", ColumnName="assist1",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()
                },
                   new TorvoDexColumnBase
                {
                   TypeName="ptype", DataField="assist2",  DisplayFields="assist2", ColumnName="assist2",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()

                },
                    new TorvoDexColumnBase
                {
                    TypeName="ptype",  DataField="assist3",  DisplayFields="assist3", ColumnName="assist3",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()

                },
                    new TorvoDexColumnBase
                {
                    TypeName="ptype",  DataField="assist4",  DisplayFields="assist4", ColumnName="assist4",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()

                },
                    new TorvoDexColumnBase
                {
                    TypeName="ptype", DataField="assist5",  DisplayFields="assist5", ColumnName="assist5",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()

                },
                new TorvoDexColumnBase
                {
                    TypeName="ptype", DataField="assist6",  DisplayFields="assist6", ColumnName="assist6",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()

                },
                new TorvoDexColumnBase
                {
                    TypeName="ptype",  DataField="assist7",  DisplayFields="assist7", ColumnName="assist7",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()

                },
                new TorvoDexColumnBase
                {
                   TypeName="ptype",  DataField="assist8",  DisplayFields="assist8", ColumnName="assist8",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()

                },
				new TorvoDexColumnBase
				{
					Caption = "订货",
					ColumnName = "dh",
                    IsVisible=true,
					ColumnType = typeof(Column).ToString(),
					Children=new List<TorvoDexColumnBase>
					{
				        new TorvoDexColumnBase
				        {
				            // Every numeric child in this file uses AppUtils.Pub_Qty as its
				            // decimal scale and Digits_QtyRound as its rounding mode, whether it
				            // holds a quantity, price, rate or amount. Of the dh group's eleven
				            // children, only dhqty, dhreftotal, dhdiscount1 and dhtax_total start
				            // visible.
				            Caption = "数量",
				            DataField = "dhqty",
                            DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=true,
					        ColumnType = typeof(NumberColumn).ToString()
				        },
				         new TorvoDexColumnBase
				        {
				            Caption = "无税金额",
				            DataField = "dhtotal",
                            DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=false,
					        ColumnType = typeof(NumberColumn).ToString()
				        },
			         new TorvoDexColumnBase
				        {
				            Caption = "参考单价",
				            DataField = "dhrefprice",
                            DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=false,
					        ColumnType = typeof(NumberColumn).ToString()
				        },
				        new TorvoDexColumnBase
				        {
				            Caption = "参考金额",
				            DataField = "dhreftotal",
                            DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=true,
					        ColumnType = typeof(NumberColumn).ToString()
				        },
				        new TorvoDexColumnBase
				        {
				            Caption = "折扣率",
				            DataField = "dhdiscount1",
                            DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=true,
					        ColumnType = typeof(NumberColumn).ToString()
				        },
				        new TorvoDexColumnBase
				        {
				            Caption = "无税单价",
				            DataField = "dhprice",
                            DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=false,
					        ColumnType = typeof(NumberColumn).ToString()
				        },
				        new TorvoDexColumnBase
				        {
				            Caption = "含税单价",
				            DataField = "dhtaxprice",
                            DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=false,
					        ColumnType = typeof(NumberColumn).ToString()
				        },
				       new TorvoDexColumnBase
				        {
				            Caption = "税率",
				            DataField = "dhtax1",
                             DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=false,
					        ColumnType = typeof(NumberColumn).ToString()
				        },
				        new TorvoDexColumnBase
				        {
				            Caption = "税额",
				            DataField = "dhtaxtotal",
                            DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=false,
					        ColumnType = typeof(NumberColumn).ToString()
				        },
				     new TorvoDexColumnBase
				        {
				            Caption = "含税金额",
				            DataField = "dhtax_total",
                            DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=true,
					        ColumnType = typeof(NumberColumn).ToString()
				        },
				        new TorvoDexColumnBase
				        {
				            Caption = "折扣额",
				            DataField = "dhdiscounttotal",
                            DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=false,
					        ColumnType = typeof(NumberColumn).ToString()
				        }
		         
					}
				},new TorvoDexColumnBase
				   {
				       Caption = "到货",
				       ColumnName = "tp",
                       IsVisible=true,
				       ColumnType = typeof(Column).ToString(),
				       Children=new List<TorvoDexColumnBase>
					   {
				           new TorvoDexColumnBase
				           {
				               // The tp, end and not groups each hold the same three measures,
				               // named prefix + qty, reftotal and tax_total.
				               // InitChartYSelectorItems offers all nine of them as chart choices.
				               Caption = "数量",
				               DataField = "tpqty",
                                 DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=true,
					        ColumnType = typeof(NumberColumn).ToString()
				           },
					       new TorvoDexColumnBase
				        {
				            Caption = "参考金额",
				            DataField = "tpreftotal",
                            DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=true,
					        ColumnType = typeof(NumberColumn).ToString()
				        },
					     new TorvoDexColumnBase
				        {
				            Caption = "含税金额",
				            DataField = "tptax_total",
                             DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=true,
					        ColumnType = typeof(NumberColumn).ToString()
				        }
		         
					   }
				   },
					 new TorvoDexColumnBase
				   {
				       Caption = "终止",
				       ColumnName = "end",
                       IsVisible=true,
				       ColumnType = typeof(Column).ToString(),
				       Children=new List<TorvoDexColumnBase>
					   {
				           new TorvoDexColumnBase
				           {
				               // SetRptGridBeforeRefresh matches these DataField names, for
				               // example endqty, against ddistdetailfield. The names must stay
				               // exactly as the query editor's values spell them.
				               Caption = "数量",
				               DataField = "endqty",
                               DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=true,
					        ColumnType = typeof(NumberColumn).ToString()
				           },
					       new TorvoDexColumnBase
				        {
				            Caption = "参考金额",
				            DataField = "endreftotal",
                               DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=true,
					        ColumnType = typeof(NumberColumn).ToString()
				        },
					     new TorvoDexColumnBase
				        {
				            Caption = "含税金额",
				            DataField = "endtax_total",
                               DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=true,
					        ColumnType = typeof(NumberColumn).ToString()
				        }
		         
					   }
				   },
					    new TorvoDexColumnBase
				   {
				       Caption = "未到货",
				       ColumnName = "not",
                       IsVisible=true,
				       ColumnType = typeof(Column).ToString(),
				       Children=new List<TorvoDexColumnBase>
					   {
				           new TorvoDexColumnBase
				           {
				               // The not group ends the grouped headers. The topercent and
				               // endpercent columns after it are top-level columns whose DataField
				               // equals their ColumnName.
				               Caption = "数量",
				               DataField = "notqty",
                               DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=true,
					        ColumnType = typeof(NumberColumn).ToString()
				           },
					        new TorvoDexColumnBase
				        {
				            Caption = "参考金额",
				            DataField = "notreftotal",
                            DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=true,
					        ColumnType = typeof(NumberColumn).ToString()
				        },
					     new TorvoDexColumnBase
				        {
				            Caption = "含税金额",
				            DataField = "nottax_total",
                               DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=true,
					        ColumnType = typeof(NumberColumn).ToString()
				        }
		         
					   }
				   },
					new TorvoDexColumnBase
				        {
				            Caption = "到货率%",
				            DataField = "topercent",ColumnName="topercent",
                               DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=true,
					        ColumnType = typeof(NumberColumn).ToString()
				        },
                    new TorvoDexColumnBase
				        {
				            Caption = "完成率%",
				            DataField = "endpercent",ColumnName="endpercent",
                               DecimalScale=AppUtils.Pub_Qty,
					        RoundMode=DataDigits.Digits_QtyRound,
					        IsVisible=true,
					        ColumnType = typeof(NumberColumn).ToString()
				        }

			};
            // Column creation is handed to FzDrpGridUtils. This class keeps no reference to the
            // list afterwards.
            FzDrpGridUtils.AppendColumnByUser(grid, columns);
        }
        #endregion

        /// <summary>
        /// Fills the X-axis drop-down with the grouping fields the user chose in dlistfield, in the
        /// order they were chosen. Only fields the chart supports are kept.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queryParams)
        {
            // The key array and caption array are given in matching order. Only ptypeid, etypeid
            // and btypeid can become X-axis choices.
            IHashObject items = new HashObject
                {
                    {new[] { "ptypeid", "etypeid", "btypeid" }, new object[] {"商品", "经手人", "供应商" }}
                };
            HashObjectList values;

            //添加是生成X轴选择框下拉列表值，根据用户选择显示字段，和X拍不显示得字段过滤
            values = new HashObjectList();
            // Every occurrence of "ptypecategory" is removed before splitting, and empty pieces
            // are dropped. For example, "ptypecategory,btypeid,colorid" becomes ["btypeid",
            // "colorid"]. colorid is not a key in items, so only btypeid produces an entry.
            string[] dlistFields = queryParams.GetValue<string>("dlistfield", "").Replace("ptypecategory", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string dlistField in dlistFields)
            {
                if (items.ContainsKey(dlistField))
                {
                    // showfield is the field's first letter plus "fullname", so ptypeid gives
                    // pfullname and etypeid gives efullname. Substring(0, 1) always has a
                    // character to take, because empty pieces were dropped and the field matched a
                    // key.
                    values.Add(new HashObject(new[] { "text", "key", "showfield" }, new object[] { items.GetValue<string>(dlistField), dlistField, string.Format("{0}fullname", dlistField.Substring(0, 1)) }));
                }
            }
            selector.DataSource = values;
            // Selects the first choice when there is one. Index -1 leaves nothing selected when no
            // chosen field is chartable.
            selector.SelectedIndex = values.Count > 0 ? 0 : -1;
        }


        /// <summary>
        /// Lists the measures chosen in ddistdetailfield as chart Y-axis rows, each unchecked.
        /// Measures that are not among the fifteen chartable keys are skipped.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            // Keys and captions are given in matching order. Adding a key without its caption at
            // the same position would shift every later caption onto the wrong field.
            IHashObject items = new HashObject
                {
                    {new[] {
                                 "dhqty",  
                                 "dhreftotal",
                                 "dhtotal",
                                 "dhtaxtotal",
                                 "dhtax_total",
                                 "dhdiscounttotal",                                
                                 "tpqty",
                                 "tptax_total",
                                 "tpreftotal",
                                 "endqty",
                                 "endtax_total",
                                 "endreftotal",
                                 "notqty",
                                 "nottax_total",
                                 "notreftotal" }, 
                       new object[] {
                                        "订货数量" ,
                                        "订货参考金额",
                                        "订货无税金额",
                                        "订货税额",
                                        "订货含税金额",
                                        "订货折扣额",
                                         "到货数量" ,
                                        "到货含税金额",
                                        "到货参考金额",
                                        "终止数量" ,
                                         "终止含税金额",
                                          "终止参考金额"  ,
                                        "未到货数量" ,
                                         "未到货含税金额",
                                          "未到货参考金额"  
                                    }
                    }
                };
            HashObjectList values;
            //根据是用户选择显示得字段生成明细选择框下拉数据
            values = new HashObjectList();
            // With the defaults QueryItemExtHandler sets (16 fields), dhprice, dhdiscount1,
            // topercent and endpercent are not keys here. The grid therefore gets 12 rows.
            string[] ddistdetailFields = queryParams.GetValue<string>("ddistdetailfield", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string ddistdetailField in ddistdetailFields)
            {
                if (items.ContainsKey(ddistdetailField))
                {
                    // Checked starts false on every row, so no measure is preselected for the
                    // chart.
                    values.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { items.GetValue<string>(ddistdetailField), ddistdetailField, false }));

                }
            }

            grid.DataSource = values;
            // Row count equals the number of matched measures, and is zero when nothing matched.
            grid.DefaultRowCount = values.Count > 0 ? values.Count : 0;

        }



        /// <summary>
        /// Extends the base initial query values with the supplied time range written to the
        /// checktime_s and checktime_e controls.
        /// </summary>
        protected override IList CreateInitQueryValues(HashObject PrevQueryParams, HashObject timeRange)
        {
            IList rs = base.CreateInitQueryValues(PrevQueryParams, timeRange);
            #region 改成了指定日期。
            // Because this flag is true, both conditions below hold whenever timeRange is
            // non-null. PrevQueryParams.ContainsKey is then never evaluated, since ||
            // short-circuits.
            bool isInitQueryControls = true;
            if (timeRange != null)
            {
                HashObject query = null;

                if (isInitQueryControls || !PrevQueryParams.ContainsKey("billdate_s"))
                {
                    query = new HashObject();
                    // timeRange must contain BeginDate and EndDate. Each new entry pairs a
                    // fieldvalue with the fieldname of the query control it sets.
                    query["fieldvalue"] = timeRange["BeginDate"];
                    query["fieldname"] = "checktime_s";
                    rs.Add(query);
                }

                if (isInitQueryControls || !PrevQueryParams.ContainsKey("billdate_e"))
                {
                    query = new HashObject();
                    query["fieldvalue"] = timeRange["EndDate"];
                    query["fieldname"] = "checktime_e";
                    rs.Add(query);
                }
            }
            #endregion
            return rs;
        }


        #region 链接查询, 设置报表表头前置处理函数
        /// <summary>
        /// Rebuilds column visibility from the query before each refresh. The DrpGrid's
        /// visible-column list is cleared first, so only columns re-added below remain listed.
        /// Base-info columns are switched through ChangeRptGridColumnVisibleState and
        /// AddVisibleColumn, while other columns get IsVisible directly.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();
            var state = queryParams.GetValue<string>("dlistfield", "");
            var split = string.IsNullOrEmpty(state) ? "" : ",";
            // dlistfield and ddistdetailfield are joined with a comma only when dlistfield is
            // non-empty. For example, "btypeid" and "dhqty" give "btypeid,dhqty", while an empty
            // dlistfield gives just "dhqty".
            state = string.Format("{0}{1}{2}", state, split, queryParams.GetValue<string>("ddistdetailfield", ""));
            if (string.IsNullOrEmpty(state))
            {
                // With no grouping or detail fields selected, the whole grid is hidden and no
                // column is changed.
                grid.IsVisible = false;
            }
            else
            {
                grid.IsVisible = true;
                foreach (Column column in grid.Columns)
                {
                    //显示的报表字段设置为可以显示
                    if (string.Format(",{0},", state).IndexOf(string.Format(",{0},", column.DataField.ToLower().Trim())) >= 0)
                    {
                        if (column is XWBaseInfoColumn)
                        {
                            ChangeRptGridColumnVisibleState(column.DataField, true);
                            (grid as DrpGrid).AddVisibleColumn(column.DataField);
                        }
                        else
                        {
                            // Shown number columns display zero as an empty cell.
                            if (column is NumberColumn)
                                (column as NumberColumn).DisplayEmptyForZero = true;
                            column.IsVisible = true;
                        }


                    }
                    else
                    {
                        // Any column not named in state is hidden, including group children that
                        // started visible in InitRptGridColumns.
                        if (column is XWBaseInfoColumn)
                            ChangeRptGridColumnVisibleState(column.DataField, false);
                        else
                            column.IsVisible = false;
                    }
                    // Runs after the general rule for the same column, so it can re-show ptypeid1
                    // to ptypeid3 even when the rule above hid them. The test is a plain substring
                    // search on state, and the category list is read again for each column.
                    if (state.IndexOf("ptypecategory") != -1)
                    {
                        //用户选择的商品类别（价格类型）
                        string[] q = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        // A length of 8 selects ptypeid1, ptypeid2 and ptypeid3. It excludes
                        // ptypeid, which has 7 characters.
                        if (column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                        {
                            //价格类型编辑框设置时如果用户没有选择或则不选择任何一个价格，则默认只显示价格1
                            var p = q.Length == 0 ? 1 : q.Length;
                            // Character 7 is the trailing digit of ptypeid1 to ptypeid3, and a
                            // column is shown when that digit is at most p.
                            if (Convert.ToInt32(column.DataField.Substring(7, 1)) <= p)
                            {
                                ChangeRptGridColumnVisibleState(column.DataField, true);
                                (grid as DrpGrid).AddVisibleColumn(column.DataField);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 查询窗体KEY为："dlistfield"和"ddistdetailfield"编辑框面板数据处理
        /// <summary>
        /// Sets the query form's defaults. Every key looked up must exist in the dictionaries,
        /// because the Dictionary indexer throws KeyNotFoundException for a missing key.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            // Holds the one dlistfield option to pre-check, ptypecategory. The empty value is
            // unused; only the key is tested.
            IHashObject key = new HashObject(new[] { "ptypecategory" }, new object[] { "" });

            DataGrid dlistFildGrid;
            dlistFildGrid = queryControlDict["dlistfield"] as DataGrid;

            // Each row returned by SaveData whose "value" is ptypecategory gets its "checked"
            // entry set to true.
            IList saveData = dlistFildGrid.SaveData();
            foreach (IHashObject item in saveData)
            {
                // A row without a "value" entry reads as "", which is not a key, so that row is
                // left as is.
                if (key.ContainsKey(item.GetValue<string>("value", "")))
                {
                    item["checked"] = true;
                }
            }
            //明细查看字段
            (queryControlDict["ddistdetailfield"] as CheckBoxList).Value = new object[] {
                                 "dhqty",  
                                 "dhprice",
                                 "dhreftotal",
                                 "dhdiscount1", 
                                 "dhtax_total",                               
                                 "tpqty",
                                 "tpreftotal",
                                 "tptax_total",
                                 "endqty",
                                 "endreftotal",
                                 "endtax_total",
                                 "notqty",
                                 "notreftotal",
                                 "nottax_total", 
                                 "topercent",
                                  "endpercent" };
            // The service's price list gets an extra first entry whose value is the same one the
            // editor is set to below, which makes that entry the default selection.
            IList tmp = base.Service.GetPrice_RSB();
            tmp.Insert(0, new HashObject(new[] { "text", "value" }, new[] { "订单单价", "" }));
            DropDownEdit salePriceDropDownEdit = queryControlDict["salepriceid"] as DropDownEdit;
            salePriceDropDownEdit.DataTextField = "text";
            salePriceDropDownEdit.DataValueField = "value";
            salePriceDropDownEdit.DataSource = tmp;
            salePriceDropDownEdit.Value = "";
            //设置默认的商品类别
            (queryControlDict["ptypecategory"] as CheckBoxList).Value = new object[] { "1" };
            //设置默认机构
            CheckBoxList opIdEditor = queryControlDict["opid"] as CheckBoxList;
            // Every operator returned is preselected: its "value" entries are gathered into
            // opIdDefaultValue in list order.
            IList operators = base.Service.GetOpList(2);

            opIdEditor.DataSource = operators;
            opIdEditor.DataTextField = "text";
            opIdEditor.DataValueField = "value";

            // The array is sized from the list's ICollection count. Each element is read as a
            // HashObject, so each operator entry must be one.
            object[] opIdDefaultValue = new object[((System.Collections.ICollection)operators).Count];
            for (int i = 0; i < ((System.Collections.ICollection)operators).Count; i++)
            {
                IHashObject tmp2 = operators[i] as HashObject;
                opIdDefaultValue[i] = tmp2.GetValue<string>("value");
            }
            opIdEditor.Value = opIdDefaultValue;
            (queryControlDict["containsstop"] as Galbenia.Windows.Controls.CheckBox).IsChecked = true;
            (queryControlDict["ifaudit"] as CheckBoxList).Value = new object[] { "0", "1","2" };
            //复选框的选择方式一定要放在最下面
            queryCheckBoxDict["dlistfield"].IsChecked = true;
            // The detail-field, price, audit and operator filters are enabled by default, like the
            // dlistfield checkbox above.
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            queryCheckBoxDict["ifaudit"].IsChecked = true;
            queryCheckBoxDict["opid"].IsChecked = true;
        }
        #endregion
    }

}
