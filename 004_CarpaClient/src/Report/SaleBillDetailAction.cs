/*
 * Builds a sales-detail report on top of ReportTemplateAction. It declares the grid columns, seeds
 * the query panel's controls, and, before each refresh, shows only the fixed columns plus the
 * detail fields the user ticked. Initialize registers initial hidden states, calls
 * base.Initialize, then hooks form load, data binding and row rendering. The load handler adds a
 * button which, like a row double-click, opens the selected row's source bill through
 * VchUtils_OperateBill. The ddistdetailfield query value drives both the visible columns and the
 * chart's Y-axis metrics. The branchmode radio list is read both by its own Change handler and by
 * SelectorSetParams, which write the same selector page parameters for each mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Selector;
using CarpaClient.SysUtils;
using DalreMex.Base;
using DalreMex.SysUtils;
using CarpaClient.vch;
using Button = Galbenia.Windows.Controls.Button;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Control = System.Windows.Controls.Control;
using MessageBox = System.Windows.MessageBox;

namespace CarpaClient.Report
{
    /// <summary>
    /// 销售明细分析看报表Action类，继承自ReportTemplateAction类
    /// </summary>
    public class SaleBillDetailAction : ReportTemplateAction
    {
        /// <summary>
        /// 重写初始化方法
        /// </summary>
        public override void Initialize()
        {
            // 初始化明细列显示状态
            RptGridColInitVisibleStateRegister.Add("tax", false);
            // Together with tax above, these are the four tax fields. They are also the only
            // numeric detail fields left out of the default ddistdetailfield selection, so they
            // start hidden. They are registered before base.Initialize is called.
            RptGridColInitVisibleStateRegister.Add("taxtotal", false);
            RptGridColInitVisibleStateRegister.Add("taxprice", false);
            RptGridColInitVisibleStateRegister.Add("salemoney", false);
            // 报表公共初始化方法
            base.Initialize();
            // 双击明细列弹出单据显示
            base.Form.Loaded += new EventHandler(Grid_Loaded);
            // Attached after base.Initialize. Merging and the default row count are then
            // recalculated on every bind, so they follow the data currently bound rather than the
            // first load.
            Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            Grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(doRowRendering);
        }
        
        /// <summary>
        /// Grid绑(重)定数据前事件
        /// </summary>
        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // 记录总条数
            int totalcount = Grid.DataSource.Count;
            // 明细列单元格自排
            foreach (Column column in Grid.Columns)
            {
                // Only visible columns whose ColumnName contains "$" get AutoMerge. With zero
                // rows, every column has merging switched off. ReSortGridColumn relies on the same
                // "$" naming, taking the part after the last "$" as the field name.
                if (column.IsVisible && column.ColumnName.Contains("$") && totalcount != 0)
                    column.AutoMerge = true;
                else
                    column.AutoMerge = false;
            }
            // 设置logo显示的行数
            Grid.DefaultRowCount = totalcount == 0 ? 0 : totalcount;
        }
        /// <summary>
        /// 单元格绘制显示时事件
        /// </summary>
        private void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // A new ShowRowRenderingTraveler is created for each rendered row, and the sender and
            // event args are handed to it unchanged.
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        /// <summary>
        /// 双击表中记录编辑或显示单据
        /// </summary>
        private void Grid_Loaded(object sender, EventArgs e)
        {
            try
            {
                // The power list comes from the server context under "ReportPowerList". A failed
                // cast or lookup here lands in the catch below, together with any missing panel.
                IHashObject btnPower = (IHashObject)((GamlContext)ServerContext)["ReportPowerList"];
                HPanel actionBtnList = Form.FindControl<HPanel>("ActionBtnList");
                HPanel noticePanel = Form.FindControl<HPanel>("Notice");
                
                // The action list is shown on load. TabControl_Selected later toggles it by tab.
                actionBtnList.IsVisible = true;

                Button btn = new Button();
                btn.Name = "btnShowBill";
                btn.Text = "原始单据";
                // Enabled comes from the ShowBillEnable flag in the power list. The second
                // argument is the fallback used by GetValue, so when the flag is absent, only a
                // user whose id equals "00000" gets an enabled button.
                btn.IsEnabled = btnPower.GetValue<bool>("ShowBillEnable",AppUtils.UserID.Equals("00000"));
                // Both the click and the grid double-click are wired only when enabled, so a user
                // without the permission cannot open bills either way. The disabled button is
                // still added to the list.
                if (btn.IsEnabled)
                {
                    btn.Click += new EventHandler(btn_Click);
                    Grid.RowDoubleClick += new EventHandler(btn_Click);
                }
                
                actionBtnList.Items.Add(btn);

                // 渲染提示信息到页面
                noticePanel.Render();

            }
            catch (Exception ex)
            {
                // Any failure above is rethrown as a plain Exception whose message carries a
                // prefix. In that case the TabControl subscription after the try block is never
                // reached.
                throw new Exception("销售明细分析Form.Loaded中异常：" + ex.Message);
            }

            //页签切换时选中不同的操作列表
            TabControl.Selected += new EventHandler(TabControl_Selected);
        }

        /// <summary>
        /// 页签切换时选中不同的操作列表
        /// </summary>
        private void TabControl_Selected(object sender, EventArgs e)
        {
            // The action buttons are visible only while the first tab (index 0) is selected.
            Form.ActionBtnList.IsVisible = TabControl.SelectedTabIndex == 0;
        }

        /// <summary>
        /// 按钮事件
        /// </summary>
        internal void btn_Click(object sender, EventArgs e)
        {
            // Does nothing on an empty grid. A null selection is handled by EditOrShowBill.
            if (Form.grid.RecordCount < 1)
                return;

            EditOrShowBill(Form.grid.SelectedRowData);
        }

        /// <summary>
        /// 节点双击事件-编辑或者显示单据
        /// </summary>
        /// <param name="Row"></param>
        protected virtual void EditOrShowBill(IHashObject Row)
        {
            if (Row == null)
                return;
            // A missing key shows a message to the user, while a key that is present with a null
            // value (checked below) returns silently.
            if (!Row.Keys.Contains("vchtypeid"))
            {
                MessageBox.Show("缺少参数：单据类型(vchtypeid)");
                return;
            }
            if (!Row.Keys.Contains("vchcode"))
            {
                MessageBox.Show("缺少参数：单据编号(vchcode)");
                return;
            }

            if (Row["vchtypeid"] == null)
                return;
            string vchTypeID = Row["vchtypeid"].ToString();
            if (Row["vchcode"] == null)
                return;
            // Unboxing requires the row to hold a boxed int under vchcode. A value of any other
            // type, such as a long or a string, throws InvalidCastException.
            int vchcode = (int)Row["vchcode"];

            // The type id is parsed to int for the acceptance check and for AcceptBill, but
            // ShowBill receives it in its original string form.
            if (VchUtils_OperateBill.IsAcceptBill(Convert.ToInt32(vchTypeID)))//受理类型单据
            {
                VchUtils_OperateBill.AcceptBill(Convert.ToInt32(vchTypeID), vchcode);
            }
            else
            {
                VchUtils_OperateBill.ShowBill(vchTypeID, vchcode);
            }
        }

        /// <summary>
        /// 返回报表存储过程名称
        /// </summary>
        protected override string DataProcName
        {
            // The report template receives this name as its data procedure. Renaming it changes
            // where the report's rows come from.
            get { return "FZNewReportSaleBillDetail"; }
        }


        /// <summary>
        /// 初始化表格列
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // Each XWBaseInfoColumn binds one id field and lists display fields that pair up, in
            // order, with DisplayCaptions. For example, ptypeid shows pusercode as 商品编码 and
            // pfullname as 商品名称. The DataField values here are what visibleColumns is matched
            // against in SetRptGridBeforeRefresh.
            List<TorvoDexColumnBase> fzDrpColumns = new List<TorvoDexColumnBase>()
            {
                //按一个基础资料显示全部属性示例
                new TorvoDexColumnBase { TypeName = "ptype", DataField = "ptypeid", DisplayFields = "pusercode,pfullname",DisplayCaptions = "商品编码,商品名称",ColumnName = "ptype",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()},
                //按一个基础资料显示部分属性示例
                new TorvoDexColumnBase { TypeName = "btype", DataField = "btypeid", DisplayCaptions = "客户编号,客户名称",DisplayFields = "busercode,bfullname",ColumnName = "btype",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()},
                //按一个基础资料显示部分属性示例
                new TorvoDexColumnBase { TypeName = "etype", DataField = "etypeid", DisplayFields = "eusercode,efullname",DisplayCaptions = "经手人编码,经手人名称",ColumnName = "etype",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()},
                //普通列示例，除了数据接字段都为默认
                new TorvoDexColumnBase { Width = 80, Caption = "单据编号", DataField = "number", IsVisible = true, ColumnType=typeof(TextColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "vchtype", DataField = "vchtypeid", DisplayFields = "vfullname", DisplayCaptions = "单据类型", ColumnName = "vchtype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase { Caption = "发/退货类型", DataField = "opername", IsVisible = true,ColumnType = typeof(TextColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "qty",Caption = "数量", DataField = "qty", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "price", Caption = "单价", DataField = "price", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "price", Caption = "金额", DataField = "total", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "price", Caption = "参考单价", DataField = "refprice", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "total", Caption = "参考金额", DataField = "reftotal", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "discount", Caption = "折扣%", DataField = "discount", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "price", Caption = "折后单价", DataField = "discountprice", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "total", Caption = "折后金额", DataField = "discounttotal", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "discount", Caption = "VIP折扣%", DataField = "vipdiscount", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "total", Caption = "折让", DataField = "convert1", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "total", Caption = "成交金额", DataField = "bargaintotal", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "tax",Caption = "税率%", DataField = "tax", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "total",Caption = "税额", DataField = "taxtotal", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "price",Caption = "含税单价", DataField = "taxprice", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { TypeName = "total",Caption = "含税金额", DataField = "salemoney", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType=typeof(XWNumberColumn).ToString() },
                new TorvoDexColumnBase { Caption = "单据编号", DataField = "vchcode",IsVisible=false,ColumnType=typeof(TextColumn).ToString() },
                new TorvoDexColumnBase { Caption = "是否草稿", DataField = "draft",IsVisible=false,ColumnType=typeof(TextColumn).ToString() },
                new TorvoDexColumnBase { Caption = "录单人", DataField = "inputno",IsVisible=false,ColumnType=typeof(TextColumn).ToString() },
                new TorvoDexColumnBase { Caption = "是否红冲", DataField = "redold",IsVisible=false,ColumnType=typeof(TextColumn).ToString() }
            };
            // Hidden like the four columns above it. Appending it after the initializer has the
            // same effect as listing it inside.
            fzDrpColumns.Add(new TorvoDexColumnBase { Caption = "是否红冲产生新单", DataField = "redword", IsVisible = false, ColumnType = typeof(TextColumn).ToString() });

            // The whole list, including the hidden columns, is passed to
            // FzDrpGridUtils.AppendColumnByUser together with the target grid.
            FzDrpGridUtils.AppendColumnByUser(grid, fzDrpColumns);
        }

        /// <summary>
        /// 用于由各子类重写，对queryControlDict中某些控件进行特殊初始化工作
        /// </summary>
        /// <param name="queryControlDict">由各查询项名称及其对应的控件组成的字典对象</param>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // 给各相关查询项赋初值
            ((queryControlDict["branchid"] as XWSelectorEdit).Selector as ReportSelector).SetParamsBeforeBegin =
                SelectorSetParams;
            ((queryControlDict["btypeid"] as XWSelectorEdit).Selector as ReportSelector).SetParamsBeforeBegin =
                SelectorSetParams;
            // 初始化单据类型多选列表框 CheckBoxList
            var vchtypeid = queryControlDict["vchtypeid"] as CheckBoxList;
            // Preselects three literal voucher-type values in the multi-select list.
            vchtypeid.Value = new object[] { "11", "24", "45" };
            //初始化价格类型多选列表选择 DropDownEdit
            var salepriceid = queryControlDict["salepriceid"] as DropDownEdit;
            var pricelist = Service.GetPrice_RSB();
            salepriceid.DataSource = pricelist;
            salepriceid.DataTextField = "text";
            salepriceid.DataValueField = "value";
            // Selects the first price entry's value. When the price list is empty, the value
            // becomes the empty string.
            salepriceid.Value = pricelist.Count > 0 ? ((HashObject)pricelist[0]).GetValue<string>("value") : "";

            //初始化发货类型多选列表框 CheckBoxList
            var opid1 = queryControlDict["opid1"] as CheckBoxList;
            var opid1List = Service.GetOpList(1);
            // A null value makes SetCboValueAndChecked check every returned item.
            SetCboValueAndChecked(opid1, opid1List, null);
            // 初始化退货类型多选列表框 CheckBoxList
            var opid3 = queryControlDict["opid3"] as CheckBoxList;
            var opid3List = Service.GetOpList(3);
            SetCboValueAndChecked(opid3, opid3List, null);
            //初始化结果来源复选按钮
            var chkContainsstop = queryControlDict["containsstop"] as CheckBox;
            chkContainsstop.IsChecked = true;
            //初始化明细显示选项
            var cblddistdetailfield = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // These defaults are the detail fields shown on first query. Any field left out of
            // this list, including the tax fields, stays hidden until the user ticks it.
            cblddistdetailfield.Value = new object[] { "qty", "price", "total", "refprice", "reftotal", "discount", "discountprice", "discounttotal", "vipdiscount", "convert1", "bargaintotal" };
            // The companion checkbox of each query item seeded above is ticked.
            queryCheckBoxDict["vchtypeid"].IsChecked = true;
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            queryCheckBoxDict["opid1"].IsChecked = true;
            queryCheckBoxDict["opid3"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;

            //区分客货模式，客户机构表头不可编辑
            var brachControl = queryControlDict["branchid"] as XWSelectorEdit;
            var brachMode = queryControlDict["branchmode"] as RadioButtonList;
            // For this operator, the branch is fixed to the user's own branch, branchmode is
            // locked at index 1, and the customer selector gets selecttype "32". These are the
            // same values the mode handlers use for the non-"0" mode.
            if (AppUtils.IsJmOperator)
            {
                brachControl.Value = AppUtils.branchid;
                brachControl.Text = AppUtils.branchname;
                brachControl.IsEnabled = false;
                brachMode.SelectedIndex = 1;
                brachMode.IsEnabled = false;

                var btyControl = queryControlDict["btypeid"] as XWSelectorEdit;
                btyControl.SelectorPageParams["selecttype"] = "32";
            }
            else
            {
                // The defaults here are the same branch value and text that the branchmode Change
                // handler restores for mode "0".
                brachControl.Value = "00001";
                brachControl.Text = "内部机构";
                // Adds an extra WHERE fragment to the etypeid selector that excludes typeid
                // '00000'.
                SelectorUtils.SetSelectorSqlForWhere(queryControlDict["etypeid"] as XWSelectorEdit, " AND typeid <> '00000' ");
                // On a branch change, both operation-type lists are reloaded for that branch and
                // fully checked. An empty branch id is ignored. When the mode switch clears the
                // branch, Value is nulled before Text, so a resulting TextChanged finds an empty
                // id and returns. In mode "0", Value "00001" is set first, so the lists reload for
                // that value.
                brachControl.TextChanged += (sender, e) =>
                {
                    string t_branchid = Convert.ToString((sender as XWSelectorEdit).Value);
                    if (string.IsNullOrEmpty(t_branchid))
                        return;

                    //表体范围：发货发票--->所选客户机构下，发货/退货类型
                    var t_opid1 = queryControlDict["opid1"] as CheckBoxList;
                    var t_opid1List = Service.GetOpListOfBranchId(1, t_branchid);
                    SetCboValueAndChecked(t_opid1, t_opid1List, null);
                    // 表体范围：退货发票--->所选客户机构下，发货/退货类型
                    var t_opid3 = queryControlDict["opid3"] as CheckBoxList;
                    var t_opid3List = Service.GetOpListOfBranchId(3, t_branchid);
                    SetCboValueAndChecked(t_opid3, t_opid3List, null);
                    queryCheckBoxDict["opid1"].IsChecked = true;
                    queryCheckBoxDict["opid3"].IsChecked = true;
                };

                brachMode.Change += (sender, e) =>
                {
                    // Mode "0" selects the internal-branch parameters. Any other value selects the
                    // other set.
                    var t_branchmode = (sender as RadioButtonList).Value.ToString();
                    t_branchmode = t_branchmode ?? "0";
                    var t_brachControl = queryControlDict["branchid"] as XWSelectorEdit;
                    var ktypeidControl = queryControlDict["ktypeid"] as XWSelectorEdit;
                    var etypeidControl = queryControlDict["etypeid"] as XWSelectorEdit;
                    var btypeidControl = queryControlDict["btypeid"] as XWSelectorEdit;
                    if (t_branchmode.Equals("0"))
                    {
                        t_brachControl.SelectorPageParams["isvch"] = "0";
                        t_brachControl.SelectorPageParams["selecttype"] = "11";
                        btypeidControl.SelectorPageParams["selecttype"] = "2";

                        t_brachControl.Value = "00001";
                        t_brachControl.Text = "内部机构";
                    }
                    else
                    {
                        t_brachControl.SelectorPageParams["isvch"] = "1";
                        t_brachControl.SelectorPageParams["selecttype"] = "16";
                        btypeidControl.SelectorPageParams["selecttype"] = "32";

                        t_brachControl.Value = null;
                        t_brachControl.Text = null;
                    }


                    // The warehouse, staff and customer selections are cleared on every mode
                    // switch, so no selection made under the other mode's selector parameters
                    // survives.
                    ktypeidControl.Text = null;
                    ktypeidControl.Value = null;

                    etypeidControl.Text = null;
                    etypeidControl.Value = null;

                    btypeidControl.Text = null;
                    btypeidControl.Value = null;

                    // After a switch, only the branch item stays ticked. The three cleared items
                    // are unticked to match their empty values.
                    queryCheckBoxDict["branchid"].IsChecked = true;
                    queryCheckBoxDict["ktypeid"].IsChecked = false;
                    queryCheckBoxDict["etypeid"].IsChecked = false;
                    queryCheckBoxDict["btypeid"].IsChecked = false;
                };
            }
        }

        /// <summary>
        /// 校验POST数据前，页面值必录、值复函等的校验，由子类复写
        /// </summary>
        /// <returns> true 校验通过，false 未通过</returns>
        protected override bool ValidationQueryValue(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // The base check runs first. salepriceid is then forced back to ticked, and the method
            // always reports success.
            base.ValidationQueryValue(queryControlDict, queryCheckBoxDict);
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            return true;
        }

        /// <summary>
        /// 报表刷新之前
        /// </summary>
        /// <param name="queryParams"></param>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            //清空行头信息
            (grid as DrpGrid).ClearVisibleColumns();
            // Builds a comma-delimited field list. For example, B "[qty],[price]" yields
            // ",number,vchtypeid,opername,ptypeid,btypeid,etypeid,qty,price,". The leading and
            // trailing commas let each field be matched exactly, so ",qty," never matches inside a
            // longer name.
            string visibleColumns = GetShowFieldsA(queryParams) + "," + GetShowFieldsB(queryParams);
            visibleColumns = visibleColumns.Replace("[", "");
            visibleColumns = visibleColumns.Replace("]", "");
            visibleColumns = "," + visibleColumns + ",";

            // With no price types available, the reference price and total are masked as "****"
            // instead of showing values.
            if (Service.GetPrice_RSB().Count == 0)
            {
                grid.Columns["refprice"].ReplaceText = "****";
                grid.Columns["reftotal"].ReplaceText = "****";
            }
            foreach (Column column in grid.Columns)
            {
                //统一设置Xi类型列为“空值不显示数值”
                if (column is XWNumberColumn)
                    (column as XWNumberColumn).DisplayEmptyForZero = true;

                // The DataField is lowercased and trimmed before matching, so "Total" matches
                // ",total,". A column with a null DataField is always hidden.
                if (column.DataField != null && visibleColumns.IndexOf("," + column.DataField.ToLower().Trim() + ",") != -1)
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
        /// 重载交换位置函数
        /// </summary>
        protected override void ReSortGridColumn(HashObject queryParams)
        {
            // c1 and c2 receive the code and name columns for the current searchtype. This
            // requires searchtype to be "0", "1" or "2" and both columns to exist in Grid.
            Column c1 = null;
            Column c2 = null;
            string cf = "";
            string pf = "";
            if (queryParams.GetValue("searchtype", "").Equals("0"))
            {
                cf = "pusercode";
                pf = "pfullname";
            }
            else if (queryParams.GetValue("searchtype", "").Equals("1"))
            {
                cf = "busercode";
                pf = "bfullname";
            }
            else if (queryParams.GetValue("searchtype", "").Equals("2"))
            {
                cf = "eusercode";
                pf = "efullname";
            }
            List<Column> list = new List<Galbenia.Windows.Controls.Column>();
            foreach (Column c in Grid.Columns)
            {
                // Compares the text after the last "$". When there is no "$", LastIndexOf returns
                // -1 and the whole ColumnName is compared.
                if (c.ColumnName.Substring(c.ColumnName.LastIndexOf("$") + 1).Equals(cf))
                    c1 = c;
                else if (c.ColumnName.Substring(c.ColumnName.LastIndexOf("$") + 1).Equals(pf))
                    c2 = c;
                else
                    list.Add(c);
            }
            // The original positions are captured before the code and name columns move to 0 and
            // 1.
            int index1 = c1.DisplayIndex;
            int index2 = c2.DisplayIndex;
            c1.DisplayIndex = 0;
            c2.DisplayIndex = 1;
            // Only columns that sat before the code column shift right by two. For example, with
            // code at 3 and name at 4, columns at 0, 1 and 2 move to 2, 3 and 4, while columns
            // from 5 onward keep their index.
            foreach (Column c in list)
            {
                if (c.DisplayIndex < index1)
                    c.DisplayIndex = c.DisplayIndex + 2;
            }
        }
        /// <summary>
        /// 初始化图表分析面板中x轴分析项目下拉列表
        /// </summary>
        /// <param name="selector"></param>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            //初始化x轴下拉列表
            HashObjectList dataSource = new HashObjectList();
            // Exactly one X-axis entry is offered, the one matching searchtype. Any other value
            // leaves the source empty.
            string searchType = queruData.GetValue<string>("searchtype", "");
            if (searchType.Equals("0"))
            {
                dataSource.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "商品", "ptypeid", "pfullname" }));
            }
            else if (searchType.Equals("1"))
            {
                dataSource.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "客户", "btypeid", "bfullname" }));
            }
            else if (searchType.Equals("2"))
            {
                dataSource.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "经手人", "etypeid", "efullname" }));
            }
            selector.DataSource = dataSource;
            selector.SelectedIndex = 0;
        }

        /// <summary>
        /// 初始化图表分析面板中y轴分析项目列表
        /// </summary>
        /// <param name="selector"></param>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            //由于y轴下拉列表直接由grid初始化，此处只设定指标名称，指标值在报表数据返回时进行匹配
            IHashObject totle = new HashObject();
            // Maps the eight metric fields to their captions. Only detail fields found in this map
            // can become Y-axis items.
            totle.Add(new string[] { "qty", "total", "reftotal", "discounttotal", "convert1", "bargaintotal", "taxtotal", "salemoney" }, new object[] { "数量", "金额", "参考金额", "折后金额", "折让", "成交金额", "税额", "含税金额" });

            // Metrics are listed in the order the user's detail fields appear. Empty segments from
            // stray commas are dropped.
            string[] heads = GetShowFieldsB(queruData).Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            // Reference total is withheld from the chart when no price types exist, in line with
            // the "****" masking in the grid.
            if (Service.GetPrice_RSB().Count == 0)
                totle.Remove("reftotal");
            HashObjectList dataSource = new HashObjectList();
            foreach (string head in heads)
            {
                if (totle.ContainsKey(head))
                    dataSource.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { totle.GetValue<string>(head + ""), head, false }));
            }
            /*
             * 不把默认值写入控件中，写入数据源
             * 防止操作控件后刷新数据源不正确
             */
            grid.DataSource = dataSource;
            // The default row count equals the number of metric rows, or zero when none matched.
            grid.DefaultRowCount = dataSource.Count > 0 ? dataSource.Count : 0;
        }

        /// <summary>
        /// 重载显示列
        /// </summary>
        private void ColumnDisplay(XWGrid grid, Column column)
        {
            //显示列
            if (column.Parent == null)
            {
                // Only top-level columns change real visibility. A column with a Parent only has
                // DesignVisible set.
                if (column is XWBaseInfoColumn)
                {
                    // Base-info columns are tracked through the template's visible-state register
                    // and the DrpGrid visible list. The list was cleared at the start of
                    // SetRptGridBeforeRefresh, so it is rebuilt here.
                    ChangeRptGridColumnVisibleState(column.DataField, true);
                    (grid as DrpGrid).AddVisibleColumn(column.DataField);
                }
                else
                {
                    // Zero-as-empty is set here too, so this method gives the same display when
                    // called outside the refresh loop.
                    if (column is XWNumberColumn)
                        (column as XWNumberColumn).DisplayEmptyForZero = true;
                    column.IsVisible = true;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                }
            }
            else
            {
                column.DesignVisible = true;
            }
        }

        /// <summary>
        /// 重载隐藏列
        /// </summary>
        private void ColumnHide(XWGrid grid, Column column)
        {
            //隐藏列
            if (column.Parent == null)
            {
                // Base-info columns are only marked hidden in the register. Nothing is removed
                // from DrpGrid's list, because that list was already cleared before the loop.
                if (column is XWBaseInfoColumn)
                    ChangeRptGridColumnVisibleState(column.DataField, false);
                else
                {
                    column.IsVisible = false;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                }
            }
            else
            {
                column.DesignVisible = false;
            }
        }

        /// <summary>
        /// Selector附加过滤条件委托
        /// </summary>
        public bool SelectorSetParams(object sender, string PageUrl, bool IsEnterPress)
        {
            // Assigned as SetParamsBeforeBegin for the branchid and btypeid selectors. It always
            // returns true, after updating the selector's page parameters for the current mode.
            SetSetParams(sender as XWSelectorEdit);
            return true;
        }

        /// <summary>
        /// 通过客户机构模式，设置控件附加的参数
        /// </summary>
        private void SetSetParams(XWSelectorEdit control)
        {
            // The mode is read from the first child form at call time. The parameters therefore
            // match the current radio value even if the Change handler has not run for it.
            RadioButtonList radBranchMode = base.Form.ChildForms[0].FindControl<RadioButtonList>("branchmode");
            string t_branchmode = radBranchMode.Value.ToString();

            string name = control.Name;
            // Uses the same mode mapping as the Change handler. Selectors with any other name are
            // left untouched.
            switch (name)
            {
                case "branchid":
                    if (t_branchmode.Equals("0"))
                    {
                        control.SelectorPageParams["isvch"] = "0";
                        control.SelectorPageParams["selecttype"] = "11";
                    }
                    else
                    {
                        control.SelectorPageParams["isvch"] = "1";
                        control.SelectorPageParams["selecttype"] = "16";
                    }
                    break;
                case "btypeid":
                    if (t_branchmode.Equals("0"))
                        control.SelectorPageParams["selecttype"] = "2";
                    else
                        control.SelectorPageParams["selecttype"] = "32";
                    break;
            }
        }

        /// <summary>
        /// 固定显示的列
        /// </summary>
        protected string GetShowFieldsA(IHashObject queryParams)
        {
            // These six fields are always shown, whatever the detail options say.
            string fields = "number,vchtypeid,opername,ptypeid,btypeid,etypeid";
            return fields;
        }

        /// <summary>
        /// 明细显示选项中选中的列
        /// </summary>
        protected string GetShowFieldsB(IHashObject queryParams)
        {
            // Returns the raw ddistdetailfield value, which may still contain square brackets, or
            // an empty string when the key is absent.
            string fields = queryParams.GetValue<string>("ddistdetailfield", "");
            return fields;
        }

        /// <summary>
        /// 设置多选列表框的数据源及选中值，value为空时全部选中
        /// </summary>
        protected void SetCboValueAndChecked(CheckBoxList cboObj, IList dataSource, object[] value)
        {
            // If the first item lacks text or value, the method returns before touching the
            // control.
            if (dataSource != null && dataSource.Count > 0)
            {
                IHashObject first = dataSource[0] as HashObject;
                if (!first.ContainsKey("text") || !first.ContainsKey("value"))
                    return;
                cboObj.DataSource = dataSource;
                cboObj.DataTextField = "text";
                cboObj.DataValueField = "value";
            }
            // With a null value, every item's value is checked. An empty source produces an empty
            // array, which leaves nothing checked.
            if (value == null)
            {
                object[] values = new object[dataSource.Count];
                for (int i = 0; i < dataSource.Count; i++)
                {
                    // Each item's value is read as a string, whatever type the source stores.
                    values[i] = ((IHashObject)dataSource[i]).GetValue<string>("value");
                }
                cboObj.Value = values;
            }
            else
            {
                cboObj.Value = value;
            }
        }
    }
}
