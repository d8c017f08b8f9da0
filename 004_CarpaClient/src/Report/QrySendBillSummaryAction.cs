/*
 * Builds a summary report whose columns, query panel defaults and chart selectors all follow the
 * comma-separated field lists "dlistfield" and "ddistdetailfield" chosen by the user. Initialize
 * registers hidden base-info columns and grid events, and InitRptGridColumns defines the column
 * set. QueryItemExtHandler stores the branchid_sq and vchtypeid controls in fields and wires the
 * change handlers, so branchidSq_Change, etypeid_Change, ChangeQueryItem and btnClear_Click only
 * work after it has run. Each of those handlers rebuilds the vchtypeid drop-down from scratch and
 * resets its value to the empty "全部" entry. SetRptGridBeforeRefresh, ReSortGridColumn and the two
 * chart selector methods then read the same query parameters and the "PHDHZFX_CBCK" permission
 * flag from ServerContext.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using CarpaClient.SysUtils;
using Galbenia.Windows;
using Carpa.Collections;
using CarpaClient.Controls;
using DalreMex;
using DalreMex.Base;
using System.Windows;
using DalreMex.SysUtils;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Button = Galbenia.Windows.Controls.Button;
using Control = System.Windows.Controls.Control;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    /// <summary>
    /// Report action that reads its rows from the "QrySendBillSummaryBS" procedure name and
    /// customises columns, query controls and charts through the base class overrides below.
    /// </summary>
    public class QrySendBillSummaryAction : ReportTemplateAction
    {
        /// <summary>
        /// Set in QueryItemExtHandler; it stays null until then, and the change handlers,
        /// ChangeQueryItem and btnClear_Click all dereference it.
        /// </summary>
        private XWSelectorEdit branchid_sq;
        /// <summary>
        /// Assigned in QueryItemExtHandler and re-bound by every handler that rebuilds the bill
        /// type list, so each rebuild replaces the whole DataSource.
        /// </summary>
        private DropDownEdit vchtypeid;

        public override void Initialize()
        {
            base.Initialize();
            // Each of these data fields starts hidden; SetRptGridBeforeRefresh later switches
            // entries on or off through ChangeRptGridColumnVisibleState when the field is or is
            // not in the selected lists.
            this.RptGridColInitVisibleStateRegister.Add("branchid2", false);
            this.RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            this.RptGridColInitVisibleStateRegister.Add("branchid", false);
            this.RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            this.RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            this.RptGridColInitVisibleStateRegister.Add("etypeid", false);
            this.RptGridColInitVisibleStateRegister.Add("colorid", false);
            this.RptGridColInitVisibleStateRegister.Add("sizeid", false);

            // BeforeDataBind recalculates cell merging on every bind, and Loaded narrows the
            // visible base-info columns once the grid is in the visual tree.
            this.Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            this.Grid.Loaded += new RoutedEventHandler(Grid_Loaded);
            this.Grid.AllowBaseInfoFilter = false;
        }

        void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // The list is wrapped in commas so that IndexOf of ",field," only matches whole names:
            // ",ptypeid1," matches ptypeid1 but not ptypeid or ptypeid12.
            string visibleColumns = ",ptypeid1,";
            DrpGrid grid = sender as DrpGrid;
            // After clearing, only XWBaseInfoColumn instances whose lowercased DataField appears
            // in visibleColumns are re-added, so on load ptypeid1 is the only base-info column in
            // the visible list.
            grid.ClearVisibleColumns();
            foreach (Column col in grid.Columns)
            {
                if (col is XWBaseInfoColumn)
                {
                    if (visibleColumns.IndexOf(string.Format(",{0},", col.DataField.ToLower())) != -1)
                        grid.AddVisibleColumn(col.DataField);
                }
            }
        }

        protected override string DataProcName
        {
            get { return "QrySendBillSummaryBS"; }
        }

        void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // Zero default rows means no blank placeholder rows are added to the grid.
            Grid.DefaultRowCount = 0;
            foreach (Column col in Grid.Columns)
            {
                // Merging is switched on only for visible columns whose ColumnName contains "$",
                // and only when data is present; every other column is reset to false so no merge
                // setting carries over from an earlier bind.
                if (col.ColumnName.Contains("$") && col.IsVisible && Grid.DataSource.Count != 0)
                {
                    col.AutoMerge = true;
                }
                else
                {
                    col.AutoMerge = false;
                }
            }
        }

        protected override void InitRptGridColumns(XWGrid grid)
        {
            // Base-info columns pair a code and a name through DisplayFields and DisplayCaptions;
            // eight hidden assist text columns follow; then three parent groups ph, th and sp each
            // hold qty_n, aidqty_n, total_n and percent_n with n = 1, 2, 3. These suffixes are the
            // keys used by the ddistdetailfield defaults and by the chart Y selector. ColumnName
            // differs from DataField for etype/etypeid and ptype/ptypeid, and the visibility code
            // matches on DataField.
            List<TorvoDexColumnBase> columnList = new List<TorvoDexColumnBase>()
            {
                new TorvoDexColumnBase(){TypeName = "bctype", DataField = "branchid2", DisplayCaptions = "配货机构编号,配货机构名称", DisplayFields = "bcusercode,bcfullname", ColumnName = "branchid2", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase(){TypeName = "bctype", DataField = "branchid", DisplayCaptions = "申请机构编号,申请机构名称", DisplayFields = "bcusercode,bcfullname", ColumnName = "branchid", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase(){TypeName = "etype", DataField = "etypeid", DisplayFields = "eusercode,efullname", DisplayCaptions = "经手人编号,经手人名称", ColumnName = "etype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase(){TypeName = "ptype", DataField = "ptypeid1", DisplayCaptions = "商品类别1编号,商品类别1名称", DisplayFields = "pusercode,pfullname", ColumnName = "ptypeid1", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase(){TypeName = "ptype", DataField = "ptypeid2", DisplayCaptions = "商品类别2编号,商品类别2名称", DisplayFields = "pusercode,pfullname", ColumnName = "ptypeid2", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase(){TypeName = "ptype", DataField = "ptypeid3", DisplayCaptions = "商品类别3编号,商品类别3名称", DisplayFields = "pusercode,pfullname", ColumnName = "ptypeid3", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase(){TypeName = "ptype", DataField = "ptypeid", DisplayFields = "pusercode,pfullname", ColumnName = "ptype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase(){TypeName = "pctype", DataField = "colorid", DisplayFields = "pcusercode,pcfullname", ColumnName = "colorid", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase(){TypeName = "pstype", DataField = "sizeid", DisplayFields = "psusercode,psfullname", ColumnName = "sizeid", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase(){DataField="assist1",ColumnName="assist1",IsVisible=false,ColumnType=typeof(TextColumn).ToString()},
                new TorvoDexColumnBase(){DataField="assist2",ColumnName="assist2",IsVisible=false,ColumnType=typeof(TextColumn).ToString()},
                new TorvoDexColumnBase(){DataField="assist3",ColumnName="assist3",IsVisible=false,ColumnType=typeof(TextColumn).ToString()},
                new TorvoDexColumnBase(){DataField="assist4",ColumnName="assist4",IsVisible=false,ColumnType=typeof(TextColumn).ToString()},
                new TorvoDexColumnBase(){DataField="assist5",ColumnName="assist5",IsVisible=false,ColumnType=typeof(TextColumn).ToString()},
                new TorvoDexColumnBase(){DataField="assist6",ColumnName="assist6",IsVisible=false,ColumnType=typeof(TextColumn).ToString()},
                new TorvoDexColumnBase(){DataField="assist7",ColumnName="assist7",IsVisible=false,ColumnType=typeof(TextColumn).ToString()},
                new TorvoDexColumnBase(){DataField="assist8",ColumnName="assist8",IsVisible=false,ColumnType=typeof(TextColumn).ToString()},
                new TorvoDexColumnBase(){Caption = "配货", ColumnName = "ph", IsVisible = true, ColumnType = typeof(Column).ToString(), Children = new List<TorvoDexColumnBase>()
                    {
                        new TorvoDexColumnBase(){Caption = "数量", DataField = "qty_1", TypeName = "qty", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                        new TorvoDexColumnBase(){Caption = "辅助数量", DataField = "aidqty_1", TypeName = "qty", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = false, ColumnType = typeof(XWNumberColumn).ToString()},
                        new TorvoDexColumnBase(){Caption = "参考金额", DataField = "total_1", TypeName = "total", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                        new TorvoDexColumnBase(){Caption = "配货占比(%)", DataField = "percent_1", DecimalScale=2,RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                    }
                },
                new TorvoDexColumnBase(){Caption = "退货", ColumnName = "th", IsVisible = true, ColumnType = typeof(Column).ToString(), Children = new List<TorvoDexColumnBase>()
                    {
                        new TorvoDexColumnBase(){Caption = "数量", DataField = "qty_2", TypeName = "qty", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                        new TorvoDexColumnBase(){Caption = "辅助数量", DataField = "aidqty_2", TypeName = "qty", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = false, ColumnType = typeof(XWNumberColumn).ToString()},
                        new TorvoDexColumnBase(){Caption = "参考金额", DataField = "total_2", TypeName = "total", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                        new TorvoDexColumnBase(){Caption = "退货占比(%)", DataField = "percent_2", DecimalScale=2,RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                    }
                },
                new TorvoDexColumnBase(){Caption = "实配", ColumnName = "sp", IsVisible = true, ColumnType = typeof(Column).ToString(), Children = new List<TorvoDexColumnBase>()
                    {
                        new TorvoDexColumnBase(){Caption = "数量", DataField = "qty_3", TypeName = "qty", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                        new TorvoDexColumnBase(){Caption = "辅助数量", DataField = "aidqty_3", TypeName = "qty", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = false, ColumnType = typeof(XWNumberColumn).ToString()},
                        new TorvoDexColumnBase(){Caption = "参考金额", DataField = "total_3", TypeName = "total", RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                        new TorvoDexColumnBase(){Caption = "实配占比(%)", DataField = "percent_3", DecimalScale=2,RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                    }
                },
            };
            // Columns are appended to the grid first, so AddPtypeAssists runs against a grid that
            // already holds the list above.
            FzDrpGridUtils.AppendColumnByUser(grid, columnList);
            this.AddPtypeAssists(grid);
        }

        private void branchidSq_Change(object sender, EventArgs e)
        {
            // Thin adapter so that the parameterless version can also be called from
            // ChangeQueryItem and btnClear_Click, which have no event arguments to pass.
            this.branchidSq_Change();
        }

        /// <summary>
        /// 申请机构值改变事件
        /// 按申请机构重建单据类型下拉框，选择加盟商时
        /// 单据类型只含加盟商配货单和加盟商退货单，
        /// 并把操作类型和含差异金额设置为不可用
        /// </summary>
        private void branchidSq_Change()
        {
            // Every rebuild starts with the "全部" entry, which has an empty value; the branches
            // below append the bill types that fit the selected applying branch.
            HashObjectList spagespace = new HashObjectList();
            spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "全部", "" }));
            CheckBoxList opcheckboxlist = this.CommonQueryControl("opid") as CheckBoxList;
            CheckBox containdifftotalboolean = this.CommonQueryControl("containdifftotal") as CheckBox;
            // Both controls are re-enabled on every call so that a disabled state from an earlier
            // "00004" selection does not persist; only the "00004" branch disables them again.
            opcheckboxlist.IsEnabled = true;
            containdifftotalboolean.IsEnabled = true;
            XWSelectorEdit etypeidedit = this.CommonQueryControl("etypeid") as XWSelectorEdit;
            XWSelectorEdit ktypeid_sqedit = this.CommonQueryControl("ktypeid_sq") as XWSelectorEdit;
            // The employee selection is cleared because the branches below change its Tag, and a
            // previously picked employee may not fit the new parent filter.
            etypeidedit.Text = "";
            etypeidedit.Value = "";

            // Prefixes are tested in this order. A non-empty value that starts with neither
            // "00001" nor "00004" matches no branch, leaving only "全部" and the etypeid Tag
            // unchanged. Example: value "00004001" takes the second branch, giving 全部, 222 and 224
            // and a Tag ending in PARENTCONTROLID=00004001.
            if (this.branchid_sq.Value.ToString().StartsWith("00001"))
            {
                spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "同价配货单", "218" }));
                spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "变价配货单", "212" }));
                etypeidedit.Tag = "SELECTTYPE=0|ISQUICKQUERY=1|PARENTCONTROLID=00001";
            }
            else if (this.branchid_sq.Value.ToString().StartsWith("00004"))
            {
                // For the "00004" prefix the operation type list and the difference amount check
                // box cannot be used, and the employee picker is filtered by the exact branch
                // value.
                opcheckboxlist.IsEnabled = false;
                containdifftotalboolean.IsEnabled = false;
                spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商配货单", "222" }));
                spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商退货单", "224" }));
                etypeidedit.Tag = "SELECTTYPE=0|ISQUICKQUERY=1|PARENTCONTROLID=" + this.branchid_sq.Value.ToString();
            }
            else if (string.IsNullOrEmpty(this.branchid_sq.Value.ToString()))
            {
                // With no applying branch all four bill types are offered, the employee filter
                // parent becomes "00000", and the dependent ktypeid_sq selection is cleared as
                // well.
                spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "同价配货单", "218" }));
                spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "变价配货单", "212" }));
                spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商配货单", "222" }));
                spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商退货单", "224" }));
                etypeidedit.Tag = "SELECTTYPE=0|ISQUICKQUERY=1|PARENTCONTROLID=00000";
                ktypeid_sqedit.Value = "";
                ktypeid_sqedit.Text = "";
            }
            // Binding the new list and setting Value to "" selects the "全部" entry, so a bill type
            // from the old list never remains selected.
            this.vchtypeid.DataSource = spagespace;
            this.vchtypeid.DataTextField = "text";
            this.vchtypeid.DataValueField = "value";
            vchtypeid.Value = "";
        }

        private void branchid_ph_Change(object sender, EventArgs e)
        {
            XWSelectorEdit branched_sqedit = sender as XWSelectorEdit;
            // When the distribution branch is non-empty and Service.GetBranchType returns 3, the
            // applying branch picker gets SELECTTYPE=7, and any applying branch starting with
            // "00004" is cleared. Otherwise, including an empty distribution branch, it gets
            // SELECTTYPE=31; both forms clear ktypeid_sq.
            if (!branched_sqedit.Value.ToString().Equals("") && Service.GetBranchType(branched_sqedit.Value.ToString()) == 3)
            {
                this.branchid_sq.Tag = "SELECTTYPE=7|ISQUICKQUERY=1|CLEARCONTROL=ktypeid_sq";
                if (!this.branchid_sq.Value.ToString().Equals("") && this.branchid_sq.Value.ToString().Substring(0, 5).Equals("00004"))
                {
                    this.branchid_sq.Value = "";
                    this.branchid_sq.Text = "";
                }
            }
            else
                this.branchid_sq.Tag = "SELECTTYPE=31|ISQUICKQUERY=1|CLEARCONTROL=ktypeid_sq";

            // For IsJmOperator the ktypeid_ph picker has branchid_ph as its required parent (see
            // the Tag set in QueryItemExtHandler), so clearing the branch also clears the
            // warehouse.
            if (AppUtils.IsJmOperator && branched_sqedit.Value.ToString().Equals(""))
            {
                XWSelectorEdit ktypeid_ph = this.CommonQueryControl("ktypeid_ph") as XWSelectorEdit;
                ktypeid_ph.Text = "";
                ktypeid_ph.Value = "";
            }
        }

        /// <summary>
        /// Adapter that lets ChangeQueryItem pass the employee control directly without event
        /// arguments.
        /// </summary>
        private void etypeid_Change(object sender, EventArgs e)
        {
            this.etypeid_Change(sender);
        }

        /// <summary>
        /// Rebuilds the bill type list from the selected employee together with the applying
        /// branch. Unlike branchidSq_Change, the restricted list built here carries the values 232
        /// and 234.
        /// </summary>
        private void etypeid_Change(object sender)
        {
            HashObjectList spagespace = new HashObjectList();
            spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "全部", "" }));
            CheckBoxList opcheckboxlist = this.CommonQueryControl("opid") as CheckBoxList;
            CheckBox containdifftotalboolean = this.CommonQueryControl("containdifftotal") as CheckBox;
            opcheckboxlist.IsEnabled = true;
            containdifftotalboolean.IsEnabled = true;
            XWSelectorEdit etypeedit = sender as XWSelectorEdit;
            // The full list is used only when no employee is selected and the applying branch does
            // not start with "00004". In every other case the employee's branch is looked up
            // through Service.GetBranchId, which is then called with an empty value when the
            // employee is empty but the applying branch starts with "00004".
            if (string.IsNullOrEmpty(etypeedit.Value.ToString()) && !this.branchid_sq.Value.ToString().StartsWith("00004"))
            {
                spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "同价配货单", "218" }));
                spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "变价配货单", "212" }));
                spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商配货单", "222" }));
                spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商退货单", "224" }));
            }
            else
            {
                string branchidvalue = Service.GetBranchId(etypeedit.Value.ToString());
                // Either the employee's branch or the applying branch starting with "00004" is
                // enough to restrict the list and disable the operation type and difference amount
                // controls.
                if (branchidvalue.StartsWith("00004") || this.branchid_sq.Value.ToString().StartsWith("00004"))
                {
                    opcheckboxlist.IsEnabled = false;
                    containdifftotalboolean.IsEnabled = false;
                    spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商配货单", "232" }));
                    spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商退货单", "234" }));
                }
                else
                {
                    spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "同价配货单", "218" }));
                    spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "变价配货单", "212" }));
                    spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商配货单", "222" }));
                    spagespace.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商退货单", "224" }));
                }
            }
            // Same binding as in branchidSq_Change; the empty value resets the selection to "全部".
            this.vchtypeid.DataSource = spagespace;
            this.vchtypeid.DataTextField = "text";
            this.vchtypeid.DataValueField = "value";
            vchtypeid.Value = "";
        }

        /// <summary>
        /// Looks up a control by name only in the first child form and returns null when there is
        /// none; callers cast with "as" and use the result directly, so they rely on the query
        /// child form being present.
        /// </summary>
        private object CommonQueryControl(string fieldName)
        {
            if (this.Form.ChildForms.Length > 0)
                return this.Form.ChildForms[0].FindControl(fieldName);
            return null;
        }

        /// <summary>
        /// Sets up the query panel once: it captures the controls this class keeps in fields, wires
        /// the cascading change events, fills the list controls with defaults and ticks the check
        /// box paired with each defaulted item.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // When no permission set is present, or it lacks "ISQY", the user is treated as
            // permitted, so the auxiliary quantity items are kept.
            IHashObject qzPower = ServerContext["ReportPowerList"] as IHashObject;//取的报表权限角色集合
            bool isqy = qzPower == null || qzPower.GetValue<bool>("ISQY", true);//默认有权限

            XWSelectorEdit branchidph = (XWSelectorEdit)queryControlDict["branchid_ph"];
            // Registering branchid_sq before anything else matters because the handlers wired here
            // all read this.branchid_sq.
            branchidph.Change += new EventHandler(branchid_ph_Change);
            this.branchid_sq = (XWSelectorEdit)queryControlDict["branchid_sq"];
            this.branchid_sq.Change += new EventHandler(branchidSq_Change);
            // For IsJmOperator no employee handler is wired, so choosing an employee does not
            // rebuild the bill type list for that operator.
            if (!AppUtils.IsJmOperator)
            {
                XWSelectorEdit etypeidballoon = queryControlDict["etypeid"] as XWSelectorEdit;
                etypeidballoon.Change += new EventHandler(etypeid_Change);
            }
            DropDownEdit salepriceid = queryControlDict["salepriceid"] as DropDownEdit;
            // insertpagespace and pricelist refer to the same list, so the insert at index 0 puts
            // "单据单价" with an empty value at the top of the salepriceid data source. SelectedIndex
            // 0 selects it, and that empty salepriceid is what later triggers the amount masking
            // in SetRptGridBeforeRefresh and the chart Y filter.
            IList pricelist = Service.GetPrice_RSB();
            IList insertpagespace = pricelist;
            int index = 0;
            HashObject insertRowHashObj = new HashObject(new string[] { "text", "value" }, new object[] { "单据单价", "" });
            insertpagespace.Insert(index, insertRowHashObj);
            salepriceid.DataSource = pricelist;
            salepriceid.DataTextField = "text";
            salepriceid.DataValueField = "value";
            salepriceid.Value = "";
            salepriceid.SelectedIndex = 0;

            //配送方式
            CheckBoxList sendTypeCheckBoxList = queryControlDict["sendtype"] as CheckBoxList;
            // IsJmOperator reads the send types of branch "00001", while other operators read the
            // general list; the loop then copies every item's "value" so all options start
            // checked.
            IList sendTypeList = AppUtils.IsJmOperator ? Service.GetOpListOfBranchId(1, "00001") : Service.GetOpList(1);
            sendTypeCheckBoxList.DataSource = sendTypeList;
            sendTypeCheckBoxList.DataTextField = "text";
            sendTypeCheckBoxList.DataValueField = "value";
            object[] vals = new object[sendTypeList.Count];
            for (int i = 0; i < sendTypeList.Count; i++) vals[i] = ((IHashObject)sendTypeList[i]).GetValue<string>("value");
            sendTypeCheckBoxList.Value = vals;
            //退货方式
            CheckBoxList backTypeCheckBoxList = queryControlDict["backtype"] as CheckBoxList;
            // Same pattern as the send types, with 3 in place of 1 for the return types; vals is
            // reused with a new array sized to this list.
            IList backTypeList = AppUtils.IsJmOperator ? Service.GetOpListOfBranchId(3, "00001") : Service.GetOpList(3);
            backTypeCheckBoxList.DataSource = backTypeList;
            backTypeCheckBoxList.DataTextField = "text";
            backTypeCheckBoxList.DataValueField = "value";
            vals = new object[backTypeList.Count];
            for (int i = 0; i < backTypeList.Count; i++) vals[i] = ((IHashObject)backTypeList[i]).GetValue<string>("value");
            backTypeCheckBoxList.Value = vals;

            //主表
            DataGrid dlistfieldDataGrid = queryControlDict["dlistfield"] as DataGrid;
            // The bracket wrapping matches only a whole value: "[ptypecategory]" contains
            // "[ptypecategory]" but not "[ptype]", so only the ptypecategory row is marked
            // checked.
            IList spagedata = dlistfieldDataGrid.SaveData() as IList;
            foreach (IHashObject obj in spagedata)
            {
                if ("[ptypecategory]".IndexOf("[" + obj.GetValue<string>("value") + "]") != -1) obj["checked"] = true;
            }
            //商品大类
            CheckBoxList ptypecategorylist = queryControlDict["ptypecategory"] as CheckBoxList;
            // Only the first category level is selected by default, so SetRptGridBeforeRefresh
            // shows ptypeid1 and leaves ptypeid2 and ptypeid3 out.
            ptypecategorylist.Value = new object[] { "1" };
            //明细表
            CheckBoxList ddistdetailfieldList = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // The nine defaults cover the quantity, amount and share fields of all three groups
            // and leave out every aidqty_n field.
            ddistdetailfieldList.Value =
                new object[9] { "qty_1", "total_1", "percent_1",
                    "qty_2", "total_2", "percent_2",
                    "qty_3", "total_3", "percent_3", };
            //经营权限
            if (!isqy)
            {
                // Without the "ISQY" permission, items whose text contains "辅助数量" are removed.
                // They are collected first and removed afterwards so that the Items collection is
                // not changed while it is being enumerated.
                List<ListItem> pospose = new List<ListItem>();
                foreach (ListItem item in ddistdetailfieldList.Items)
                {
                    if (item.Text.Contains("辅助数量")) pospose.Add(item);
                }
                if (pospose.Count > 0)
                {
                    foreach (var item in pospose)
                    {
                        ddistdetailfieldList.Items.Remove(item);
                    }
                }
            }

            // The field is set here for the first time, so the branchid_sq handlers wired above
            // must not fire before this point.
            this.vchtypeid = queryControlDict["vchtypeid"] as DropDownEdit;
            HashObjectList vchtypeids = new HashObjectList();
            CheckBoxList opedit = queryControlDict["opid"] as CheckBoxList;
            XWSelectorEdit branchidsqedit1 = queryControlDict["branchid_sq"] as XWSelectorEdit;

            // For IsJmOperator the applying branch is fixed to the operator's own branch and
            // disabled, the pickers are limited through their Tags, and only the 232 and 234 bill
            // types are offered, with the operation type and difference amount controls disabled.
            if (AppUtils.IsJmOperator)
            {
                //加盟商只能查看自己管理的库房
                var branchid_phedit = queryControlDict["branchid_ph"] as XWSelectorEdit;
                branchid_phedit.Tag = "SELECTTYPE=3|ISQUICKQUERY=1|CLEARCONTROL=ktypeid_ph;";
                var ktypeid_phedit_sq = queryControlDict["ktypeid_ph"] as XWSelectorEdit;
                ktypeid_phedit_sq.Tag = "SELECTTYPE=3|PARENTCONTROL=branchid_ph|ISMUSTPARENT=1|ISQUICKQUERY=1;";
                XWSelectorEdit etypeid = queryControlDict["etypeid"] as XWSelectorEdit;
                etypeid.Tag = "SELECTTYPE=0|PARENTCONTROL=branchid_sq|ISMUSTPARENT=1|ISQUICKQUERY=1;";
                branchidsqedit1.Value = AppUtils.branchid;
                branchidsqedit1.Text = AppUtils.branchname;
                branchidsqedit1.IsEnabled = false;
                // Ticking the check box keeps the fixed applying branch active as a query
                // condition even though the user cannot edit it.
                queryCheckBoxDict["branchid_sq"].IsChecked = true;
                HashObjectList vchtypeids1 = new HashObjectList();
                vchtypeids1.Add(new HashObject(new string[] { "text", "value" }, new object[] { "全部", "" }));
                vchtypeids1.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商配货单", "232" }));
                vchtypeids1.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商退货单", "234" }));
                opedit.IsEnabled = false;
                ((CheckBox)queryControlDict["containdifftotal"]).IsEnabled = false;
                this.vchtypeid.DataSource = vchtypeids1;
            }
            else
            {
                // Other operators get all four bill types, and all three operation types are
                // selected with their check box ticked.
                vchtypeids.Add(new HashObject(new string[] { "text", "value" }, new object[] { "全部", "" }));
                vchtypeids.Add(new HashObject(new string[] { "text", "value" }, new object[] { "同价配货单", "218" }));
                vchtypeids.Add(new HashObject(new string[] { "text", "value" }, new object[] { "变价配货单", "212" }));
                vchtypeids.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商配货单", "222" }));
                vchtypeids.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商退货单", "224" }));
                opedit.Value = new object[] { "1", "2", "3" };//默认全选
                queryCheckBoxDict["opid"].IsChecked = true;
                this.vchtypeid.DataSource = vchtypeids;
            }

            this.vchtypeid.DataTextField = "text";
            this.vchtypeid.DataValueField = "value";
            // An empty value selects "全部" in both paths because that entry is first in each list
            // with an empty value.
            this.vchtypeid.Value = "";

            CheckBox isstopcheck = queryControlDict["containsstop"] as CheckBox;
            isstopcheck.IsChecked = true;

            //清空按钮
            Button BtnClearbutton = this.CommonQueryControl("BtnClear") as Button;
            BtnClearbutton.Click += new EventHandler(btnClear_Click);

            // These check boxes are ticked so that the defaults set above take effect as query
            // conditions.
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            queryCheckBoxDict["sendtype"].IsChecked = true;
            queryCheckBoxDict["backtype"].IsChecked = true;
            queryCheckBoxDict["dlistfield"].IsChecked = true;
            queryCheckBoxDict["ptypecategory"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
            queryCheckBoxDict["vchtypeid"].IsChecked = true;
        }

        /// <summary>
        /// 根据查询条件调整报表列的显示和隐藏
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            ((DrpGrid)grid).ClearVisibleColumns();
            // Missing permission data, or a missing "PHDHZFX_CBCK" key, counts as permitted, and
            // then no amount columns are masked.
            IHashObject qzPower = ServerContext["ReportPowerList"] as IHashObject;//取的报表权限角色集合
            bool isPhCb = qzPower == null || qzPower.GetValue<bool>("PHDHZFX_CBCK", true);//默认有权限
            // Builds one lowercased list from both parameters, wrapped in commas for whole-name
            // matching. Example: dlistfield "branchid,ptypecategory" and ddistdetailfield
            // "qty_1,total_1" give ",branchid,ptypecategory,qty_1,total_1,". With an empty
            // dlistfield, b is empty and the result is ",qty_1,total_1," with no doubled comma.
            string ShowFileds = queryParams.GetValue<string>("dlistfield", "");//报表内容集合
            string b = string.IsNullOrEmpty(ShowFileds) ? "" : ",";
            ShowFileds = string.Format(",{0}{1}{2},", ShowFileds, b, queryParams.GetValue<string>("ddistdetailfield", ""));
            // When the selected vchtypeid is found in this string by IndexOf, the permission flag
            // is forced to true below, so amount columns are never masked for those bill types.
            string spagebranchtypeidfatherIDx = "222,224,232,234";
            ShowFileds = ShowFileds.ToLower();

            //配货/退货  含差异金额 权限控制
            if (!isPhCb && !string.IsNullOrEmpty(queryParams.GetValue<string>("vchtypeid", "")))
            {
                //加盟商配货，退货 则不要进行权限控制
                if (spagebranchtypeidfatherIDx.IndexOf(queryParams.GetValue<string>("vchtypeid", "")) >= 0)
                    isPhCb = true;
            }


            // For each column this first applies the general show or hide rule from ShowFileds and
            // then the category-level rule, which can show again a ptypeid column that the general
            // rule just hid.
            foreach (Column col in grid.Columns)
            {
                // Columns with no DataField are left untouched; the ph, th and sp parent groups
                // are defined without one in InitRptGridColumns.
                if (col.DataField == null) continue;//为空则跳过
                //支持数字列的空值显示
                if (col is XWNumberColumn) (col as XWNumberColumn).DisplayEmptyForZero = true;
                //报表列显示隐藏
                if (col.DataField != null && ShowFileds.IndexOf(string.Format(",{0},", col.DataField.ToLower().Trim())) >= 0)
                {
                    // Base-info columns are shown through the grid's visible-column list and the
                    // registered state, while plain columns use IsVisible and
                    // SetCommonColumnVisible.
                    if (col is XWBaseInfoColumn)
                    {
                        (grid as DrpGrid).AddVisibleColumn(col.DataField);
                        ChangeRptGridColumnVisibleState(col.DataField, true);
                    }
                    else
                    {
                        //根据经营权限判断是否需要显示参考金额列
                        if (!isPhCb)
                        {
                            // Masking applies only without permission and with the empty "单据单价"
                            // price selected; then every column whose DataField contains "total"
                            // shows "***". Example: total_1 is masked, qty_1 and percent_1 are
                            // not.
                            if (queryParams.GetValue<string>("salepriceid", "").Equals("") && col.DataField.ToLower().Contains("total"))
                            {
                                col.ReplaceText = "***";
                            }
                            else
                            {
                                col.ReplaceText = "";
                            }
                        }
                        else
                            col.ReplaceText = "";
                        col.IsVisible = true;
                        (grid as DrpGrid).SetCommonColumnVisible(col.DataField, true);
                    }
                }
                else
                {
                    // Hidden base-info columns only change their registered state, because the
                    // visible-column list was already cleared at the start of this method.
                    if (col is XWBaseInfoColumn) ChangeRptGridColumnVisibleState(col.DataField, false);
                    else
                    {
                        col.IsVisible = false;
                        if (col.DataField != null)
                            (grid as DrpGrid).SetCommonColumnVisible(col.DataField, false);
                    }
                }
                //需要特别处理的报表列显示隐藏
                if (ShowFileds.IndexOf("ptypecategory") != -1)
                {
                    // The split runs once per column. Only the 8-character fields ptypeid1 to
                    // ptypeid3 qualify, and the level digit at index 7 is compared with the number
                    // of selected categories, with none counting as 1. Example: ptypecategory
                    // "1,2" shows ptypeid1 and ptypeid2, while ptypeid3 stays as the general rule
                    // left it.
                    var ptypeidarray = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (col.DataField.IndexOf("ptypeid") != -1 && col.DataField.Length == 8)
                    {
                        var areylength = ptypeidarray.Length == 0 ? 1 : ptypeidarray.Length;
                        if (Convert.ToInt32(col.DataField.Substring(7, 1)) <= areylength)
                        {
                            ChangeRptGridColumnVisibleState(col.DataField, true);
                            (grid as DrpGrid).AddVisibleColumn(col.DataField);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 初始化柱状图按列选择字段json:{text: '按商品',key: 'ptypeid',showfield: 'ptypefullname'}
        /// </summary>
        /// <param name="selector">绑定json格式：{text: '按商品',key: 'ptypeid',showfield: 'ptypefullname'}</param>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            // Maps the four groupable data fields to their captions; only these can become chart X
            // choices.
            HashObject hot = new HashObject()
            {
                {
                    new string[]{ "ptypeid","branchid","branchid2","etypeid"},
                    new object[]{"商品","申请机构","配货机构","经手人"}
                },
            };
            string ShowFileds = queruData.GetValue<string>("dlistfield", "");
            // Entries keep the order of dlistfield. showfield is "bcfullname" for branch fields,
            // otherwise the first letter plus "fullname", so ptypeid gives "pfullname" and etypeid
            // gives "efullname", matching the DisplayFields set in InitRptGridColumns.
            string[] ShowFiledsArray = ShowFileds.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            HashObjectList newDataList = new HashObjectList();
            foreach (var item in ShowFiledsArray)
            {
                if (hot.ContainsKey(item))
                {
                    newDataList.Add(new HashObject(new string[] { "text", "key", "showfield" },
                        new object[] { hot.GetValue<string>(item), item, ((item.Contains("branchid")) ? "bc" : item.Substring(0, 1)) + "fullname" }));
                }
            }
            selector.DataSource = newDataList;
            // The first matching field becomes the default X axis.
            selector.SelectedIndex = 0;
        }

        /// <summary>
        /// 初始化柱图状按行选择字段 {text: 'bookdate', key: 'bookdate'},
        /// </summary>
        /// <param name="grid"> 绑定json格式：{text: 'bookdate', key: 'bookdate'}</param>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            // Maps the nine quantity and amount fields to captions; percent_n fields are not
            // listed, so they are never offered as chart values.
            IHashObject hot = new HashObject()
                    {
                        {
                            new string[]{ "qty_1","aidqty_1","total_1","qty_2","aidqty_2","total_2","qty_3","aidqty_3","total_3",},
                            new object[]{"配货数量","配货辅助数量","配货参考金额","退货数量","退货辅助数量","退货参考金额","实配数量","实配辅助数量","实配参考金额"}
                        }
                    };
            string ShowFileds = queruData.GetValue<string>("ddistdetailfield", "");
            string[] ShowFiledsArray = ShowFileds.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            IHashObject qzPower = ServerContext["ReportPowerList"] as IHashObject;//取的报表权限角色集合
            bool isPhCb = qzPower == null || qzPower.GetValue<bool>("PHDHZFX_CBCK", true);//默认有权限
            // Uppercasing does not affect the empty check below, which is the only way salepriceid
            // is used here.
            var salepriceid = queruData.GetValue<string>("salepriceid", "").ToUpper();//单价类型

            //配货/退货  含差异金额 权限控制
            if (!isPhCb && !string.IsNullOrEmpty(queruData.GetValue<string>("vchtypeid", "")))
            {
                //加盟商配货，退货 则不要进行权限控制
                string spagebranchtypeidfatherIDx = "222,224,232,234";
                // Same bill-type override as in SetRptGridBeforeRefresh, so the chart and the grid
                // agree on whether amounts are hidden.
                if (spagebranchtypeidfatherIDx.IndexOf(queruData.GetValue<string>("vchtypeid", "")) >= 0)
                    isPhCb = true;
            }

            //过滤参考金额
            HashObjectList newDataList = new HashObjectList();
            foreach (var item in ShowFiledsArray)
            {
                if (hot.ContainsKey(item))
                {
                    if (isPhCb)
                    {
                        // Items are added unchecked; with permission every listed field from
                        // ddistdetailfield is offered.
                        newDataList.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { hot.GetValue<string>(item.ToString()), item, false }));
                    }
                    else
                    {
                        // Without permission and with the empty "单据单价" price, only fields
                        // containing "qty" are kept, so qty_n and aidqty_n remain and total_n is
                        // dropped, matching the "***" masking in the grid.
                        if (salepriceid.Equals("") && !item.ToLower().Contains("qty")) continue;
                        newDataList.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { hot.GetValue<string>(item.ToString()), item, false }));
                    }
                }
            }
            grid.DataSource = newDataList;
            // The row count always equals the number of items, which is 0 for an empty list.
            grid.DefaultRowCount = newDataList.Count > 0 ? newDataList.Count : 0;
        }

        /// <summary>
        /// 重排序报表列
        /// </summary>
        /// <param name="queryParams"></param>
        protected override void ReSortGridColumn(HashObject queryParams)
        {
            // A present "dlistfield" key wins even when empty, and "groupfield" is read only when
            // that key is absent; with neither key no column order changes.
            string nameString = null;
            if (queryParams.ContainsKey("dlistfield")) nameString = queryParams.GetValue<string>("dlistfield", "");
            if (nameString == null && queryParams.ContainsKey("groupfield")) nameString = queryParams.GetValue<string>("groupfield");
            if (nameString == null) return;

            // Split keeps empty entries and the lowercased names keep their order; temp holds one
            // list of columns per name, and those lists decide the order.
            string[] nameArray = nameString.ToLower().Split(',');
            HashObject temp = new HashObject();
            foreach (string item in nameArray) temp.Add(item, new List<Column>());
            List<Column> targetColList = null;
            List<Column> remainColList = new List<Column>();
            string DataField = null;
            bool existptypecategory = false;
            // Wrapping in commas lets ",ptypecategory," match only the whole field name.
            string existptypecategoryString = "," + nameString.ToLower().Trim(',') + ",";
            //遍历合计列（存在，且有关联从表报表列），以及当前可见报表列如果包括商品大类，如果大类包含商品分类1
            if (existptypecategoryString.Contains(",ptypecategory,"))
            {
                // existptypecategory becomes true only when a visible "$" column has the DataField
                // ptypeid_pusercode; that then stops the broader ptypeid1 to ptypeid3 matching
                // below.
                foreach (Column col in this.Grid.Columns)
                {
                    if ((col.ColumnName ?? "").Contains("$"))
                    {
                        if (col.IsVisible && col.DataField != null)
                            if (col.DataField == "ptypeid_pusercode") existptypecategory = true;
                    }
                }
            }
            //将所有Grid全部列，按序排放temp到列对应的key中
            foreach (Column col in this.Grid.Columns)
            {
                // A "$" column goes into every list whose key its DataField starts with, so a
                // column matching several keys ends with the DisplayIndex of the last one. A "$"
                // column that matches no key is put in no list at all and keeps its DisplayIndex.
                DataField = (col.DataField ?? "").ToLower();
                if ((col.ColumnName ?? "").Contains("$"))//含从表扩展列处理
                {
                    foreach (string key in nameArray)
                    {
                        if (DataField.StartsWith(key))
                        {
                            targetColList = temp.GetValue<List<Column>>(key);
                            targetColList.Add(col);
                        }
                        //根据经营项目的内容筛选
                        else if (key.Equals("ptypecategory") && !existptypecategory
                            && (DataField.IndexOf("ptypeid1") >= 0 || DataField.IndexOf("ptypeid2") >= 0 || DataField.IndexOf("ptypeid3") >= 0))
                        {
                            targetColList = temp.GetValue<List<Column>>(key);
                            targetColList.Add(col);
                        }
                    }
                }
                else if (temp.ContainsKey(DataField))
                {
                    // Plain columns are placed only on an exact DataField match; every other
                    // column goes to remainColList.
                    targetColList = temp.GetValue<List<Column>>(DataField);
                    targetColList.Add(col);
                }
                else remainColList.Add(col);
            }
            // Indexes are assigned in the order of the names. Example: "branchid,ptypecategory"
            // gives the branchid columns 0 to k-1 and the ptypecategory columns k onwards, and the
            // rest follow.
            int index = 0;
            foreach (string key in nameArray)
            {
                targetColList = temp.GetValue<List<Column>>(key);
                foreach (Column col in targetColList)
                {
                    col.DisplayIndex = index; index++;
                }
            }
            foreach (Column col in remainColList)
            {
                // The remaining columns keep counting only up to 46: the column that gets 46
                // raises index to 47, and every later one is also given 46.
                col.DisplayIndex = (index <= 46 ? index++ : 46);
            }
        }

        /// <summary>
        /// 重新执行申请机构、经手人的联动，并恢复编辑前的值
        /// </summary>
        /// <param name="queryControlDict"></param>
        /// <param name="queryCheckBoxDict"></param>
        protected override void ChangeQueryItem(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {

            //同上事件 start
            XWSelectorEdit branchid_ph = (XWSelectorEdit)queryControlDict["branchid_ph"];
            // Value and text are saved first because the Tag branch below may clear an applying
            // branch starting with "00004"; both are written back afterwards, so the net change is
            // only to the Tag.
            string branchname_sq = this.branchid_sq.Text;
            string branchid_sq = this.branchid_sq.Value.ToString();
            // Same type-3 test as branchid_ph_Change, but these Tag strings end with ";".
            if (!branchid_ph.Value.ToString().Equals("") && Service.GetBranchType(branchid_ph.Value.ToString()) == 3)
            {
                this.branchid_sq.Tag = "SELECTTYPE=7|ISQUICKQUERY=1|CLEARCONTROL=ktypeid_sq;";
                if (!this.branchid_sq.Value.ToString().Equals("") && this.branchid_sq.Value.ToString().Substring(0, 5).Equals("00004"))
                {
                    this.branchid_sq.Value = "";
                    this.branchid_sq.Text = "";
                }
            }
            else
                this.branchid_sq.Tag = "SELECTTYPE=31|ISQUICKQUERY=1|CLEARCONTROL=ktypeid_sq;";
            //恢复编辑前的值
            this.branchid_sq.Value = branchid_sq;
            this.branchid_sq.Text = branchname_sq;

            // The order matters: branchidSq_Change clears the employee and resets the bill type,
            // so both are saved first. The employee is restored before etypeid_Change so that the
            // rebuild uses it, and the bill type is restored last because that rebuild sets Value
            // to "" again.
            if (!AppUtils.IsJmOperator)
            {
                var ctl_etypeid = queryControlDict["etypeid"] as XWSelectorEdit;
                var etypeid_name = ctl_etypeid.Text;
                var etypeid = ctl_etypeid.Value.ToString();
                var ctl_vchtypeid = queryControlDict["vchtypeid"] as DropDownEdit;
                var vchtypeid_name = ctl_vchtypeid.SelectedText;
                var vchtypeid = ctl_vchtypeid.Value.ToString();
                this.branchidSq_Change();
                //恢复编辑前的值
                ctl_etypeid.Value = etypeid;
                ctl_etypeid.Text = etypeid_name;
                this.etypeid_Change(ctl_etypeid);

                ctl_vchtypeid.SelectedText = vchtypeid_name;
                ctl_vchtypeid.Value = vchtypeid;
            }
            //同上事件 end
        }

        /// <summary>
        /// 清空时恢复申请机构选择、单据类型、操作类型和含差异金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Puts the applying branch picker back to the SELECTTYPE=31 form used when the
            // distribution branch is not of type 3.
            this.branchid_sq.Tag = "SELECTTYPE=31|ISQUICKQUERY=1|CLEARCONTROL=ktypeid_sq;";
            if (!AppUtils.IsJmOperator)
            {
                // Rebuilds the bill type list from the applying branch currently held and then
                // clears every operation type selection; for IsJmOperator the list and operation
                // types are left as QueryItemExtHandler set them.
                this.branchidSq_Change();
                CheckBoxList opcheckboxlist = this.CommonQueryControl("opid") as CheckBoxList;
                opcheckboxlist.Value = new string[] { };
            }
            CheckBox containdifftotalboolean = this.CommonQueryControl("containdifftotal") as CheckBox;
            // The difference amount check box is unchecked for every operator, including
            // IsJmOperator, where it stays disabled.
            containdifftotalboolean.IsChecked = false;
        }

    }
}
