/*
 * Drives the repair pick-up bill form, which is built on the shared goods-bill action. Rows are
 * imported from repair receive bills: doLoadReceive opens a selector, and on Ok the picked items
 * go to doWriteReceive, which doReceiveQueryLoad can also call with rows preset in _selectedData.
 * doWriteReceive first checks via IsAllowReference that all rows share one settlement unit, then
 * fills the header from the first row and appends one grid line per receive item not already
 * present. When the page parameter isini is "1", the form switches to the opening-balance variant,
 * and _refreshUI reapplies that switch on every refresh. Saving requires a valid alert-day range
 * and a quantity of at most 1 per line.
 */
using CarpaClient;
using CarpaClient.QP.Vch;
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using SelneFen.Common;
using CarpaClient.Common;
using CarpaClient.Plug;
using SelneFen.QP.Vch;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using System.Collections;
using System.Windows;
using System.Collections.Generic;
using CarpaClient.Vch;

namespace SelneFen.Vch
{
    /// <summary>
    /// Binds the shared goods-bill action to this form and service proxy type; everything not
    /// overridden here comes from the base class.
    /// </summary>
    [CommonAttribute.ExtendMap]
    public class RepairGetBackBillAction : GoodsBillAction<RepairGetBackBillForm, RepairGetBackBillServiceProxy>
    {
        #region 构造函数
        public RepairGetBackBillAction(RepairGetBackBillForm form)
            : base(form)
        {
        }

        public RepairGetBackBillAction()
            : base()
        {
        }

        #endregion
        #region 创建网格表单实例
        protected override RepairGetBackBillForm CreateForm()
        {
            // The layout is read from the gaml path given here, so the form's control and column
            // names below must exist in that file.
            return GamlReader.LoadForm<RepairGetBackBillForm>("Vch/RepairGetBackBill.gaml");
        }
        #endregion
        #region 初始化方法
        public override void Initialize()
        {
            // The (bool) cast needs SetVisible.Value to hold a boolean; a null or other type
            // throws here.
            base.Initialize();
            //在初始化灵活列显示相应自定义列   需要调用此方法
            doHiddenColumn((bool)Form.SetVisible.Value);
            // A bill that already has a counterparty keeps it fixed, and the branch is fixed as
            // well only when SysData.IfSType is on.
            if (!string.IsNullOrEmpty(Convert.ToString((object)Form.Btype.Value)))
                Form.Btype.IsReadOnly = true;
            if (!string.IsNullOrEmpty(Convert.ToString((object)Form.Btype.Value)) && SysData.IfSType)
                Form.Subsite.IsReadOnly = true;
        }
        #endregion

        #region 初始化behaviour栏
        /// <summary>
        /// 转换成期初维修取件单
        /// </summary>
        protected override void InitlizeIniBill()
        {
            // Only the exact string "1" turns on the opening-balance variant; a missing key or any
            // other value leaves the ordinary bill as it is.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                base.InitlizeIniBill();
                // The ?? fallback gives a detached button when the form has no LoadReceive
                // control, so the hide call below never hits null.
                Button LoadReceive = Form.FindControl<Button>("LoadReceive") ?? new Button();
                LoadReceive.IsVisible = false;
                Form.Title = "期初维修取件单";
                Pack.lblTitle.Text = "期初维修取件单";
                Form.SetVisible.IsVisible = false;
                Form.Import.IsVisible = Form.Import.IsVisible && CarpaClient.Limit.LIMIT_INI_BILLS_IMPORT;
                // The as-cast expects a goodsnumber column of type XWSelectorColumn, because the
                // next line uses it without a null check; opening-balance bills allow typing goods
                // numbers by hand.
                XWSelectorColumn goodsNumber = Form.Grid.FindColumn("goodsnumber") as XWSelectorColumn;
                goodsNumber.AllowHandInput = true;
                Form.Import.IsVisible = false;
            }
        }
        #endregion

        #region 从接件单调入
        /// <summary>
        /// Does nothing while _selectedData is null; otherwise the preset rows go through the same
        /// import path as the selector dialog.
        /// </summary>
        public void doReceiveQueryLoad(object sender, EventArgs e)
        {
            IList selectedData = _selectedData;
            if (selectedData != null)
            {
                doWriteReceive(selectedData);
            }
        }

        /// <summary>
        /// Holds the receive rows that doReceiveQueryLoad imports; it must be assigned through
        /// _selectedData before that handler runs.
        /// </summary>
        private IList mSelectedData;

