/*
 * Drives a sales analysis report: it defines the report grid's columns, fills and links the query
 * form's controls, and decides before each refresh which columns appear. Initialize registers the
 * starting column visibility and hooks the grid's Loaded and BeforeDataBind events.
 * QueryItemExtHandler keeps the query control dictionaries in fields, and the branch, branch-mode
 * and query-schema handlers later use them to reload the operator and sale-type lists. The
 * comma-joined field lists in the query parameters "dlistfield", "ddistdetailfield" and
 * "ptypecategory" feed SetRptGridBeforeRefresh and the chart selectors. Franchise operators
 * (AppUtils.IsJmOperator) get a locked branch, fewer sale types and no cctotal column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Selector;
using CarpaClient.SysUtils;
using DalreMex.Base;
using DalreMex.SysUtils;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Control = System.Windows.Controls.Control;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    public class SaleComplexAnalyseAction : ReportTemplateAction
    {
        /// <summary>
        /// Every base-info column except the category columns starts hidden. cctotal also starts
        /// hidden for franchise operators. Both grid handlers are attached here, so they run on
        /// every later load and bind.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            RptGridColInitVisibleStateRegister.Add("btypeid", false);
            RptGridColInitVisibleStateRegister.Add("branchid", false);

            RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);

            RptGridColInitVisibleStateRegister.Add("colorid", false);
            RptGridColInitVisibleStateRegister.Add("sizeid", false);
            if (AppUtils.IsJmOperator)
            {
                RptGridColInitVisibleStateRegister.Add("cctotal", false);
            }
            Grid.Loaded += Grid_Loaded;
            Grid.BeforeDataBind += Grid_BeforeDataBind;
        }

        /// <summary>
        /// ColsCanMerge is wrapped in commas so only whole field names match: ",ptypeid1," is
        /// found, but ",ptypeid," is not. Of all base-info columns, only ptypeid1 is re-added as a
        /// visible column after the reset. The "_qty" entry in ExpandColumns points at the
        /// saleqtyExpand child column defined in InitRptGridColumns.
        /// </summary>
        void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            string ColsCanMerge = ",ptypeid1,";  //可合并的列
            DrpGrid grid = sender as DrpGrid;
            grid.ClearVisibleColumns();

            foreach (Column column in grid.Columns)
            {
                if (column is XWBaseInfoColumn)
                {
                    if (ColsCanMerge.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1) grid.AddVisibleColumn(column.DataField);
                }
            }

            IDictionary<string, string> expandColumns = new Dictionary<string, string>();
            expandColumns.Add("_qty", "saleqtyExpand");

            grid.ExpandColumns = expandColumns;
        }

        /// <summary>
        /// Merging of equal adjacent cells is switched on only for visible columns whose name
        /// contains "$" or "assist", and only when rows exist. Every other column, and every column
        /// when the data source is empty, has merging turned off, so a setting left over from an
        /// earlier bind cannot carry over.
        /// </summary>
        void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            int rowCount = Grid.DataSource.Count;
            foreach (Column column in Grid.Columns)
            {
                if (column.IsVisible && column.ColumnName.Contains("$") && rowCount != 0)
                {
                    column.AutoMerge = true;
                } else  
                    if (column.IsVisible && column.ColumnName.Contains("assist") && rowCount != 0)
                    {
                        column.AutoMerge = true;
                    }
                    else
                        column.AutoMerge = false;
            }

            // An empty result gives a default row count of 0; any other result gives exactly the
            // row count.
            Grid.DefaultRowCount = (rowCount == 0 ? 0 : rowCount);
        }

        /// <summary>
        /// Returns the fixed DataProcName string the base template reads for this report.
        /// </summary>
        protected override string DataProcName
        {
            get { return "SaleComplexAnalyse"; }
        }

        /// <summary>
        /// Column descriptors are listed in display order: customer, branch, three category levels,
        /// product, colour and size, eight hidden custom attributes, then the quantity and amount
        /// figures. Base-info columns carry both a code and a name field in DisplayFields. The name
        /// fields match the showfield values used by InitChartXSelectorItems.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            List<TorvoDexColumnBase> dList = new List<TorvoDexColumnBase>
            {
                #region 客户信息
                new TorvoDexColumnBase
                {
                    TypeName = "btype",
                    DataField = "btypeid",
                    DisplayCaptions = "客户编号,客户名称",
                    DisplayFields = "busercode,bfullname",
                    ColumnName = "btype",
                    IsVisible = true,
                    ColumnType = typeof (XWBaseInfoColumn).ToString()
                },
                #endregion

                #region 机构信息
                new TorvoDexColumnBase
                {
                    TypeName = "bctype",
                    DataField = "branchid",
                    DisplayCaptions = "机构编号,机构名称",
                    DisplayFields = "bcusercode,bcfullname",
                    ColumnName = "bctype",
                    IsVisible = true,
                    ColumnType = typeof (XWBaseInfoColumn).ToString()
                },
                #endregion

              #region 商品信息
                new TorvoDexColumnBase
                {
                    TypeName = "ptype",
                    DataField = "ptypeid1",
                    DisplayCaptions = "商品类别1编号,商品类别1名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid1",
                    IsVisible = true,
                    ColumnType = typeof (XWBaseInfoColumn).ToString()
                },
                new TorvoDexColumnBase
                {
                    TypeName = "ptype",
                    DataField = "ptypeid2",
                    DisplayCaptions = "商品类别2编号,商品类别2名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid2",
                    IsVisible = true,
                    ColumnType = typeof (XWBaseInfoColumn).ToString()
                },
                new TorvoDexColumnBase
                {
                    TypeName = "ptype",
                    DataField = "ptypeid3",
                    DisplayCaptions = "商品类别3编号,商品类别3名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid3",
                    IsVisible = true,
                    ColumnType = typeof (XWBaseInfoColumn).ToString()
                },
                new TorvoDexColumnBase
                {
                    TypeName = "ptype",
                    DataField = "ptypeid",
                    DisplayCaptions = "商品编号,商品名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid",
                    IsVisible = true,
                    ColumnType = typeof (XWBaseInfoColumn).ToString()
                },
                #endregion

              #region 商品颜色尺码
                new TorvoDexColumnBase
                {
                    TypeName = "pctype",
                    DataField = "colorid",
                    DisplayFields = "pcusercode,pcfullname",
                    ColumnName = "colorid",
                    IsVisible = true,
                    ColumnType = typeof (XWBaseInfoColumn).ToString()
                },
                new TorvoDexColumnBase
                {
                    TypeName = "pstype",
                    DataField = "sizeid",
                    DisplayFields = "psusercode,psfullname",
                    ColumnName = "sizeid",
                    IsVisible = true,
                    ColumnType = typeof (XWBaseInfoColumn).ToString()
                },
                #endregion

              #region 商品自定义属性
                new TorvoDexColumnBase
                {
                    DataField = "assist1",
                    ColumnName = "assist1",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                new TorvoDexColumnBase
                {
                    DataField = "assist2",
                    ColumnName = "assist2",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                 new TorvoDexColumnBase
                {
                    DataField = "assist3",
                    ColumnName = "assist3",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                 new TorvoDexColumnBase
                {
                    DataField = "assist4",
                    ColumnName = "assist4",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                 new TorvoDexColumnBase
                {
                    DataField = "assist5",
                    ColumnName = "assist5",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                 new TorvoDexColumnBase
                {
                    DataField = "assist6",
                    ColumnName = "assist6",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                 new TorvoDexColumnBase
                {
                    DataField = "assist7",
                    ColumnName = "assist7",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                 new TorvoDexColumnBase
                {
                    DataField = "assist8",
                    ColumnName = "assist8",
                    IsVisible = false,
                    ColumnType = typeof(TextColumn).ToString()
                },
                #endregion

              #region 业务数量
                new TorvoDexColumnBase
                {
                    Caption = "尺码",
                    ColumnName = "qtyDetail",
                    IsVisible = false,
                    ColumnType = typeof (Column).ToString(),
                    Children = new List<TorvoDexColumnBase>
                    {
                        new TorvoDexColumnBase
                        {
                            // This child has no DataField of its own. It is the target named by
                            // Grid_Loaded's ExpandColumns, and its visibility follows the display
                            // mode set in SetRptGridBeforeRefresh.
                            ColumnName = "saleqtyExpand",
                            TypeName = "qty",
                            RoundMode = DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof (XWNumberColumn).ToString()
                        }
                    }
                },
                new TorvoDexColumnBase
                {
                    TypeName = "qty",
                    Caption = "销售数量",
                    DataField = "saleqty",
                    RoundMode = DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof (XWNumberColumn).ToString()
                },
                new TorvoDexColumnBase
                {
                    TypeName = "total",
                    Caption = "销售金额",
                    DataField = "saletotal",
                    RoundMode = DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof (XWNumberColumn).ToString()
                },
                new TorvoDexColumnBase
                {
                    TypeName = "price",
                    Caption = "销售均价",
                    DataField = "saleprice",
                    RoundMode = DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof (XWNumberColumn).ToString()
                },
                new TorvoDexColumnBase
                {
                    TypeName = "total",
                    Caption = "税额",
                    DataField = "taxtotal",
                    RoundMode = DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof (XWNumberColumn).ToString()
                },
                new TorvoDexColumnBase
                {
                    TypeName = "price",
                    Caption = "含税单价",
                    DataField = "taxprice",
                    RoundMode = DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof (XWNumberColumn).ToString()
                },
                 new TorvoDexColumnBase
                {
                    TypeName = "total",
                    Caption = "抽成额",
                    DataField = "cctotal",
                    RoundMode = DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof (XWNumberColumn).ToString()
                },
                new TorvoDexColumnBase
                {
                    TypeName = "total",
                    Caption = "价税合计",
                    DataField = "tax_total",
                    RoundMode = DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof (XWNumberColumn).ToString()
                },
                 new TorvoDexColumnBase
                {
                    TypeName = "total",
                    Caption = "参考金额",
                    DataField = "reftotal",
                    RoundMode = DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof (XWNumberColumn).ToString()
                },
                  new TorvoDexColumnBase
                {
                    Caption = "销售量比重%",
                    DataField = "xslbz",
                    DecimalScale=2,
                    RoundMode = DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof (XWNumberColumn).ToString()
                  },
                   new TorvoDexColumnBase
                {
                    Caption = "价税合计比重%",
                    DataField = "jshjbz",
                       DecimalScale=2,
                    RoundMode = DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof (XWNumberColumn).ToString()
                } 
                #endregion
            };

            // The descriptors are turned into grid columns first, and only then are the product
            // assist columns added.
            FzDrpGridUtils.AppendColumnByUser(grid, dList);
            AddPtypeAssists(grid);
        }

        /// <summary>
        /// Builds the chart's horizontal-axis choices from the row fields the user chose. The
        /// "ptypecategory" text is removed before splitting. For example,
        /// "ptypecategory,ptypeid,btypeid" becomes ",ptypeid,btypeid", which gives two items:
        /// product first, then customer. Fields other than branchid, ptypeid and btypeid are
        /// ignored. An empty result leaves SelectedIndex at -1; otherwise the first item is
        /// selected.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queryParams)
        {
            IHashObject columns = new HashObject();
            HashObjectList dList = new HashObjectList();

            string[] yAxisFields = queryParams.GetValue("dlistfield", "").Replace("ptypecategory", "").Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string fieldName in yAxisFields)
            {
                if (fieldName.Equals("branchid"))
                {
                    dList.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "机构", "branchid", "bcfullname" }));

                }
                else if (fieldName.Equals("ptypeid"))
                {
                    dList.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "商品", "ptypeid", "pfullname" }));
                }
                else if (fieldName.Equals("btypeid"))
                {
                    dList.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "客户", "btypeid", "bfullname" }));
                }
            }

            selector.DataSource = dList;
            selector.SelectedIndex = dList.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Offers one selectable chart series for each chosen detail field that has an entry in
        /// this caption map. Fields such as saleprice, taxprice, xslbz and jshjbz are never
        /// offered. The reference amount is dropped when GetPrice_RSB returns no entries, and the
        /// commission amount is dropped for franchise operators. For example, with
        /// "saleqty,saleprice,cctotal" chosen by a franchise operator, only saleqty is listed.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            IHashObject expandColumns = new HashObject();
            expandColumns.Add(new[] { "saleqty", "saletotal", "taxtotal", "cctotal", "tax_total", "reftotal", },
                              new object[] { "销售数量", "销售金额", "税额", "抽成额", "价税合计", "参考金额" });
            if (base.Service.GetPrice_RSB().Count == 0)
            {
                expandColumns.Remove("reftotal");
            }
            if (AppUtils.IsJmOperator)
            {
                expandColumns.Remove("cctotal");
            }

            HashObjectList dList = new HashObjectList();
            string[] columnsDetailFields = queryParams.GetValue("ddistdetailfield", "")
                                                      .Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string key in columnsDetailFields)
            {
                // The order of the series follows the query's detail-field order, not the order of
                // the map. Every item starts unchecked.
                if (!expandColumns.ContainsKey(key)) continue;
                dList.Add(new HashObject(new[] { "text", "key", "Checked", }, new object[] { expandColumns.GetValue<string>(key), key, false }));
            }
            grid.DataSource = dList;
            grid.DefaultRowCount = dList.Count > 0 ? dList.Count : 0;
        }

        /// <summary>
        /// Only delegates to the base implementation.
        /// </summary>
        protected override IList CreateInitQueryValues(HashObject PrevQueryParams, HashObject timeRange)
        {
            return base.CreateInitQueryValues(PrevQueryParams, timeRange);
        }

        /// <summary>
        /// Makes one comma-wrapped list of every field to show, so a lookup of ",name," matches
        /// whole names only. For example, dlistfield "ptypeid,colorid,sizeid" plus detail fields
        /// "saleqty,saletotal" gives ",ptypeid,colorid,sizeid,,saleqty,saletotal,". Brackets are
        /// removed before the lookups.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();
            string showFields = GetShowFieldsA(queryParams) + ',' + GetShowFieldsB(queryParams);
            showFields = showFields.Replace("[", "");
            showFields = showFields.Replace("]", "");
            showFields = ',' + showFields + ',';

            // When there are no price schemes, the reference amount column stays in the grid but
            // shows "****" in place of its values.
            if(base.Service.GetPrice_RSB().Count == 0)
            {
                grid.Columns["reftotal"].ReplaceText = "****";
            }
            // Taking cctotal out of the list sends that column to ColumnHide in the loop below.
            if(AppUtils.IsJmOperator)
            {
                showFields = showFields.Replace(",cctotal,", ",");
            }

            // The expanded quantity mode is offered only when product is the first row field and
            // colorid, sizeid and saleqty all occur in the list. These three checks use plain
            // substring search, not comma-delimited matching.
            bool isShowDisplayMode = false;
            //商品业务数量展开选项可见
            if (showFields.Length >= 3 && queryParams.GetValue<string>("dlistfield", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length > 0)
            {
                if (queryParams.GetValue<string>("dlistfield", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)[0].Equals("ptypeid")
                    && showFields.IndexOf("colorid") >= 0 && showFields.IndexOf("sizeid") >= 0 && showFields.IndexOf("saleqty") >= 0)
                    isShowDisplayMode = true;
            }
            SetDisplayModeVisible = isShowDisplayMode;

            // For each column, zero values display as empty, and the column is shown or hidden by
            // whether its lower-cased, trimmed DataField is in the list. Columns with no DataField
            // are always hidden. Any column whose name contains "expand" then has its design
            // visibility set to the display mode.
            foreach (Column column in grid.Columns)
            {
                if (column is XWNumberColumn) (column as XWNumberColumn).DisplayEmptyForZero = true;

                if (column.DataField != null && showFields.IndexOf("," + column.DataField.ToLower().Trim() + ",") != -1)
                {
                    ColumnDisplay(grid, column);
                  }
                else 
                {
                    ColumnHide(grid, column, isShowDisplayMode);
                }
                if (column.ColumnName.ToLower().IndexOf("expand") != -1)
                {
                    column.DesignVisible = isShowDisplayMode;
                }
            }
        }

        /// <summary>
        /// Both dictionaries are null until QueryItemExtHandler runs. TextChanged and
        /// QuerySchema_Change read them, so those handlers depend on that call happening first.
        /// </summary>
        private Dictionary<string, Control> _queryControlDict = null;
        private Dictionary<string, CheckBox> _queryCheckBoxDict = null;
        /// <summary>
        /// Wires the query form and sets its defaults. The handlers attached here outlive this call
        /// and work through the stored dictionaries.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            _queryControlDict = queryControlDict;
            _queryCheckBoxDict = queryCheckBoxDict;

            (Form.ChildForms[0].GetControl<DropDownEdit>("QuerySchema")).Change += new EventHandler(QuerySchema_Change);

            // Both the branch and customer selectors get SelectorSetParams, which recomputes their
            // selector parameters from the branch mode each time a selection begins.
            RadioButtonList branchmode = queryControlDict["branchmode"] as RadioButtonList;
            XWSelectorEdit branchidEdig = queryControlDict["branchid"] as XWSelectorEdit;
            ((queryControlDict["branchid"] as XWSelectorEdit).Selector as ReportSelector).SetParamsBeforeBegin = SelectorSetParams;
            ((queryControlDict["btypeid"] as XWSelectorEdit).Selector as ReportSelector).SetParamsBeforeBegin = SelectorSetParams;

            branchidEdig.TextChanged += new EventHandler(xwEditbranch_TextChanged);
            // Switching branch mode resets the selector parameters to the pair that matches the
            // mode. In mode "0" the branch gets a fixed value and caption; in any other mode it is
            // cleared. The warehouse, employee and customer choices are emptied and their
            // condition boxes unticked, because they may no longer fit the new mode. The branch
            // condition stays ticked.
            branchmode.Change += (sender, e) =>
                                     {
                                         string branchType = (sender as RadioButtonList).Value.ToString() ?? "0";
                                         XWSelectorEdit querybranchedig = queryControlDict["branchid"] as XWSelectorEdit;
                                         XWSelectorEdit queryktypedig = queryControlDict["ktypeid"] as XWSelectorEdit;
                                         XWSelectorEdit queryetypedig = queryControlDict["etypeid"] as XWSelectorEdit;
                                         XWSelectorEdit querybtypedig = queryControlDict["btypeid"] as XWSelectorEdit;

                                         if (branchType.Equals("0"))
                                         {
                                             (querybranchedig.SelectorPageParams)["isvch"] = "0";
                                             (querybranchedig.SelectorPageParams)["selecttype"] = "15";
                                             (querybtypedig.SelectorPageParams)["selecttype"] = "14";
                                             querybranchedig.Value = "00001";
                                             querybranchedig.Text = "内部机构";
                                         }
                                         else
                                         {
                                             (querybranchedig.SelectorPageParams)["isvch"] = "1";
                                             (querybranchedig.SelectorPageParams)["selecttype"] = "16";
                                             (querybtypedig.SelectorPageParams)["selecttype"] = "32";
                                             querybranchedig.Value = null;
                                             querybranchedig.Text = null;
                                         }
                                         queryktypedig.Text = null;
                                         queryktypedig.Value = null;
                                         queryetypedig.Text = null;
                                         queryetypedig.Value = null;
                                         querybtypedig.Text = null;
                                         querybtypedig.Value = null;
                                         queryCheckBoxDict["branchid"].IsChecked = true;
                                         queryCheckBoxDict["ktypeid"].IsChecked = false;
                                         queryCheckBoxDict["etypeid"].IsChecked = false;
                                         queryCheckBoxDict["btypeid"].IsChecked = false;
                                     };

            #region 加盟数据权限
            // A franchise operator's branch is fixed to their own branch, and both the branch and
            // the mode control are disabled. The mode is set to the second option.
            if (AppUtils.IsJmOperator)
            {
                branchidEdig.Value = AppUtils.branchid;
                branchidEdig.Text = AppUtils.branchname;
                branchidEdig.IsEnabled = false;
                branchmode.SelectedIndex = 1;
                branchmode.IsEnabled = false;

                //客户信息过滤
                XWSelectorEdit btypeEdig = queryControlDict["btypeid"] as XWSelectorEdit;
                // The SELECTTYPE text in the customer selector's Tag and its page parameter are
                // changed together, so both agree with the value SetSetParams uses outside mode
                // "0".
                btypeEdig.Tag = btypeEdig.Tag.ToString().Replace("SELECTTYPE=14", "SELECTTYPE=32");
                btypeEdig.SelectorPageParams["selecttype"] = "32";
            }
            else  //总公司
            {
                // For head-office users, the employee selector gets an extra SQL condition that
                // excludes the typeid '00000'. The branch starts at the same fixed value that mode
                // "0" uses.
                SelectorUtils.SetSelectorSqlForWhere(queryControlDict["etypeid"] as XWSelectorEdit, " AND typeid <> '00000' ");
                branchidEdig.Value = "00001";  
                branchidEdig.Text = "内部机构";
            }
            #endregion

            #region 销售类型
            // Franchise operators get the first two sale types, and head office gets all three.
            // Passing null ticks every entry. TextChanged later rebuilds this list, choosing by
            // branch mode instead of operator type.
            CheckBoxList saletype = queryControlDict["saletype"] as CheckBoxList;
            IList saletypeDataSource = new HashObjectList();
            if (AppUtils.IsJmOperator)
            {
                saletypeDataSource.Add(new HashObject(new[] { "text", "value" }, new[] { "批发销售", "11-45-24" }));
                saletypeDataSource.Add(new HashObject(new[] { "text", "value" }, new[] { "零售销售", "12-100" }));
            }
            else
            {
                saletypeDataSource.Add(new HashObject(new[] { "text", "value" }, new[] { "批发销售", "11-45-24" }));
                saletypeDataSource.Add(new HashObject(new[] { "text", "value" }, new[] { "零售销售", "12-100" }));
                saletypeDataSource.Add(new HashObject(new[] { "text", "value" }, new[] { "加盟销售", "222-224" }));
            }
            SetCboValueAndChecked(saletype, saletypeDataSource, null);
            #endregion

            #region 品类分布
            CheckBoxList ptypecategory = queryControlDict["ptypecategory"] as CheckBoxList;
            // Product-category level "1" is chosen by default, which GetShowFieldsA turns into the
            // ptypeid1 column.
            ptypecategory.Value = new object[] { "1" };
            #endregion

            #region 金额明细
            CheckBoxList ddistdetailfield = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // All ten detail fields are chosen by default, so the first refresh shows every figure
            // column named here.
            ddistdetailfield.Value = new object[] { "saleqty","saletotal", "saleprice", "taxtotal","taxprice","cctotal","tax_total", "reftotal", "xslbz", "jshjbz" };
            #endregion

            #region 纵轴项
            // Only rows whose "value" is a key in DistsAvails are ticked, which here means just
            // the ptypecategory row.
            IHashObject DistsAvails = new HashObject(new[] { "ptypecategory" }, new object[] { "" });
            DataGrid dlistfield = queryControlDict["dlistfield"] as DataGrid;
            IList dlists = dlistfield.SaveData();
            foreach (IHashObject dlist in dlists)
            {
                if (DistsAvails.ContainsKey(dlist.GetValue<string>("value", "")))
                {
                    dlist["checked"] = true;
                }
            }
            #endregion

            #region 价格体系
            // The dropdown is limited to list entries and shows the first scheme's value. With no
            // schemes it is set to an empty string.
            DropDownEdit salepriceid = queryControlDict["salepriceid"] as DropDownEdit;
            IList discountschemaDataSource = base.Service.GetPrice_RSB();
            salepriceid.DropDownStyle = DropDownStyle.DropDownList;
            salepriceid.DataTextField = "text";
            salepriceid.DataValueField = "value";
            salepriceid.DataSource = discountschemaDataSource;
            salepriceid.Value = discountschemaDataSource.Count > 0 ? (discountschemaDataSource[0] as HashObject).GetValue<string>("value") : "";
            #endregion

            (queryControlDict["containsstop"] as CheckBox).IsChecked = true;
            // These condition boxes are ticked so that the price scheme, row fields and detail
            // fields are always sent with the query.
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            queryCheckBoxDict["dlistfield"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;

            #region 加盟商查询条件过滤
            // The detail-field item at index 5 is removed for franchise operators, so removal
            // depends on the item order stayed fixed.
            if (AppUtils.IsJmOperator)
            {
                ddistdetailfield.Items.RemoveAt(5);//总公司才有抽成金额
            }
            #endregion
        }

        /// <summary>
        /// The base check still runs, but its result is not used. The price scheme condition is
        /// forced on and the query is always allowed.
        /// </summary>
        protected override bool ValidationQueryValue(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            base.ValidationQueryValue(queryControlDict, queryCheckBoxDict);

            queryCheckBoxDict["salepriceid"].IsChecked = true;
            return true;
        }

        /// <summary>
        /// Branch text changes reuse the same reload as a query-schema change.
        /// </summary>
        private void xwEditbranch_TextChanged(object sender, EventArgs e)
        {
            TextChanged(sender, e);
        }

        /// <summary>
        /// QuerySchemaId and _qsCheckTime record the last schema change. The initial time lies far
        /// in the past, so TextChanged's one-second window is closed until a schema is first
        /// chosen.
        /// </summary>
        private String QuerySchemaId = string.Empty;
        private DateTime _qsCheckTime = Convert.ToDateTime("1900-12-31");
        /// <summary>
        /// Records which schema was picked and when, then reloads the branch-dependent lists at
        /// once. Branch changes that the schema load causes within one second are then treated as
        /// part of that load, too.
        /// </summary>
        private void QuerySchema_Change(object sender, EventArgs e)
        {
            XWSelectorEdit control = _queryControlDict["branchid"] as XWSelectorEdit;
            _qsCheckTime = DateTime.Now;
            QuerySchemaId = (sender as DropDownEdit).Value.ToString();
            TextChanged(control, e);
        }

        /// <summary>
        /// Reloads the two operator lists for the current branch and rebuilds the sale-type list.
        /// An empty branch id stops the method before anything changes. Branch mode "1" gets two
        /// sale types, and any other mode gets three.
        /// </summary>
        private void TextChanged(object sender, EventArgs e)
        {
            string branchid = Convert.ToString((sender as XWSelectorEdit).Value);
            if (string.IsNullOrEmpty(branchid)) return;

            CheckBoxList opid1 = _queryControlDict["opid1"] as CheckBoxList;
            IList opid1DataSource = base.Service.GetOpListOfBranchId(1, branchid);

            CheckBoxList opid3 = _queryControlDict["opid3"] as CheckBoxList;
            IList opid3DataSource = base.Service.GetOpListOfBranchId(3, branchid);

            CheckBoxList saletype = _queryControlDict["saletype"] as CheckBoxList;
            IList saletypeDataSource = new HashObjectList();

            string branchType = (_queryControlDict["branchmode"] as RadioButtonList).Value.ToString() ?? "0";
            if (branchType.Equals("1"))
            {
                saletypeDataSource.Add(new HashObject(new[] { "text", "value" }, new[] { "批发销售", "11-45-24" }));
                saletypeDataSource.Add(new HashObject(new[] { "text", "value" }, new[] { "零售销售", "12-100" }));
            }
            else
            {
                saletypeDataSource.Add(new HashObject(new[] { "text", "value" }, new[] { "批发销售", "11-45-24" }));
                saletypeDataSource.Add(new HashObject(new[] { "text", "value" }, new[] { "零售销售", "12-100" }));
                saletypeDataSource.Add(new HashObject(new[] { "text", "value" }, new[] { "加盟销售", "222-224" }));
            }

            // Null arrays make SetCboValueAndChecked tick every entry. That happens whenever the
            // last schema change was more than one second ago.
            object[] opid1Checks = null, opid3Checks = null, saletypeChecks = null;

            //控制，不要无论点击哪个都刷新数据
            if (_qsCheckTime.AddSeconds(1) > DateTime.Now)
            {
                opid1Checks = new object[] { "~!@#" };
                opid3Checks = new object[] { "~!@#" };
                saletypeChecks = new object[] { "~!@#" };
                IList fieldCheckStatus = base.Service.GetSaleTypeCheckStatus(QuerySchemaId);
                foreach (HashObject obj in fieldCheckStatus)
                {
                    string fieldname = obj.GetValue<string>("fieldname");
                    string val = obj.GetValue<string>("queryfieldvalue");
                    if (opid1.Name.Equals(fieldname))
                    {
                        opid1Checks = val.Split(',');
                    }
                    else if (opid3.Name.Equals(fieldname))
                    {
                        opid3Checks = val.Split(',');
                    }
                    else if (saletype.Name.Equals(fieldname))
                    {
                        saletypeChecks = val.Split(',');
                    }
                }
            }

            SetCboValueAndChecked(opid1, opid1DataSource, opid1Checks);
            SetCboValueAndChecked(opid3, opid3DataSource, opid3Checks);
            SetCboValueAndChecked(saletype, saletypeDataSource, saletypeChecks);
            // All three condition boxes are ticked after every reload, whatever the checks were.
            _queryCheckBoxDict["opid1"].IsChecked = true;
            _queryCheckBoxDict["opid3"].IsChecked = true;
            _queryCheckBoxDict["saletype"].IsChecked = true;
        }

        /// <summary>
        /// Binds the list only when the data source has rows and its first row has both "text" and
        /// "value" keys. If either key is missing, it returns without touching Value. A null value
        /// ticks every row's "value"; for example, two sale-type rows yield a two-element array. A
        /// non-null value is assigned exactly as given.
        /// </summary>
        protected void SetCboValueAndChecked(CheckBoxList cboObj, IList dataSource, object[] value)
        {
            if (dataSource != null && dataSource.Count > 0)
            {
                IHashObject obj = dataSource[0] as HashObject;
                if (!obj.ContainsKey("text") || !obj.ContainsKey("value")) return;
                cboObj.DataSource = dataSource;
                cboObj.DataTextField = "text";
                cboObj.DataValueField = "value";
            }

            if (value == null)
            {
                object[] values = new object[dataSource.Count];
                for (int i = 0; i < dataSource.Count; i++)
                {
                    values[i] = (dataSource[i] as IHashObject).GetValue<string>("value");
                }
                cboObj.Value = values;
            }
            else cboObj.Value = value;
        }

        #region 列隐藏显示处理
        /// <summary>
        /// Top-level base-info columns are shown through the report's visibility register and the
        /// grid's visible-column list. Other top-level columns are shown directly, with zero shown
        /// as empty. Child columns only have their design visibility switched on.
        /// </summary>
        private void ColumnDisplay(XWGrid grid, Column column)
        {
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                {
                    ChangeRptGridColumnVisibleState(column.DataField, true);
                    (grid as DrpGrid).AddVisibleColumn(column.DataField);
                }
                else {
                    if (column is XWNumberColumn)
                        (column as XWNumberColumn).DisplayEmptyForZero = true;
                    column.IsVisible =true;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                }
            }else
                   column.DesignVisible = true;
        }

        /// <summary>
        /// Base-info columns are hidden only through the visibility register. Other columns are
        /// hidden directly, and their common visibility is switched off too. The exception is a
        /// DataField containing "_qty" while display mode is on: its common visibility is left
        /// alone so the expanded quantity columns stay available.
        /// </summary>
        private void ColumnHide(XWGrid grid, Column column, bool isShowDisplayMode)
        {
            if (column is XWBaseInfoColumn)
                ChangeRptGridColumnVisibleState(column.DataField, false);
            else
            {
                column.IsVisible = false;
                if (column.DataField != null)
                {
                    if(column.DataField.IndexOf("_qty") == -1) 
                        (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                    else if(!isShowDisplayMode)
                        (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                }
            }
        }
        #endregion

        #region 获取查询显示列
        /// <summary>
        /// Turns the category count into ptypeid1..ptypeidN and puts them in place of the
        /// "ptypecategory" entry of the row fields. For example, dlistfield "ptypecategory,ptypeid"
        /// with categories "1,2" gives "ptypeid,ptypeid1,ptypeid2,". If no level is chosen,
        /// ptypeid1 is used. The format call always puts a comma after dlistfield, so
        /// "ptypecategory," is found even when it is the last field.
        /// </summary>
        protected string GetShowFieldsA(IHashObject queryParams)
        {
            string ptypecategory = queryParams.GetValue<string>("ptypecategory", "");
            int ptypecategoryNumber = ptypecategory.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            StringBuilder sb = new StringBuilder();

            for (var i = 1; i <= ptypecategoryNumber; i++)
            {
                sb.Append("ptypeid" + i + ",");
            }
            string ShowFieldsA = queryParams.GetValue<string>("dlistfield", "");
            ShowFieldsA = string.Format("{0},{1}", ShowFieldsA, ShowFieldsA.IndexOf("ptypecategory") != -1 ? (string.IsNullOrEmpty(sb.ToString()) ? "ptypeid1" : sb.ToString()) : "");
            ShowFieldsA = ShowFieldsA.Replace("ptypecategory,", "");
            ShowFieldsA.Trim(new char[] { ',' });
            return ShowFieldsA;
        }

        /// <summary>
        /// Returns the detail fields unchanged. SetRptGridBeforeRefresh adds them after the row
        /// fields.
        /// </summary>
        protected string GetShowFieldsB(IHashObject queryParams)
        {
            string ShowFieldsB = queryParams.GetValue<string>("ddistdetailfield", "");
            return ShowFieldsB;
        }
        #endregion

        #region 查询界面 选择器处理
        /// <summary>
        /// Used as SetParamsBeforeBegin for the branch and customer selectors. Returning true after
        /// refreshing the parameters lets the selection go on.
        /// </summary>
        public bool SelectorSetParams(object sender, string PageUrl, bool IsEnterPress)
        {
            SetSetParams(sender as XWSelectorEdit);
            return true;
        }

        /// <summary>
        /// Reads the branch mode fresh from the first child form. Mode "0" gets one pair of
        /// selector values, and every other mode gets the other. These are the same values the
        /// branch-mode Change handler sets, so a selector opened after any mode change matches it.
        /// Controls other than branchid and btypeid are left unchanged.
        /// </summary>
        private void SetSetParams(XWSelectorEdit control)
        {
            RadioButtonList branchModeCtrl = Form.ChildForms[0].FindControl<RadioButtonList>("branchmode");
            string branchType = branchModeCtrl.Value.ToString();
            switch (control.Name)
            {
                case "branchid":
                    if (branchType.Equals("0")) { control.SelectorPageParams["isvch"] = "0"; control.SelectorPageParams["selecttype"] = "15"; }
                    else { control.SelectorPageParams["isvch"] = "1"; control.SelectorPageParams["selecttype"] = "16"; }
                    break;
                case "btypeid": if (branchType.Equals("0")) control.SelectorPageParams["selecttype"] = "14"; else control.SelectorPageParams["selecttype"] = "32"; break;
            }
        }
        #endregion
    }
}
