/*
 * Drives a goods repair bill form that has an outbound goods grid, an inbound goods grid and a
 * header of repair details, with the layout loaded from a GAML file. Refreshing reads a hidden
 * read-only flag and enables or locks the header controls and both grids together. Saving runs the
 * shared base check, then the header checks, then the row checks of each grid, and stops at the
 * first failure after focusing the control at fault. Totals are tied in both directions: the
 * outbound grid's total plus the repair fee gives the overall money, and editing the overall money
 * gives the fee back as money minus total. Picking a received repair record, through a modal
 * selector or a preselected list, copies its fields into the form data and locks the fields tied
 * to that record.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.ImportOCX;
using CarpaClient.QP.Vch;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    [global::CommonAttribute.ExtendMapAttribute]
    public class RepairGoToBillAction : GoodsBillAction<RepairGoToBillForm, RepairGoToBillServiceProxy>
    {
        public RepairGoToBillAction(RepairGoToBillForm form)
            : base(form)
        {
        }

        public RepairGoToBillAction()
        {
        }

        /// <summary>
        /// Builds the form from the layout file at this relative path rather than creating the
        /// controls in code.
        /// </summary>
        protected override RepairGoToBillForm CreateForm()
        {
            return GamlReader.LoadForm<RepairGoToBillForm>("Vch/RepairGoToBill.gaml");
        }

        /// <summary>
        /// The subsite lock needs all three conditions: a subsite is already chosen, the bill type
        /// loads a draft, and the server context flag says subsites may not be changed. The cast
        /// expects that context entry to hold a bool.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.Serial.FilterChars = AppUtils.GetSerialFilterChars();
            if (!string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)) && BillTypeExt.isLoadBillDraft(Pack.BillType)  && (bool)ServerContext["IfStypeCanModify"] == false)
            {
                Pack.Subsite.IsReadOnly = true;
            }
        }

        /// <summary>
        /// Overrides the base hook by giving both stock selectors an empty label colour.
        /// </summary>
        public override void SetOtherControlLableColor()
        {
            Form.StockOut.LabelTextColor = "";
            Form.StockIn.LabelTextColor = "";
        }

        /// <summary>
        /// Does nothing unless the page parameter isini is exactly "1". In that case the base setup
        /// runs as well, the receive-loading button is hidden, the same title goes on the form and
        /// on the pack label, and typing goods numbers by hand is allowed in both grids.
        /// </summary>
        protected override void InitlizeIniBill()
        {
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                base.InitlizeIniBill();

                // When no control with this name exists, a detached button takes the assignment,
                // so no null check is needed and nothing visible changes.
                Button loadReceive = Form.FindControl<Button>("LoadReceive") ?? new Button();
                loadReceive.IsVisible = false;
                Form.Title = "期初上门维修单";
                Pack.lblTitle.Text = "期初上门维修单";
                Form.Import.IsVisible = Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;
                // The type test guards the cast, so a goodsnumber column of any other type keeps
                // its input mode.
                if (Form.GridOut.FindColumn("goodsnumber") is XWSelectorColumn)
                {
                    (Form.GridOut.FindColumn("goodsnumber") as XWSelectorColumn).AllowHandInput = true;
                }
                if (Form.GridIn.FindColumn("goodsnumber") is XWSelectorColumn)
                {
                    (Form.GridIn.FindColumn("goodsnumber") as XWSelectorColumn).AllowHandInput = true;
                }
                Form.Import.IsVisible = false;
            }
        }

        /// <summary>
        /// Only the first selected row is written into the form. A null list leaves the form as it
        /// is.
        /// </summary>
        public void doReceiveQueryLoad(object sender, EventArgs e)
        {
            IList selectedData = _selectedData;
            if (selectedData != null)
            {
                doWriteReceive((IHashObject)selectedData[0]);
            }
        }

        /// <summary>
        /// Holds rows chosen outside this class for doReceiveQueryLoad to read.
        /// </summary>
        public System.Collections.IList _selectedData
        {
            get;
            set;
        }
        /// <summary>
        /// Resets a new detail row to a single unit with rate 1, no serial, empty unit names and
        /// zero cost values.
        /// </summary>
        protected override void _initDetailData(IHashObject data)
        {
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["inputcostprice"] = 0;
            data["goodsnumberprice"] = -1;
            data["handzerocost"] = 0;

        }
        /// <summary>
        /// A hidden value of "1" means read-only, and any other value means editable. Every listed
        /// header control is switched by that one flag.
        /// </summary>
        public override void _refreshUI()
        {
            var Form = (RepairGoToBillForm)this.Form;
            string readOnly = Form.hdnGridReadOnly.Value.ToString();
            bool edit = readOnly != "1";

            var controls = new Galbenia.Windows.Controls.IControl[]{

                Form.BillDate,Form.BillCode,Form.Employee,Form.Subsite,Form.Department,Form.Btype,Form.StockIn,Form.StockOut,Form.Explain
                ,Form.Comment,Form.Ptype,Form.Serial,Form.BuyDate,Form.ErrDes,Form.WxMan,Form.LinkMan,Form.LinkTel,Form.LinkAddr
                ,Form.ShowHeadDetail,Form.Atype,Form.Preference,Form.WxTotal,Form.TotalInmoney,Form.GridSelect,Form.UserCodeOrFullName,Form.QueryFilter
                ,Form.QueryPtype,Form.LoadReceive,Form.btnSendMessage,Form.LoadDraft,Form.VaildataDraft,Form.VaildataSave,Form.btnClose,Form.Denominated
                ,Form.NCompleteTotal,Form.Atypeid1CanSelect,Form.entryCode,Form.entryCodeIn,Form.entryCodeOut,Form.TotalMoney,Form.AlertDay
                
            };
            BatchEnabled(controls, edit);
            // btnClose is in the batch above but is set the other way here, so it ends up enabled
            // only when the bill is read-only.
            Form.btnClose.IsEnabled = !edit;
            Form.GridIn.IsReadOnly = !edit;
            Form.GridOut.IsReadOnly = !edit;
            Form.auditBill.IsVisible = !edit;
            // The repair fields stay locked whenever a receive record id above zero is present,
            // even when the bill can be edited.
            if (Form.BaoXiuBillNumberId.Value != null && Convert.ToInt32(Form.BaoXiuBillNumberId.Value) > 0)
            {
                doBaoXiuInfoReadOnly(true);
            }
            else
            {
                doBaoXiuInfoReadOnly(!edit);
            }

            // Runs last so that the isini title and column settings are applied again after every
            // refresh.
            InitlizeIniBill();
        }

        /// <summary>
        /// Unlocks the repair fields that doWriteReceive or _refreshUI may have locked.
        /// </summary>
        public override void _doRefresh()
        {
            doBaoXiuInfoReadOnly(false);
        }

        /// <summary>
        /// The &amp;&amp; chain short-circuits, so the header checks run only when the base check
        /// passes and the detail checks run only when the header is valid.
        /// </summary>
        protected override bool doSaveCheck(Bill data)
        {
            return CursorControl.doSaveCheckOld(data, Pack)
                && CheckHead(data)
                && CheckDetailsData(data);
        }

        /// <summary>
        /// Each CheckAlert fires when its condition is true, and the method then returns whatever
        /// CursorControl gives back after focusing the control at fault. btypeid is checked against
        /// the Denominated control, not Btype. Example: nid 0 with ntotalinmoney 50 fires the
        /// account alert and focuses Atype, while ntotalinmoney 0 passes.
        /// </summary>
        private bool CheckHead(Bill data)
        {
            if (UIUtils.CheckAlert(String.IsNullOrEmpty(data.btypeid), "结算单位不能为空！"))
                return CursorControl.CheckControl(Form.Denominated);
            else if (UIUtils.CheckAlert(String.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！"))
                return CursorControl.CheckControl(Form.Btype);
            else if (UIUtils.CheckAlert(String.IsNullOrEmpty(data.ptypeid), "维修商品不能为空！"))
                return CursorControl.CheckPtype(Form.GridIn);
            else if (UIUtils.CheckAlert(data.nid == 0 && data.ntotalinmoney != 0, "账户不能为空！"))
                return CursorControl.CheckControl(Form.Atype);
            return true;
        }
        /// <summary>
        /// Outbound rows must have quantity, price, total and unit rate, while inbound rows are
        /// checked only for quantity and unit rate. A null list is skipped. Messages show
        /// __rowIndex + 1, so row index 0 is reported as row 1.
        /// </summary>
        private bool CheckDetailsData(Bill data)
        {
            if (data.detailsout != null)
            {
                string gridTitle = "";
                for (int i = 0; i < data.detailsout.Count; i++)
                {
                    BillDetail detail = data.detailsout[i];
                    gridTitle = string.Format("出库第{0}行商品没有填写", detail.__rowIndex + 1);
                    if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.qty), gridTitle + "数量！"))
                        return CursorControl.FocusColumn(Form.GridOut, GridColumnName.Qty, detail.__rowIndex);
                    if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.price) && (detail.price != 0 || detail.price == null), gridTitle + "单价！"))
                        return CursorControl.FocusColumn(Form.GridOut, GridColumnName.Price, detail.__rowIndex);
                    if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.total) && (detail.total != 0 || detail.total == null), gridTitle + "金额！"))
                        return CursorControl.FocusColumn(Form.GridOut, GridColumnName.Total, detail.__rowIndex);
                    // A true result from CheckGridNunitRate counts as a failure here. The second
                    // argument is 2 for the outbound grid and 1 for the inbound grid.
                    if (ClientBillUtils.CheckGridNunitRate(detail, 2))
                        return CursorControl.FocusColumn(Form.GridOut, GridColumnName.Unitrate, detail.__rowIndex);
                }
            }
            if (data.detailsin != null)
            {
                string gridTitle = "";
                for (int i = 0; i < data.detailsin.Count; i++)
                {
                    BillDetail detail = data.detailsin[i];
                    gridTitle = string.Format("入库第{0}行商品没有填写", detail.__rowIndex + 1);
               
                    if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.qty), gridTitle + "数量！"))
                        return CursorControl.FocusColumn(Form.GridIn, GridColumnName.Qty, detail.__rowIndex);
                    if (ClientBillUtils.CheckGridNunitRate(detail, 1))
                        return CursorControl.FocusColumn(Form.GridIn, GridColumnName.Unitrate, detail.__rowIndex);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the summary of the outbound grid's total column into the head and the Total
        /// control. When the head holds a numeric wxtotal, totalmoney is total plus wxtotal (120 +
        /// 30 gives 150), or wxtotal alone when the summary is null. Without a numeric wxtotal,
        /// only the TotalMoney control is set, and the head's totalmoney is not written.
        /// </summary>
        public void doSummaryChanged(object sender, EventArgs e)
        {
            XWGrid grid = Form.GridOut;
            IHashObject head = (IHashObject)Form.DataSource;
            if (head != null)
            {
                Column totalcol = grid.Columns["total"] as Column;
                decimal? total = (totalcol as Column).SummaryValue;
                head["total"] = total;
                Form.Total.Value = total;
                if (head.ContainsKey("wxtotal") && AppUtils.IsNumber(head["wxtotal"]))
                {
                    if (total == null)
                        head["totalmoney"] = head["wxtotal"];
                    else
                        head["totalmoney"] = total + decimal.Parse(head["wxtotal"].ToString());
                    Form.TotalMoney.Value = head["totalmoney"];
                }
                else
                {
                    Form.TotalMoney.Value = total;
                }
            }

        }


        /// <summary>
        /// Copies the fee control into the head first so that the recalculation uses the new fee.
        /// </summary>
        public void doWxtotalChange(object sender, EventArgs e)
        {

            IHashObject head = (IHashObject)Form.DataSource;
            head["wxtotal"] = Form.WxTotal.Value;
            doSummaryChanged(sender, e);
        }


        /// <summary>
        /// The check fires when branch offices are in use and no subsite is selected. The bill type
        /// and the current subsite go to the selector as page parameters.
        /// </summary>
        public void doLoadReceive(object sender, EventArgs e)
        {
            UIUtils.CheckError(SysData.IfSType && (Form.Subsite.Value == null || Form.Subsite.Text == ""), "请先选择分支机构！");

            var action = ObjectFactory.Create<SelectRepairCallAction>(typeof(SelectRepairCallAction));
            action.PageParams["billtype"] = Form.BillType.Value;
            //增加安 分支机构带过去
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["sfullname"] = Form.Subsite.Text;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // The row returned by the selector is handed to the same writer that
                // doReceiveQueryLoad uses.
                IHashObject selectedData = action.ReturnRowData;
                doWriteReceive(selectedData);
            };
        }
        /// <summary>
        /// Starts from the form's current SaveData so that fields the record does not supply keep
        /// their values. Keys are renamed on the way in, for example btypeid1 to btypeid, jiejianid
        /// to baoxiubillnumberid and id to baoxiuid.
        /// </summary>
        private void doWriteReceive(IHashObject selectedData)
        {
            IHashObject data = Form.SaveData();
            data["dealbtypeid"] = selectedData["dealbtypeid"];
            data["dealbname"] = selectedData["dealbname"];
            data["btypeid"] = selectedData["btypeid1"];
            data["bfullname"] = selectedData["btypename"];
            data["baoxiucode"] = selectedData["jiejiancode"];
            data["baoxiubillnumberid"] = selectedData["jiejianid"];
            data["ptypeid"] = selectedData["typeid"];
            data["pfullname"] = selectedData["fullname"];
            data["serial"] = selectedData["serial"];
            data["buydate"] = selectedData["buydate"];
            data["wxtotal"] = selectedData["total"];
            data["baoxiuid"] = selectedData["id"];
            data["errdes"] = selectedData["errdes"];
            data["wxmanid"] = selectedData["wxretypeid"];
            data["wxmanfullname"] = selectedData["efullname"];

            // These four fields are read through GetValue<string>, so they are stored as strings.
            data["stypeid"] = selectedData.GetValue<string>("stypeid");
            data["sfullname"] = selectedData.GetValue<string>("sfullname");
            data["atypeid1"] = selectedData.GetValue<string>("atypeid1");
            data["atypeid1name"] = selectedData.GetValue<string>("atypeid1name");
            // Compares the subsites as strings, where a null form value becomes "" and a missing
            // stypeid defaults to "". When they differ, the data goes through the service to get a
            // new bill code.
            if (Convert.ToString(Form.Subsite.Value) != selectedData.GetValue<string>("stypeid", ""))
            {
                data = Service.LoadReceiveReGetBillCode(data);
            }
            // Contact details are copied only when all three are empty on the form and the record
            // has at least one of the keys. Then all three are copied together.
            if ((!data.ContainsKey("linkman") || data["linkman"] == null || data["linkman"].ToString() == "") && (!data.ContainsKey("linktel") || data["linktel"] == null || data["linktel"].ToString() == "") && (!data.ContainsKey("linkaddr") || data["linkaddr"] == null || data["linkaddr"].ToString() == ""))
            {
                if (selectedData.ContainsKey("linkman") || selectedData.ContainsKey("linktel") || selectedData.ContainsKey("linkaddr"))
                {
                    data["linkman"] = selectedData["linkman"];
                    data["linkaddr"] = selectedData["linkaddr"];
                    data["linktel"] = selectedData["linktel"];
                }
            }
            // The repair fields are locked before the new data source is bound.
            doBaoXiuInfoReadOnly(true);
            Form.DataSource = data;
        }
        /// <summary>
        /// Locks or unlocks the fields tied to a repair record: dealing unit, product, serial, buy
        /// date and subsite.
        /// </summary>
        private void doBaoXiuInfoReadOnly(bool b)
        {
            Form.Btype.IsReadOnly = b;
            Form.Ptype.IsReadOnly = b;
            Form.Serial.IsReadOnly = b;
            Form.BuyDate.IsReadOnly = b;
            Form.Subsite.IsReadOnly = b;
        }

        public void doInitReportDetailData(object sender, ReportInitDetailDataEventArgs e)
        {
            var grid = e.Grid;
            var data = e.Data;
            // Any grid other than GridOut is labelled as the inbound grid.
            data["gridtype"] = grid == Form.GridOut ? "出库" : "入库";
        }

        public void doPTypeEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit txt = (SelectorEdit)sender;
            // When the text is non-empty and unchanged, the existing choice is kept and no lookup
            // is made.
            if (txt.Text != "" && !txt.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }

            var typeID = txt.Text;
            if (typeID != "")
            {
                // "1" lets the lookup include service goods when this bill type shows them, and
                // "0" leaves them out.
                string productserivcetype = "1";
                if (AppBillUtils.isShowServiceGoods(Pack.BillType) == false)
                {
                    productserivcetype = "0";
                }
                IHashObject row = Service.BillQueryBaseInfoService("14", typeID,productserivcetype);
                // Only a match with a non-empty typeid fills the control and the bound data field
                // and cancels the event. Otherwise e.Cancel is left unchanged.
                if (row != null && row["typeid"].ToString() != "")
                {
                    txt.Value = row["typeid"].ToString();
                    txt.Text = row["fullname"].ToString();
                    Form.DataController.SetValue(txt.DataField, row["typeid"]);
                    e.Cancel = true;
                }
            }
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            // Does nothing unless the upload button is visible and enabled and the bill assistant
            // is visible.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible)
                return;
            IHashObject param = new HashObject();
            param["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            param["billtype"] = Form.BillType.Value;
            param["billindextype"] = 0; //单据辅助附件
            param["billnumberid"] = Form.BillNumberId.Value;
            param["guid"] = Pack.BillGuid;

            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));

            //绑定参数
            param.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += (s1, e1) =>
            {
                // The attachment popup is always cleared. It is rebuilt, and the form marked as
                // changed, only when the upload reports a count above zero.
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject data = upAction.GetUpData;
                if (data.GetValue<int>("count") > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.FormIncludeFile);
                }
            };

        }

        public void CurrencyChange(object sender, EventArgs e)
        {

            // With no currency selected, the exchange rate text stays as it was.
            IHashObject data = (IHashObject)Form.Currency.SelectedItem;
            if (data != null)
            {
                Form.ExchangeRate.Text = data["rate"].ToString().Trim();
            }

        }

        public override bool CheckCargoIsEmpty(IHashObject data, bool flag = false)
        {
            return ClientBillUtils.CheckCargoIsEmpty(Pack, data, flag);
        }

        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // The base handler runs before the shared utility handler.
            base.doGridCellBeginEdit(sender, e);
            ClientBillUtils.doGridCellBeginEdit(sender, e);
        }

        public void doSelectionBeforeChangedNew(object sender, EventArgs e)
        {
            ClientBillUtils.doSelectionBeforeChangedNew(sender, e);
        }

        public void ImportData(object sender, EventArgs e)
        {
            // Import is refused unless the account is activated. Each run registers a record under
            // the current user id and sends the template config for that record.
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");

            var param = new HashObject();
            param.Add("UserID", UserInfo.UserID);
            string recordID = ImportUtils.Add(param);
            ImportUtils.SendConfigData("期初上门维修单导入模板.xml", recordID);

        }

        internal void doVipCardInput(object sender, EventArgs e)
        {
            // The card input is allowed only when the service finds the selected currency to be
            // the system base currency, that is, when the returned count is not "0".
            int currency = int.Parse(Form.Currency.Value.ToString());
            var serv = new SaleBillServiceProxy();
            IHashObject data = serv.CheckIsSysCID(currency);
            UIUtils.CheckError(data["count"].ToString() == "0", "币种必须为系统本位币！");
            base.doVipCardInput(sender, e);

        }

        public override void QueryPtypeVipDiscountPrice(IList bill, string vipCountType, decimal CardTypeDiscount, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Service.QueryPtypeVipDiscountPrice(bill, vipCountType, CardTypeDiscount, onSuccess);
        }


        /// <summary>
        /// Reverses doSummaryChanged. Null or zero totals are first set to 0, and the fee then
        /// becomes overall money minus goods total, so 150 − 120 gives 30.
        /// </summary>
        internal void doWxfDataChange(object sender, EventArgs e)
        {
            doDataChange(sender, e);
            if (Form.TotalMoney.Value == null || Convert.ToDecimal(Form.TotalMoney.Value) == 0)
                Form.TotalMoney.Value = 0;
            if (Form.Total.Value == null || Convert.ToDecimal(Form.Total.Value) == 0)
                Form.Total.Value = 0;
            Form.WxTotal.Value = Convert.ToDecimal(Form.TotalMoney.Value) - Convert.ToDecimal(Form.Total.Value);

        }
    }
}