        public IList _selectedData
        {
            get { return mSelectedData; }
            set { mSelectedData = value; }
        }

        /// <summary>
        /// Defaults for each new detail line: single unit with rate 1, no serial, no receive link,
        /// and quantity 1, which matches the one-per-line rule that CheckDetailsData enforces.
        /// </summary>
        protected override void _initDetailData(IHashObject data)
        {
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["jiejianbillnumberid"] = null;
            data["jiejianid"] = null;
            data["jiejianptypeid"] = null;
            data["qty"] = 1;
        }
        #endregion

        #region _refreshUI
        public override void _refreshUI()
        {
            RepairGetBackBillForm form = this.Form;
            // A hdnGridReadOnly value of "1" marks a non-draft bill; any other value counts as
            // draft. A null Value throws on ToString.
            string hdnGridReadOnlyValue = ((object)form.hdnGridReadOnly.Value).ToString();
            bool isStateDraft = hdnGridReadOnlyValue != "1";

            var c = new IControl[] {
                form.BillDate, 
                form.BillCode, 
                form.Employee, 
                form.Subsite, 
                form.Department,  
                form.Btype,        
                form.Stock, 
                form.Explain, 
                form.Comment, 
                form.LinkMan,form.LinkTel,form.LinkAddr,
                form.ShowHeadDetail,
                form.Atype,
                form.Preference,form.TotalInmoney,form.LoadReceive,
                form.btnSendMessage,
                form.LoadDraft, 
                form.VaildataDraft, 
                form.VaildataSave, 
                form.btnClose,
                form.Denominated,
                form.NCompleteTotal,form.Atypeid1CanSelect,
                form.AlertDay               
            };
            // BatchEnabled also switches btnClose, so the next line must come after it: close ends
            // up enabled only when the bill is not a draft.
            BatchEnabled(c, isStateDraft);
            form.btnClose.IsEnabled = !isStateDraft;
            this.Form.Grid.IsReadOnly = !isStateDraft;
            form.Btype.IsReadOnly = !isStateDraft;
            form.Subsite.IsReadOnly = !isStateDraft;
            form.auditBill.IsVisible = !isStateDraft;
            // Reapplies the opening-balance changes after each refresh; they take effect only when
            // isini is "1".
            this.InitlizeIniBill();
        }

        public override void _doRefresh()
        {
            // Unlocks counterparty and branch, undoing the locks set by Initialize and
            // doWriteReceive.
            this.Form.Btype.IsReadOnly = false;
            this.Form.Subsite.IsReadOnly = false;
        }
        #endregion

