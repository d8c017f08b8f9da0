/*
 * Runs the editing page for a voucher template with two detail grids, base and cost, whose rows
 * choose an account source, an account, an amount source, auxiliary accounting items and a
 * summary. Initialize sets editability and visibility from page parameters and one edit
 * permission. Grid and selector handlers copy template fields between rows, open modal pickers and
 * write their results back into the selected row. When a picker's form confirms, its values land
 * in the grid. doOk gathers the form data and checks both grids through CheckData and
 * CheckDetails. It then adds the bill type and inouttype and calls the service's save.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using CarpaClient.Vch;

using Carpa;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using CarpaClient.Plug;
using ArrayList = System.Collections.ArrayList;

using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Account
{
    /// <summary>
    /// Serves as the page action and as the voucher and goods service handed to the account
    /// selectors; most of those interface members are empty bodies or return null.
    /// </summary>
    public class CostBillAuditingTemplateEditAction : ReportBasePager<CostBillAuditingTemplateEditForm, CostBillAuditingTemplateEditServiceProxy>, IVoucherService, IGoodsService
    {
        /// <summary>
        /// Read and reset only in _fullNameExit, where a true value turns into one click on the OK
        /// button.
        /// </summary>
        private bool isShortcut = false;

        /// <summary>
        /// Takes an already built form and passes it to the base pager.
        /// </summary>
        public CostBillAuditingTemplateEditAction(CostBillAuditingTemplateEditForm form)
            : base(form)
        {
        }

        public CostBillAuditingTemplateEditAction()
        {
        }

        protected override CostBillAuditingTemplateEditForm CreateForm()
        {
            // Builds the form from the GAML layout at this path relative to the client's
            // resources.
            return GamlReader.LoadForm<CostBillAuditingTemplateEditForm>("Account/CostBillAuditingTemplateEdit.gaml");
        }

        /// <summary>
        /// Returns null for every type id.
        /// </summary>
        public IHashObject GetStockName(string typeid)
        {
            return null;
        }






        /// <summary>
        /// The order matters. The grids are made editable first, ModifyControlsEnable may then lock
        /// them by permission, and the isreadonly flag is ORed in last. A lock from either source
        /// survives. For example, isModify 1 without edit permission keeps both grids read-only
        /// even when isreadonly is false.
        /// </summary>
        public override void Initialize()
        {


            base.Initialize();
            // Ctrl+S on this form goes to DoCtrlS, which clicks the OK button, so the shortcut
            // takes the same path as doOk.
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
            // Resets both grids to editable so that the permission and read-only checks below
            // start from a known state.
            Form.Basegrid.IsReadOnly = false;
            Form.Costgrid.IsReadOnly = false;


            // In read-only mode the name comes from getBillName, which maps five codes and
            // otherwise uses billname. In edit mode billname is used directly. In both cases
            // ToString is called on the billname entry for unmapped codes, so that entry must be
            // set.
            Form.edBillType.Text = PageParams.GetValue<bool>("isreadonly") ? getBillName() : PageParams["billname"].ToString();
            // An existing template (atid present) shows the creator stored in the server context's
            // bill object; a new one shows the current user.
            Form.edCreator.Text = PageParams.ContainsKey("atid") ? ((HashObject)ServerContext["bill"])["creatorname"].ToString() : UserInfo.UserName;

            // Runs before the isreadonly settings so those can only narrow what the permission
            // allows.
            ModifyControlsEnable();

            // Hides edDefault for exactly the five bill types that getBillName names by itself.
            if (PageParams.GetValue<string>("billtype") == "212" || PageParams.GetValue<string>("billtype") == "213" || PageParams.GetValue<string>("billtype") == "214"
                || PageParams.GetValue<string>("billtype") == "-1" || PageParams.GetValue<string>("billtype") == "-2") Form.edDefault.IsVisible = false;

            // Disabling both panels blocks header and bottom edits in read-only mode, while the
            // grids get their own read-only flags below.
            this.Form.formpanel.IsEnabled = !PageParams.GetValue<bool>("isreadonly");
            this.Form.bottompanle.IsEnabled = !PageParams.GetValue<bool>("isreadonly");
            Form.Basegrid.IsReadOnly = Form.Basegrid.IsReadOnly || PageParams.GetValue<bool>("isreadonly");
            Form.Costgrid.IsReadOnly = Form.Costgrid.IsReadOnly || PageParams.GetValue<bool>("isreadonly");
            Form.btnOk.IsVisible = !PageParams.GetValue<bool>("isreadonly");
            // The merge-row choice and the explanation field appear only for bill type "159";
            // doiscombinrowchange reacts to the merge-row choice.
            Form.IsCombineRow.IsVisible = PageParams.GetValue<string>("billtype") == "159";
            Form.com.IsVisible = PageParams.GetValue<string>("billtype") == "159";


            // For bill type "159" the summary column cannot be typed into; doiscombinrowchange
            // rewrites the summaries there instead.
            Form.Basegrid.FindColumn("summary").IsReadOnly = PageParams.GetValue<string>("billtype") == "159";
            Form.Costgrid.FindColumn("summary").IsReadOnly = PageParams.GetValue<string>("billtype") == "159";

            // A null iscanmodify leaves the main panel as it is; only an explicit false disables
            // it.
            if (Form.iscanmodify.Value != null && (bool)Form.iscanmodify.Value == false)
                Form.mainvpan.IsEnabled = false;

        }


        /// <summary>
        /// Returns null for every type id.
        /// </summary>
        public IHashObject GetDefaultCargo(string typeid)
        {
            return null;
        }



        /// <summary>
        /// 获取单据名称
        /// </summary>
        /// <returns></returns>
        private string getBillName()
        {
            // Maps bill type codes to display names: "212" to the fixed asset addition bill, "213"
            // to the reduction bill, "214" to the depreciation bill, "-1" to department transfer
            // and "-2" to the impairment provision. Any other code falls back to the billname page
            // parameter.
            string name = string.Empty;
            switch (PageParams.GetValue<string>("billtype"))
            {
                case "212":
                    name = "固定资产增加单";
                    break;
                case "213":
                    name = "固定资产减少单";
                    break;
                case "214":
                    name = "固定资产折旧单";
                    break;
                case "-1":
                    name = "部门转移";
                    break;
                case "-2":
                    name = "计提减值准备";
                    break;
                default:
                    name = PageParams["billname"].ToString();
                    break;
            }
            return name;
        }

        /// <summary>
        /// 根据权限去控制界面上可编辑字段能否编辑
        /// </summary>
        private void ModifyControlsEnable()
        {
            // Applies only when isModify is 1. One permission flag then governs both grids, the
            // header fields and whether OK is enabled, so the grids lose editing and OK is
            // disabled together.
            if (PageParams.GetValue<int>("isModify") == 1)
            {
                Form.Basegrid.IsReadOnly = !Limit.LIMIT_AUDITTEMPLATE_BASE_EDIT;
                Form.Costgrid.IsReadOnly = !Limit.LIMIT_AUDITTEMPLATE_BASE_EDIT;
                Form.edUserCode.IsReadOnly = !Limit.LIMIT_AUDITTEMPLATE_BASE_EDIT;
                Form.edFullName.IsReadOnly = !Limit.LIMIT_AUDITTEMPLATE_BASE_EDIT;
                Form.edGroup.IsReadOnly = !Limit.LIMIT_AUDITTEMPLATE_BASE_EDIT;
                Form.edDefault.IsReadOnly = !Limit.LIMIT_AUDITTEMPLATE_BASE_EDIT;
                Form.btnOk.IsEnabled = Limit.LIMIT_AUDITTEMPLATE_BASE_EDIT;
            }
        }


        /// <summary>
        /// 初始化表格的选择器事件以及设置选择器列名
        /// </summary>
        private void InitGrid()
        {

            // The `as` casts assume these columns are XWSelectorColumn with an AcAccountSelector;
            // any other type would fail with a null reference below. The captions are set to
            // account code and account name.
            XWSelectorColumn userbasecode = Form.Basegrid.FindColumn("usercode") as XWSelectorColumn;
            userbasecode.Caption = "科目编号";
            XWSelectorColumn fullbasename = Form.Basegrid.FindColumn("fullname") as XWSelectorColumn;
            fullbasename.Caption = "科目名称";
            XWSelectorColumn usercodecost = Form.Costgrid.FindColumn("usercode") as XWSelectorColumn;
            usercodecost.Caption = "科目编号";
            XWSelectorColumn fullnamecost = Form.Costgrid.FindColumn("fullname") as XWSelectorColumn;
            fullnamecost.Caption = "科目名称";
            // Each selector gets its own grid and callback. Base-grid choices go to
            // SelectorSelected and cost-grid choices go to CostSelectorSelected, so each callback
            // reads the selected row of the right grid.
            foreach (XWSelectorColumn column in new XWSelectorColumn[] { userbasecode, fullbasename })
            {
                CarpaClient.Common.AcAccountSelector sel = column.Selector as CarpaClient.Common.AcAccountSelector;
                sel.Grid = this.Form.Basegrid;
                sel.RowDataSelectorEvent = new DAfterSelector(this.SelectorSelected);
                // Hands this object to the selector as its service, which is why this class
                // carries the voucher and goods interface members.
                sel.Service = this;
            }
            foreach (XWSelectorColumn column in new XWSelectorColumn[] { usercodecost, fullnamecost })
            {
                CarpaClient.Common.AcAccountSelector sel = column.Selector as CarpaClient.Common.AcAccountSelector;
                sel.Grid = this.Form.Costgrid;
                sel.RowDataSelectorEvent = new DAfterSelector(this.CostSelectorSelected);
                sel.Service = this;
            }
        }



        //科目代码选择
        public void SelectorSelected(IHashObject baseData)
        {
            // baseData is the account row just picked. The template fields of the row being edited
            // are copied onto it, so picking an account keeps the summary, direction and amount
            // source. When the grid has no data at that index, the empty record skips all copying.
            int index = Form.Basegrid.SelectedRowIndex;
            IHashObject temp = Form.Basegrid.FindRowData(index);
            if (temp == null)
            {
                temp = new HashObject();
            }
            IHashObject record = temp;
            if (record.Count > 0)
            {
                baseData["summary"] = record.GetValue<string>("summary", ""); ;
                baseData["summarytype"] = record.GetValue<string>("summarytype", "");
                baseData["atypefrom"] = record.GetValue<int>("atypefrom");
                if (record.ContainsKey("dc"))
                    baseData["dc"] = record.GetValue<int>("dc");
                baseData["totalfrom"] = record.GetValue<string>("totalfrom");
                baseData["express"] = record.GetValue<string>("express");

                //科目和辅助核算关联
                if (baseData.GetValue<string>("usercode", "") == record.GetValue<string>("usercode", "") && record.ContainsKey("assitems"))
                {
                    baseData["assitems"] = record.GetValue<string>("assitems");
                    baseData["assitemdata"] = record.GetValue<object>("assitemdata");
                }

                if (baseData.ContainsKey("typeid"))
                {
                    // Asks the service whether this account has auxiliary items for the current
                    // Subsite. A hasassit of 0 later makes doCellBeginEdit cancel edits of the
                    // assitems cell. A true result also resets atdid to -1.
                    bool flag = base.Service.CheckAssists(baseData["typeid"].ToString(), Convert.ToString(Form.Subsite.Value));
                    if (flag)
                    {
                        baseData["atdid"] = -1;
                        baseData["hasassit"] = 1;
                    }
                    else
                        baseData["hasassit"] = 0;
                }
            }

        }



        //科目代码选择
        public void CostSelectorSelected(IHashObject costData)
        {
            // Mirrors SelectorSelected for the cost grid; a change to one should be made to both.
            int index = Form.Costgrid.SelectedRowIndex;
            IHashObject temp = Form.Costgrid.FindRowData(index);
            if (temp == null)
            {
                temp = new HashObject();
            }
            IHashObject record = temp;
            if (record.Count > 0)
            {
                costData["summary"] = record.GetValue<string>("summary", ""); ;
                costData["summarytype"] = record.GetValue<string>("summarytype", "");
                costData["atypefrom"] = record.GetValue<int>("atypefrom");
                if (record.ContainsKey("dc"))
                    costData["dc"] = record.GetValue<int>("dc");
                costData["totalfrom"] = record.GetValue<string>("totalfrom");
                costData["express"] = record.GetValue<string>("express");

                //科目和辅助核算关联
                if (costData.GetValue<string>("usercode", "") == record.GetValue<string>("usercode", "") && record.ContainsKey("assitems"))
                {
                    costData["assitems"] = record.GetValue<string>("assitems");
                    costData["assitemdata"] = record.GetValue<object>("assitemdata");
                }

                if (costData.ContainsKey("typeid"))
                {
                    // Same auxiliary-item lookup as the base grid, using the same Subsite value.
                    bool flag = base.Service.CheckAssists(costData["typeid"].ToString(), Convert.ToString(Form.Subsite.Value));
                    if (flag)
                    {
                        costData["atdid"] = -1;
                        costData["hasassit"] = 1;
                    }
                    else
                        costData["hasassit"] = 0;
                }
            }

        }





        //快捷键事件
        private void DoCtrlS()
        {
            (Form.btnOk as ButtonBase).DoClick();
        }




        //完成
        public void doOk(object sender, EventArgs e)
        {



            // A null result stops the save before any checks run or any message from this method
            // is shown.
            IHashObject data = Form.SaveData(false, true);
            if (data == null) return;
            // Stores the header explanation text, which doSelectExplain may have filled from the
            // summary selector.
            data["explaintext"] = Form.com.Text;
            // CheckData shows its own message box, so a false result only needs to abort here.
            if (this.CheckData(data) == false) return;
            // Only a new template (no atid yet) takes the bill type from the page; an existing one
            // keeps the bill type it was loaded with.
            if (!data.ContainsKey("atid"))
            {
                data["billtype"] = PageParams["billtype"];
            }

            // For bill type "310" the direction comes from the displayed bill name: "1" for the
            // inbound fund transfer label, "-1" for any other label.
            if (data.GetValue<string>("billtype") == "310")
            {
                data["inouttype"] = Form.edBillType.Text == "资金调拨单(调入)" ? "1" : "-1";
            }
            // For bill type "57" with SysData.IsInvoice, the label picks 0, 1 or 2 for stock,
            // inbound or outbound cost adjustment. A label matching none of the three leaves
            // inouttype unset. Without IsInvoice it is always "0".
            if (data.GetValue<string>("billtype") == "57")
            {
                if (SysData.IsInvoice)
                {
                    if (Form.edBillType.Text == "成本调价单（库存）") data["inouttype"] = "0";
                    if (Form.edBillType.Text == "成本调价单（入库）") data["inouttype"] = "1";
                    if (Form.edBillType.Text == "成本调价单（出库-销出）") data["inouttype"] = "2";
                }
                else
                {
                    data["inouttype"] = "0";
                }
            }


            // Only success is handled here, with a confirmation box owned by the form.
            this.Service.save(data, new Carpa.Net.WebServiceSucceedEventHandler<int>(rst =>
            {
                new MessageBoxDelegate().doMessageBoxDelegateOk("数据保存成功！", this.Form);
            }));

        }
        /// <summary>
        /// Each row's content formula is split into added and subtracted terms. For a row with dc
        /// 1, added terms go to plusDict_Jie and subtracted terms to plusDict_Dai. Other rows fill
        /// minusDict_Jie and minusDict_Dai the same way. Passed by position, CompareLendLoan
        /// receives debit-added, debit-subtracted, credit-added and credit-subtracted.
        /// </summary>
        private void CheckMoneySum(IHashObject data)
        {
            ArrayList detail = (ArrayList)data["detail"];
            ArrayList plusDict_Jie = new ArrayList();
            ArrayList minusDict_Jie = new ArrayList();
            ArrayList plusDict_Dai = new ArrayList();
            ArrayList minusDict_Dai = new ArrayList();
            foreach (IHashObject row in detail)
            {
                if (row.GetValue<int>("dc") == 1)//借
                    ProcessRowExpressData(row, ref plusDict_Jie, ref plusDict_Dai);//把单个取数公式分解为正数列表和负数列表
                else
                    ProcessRowExpressData(row, ref minusDict_Jie, ref minusDict_Dai);
            }
            CompareLendLoan(plusDict_Jie, plusDict_Dai, minusDict_Jie, minusDict_Dai);//比较借贷方正负数取数公式是否相等，如相等，则去掉相同的项

        }


        /// <summary>
        /// Reads content one character at a time; the text between '+' or '-' signs is one term. A
        /// term goes to minusDict when the sign before it was '-', and otherwise to plusDict. For
        /// example, "a+b-c" gives plus {a, b} and minus {c}. A leading sign adds an empty term
        /// first, so "-a" gives plus {""} and minus {a}. Null content would throw on Length.
        /// </summary>
        private void ProcessRowExpressData(IHashObject data, ref ArrayList plusDict, ref ArrayList minusDict)
        {
            string express = data.GetValue<string>("content");
            string expressKey = string.Empty;
            string Operate = string.Empty;
            for (int i = 0; i < express.Length; i++)
            {
                if (express.Substring(i, 1) != "+" && express.Substring(i, 1) != "-")
                    expressKey += express.Substring(i, 1);
                else
                {
                    if (Operate == "-")
                    {
                        minusDict.Add(expressKey);
                        expressKey = "";
                    }
                    else
                    {
                        plusDict.Add(expressKey);
                        expressKey = "";
                    }
                    // The sign is remembered after the term before it is stored, so it decides
                    // where the next term goes.
                    Operate = express.Substring(i, 1);
                }
            }
            // The last term has no sign after it and is stored here.
            if (Operate == "-")
                minusDict.Add(expressKey);
            else
                plusDict.Add(expressKey);
        }

        /// <summary>
        /// Runs four cancelling passes over the term lists: terms both added and subtracted on the
        /// debit side, the same on the credit side, terms added on both sides, and terms subtracted
        /// on both sides. For example, debit "a+b" against credit "a+b" leaves all four lists empty
        /// after the third pass.
        /// </summary>
        private void CompareLendLoan(ArrayList plusDict_Jie, ArrayList minusDict_Jie, ArrayList plusDict_Dai, ArrayList minusDict_Dai)
        {
            string removeKey = string.Empty;
            for (int i = 0; i < minusDict_Jie.Count; i++)
            {
                string value = (string)minusDict_Jie[i];
                if (plusDict_Jie.Contains(value))
                {
                    // Matches are collected as a comma-ended string first, so removal happens
                    // after the scan and does not shift the indexes being walked.
                    removeKey += value + ",";
                }
            }
            RemoveDictKey(removeKey, ref plusDict_Jie);
            RemoveDictKey(removeKey, ref minusDict_Jie);
            removeKey = "";
            for (int i = 0; i < minusDict_Dai.Count; i++)
            {
                string value = (string)minusDict_Dai[i];
                if (plusDict_Dai.Contains(value))
                {
                    removeKey += value + ",";
                }
            }
            RemoveDictKey(removeKey, ref plusDict_Dai);
            RemoveDictKey(removeKey, ref minusDict_Dai);
            removeKey = "";
            for (int i = 0; i < plusDict_Jie.Count; i++)
            {
                string value = (string)plusDict_Jie[i];
                if (plusDict_Dai.Contains(value))
                {
                    removeKey += value + ",";
                }
            }
            RemoveDictKey(removeKey, ref plusDict_Jie);
            RemoveDictKey(removeKey, ref plusDict_Dai);
            removeKey = "";
            for (int i = 0; i < minusDict_Jie.Count; i++)
            {
                string value = (string)minusDict_Jie[i];
                if (minusDict_Dai.Contains(value))
                {
                    removeKey += value + ",";
                }
            }
            RemoveDictKey(removeKey, ref minusDict_Jie);
            RemoveDictKey(removeKey, ref minusDict_Dai);
            // The remaining list counts are combined into one condition and passed to
            // UIUtils.CheckError with the message that the template's debit and credit totals
            // differ.
            UIUtils.CheckError(!(plusDict_Jie.Count == 0 && plusDict_Dai.Count == 0 && minusDict_Jie.Count == 0) || minusDict_Dai.Count != 0, "模板借贷双方金额合计不相同，请调整！");
        }


        private void RemoveDictKey(string removeKey, ref ArrayList dict)
        {
            // An empty key list means nothing matched, and this also keeps the trailing-comma trim
            // below from running on an empty string.
            if (removeKey.Length == 0)
                return;
            // Drops the trailing comma so that Split yields no empty last entry. For example,
            // "a,b," becomes "a,b" and then {a, b}.
            removeKey = removeKey.Substring(0, removeKey.Length - 1);
            string[] removeList = removeKey.Split(',');
            for (int i = 0; i < removeList.Length; i++)
            {
                // ArrayList.Remove drops only the first equal entry. A key listed twice, as in
                // "a,a,", removes two copies of a.
                dict.Remove(removeList[i]);
            }
        }

        //同科目明细填写完毕动作
        public void _fullNameExit(object sender, EventArgs e)
        {

            // Called when editing of the account full name ends.
            IHashObject data = Form.SaveData();

            if (this.isShortcut)
            {
                // The flag is cleared before clicking so that the click happens once per shortcut
                // request.
                this.isShortcut = false;
                (this.Form.btnOk as ButtonBase).DoClick();
            }
        }

        //表格切换项,一用于改变类型的时候清空其他信息
        public void doRowChange(object sender, ColumnChangeEventArgs e)
        {


            // Fires when a row's account source changes. The account, auxiliary items and amount
            // source are cleared so that nothing chosen for the old source stays, and hasassit is
            // set back to 1 with atdid -1.
            IHashObject rowdata = e.RowData as IHashObject;
            if (rowdata != null && rowdata.GetValue<string>("atypefrom", "") != "1")
            {
                rowdata["usercode"] = "";
                rowdata["fullname"] = "";
                rowdata["typeid"] = "";
                rowdata["hasassit"] = 1;
                rowdata["atdid"] = -1;
                rowdata["totalfrom"] = "";
                rowdata["express"] = "";
                rowdata["content"] = "";
                rowdata["assitems"] = "";
                rowdata["assitemdata"] = null;
                // Writes to the grid's selected row, which is the row being edited when the change
                // comes from the cell editor.
                e.Column.OwningGrid.ModifySelectedRowData(rowdata);
            }
            // Rows whose source is "1" get the same reset as every other source.
            if (rowdata != null && rowdata.GetValue<string>("atypefrom", "") == "1")
            {
                rowdata["usercode"] = "";
                rowdata["fullname"] = "";
                rowdata["typeid"] = "";
                rowdata["hasassit"] = 1;
                rowdata["atdid"] = -1;
                rowdata["totalfrom"] = "";
                rowdata["express"] = "";
                rowdata["content"] = "";
                rowdata["assitems"] = "";
                rowdata["assitemdata"] = null;
                e.Column.OwningGrid.ModifySelectedRowData(rowdata);
            }
        }







        //表格编辑前
        public void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {



            // Controls which cells may be edited and keeps orderid in step with the row position.
            // The summary branch can return early, and then neither the cancel checks nor the
            // orderid update run.
            IHashObject rowdata = (IHashObject)e.RowData;
            if (e.Column.DataField == "summary")
            {

                int index = e.RowIndex;
                // Copying the summary from the row above applies only below the first row and only
                // when SysData.Acbfsummary is on. Otherwise the method ends here for summary
                // cells.
                if (index <= 0 || !SysData.Acbfsummary) return;

                rowdata = e.RowData is IHashObject ? (IHashObject)e.RowData : new Carpa.Collections.HashObject();
                IHashObject prerow;
                try
                {
                    // A failed read of the row above is treated as having nothing to copy.
                    prerow = e.Column.OwningGrid.GetRowData(index - 1);
                }
                catch
                {
                    return;
                }

                //如果当前行有内容则不管
                if (rowdata.ContainsKey("summary") && !rowdata.GetValue<string>("summary", "").Equals("")) return;
                if (prerow == null) return;
                if (!prerow.ContainsKey("summary")) return;

                // Copies both the summary and its type so that the auto-filled summary keeps the
                // same kind as the row above.
                rowdata["summary"] = prerow["summary"];
                rowdata["summarytype"] = prerow.GetValue<string>("summarytype");


                e.Column.OwningGrid.ModifySelectedRowData((object)rowdata);
            }
            if (rowdata == null && e.Column.DataField != "summary" && e.Column.DataField != "atypefrom")
            {
                e.Cancel = true;
            }
            else
            {
                // Account code and name can be typed only when the account source is "1"; other
                // sources clear those fields in doRowChange.
                if (e.Column.DataField == "usercode" || e.Column.DataField == "fullname")
                {
                    if (rowdata == null || rowdata.GetValue<string>("atypefrom", "") == "" || rowdata.GetValue<string>("atypefrom", "") != "1")
                    {
                        e.Cancel = true;
                    }
                }
                // Auxiliary items need a chosen account when the source is "1", and they are
                // blocked when CheckAssists reported none (hasassit 0).
                if (e.Column.DataField == "assitems")
                {
                    if (rowdata.GetValue<string>("atypefrom", "") == "1" && string.IsNullOrEmpty(rowdata.GetValue<string>("usercode")))
                    {
                        e.Cancel = true;
                    }
                    if (rowdata.ContainsKey("hasassit"))
                    {
                        if (rowdata.GetValue<int>("hasassit", 0) == 0)
                            e.Cancel = true;
                    }
                }
                // Keeps orderid 1-based and equal to the row position; for example, editing the
                // row at index 2 stores 3. The row is written back only when the value differs.
                if (rowdata != null && rowdata.GetValue<int>("orderid", 0) != e.RowIndex + 1)
                {
                    rowdata["orderid"] = e.RowIndex + 1;
                    e.Column.OwningGrid.ModifySelectedRowData(rowdata);
                }
            }
        }

        /// <summary>
        /// type 2 reads the cost grid and any other value reads the base grid. A failed read
        /// returns an empty HashObject instead of null, so callers see Count 0.
        /// </summary>
        private IHashObject GetRowData(int index, int type) // 1-base grid,2-cost grid
        {
            try
            {
                if (type == 2)
                    return Form.Costgrid.GetRowData(index);
                else
                    return Form.Basegrid.GetRowData(index);
            }
            catch
            {
                return new HashObject();
            }
        }


        //科目:表格选择辅助核算
        public void doAciClick(object sender, SelectorButtonClickEventArgs e)
        {

            // Opens the auxiliary item picker for the selected row. The parameters carry the bill
            // type, the account, the account source, the template id (-1 when not yet saved) and
            // the detail id.
            IHashObject row = (sender as SelectorColumn).OwningGrid.SelectedRowData;
            IHashObject savedata = Form.SaveData();
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcCheckItemsAction));

            IHashObject sdata = (IHashObject)Form.DataSource;
            // The form's stored bill type is read as an int and is preferred over the page
            // parameter, so the string test below sees a code such as "310" in either case.
            action.PageParams["billtype"] = sdata.ContainsKey("billtype") ? sdata.GetValue<int>("billtype") : PageParams["billtype"];
            action.PageParams["stypeid"] = sdata.GetValue<string>("stypeid");
            action.PageParams["atypeid"] = row.GetValue<string>("typeid");
            action.PageParams["choice"] = row.GetValue<int>("atypefrom");
            action.PageParams["atid"] = savedata.ContainsKey("atid") ? savedata["atid"] : -1;
            action.PageParams["atdid"] = row.ContainsKey("atdid") ? row["atdid"] : -1;
            // Uses the same direction rule as doOk for "310". Every other bill type gets "0",
            // including "57", for which doOk may send 1 or 2.
            if (action.PageParams["billtype"].ToString() == "310")
            {
                if (Form.edBillType.Text == "资金调拨单(调入)")
                    action.PageParams["inouttype"] = "1";
                else
                    action.PageParams["inouttype"] = "-1";
            }
            else
                action.PageParams["inouttype"] = "0";
            action.PageParams["assitemdata"] = row.ContainsKey("assitemdata") ? row["assitemdata"] : null;
            action.ExecuteModal();

            // When the picker confirms, its returnValue becomes the row's assitems and its
            // assitdata becomes assitemdata, written back to the selected row.
            action.Form.Ok +=
                delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    IHashObject data = action.Form.SaveData();
                    row["assitems"] = data["returnValue"];
                    row["assitemdata"] = data["assitdata"];
                    (sender as SelectorColumn).OwningGrid.ModifySelectedRowData(row);
                };
        }
        //科目:表格选取被减额科目
        public void doTotalClick(object sender, SelectorButtonClickEventArgs e)
        {
            // Opens the amount source picker for the selected row and enforces a single balance
            // amount per template.
            IHashObject data;
            object sender1 = sender;
            IHashObject row = (sender1 as SelectorColumn).OwningGrid.SelectedRowData;
            int selectindex = (sender1 as SelectorColumn).OwningGrid.SelectedRowIndex;
            // The grid snapshot and selected index are taken before the picker opens; the
            // duplicate check below uses this snapshot.
            System.Collections.IList list = (sender1 as SelectorColumn).OwningGrid.SaveData();
            data = (IHashObject)Form.DataSource;
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcTotalFromAction));
            action.PageParams["billtype"] = data.ContainsKey("billtype") ? data.GetValue<int>("billtype") : PageParams["billtype"];
            // The picker gets the row's account source, so the amount sources it offers can depend
            // on it.
            action.PageParams["acfrom"] = row.GetValue<int>("atypefrom");
            action.ExecuteModal();

            action.Form.Ok += delegate(object lsender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data1 = action.Form.SaveData();
                row["totalfrom"] = data1["fullname"];
                row["express"] = data1["express"];
                row["content"] = data1["content"];
                // "balancemoney" may appear on only one row. If any other row in the snapshot
                // already has it, the fields just set are removed again and a message explains the
                // limit. For example, choosing it on row 2 while row 0 has it leaves row 2 without
                // an amount source.
                if (data1["express"].ToString() == "balancemoney")
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (((IHashObject)list[i]).GetValue<string>("express") == "balancemoney" && i != selectindex)
                        {
                            row.Remove("totalfrom");
                            row.Remove("express");
                            row.Remove("content");
                            Galbenia.Windows.Common.MessageBox.Show("每个凭证模板只能设置一个平衡数");
                        }
                    }
                }
                (sender as SelectorColumn).OwningGrid.ModifySelectedRowData(row);
            };
        }




        //事件 金额
        public void doedFEnPress(object sender, EnterPressEventArgs e)
        {
            // Enter on this field moves focus into the grid of the visible tab, and cancelling
            // stops the default Enter handling.
            if (Form.isBase.IsVisible)
                Form.Basegrid.Focus();
            else
                Form.Costgrid.Focus();
            e.Cancel = true;
        }


        /// <summary>
        /// Validates both grids and shows one message for the first problem found, prefixed with
        /// the tab it belongs to. It returns true only when no message is shown.
        /// </summary>
        private bool CheckData(IHashObject data)
        {
            // Keys are the codes returned by CheckDetails: 1 for an empty grid, and 2 to 11 for
            // failed check index plus 2.
            System.Collections.IDictionary dic = new System.Collections.Generic.Dictionary<int, string>();
            dic.Add(1, "未填写分录！");
            dic.Add(2, "存在科目为空！");
            dic.Add(3, "模板至少需要一个借方！");
            dic.Add(4, "模板至少需要一个贷方！");
            dic.Add(5, "存在明细金额来源为空！");
            dic.Add(6, "存在明细借贷方向未设置！");
            dic.Add(7, "第一行分录需要摘要！");
            dic.Add(8, "配置要求每行分录必有摘要！");
            dic.Add(9, "存在科目来源为空！");
            // The text for code 10 depends on the grid and is filled in below.
            dic.Add(10, "");
            dic.Add(11, "科目来源为【存货类型】辅助核算不能为空！");

            ArrayList dataBase = (ArrayList)data["basedetail"];

            // The base grid is checked only while its tab is visible. The cost grid is always
            // checked, so an empty cost grid yields code 1 and blocks saving.
            int checkBase = Form.isBase.IsVisible ? CheckDetails(dataBase, 1) : 0;
            ArrayList dataCost = (ArrayList)data["costdetail"];
            int checkCost = CheckDetails(dataCost, 2);
            if (checkBase == 0 && checkCost == 0)
            {
                return true;
            }
            else
            {
                if (checkBase != 0 || checkCost != 0)
                {
                    // Base grid problems are reported before cost grid problems.
                    string type = checkBase != 0 ? "【基本页签】下" : "【成本页签】下";
                    // A base row whose amount source is a cost amount belongs on the cost tab. A
                    // cost row must use a cost-type amount source. When both grids return 10, only
                    // the base text is set.
                    if (checkBase == 10)
                        dic[checkBase] = "配置结转成本的模板分录请在【成本页签】下维护！";
                    else if (checkCost == 10) dic[checkCost] = "必须是【金额来源=成本金额/出库成本金额 减 入库成本金额/本次开票成本】类型的记录！";
                    // Code 8, a row without a summary, is reported this way only when
                    // SysData.Acsummary requires a summary on every row.
                    if ((checkBase == 8 || checkCost == 8) && SysData.Acsummary)
                    {
                        Galbenia.Windows.Common.MessageBox.Show(type + dic[checkBase == 8 ? checkBase : checkCost]);
                        return false;
                    }
                    else if (checkBase != 8 || checkCost != 8)
                    {
                        // Picks the cost grid's code when the base grid passed or failed only the
                        // summary rule; otherwise it picks the base grid's code. For example, base
                        // 0 and cost 5 shows the cost tab's message for an empty amount source.
                        Galbenia.Windows.Common.MessageBox.Show(type + dic[(checkBase == 8 || checkBase == 0) ? checkCost : checkBase]);
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {

                    return true;

                }
            }
        }

        /// <summary>
        /// Returns 0 when all rows pass, 1 for an empty list, or 2 plus the index of the first
        /// failing check in array order. Entries that start true must hold for every row. Entries 1
        /// and 2 start false and need at least one debit row and at least one credit row. For
        /// example, a grid whose rows are all dc 1 returns 4 unless an earlier check fails.
        /// </summary>
        private int CheckDetails(ArrayList details, int type)
        {
            bool[] checkResult = new bool[] {
                true,
                false,
                false,
                true,
                true,
                true,
                true,
                true,
                true,
                true
            };
            // Checked before any row is read, so the first-row summary test below always has a
            // row.
            if (details.Count == 0)
                return 1;

            else
            {
                foreach (IHashObject row in details)
                {
                    // An account source of 1 requires an account code.
                    checkResult[0] = checkResult[0] && !(row.GetValue<int>("atypefrom", 0) == 1 && string.IsNullOrEmpty(row.GetValue<string>("usercode")));
                    checkResult[1] = checkResult[1] || row.GetValue<int>("dc", 0) == 1;
                    checkResult[2] = checkResult[2] || row.GetValue<int>("dc", 0) == -1;
                    // A missing or empty amount source fails index 3, reported as code 5.
                    checkResult[3] = checkResult[3] && !string.IsNullOrEmpty(row.GetValue<string>("totalfrom"));
                    checkResult[4] = checkResult[4] && row.ContainsKey("dc");
                    // The every-row summary rule applies only when SysData.Acsummary is on, and a
                    // row without a summary key counts as empty.
                    if (SysData.Acsummary)
                        checkResult[6] = checkResult[6] && (row.ContainsKey("summary") ? !string.IsNullOrEmpty(row.GetValue<string>("summary")) : false);
                    // A missing account source reads as 0 and fails index 7, reported as code 9.
                    checkResult[7] = checkResult[7] && row.GetValue<int>("atypefrom", 0) != 0;
                    // Cost rows must have an amount source whose name contains "成本" (cost), and
                    // base rows must not. A missing amount source fails either way. For example, a
                    // base row using a cost amount source returns 10.
                    if (type == 2)
                        checkResult[8] = checkResult[8] && (row.ContainsKey("totalfrom") && row.GetValue<string>("totalfrom") != null && row.GetValue<string>("totalfrom").Contains("成本"));
                    if (type == 1)
                        checkResult[8] = checkResult[8] && (row.ContainsKey("totalfrom") && row.GetValue<string>("totalfrom") != null && !row.GetValue<string>("totalfrom").Contains("成本"));
                    // Per the code 11 message, account sources 15 to 17 stand for inventory-type
                    // sources and must have auxiliary items.
                    if (row.GetValue<int>("atypefrom", 0) == 15 || row.GetValue<int>("atypefrom", 0) == 16 || row.GetValue<int>("atypefrom", 0) == 17)
                        checkResult[9] = checkResult[9] && (row.ContainsKey("assitems") ? !string.IsNullOrEmpty(row.GetValue<string>("assitems")) : false);
                }
                // The first row must have a summary whatever SysData.Acsummary says. The cast
                // expects the concrete HashObject.
                checkResult[5] = ((HashObject)details[0]).ContainsKey("summary") ? !string.IsNullOrEmpty(((HashObject)details[0]).GetValue<string>("summary")) : false;
                for (int i = 0; i < checkResult.Length; i++)
                {
                    // Indexes map to dictionary keys in CheckData; for example, index 0 becomes
                    // code 2, an empty account.
                    if (checkResult[i] == false) return i + 2;
                }
                return 0;
            }
        }

        //事件 保存
        public void kjsave(object sender, EventArgs e)
        {
            (Form.btnOk as ButtonBase).DoClick();
        }

        //选择器确认事件
        public void doEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            // A non-empty typed value cancels the Enter. An empty string lets the default handling
            // run. A null or non-string value does not equal "", so it also cancels.
            string value = e.Edit.Value as string;
            if (value != "")
            {
                e.Cancel = true;
            }
        }

        public IHashObject GetAccountIdentity(IHashObject data)
        {
            // Passes the identity lookup to the server proxy unchanged.
            return base.Service.GetAccountIdentity(data);
        }

        //接口方法
        #region IOrderService Members

        public void ShowWaiting(UIElement waitingParentElement, string waitingText)
        {
        }

        #endregion

        #region IOrderService Members

        /// <summary>
        /// Empty body: nothing is saved here and onSuccess is never called.
        /// </summary>
        public void Save(IHashObject bill, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
        }

        #endregion

        #region IOrderService Members

        /// <summary>
        /// Empty body, so no auditing happens and onSuccess is never called.
        /// </summary>
        public void BillAuditing(bool ifConfirm, int billIndexType, int billNumberId, WebServiceSucceedEventHandler onSuccess)
        {
        }

        #endregion

        #region IOrderService Members

        /// <summary>
        /// Empty body; no bill code is produced and onSuccess is never called.
        /// </summary>
        public void GetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
        }

        #endregion

        #region IOrderService Members

        /// <summary>
        /// Returns null for any query.
        /// </summary>
        public IHashObject BillQueryBaseInfo(string dbtype, string queryCode)
        {
            return null;
        }

        #endregion

        #region IOrderService Members

        public IHashObject QueryBaseInfo(HashObject param)
        {
            return null;
        }

        #endregion

        #region IOrderService Members

        public IHashObject GetBtypePrintInfo(string btypeId, string stypeId)
        {
            return null;
        }
        #endregion

        #region IGoodsService Members

        /// <summary>
        /// Returns null for any parameters.
        /// </summary>
        public IHashObject GridQueryInfo(HashObject param)
        {
            return null;
        }

        public IHashObject QueryPtypeEntryCode(HashObject param)
        {
            return null;
        }

        /// <summary>
        /// Empty body; onSuccess is never called.
        /// </summary>
        public void QueryPtypeEntryCodeAndPtypeExt(HashObject info, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
        }


        #endregion

        #region IOrderService Members

        public void QueryPtypeBaseInfoByAllData(HashObject info, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
        }
        #endregion

        #region IOrderService Members

        /// <summary>
        /// Returns null whatever details are passed.
        /// </summary>
        public System.Collections.IList GetCustomerCode(string btypeid, System.Collections.IList details)
        {
            return null;
        }

        #endregion

        public IHashObject GetStockPrintInfo(IHashObject stockIn)
        {
            return null;
        }
        #region IOrderService Members

        /// <summary>
        /// Empty body; no new code is produced.
        /// </summary>
        public void ChangeBillDateGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
        }

        public void ChangeEtypeKtypeGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
        }

        #endregion

        #region IOrderService Members

        public void QueryPtypeVipDiscountPrice(System.Collections.IList bill, string vipCountType, decimal CardTypeDiscount, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
        }
        #endregion


        #region IOrderService Members

        public void QueryRITypeVipDiscountPrice(System.Collections.IList bill, IHashObject VipInfo, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
        }

        #endregion

        #region IOrderService Members

        /// <summary>
        /// Empty body; onSuccess is never called.
        /// </summary>
        public void LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
        }

        #endregion

        /// <summary>
        /// Runs after an account cell changes and rebuilds the row's auxiliary state for the new
        /// account. Only a concrete HashObject row is handled.
        /// </summary>
        public void doAccountChange(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            int index = e.RowIndex;
            IHashObject data = e.RowData as HashObject;
            if (data != null)
            {
                // A half-filled account is not kept; when either the code or the name is empty,
                // both become null.
                if (string.IsNullOrEmpty(data.GetValue<string>("usercode")) || string.IsNullOrEmpty(data.GetValue<string>("fullname")))
                {
                    data["usercode"] = null;
                    data["fullname"] = null;
                }
                // Any existing auxiliary items belonged to the previous account, so they are
                // cleared and atdid goes back to -1.
                if (data.ContainsKey("assitems"))
                {
                    data["atdid"] = -1;
                    data["assitems"] = "";
                    data["assitemdata"] = null;
                }
                if (data.ContainsKey("typeid"))
                {
                    // hasassit decides in doCellBeginEdit whether the assitems cell may be edited.
                    bool flag = base.Service.CheckAssists(data["typeid"].ToString(), Convert.ToString(Form.Subsite.Value));
                    if (flag)
                        data["hasassit"] = 1;
                    else
                        data["hasassit"] = 0;
                }
                // Writes back by the event's row index instead of the selection, so the change
                // lands on the row that was edited.
                e.Column.OwningGrid.ModifyRowData(index, data, true);
            }
        }


        //摘要选择器确认事件
        public void doSummaryEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            //空的话将摘要类型为自定义。
            if (e.Edit.Text != "")
            {
                // Works on a copy of the row and writes the copy back.
                IHashObject rowData = (sender as SelectorColumn).OwningGrid.SelectedRowData;
                IHashObject editdata = new HashObject();
                if (rowData != null) rowData.CopyTo(editdata);
                // A summary typed by hand without a field id from the selector is marked as type
                // "7", which the code's comment calls a custom summary.
                if (!editdata.ContainsKey("filedid") || editdata.GetValue<string>("filedid") == "") editdata["summarytype"] = "7";//自定义摘要
                editdata["summary"] = e.Edit.Text;
                (sender as SelectorColumn).OwningGrid.ModifySelectedRowData(editdata);
                // Cancelling after the write stops the default Enter handling from replacing the
                // typed summary.
                e.Cancel = true;
            }

        }

        public void doSelSummary(object sender, SelectorButtonClickEventArgs e)
        {
            // The summary selector receives all of this page's parameters plus the row's current
            // summary and type; with no selected row both are empty strings.
            PageAction paction = ObjectFactory.Create<PageAction>(typeof(TemplateSummarySelectorAction));
            this.PageParams.CopyTo(paction.PageParams);

            IHashObject rowdata = (sender as SelectorColumn).OwningGrid.SelectedRowData;
            paction.PageParams["summarytype"] = rowdata == null ? "" : rowdata.GetValue<string>("summarytype", "");
            paction.PageParams["summary"] = rowdata == null ? "" : rowdata.GetValue<string>("summary", "");

            paction.ExecuteModal();
            paction.Form.Ok +=
                delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    // On confirm, the selector's field id list becomes summarytype and its text
                    // becomes summary, written to a copy of the row captured when the selector
                    // opened.
                    IHashObject displaydata = new HashObject();
                    if (rowdata != null) rowdata.CopyTo(displaydata);
                    IHashObject data1 = paction.Form.SaveData();
                    displaydata["summarytype"] = data1.GetValue<string>("filedidlist");
                    displaydata["summary"] = data1.GetValue<string>("context");
                    (sender as SelectorColumn).OwningGrid.ModifySelectedRowData(displaydata);
                };
        }


        /// <summary>
        /// An emptied summary removes both summary keys. If the row then has no keys at all, the
        /// selected row is deleted; otherwise the summary is marked as custom type "7". For
        /// example, a row holding only an empty summary is deleted.
        /// </summary>
        public void doComDataChange(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            //修改了行摘要而不是摘要类型，则置摘要类型为自定义摘要
            IHashObject data = e.RowData as HashObject;
            if (data != null && data.GetValue<string>("summary") == "") { data.Remove("summary"); data.Remove("summarytype"); }
            IHashObject data2 = new HashObject();
            if (data != null && data.Count != 0)
            {
                data.CopyTo(data2);
                data2["summarytype"] = "7";//自定义摘要
                e.Column.OwningGrid.ModifySelectedRowData(data2);
            }
            else
            {
                // Also reached when the row is not a HashObject, which deletes the selected row.
                e.Column.OwningGrid.DeleteSelectedRow();
            }
        }

        /// <summary>
        /// Fills the header explanation field from the same summary selector. Value takes the field
        /// id list and Text takes the text, and doOk later saves Text as explaintext.
        /// </summary>
        internal void doSelectExplain(object sender, EventArgs e)
        {
            PageAction paction = ObjFty.New<TemplateSummarySelectorAction>();
            this.PageParams.CopyTo(paction.PageParams);

            paction.ExecuteModal();
            paction.Form.Ok +=
                delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    IHashObject data1 = paction.Form.SaveData();
                    (this.Form.com as EditControl).Value = data1.GetValue<string>("filedidlist");
                    (this.Form.com as EditControl).Text = data1.GetValue<string>("context");
                };
        }

        internal void doiscombinrowchange(object sender, EventArgs e)
        {
            System.Collections.IList listbase = Form.Basegrid.SaveData();
            IHashObject data;
            foreach (object o in listbase)
            {
                data = (IHashObject)o;
                if (((EditControl)Form.IsCombineRow).Text == "是")
                {
                    data["summary"] = "业务合并生成";
                }
                else
                {
                    data["summary"] = "@行摘要";
                }
            }
            // The grid is rebound to the edited list so that the new summaries show.
            Form.Basegrid.DataSource = listbase;


            System.Collections.IList listcost = Form.Costgrid.SaveData();
            foreach (object o in listcost)
            {
                data = (IHashObject)o;
                if (((EditControl)Form.IsCombineRow).Text == "是")
                {
                    data["summary"] = "业务合并生成";
                }
                else
                {
                    data["summary"] = "@行摘要";
                }
            }
            Form.Costgrid.DataSource = listcost;
        }

        /// <summary>
        /// Renumbers orderid for the rows after the deleted one. If the grid still holds the
        /// deleted row when this runs, each later row gets its position after removal. For example,
        /// with 5 rows and row index 1 deleted, rows at indexes 2 to 4 get orderid 2 to 4. Deleting
        /// the last row renumbers nothing.
        /// </summary>
        internal void doDeleteRowData(object sender, RowDeleteColumnClickEventArgs e)
        {
            int oldcount = ((System.Collections.ICollection)e.Column.OwningGrid.SaveData()).Count;
            if (oldcount != e.RowIndex + 1)
            {
                IHashObject data;
                for (int i = e.RowIndex + 2; i <= oldcount; i++)
                {
                    data = e.Column.OwningGrid.GetRowData(i - 1);
                    data["orderid"] = i - 1;
                    e.Column.OwningGrid.ModifyRowData(i - 1, data, true);//修改索引
                }
            }
        }
    }
}
