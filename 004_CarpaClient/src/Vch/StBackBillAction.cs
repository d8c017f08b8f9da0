/*
 * Drives the StBackBill goods-bill page on top of GoodsBillAction. Initialize wires the Btype
 * selector, locks header fields for loaded drafts and installs a buy-price handler. Choosing a
 * Btype pushes its buy discount and buy price type into the header. New and imported detail rows
 * are seeded by _initDetailData, and doImportBill rebuilds the bill from rows picked in an import
 * dialog, then refreshes warehouse, quantities, prices and cost masking. _refreshUI toggles
 * editing from the hidden read-only flag, and the upload handler rebuilds the attachment popup.
 */
using System;
using System.Collections;
using CarpaClient.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using Carpa.Net;
using CarpaClient.QP.Stat;
using System.Collections.Generic;
using CarpaClient.Vch.PriceRules;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    public class StBackBillAction : GoodsBillAction<StBackBillForm, StBackBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Pressing Enter in the Btype selector routes the chosen row through
            // doBtypeSelectorEnterPress, which shares SetBtypeAppend with the mouse selection
            // handler.
            Form.Btype.Selector.AfterEnterPress = doBtypeSelectorEnterPress;
            // Three conditions must all hold to lock the header: Subsite already has a value, the
            // bill type loads drafts, and the server flag IfStypeCanModify is false. In that case
            // Subsite, Btype and Denominated become read-only.
            if (!string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)) && BillTypeExt.isLoadBillDraft(Pack.BillType) && !(bool)ServerContext["IfStypeCanModify"])
            {
                Pack.Subsite.IsReadOnly = true;
                Pack.Btype.IsReadOnly = true;
                Pack.Denominated.IsReadOnly = true;
            }
            // The price handler is built only after base.Initialize, because it needs Pack and
            // GridCalcRunner to exist.
            PriceHandler = BuyPriceHandlerFacotry.Default.Create(Pack, GridCalcRunner);
        }

        /// <summary>
        /// Seeds a blank detail row before it is merged with selected or imported data. Tax and
        /// discount come from the current header, and the remaining fields get fixed defaults such
        /// as orderid -1 and unitrate 1.
        /// </summary>
        protected override void _initDetailData(IHashObject data)
        {
            var head = (HashObject)Form.DataSource;
            data["tax"] = head.GetValue<decimal?>("tax");
            data["discount"] = head.GetValue<decimal?>("discount");
            data["orderid"] = -1;
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["inputcostprice"] = 0;
            data["oldid"] = 0;
            data["oldbillnumberid"] = 0;
        }

        public override void _refreshUI()
        {
            var form = Form;
            string read = ((Form.hdnGridReadOnly.Value).ToString());
            // b means editable. It is false only when hdnGridReadOnly holds "1"; for example, "0"
            // or an empty value leaves b true.
            bool b = !(read == "1");
            IControl[] controls = 
            {
                form.Tax, form.Discount, form.PriceTrack,
                form.BillDate, form.BillCode, form.Employee, form.Subsite, form.Department,
                form.Btype, form.Stock, form.Explain, form.Comment, form.ShowHeadDetail,
                form.UserCodeOrFullName, form.QueryFilter,form.QueryPtype,
                form.btnSendMessage, form.LoadAuditBill, form.LoadSendBill, form.LoadDraft, form.VaildataDraft, form.VaildataSave,
                form.ImportBill, form.PriceAdjust, 
                form.Denominated, form.PriceType, form.Currency,form.entryCode,
                form.warehouseoutday,form.linkAddr,form.linkMan,form.linkTel,form.IsNeedTransport};
            BatchEnabled(controls, b);
            // These controls run opposite to the batch above, so Close and the audit indicator
            // appear only in read-only mode, and the grid locks at the same time.
            form.btnClose.IsEnabled = !b;
            form.Grid.IsReadOnly = !b;
            form.auditBill.IsVisible = !b;
            // The query-bill button needs a saved bill (BillNumberId not -1) and the bill-check
            // limit flag.
            Form.btnQueryBill.IsVisible = (int)Form.BillNumberId.Value != -1 && 
                CarpaClient.Limit.LIMIT_BILLCENTEROT_BILLCHECK;
            if (b)
                RateVisible();
        }

        public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject result)
        {
            var form = Form;
            // A null result means nothing was chosen, so the header is left untouched.
            if (result == null)
                return;
            SetBtypeAppend(result);
        }

        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The sender is expected to be an XWSelectorEdit whose selector is a BGTypeSelector;
            // its SelectedData holds the chosen Btype row.
            var selector = (sender as XWSelectorEdit).Selector as BGTypeSelector;
            var result = selector.SelectedData as Carpa.Collections.IHashObject;
            SetBtypeAppend(result);
        }

        /// <summary>
        /// 设置选择的往来单位后的其他属性
        /// </summary>
        /// <param name="result">选择的往来单位数据</param>
        private void SetBtypeAppend(IHashObject result)
        {
            var head = (HashObject)Pack.Form.DataSource;
            var discount1 = Form.Discount;
            // The Btype's buy discount is applied only when it is non-null and non-zero and the
            // header gridtype is "2" or "4". The discount is written to the header, recalculated
            // across the grid, and then shown in the Discount control.
            if (!AppUtils.IsNullOrZero((decimal?)result["buyzekou"]) && (head["gridtype"].ToString() == "2" || head["gridtype"].ToString() == "4"))
            {
                head[discount1.DataField] = result["buyzekou"];
                GridCalcRunner._doChangeBillDiscount(Convert.ToDecimal(result["buyzekou"]));
                discount1.Value = result["buyzekou"];
            }
            var cmb = Pack.PriceType;
            // A buyprice of "0" or a missing buyprice leaves the price type combo as it is.
            if (result.ContainsKey("buyprice") && Convert.ToString(result["buyprice"]) != "0")
            {
                // isFind starts true and is cleared whenever a combo item's value equals buyprice.
                // CheckAlert therefore receives true only when no item matches.
                bool isFind = true;
                for (int i = 0, l = cmb.ItemCount; i < l; i++)
                {
                    var item = cmb.Items[i];
                    if (item.Value.ToString() == result["buyprice"].ToString())
                    {
                        cmb.Value = result["buyprice"];
                        isFind = false;
                    }
                }
                Galbenia.Windows.Common.UIUtils.CheckAlert(isFind, CarpaClient.Vch.ClientBillUtils.BuyPriceAlertMsg(result.GetValue<string>("buyprice")));
            }
        }

        public override void _doPtypeSelectorFillData(IHashObject rowData, Carpa.Collections.IHashObject selectedData)
        {
            base._doPtypeSelectorFillData(rowData, selectedData);
            // The base fill runs first, so ComputePtypePrice sees the row already filled with the
            // selected product.
            ComputePtypePrice(rowData, selectedData);
        }

        public override void _InitFillCargoKid(IHashObject rowData, Carpa.Collections.IHashObject selectedData)
        {
            // Without cargo-space management, the row takes the first cargo the server returns for
            // its warehouse. A row with no ktypeid is skipped. With cargo management on, the base
            // logic decides.
            if (!UserConfig.mngcargospace)
            {
                var ktypeid = rowData.GetValue<string>("ktypeid", "");
                if (string.IsNullOrEmpty(ktypeid))
                    return;
                IList list = Service.GetKtypeCargo(ktypeid);
                var intocargo = list[0] as IHashObject;
                rowData["cargoid"] = intocargo.GetValue<int>("cargoid", 0);
                rowData["cargofullname"] = intocargo.GetValue<string>("fullname", "");
            }
            else
            {
                base._InitFillCargoKid(rowData, selectedData);
            }
        }

        /// <summary>
        /// 加载原始单据
        /// </summary>
        public override void LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The loading is delegated to the service's LoadOldGaherBill, and onSuccess receives
            // the loaded bill asynchronously.
            Service.LoadOldGaherBill(billnumberId, billtype, ktypeid, idStr, onSuccess);
        }

        protected override void doSetRelaceText(IHashObject loadBill)
        {
            // Masking applies only when the loaded bill is marked nocostlimit and the page is not
            // opened with isini "1". Otherwise the footers are left as they are, because this
            // method never clears a replacement text.
            if (!loadBill.GetValue<bool>("nocostlimit"))
                return;
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
                return;
            var grid = Form.Grid;
            // The footers of every price, amount and tax column show "****" in place of their
            // totals.
            grid.FindColumn("curmsaleprice").FooterReplaceText = "****";
            grid.FindColumn("nsaletotal").FooterReplaceText = "****";
            grid.FindColumn("nsaleprice").FooterReplaceText = "****";
            grid.FindColumn("curmdiscountprice").FooterReplaceText = "****";
            grid.FindColumn("ntotal").FooterReplaceText = "****";
            grid.FindColumn("curmtaxprice").FooterReplaceText = "****";
            grid.FindColumn("ntaxtotal").FooterReplaceText = "****";
            grid.FindColumn("ntaxmoney").FooterReplaceText = "****";
            grid.FindColumn("total").FooterReplaceText = "****";
            grid.FindColumn("discounttotal").FooterReplaceText = "****";
            grid.FindColumn("taxmoney").FooterReplaceText = "****";
            grid.FindColumn("taxtotal").FooterReplaceText = "****";
        }

        protected override bool doSaveCheck(Bill data)
        {
            // Because of &&, the grid detail check runs only when the base check has passed.
            return base.doSaveCheck(data) && CursorControl.CheckDetailsData(data, Form.Grid, Pack.BillType, 0);
        }

        /// <summary>
        /// 摘要导入
        /// </summary>
        public void doImportBill(object sender, EventArgs e)
        {
            // The import works on a clone of the saved data, so the form is not changed until
            // DataSource is replaced near the end. Imported rows are appended to the existing
            // details list.
            var bill = Form.SaveData(true).Clone();
            var billDetails = (IList)bill["details"];

            var action = ObjFty.New<CarpaClient.QP.Stat.ImportBillAction>();
            action.PageParams["billtypes"] = "301,34,6,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // The header warehouse is cleared before the merge. When isMulKtype is false,
                // account quantities on the existing rows are cleared too.
                bill["ktypeid"] = null;
                bill["kfullname"] = null;
                if (!isMulKtype)
                {
                    new StatUtils().ClearAccountQty(billDetails);
                }

                var data = action.Form.SaveData();
                var datas = (IList)data["SelectedItems1"];
                // Every row of SelectedItems1 overwrites the bill explain, so the last row's
                // explain is kept. Each row is also passed to AllowCurrenyTrac.
                for (int i = 0, l = datas.Count; i < l; i++)
                {
                    var sdata = (HashObject)datas[i];
                    bill["explain"]=sdata["explain"];
                    AllowCurrenyTrac(sdata);
                }
                var selectedDatas = (IList)data["SelectedItems"];
                for (int i = 0, l = selectedDatas.Count; i < l; i++)
                {
                    IHashObject details = (HashObject)selectedDatas[i];
                    // Each imported row is converted, then merged with a blank row from
                    // _initDetailData so the defaults exist before the currency and assistant-unit
                    // calculations run.
                    details = new StatUtils().doImportBillRowData(details);
                    var rowData = new HashObject();
                    this._initDetailData(rowData);
                    var newData = StringHelper.CombineHash(rowData, details);
                    this.GridCalcRunner.CurrencyChange(newData);
                    this.GridCalcRunner.SetAssistantUnit(newData);   // 联动副单位
                    // Builds a readable unit relation. For example, munit "box", munitrate 12.50
                    // and unit "pcs" give "1 box = 12.5 pcs", because the format drops trailing
                    // zeros.
                    newData["conversionrelationship"] = string.Format("1 {0} = {1} {2}", newData.GetValue<string>("munit", ""), newData.GetValue<decimal>("munitrate", 1).ToString("0.########"),
                                                        newData.GetValue<string>("unit", ""));
                    // A row is marked nocostlimit when the user lacks the check-cost-price limit
                    // and the dialog did not return noprice true. The same test is stored on the
                    // header later.
                    if (!CarpaClient.Limit.LIMIT_CHECKCOSTPRICE && !data.GetValue<bool>("noprice", false))
                    {
                        newData["nocostlimit"] = true;
                    }
                    billDetails.Add(newData);
                }
                if (!Pack._IfUseMulKtype)
                {
                    // Without multiple warehouses, every detail row, old or imported, loses its
                    // warehouse and cargo fields, including the transfer-style in/out pairs. The
                    // warehouse is then handled from the header Stock control.
                    for (int i = 0; i < billDetails.Count; i++)
                    {
                        var detail = (IHashObject)billDetails[i];
                        if (detail.ContainsKey("ktypeid"))
                            detail["ktypeid"] = null;
                        if (detail.ContainsKey("kfullname"))
                            detail["kfullname"] = null;

                        //调拨单
                        if (detail.ContainsKey("ktypeid2"))
                            detail["ktypeid2"] = null;
                        if (detail.ContainsKey("kfullname2"))
                            detail["kfullname2"] = null;
                        //调拨单
                        if (detail.ContainsKey("outcargoid"))
                            detail["outcargoid"] = null;
                        if (detail.ContainsKey("incargoid"))
                            detail["incargoid"] = null;

                        if (detail.ContainsKey("cargofullnameout"))
                            detail["cargofullnameout"] = null;
                        if (detail.ContainsKey("cargofullnamein"))
                            detail["cargofullnamein"] = null;

                        if (detail.ContainsKey("cargoid"))
                            detail["cargoid"] = null;
                        if (detail.ContainsKey("cargofullname"))
                            detail["cargofullname"] = null;
                    }
                }
                bill["details"] = billDetails;
                bill["nocostlimit"] = (!Limit.LIMIT_CHECKCOSTPRICE && !data.GetValue<bool>("noprice", false));
                this.Form.DataSource = bill;
                //重新获得仓库编码
                this.Service.IfReGetBillCode(
                            (int)Pack.BillType,
                            "仓库编号", delegate(bool result)
                            {
                                if (result)
                                    this.ButtonClickRunner.doGetNewBillCode("GET");
                            });
                // These steps run after DataSource is replaced, so the new rows get the warehouse,
                // account quantities, prices and cost masking. The page is then marked modified.
                ChangeGridKtype(this.Form.Stock);
                doChangeAccountQty(this.Form.Stock);
                RefreshPrice(this.Form.Grid);
                doSetRelaceText(bill);
                _modified = true;
            };
        }

        public void doDrdjmx(object sender1, EventArgs e1)
        {
            // The import runs only while the Import button is visible and enabled, so this entry
            // point follows the same state as the button.
            if (Form.ImportBill.IsVisible && Form.ImportBill.IsEnabled)
            {
                doImportBill(sender1, e1);
            }
        }

        public void doGridFocus(object sender, EventArgs e)
        {
            Form.Grid.Focus();
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            // The upload dialog opens only while its button is visible and enabled.
            if (!(Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled))
                return;
            var data = new HashObject();
            // The dialog receives the read-only flag, bill type, bill number id and bill GUID
            // through its PageParams.
            data["readonly"] = (Form.hdnGridReadOnly.Value).ToString();
            data["billtype"] = Form.BillType.Value;
            data["billindextype"] = 0;
            data["billnumberid"] = Form.BillNumberId.Value;
            data["guid"] = Pack.BillGuid;
            var upAction = ObjFty.NewT<QP_BillUpFileAction>();

            data.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += (s1, e1) =>
            {
                // On OK, the old attachment popup is always removed. It is rebuilt with NotReview
                // state, and the form is flagged as changed, only when the upload reports a count
                // above zero.
                FloatingControlImplement.ClearInCludeFilePopup(Form);//清空原浮动控件
                var upData = upAction.GetUpData;
                if (upData.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.NotReview);
                }
            };
        }

        public override void ClearFullData(IHashObject newData, IHashObject fullData)
        {
            // The base runs first. After it, a fullData without cargoid inherits cargoid and
            // cargofullname from newData. A null argument ends the method once the base has run.
            base.ClearFullData(newData, fullData);
            if (newData == null || fullData == null)
                return;

            if (!fullData.ContainsKey("cargoid") && newData.ContainsKey("cargoid"))
            {
                fullData["cargoid"] = newData["cargoid"];
                fullData["cargofullname"] = newData["cargofullname"];
            }
        }

        public StBackBillAction(StBackBillForm form)
            : base(form)
        {
        }

        public StBackBillAction()
        {
        }

        protected override StBackBillForm CreateForm()
        {
            return GamlReader.LoadForm<StBackBillForm>("Vch/StBackBill.gaml");
        }
    }
}