        #region 保存额外检查
        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            // The range applies only when AlertDay has text. For example, 9999 or -1 fails, while
            // 0 through 9998 pass. On failure, focus moves to the field and save stops before the
            // base checks run.
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(Form.AlertDay.Text) && (data.alertday >= 9999 || data.alertday < 0),
                              "收付款期限不能大于等于9999,且不能小于0！"))
            {
                Pack.AlertDay.Focus();
                return false;
            }
            // Short-circuit order: the per-line checks run only after the base checks pass.
            return base.doSaveCheck(data) && CheckDetailsData(data);
        }

        private bool CheckDetailsData(CarpaClient.Vch.Bill data)
        {
            IList Data = Form.Grid.SaveData();
            foreach (IHashObject chevkData in Data)
            {
                //维修单据检查数量单位
                if (chevkData.GetValue<int>("qty", 1) > 1)
                {
                    UIUtils.CheckAlert(true, string.Format("每行商品的数量只能为1，第{0}行商品数量不为1，请调整！", chevkData.GetValue<int>("__rowIndex", 0) + 1));
                    return false;
                }

            }
            // The remaining quantity and unit-rate checks are delegated with both the bill and the
            // grid.
            return CursorControl.CheckQtyAndUnitrate(data, this.Form.Grid);
        }

        #endregion

        #region 商品详情
        public void doShowOutPtypeDetail(object sender, EventArgs e)
        {
            // Returns silently unless the detail button is visible and enabled and the assistant
            // panel is shown.
            if (!Form.OutPtypeDetail.IsVisible || !Form.OutPtypeDetail.IsEnabled ||
                !Form.BillAssistant.IsVisible)
                return;
            IHashObject main = Form.SaveData();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(RepairShowOutPtypeDetailAction));
            IList details = Form.Grid.SaveData();
            // The header and the current grid lines travel together as the modal's page
            // parameters.
            main["details"] = details;
            if (main == null || details.Count == 0)
            { UIUtils.CheckError(true, "没有取件商品明细，不能查看商品详情！"); }
            action.PageParams = main;
            action.ExecuteModal();
        }

        #endregion

        #region 调入接件单
        /// <summary>
        /// The counterparty must be chosen first, and a branch too when IfSType is on. The selector
        /// is filtered to that counterparty and branch, with repairstate "2".
        /// </summary>
        public void doLoadReceive(object sender, EventArgs e)
        {
            if (Form.Btype.Value == null || Form.Btype.Text == "")
            {
                UIUtils.CheckError(true, "请先选择往来单位！");
            }
            // Because && short-circuits, Subsite.Value is read only when IfSType is on.
            UIUtils.CheckError(SysData.IfSType && Form.Subsite.Value.ToString() == "", "请先选择分支机构！");
            var action = ObjectFactory.Create<SelectRepairReceiveAction>(typeof(SelectRepairReceiveAction));
            action.PageParams["billtype"] = Form.BillType.Value;
            action.PageParams["dealbtypeid"] = Form.Btype.Value;
            action.PageParams["dealbname"] = Form.Btype.Text;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["sfullname"] = Form.Subsite.Text;
            action.PageParams["repairstate"] = "2";
            action.ExecuteModal();
            // The items picked in the dialog (ReturnItemsData) go straight into doWriteReceive.
            action.Form.Ok += (sender1, e1) =>
            {
                IList Data = action.ReturnItemsData;
                doWriteReceive(Data);
            };
        }
        #endregion
        #region 选择前置
        public override void doGridCellBeginEdit(object sender, Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs e)
        {
            base.doGridCellBeginEdit(sender, e);

            currentGrid = (DataGrid)sender;
            int rowIndex = e.RowIndex;
            string column = e.Column.DataField;
            // True only when isini is exactly "1".
            bool isini = PageParams.GetValue<string>("isini") == "1" ? true : false;
            // Both column branches apply the same rule: a row that already has a typeid can be
            // edited, and a row without one (or a null row) is cancelled, except on
            // opening-balance bills.
            if (column != "usercode" && column != "fullname" && column != "serialsel")
            {
                IHashObject rowData = (IHashObject)e.RowData;
                if (rowData == null || !rowData.ContainsKey("typeid"))
                {
                    if (!isini)
                    { e.Cancel = true; }
                }
                else
                { return; }

            }
            else
            {
                IHashObject rowData = (IHashObject)e.RowData;
                if (rowData == null || !rowData.ContainsKey("typeid"))
                {
                    if (!isini)
                    { e.Cancel = true; }
                }
                else
                { return; }
            }
        }
        #endregion
        #region 从接件单调入数据

        private void doWriteReceive(IList Data)
        {
            // Validation runs before any form field is changed.
            IsAllowReference(Data);
            Form.Btype.IsReadOnly = true;
            Form.Subsite.IsReadOnly = true;
            // With an empty list, first stays an empty object, so the header is taken from no row.
            IHashObject first = new HashObject();
            if (Data != null && Data.Count > 0)
            {
                first = (IHashObject)Data[0];
            }
            Form.Btype.Value = first["dealbtypeid"];
            Form.Btype.Text = first["dealbname"].ToString();
            // The header is rebuilt from a copy of the current form data, with counterparty,
            // settlement unit, branch and account replaced by the first receive row's values.
            IHashObject main = Form.SaveData().Clone();
            main["dealbtypeid"] = first["dealbtypeid"];
            main["dealbname"] = first["dealbname"];
            main["btypeid"] = first["btypeid1"];
            main["bfullname"] = first["btypename"];
            main["stypeid"] = first["stypeid"];
            main["sfullname"] = first["sfullname"];
            main["atypeid1"] = first.GetValue<string>("atypeid1");
            main["atypeid1name"] = first.GetValue<string>("atypeid1name");
            // When the receive row's branch differs from the form's branch, the service returns a
            // replacement header before it is bound.
            if (Convert.ToString(Form.Subsite.Value) != first.GetValue<string>("stypeid", ""))
            {
                main = Service.LoadReceiveReGetBillCode(main);
            }
            Form.DataSource = main;
            // The change-trigger flag is raised only while the receive bill's custom data is
            // loaded, and lowered right after.
            Pack.IsTriggerControlChange = true;
            ImportBillLoadCustomData(BillType.REPAIRRECEIVE, first.GetValue<int>("jiejianid", -1), null);
            Pack.IsTriggerControlChange = false;
            // Existing lines are read once, before any appending. Receive lines are matched
            // against them by jiejianid, so duplicates inside the same import batch are not caught
            // here. Each match alerts and skips that row, and the other rows still import.
            IList pickData = Form.Grid.SaveData();
            for (int i = 0; i < Data.Count; i++)
            {
                bool flag = true;
                IHashObject row = (IHashObject)Data[i];
                if (pickData != null)
                {
                    for (int j = 0, len = pickData.Count; j < len; j++)
                    {
                        if (row["id"].ToString() == ((IHashObject)pickData[j]).GetValue<string>("jiejianid"))
                        {
                            UIUtils.CheckAlert(true, string.Format("接件单【{0}】的接件商品【{1}】已经调入！", row["jiejiancode"], row["fullname"]));
                            flag = false;
                        }
                    }
                }
                if (flag)
                {
                    IHashObject val = new HashObject();
                    // A receive line with a replacement product (sdptypeid set) and state "4"
                    // takes its goods fields from the sd-prefixed columns; otherwise it takes the
                    // original goods fields.
                    if (!string.IsNullOrEmpty(row.GetValue<string>("sdptypeid")) && row["state"].ToString() == "4")
                    {
                        // Keeps the segment after the first 'я' separator, so a non-empty sdserial
                        // must contain that separator.
                        val["serial"] = string.IsNullOrEmpty(row.GetValue<string>("sdserial")) ? "" : row["sdserial"].ToString().Split('я')[1];
                        val["typeid"] = row["sdptypeid"];
                        val["usercode"] = row["sdusercode"];
                        val["fullname"] = row["sdfullname"];
                        val["unit"] = row["sdunit"];
                        val["entrycode"] = row["sdentrycode"];
                        val["standard"] = row["sdstandard"];
                        val["type"] = row["sdtype"];
                        val["area"] = row["sdarea"];
                        val["ifserial"] = row["sdifserial"];
                        val["serialcount"] = row["sdserialcount"];
                        val["nunitid"] = row["sdnunitid"];
                        val["nunit"] = row["sdnunit"];
                        val["unitrate"] = row["sdunitrate"];
                        val["nqty"] = row["sdnqty"];
                        val["ifusegoodsnum"] = row["sdifusegoodsnum"];
                        val["customitemid"] = row["sdcustomitemid"];
                        val["customitemfrom"] = row["sdcustomitemfrom"];
                        val["customitemname"] = row["sdcustomitemname"];
                        val["customitemrefid"] = row["sdcustomitemrefid"];
                        val["unitid"] = row["sdunitid"];
                        val["unit"] = row["sdunit"];
                        // Goods number and item are carried over only when sameback is "1";
                        // otherwise they are cleared to "".
                        val["goodsnumber"] = row.GetValue<string>("sameback") == "1" ? row["goodsnumber"] : "";
                        val["itemid"] = row.GetValue<string>("sameback") == "1" ? row["itemid"] : "";
                        val["itemname"] = row.GetValue<string>("sameback") == "1" ? row["itemname"] : "";
                        val["iscombined"] = (row.GetValue<string>("iscombined"));
                    }
                    else
                    {
                        val["serial"] = row["serial"];
                        val["typeid"] = row["typeid"];
                        val["usercode"] = row["usercode"];
                        val["fullname"] = row["fullname"];
                        val["unit"] = row["unit"];
                        val["entrycode"] = row["entrycode"];
                        val["standard"] = row["standard"];
                        val["type"] = row["type"];
                        val["area"] = row["area"];
                        val["ifserial"] = row["ifserial"];
                        val["serialcount"] = row["serialcount"];
                        val["nunitid"] = row["nunitid"];
                        val["nunit"] = row["nunit"];
                        val["unitrate"] = row["unitrate"];
                        val["nqty"] = row["nqty"];
                        val["ifusegoodsnum"] = row["ifusegoodsnum"];
                        val["customitemid"] = row["customitemid"];
                        val["customitemfrom"] = row["customitemfrom"];
                        val["customitemname"] = row["customitemname"];
                        val["customitemrefid"] = row["customitemrefid"];
                        val["goodsnumber"] = row["goodsnumber"];
                        val["itemid"] = row["itemid"];
                        val["itemname"] = row["itemname"];
                        val["iscombined"] = row["iscombined"];
                        val["unitid"] = row["unitid"];
                        val["unit"] = row["unit"];
                    }
                    IHashObject TypeData = XWClientBaseInfoCache.GetRowData("ptype", val.GetValue<string>("typeid", String.Empty));
                    // The link fields always come from the original receive line, whichever branch
                    // filled the goods. jiejianbillnumberid holds the receive bill id and
                    // jiejianid holds the line id that the duplicate check compares.
                    val["jiejiancode"] = row["jiejiancode"];
                    val["jiejianbillnumberid"] = row["jiejianid"];
                    val["jiejianid"] = row["id"];
                    val["jiejianserial"] = row["serial"];
                    val["jiejianptypeid"] = row["typeid"];
                    val["jiejianusercode"] = row["usercode"];
                    val["jiejianfullname"] = row["fullname"];
                    val["jiejianbuydate"] = row["buydate"];
                    val["jiejianerrdes"] = row["errdes"];
                    val["jiejianrepairmode"] = row["repairmode"];
                    val["jiejianstate"] = row["state"];
                    val["wxtotal"] = row["total"];
                    val["qty"] = row["qty"];
                    val["ktypeid"] = row["ktypeid"];
                    // wxtotal defaults to the row's total and is replaced when the row has its own
                    // non-null wxtotal.
                    if (row.ContainsKey("wxtotal") && row["wxtotal"] != null)
                    {
                        val["wxtotal"] = row["wxtotal"];
                    }
                    // Copies the custom fields sysdiy1 through sysdiy16 one to one.
                    for (int j = 1; j <= 16; j++)
                    {
                        val["sysdiy" + j.ToString()] = row.GetValue<object>("sysdiy" + j.ToString());
                    }
                    val["efullnamecustom"] = row["efullnamecustom"];
                    val["pfullnamecustom"] = row["pfullnamecustom"];
                    val["bfullnamecustom"] = row["bfullnamecustom"];
                    val["dfullnamecustom"] = row["dfullnamecustom"];
                    val["kfullnamecustom"] = row["kfullnamecustom"];
                    val["sfullnamecustom"] = row["sfullnamecustom"];

                    Form.Grid.CheckCanAppend();
                    Form.Grid.AppendRowData(val);
                    // Contact details are filled from the first imported row that has any of them,
                    // and only while all three form fields are empty, so later rows never
                    // overwrite them.
                    if (string.IsNullOrEmpty(Convert.ToString(Form.LinkMan.Value)) &&
                        string.IsNullOrEmpty(Convert.ToString(Form.LinkTel.Value)) &&
                        string.IsNullOrEmpty(Convert.ToString(Form.LinkAddr.Value)))
                    {
                        if (!string.IsNullOrEmpty(row.GetValue<string>("linkman")) || !string.IsNullOrEmpty(row.GetValue<string>("linktel")) || !string.IsNullOrEmpty(row.GetValue<string>("linkaddr")))
                        {
                            Form.LinkMan.Value = row["linkman"];
                            Form.LinkTel.Value = row["linktel"];
                            Form.LinkAddr.Value = row["linkaddr"];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 所调入的多个接件单限制是否能一起调入到一张取件单上
        /// </summary>
        /// <param name="Data"></param>
        private void IsAllowReference(IList Data)
        {
            // Every pair of incoming rows must share btypeid1. For example, rows A, A, B fail at
            // the pair (0, 2). When the grid already has lines and Denominated is set, each row
            // must also match Denominated.
            IList pickData = Form.Grid.SaveData();
            for (int i = 0; i < Data.Count; i++)
            {
                IHashObject row = (IHashObject)Data[i];
                for (int j = i + 1; j < Data.Count; j++)
                {
                    IHashObject next = (IHashObject)Data[j];
                    if (row.GetValue<string>("btypeid1") != next.GetValue<string>("btypeid1"))
                        UIUtils.CheckError(true, string.Format("所调入的接件单的结算单位不同，不能调入！", new object[] { }));
                }
                if (pickData != null && pickData.Count != 0 && Form.Denominated.Value != null)
                {
                    if (row.GetValue<string>("btypeid1") != Form.Denominated.Value.ToString())
                        UIUtils.CheckError(true, string.Format("所调入的接件单与已调入的接件单的结算单位不同，不能调入！", new object[] { }));
                }
            }
        }
        #endregion


        #region 商品编号更新格子数据
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // After the base fills the goods fields, the receive link is copied back so that
            // changing a line's product keeps its link to the receive line.
            base._doPtypeSelectorFillData(rowData, selectedData);
            this._doFillJieJianData((XWGrid)Form.Grid, rowData);
        }


        private void _doFillJieJianData(Galbenia.Windows.Controls.XWGrid grid, IHashObject rowData)
        {
            // Takes the link values from the grid's selected row, which is assumed to be the row
            // being filled; with no selection the base values stay as they are.
            IHashObject selectedRow = ((DataGrid)grid).SelectedRowData;
            if (selectedRow == null || selectedRow.Count == 0)
                return;
            rowData["jiejiancode"] = selectedRow.GetValue<string>("jiejiancode");
            rowData["jiejianbillnumberid"] = selectedRow.GetValue<string>("jiejianbillnumberid");
            rowData["jiejianid"] = selectedRow.GetValue<string>("jiejianid");
            rowData["jiejianserial"] = selectedRow.GetValue<string>("jiejianserial");
            rowData["jiejianptypeid"] = selectedRow.GetValue<string>("jiejianptypeid");
            rowData["jiejianusercode"] = selectedRow.GetValue<string>("jiejianusercode");
            rowData["jiejianfullname"] = selectedRow.GetValue<string>("jiejianfullname");
            rowData["jiejianbuydate"] = selectedRow.GetValue<string>("jiejianbuydate");
            rowData["jiejianerrdes"] = selectedRow.GetValue<string>("jiejianerrdes");
            rowData["jiejianrepairmode"] = selectedRow.GetValue<string>("jiejianrepairmode");
            rowData["jiejianstate"] = selectedRow.GetValue<string>("jiejianstate");
            rowData["wxtotal"] = selectedRow.GetValue<decimal>("wxtotal");
        }
        #endregion

        #region 附件
        public void DoUpFile(object sender, EventArgs e)
        {
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible) return;
            IHashObject main = new HashObject();
            // The attachment dialog gets the bill's read-only flag, type, number and guid, with
            // index type 0.
            main["readonly"] = this.Form.hdnGridReadOnly.Value.ToString();
            main["billtype"] = Form.BillType.Value;
            main["billindextype"] = 0;
            main["billnumberid"] = Form.BillNumberId.Value;
            main["guid"] = this.Pack.BillGuid;
            QP_BillUpFileAction upAction = ObjectFactory.Create<CarpaClient.QP.Vch.QP_BillUpFileAction>(typeof(CarpaClient.QP.Vch.QP_BillUpFileAction));
            main.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // After Ok, the attachment popup is cleared. Only when at least one file was uploaded
            // is the form marked changed and the popup rebuilt in saved state.
            upAction.Form.Ok += (sender1, e1) =>
            {
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);

                IHashObject getUpData = upAction.GetUpData;
                //当有附件上传成功时，修改单据的附件数量，并且弹出附件显示
                if (getUpData.GetValue<int>("count", 0) > 0)
                {
                    this.doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, BillState.SAVED);
                }
            };
        }
        #endregion

        #region 币种改变
        public void CurrencyChange(object sender, EventArgs e)
        {
            // With no selected currency, the exchange rate is left as it is; otherwise the
            // selected currency's rate is used, trimmed.
            IHashObject data = (IHashObject)Form.Currency.SelectedItem;
            if (data != null)
            {
                Form.ExchangeRate.Text = data["rate"].ToString().Trim();
            }
        }
        #endregion

        #region 导入
        public void ImportData(object sender, EventArgs e)
        {
            // Import is refused for an account that is not activated. The task is registered under
            // the current user ID, and its template configuration is then sent for that task id.
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");

            Carpa.Collections.IHashObject param = new Carpa.Collections.HashObject();
            param.Add("UserID", UserInfo.UserID);

            string taskid = CarpaClient.ImportOCX.ImportUtils.Add(param);

            CarpaClient.ImportOCX.ImportUtils.SendConfigData("期初维修取件单导入模板.xml", taskid);
        }
        #endregion

        internal void doVipCardInput(object sender, EventArgs e)
        {
            // int.Parse needs the currency value to be a numeric string; null or other text
            // throws.
            int id = int.Parse(Form.Currency.Value.ToString());

            IHashObject result = new SaleBillServiceProxy().CheckIsSysCID(id);
            // A count of "0" means the currency is not the system base currency, so VIP card input
            // stops before the base handler runs.
            UIUtils.CheckError(result["count"].ToString() == "0", "币种必须为系统本位币！");

            base.doVipCardInput(sender, e);

        }

        public override void QueryPtypeVipDiscountPrice(IList bill, string vipCountType, decimal CardTypeDiscount, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // Routed through this bill's own service; the prices arrive later through onSuccess.
            Service.QueryPtypeVipDiscountPrice(bill, vipCountType, CardTypeDiscount, onSuccess);
        }
    }
}
