/*
 * Drives a bill-entry screen for goods detail rows, built from a GAML layout and backed by a bill
 * service proxy. Initialize wires the business-partner selector and price handling, and _refreshUI
 * enables or locks controls from the hdnGridReadOnly flag. The page parameter isini equal to "1"
 * switches on opening-balance mode, which changes titles and visibility, skips cost masking and
 * enables import. Import runs in two steps: ImportData sends a template config, and doImport pulls
 * rows from the server's import table, fills defaults from the header, recalculates them through
 * GridCalcRunner and appends them to the grid before clearing that table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Data;
using CarpaClient.Common;
using Galbenia.Windows;
using CarpaClient.Vch;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using System.Linq.Expressions;
using CarpaServer.Base;
using CarpaServer.Vch.Proxy;
using CarpaClient.Plug;

using CarpaClient.QP.Vch;
using ListItem = Galbenia.Windows.Controls.ListItem;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 受托代销结算单PageAction
    /// </summary>
    public class StGatherBillAction : GoodsBillAction<StGatherBillForm, StGatherBillServiceProxy>
    {
        public StGatherBillAction(StGatherBillForm form) : base(form)
        {
        }

        public StGatherBillAction()
        {
        }

        protected override StGatherBillForm CreateForm()
        {
            // The form is always built from this layout path, so every control reached through
            // Form must be declared there.
            return GamlReader.LoadForm<StGatherBillForm>("Vch/StGatherBill.gaml");
        }

        public override void Initialize()
        {
            // Base initialization runs first. The partner selector's enter handler, the draft
            // locks and the price handler are then applied on top of it.
            base.Initialize();
            ((BaseTypeSelector)Form.Btype.Selector).AfterEnterPress = doBtypeSelectorEnterPress;
            //总金额文本框得到焦点时的处理
            Form.TotalInmoney.GotFocus += noCostEditFocus;
            // All three conditions must hold to lock Subsite, Btype and Denominated: a subsite is
            // set, the bill type loads as a draft, and the server flag IfStypeCanModify is false.
            // The cast needs that key to hold a boolean.
            if (!string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)) && BillTypeExt.isLoadBillDraft(Pack.BillType) && !(bool)ServerContext["IfStypeCanModify"])
            {
                Pack.Subsite.IsReadOnly = true;
                Pack.Btype.IsReadOnly = true;
                Pack.Denominated.IsReadOnly = true;
            }

            // The buy-price handler is bound to Pack and to the same GridCalcRunner that the
            // discount and import recalculations use.
            PriceHandler = PriceRules.BuyPriceHandlerFacotry.Default.Create(Pack, GridCalcRunner);
        }

        protected override void InitlizeIniBill()
        {
            // Opening-balance mode needs isini to be the string "1". A missing key or any other
            // value skips base.InitlizeIniBill and all of these changes.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                base.InitlizeIniBill();
                // The ?? fallback gives a detached button when the layout has no LoadSendBill
                // control, so the next assignment never dereferences null.
                Galbenia.Windows.Controls.Button LoadSendBill = Form.FindControl<Galbenia.Windows.Controls.Button>("LoadSendBill") ?? new Galbenia.Windows.Controls.Button();
                LoadSendBill.IsVisible = false;
                Pack.Grid.Columns["completeqty"].IsVisible = true;
                Form.Title = "期初未结算受托代销结算单";
                Pack.lblTitle.Text = "期初未结算受托代销结算单";
                // Import is shown for opening-balance bills only when the user holds the import
                // right.
                Form.Import.IsVisible = Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;
                //创建明细时可以手动输入货品编码来创建
                (Form.Grid.FindColumn("goodsnumber") as XWSelectorColumn).AllowHandInput = true;
                Form.Import.IsVisible = Limit.LIMIT_INI_BILLS_IMPORT;
            }
        }

        /// <summary>
        /// New detail rows take tax and discount from the header as nullable decimals, so an empty
        /// header value gives null. The rest are fixed starting values: orderid -1, unit rate 1,
        /// blank serial and unit text, zero counters.
        /// </summary>
        protected override void _initDetailData(IHashObject data)
        {
            HashObject master = (HashObject)Form.DataSource;
            data["tax"] = master.GetValue<decimal?>("tax");
            data["discount"] = master.GetValue<decimal?>("discount");
            data["orderid"] = -1;
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["inputcostprice"] = 0;
            data["serialcount"] = 0;
            data["validdays"] = 0;
        }

        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // The base fills the row from the chosen product first. ComputePtypePrice then sets
            // the price, so its result wins over anything the base wrote.
            base._doPtypeSelectorFillData(rowData, selectedData);
            ComputePtypePrice(rowData, selectedData);
        }
        public override void _refreshUI()
        {
            var form = Form;
            string state = form.hdnGridReadOnly.Value.ToString();
            // Only the flag text "1" means read-only. Any other value leaves the bill editable.
            bool canedit = state != "1";
            IControl[] Controls = new IControl[] { form.Tax, form.Discount, 
                form.PriceTrack, 
                form.BillDate, form.BillCode, form.Employee, form.Subsite, 
                form.Department, form.Btype, form.Explain, form.Comment, form.ShowHeadDetail, form.Atype, 
                form.TotalInmoney, form.UserCodeOrFullName, form.QueryFilter, form.QueryPtype, 
                form.btnSendMessage, form.LoadSendBill, form.LoadAuditBill, form.LoadDraft, 
                form.VaildataDraft, 
                form.PriceAdjust, form.Denominated, form.PriceType, 
                form.NCompleteTotal, form.Atypeid1CanSelect, form.Currency, form.entryCode, 
                form.btnImport, form.IfInvoice, form.AlertDay, };
            BatchEnabled(Controls, canedit);
            form.Grid.IsReadOnly = !canedit;
            // The close button and audit marker follow the opposite state: they are active only
            // when the bill is read-only.
            form.btnClose.IsEnabled = !canedit;//关闭按钮
            form.auditBill.IsVisible = !canedit;
            // The multi-header selector stays enabled in both states.
            form.MultAtypeSelect.IsEnabled = true;
            // Tracking appears only for a saved bill (BillNumberId not -1) and only when the user
            // holds the tracking right.
            Form.btnQueryBill.IsVisible = (int)Form.BillNumberId.Value != -1 && Limit.LIMIT_BILLCENTEROT_BILLCHECK;//单据追踪

            // Rate display is refreshed only while editable.
            if (canedit) RateVisible();

        }

        protected override bool doSaveCheck(Bill data)
        {
            // The payment-term check runs only when AlertDay has text. Values 0 to 9998 pass,
            // while 9999 or -1 alert and move focus back. Base and detail checks follow, and &&
            // skips the detail check once base fails.
            if (Galbenia.Windows.Common.UIUtils.CheckAlert(!string.IsNullOrEmpty(Form.AlertDay.Text) && (data.alertday >= 9999 || data.alertday < 0), "收付款期限不能大于等于9999,且不能小于0！"))
            {
                Pack.AlertDay.Focus();
                return false;
            }
            return base.doSaveCheck(data) && CursorControl.CheckDetailsData(data, Form.Grid, Pack.BillType);
        }

        public override void LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Loading is delegated to the service, and results arrive through onSuccess rather
            // than a return value.
            Service.LoadOldGaherBill(billnumberId, billtype, ktypeid, idStr, onSuccess);
        }


        /// <summary>
        /// 无成本权限时隐藏总金额及明细合计中的金额
        /// </summary>
        protected override void doSetRelaceText(IHashObject loadBill)
        {
            //当没有限制的时候直接return
            if (!loadBill.GetValue<bool>("nocostlimit")) return;
            // Opening-balance bills keep amounts visible even without the cost right.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1") return;
            var grid = Form.Grid;
            // A null or zero total keeps its text, but the field becomes read-only in either case.
            if (Form.TotalInmoney.Value != null && Convert.ToInt32(Form.TotalInmoney.Value) != 0)
            {
                Form.TotalInmoney.ReplaceText = "****";
            }
            Form.TotalInmoney.IsReadOnly = true;


            // Each column name must exist in the grid, since the FindColumn result is used
            // directly; these twelve amount footers are masked.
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


        /// <summary>
        /// 用于回车事件
        /// </summary>
        public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject result)
        {
            // A null result means nothing was picked, so the bill is left unchanged.
            if (result == null) return;
             SetBtypeAppend(result);
        }

        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The sender must be an XWSelectorEdit whose Selector is a BGTypeSelector, or the
            // casts throw.
            BGTypeSelector grid = (BGTypeSelector)(sender as XWSelectorEdit).Selector;
            IHashObject result = (IHashObject)grid.SelectedData;
           
            SetBtypeAppend(result);
        }

        private void SetBtypeAppend(IHashObject result)
        {
            IHashObject DataSource = (IHashObject)Pack.Form.DataSource;
            NumberEdit Edit = Pack.Discount;
            // The partner's buy discount applies only when present and non-null, and only for grid
            // types "2" or "4". It is written to the header field, pushed through
            // _doChangeBillDiscount to recalculate the rows, then shown in the editor.
            if (result.ContainsKey("buyzekou") && result["buyzekou"] != null && (DataSource["gridtype"].ToString() == "2" || DataSource["gridtype"].ToString() == "4"))
            {
                DataSource[Edit.DataField] = result["buyzekou"];
                GridCalcRunner._doChangeBillDiscount(Convert.ToDecimal(result["buyzekou"]));

                Edit.Value = result["buyzekou"];
            }
            DropDownEdit PriceType = Pack.PriceType;
            // A buy price of "0" or a missing one leaves PriceType alone.
            if (result.ContainsKey("buyprice") && Convert.ToString(result["buyprice"]) != "0")
            {
                bool flag = true;
                // The scan keeps running after a match, which only reassigns the same value. flag
                // stays true only when no item matches. Example: buyprice 9 with items 1–7 leaves
                // flag true and raises the alert.
                for (int i = 0, l = PriceType.ItemCount; i < l; i++)
                {
                    ListItem item = PriceType.Items[i];
                    if (item.Value.ToString() == result["buyprice"].ToString())
                    {
                        PriceType.Value = result["buyprice"];
                        flag = false;
                    }
                }
                Galbenia.Windows.Common.UIUtils.CheckAlert(flag, ClientBillUtils.BuyPriceAlertMsg(result.GetValue<string>("buyprice")));
            }
        }


        public void doOldBill(object sender, EventArgs e)
        {
            base.doOldBill(sender, e);
        }

        /// <summary>
        /// 多表头选择器
        /// </summary>
        public void doMultAtypeSelector(object sender, EventArgs e)
        {
            // The multi-header selector opens modally and receives the bill date as billdate.
            PageAction Action = ObjectFactory.Create<PageAction>(typeof(BillMultAtypeSelectorAction));
            Action.PageParams["billdate"] = Form.BillDate.Value;
            Action.ExecuteModal();
        }

        /// <summary>
        /// 当score变化后，要把焦点渡给列表，才可重新得到焦点
        /// </summary>
        public void doGridFocus(object sender, EventArgs e)
        {
            Form.Grid.Focus();
        }
        public void DoUpFile(Object sender, EventArgs e)
        {
            // Uploads proceed only when the upload button is visible and enabled and the assistant
            // panel is visible. Otherwise the call does nothing.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible) return;
            IHashObject param = new HashObject();
            // The dialog receives the read-only flag, bill type, id and guid, with billindextype
            // fixed at 0.
            param["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            param["billtype"] = Form.BillType.Value;
            param["billindextype"] = 0;
            param["billnumberid"] = Form.BillNumberId.Value;
            param["guid"] = Pack.BillGuid;
            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            param.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            //展示结果
            upAction.Form.Ok += (s1, e1) =>
            {
                // On Ok the file popup is always cleared. It is rebuilt, and the form marked
                // changed, only when the upload reports a count above zero.
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                var ret = upAction.GetUpData;
                if (ret.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, BillState.IncludeFile);
                }
            };
        }
        /// <summary>
        /// 受托、代销结算币种修改时明细状态价格同时修改事件
        /// </summary>
        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            // Currency changes recalculate totals and invoice money only in opening-balance mode.
            // Otherwise this override does nothing.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                this.SetTotalMoney();
                this.SetInvoiceMoney();
            }
        }
        #region 期初导入功能(且添加一级表头，同时导入）
        /// <summary>
        /// 把数据发送到指定的服务器IIS端。
        /// </summary>
        public void ImportData(object sender, EventArgs e)
        {
            // Hidden Import makes this a no-op, which is why OnLoaded makes it visible first.
            if (!Form.Import.IsVisible) return;
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");
            IHashObject paramObj = new HashObject();
            paramObj.Add("UserID", UserInfo.UserID);
            // The key returned for the UserID parameters is sent along with the template name.
            string key = ImportOCX.ImportUtils.Add(paramObj);
            ImportOCX.ImportUtils.SendConfigData("期初未结算受托代销结算单导入模板.xml", key);
        }
        /// <summary>
        /// 把数据加载到Gird里面
        /// </summary>
        internal void doImport(object sender, EventArgs e)
        {
            IHashObject HeadRowData = Pack.Form.SaveData().Clone();
            // The rate is always required. A branch is required only when SysData.IfSType is on.
            UIUtils.CheckError(string.IsNullOrEmpty(HeadRowData.GetValue<string>("rate")), "汇率不能为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(HeadRowData.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            // The user id, a fixed marker and the branch id are joined into one value, sent under
            // the UserID config key.
            string param = string.Concat(UserInfo.UserID, "я145#", HeadRowData.GetValue<string>("stypeid"));
            ((GoodsBillServiceProxy)Service).DeleteImportInfo(UserInfo.UserID, "145");
            //在导入模块临时表中插入数据方便导入时需要明细数据（主要为结算数量）
            IHashObject paramObj = new HashObject();
            paramObj.Add(ImportOCX.ConfigKeyData.UserID, param);
            // Earlier import rows for this user and code "145" are cleared just before the new
            // config goes out.
            paramObj.Add("billtype", "145");
            ImportOCX.ImportUtils.SendConfigData("受托代销结算单模板.xml", ImportOCX.ImportUtils.Add(paramObj));
            string curmsaleprice2;
            // The grid's price-type value picks which price field the server returns in
            // curmsaleprice2.
            curmsaleprice2 = GetPricetype(Form.PriceType.Value);
            IList gridData = ((GoodsBillServiceProxy)Service).ShowImportInfoByPrices(UserInfo.UserID, "145", (Form.Subsite.Value ?? string.Empty).ToString(), curmsaleprice2);
            // With no returned rows, the grid and the import table are left as they are.
            if (gridData.Count > 0)
            {
                //判断商品单价是否空或为0时，那取之前记录1的价格
                int type = 0;
                // Imported rows are appended after the rows already in the grid.
                IList grid = Form.Grid.SaveData();
                for (int i = 0, j = gridData.Count; i < j; i++)
                {
                    HashObject item = (HashObject)gridData[i];
                    //商品单价是否空或为0时，那取之前记录1的价格
                    //新增时去原单价1
                    if (item["strprice"] == null)
                    {
                        // With a null or blank strprice, the row takes curmsaleprice2 as its price
                        // and is recalculated through PriceChange. A given strprice becomes
                        // curmsaleprice and uses CurmSalePriceChange instead.
                        item["price"] = item["curmsaleprice2"];
                        item["strprice"] = item["curmsaleprice2"];
                        type = 0;
                    }
                    else if (item["strprice"].ToString().Trim().Length == 0)
                    {
                        item["price"] = item["curmsaleprice2"];
                        item["strprice"] = item["curmsaleprice2"];
                        type = 0;
                    }
                    else
                    {
                        item["curmsaleprice"] = item["strprice"];
                        type = 1;
                    }
                    //判断商品税率是否空或为0时  明细税率没有的话取表头的税率值
                    if (item["tax"] == null)
                    {
                        // Missing or blank row tax falls back to the header tax text, trimmed.
                        item["tax"] = Form.Tax.Text.Trim();
                    }
                    else if (item["tax"].ToString().Trim().Length == 0)
                    {
                        item["tax"] = Form.Tax.Text.Trim();
                    }
                    //判断商品折扣是否空或为0时  明细税率没有的话取表头的折扣率值
                    if (item["discount"] == null)
                    {
                        // Missing or blank row discount likewise takes the header discount text.
                        item["discount"] = Form.Discount.Text.Trim();
                    }
                    else if (item["discount"].ToString().Trim().Length == 0)
                    {
                        item["discount"] = Form.Discount.Text.Trim();
                    }
                    //计算一次
                    if (type == 1)
                    {
                        // The price recalculation runs before MQtyChange in both branches.
                        GridCalcRunner.CurmSalePriceChange(item);
                        GridCalcRunner.MQtyChange(item);
                    }
                    else
                    {
                        GridCalcRunner.PriceChange(item);
                        GridCalcRunner.MQtyChange(item);
                    }
                    grid.Add(item);
                }
                // The grid gets the combined list, and the form data saved from it goes to
                // doAccountQty.
                Form.Grid.DataSource = grid;
                IHashObject lastData = Form.SaveData();
                this.doAccountQty(lastData);
                //当数据用完后需要删除数据，达到最后一层数据保存并刷掉临时表
                ((GoodsBillServiceProxy)Service).DeleteImportInfo(UserInfo.UserID, "145");
            }
        }
        /// <summary>
        /// Maps a price-type number to a price field name. For example, 3 gives "PreBuyPrice3", 6
        /// gives "TopBuyPrice" and 7 gives "retailprice". Other values return an empty string.
        /// </summary>
        internal string GetPricetype(object d)
        {
            string PricetypeStr = "";
            // Convert.ToInt32 throws on non-numeric text, so the value must be numeric or null.
            int intPricetype = Convert.ToInt32(d);
            if (intPricetype >= 1 && intPricetype <= 5)
            {
                PricetypeStr = "PreBuyPrice" + intPricetype;
            }
            else
            {
                switch (intPricetype)
                {
                    case 6:
                        PricetypeStr = "TopBuyPrice";
                        break;
                    case 7:
                        PricetypeStr = "retailprice";
                        break;
                }
            }
            return PricetypeStr;
        }
        #endregion
        internal void OnLoaded(object sender, EventArgs e)
        {
            // When a page opens in opening-balance mode with a dr parameter, import starts
            // immediately. Import is made visible first because ImportData returns early when it
            // is hidden.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1" && PageParams.ContainsKey("dr"))
            {
                Form.Import.IsVisible = true;
                ImportData(sender, e);
            }
        }
    }
}
