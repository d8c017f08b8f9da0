/*
 * Fills a repair send bill from repair receive (接件) lines, whether they are picked in a modal
 * selector or handed in through _selectedData and HeadData. Each incoming line is copied field by
 * field into a new grid row, and appending rows locks the branch field. The cell-edit handlers use
 * the receive link that those rows carry to decide which columns stay editable. The
 * error-description handlers look up text through the service or append selected entries into
 * errdes1, and saving adds a quantity and unit-rate check to the base validation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.QP.Vch;
namespace CarpaClient.Vch
{
    using CommonAttribute = global::CommonAttribute;

    [CommonAttribute.ExtendMap]
    public class RepairSendBillAction : GoodsBillAction<RepairSendBillForm, RepairSendBillServiceProxy>
    {
        /// <summary>
        /// Receive lines supplied by the caller before doReceiveQueryLoad runs; when it is null, no
        /// detail rows are written.
        /// </summary>
        IList selectedData;
        public IList _selectedData
        {
            get { return selectedData; }
            set { selectedData = value; }
        }
        /// <summary>
        /// Header source for doReceiveQueryLoad, which reads its stypeid and sfullname.
        /// </summary>
        IHashObject headData;
        public IHashObject HeadData
        {
            get { return headData; }
            set { headData = value; }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            RepairSendBillForm mainForm = Form;
            // The cast requires SetVisible.Value to hold a bool; a null or other type throws here.
            doHiddenColumn((bool)mainForm.SetVisible.Value);
            // The branch is locked only if all three hold: a branch is already set,
            // isLoadBillDraft is true for this bill type, and the server flag IfStypeCanModify is
            // false.
            if (!string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)) && BillTypeExt.isLoadBillDraft(Pack.BillType) && !(bool)ServerContext["IfStypeCanModify"])
            {
               Pack.Subsite.IsReadOnly = true;
            }
        }

        /// <summary>
        /// 单据载入根据机构状态单据编号过滤载入配件接件单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doReceiveQueryLoad(object sender, EventArgs e)
        {
            // Detail rows are appended before the header is rebuilt, because appending them also
            // locks the branch field.
            IList rowDatas = _selectedData;
            if (rowDatas != null)
            {
                doWriteReceive(rowDatas);
            }
            if (HeadData != null)
            {
                // Header data is snapshotted from the form so the branch fields can be overwritten
                // before it is rebound.
                IHashObject data = Form.SaveData();
                data["stypeid"] = HeadData.GetValue<string>("stypeid", "");
                data["sfullname"] = HeadData.GetValue<string>("sfullname", "");
                // The service call runs only when the form's current branch differs from
                // HeadData's stypeid; it returns the data that is then bound.
                if (Convert.ToString(Form.Subsite.Value) != HeadData.GetValue<string>("stypeid", ""))
                {
                    data = Service.LoadReceiveReGetBillCode(data);
                }

                // Rebinding replaces the whole header with the edited snapshot, or with the
                // service result.
                Form.DataSource = data;
            }
        }
        /// <summary>
        /// 载入配件接件单后写入明细数据
        /// </summary>
        /// <param name="Data"></param>
        void doWriteReceive(IList Data)
        {
            // The grid is read once, so the duplicate test only sees rows that existed before this
            // call, not rows appended in this loop.
            IList gridData = Form.Grid.SaveData();
            for (int i = 0; i < Data.Count; i++)
            {
                IHashObject data = (IHashObject)Data[i];
                bool addflag = true;
                if (gridData != null)
                {
                    for (int j = 0; j < gridData.Count; j++)
                    {
                        IHashObject gridrow = (IHashObject)gridData[j];
                        if (data.GetValue<string>("id") == gridrow.GetValue<string>("jiejianid"))
                        {
                            UIUtils.CheckAlert(true, String.Format("接件单【{0}】的接件商品【{1}】已经调入！", data["jiejiancode"], data["fullname"]));
                            // The inner loop keeps running, but one match is enough to skip
                            // appending this line.
                            addflag = false;
                        }
                    }
                }
                if (addflag)
                {
                    // Any appended line locks the branch, so rows from one branch cannot be mixed
                    // with another.
                    Form.Subsite.IsReadOnly = true;
                    HashObject hash = new HashObject();
                    hash["ktypeid"] = Form.Stock.Value;
                    hash["serial"] = data["serial"];
                    hash["typeid"] = data["typeid"];
                    hash["usercode"] = data["usercode"];
                    hash["fullname"] = data["fullname"];
                    hash["unit"] = data["unit"];
                    hash["entrycode"] = data["entrycode"];
                    hash["standard"] = data["standard"];
                    hash["type"] = data["type"];
                    hash["area"] = data["area"];
                    hash["ifserial"] = data["ifserial"];
                    hash["serialcount"] = data["serialcount"];
                    hash["qty"] = 1;
                    hash["jiejiancode"] = data["jiejiancode"];
                    // Two different links are stored: jiejianbillnumberid takes the source's
                    // jiejianid (the receive bill), and jiejianid takes the source's own id (the
                    // receive line). existsJieJianInfo needs both.
                    hash["jiejianbillnumberid"] = data["jiejianid"];
                    hash["jiejianid"] = data["id"];
                    hash["jiejianserial"] = data["serial"];
                    hash["jiejianptypeid"] = data["typeid"];
                    hash["jiejianusercode"] = data["usercode"];
                    hash["jiejianfullname"] = data["fullname"];
                    hash["jiejianbuydate"] = data["buydate"];
                    hash["jiejianerrdes"] = data["errdes"];
                    hash["jiejianrepairmode"] = data["repairmode"];
                    hash["jiejianstate"] = data["state"];
                    // The source total is kept as wxtotal, not as total.
                    hash["wxtotal"] = data["total"];
                    hash["stypeid"] = data["stypeid"];
                    hash["sfullname"] = data["sfullname"];
                    hash["nqty"] = data["nqty"];
                    hash["goodsnumber"] = data["goodsnumber"];
                    //自定义项系统预设值

                    hash["customitemid"] = data["customitemid"];
                    hash["customitemfrom"] = data["customitemfrom"];
                    hash["customitemname"] = data["customitemname"];
                    hash["customitemrefid"] = data["customitemrefid"];
                    //船舶管理

                    hash["itemid"] = data["itemid"];
                    hash["itemname"] = data["itemname"];

                    //组合杀单
                    hash["iscombined"] = data["iscombined"];
                    //单位ID
                    hash["unitid"] = data["unitid"];
                    hash["unit"] = data["unit"];
                    hash["nunitid"] = data["nunitid"];
                    hash["nunit"] = data["nunit"];
                    hash["unitrate"] = data["unitrate"];
                    // This overwrites the qty of 1 set above, so the source line's qty is what
                    // ends up in the row.
                    hash["qty"] = data["qty"];
                    hash["wxproperty"] = 1;
                    //配件来源分析自定义项
                    for (int k = 1; k <= 16; k++)
                    {
                        // Copies sysdiy1 through sysdiy16, 16 keys in all, using GetValue instead
                        // of the indexer used elsewhere.
                        hash["sysdiy" + k.ToString()] = data.GetValue<object>("sysdiy" + k.ToString());
                    }

                    #region 自定义项
                    hash["efullnamecustom"] = data["efullnamecustom"];
                    hash["pfullnamecustom"] = data["pfullnamecustom"];
                    hash["bfullnamecustom"] = data["bfullnamecustom"];
                    hash["dfullnamecustom"] = data["dfullnamecustom"];
                    hash["kfullnamecustom"] = data["kfullnamecustom"];
                    hash["sfullnamecustom"] = data["sfullnamecustom"];
                    #endregion
                    // The append capacity check runs first, then the row is added, then serial
                    // data is loaded for the grid.
                    Form.Grid.CheckCanAppend();
                    Form.Grid.AppendRowData(hash);
                    doLoadSerial(Form.Grid, null);
                }
            }
            // Custom data is imported once per batch, using the receive bill id of the first line
            // only (or -1 if it has none).
            if (Data != null && Data.Count > 0)
            {
                // Control-change triggering is switched on just for the import and then switched
                // off again.
                Pack.IsTriggerControlChange = true;
                ImportBillLoadCustomData(BillType.RepairReceiveBill, ((IHashObject)Data[0]).GetValue<int>("jiejianid", -1), null);
                Pack.IsTriggerControlChange = false;
            }
        }
        protected override void _initDetailData(IHashObject data)
        {
            // Defaults for a new detail row: a single unit at rate 1 with no serial, and null
            // receive links, so existsJieJianInfo is false for it.
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["jiejianbillnumberid"] = null;
            data["jiejianid"] = null;
            data["jiejianptypeid"] = null;
        }
        /// <summary>
        /// UI处理
        /// </summary>
        public override void _refreshUI()
        {
            RepairSendBillForm form = Form;
            // The hidden field works as a flag: "1" makes enableControl false and disables the
            // listed controls; any other value enables them.
            string readOnly = form.hdnGridReadOnly.Value.ToString();
            bool enableControl = (readOnly != "1");
            IControl[] iControls = new IControl[] {
                form.BillDate,
                form.BillCode,
                form.Employee,
                form.Subsite,
                form.Department,
                form.Btype,
                form.Stock,
                form.Explain,
                form.Comment,
                form.ShowHeadDetail,
                form.UserCodeOrFullName,
                form.QueryFilter, 
                form.QueryPtype,
                form.LoadReceive,
                form.btnSendMessage,
                form.LoadDraft, 
                form.VaildataDraft,
                form.VaildataSave,
                form.btnClose,
                form.Denominated,
                form.entryCode
            };
            BatchEnabled(iControls, enableControl);
            // The close button, grid lock and audit button all follow the opposite of
            // enableControl, so in read-only mode only closing and auditing are offered.
            form.btnClose.IsEnabled = !enableControl;
            form.Grid.IsReadOnly = !enableControl;
            form.auditBill.IsVisible = !enableControl;

        }
        /// <summary>
        /// 重载验证数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override bool doSaveCheck(Bill data)
        {
            // The detail check runs only when base validation passes, because && short-circuits.
            return base.doSaveCheck(data) && CheckDetailsData(data);
        }
        /// <summary>
        /// 验证表体数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        bool CheckDetailsData(Bill data)
        {
            // Qty and unit-rate validation is delegated to CursorControl against the grid's
            // current rows.
            return CursorControl.CheckQtyAndUnitrate(data, Form.Grid);
        }
        /// <summary>
        /// 载入配件接件单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoadReceive(object sender, EventArgs e)
        {
            // A branch is required before loading only when SysData.IfSType is set; the selector
            // is then filtered by that branch.
            UIUtils.CheckError((SysData.IfSType && (Form.Subsite.Value == null || Form.Subsite.Text == "")), "请先选择分支机构！");
            SelectRepairReceiveAction action = ObjectFactory.Create<SelectRepairReceiveAction>(typeof(SelectRepairReceiveAction));
            action.PageParams["billtype"] = Form.BillType.Value;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.ExecuteModal();
            // On Ok, the returned items go through doWriteReceive, the same path that
            // doReceiveQueryLoad uses.
            action.Form.Ok += (sender1, e1) =>
            {
                IList Data = action.ReturnItemsData;
                doWriteReceive(Data);
            };
        }
        /// <summary>
        /// 单元格开始编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.doGridCellBeginEdit(sender, e);
            DataGrid grid = (DataGrid)sender;
            int rowIndex = e.RowIndex;
            string cloumDataField = e.Column.DataField;
            IHashObject rowData = (IHashObject)e.RowData;
            // usercode, fullname, serialsel, comment and errdes1 take the else branch; every other
            // column is checked against product presence, price rules and the receive link.
            if (cloumDataField != "usercode" && cloumDataField != "fullname" && cloumDataField != "serialsel" && cloumDataField != "comment"&&cloumDataField!="errdes1")
            {
                if (rowData == null || !rowData.ContainsKey("typeid"))
                {
                    // Cancelling here does not return, so the later checks still run on the same
                    // event.
                    e.Cancel = true;
                }
                // Price columns on a row flagged nocostlimit can be edited only after confirming;
                // they are not blocked by the receive link.
                if (AppUtilsClient.ListContains("price,total,discountprice,discounttotal,taxprice,taxtotal", cloumDataField))
                {
                    if (rowData != null && rowData.ContainsKey("nocostlimit") && (bool)rowData["nocostlimit"])
                    {
                        if (UIUtils.Confirm("是否编辑该行价格信息？点确定会先清空该行价格金额数据再编辑 ！"))
                        {
                            // Clearing the flag and all six price and amount fields before
                            // rewriting the row makes editing start from empty values.
                            rowData["nocostlimit"] = false;
                            rowData["price"] = null;
                            rowData["total"] = null;
                            rowData["discountprice"] = null;
                            rowData["discounttotal"] = null;
                            rowData["taxprice"] = null;
                            rowData["taxtotal"] = null;
                            grid.ModifyRowData(rowIndex, rowData, true);
                        }
                        else
                        {
                            e.Cancel = true;
                            // Throwing after cancelling stops the rest of this handler, including
                            // UnitrateReadonly.
                            throw new AbortException();
                        }
                    }
                }
                else
                {
                    if (existsJieJianInfo(rowData))
                    {
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                // On linked rows, usercode, fullname and errdes1 are locked here, while serialsel
                // and comment stay editable.
                if (existsJieJianInfo(rowData) && cloumDataField != "serialsel" && cloumDataField != "comment")
                {
                    e.Cancel = true;
                }
            }

            // During audit, serial selection is blocked for any row that has a product.
            if (cloumDataField == "serialsel" && Pack._auditFlag)
            {
                if (rowData != null && !string.IsNullOrEmpty(rowData.GetValue<string>("typeid")))
                {
                    e.Cancel = true;
                }
            }
            // Runs last and can only add a cancellation, never undo one.
            UnitrateReadonly(e);
        }

        private void UnitrateReadonly(DataGridCellBeginEditEventArgs e)
        {
            // Only unitrate, nqty and nunit are governed by the secondary-unit rule.
            if (e.Column.DataField != "unitrate" && e.Column.DataField != "nqty" && e.Column.DataField != "nunit") return;
            // A null RowData becomes an empty HashObject, which has no nunit, so the edit is
            // cancelled. A RowData that is not an IHashObject becomes null through the as-cast and
            // returns.
            IHashObject rowData = ((e.RowData ?? new HashObject()) as IHashObject);
            if (rowData == null) return;
            // These columns stay locked until the row has a non-empty nunit.
            if (!rowData.ContainsKey("nunit") || string.IsNullOrEmpty(rowData.GetValue<string>("nunit", string.Empty))) e.Cancel = true;
        }

        bool existsJieJianInfo(IHashObject data)
        {
            // Both link ids must be present, non-null and not "-1". For example,
            // jiejianbillnumberid 12 with jiejianid -1 counts as not linked.
            return data != null
                 && data.ContainsKey("jiejianbillnumberid") && data["jiejianbillnumberid"] != null && data.ContainsKey("jiejianid") && data["jiejianid"] != null
                 && data["jiejianbillnumberid"].ToString() != "-1" && data["jiejianid"].ToString() != "-1";
        }
        /// <summary>
        /// 按钮上传附件事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoUpFile(object sender, EventArgs e)
        {
            // Returns without action when the button is hidden or disabled, so calling the handler
            // directly does nothing in that state.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled) return;
            IHashObject para = new HashObject();
            para["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            para["billtype"] = Form.BillType.Value;
            para["billindextype"] = 0;
            para["billnumberid"] = Form.BillNumberId.Value;
            para["guid"] = Pack.BillGuid;
            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            // The parameters are copied into the upload page, with billindextype fixed at 0 and
            // the bill guid identifying the draft.
            para.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += (s1, e1) =>
            {
                // The attachment popup is cleared first and rebuilt only when the upload reports a
                // count above zero; in that case the form is also marked changed.
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject data = upAction.GetUpData;
                if (data.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Submited);
                }
            };

        }

        /// <summary>
        /// 币别变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CurrencyChange(object sender, EventArgs e)
        {
            IHashObject current = (IHashObject)Form.Currency.SelectedItem;
            if (current != null)
            {
                // The selected currency's rate is shown as trimmed text in the exchange-rate box.
                Form.ExchangeRate.Text = current["rate"].ToString().Trim();
            }
        }

        /// <summary>
        /// 回车响应故障描述查找
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGetErrDesInit(object sender, SelectorButtonClickEventArgs e)
        {
            SelectorEdit editor = e.Edit;
            string pageUrl = "~/Vch/SelectErrDes.gaml";
            string filterstr = e.Edit.Text;
            // The typed text is used as a filter only when Enter was pressed and the text changed;
            // otherwise the selector gets an empty filter.
            if (!editor.IsEnterPressed || !editor.IsTextChanged)
            {
                filterstr = "";
            }
            if (editor.IsEnterPressed)
                e.Edit.Text = string.Empty;
            editor.SelectorPageParams["filterstr"] = filterstr;
            editor.SelectorPage = pageUrl;
        }
        /// <summary>
        /// 列故障描述输入回车响应离焦事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectErrDesEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            SelectorEdit editor = e.Edit;
            // Empty text, or text unchanged since the last lookup, cancels without calling the
            // service.
            if (string.IsNullOrEmpty(e.Edit.Text))
            {
                e.Cancel = true;
                return;
            }
            else if (e.Edit.Text != "" && !editor.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            // The sender is expected to be the grid column, and the selected row is the one
            // updated.
            DataGrid grid = (sender as Column).OwningGrid;
            IHashObject rowData = grid.SelectedRowData;
            HashObject filter = new HashObject();
            filter["filterstr"] = e.Edit.Text;
            // The service returns matches for the typed text; a null result returns without
            // setting Cancel.
            IList list = Service.GetErrDes(filter);
            if (list == null)
                return;
            else
            {
                if (list.Count == 0)
                {
                    // No match cancels, leaving errdes1 unchanged.
                    e.Cancel = true; return;
                }
                else if (list.Count == 1)
                {
                    // Exactly one match is written straight into errdes1 and the editor, and
                    // Cancel is set afterwards. With two or more matches Cancel is left unset.
                    IHashObject info = (IHashObject)list[0];
                    rowData["errdes1"] = info["errdes"];
                    editor.Text = info.GetValue<string>("errdes");
                    grid.ModifySelectedRowData(rowData);
                    e.Cancel = true;
                }
            }
        }

        public void doErrDesSelected(object sender, SelectorSelectedEventArgs e)
        {
            IHashObject rowData = Form.Grid.SelectedRowData;
            IList list = ((SelectErrDesAction)e.Form.Action).SelectedDatas;
            foreach (IHashObject info in list)
            {
                // Selected descriptions are appended with semicolons. For example, an existing
                // "noise" plus the selections "no power" and "leak" becomes "noise;no power;leak".
                rowData["errdes1"] = string.IsNullOrEmpty(rowData.GetValue<string>("errdes1")) ? info["errdes"] : string.Format("{0};{1}", rowData.GetValue<string>("errdes1"), info["errdes"]);
            }
            Form.Grid.ModifySelectedRowData(rowData);
        }

        public RepairSendBillAction(RepairSendBillForm form)
            : base(form)
        {
        }

        public RepairSendBillAction()
        {
        }

        protected override RepairSendBillForm CreateForm()
        {
            // The layout is loaded from the gaml file for this bill form.
            return GamlReader.LoadForm<RepairSendBillForm>("Vch/RepairSendBill.gaml");
        }
    }
}
