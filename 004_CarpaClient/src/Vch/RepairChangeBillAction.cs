/*
 * Runs a goods bill form that swaps returned units: it loads the form layout, locks or unlocks
 * header fields, checks data before saving, and pulls receive records (the jiejian data) into the
 * detail grid. The main import path is doLoadReceive or doReceiveQueryLoad, then doWriteReceive,
 * which first runs IsAllowReference, then rebuilds the header from the first record and appends
 * one grid row per record. The Btype and Subsite read-only flags are shared state: Initialize and
 * doWriteReceive set them and _doRefresh clears them. The page parameter isini switches on
 * opening-balance mode, which InitlizeIniBill and doGridCellBeginEdit both check.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CommonAttribute;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;
using CarpaClient.ImportOCX;
using CarpaServer.Vch.Proxy;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Report;
using CarpaClient.QP.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Binds the exchange bill form to its service proxy through the generic GoodsBillAction base,
    /// which supplies Form, Pack, Service and the shared bill behaviour this class overrides.
    /// </summary>
    [ExtendMap]
    public class RepairChangeBillAction : GoodsBillAction<RepairChangeBillForm, RepairChangeBillServiceProxy>
    {
        /// <summary>
        /// Wraps an existing form instance and leaves all setup to the base constructor.
        /// </summary>
        public RepairChangeBillAction(RepairChangeBillForm form)
            : base(form)
        {
        }

        /// <summary>
        /// Parameterless constructor, used when no form is passed in. CreateForm then supplies the
        /// form from its layout file.
        /// </summary>
        public RepairChangeBillAction()
        {
        }

        /// <summary>
        /// Builds the form from its GAML layout instead of from code, so control names used below
        /// such as LoadReceive must exist in that layout.
        /// </summary>
        protected override RepairChangeBillForm CreateForm()
        {
            return GamlReader.LoadForm<RepairChangeBillForm>("Vch/RepairChangeBill.gaml");
        }

        public override void Initialize()
        {
            // Runs base setup first, because the lines below read Form values that are only filled
            // in after it.
            base.Initialize();

            // Shows or hides the whole-unit serial, model and code columns according to the form's
            // SetVisible flag. The cast to bool assumes that value is never null.
            doHiddenColumn((bool)Form.SetVisible.Value); //【显示整机串号】【显示整机型号】【显示整机编码】
            // A bill that already has a counterparty, such as one reopened or carried over, keeps
            // that counterparty fixed.
            if (!string.IsNullOrEmpty(Convert.ToString(Form.Btype.Value))) Form.Btype.IsReadOnly = true;
            // When SysData.IfSType is set and a counterparty is present, the branch field is
            // locked as well.
            if (!string.IsNullOrEmpty(Convert.ToString(Form.Btype.Value)) && SysData.IfSType) Form.Subsite.IsReadOnly = true;
        }

        /// <summary>
        /// 初始化期初单据的信息
        /// </summary>
        protected override void InitlizeIniBill()
        {
            // Does nothing unless the page parameter isini is exactly the string "1". A missing
            // key or any other value leaves normal mode in place.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<String>("isini") == "1")
            {
                base.InitlizeIniBill();
                // If the layout has no LoadReceive button, the fallback Button lets the hide below
                // run without a null reference. Opening bills cannot import receive records.
                Button btnR = Form.FindControl<Button>("LoadReceive") ?? new Button();
                btnR.IsVisible = false;

                // Sets both the window title and the pack label so the opening-balance title shows
                // in both places.
                Form.Title = "期初整机更换单";
                Pack.lblTitle.Text = "期初整机更换单";
                Form.SetVisible.IsVisible = false;
                // Import is shown only if it was already visible and the user holds the
                // opening-bill import right. The next lines may still change its state.
                Form.Import.IsVisible = Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;
                ((XWSelectorColumn)Form.Grid.FindColumn("goodsnumber")).AllowHandInput = true;
                // The final visibility comes from this line, so Import stays hidden in opening
                // mode whatever the line above computed.
                Form.Import.IsVisible = false;
            }
        }
        /// <summary>
        /// 从接件单调入的数据
        /// </summary>
        public void doReceiveQueryLoad(object sender, EventArgs e)
        {
            // Handler that imports records placed in _selectedData by other code. If nothing was
            // set, it does nothing.
            if (_selectedData != null)
            {
                doWriteReceive(_selectedData);
            }
        }

        /// <summary>
        /// Receive records handed in from outside the selector dialog. doReceiveQueryLoad reads it
        /// and passes it to doWriteReceive unchanged.
        /// </summary>
        public IList _selectedData { get; set; }
        /// <summary>
        /// Default values for a new detail row. qty starts at 1 to match CheckDetailsData, which
        /// rejects any other quantity.
        /// </summary>
        protected override void _initDetailData(IHashObject data)
        {
            data["qty"] = 1;
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["inputcostprice"] = 0;//录入含税单价
            // Default whole-unit amount for a new row.
            data["goodsnumberprice"] = -1; //整机金额
            data["handzerocost"] = 0;//【串号零成本】
            // The three receive link ids start as null, so a row typed in by hand is not tied to
            // any receive record.
            data["jiejianbillnumberid"] = null;//接件单Id;
            data["jiejianid"] = null;//接件商品Id;
            data["jiejianptypeid"] = null;//接件商品类别Id;
        }


        public override void _refreshUI()
        {
            // hdnGridReadOnly uses the string "1" for read-only. Any other value, including an
            // empty string, leaves the form editable.
            RepairChangeBillForm form = Form;
            string read = form.hdnGridReadOnly.Value.ToString();
            bool enabled = read != "1";
            IControl[] controls = 
            {
                form.BillDate,
                form.BillCode,
                form.Employee,
                form.Subsite,
                form.Department,
                form.Btype,
                form.Stock,
                form.Explain,
                form.Comment,
                form.LinkMan,
                form.LinkTel,
                form.LinkAddr,
                form.ShowHeadDetail,
                form.Atype,
                form.Preference,
                form.TotalInmoney,
                form.LoadReceive,
                form.btnSendMessage,
                form.LoadDraft, 
                form.VaildataDraft,
                form.VaildataSave,
                form.btnClose,
                form.Denominated,
                form.NCompleteTotal,
                form.Atypeid1CanSelect,
                form.AlertDay
            };

            // Turns every header control in the list on or off at once. btnClose is then set to
            // the opposite state, so in read-only mode Close is the only one of these controls
            // left usable.
            BatchEnabled(controls, enabled);
            form.btnClose.IsEnabled = !enabled;
            // In read-only mode the grid is locked and the audit button is shown.
            Form.Grid.IsReadOnly = !enabled;
            form.auditBill.IsVisible = !enabled;
            // Reapplies the opening-balance settings after the refresh. Without this, the refresh
            // could bring back controls that opening mode hides, such as LoadReceive.
            InitlizeIniBill();
        }
        public override void _doRefresh()
        {
            // Reverses the locks set by Initialize and doWriteReceive, so a new bill can pick its
            // counterparty and branch again.
            Form.Btype.IsReadOnly = false;
            Form.Subsite.IsReadOnly = false;
        }

        protected override bool doSaveCheck(Bill data)
        {
            // The due-days limit is checked only when the AlertDay box has text. For example, 9999
            // and -1 fail, and 0 and 30 pass.
            if (UIUtils.CheckAlert(!(string.IsNullOrEmpty(Form.AlertDay.Text))
                                    && (data.alertday >= 9999 || data.alertday < 0), "收付款期限不能大于等于9999,且不能小于0！"))
            {
                // Moves focus to the field that failed so the user can correct it.
                Pack.AlertDay.Focus();
                return false;
            }
            // The && operator stops early: detail rows are checked only if the base checks pass.
            return base.doSaveCheck(data) && CheckDetailsData(data); ;
        }


        /// <summary>
        /// 检查明细表
        /// </summary>
        /// <returns></returns>
        private bool CheckDetailsData(Bill data)
        {
            // Goes through the rows in order and stops at the first bad row, moving focus to its
            // failing column.
            for (Int32 iLoop = 0; iLoop < data.details.Count; iLoop++)
            {
                BillDetail rule = data.details[iLoop];

                // __rowIndex starts at 0, so +1 gives the row number the user sees in the message.
                string ReptQty = string.Format("第{0}行商品数量必须为1！", rule.__rowIndex + 1);
                // Raises the alert when qty is null, zero, or any value other than 1. For example,
                // qty 2 makes the inner test false, so the negated condition is true and the alert
                // fires.
                if (UIUtils.CheckAlert(!(!AppUtils.IsNullOrZero(rule.qty) && (rule.qty == 1 && rule.qty.HasValue))
                                        , ReptQty))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, rule.__rowIndex);
                // Second check on the same row: a failed unit-rate check puts focus on the
                // Unitrate column.
                if (ClientBillUtils.CheckGridNunitRate(rule))
                    return CursorControl.FocusColumn(Form.Grid, GridColumnName.Unitrate, rule.__rowIndex);
            }
            // Reached only when every row passes both checks, or when there are no detail rows.
            return true;
        }

        /// <summary>
        /// 以往单据商品获取
        /// </summary>
        public void doLoadReceive(object sender, EventArgs e)
        {
            // A counterparty must be chosen before receive records can be picked, because the
            // selector is filtered by it.
            if (Form.Btype.Value == null || Form.Btype.Text == "")
            {
                UIUtils.CheckError(true, "请先选择往来单位！");
            }
            // When SysData.IfSType is set, a branch is also required.
            UIUtils.CheckError(SysData.IfSType && (Form.Subsite.Value == null || Form.Subsite.Text == ""), "请先选择分支机构！");
            var action = ObjectFactory.Create<CarpaClient.Common.SelectRepairReceiveAction>();
            // The selector gets the bill type, the counterparty and the branch (both id and
            // display text) through its page parameters.
            action.PageParams["billtype"] = Form.BillType.Value;
            action.PageParams["dealbtypeid"] = Form.Btype.Value;
            action.PageParams["dealbname"] = Form.Btype.Text;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["sfullname"] = Form.Subsite.Text;
            action.ExecuteModal();
            // When the dialog reports Ok, the chosen items go to doWriteReceive. Records from the
            // selector and from _selectedData follow the same path.
            action.Form.Ok += (sender1, e1) =>
            {
                IList Data = action.ReturnItemsData;
                doWriteReceive(Data);
            };
        }

        /// <summary>
        /// 从接件单调入商品
        /// </summary>
        /// <param name="Data"></param>
        void doWriteReceive(IList Data)
        {
            // Checks settlement units before anything on the form changes.
            IsAllowReference(Data);
            #region 表头
            // After an import the counterparty and branch come from the receive records, so both
            // fields are locked. _doRefresh unlocks them.
            Form.Btype.IsReadOnly = true;
            Form.Subsite.IsReadOnly = true;

            // Takes a copy of the current header, then overwrites the counterparty, branch,
            // settlement unit and account fields from the first record only. Data must hold at
            // least one record, or Data[0] fails.
            IHashObject newLoad = Form.SaveData().Clone();
            newLoad["dealbtypeid"] = ((IHashObject)Data[0])["dealbtypeid"];
            newLoad["dealbname"] = ((IHashObject)Data[0])["dealbname"];
            newLoad["stypeid"] = ((IHashObject)Data[0])["stypeid"];
            newLoad["sfullname"] = ((IHashObject)Data[0])["sfullname"];
            // The header btypeid is taken from the record's btypeid1, the same key
            // IsAllowReference requires to match across all records.
            newLoad["btypeid"] = ((IHashObject)Data[0])["btypeid1"];
            newLoad["bfullname"] = ((IHashObject)Data[0])["btypename"];
            newLoad["atypeid1"] = ((IHashObject)Data[0]).GetValue<string>("atypeid1");
            newLoad["atypeid1name"] = ((IHashObject)Data[0]).GetValue<string>("atypeid1name");

            //导入的单据只能导入一个机构下的数据
            if (Convert.ToString(Form.Subsite.Value) != ((IHashObject)Data[0]).GetValue<string>("stypeid", ""))
            {
                // When the record's branch differs from the form's current branch, the header is
                // sent to the service and its returned version is used instead. Otherwise the copy
                // is kept as it is.
                newLoad = Service.LoadReceiveReGetBillCode(newLoad);
            }
            // Assigning DataSource reloads every header control from the rebuilt object.
            Form.DataSource = newLoad;

            //重算单据总金额
            Pack.IsTriggerControlChange = true;
            // Control-change handling is turned on only for this custom-data load, which uses the
            // first record's jiejianid (-1 if missing), and is turned off right after.
            ImportBillLoadCustomData(BillType.WXJJD, ((IHashObject)Data[0]).GetValue<int>("jiejianid", -1), null);
            Pack.IsTriggerControlChange = false;
            #endregion

            #region 明细表
            // Existing grid rows are read once, before the loop. Duplicate checks compare only
            // against rows present before this import began, not against rows appended during it.
            IList rows = Form.Grid.SaveData();
            for (int i = 0; i < Data.Count; i++)
            {
                IHashObject tempData = (HashObject)Data[i];
                Form.Btype.IsReadOnly = true;
                #region 判断是否已经调入
                Boolean doing = true;
                for (int r = 0; rows != null && r < rows.Count; r++)
                {
                    IHashObject explore = (HashObject)rows[r];
                    // A record counts as already imported when its id equals a grid row's
                    // jiejianid. In that case the user is alerted and the row is skipped.
                    if (tempData["id"].ToString() == explore.GetValue<string>("jiejianid"))
                    {
                        UIUtils.CheckAlert(true, "接件单【"+tempData["jiejiancode"]+"】的接件商品【"+tempData["fullname"]+"】已经调入！");
                        doing = false;
                    }
                }
                #endregion
                if (doing)
                {
                    IDictionary<string, object> item = new HashObject();
                    // A record with an sdptypeid and state "4" fills the goods fields from its
                    // sd-prefixed keys. All other records use the plain keys.
                    if (!string.IsNullOrEmpty(tempData.GetValue<string>("sdptypeid")) && ((IDictionary<string, object>)tempData)["state"].ToString() == "4")
                    {
                        // If sdserial is empty, the serial is "". Otherwise the value is split on
                        // a separator character and the second piece is used.
                        item["serial"] = string.IsNullOrEmpty(tempData.GetValue<string>("sdserial")) ? "" : ((IDictionary<string, object>)tempData)["sdserial"].ToString().Split('я')[1];
                        item["typeid"] = ((IDictionary<String, Object>)tempData)["sdptypeid"];
                        item["usercode"] = ((IDictionary<String, Object>)tempData)["sdusercode"];
                        item["fullname"] = ((IDictionary<String, Object>)tempData)["sdfullname"];
                        item["unit"] = ((IDictionary<String, Object>)tempData)["sdunit"];
                        item["entrycode"] = ((IDictionary<String, Object>)tempData)["sdentrycode"];
                        item["standard"] = ((IDictionary<String, Object>)tempData)["sdstandard"];
                        item["type"] = ((IDictionary<String, Object>)tempData)["sdtype"];
                        item["area"] = ((IDictionary<String, Object>)tempData)["sdarea"];
                        item["ifserial"] = ((IDictionary<String, Object>)tempData)["sdifserial"];
                        item["serialcount"] = ((IDictionary<String, Object>)tempData)["sdserialcount"];
                        item["nunitid"] = ((IDictionary<String, Object>)tempData)["sdnunitid"];
                        item["nunit"] = ((IDictionary<String, Object>)tempData)["sdnunit"];
                        item["unitrate"] = ((IDictionary<String, Object>)tempData)["sdunitrate"];
                        item["nqty"] = ((IDictionary<String, Object>)tempData)["sdnqty"];
                        item["ifusegoodsnum"] = ((IDictionary<String, Object>)tempData)["sdifusegoodsnum"];
                        item["customitemid"] = ((IDictionary<String, Object>)tempData)["sdcustomitemid"];
                        item["customitemfrom"] = ((IDictionary<String, Object>)tempData)["sdcustomitemfrom"];
                        item["customitemname"] = ((IDictionary<String, Object>)tempData)["sdcustomitemname"];
                        item["customitemrefid"] = ((IDictionary<String, Object>)tempData)["sdcustomitemrefid"];
                        item["unitid"] = ((IDictionary<String, Object>)tempData)["sdunitid"];
                        item["unit"] = ((IDictionary<String, Object>)tempData)["sdunit"];
                        // In the sd branch, goodsnumber, itemid and itemname are copied only when
                        // sameback is "1". Otherwise they are set to an empty string.
                        item["goodsnumber"] = tempData.GetValue<string>("sameback") == "1" ? ((IDictionary<String, Object>)tempData)["goodsnumber"] : "";
                        item["itemid"] = tempData.GetValue<string>("sameback") == "1" ? ((IDictionary<string, object>)tempData)["itemid"] : "";
                        item["itemname"] = tempData.GetValue<string>("sameback") == "1" ? ((IDictionary<String, Object>)tempData)["itemname"] : "";
                    }
                    else
                    {
                        item["serial"] = ((IDictionary<String, Object>)tempData)["serial"];
                        item["typeid"] =  ((IDictionary<String, Object>)tempData)["typeid"];
                        item["usercode"] = ((IDictionary<String, Object>)tempData)["usercode"];
                        item["fullname"] = ((IDictionary<String, Object>)tempData)["fullname"];
                        item["unit"] = ((IDictionary<String, Object>)tempData)["unit"];
                        item["entrycode"] = ((IDictionary<String, Object>)tempData)["entrycode"];
                        item["standard"] = ((IDictionary<String, Object>)tempData)["standard"];
                        item["type"] = ((IDictionary<String, Object>)tempData)["type"];
                        item["area"] = ((IDictionary<String, Object>)tempData)["area"];
                        item["ifserial"] = ((IDictionary<String, Object>)tempData)["ifserial"];
                        item["serialcount"] = ((IDictionary<String, Object>)tempData)["serialcount"];
                        item["nunitid"] =  ((IDictionary<String, Object>)tempData)["nunitid"];
                        item["nunit"] = ((IDictionary<String, Object>)tempData)["nunit"];
                        item["unitrate"] = ((IDictionary<String, Object>)tempData)["unitrate"];
                        item["nqty"] = ((IDictionary<String, Object>)tempData)["nqty"];
                        item["ifusegoodsnum"] = ((IDictionary<String, Object>)tempData)["ifusegoodsnum"];
                        item["customitemid"] = ((IDictionary<String, Object>)tempData)["customitemid"];
                        item["customitemfrom"] = ((IDictionary<String, Object>)tempData)["customitemfrom"];
                        item["customitemname"] = ((IDictionary<String, Object>)tempData)["customitemname"];
                        item["customitemrefid"] = ((IDictionary<String, Object>)tempData)["customitemrefid"];
                        item["goodsnumber"] =((IDictionary<String, Object>)tempData)["goodsnumber"];
                        item["itemid"] = ((IDictionary<String, Object>)tempData)["itemid"];
                        item["itemname"] = ((IDictionary<String, Object>)tempData)["itemname"];
                        item["iscombined"] = ((IDictionary<String, Object>)tempData)["iscombined"];
                        item["unitid"] = ((IDictionary<String, Object>)tempData)["unitid"];
                        item["unit"] = ((IDictionary<String, Object>)tempData)["unit"];
                    }
                    // The link fields shift keys: the record's jiejianid goes to
                    // jiejianbillnumberid, and its id goes to jiejianid, the row-level key that
                    // the duplicate check above compares.
                    item["jiejiancode"] = ((IDictionary<String, Object>)tempData)["jiejiancode"];
                    item["jiejianbillnumberid"] = ((IDictionary<String, Object>)tempData)["jiejianid"];
                    item["jiejianid"] = ((IDictionary<String, Object>)tempData)["id"];
                    item["jiejianserial"] = ((IDictionary<String, Object>)tempData)["serial"];
                    item["jiejianptypeid"] = ((IDictionary<String, Object>)tempData)["typeid"];
                    item["jiejianusercode"] = ((IDictionary<String, Object>)tempData)["usercode"];
                    item["jiejianfullname"] = ((IDictionary<String, Object>)tempData)["fullname"];
                    item["jiejianbuydate"] = ((IDictionary<String, Object>)tempData)["buydate"];
                    item["jiejianerrdes"] = ((IDictionary<String, Object>)tempData)["errdes"];
                    item["jiejianrepairmode"] = ((IDictionary<String, Object>)tempData)["repairmode"];
                    item["jiejianstate"] = ((IDictionary<String, Object>)tempData)["state"];
                    // wxtotal starts from the record's total and is replaced by the record's own
                    // wxtotal if that exists and is not null. For example, total 120 with wxtotal
                    // 100 gives 100, and total 120 with wxtotal null gives 120.
                    item["wxtotal"] = ((IDictionary<String, Object>)tempData)["total"];
                    item["qty"] = ((IDictionary<String, Object>)tempData)["qty"];
                    if (((IDictionary<String, Object>)tempData).ContainsKey("wxtotal") && ((IDictionary<String, Object>)tempData)["wxtotal"] != null)
                    {
                        item["wxtotal"] = ((IDictionary<String, Object>)tempData)["wxtotal"];
                    }
                    // Every imported row uses the stock from the rebuilt header, not from the
                    // record.
                    item["ktypeid"] = ((IDictionary<String, Object>)newLoad)["ktypeid"];
                    item["kfullname"] = newLoad.GetValue<string>("kfullname","");
                    // Copies the 16 custom fields, sysdiy1 to sysdiy16. A key the record lacks is
                    // read through GetValue.
                    for (Int32 iLoop = 1; iLoop <= 16; iLoop++)
                    {
                        item["sysdiy" + iLoop.ToString()] = tempData.GetValue<object>("sysdiy" + iLoop.ToString());
                    }
                    item["efullnamecustom"] = ((IDictionary<String, Object>)tempData)["efullnamecustom"];
                    item["pfullnamecustom"] = ((IDictionary<String, Object>)tempData)["pfullnamecustom"];
                    item["bfullnamecustom"] = ((IDictionary<String, Object>)tempData)["bfullnamecustom"];
                    item["dfullnamecustom"] = ((IDictionary<String, Object>)tempData)["dfullnamecustom"];
                    item["kfullnamecustom"] = ((IDictionary<String, Object>)tempData)["kfullnamecustom"];
                    item["sfullnamecustom"] = ((IDictionary<String, Object>)tempData)["sfullnamecustom"];

                    // Appending and then loading serials is repeated for each accepted record, so
                    // serial data is loaded row by row as rows are added.
                    Form.Grid.CheckCanAppend();
                    Form.Grid.AppendRowData(item);
                    doLoadSerial(Form.Grid, EventArgs.Empty);
                    // Contact details are copied only while all three header contact fields are
                    // empty and the record has at least one of them. The first such record fills
                    // all three, and later records leave them alone.
                    if (string.IsNullOrEmpty(Convert.ToString(Form.LinkMan.Value)) && string.IsNullOrEmpty(Convert.ToString(Form.LinkTel.Value)) && string.IsNullOrEmpty(Convert.ToString(Form.LinkAddr.Value)) && (!string.IsNullOrEmpty(tempData.GetValue<string>("linkman")) || !string.IsNullOrEmpty(tempData.GetValue<string>("linktel")) || !string.IsNullOrEmpty(tempData.GetValue<string>("linkaddr"))))
                    {
                        Form.LinkMan.Value = ((IDictionary<String, Object>)tempData)["linkman"];
                        Form.LinkTel.Value = ((IDictionary<String, Object>)tempData)["linktel"];
                        Form.LinkAddr.Value = ((IDictionary<String, Object>)tempData)["linkaddr"];
                    }
                }
            }
            #endregion
        }

        private void IsAllowReference(IList Data)
        {
            // Every record's btypeid1 must match every other's: each pair (less, greater) is
            // compared once. For example, records with "5" and "7" trigger the settlement-unit
            // error.
            IList rows = Form.Grid.SaveData();
            for (int less = 0; less < Data.Count; less++)
            {
                IHashObject forone = (IHashObject)Data[less];
                for (int greater = less + 1; greater < Data.Count; greater++)
                {
                    IHashObject fortwo = (IHashObject)Data[greater];
                    if (forone.GetValue<string>("btypeid1") != fortwo.GetValue<string>("btypeid1")) UIUtils.CheckError(true, string.Format("所调入的接件单的结算单位不同，不能调入！"));
                }

                // If the grid already has rows and Denominated has a value, each new record's
                // btypeid1 must also equal Denominated. An empty Data list skips every check.
                if (rows != null && rows.Count != 0 && Form.Denominated.Value != null)
                {
                    if (forone.GetValue<string>("btypeid1") != Form.Denominated.Value.ToString()) UIUtils.CheckError(true, string.Format("所调入的接件单与已调入的接件单的结算单位不同，不能调入！"));
                }
            }
        }

        /// <summary>
        /// 加载机构默认仓位
        /// </summary>
        /// <param name="details"></param>
        private void addGridCargoInfo(IList details)
        {
            // Sets each row's cargo from the first cargo entry the service returns for the header
            // stock. Rows whose wxproperty is "0" or missing get that cargo, and other rows get 0
            // and "".
            if (details == null || details.Count == 0)
                return;
            string ktypeid = Form.Stock.Value.ToString();
            if (string.IsNullOrEmpty(ktypeid))
                return;
            IHashObject data = ((GoodsBillServiceProxy)Service).GetKtypeCargo(ktypeid)[0] as IHashObject;
            foreach (IHashObject bd in details)
            {
                bd["cargoid"] = bd.GetValue<string>("wxproperty", "0") == "0" ? data.GetValue<int>("cargoid", 0) : 0;
                bd["cargofullname"] = bd.GetValue<string>("wxproperty", "0") == "0" ? data.GetValue<string>("fullname", "") : "";
            }
            Form.Grid.DataSource = details;
        }

        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Base and shared edit handling run first. currentGrid is then set to the sender so
            // later code works on the grid being edited.
            base.doGridCellBeginEdit(sender, e);
            ClientBillUtils.doGridCellBeginEdit(sender, e);
            currentGrid = (DataGrid)sender;
            int curRow = e.RowIndex; //获得当前行
            string columnField = e.Column.DataField;
            // In opening mode (isini "1"), rows without a typeid can still be edited. Otherwise,
            // editing any column of such a row is cancelled.
            Boolean isIni = (PageParams.GetValue<string>("isini") == "1");
            IHashObject drd = (IHashObject)e.RowData;//当前行数据实体
            if (columnField == "usercode" || columnField == "fullname" || columnField == "serialsel")
            {
                if ((drd == null || !drd.ContainsKey("typeid")) && !isIni)
                {
                    e.Cancel = true;
                }
            }
            else
            {
                if ((drd == null || !drd.ContainsKey("typeid")) && !isIni )
                {
                    e.Cancel = true;
                }
            }
            if (columnField == "serialsel" && Pack._auditFlag)
            {
                if ((drd != null || !string.IsNullOrEmpty(drd.GetValue<string>("typeid"))) && !isIni)
                {
                    e.Cancel = true;
                }
            }
            // For the three listed bill types, the cargo cell cannot be edited on rows whose
            // wxproperty is "1", and its value is cleared.
            if (columnField == "cargoid" && (Pack.BillType == BillType.HBBJD || Pack.BillType == BillType.WYSHDH || Pack.BillType == BillType.WYHBD)) // 继续锁定零散维修时不需要选择仓位 以供录入者在做调换物料的时候 录入仓位
            {
                if (drd != null && drd.GetValue<string>("wxproperty") == "1")
                {
                    drd["cargoid"] = string.Empty;
                    e.Cancel = true;
                }
            }

            // Rows whose wxproperty is "1" always have cargo id and name cleared, and the change
            // is written back to the grid with ModifyRowData.
            if (drd != null && drd.GetValue<string>("wxproperty") == "1")
            {
                drd["cargoid"] = string.Empty;
                drd["cargofullname"] = string.Empty;
                currentGrid.ModifyRowData(curRow, drd);
            }
        }
        /// <summary>
        /// After the base goods fill, copies the receive link fields from the grid's selected row
        /// into the row being filled.
        /// </summary>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            base._doPtypeSelectorFillData(rowData, selectedData);
            _doFillJieJianData(Form.Grid, rowData);
        }
        /// <summary>
        /// 填充接件相关数据
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="rowData"></param>
        private void _doFillJieJianData(XWGrid grid, IHashObject rowData)
        {
            // Returns without changes if no row is selected or the selected row is empty.
            IHashObject selectedData = grid.SelectedRowData;
            if (selectedData == null || selectedData.Count == 0) return;

            rowData["jiejiancode"] = selectedData.GetValue<string>("jiejiancode");
            //A20130627002 返修更换整机单 从接件单调入商品 商品信息接件单据编码 关联选择
            rowData["jiejianbillnumberid"] = selectedData.GetValue<string>("jiejianbillnumberid");
            rowData["jiejianid"] = selectedData.GetValue<string>("jiejianid");
            rowData["jiejianserial"] = selectedData.GetValue<string>("jiejianserial");
            rowData["jiejianptypeid"] = selectedData.GetValue<string>("jiejianptypeid");
            rowData["jiejianusercode"] = selectedData.GetValue<string>("jiejianusercode");
            rowData["jiejianfullname"] = selectedData.GetValue<string>("jiejianfullname");
            rowData["jiejianbuydate"] = selectedData.GetValue<string>("jiejianbuydate");
            rowData["jiejianerrdes"] = selectedData.GetValue<string>("jiejianerrdes");
            rowData["jiejianrepairmode"] = selectedData.GetValue<string>("jiejianrepairmode");
            rowData["jiejianstate"] = selectedData.GetValue<string>("jiejianstate");
            // wxtotal is read as a decimal, while the other link fields are read as strings.
            rowData["wxtotal"] = selectedData.GetValue<decimal>("wxtotal");
        }

        #region 附件相关

        /// <summary>
        /// 附件上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoUpFile(object sender, EventArgs e)
        {
            //增加只读权限时,附件控制-不能上传与删除附件
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible) return;
            // The request passes the read-only flag, bill type, bill number id and bill GUID to
            // the upload dialog. billindextype is always 0 here.
            IHashObject requestData = new HashObject();
            requestData["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            requestData["billtype"] = Form.BillType.Value;
            requestData["billindextype"] = 0;
            requestData["billnumberid"] = Form.BillNumberId.Value;
            requestData["guid"] = Pack.BillGuid;

            // Modal upload dialog. Its Ok handler clears the bill's attachment popup before
            // reading the result.
            var upAction = ObjectFactory.Create<QP_BillUpFileAction>();
            requestData.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            //获取返回值
            upAction.Form.Ok += (s1, e1) =>
            {
                //清除该单据的关联文件容器
                FloatingControlImplement.ClearInCludeFilePopup(Form);

                ////获取返回的附件Order表数据
                IHashObject upList = upAction.GetUpData;
                // Only when the dialog reports at least one file does the form register a change
                // and rebuild the attachment popup in Save state. With a count of 0 the popup
                // stays cleared.
                if (upList.GetValue<Int32>("count", 0) > 0)
                {
                    ////绑定返回的数据
                    base.doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Save);
                }

            };
        }
        #endregion

        #region 汇率相关

        /// <summary>
        /// 转换时自动填充该币种汇率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CurrencyChange(object sender, EventArgs e)
        {
            // Copies the selected currency's rate, trimmed, into the exchange-rate box. With no
            // selection the box keeps its value.
            IHashObject data = (IHashObject)Form.Currency.SelectedItem;
            if (data != null)
            {
                Form.ExchangeRate.Text = ((IDictionary<String, Object>)data)["rate"].ToString().Trim();
            }
        }
        public override bool CheckCargoIsEmpty(IHashObject data, bool flag = false)
        {
            // Delegates to the shared utility and passes Pack so it can read the current bill.
            return ClientBillUtils.CheckCargoIsEmpty(Pack, data, flag);
        }
        #endregion

        public void doKtypeChangeNew(object sender, EventArgs e)
        {
            // Runs the standard stock change first. Then rows whose wxproperty is not "0" (a
            // missing value counts as "0") lose their cargo, and the list is assigned back to
            // Grid.DataSource.
            doKtypeChange(sender, e);
            IList details = Form.Grid.DataSource;
            if (details == null || details.Count == 0)
                return;
            foreach (IHashObject data in details)
            {
                if (data.GetValue<string>("wxproperty", "0") != "0")
                {
                    data["cargoid"] = 0;
                    data["cargofullname"] = "";
                }
            }
            Form.Grid.DataSource = details;
        }

        public void doSelectionBeforeChangedNew(object sender, EventArgs e)
        {
            // Forwards to the shared utility without adding any logic.
            ClientBillUtils.doSelectionBeforeChangedNew(sender, e);
        }
    

        #region 导入数据
        public void ImportData(object sender, EventArgs e)
        {
            // Import is allowed only if the service reports the account as activated.
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");
            HashObject parm = new HashObject();
            // The user id goes into the parameters given to ImportUtils.Add. The file name it
            // returns is sent together with the opening-bill import template name.
            parm.Add("UserID", UserInfo.UserID);
            string fileName = ImportUtils.Add(parm);
            ImportUtils.SendConfigData("期初整机更换单导入模板.xml", fileName);
        }
        #endregion

        #region 会员
        /// <summary>
        /// 加载会员信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doVipCardInput(object sender, EventArgs e)
        {

            //判断是否为本位币
            int sysBCurrencyId = int.Parse(Form.Currency.Value.ToString());
            // int.Parse throws if the currency value is not numeric. The service returns a count,
            // and a count of "0" means the currency is not the system base currency, so the card
            // is rejected.
            IHashObject catchData = new SaleBillServiceProxy().CheckIsSysCID(sysBCurrencyId);
            UIUtils.CheckError(((IDictionary<string, object>)catchData)["count"].ToString() == "0", "币种必须为系统本位币！");
            // Base card handling runs only after the currency check.
            base.doVipCardInput(sender, e);

        }

        public override void QueryPtypeVipDiscountPrice(IList bill, string vipCountType, decimal CardTypeDiscount, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // Passes the query to this bill's service. The result reaches the caller through the
            // onSuccess callback, not through a return value.
            Service.QueryPtypeVipDiscountPrice(bill, vipCountType, CardTypeDiscount, onSuccess);
        }
        #endregion
    }
}
