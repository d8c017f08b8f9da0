/*
 * Configures a branch income report. It defines the grid's grouped money columns, wires the query
 * panel's branch, schema, clear and type selectors, and decides before each refresh which columns
 * show. QueryItemExtHandler stores the query control dictionaries in fields and hooks up the
 * handlers that read them. Branch text changes and schema changes both end in TextChanged, which
 * resets the etypeid2 selector's parent id using the isClear flag and the _qsCheckTime stamp that
 * the other handlers set. When AppUtils.IsJmOperator is true, the two join-payment fields are
 * hidden, dropped from the detail choices and left out of the chart.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using DalreMex.Base;
using DalreMex.SysUtils;
using CarpaClient.Controls;
using CarpaClient.Selector;
using CarpaClient.SysUtils;
using CarpaClient;

using Control = System.Windows.Controls.Control;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Button = Galbenia.Windows.Controls.Button;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    public class BranchIncomeAction : ReportTemplateAction
    {
        public override void Initialize()
        {
            // Base initialization runs first. Then the join-column state is set, and Grid gets the
            // BeforeDataBind and Loaded handlers defined below.
            base.Initialize();
            // Registers jointotal_cash and jointotal_bank as initially hidden.
            // SetRptGridBeforeRefresh also strips both from the shown fields, so they stay hidden
            // after each refresh.
            if (AppUtils.IsJmOperator)
            {
                RptGridColInitVisibleStateRegister.Add("jointotal_cash", false);
                RptGridColInitVisibleStateRegister.Add("jointotal_bank", false);
            }

            ((DataGrid)Grid).BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            ((DrpGrid)Grid).Loaded += new RoutedEventHandler(Grid_Loaded);
        }

        /// <summary>
        /// 返回对应的远程过程名称
        /// </summary>
        protected override string DataProcName
        {
            get
            {
                return "FZBranchGatherStatistics";
            }
        }

        protected override void InitRptGridColumns(XWGrid grid)
        {
            // Leaf columns carry a DataField that matches the keys in the ddistdetailfield list
            // and the chart map. Group headers have only ColumnName and Children, so
            // SetRptGridBeforeRefresh sees a null DataField on them and sends them to ColumnHide.
            // Every amount rounds with Digits_QtyRound. salealltotal_yszk and salealltotal_youh
            // are in neither the default detail list nor the chart map, so they show only when the
            // query's detail fields name them.
            List<TorvoDexColumnBase> columns = new List<TorvoDexColumnBase>(){
                    
                       new TorvoDexColumnBase { TypeName="bctype", DataField = "branchid", DisplayFields="bcfullname",DisplayCaptions="职员编号,职员全名", ColumnName="bctype",IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                       
                        new TorvoDexColumnBase { Caption = "销售总额", TypeName="total",DataField="alltotal", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                       
                        new TorvoDexColumnBase { Caption = "零售收款", 
                                              ColumnName="retailtotal", 
                                              IsVisible = true,
                                              ColumnType = typeof(Column).ToString(),
                                              Children=new List<TorvoDexColumnBase>(){
                                                    new TorvoDexColumnBase { Caption = "现金", TypeName="total", DataField = "retatotal_cash", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase { Caption = "银行", TypeName="total", DataField = "retatotal_bank", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase { Caption = "代金劵", TypeName="total", DataField = "retatotal_book", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase { Caption = "储值卡", TypeName="total", DataField = "retatotal_card", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() } 
                                              }
                       },

                        new TorvoDexColumnBase { Caption = "销售收款", 
                                              ColumnName="saletotal", 
                                              IsVisible = true,
                                              ColumnType = typeof(Column).ToString(),
                                              Children=new List<TorvoDexColumnBase>(){
                                                    new TorvoDexColumnBase {Caption = "现金",TypeName="total", DataField="saletotal_cash", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase {Caption = "银行",TypeName="total", DataField="saletotal_bank", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase {Caption = "储值卡",TypeName="total", DataField="saletotal_card", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() } 
                                              }
                                            },
                    
                        new TorvoDexColumnBase { Caption = "加盟收款", 
                                              ColumnName="jointotal", 
                                              IsVisible = true,
                                              ColumnType = typeof(Column).ToString(),
                                              Children=new List<TorvoDexColumnBase>(){
                                                    new TorvoDexColumnBase {Caption = "现金",TypeName="total", DataField="jointotal_cash", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase {Caption = "银行",TypeName="total", DataField="jointotal_bank", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() } 
                                                    
                                              }
                                            },
                    
                        new TorvoDexColumnBase { Caption = "销售类型收款合计", 
                                              ColumnName="saletypetotal", 
                                              IsVisible = true,
                                              ColumnType = typeof(Column).ToString(),
                                              Children=new List<TorvoDexColumnBase>(){
                                                    new TorvoDexColumnBase {Caption = "现金",TypeName="total", DataField="saletypetotal_cash", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase {Caption = "银行",TypeName="total", DataField="saletypetotal_bank", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase {Caption = "代金劵",TypeName="total", DataField="saletypetotal_book", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase {Caption = "储值卡",TypeName="total", DataField="saletypetotal_card", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() } 
                                              }
                                            },
                        new TorvoDexColumnBase { Caption = "收款单收款", 
                                              ColumnName="formtotal", 
                                              IsVisible = true,
                                              ColumnType = typeof(Column).ToString(),
                                              Children=new List<TorvoDexColumnBase>(){
                                                    new TorvoDexColumnBase {Caption = "现金",TypeName="total", DataField="formtotal_cash", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase {Caption = "银行",TypeName="total", DataField="formtotal_bank", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() } 
                                                    
                                              }
                                            },
                    
                        new TorvoDexColumnBase { Caption = "VIP充值收款", 
                                              ColumnName="viptotal",
                                              IsVisible = true,
                                              ColumnType = typeof(Column).ToString(),
                                              Children=new List<TorvoDexColumnBase>(){
                                                    new TorvoDexColumnBase {Caption = "现金",TypeName="total", DataField="viptotal_cash", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase {Caption = "银行",TypeName="total", DataField="viptotal_bank", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() } 
                                                    
                                              }
                                            },
                       new TorvoDexColumnBase { Caption = "收款合计", 
                                              ColumnName="salealltotal", 
                                              IsVisible = true,
                                              ColumnType = typeof(Column).ToString(),
                                              Children=new List<TorvoDexColumnBase>(){
                                                    new TorvoDexColumnBase {Caption = "现金", TypeName="total",DataField="salealltotal_cash", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase {Caption = "银行", TypeName="total",DataField="salealltotal_bank", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase {Caption = "代金劵", TypeName="total",DataField="salealltotal_book", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase {Caption = "储值卡", TypeName="total",DataField="salealltotal_card", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase {Caption = "预收账款", TypeName="total",DataField="salealltotal_yszk", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                                                    new TorvoDexColumnBase {Caption = "优惠", TypeName="total",DataField="salealltotal_youh", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() }
                                              }
                      }
                                          
                };

            FzDrpGridUtils.AppendColumnByUser(grid, columns);
        }
        /// <summary>
        /// Both dictionaries are filled in QueryItemExtHandler and read by TextChanged,
        /// QuerySchema_Change and SetSetParams. Those handlers are hooked up only there, and
        /// indexing a null dictionary would throw.
        /// </summary>
        private Dictionary<string, Control> _queryControlDict = null;
        private Dictionary<string, CheckBox> _queryCheckBoxDict = null;
        /// <summary>
        /// Set by BtnClear_Click and consumed by the next TextChanged call, which then leaves
        /// parentcontrolid unchanged and resets the flag.
        /// </summary>
        private bool isClear = false;
        /// <summary>
        /// Receives the query panel's controls keyed by name, stores them, hooks the schema, clear
        /// and branch handlers, and sets the defaults below. The keys etypeid2, etypeid, branchid
        /// and ddistdetailfield must exist, or the dictionary lookups throw.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            _queryControlDict = queryControlDict;
            _queryCheckBoxDict = queryCheckBoxDict;
            //绑定默认查询方案事件
            Form.ChildForms[0].GetControl<DropDownEdit>("QuerySchema").Change += new EventHandler(QuerySchema_Change);
            Form.ChildForms[0].GetControl<Button>("BtnClear").Click += new EventHandler(BtnClear_Click);

            //机构类型默认总部
            XWSelectorEdit etypeid2 = queryControlDict["etypeid2"] as XWSelectorEdit;
            // Starts with parentcontrolid "00000", the same value TextChanged picks for a named
            // branch whose id starts with "00004".
            etypeid2.SelectorPageParams["parentcontrolid"] = "00000";

            //设置显示类型
            ReportSelector setP = (queryControlDict["etypeid"] as XWSelectorEdit).Selector as ReportSelector;
            // Each time this hook runs, SelectorSetParams rewrites the etypeid selector's
            // selecttype from the current branch value.
            setP.SetParamsBeforeBegin = SelectorSetParams;
            //机构
            XWSelectorEdit branchid = queryControlDict["branchid"] as XWSelectorEdit;
            ((TextEditBase)branchid).TextChanged += new EventHandler(xwEditbranch_TextChanged);
            // SelectorUtils is given select type "1" for etypeid here. SetSetParams later writes
            // selecttype into the selector's page params directly.
            SelectorUtils.SetSelectorSelectType(queryControlDict["etypeid"] as XWSelectorEdit, "1");

            //初始本机构数据
            HashObjectList branchidList = new HashObjectList();
            // Locks the branch to the operator's own AppUtils.branchid and branchname, disables
            // the editor and ticks its checkbox, so the query filters to that branch.
            if (AppUtils.IsJmOperator)
            {
                XWSelectorEdit eb = queryControlDict["branchid"] as XWSelectorEdit;
                eb.IsEnabled = false;
                eb.Value = AppUtils.branchid;
                eb.Text = AppUtils.branchname;
                queryCheckBoxDict["branchid"].IsChecked = true;
            }

            //分析明细
            CheckBoxList cb = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // Pre-selects every detail field except salealltotal_yszk and salealltotal_youh, and
            // ticks the detail checkbox.
            cb.Value = new object[] { "alltotal", "retatotal_cash", "retatotal_bank", "retatotal_book", "retatotal_card", "saletotal_cash", "saletotal_bank", "saletotal_card", 
                                      "jointotal_cash", "jointotal_bank", "saletypetotal_cash", "saletypetotal_bank", "saletypetotal_book", "saletypetotal_card", "formtotal_cash", 
                                      "formtotal_bank", "viptotal_cash", "viptotal_bank","salealltotal_cash","salealltotal_bank","salealltotal_book","salealltotal_card"};
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
            if (AppUtils.IsJmOperator)
            {
                // Calling RemoveAt(8) twice drops the items originally at positions 8 and 9,
                // because the first removal shifts the next item down to 8. In the Value array
                // above, those positions hold jointotal_cash and jointotal_bank.
                cb.Items.RemoveAt(8);
                cb.Items.RemoveAt(8);
            }
        }

        /// <summary>
        /// 机构事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xwEditbranch_TextChanged(object sender, EventArgs e)
        {
            // Branch edits go through the same TextChanged that schema changes use.
            TextChanged(sender, e);
        }

        /// <summary>
        /// 点击清空按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClear_Click(object sender, EventArgs e)
        {
            // Only sets the flag; the next TextChanged acts on it and resets it.
            isClear = true;
        }
        string QuerySchemaId = string.Empty;
        /// <summary>
        /// Starts far in the past, so any TextChanged call made before a schema is picked clears
        /// etypeid2.
        /// </summary>
        DateTime _qsCheckTime = Convert.ToDateTime("1900-12-31");
        /// <summary>
        ///选择方案时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuerySchema_Change(object sender, EventArgs e)
        {
            XWSelectorEdit sd = _queryControlDict["branchid"] as XWSelectorEdit;
            // Stamping the time before calling TextChanged keeps etypeid2's value during that
            // call, and during any branch text change within the next second, instead of clearing
            // it.
            _qsCheckTime = DateTime.Now;
            QuerySchemaId = (sender as DropDownEdit).Value.ToString();
            // Passes the branch editor, not the schema control, as the sender, because TextChanged
            // reads Value and Text from it.
            TextChanged(sd, e);
        }

        /// <summary>
        /// 机构编辑TextChange事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextChanged(object sender, EventArgs e)
        {
            // An empty selector gives an empty id.
            string branchid2 = Convert.ToString((sender as XWSelectorEdit).Value);
            string branchname2 = (sender as XWSelectorEdit).Text.ToString();
            XWSelectorEdit etypeid2 = _queryControlDict["etypeid2"] as XWSelectorEdit;
            //判断是否点击清空按钮
            if (!isClear)
            {
                // Example: an id starting with "00004" that has a non-empty name gives "00000". An
                // empty selector, or such an id with an empty name, gives "00001".
                if (branchid2.StartsWith("00004") && !string.IsNullOrEmpty(branchname2))
                {
                    etypeid2.SelectorPageParams["parentcontrolid"] = "00000";
                }
                else
                {
                    etypeid2.SelectorPageParams["parentcontrolid"] = "00001";
                }

            }
            else
            {
                // A clear skips the parent id update once. The flag then resets, so later edits
                // update it again.
                isClear = false;
            }
            // Clears etypeid2 only when at least one second has passed since the last schema
            // change. At the 1900 start value this holds on every call until a schema is picked.
            if (_qsCheckTime.AddSeconds(1) <= DateTime.Now)
            {
                etypeid2.Text = null;
                etypeid2.Value = null;
            }
        }

        /// <summary>
        /// Base-info columns are shown through the report's visible-state register and DrpGrid's
        /// visible-column list, which SetRptGridBeforeRefresh empties first. Other columns set
        /// IsVisible and the common visibility, and zeros display blank.
        /// </summary>
        private void ColumnDisplay(XWGrid grid, Column column)
        {
            if (column is XWBaseInfoColumn)
            {
                ChangeRptGridColumnVisibleState(column.DataField, true);
                (grid as DrpGrid).AddVisibleColumn(column.DataField);
            }
            else
            {
                if (column is XWNumberColumn)
                {
                    (column as XWNumberColumn).DisplayEmptyForZero = true;
                }
                column.IsVisible = true;
                (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
            }
        }

        /// <summary>
        /// Mirrors ColumnDisplay. Base-info columns only update the register and are not added back
        /// to the visible list, while other columns are hidden directly.
        /// </summary>
        private void ColumnHide(XWGrid grid, Column column)
        {
            if (column is XWBaseInfoColumn)
                ChangeRptGridColumnVisibleState(column.DataField, false);
            else
            {
                column.IsVisible = false;
                (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
            }
        }
        /// <summary>
        /// Runs before each refresh and rebuilds which columns show from the branch field plus the
        /// chosen detail fields.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, Carpa.Collections.HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();
            // If ddistdetailfield is missing, the list is "branchid,", so only the branch column
            // matches.
            string showFields = GetShowFieldsA(queryParams) + ',' + GetShowFieldsB(queryParams);

            // Brackets are stripped and the list is wrapped in commas, so each check matches a
            // whole name. Example: "[alltotal,retatotal_cash]" becomes
            // ",branchid,alltotal,retatotal_cash,", where ",alltotal," is found but a field named
            // "total" would not be.
            showFields = showFields.Replace("[", "");
            showFields = showFields.Replace("]", "");
            showFields = ',' + showFields + ',';
            // With an empty price-rights list, the refprice and reftotal columns are masked. A
            // column that is absent from the grid is skipped.
            if (base.Service.GetPrice_RSB().Count == 0)
            {
                if (grid.Columns["refprice"] != null) grid.Columns["refprice"].ReplaceText = "****";
                if (grid.Columns["reftotal"] != null) grid.Columns["reftotal"].ReplaceText = "****";
            }
            // Cuts the join fields even when they are selected. Replacing ",name," with "," keeps
            // the neighbouring fields comma-delimited, including when both join fields sit next to
            // each other.
            if (AppUtils.IsJmOperator)
            {
                showFields = showFields.Replace(",jointotal_cash,", ",");
                showFields = showFields.Replace(",jointotal_bank,", ",");
            }
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                Column column = grid.Columns[i];
                // Every number column shows zero as blank, whether it ends up shown or hidden.
                if (column is XWNumberColumn) (column as XWNumberColumn).DisplayEmptyForZero = true;
                // DataField is lowercased and trimmed before the match. A column without a
                // DataField, such as a group header, is hidden.
                if (column.DataField != null && showFields.IndexOf(',' + column.DataField.ToLower().Trim() + ',') != -1)
                {
                    ColumnDisplay(grid, column);
                }
                else
                {
                    ColumnHide(grid, column);
                }
            }
        }

        /// <summary>
        /// The chart's X axis offers only the branch, keyed by branchid, labelled by bcfullname and
        /// preselected. The query data is not used.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            HashObjectList branchidList = new HashObjectList();
            branchidList.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "机构", "branchid", "bcfullname" }));
            selector.DataSource = branchidList;
            selector.SelectedIndex = 0;
        }

        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            // Unlike SetRptGridBeforeRefresh, this takes the detail string as it is and splits it
            // on commas with empty pieces dropped.
            string showFields = GetShowFieldsB(queruData);

            IHashObject hash = new HashObject();

            // Maps each detail field key to its chart label. Keys outside this map, such as
            // salealltotal_yszk, never become chart rows.
            hash.Add(new string[] { "alltotal", "retatotal_cash", "retatotal_bank", "retatotal_book", "retatotal_card", "saletotal_cash", "saletotal_bank", "saletotal_card", "jointotal_cash", "jointotal_bank", "saletypetotal_cash", "saletypetotal_bank", "saletypetotal_book", "saletypetotal_card", "formtotal_cash", "formtotal_bank", "viptotal_cash", "viptotal_bank", 
                                     "salealltotal_cash","salealltotal_bank","salealltotal_book","salealltotal_card" }, new object[] { "销售总额", "零售收款-现金  ", "零售收款-银行  ", "零售收款-代金劵", "零售收款-储值卡", "销售收款-现金  ", "销售收款-银行  ", "销售收款-储值卡", "加盟收款-现金  ", "加盟收款-银行  ", "销售类型收款合计-现金  ", "销售类型收款合计-银行  ", "销售类型收款合计-代金劵", "销售类型收款合计-储值卡", "收款单收款-现金  ", "收款单收款-银行  ", "VIP充值收款-现金", "VIP充值收款-银行", 
                                     "收款合计-现金  ", "收款合计-银行  ", "收款合计-代金劵", "收款合计-储值卡" });
            // Join fields are removed from the map, so they cannot appear as Y options even when
            // selected.
            if (AppUtils.IsJmOperator)
            {
                hash.Remove("jointotal_cash");
                hash.Remove("jointotal_bank");
            }
            // Rows follow the order of the detail string and start unchecked. Example:
            // "alltotal,viptotal_bank" gives two rows, labelled 销售总额 and VIP充值收款-银行.
            string[] str = showFields.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
            HashObjectList branchidList = new HashObjectList();
            foreach (string s in str)
            {
                if (hash.ContainsKey(s))
                {
                    branchidList.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { hash.GetValue<string>(s), s, false }));
                }
            }

            grid.DataSource = branchidList;
            // An empty list leaves no blank rows in the Y selector grid.
            grid.DefaultRowCount = branchidList.Count > 0 ? branchidList.Count : 0;
        }

        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // Cells merge only in visible columns whose ColumnName contains "$", and only when
            // there is data; otherwise merging is off. The row count follows the data count, so an
            // empty result shows no blank rows.
            var count = (Grid as DataGrid).DataSource.Count;
            foreach (Column column in (Grid as DataGrid).Columns)
            {
                if (column.IsVisible && column.ColumnName.Contains("$") && count != 0)
                    column.AutoMerge = true;
                else
                    column.AutoMerge = false;
            }
            (Grid as DataGrid).DefaultRowCount = count == 0 ? 0 : count;
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // On load, the visible-column list is reset to just the branch base-info column. The
            // lowercase, comma-wrapped comparison matches branchid exactly.
            string allowShowFields = ",branchid,";
            DrpGrid grid = sender as DrpGrid;
            grid.ClearVisibleColumns();
            foreach (Column column in grid.Columns)
            {
                if (column is XWBaseInfoColumn && allowShowFields.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                    grid.AddVisibleColumn(column.DataField);
            }
        }
        /// <summary>
        /// 分析机构
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        protected string GetShowFieldsA(IHashObject queryParams)
        {
            // Returns "branchid" whatever the query holds, so the branch column always joins the
            // shown fields.
            string fileds = "branchid";

            return fileds;
        }

        /// <summary>
        /// 分析明细
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        protected string GetShowFieldsB(IHashObject queryParams)
        {

            // Returns an empty string when the query has no detail fields.
            string fileds = queryParams.GetValue<string>("ddistdetailfield", "");


            return fileds;
        }

        /// <summary>
        /// 销售类型选择抛出事件触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="PageUrl"></param>
        /// <param name="IsEnterPress"></param>
        public bool SelectorSetParams(object sender, string PageUrl, bool IsEnterPress)
        {
            // Hooked as the etypeid selector's SetParamsBeforeBegin. It updates selecttype and
            // returns true in every case.
            SetSetParams(sender as XWSelectorEdit);
            return true;
        }

        /// <summary>
        /// 判断参数
        /// </summary>
        /// <param name="control"></param>
        private void SetSetParams(XWSelectorEdit control)
        {
            // Reads the branch from the first child form's branchid control rather than from
            // _queryControlDict.
            XWSelectorEdit branchname = Form.ChildForms[0].FindControl<XWSelectorEdit>("branchid");
            // Branch ids starting "00001" use select type "1". All others use "0". An empty
            // branch value uses "0".
            string branchname2 = Convert.ToString(branchname.Value);
            XWSelectorEdit etypeid = _queryControlDict["etypeid"] as XWSelectorEdit;
            if (branchname2.StartsWith("00001"))
            {
                etypeid.SelectorPageParams["selecttype"] = "1";
            }
            else
            {
                etypeid.SelectorPageParams["selecttype"] = "0";
            }
        }
        public BranchIncomeAction()
            : base()
        {
        }
    }
}
