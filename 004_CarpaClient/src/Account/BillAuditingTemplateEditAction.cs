/*
 * Edits one voucher template: a header (bill type, creator, explanation, business type) and a grid
 * where each row names an account source, an account, a debit or credit direction, an amount
 * source and expression, a summary and assist items. Initialize sets captions, selectors and locks
 * from the page parameters, edit permission and the server context; the grid event handlers then
 * keep each row consistent as accounts, sources and summaries change. Several handlers open a
 * selector page modally and write its SaveData result back into the selected row when that page
 * raises Ok. doOk validates rows through CheckData and CheckDetails, adds fields that depend on
 * the bill type, and sends the template to Service.save. Members of the implemented service
 * interfaces that this page does not support throw NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using CarpaServer.Proxy;
using CarpaClient.Common;
using CarpaClient.Vch;
using CarpaClient.Plug;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Account
{
    /// <summary>
    /// Page action for the template editor; it also serves as the service behind the grid's account
    /// selectors, so those selectors call back into this instance.
    /// </summary>
    public class BillAuditingTemplateEditAction : ReportBasePager<BillAuditingTemplateEditForm, BillAuditingTemplateEditServiceProxy>, IVoucherService, IGoodsService
    {
        #region 重写基类方法

        /// <summary>
        /// The account selectors get no stock name from this page; it always returns null.
        /// </summary>
        public IHashObject GetStockName(string typeid)
        {
            return null;
        }

        /// <summary>
        /// Checked and cleared in _fullNameExit; while set, leaving the account name field clicks
        /// OK once.
        /// </summary>
        bool isShortcut = false;

        public override void Initialize()
        {
            // Order matters: the grid is made writable first, then permission and the read-only
            // flag can each only lock controls again, never unlock them.
            base.Initialize();

            //热键
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);

            Form.grid.IsReadOnly = false;

            // Read-only views derive the label from the bill type code through getBillName;
            // editable views show the billname page parameter.
            Form.edBillType.Text = PageParams.GetValue<bool>("isreadonly") ? getBillName() : PageParams["billname"].ToString();

            // An existing template (atid present) shows the creator stored in the server's bill; a
            // new one shows the current user.
            Form.edCreator.Text = PageParams.ContainsKey("atid") ? ((ServerContext["bill"] as IHashObject)["creatorname"]).ToString() : UserInfo.UserName;
            ModifyControlsEnable();

            InitGrid();

            #region 根据窗体传入参数设置Grid只读属性
            // These run after ModifyControlsEnable; the read-only flag can lock the grid, but
            // does not unlock it for a user without edit permission.
            Form.formpanel.IsEnabled = !PageParams.GetValue<bool>("isreadonly");
            Form.bottompanle.IsEnabled = !PageParams.GetValue<bool>("isreadonly");
            Form.grid.IsReadOnly = Form.grid.IsReadOnly || PageParams.GetValue<bool>("isreadonly");
            Form.btnOk.IsVisible = !PageParams.GetValue<bool>("isreadonly");

            // Bill type 159 alone shows the combine-rows switch and the explanation field, and it
            // makes the per-row summary read-only, because doiscombinrowchange writes those
            // summaries instead.
            Form.IsCombineRow.IsVisible = (PageParams.GetValue<string>("billtype") == "159");
            Form.com.IsVisible = (PageParams.GetValue<string>("billtype") == "159");
            Form.grid.FindColumn("summary").IsReadOnly = PageParams.GetValue<string>("billtype") == "159";

            // The business type chooser is kept only for bill types 212 and 213; doOk reads it for
            // those same two types.
            if (!(PageParams.GetValue<string>("billtype") == "212" || PageParams.GetValue<string>("billtype") == "213"))
                Form.busType.IsVisible = false;

            #endregion

            // An unset iscanmodify value leaves the main panel enabled; only an explicit false
            // disables it.
            if (Form.iscanmodify.Value != null && !(bool)Form.iscanmodify.Value)
            {
                Form.mainvpan.IsEnabled = false;
            }

            // The server context must hold an int under busfullname; the unboxing cast needs that
            // value to be present.
            Form.busType.SelectedIndex = (int)ServerContext["busfullname"];
            
        }
        #endregion

        /// <summary>
        /// Another selector service member that this page does not supply; it always returns null.
        /// </summary>
        public IHashObject GetDefaultCargo(string typeid)
        {
            return null;
        }

        public BillAuditingTemplateEditAction(BillAuditingTemplateEditForm form)
            : base(form)
        {
        }

        public BillAuditingTemplateEditAction()
        {
        }


        protected override BillAuditingTemplateEditForm CreateForm()
        {
            // Builds the form from its GAML layout.
            return GamlReader.LoadForm<BillAuditingTemplateEditForm>("Account/BillAuditingTemplateEdit.gaml");
        }

        /// <summary>
        /// Five bill type codes map to fixed labels; any other code falls back to the billname page
        /// parameter, which must then exist.
        /// </summary>
        private string getBillName()
        {
            string billname = string.Empty;
            switch (PageParams.GetValue<string>("billtype"))
            {
                case "212":
                    billname = "固定资产增加单";
                    break;
                case "213":
                    billname = "固定资产减少单";
                    break;
                case "214":
                    billname = "固定资产折旧单";
                    break;
                case "-1":
                    billname = "部门转移";
                    break;
                case "-2":
                    billname = "计提减值准备";
                    break;
                default:
                    billname = PageParams["billname"].ToString();
                    break;
            }
            return billname;
        }

        /// <summary>
        /// 修改权限,判断是否可以修改
        /// </summary>
        private void ModifyControlsEnable()
        {
            //是修改操作(修改窗口的权限控制不能阻止修改的报表模板)
            if (PageParams.GetValue<int>("isModify") == 1)
            {
                // Runs only for modify operations (isModify equal to 1); without the template edit
                // right, the grid, the account fields, the group and default fields become
                // read-only and OK is disabled. In other modes nothing changes here.
                Form.grid.IsReadOnly = !Limit.LIMIT_AUDITTEMPLATE_BASE_EDIT;
                Form.edUserCode.IsReadOnly = !Limit.LIMIT_AUDITTEMPLATE_BASE_EDIT;
                Form.edFullName.IsReadOnly = !Limit.LIMIT_AUDITTEMPLATE_BASE_EDIT;
                Form.edGroup.IsReadOnly = !Limit.LIMIT_AUDITTEMPLATE_BASE_EDIT;
                Form.edDefault.IsReadOnly = !Limit.LIMIT_AUDITTEMPLATE_BASE_EDIT;
                Form.btnOk.IsEnabled = Limit.LIMIT_AUDITTEMPLATE_BASE_EDIT;
            }
        }

        #region 初始化GRID
        private void InitGrid()
        {
            // Both columns must exist and be selector columns; the captions are set in code, and
            // the same setup is applied to each column's selector.
            XWSelectorColumn colUserCode = Form.grid.FindColumn("usercode") as XWSelectorColumn;
            colUserCode.Caption = "科目编号";
            XWSelectorColumn colFullName = Form.grid.FindColumn("fullname") as XWSelectorColumn;
            colFullName.Caption = "科目名称";
            foreach (XWSelectorColumn col in new XWSelectorColumn[] { colUserCode, colFullName })
            {
                // Each selector is cast to AcAccountSelector, bound to this grid, sends picked
                // accounts to SelectorSelected and uses this page as its service.
                AcAccountSelector acaccount = (AcAccountSelector)col.Selector;
                acaccount.Grid = Form.grid;
                acaccount.RowDataSelectorEvent = SelectorSelected;
                acaccount.Service = this;
            }
        }
        #endregion

        #region 选择科目，更新模板grid的科目信息
        public void SelectorSelected(IHashObject items)
        {
            // The picked account arrives in items; the current grid row is read so that its
            // settings carry over into the new account data.
            int index = Form.grid.SelectedRowIndex;
            IHashObject rowdata = Form.grid.FindRowData(index);
            if (rowdata == null)
            {
                rowdata = new HashObject();
            }
            IHashObject selectedfilerrow = rowdata; //获取选择的行数据

            // A row with no data gets nothing copied and no assist check; a null row is replaced
            // by an empty object so that it reaches this test.
            if (selectedfilerrow.Count > 0)
            {
                // Summary, account source, direction (only if set), amount source and expression
                // are kept, so changing the account does not reset the rest of the row.
                items["summary"] = selectedfilerrow.GetValue<string>("summary", "");
                items["summarytype"] =  selectedfilerrow.GetValue<string>("summarytype", "");
                items["atypefrom"] = selectedfilerrow.GetValue<int>("atypefrom");
                if (selectedfilerrow.ContainsKey("dc"))
                    items["dc"] = selectedfilerrow.GetValue<int>("dc");
                items["totalfrom"] = selectedfilerrow.GetValue<string>("totalfrom");
                items["express"] = selectedfilerrow.GetValue<string>("express");

                // Assist items belong to one account, so they are kept only when the picked
                // account code equals the row's current code.
                if (items.GetValue<string>("usercode", "") == selectedfilerrow.GetValue<string>("usercode", ""))
                {
                    if (selectedfilerrow.ContainsKey("assitems"))
                    {
                        items["assitems"] = selectedfilerrow.GetValue<string>("assitems");
                        items["assitemdata"] = selectedfilerrow.GetValue<object>("assitemdata");
                    }
                }
                //账户的辅助项显示
                if (items.ContainsKey("typeid"))
                {
                    // Asks the server whether the account has assist accounting for the current
                    // subsite; if it does, atdid goes back to -1 and the assist column is enabled.
                    bool hasassit = Service.CheckAssists(items["typeid"].ToString(), Convert.ToString(Form.Subsite.Value));
                    if (hasassit)
                    {
                        items["atdid"] = -1;
                        items["hasassit"] = 1;
                    }
                    else items["hasassit"] = 0;
                }
            }
        }
        #endregion

        /// <summary>
        /// ctrl+s保存
        /// </summary>
        private void DoCtrlS()
        {
            // Ctrl+S clicks the OK button, so the save takes the same path as a mouse click.
            Form.btnOk.DoClick();
        }

        


        #region 保存

        public void doOk(object sender, EventArgs e)
        {
            // A null result from the form means no save takes place.
            IHashObject data = Form.SaveData(false, true);
            if (data == null) return;

            // The template explanation comes from the text of the explanation field, filled by
            // doSelectExplain.
            data["explaintext"] = Form.com.Text;

            //后台校验完整性
            if (!CheckData(data))
                return;


            // A new template (no atid yet) takes its bill type from the page parameters; an
            // existing one keeps the bill type it was loaded with.
            if (!data.ContainsKey("atid"))
            {
                data["billtype"] = PageParams["billtype"];
            }
            if (data.GetValue<string>("billtype") == "310")
            {
                // For bill type 310 the direction follows the label: the transfer-in label gives
                // "1", any other label gives "-1".
                data["inouttype"] = Form.edBillType.Text == "资金调拨单(调入)" ? "1" : "-1";
            }

            if (data.GetValue<string>("billtype") == "57")
            {
                // For bill type 57 with invoicing on, the three cost adjustment labels map to "0",
                // "1" and "2"; any other label leaves inouttype unset. With invoicing off it is
                // always "0".
                if (SysData.IsInvoice)
                {
                    if (Form.edBillType.Text == "成本调价单（库存）")
                        data["inouttype"] = "0";
                    if (Form.edBillType.Text == "成本调价单（入库）")
                        data["inouttype"] = "1";
                    if (Form.edBillType.Text == "成本调价单（出库-销出）")
                        data["inouttype"] = "2";
                }
                else
                {
                    data["inouttype"] = "0";
                }
            }
            if (data.GetValue<string>("billtype") == "212" || data.GetValue<string>("billtype") == "213")
            {
                // For bill types 212 and 213 the business type is saved as the chooser's display
                // text.
                data["busType"] = ((Form.busType.Text) as string).ToString();
            }

            // On success a confirmation box is shown on this form.
            Service.save(data, r => new MessageBoxDelegate().doMessageBoxDelegateOk("数据保存成功！", Form));
        }

        #region ************** 检查借贷金额是否平衡 ****************
        /// <summary>
        /// 检查借贷双方金额是否平衡
        /// </summary>
        private void CheckMoneySum(IHashObject data)
        {
            // Rows with dc equal to 1 count as debit and any other value as credit; each side
            // splits its expressions into added and subtracted terms before the sides are
            // compared.
            ArrayList details = (ArrayList)data["detail"];

            ArrayList plusDict_Jie = new ArrayList();
            ArrayList minusDict_Jie = new ArrayList();
            ArrayList plusDict_Dai = new ArrayList();
            ArrayList minusDict_Dai = new ArrayList();

            foreach (IHashObject item in details)
            {
                switch (item.GetValue<int>("dc"))
                {
                    case 1:
                        ProcessRowExpressData(item, ref plusDict_Jie, ref minusDict_Jie);
                        break;
                    default:
                        ProcessRowExpressData(item, ref plusDict_Dai, ref minusDict_Dai);
                        break;
                }

            }
            CompareLendLoan(plusDict_Jie, minusDict_Jie, plusDict_Dai, minusDict_Dai);
        }

        /// <summary>
        /// 处理每行数据
        /// </summary>
        /// <param name="data"></param>
        private void ProcessRowExpressData(IHashObject data, ref ArrayList plusDict, ref ArrayList minusDict)
        {
            // Splits the content expression at every plus or minus sign; each term goes into the
            // list chosen by the sign before it, and the first term counts as added. Example:
            // "a+b-c" gives plus [a, b] and minus [c]. A leading "-" adds an empty term to plus
            // first.
            string content = data.GetValue<string>("content");
            string numberXHao = string.Empty;
            string expXHao = string.Empty;
            for (int i = 0; i < content.Length; i++)
            {
                if (content.Substring(i, 1) != "+" && content.Substring(i, 1) != "-")
                    numberXHao += content.Substring(i, 1);
                else
                {
                    // At a sign, the term finished so far is stored under the previous sign, and
                    // then the new sign is remembered for the next term.
                    if (expXHao == "-")
                    {
                        minusDict.Add(numberXHao);
                        numberXHao = "";
                    }
                    else
                    {
                        plusDict.Add(numberXHao);
                        numberXHao = "";
                    }
                    expXHao = content.Substring(i, 1);
                }
            }
            //添加是因为最后多了一个多减数据数字需添加进数组
            if (expXHao == "-")
                minusDict.Add(numberXHao);
            else
                plusDict.Add(numberXHao);
        }


        /// <summary>
        /// 比较借方贷方数据
        /// </summary>
        private void CompareLendLoan(ArrayList plusDict_Jie, ArrayList minusDict_Jie, ArrayList plusDict_Dai, ArrayList minusDict_Dai)
        {
            #region 首先对借方的数据规则进行数据判断
            // Terms are compared as text, not as numbers. A term both added and subtracted on the
            // same side cancels out; then equal added terms on debit and credit cancel, and equal
            // subtracted terms cancel. Example: debit rows "a+b" and credit rows "a" and "b" leave
            // all four lists empty, so the check passes.
            string removeDysh = string.Empty;
            string key = string.Empty;
            for (int i = 0; i < minusDict_Jie.Count; i++)  //比较z减法的数据，如果相同存储到字符中，为了删除减数据数字多余部分
            {
                key = (string)minusDict_Jie[i];
                if (plusDict_Jie.Contains(key))
                {
                    // Keys gather into a comma-terminated string; a key that appears twice in the
                    // minus list is added twice, so two matching entries are removed.
                    removeDysh += key + ",";
                }
            }
            RemoveDictKey(removeDysh, ref plusDict_Jie);
            RemoveDictKey(removeDysh, ref minusDict_Jie);

            removeDysh = "";
            for (int i = 0; i < minusDict_Dai.Count; i++)  //比较z减法的数据，如果相同存储到字符中，为了删除减数据数字多余部分
            {
                key = (string)minusDict_Dai[i];
                if (plusDict_Dai.Contains(key))
                {
                    removeDysh += key + ",";
                }
            }
            RemoveDictKey(removeDysh, ref plusDict_Dai);
            RemoveDictKey(removeDysh, ref minusDict_Dai);


            removeDysh = "";
            for (int i = 0; i < plusDict_Jie.Count; i++)  //比较z减法的数据，如果相同存储到字符中，为了删除减数据数字多余部分
            {
                key = (string)plusDict_Jie[i];
                if (plusDict_Dai.Contains(key))
                {
                    removeDysh += key + ",";
                }
            }
            RemoveDictKey(removeDysh, ref plusDict_Jie);
            RemoveDictKey(removeDysh, ref plusDict_Dai);

            removeDysh = "";
            for (int i = 0; i < minusDict_Jie.Count; i++)  //比较z减法的数据，如果相同存储到字符中，为了删除减数据数字多余部分
            {
                key = (string)minusDict_Jie[i];
                if (minusDict_Dai.Contains(key))
                {
                    removeDysh += key + ",";
                }
            }
            RemoveDictKey(removeDysh, ref minusDict_Jie);
            RemoveDictKey(removeDysh, ref minusDict_Dai);
            // Any term left in any list means the two sides do not balance; the condition and the
            // imbalance message are passed to UIUtils.CheckError.
            UIUtils.CheckError(!(plusDict_Jie.Count == 0 && plusDict_Dai.Count == 0 && minusDict_Jie.Count == 0 && minusDict_Dai.Count == 0), "模板借贷双方金额合计不相同，请调整！");
            #endregion
        }

        /// <summary>
        /// 删除数组中指定的数据
        /// </summary>
        /// <param name="removeKey"></param>
        /// <param name="dict"></param>
        private void RemoveDictKey(string removeKey, ref ArrayList dict)
        {
            // An empty key string removes nothing; otherwise the trailing comma is cut off, and
            // for each key ArrayList.Remove drops only its first occurrence, while keys that are
            // absent are ignored.
            if (removeKey.Length == 0) return;
            removeKey = removeKey.Substring(0, removeKey.Length - 1);
            string[] removelist = removeKey.Split(',');
            for (int i = 0; i < removelist.Length; i++)
            {
                dict.Remove(removelist[i]);
            }
        }
        #endregion

        #endregion


        #region 帐套科目选择器

        /// <summary>
        /// Saves the form data first; when the shortcut flag is set, it clears the flag and clicks
        /// OK.
        /// </summary>
        public void _fullNameExit(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();

            if (isShortcut)
            {
                isShortcut = false;
                Form.btnOk.DoClick();
            }
        }
        #endregion

        #region 辅助项set
        public void doRowChange(object sender, ColumnChangeEventArgs e)
        {
            // A change of account source makes the old account, amount source and assist items
            // invalid, so every non-null row is cleared, with assist editing allowed (hasassit 1)
            // and atdid set to -1 until a new account is picked.
            IHashObject rowdata = (IHashObject)e.RowData;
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
                Form.grid.ModifySelectedRowData(rowdata);
            }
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
                Form.grid.ModifySelectedRowData(rowdata);
            }
        }

        #endregion

        #region GRID事件

        /// <summary>
        /// 对辅助核算部分的单元格进行控制
        /// </summary>
        public void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Decides per column whether a cell may be edited, and keeps the row's orderid in step
            // with its position.
            IHashObject rd = (IHashObject)e.RowData;

            int selectindex = Form.grid.SelectedRowIndex;
            if (e.Column.DataField == "summary")
            {
                // With the carry-summary option on, an empty summary below the first row copies
                // the previous row's summary and summary type; for the first row or with the
                // option off, editing the summary is allowed without the checks below.
                if (selectindex > 0 && SysData.Acbfsummary)
                {
                    IHashObject rowdata = e.RowData as IHashObject;
                    if (rowdata == null)
                    {
                        rowdata = new HashObject();
                    }
                    rd = rowdata;
                    // GetRowData turns a failed lookup into an empty object, which then fails the
                    // summary key test and returns.
                    IHashObject upRowData = GetRowData(e.RowIndex - 1);
                    if (rd.ContainsKey("summary") && !rd.GetValue<string>("summary", "").Equals(""))
                        return;
                    if (upRowData == null)
                        return;
                    if (!upRowData.ContainsKey("summary"))
                        return;
                    rd["summary"] = upRowData["summary"];
                    rd["summarytype"] = upRowData.GetValue<string>("summarytype");
                    Form.grid.ModifyRowData(selectindex, rd, true);
                }
                else
                    return;
            }
            // A row with no data may only start with its summary or account source.
            if (rd == null && e.Column.DataField != "summary" && e.Column.DataField != "atypefrom")
            {
                e.Cancel = true;
            }
            else
            {
                if (e.Column.DataField == "usercode" || e.Column.DataField == "fullname")
                {
                    // Account code and name can be typed only when the account source is "1"; for
                    // other sources they are cleared and chosen through the row's source.
                    if (rd == null || rd.GetValue<string>("atypefrom", "") == "" || rd.GetValue<string>("atypefrom", "") != "1")
                    {
                        e.Cancel = true;
                    }
                }
                if (e.Column.DataField == "assitems")   //只允许辅助内容列编辑
                {
                    // The assist cell stays locked while a source "1" row has no account code, or
                    // when the account has been marked as having no assist items.
                    if (rd.GetValue<string>("atypefrom", "") == "1" && string.IsNullOrEmpty(rd.GetValue<string>("usercode")))
                    {
                        e.Cancel = true;
                    }
                    if (rd.ContainsKey("hasassit"))
                    {
                        if (rd.GetValue<int>("hasassit", 0) == 0)
                            e.Cancel = true;
                    }
                }

                // orderid is the 1-based grid position: a row at index 2 gets orderid 3.
                if (rd != null && rd.GetValue<int>("orderid", 0) != e.RowIndex + 1)
                {
                    rd["orderid"] = e.RowIndex + 1;
                    Form.grid.ModifySelectedRowData(rd);
                }
            }
        }

        /// <summary>
        /// Any exception from the grid, for example for an index before the first row, yields an
        /// empty row instead.
        /// </summary>
        private IHashObject GetRowData(int index)
        {
            try
            {
                return Form.grid.GetRowData(index);
            }
            catch
            {
                return new HashObject();
            }
        }

        /// <summary>
        /// 科目辅助核算的控制
        /// </summary>
        public void doAciClick(object sender, SelectorButtonClickEventArgs e)
        {
            // The form data is saved before the null row check, so it runs even when no row is
            // selected.
            IHashObject row = Form.grid.SelectedRowData;

            IHashObject bill = Form.SaveData();
            if (row == null) return;

            PageAction vpaction = ObjectFactory.Create<PageAction>(typeof(AcCheckItemsAction));
            IHashObject data = (IHashObject)Form.DataSource;
            // The bill type comes from the loaded template when it has one, otherwise from the
            // page parameters; a missing atid or atdid is sent as -1.
            vpaction.PageParams["billtype"] = data.ContainsKey("billtype") ? data.GetValue<int>("billtype") : PageParams["billtype"];
            vpaction.PageParams["stypeid"] = data.GetValue<string>("stypeid");

            vpaction.PageParams["atypeid"] = row.GetValue<string>("typeid");
            vpaction.PageParams["choice"] = row.GetValue<int>("atypefrom");
            vpaction.PageParams["atid"] = bill.ContainsKey("atid") ? bill["atid"] : -1;
            vpaction.PageParams["atdid"] = row.ContainsKey("atdid") ? row["atdid"] : -1;

            // The in/out direction follows the same 310 label rule as doOk; every other bill type
            // sends "0".
            if (vpaction.PageParams["billtype"].ToString() == "310")
            {
                if (Form.edBillType.Text == "资金调拨单(调入)")
                    vpaction.PageParams["inouttype"] = "1";
                else
                    vpaction.PageParams["inouttype"] = "-1";
            }
            else
                vpaction.PageParams["inouttype"] = "0";
            vpaction.PageParams["assitemdata"] = row.ContainsKey("assitemdata") ? row["assitemdata"] : null;
            vpaction.ExecuteModal();
            // When the assist page confirms, its returnValue and assitdata fields become the row's
            // assist text and assist data.
            vpaction.Form.Ok += (sender1, e1) =>
            {
                IHashObject returnValue = vpaction.Form.SaveData();

                row["assitems"] = returnValue["returnValue"];
                row["assitemdata"] = returnValue["assitdata"];

                Form.grid.ModifySelectedRowData(row);
            };
        }

        /// <summary>
        /// 选择不同的金额来源的控制
        /// </summary>
        public void doTotalClick(object sender, SelectorButtonClickEventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            int selectindex = Form.grid.SelectedRowIndex;
            // The row list and index are read when the button is clicked, and the duplicate check
            // below uses that snapshot.
            IList list = Form.grid.SaveData();
            IHashObject data = (IHashObject)Form.DataSource;
            if (row == null) return;

            PageAction vpaction = ObjectFactory.Create<PageAction>(typeof(AcTotalFromAction));

            vpaction.PageParams["billtype"] = data.ContainsKey("billtype") ? data.GetValue<int>("billtype") : PageParams["billtype"];
            vpaction.PageParams["acfrom"] = row.GetValue<int>("atypefrom");
            vpaction.ExecuteModal();
            vpaction.Form.Ok += (sender1, e1) =>  //点击确定动作
            {
                IHashObject returnValue = vpaction.Form.SaveData();

                // The picked amount source supplies the displayed name, the expression key and the
                // content expression used for balancing.
                row["totalfrom"] = returnValue["fullname"];
                row["express"] = returnValue["express"];
                row["content"] = returnValue["content"];

                // Only one row may use the balance amount; if another row in the snapshot already
                // has it, the new choice is removed from this row and a message is shown once for
                // each such row.
                if (returnValue["express"].ToString() == "balancemoney")
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (((IHashObject)list[i]).GetValue<string>("express") != "balancemoney" || i == selectindex)
                            continue;
                        else
                        {
                            row.Remove("totalfrom");
                            row.Remove("express");
                            row.Remove("content");
                            MessageBox.Show("每个凭证模板只能设置一个平衡数");
                        }
                    }
                }

                Form.grid.ModifySelectedRowData(row);
            };
        }

        /// <summary>
        /// 将文本到grid的赋值控制
        /// </summary>
        public void doedFEnPress(object sender, EnterPressEventArgs e)
        {
            // Enter in a header field moves focus into the grid, and the default Enter action is
            // cancelled.
            Form.grid.Focus();
            e.Cancel = true;
        }
        #endregion

        #region 保存

        /// <summary>
        /// 添加保存检查项
        /// </summary>
        private bool CheckData(IHashObject data)
        {
            // The template needs a detail list; CheckDetails returns 0 or an error code, and the
            // table below turns that code into a message.
            ArrayList details = (ArrayList)data["detail"];

            int result = CheckDetails(details);
            IDictionary<int, string> dictErrorMsg = new Dictionary<int, string>();
            dictErrorMsg.Add(1, "未填写分录！");
            dictErrorMsg.Add(2, "存在科目为空！");
            dictErrorMsg.Add(3, "模板至少需要一个借方！");
            dictErrorMsg.Add(4, "模板至少需要一个贷方！");
            dictErrorMsg.Add(5, "存在明细金额来源为空！");
            dictErrorMsg.Add(6, "存在明细借贷方向未设置！");
            dictErrorMsg.Add(7, "第一行分录需要摘要！");
            dictErrorMsg.Add(8, "配置要求每行分录必有摘要！");
            dictErrorMsg.Add(9, "存在科目来源为空！");
            dictErrorMsg.Add(10, "科目来源为【存货类型】辅助核算不能为空！");

            // Code 8 (a row without a summary) blocks saving only when the system requires a
            // summary on every row; every other non-zero code always blocks.
            if (result == 0) return true;
            else if (result == 8 && SysData.Acsummary)
            {
                MessageBox.Show(dictErrorMsg[result].ToString());
                return false;
            }
            else if (result != 8)
            {
                MessageBox.Show(dictErrorMsg[result].ToString());
                return false;
            }
            else return true;

        }

        private int CheckDetails(ArrayList details)
        {
            // Index i stands for error code i + 2: 0 source "1" rows have an account, 1 at least
            // one debit, 2 at least one credit, 3 every row has an amount source, 4 every row has
            // a direction, 5 the first row has a summary, 6 every row has a summary, 7 every row
            // has a source, 8 source 15 to 17 rows have assist items. An empty list returns 1.
            bool[] checkArray = new bool[9] { true, false, false, true, true, true, true, true, true }; //每行除转入科目外都有辅助科目、金额来源；模板至少有一个借方、一个贷方；每行金额方向都要求设置；第一行分录有摘要需要；每行都有金额方向的设定、模板摘要为空的配置
            if (details.Count == 0) return 1;
            else
            {
                //循环判断
                foreach (IHashObject item in details)
                {
                    // The debit and credit flags start false and become true once any row matches;
                    // the other flags start true and stay true only while every row passes.
                    checkArray[1] = checkArray[1] || item.GetValue<int>("dc", 0) == 1;
                    checkArray[2] = checkArray[2] || item.GetValue<int>("dc", 0) == -1;
                    checkArray[3] = checkArray[3] && !string.IsNullOrEmpty(item.GetValue<string>("totalfrom"));
                    checkArray[0] = checkArray[0] && (!((item.GetValue<int>("atypefrom", 0) == 1) && string.IsNullOrEmpty(item.GetValue<string>("usercode"))));
                    checkArray[4] = checkArray[4] && item.ContainsKey("dc");
                    checkArray[6] = checkArray[6] && (item.ContainsKey("summary") ? !string.IsNullOrEmpty(item.GetValue<string>("summary")) : false);
                    checkArray[7] = checkArray[7] && item.GetValue<int>("atypefrom", 0) != 0;
                    if (item.GetValue<int>("atypefrom", 0) == 15 || item.GetValue<int>("atypefrom", 0) == 16 || item.GetValue<int>("atypefrom", 0) == 17)
                        checkArray[8] = checkArray[8] && (item.ContainsKey("assitems") ? !string.IsNullOrEmpty(item.GetValue<string>("assitems")) : false);
                }
                // The first-row summary flag is set after the loop; the detail rows must be
                // HashObject instances for this cast.
                checkArray[5] = ((HashObject)details[0]).ContainsKey("summary") ? !string.IsNullOrEmpty(((HashObject)details[0]).GetValue<string>("summary")) : false;
                for (int i = 0; i < checkArray.Length; i++)
                {
                    // The first failing check decides the code. Example: the first row has a
                    // summary but the second has none, so index 6 fails and 8 is returned; a
                    // missing first-row summary returns 7 before that.
                    if (!checkArray[i]) return i + 2;
                }
                return 0;

            }

        }

        /// <summary>
        /// 键盘保存
        /// </summary>
        public void kjsave(object sender, EventArgs e)
        {
            // Keyboard save clicks OK, as Ctrl+S does.
            Form.btnOk.DoClick();
        }
        #endregion


        /// <summary>
        /// 增加一个摘要时EntepPress事件防止离开grid任然会回车二次
        /// </summary>
        public void doEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            // Only an empty string lets Enter through; any other value, null included, cancels it.
            string text = e.Edit.Value as string;
            if (text != "")
            {
                e.Cancel = true;
            }
        }

        public IHashObject GetAccountIdentity(IHashObject data)
        {
            // Account identity lookups from the selectors go to this page's server proxy.
            return Service.GetAccountIdentity(data);
        }

        public void ShowWaiting(UIElement waitingParentElement, string waitingText)
        {
            // The members from here on are interface members this page does not provide; a caller
            // reaching any of them gets NotSupportedException.
            throw new NotSupportedException();
        }

        public void Save(IHashObject bill, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        public void BillAuditing(bool ifConfirm, int billIndexType, int billNumberId, WebServiceSucceedEventHandler onSuccess)
        {
            throw new NotSupportedException();
        }

        public void GetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            throw new NotSupportedException();
        }

        public IHashObject BillQueryBaseInfo(string dbtype, string queryCode)
        {
            throw new NotSupportedException();
        }

        public IHashObject QueryBaseInfo(HashObject param)
        {
            throw new NotSupportedException();
        }

        public IHashObject GetBtypePrintInfo(string btypeId, string stypeId)
        {
            throw new NotSupportedException();
        }

        public IHashObject GridQueryInfo(HashObject param)
        {
            throw new NotSupportedException();
        }

        public IHashObject QueryPtypeEntryCode(HashObject param)
        {
            throw new NotSupportedException();
        }

        public void QueryPtypeEntryCodeAndPtypeExt(HashObject info, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        public void QueryPtypeBaseInfoByAllData(HashObject info, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        public IList GetCustomerCode(string btypeid, IList details)
        {
            throw new NotSupportedException();
        }

        public IHashObject GetStockPrintInfo(IHashObject stockIn)
        {
            throw new NotSupportedException();
        }

        public void ChangeBillDateGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            throw new NotSupportedException();
        }

        public void ChangeEtypeKtypeGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            throw new NotSupportedException();
        }

        public void QueryPtypeVipDiscountPrice(IList bill, string vipCountType, decimal CardTypeDiscount, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        public void QueryRITypeVipDiscountPrice(IList bill, IHashObject VipInfo, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            throw new NotSupportedException();
        }

        public void LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            throw new NotSupportedException();
        }


        public void doAccountChange(object sender, ColumnChangeEventArgs e)
        {
            int selectindex = Form.grid.SelectedRowIndex;
            IHashObject row1 = Form.grid.SelectedRowData;
            IHashObject rowdata = Form.grid.FindRowData(selectindex);
            if (rowdata == null)
            {
                rowdata = new HashObject();
            }
            IHashObject selectedfilerrow = rowdata; //获取选择的行数据


            if (selectedfilerrow.Count > 0)
            {
                // An account with only one of code or name filled counts as no account, so both
                // are cleared together.
                if (
                    string.IsNullOrEmpty(selectedfilerrow.GetValue<string>("usercode")) ||
                    string.IsNullOrEmpty(selectedfilerrow.GetValue<string>("fullname"))
                    )
                {
                    selectedfilerrow["usercode"] = null;
                    selectedfilerrow["fullname"] = null;
                }

                // Assist items belong to the previous account, so they and atdid are reset
                // whenever the row has them.
                if (selectedfilerrow.ContainsKey("assitems"))
                {
                    selectedfilerrow["atdid"] = -1;
                    selectedfilerrow["assitems"] = "";
                    selectedfilerrow["assitemdata"] = null;

                }
                //账户的辅助项显示
                if (selectedfilerrow.ContainsKey("typeid"))
                {
                    // The server check decides whether the new account enables the assist column
                    // for the current subsite.
                    bool hasassit = Service.CheckAssists(selectedfilerrow["typeid"].ToString(), Convert.ToString(Form.Subsite.Value));
                    if (hasassit) selectedfilerrow["hasassit"] = 1; else selectedfilerrow["hasassit"] = 0;
                }
                Form.grid.ModifyRowData(selectindex, selectedfilerrow, true);
            }
        }

        public void doSummaryEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            if (e.Edit.Text != "")
            {
                // Typed summary text is written to a copy of the row; a row without a filedid gets
                // summary type "7", and the Enter is consumed. Empty text lets Enter through.
                IHashObject row = Form.grid.SelectedRowData;
                IHashObject oldRow = new HashObject();
                if (row != null) row.CopyTo(oldRow);
                if (!oldRow.ContainsKey("filedid") || oldRow.GetValue<string>("filedid") == "") oldRow["summarytype"] = "7";
                oldRow["summary"] = e.Edit.Text;
                Form.grid.ModifySelectedRowData(oldRow);
                e.Cancel = true;
            }
        }

        public void doSelSummary(object sender, SelectorButtonClickEventArgs e)
        {
            // All page parameters go to the summary selector, together with the row's current
            // summary and summary type so that it opens on them.
            PageAction paction = ObjectFactory.Create<PageAction>(typeof(TemplateSummarySelectorAction)); //调用摘要编辑层
            PageParams.CopyTo(paction.PageParams);
            IHashObject rowdata = Form.grid.SelectedRowData;
            paction.PageParams["summarytype"] = rowdata == null ? "" : rowdata.GetValue<string>("summarytype", "");
            paction.PageParams["summary"] = rowdata == null ? "" : rowdata.GetValue<string>("summary", "");

            paction.ExecuteModal();
            paction.Form.Ok += (sender1, e1) =>
            {
                // The confirmed choice goes into a copy of the row: filedidlist becomes the
                // summary type and context the summary text.
                IHashObject row = new HashObject();
                if (rowdata != null) rowdata.CopyTo(row);
                IHashObject returnValue = paction.Form.SaveData();
                row["summarytype"] = returnValue.GetValue<string>("filedidlist");
                row["summary"] = returnValue.GetValue<string>("context");
                Form.grid.ModifySelectedRowData(row);
            };
        }

        public void doComDataChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // A summary cleared to "" removes both summary keys from the row.
            if (row != null && row.GetValue<string>("summary") == "")
            {
                row.Remove("summary");
                row.Remove("summarytype");
            }
            IHashObject editdate = new HashObject();
            // A row that still holds data is written back with summary type "7"; a row left empty,
            // or no row at all, leads to the selected row being deleted.
            if (row != null && row.Count != 0)
            {
                row.CopyTo(editdate);
                editdate["summarytype"] = "7";
                Form.grid.ModifySelectedRowData(editdate);
            }
            else
            {
                Form.grid.DeleteSelectedRow();
            }
        }

        internal void doSelectExplain(object sender, EventArgs e)
        {
            // The same summary selector fills the template explanation: its value keeps the field
            // ids and its text is what doOk saves as explaintext.
            PageAction paction = ObjFty.New<TemplateSummarySelectorAction>(); //调用摘要编辑层
            PageParams.CopyTo(paction.PageParams);
            paction.ExecuteModal();
            paction.Form.Ok += (sender1, e1) =>
            {
                IHashObject returnValue = paction.Form.SaveData();
                Form.com.Value = returnValue.GetValue<string>("filedidlist");
                Form.com.Text = returnValue.GetValue<string>("context");
            };
        }

        internal void doiscombinrowchange(object sender, EventArgs e)
        {
            // Every row's summary is replaced by one of two fixed texts chosen by the combine-rows
            // switch ("是" or not), and the grid is rebound to the changed list.
            IList rowdata = Form.grid.SaveData();

            foreach (IHashObject item in rowdata)
            {
                if (Form.IsCombineRow.Text == "是")
                {
                    item["summary"] = "业务合并生成";
                }
                else
                {
                    item["summary"] = "@行摘要";
                }
            }

            Form.grid.DataSource = rowdata;
        }

        internal void doDeleteRowData(object sender, RowDeleteColumnClickEventArgs e)
        {
            // Renumbers orderid for the rows after the deleted one; deleting the last row changes
            // nothing.
            int rowcount = Form.grid.SaveData().Count;
            if (rowcount != e.RowIndex + 1)
            {
                // Each later row at index j gets orderid j, one less than its 1-based position.
                // Example: with 4 rows and index 1 deleted, the rows at indexes 2 and 3 get
                // orderid 2 and 3.
                for (int i = e.RowIndex + 2; i <= rowcount; i++)
                {
                    IHashObject rowdata = Form.grid.GetRowData(i - 1);
                    rowdata["orderid"] = i - 1;
                    Form.grid.ModifyRowData(i - 1, rowdata, true);
                }
            }
        }
    }
}
