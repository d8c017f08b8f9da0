/*
 * Runs a purchase exchange bill form that has an inbound grid (GridIn) and an outbound grid
 * (GridOut). A difference amount is derived as the inbound total minus the outbound total, and a
 * separate after-preference amount is derived from that difference. Initialize attaches selector
 * and focus handlers and builds the price handler. _refreshUI switches editability from the hidden
 * read-only flag and then reapplies the opening-bill layout when the isini page parameter is "1".
 * The doLoadSerial handler records its sender in tempgrid, and the gift-toggle handler later acts
 * on that grid. doSetRelaceText puts the "****" money masks on, _doRefresh takes them off, and the
 * summary and after-preference calculations copy the mask onto the fields they derive.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient.ImportOCX;
using CarpaClient.QP.Vch;
using Galbenia.Windows.Gaml;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using SelneFen.Common;
using SelneFen.Controls;
using CarpaClient.Finance;
using SelneFen.ImportOCX;
using CarpaClient.Plug;
using SelneFen.QP.Vch;
using CarpaClient.Vch.Extensions;
using CarpaClient.Vch.PriceRules;
using CarpaServer.Common.Proxy;
using CarpaClient.Vch;
using Math = CarpaClient.Math;

namespace SelneFen.Vch
{
    /// <summary>
    /// 采购换货
    /// </summary>
    public class BuyGoodsExchangeBillAction : GoodsBillAction<BuyGoodsExchangeBillForm, CarpaServer.Vch.Proxy.BuyGoodsExchangeBillServiceProxy>
    {
        #region 构造函数
        public BuyGoodsExchangeBillAction(BuyGoodsExchangeBillForm form)
            : base(form)
        {
        }

        public BuyGoodsExchangeBillAction()
        {
        }
        #endregion
       
        /// <summary>
        /// Grid that last raised doLoadSerial. doChangeRowState reads it and does nothing while it
        /// is still null.
        /// </summary>
        DataGrid tempgrid = null;
        /// <summary>
        /// 创建页面时实现该方法创建窗体
        /// </summary>
        /// <returns></returns>
        protected override BuyGoodsExchangeBillForm CreateForm()
        {
            // The form is built from the named gaml layout file, not in code.
            return GamlReader.LoadForm<BuyGoodsExchangeBillForm>("Vch/BuyGoodsExchangeBill.gaml");
        }

        /// <summary>
        /// 在这里初始化数据
        /// </summary>
        public override void Initialize()
        {
            // Base setup runs before the handlers and the price handler below are attached.
            base.Initialize();

            (Form.Btype.Selector as BaseTypeSelector).AfterEnterPress += new AfterSelectorEnterPress(doBtypeSelectorEnterPress);
            Form.TotalInmoney.GotFocus += new EventHandler(noCostEditFocus);

            // Subsite and Btype are locked only when all three hold: a Subsite is already set, the
            // bill type loads drafts, and the server setting IfStypeCanModify is false. The cast
            // assumes that setting is stored as a bool.
            if (!string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)) &&
                    BillTypeExt.isLoadBillDraft(Pack.BillType) && (!(bool)ServerContext["IfStypeCanModify"]))
            {
                Pack.Subsite.IsReadOnly = true;
                Pack.Btype.IsReadOnly = true;
            }

            // Price lookups for both grids go through this handler, which is built from the same
            // Pack and GridCalcRunner that the other methods here use.
            PriceHandler = BuyPriceHandlerFacotry.Default.Create(Pack, GridCalcRunner);
        }

        /// <summary>
        /// 初始化表体数据行
        /// </summary>
        /// <param name="data"></param>
        protected override void _initDetailData(IHashObject data)
        {
            var footData = Form.DataSource;
            var form = Form;
            // New detail rows take the footer's current tax and discount, so each new line starts
            // with the bill-level rates.
            data["tax"] = footData.GetValue<decimal?>("tax");
            data["discount"] = footData.GetValue<decimal?>("discount");
            // The remaining defaults give a single-unit row with unit rate 1, no serial and no
            // cost flags.
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";

            data["unitone"] = "";
            data["unittwo"] = "";

            data["inputcostprice"] = 0;
            data["handzerocost"] = 0;
            data["goodsnumberprice"] = -1;
        }

        protected override void InitlizeIniBill()
        {
            // Applies only to opening bills, where the page parameter isini is "1". It is called
            // at the end of every _refreshUI, so these settings are reapplied after each refresh.
            if (PageParams.ContainsKey("isini")
                && PageParams.GetValue<string>("isini") == "1")
            {
                base.InitlizeIniBill();
                // Because of the ?? fallback, a missing LoadBuyBill button is hidden on a
                // throwaway instance instead of throwing.
                var importControl = Form.FindControl<Button>("LoadBuyBill") ?? new Button();
                importControl.IsVisible = false;
                Pack.GridIn.Columns["completeqty"].IsVisible = true;
                Pack.GridOut.Columns["completeqty"].IsVisible = true;
                Form.Title = "期初未结算采购换货单";
                Pack.lblTitle.Text = "期初未结算采购换货单";
                Form.Import.IsVisible = Form.Import.IsVisible && CarpaClient.Limit.LIMIT_INI_BILLS_IMPORT;
                // Hand input for goodsnumber is switched on only when the column is an
                // XWSelectorColumn. Other column types are left unchanged.
                if (Form.GridOut.FindColumn("goodsnumber") is XWSelectorColumn)
                    (Form.GridOut.FindColumn("goodsnumber") as XWSelectorColumn).AllowHandInput = true;

                if (Form.GridIn.FindColumn("goodsnumber") is XWSelectorColumn)
                    (Form.GridIn.FindColumn("goodsnumber") as XWSelectorColumn).AllowHandInput = true;
                // On opening bills, Import, IsNeedTransport and the outbound sendedqty column all
                // end up hidden, whatever the permission check above gave.
                Form.Import.IsVisible = false;
                Form.IsNeedTransport.IsVisible = false;
                Form.GridOut.FindColumn("sendedqty").IsVisible = false;
            }
        }

        /// <summary>
        /// 修改状态刷新界面
        /// </summary>
        public override void _refreshUI()
        {
            BuyGoodsExchangeBillForm form = Form;
            // The value "1" means read-only. Any other value makes the bill editable.
            var readOnly = form.hdnGridReadOnly.Value.ToString();
            bool ifneed2edit = readOnly != "1";
            IControl[] refreshControls = new IControl[]{
                form.Tax, form.Discount, form.PriceType, form.BillDate, form.BillCode
                , form.Employee, form.Subsite, form.Department, form.Btype, form.StockIn
                , form.StockOut, form.Explain, form.Comment, form.ShowHeadDetail, form.Atype
                , form.Preference, form.TotalInmoney, form.GridSelect, form.UserCodeOrFullName, form.QueryFilter
                , form.QueryPtype
                , form.btnSendMessage, form.LoadAuditBill, form.LoadDraft, form.VaildataDraft, form.VaildataSave
                , form.Denominated, form.NCompleteTotal, form.Atypeid1CanSelect
                , form.entryCodeIn
                , form.entryCodeOut
                , form.Currency
                ,form.IfInvoice,form.RefreashAccountQty,form.LoadBuyBill,form.AlertDay
                ,form.RefreashAccountQty
                ,form.linkAddr,form.linkMan,form.linkTel
                ,form.IsNeedTransport
                ,form.StockInDeadline
            };
            // One flag drives the header controls and both grids. auditBill and btnClose follow
            // the opposite rule: they are shown or enabled only when the bill is read-only.
            BatchEnabled(refreshControls, ifneed2edit);
            form.GridIn.IsReadOnly = !ifneed2edit;
            form.GridOut.IsReadOnly = !ifneed2edit;
            form.auditBill.IsVisible = !ifneed2edit;
            form.btnClose.IsEnabled = !ifneed2edit;
            // btnQueryBill is shown only for a saved bill (BillNumberId other than -1) when the
            // bill-check permission is granted. The cast assumes Value holds an int.
            form.btnQueryBill.IsVisible = ((int)Form.BillNumberId.Value) != -1 && CarpaClient.Limit.LIMIT_BILLCENTEROT_BILLCHECK;
            if (ifneed2edit)
                RateVisible();
            // Opening-bill adjustments run last, so they override the visibility set above.
            InitlizeIniBill();
        }
      
        //清除界面数据
        public override void _doRefresh()
        {
            BuyGoodsExchangeBillForm form = Form;
            //金额
            form.TotalExMoney.ReplaceText = null; //金额   
            form.TotalInmoney.ReplaceText = null;//金额     
            form.AfterPreference.ReplaceText = null; //优惠后金额     
            form.TotalInmoney.IsReadOnly = false;
            // The variable gridout refers first to GridIn and then to GridOut. Only the total,
            // taxtotal and discounttotal footers are cleared; other footers masked by
            // doSetRelaceText keep their text.
            DataGrid gridout = form.GridIn;//确定哪些需要修改为金额
            gridout.FindColumn("total").FooterReplaceText = null;    // 金额  
            gridout.FindColumn("taxtotal").FooterReplaceText = null;    // 价税合计    20101126  
            gridout.FindColumn("discounttotal").FooterReplaceText = null;	//折扣额  
            gridout = form.GridOut;//确定哪些需要修改为金额
            gridout.FindColumn("total").FooterReplaceText = null;    // 金额  
            gridout.FindColumn("taxtotal").FooterReplaceText = null;    // 价税合计    20101126  
            gridout.FindColumn("discounttotal").FooterReplaceText = null;	//折扣额  
        }

        /// <summary>
        /// 装载明细未修改成货币
        /// </summary>
        /// <param name="loadBill"></param>
        protected override void doSetRelaceText(IHashObject loadBill)
        {
            // Masking applies only when the loaded bill has nocostlimit set and the bill is not an
            // opening bill.
            if (!loadBill.GetValue<bool>("nocostlimit"))
                return;
            if (PageParams.ContainsKey("isini")
               && PageParams.GetValue<string>("isini") == "1")
                return;
            BuyGoodsExchangeBillForm form = Form;
            // The exact string "****" matters: doSummaryChanged and doCalAfterPreference compare
            // column footers against it to decide whether to mask the totals they derive.
            form.TotalExMoney.ReplaceText = "****"; //金额   
            form.TotalInmoney.ReplaceText = "****";//金额     
            form.AfterPreference.ReplaceText = "****"; //优惠后金额     
            form.TotalInmoney.IsReadOnly = true;
            // Multi-account selection is disabled as well while amounts are masked.
            Form.MultAtypeSelect.IsEnabled = false;
            DataGrid gridout = form.GridIn;//确定哪些需要修改为金额
            gridout.FindColumn("curmsaleprice").FooterReplaceText = "****";    // 含税单价
            gridout.FindColumn("nsaletotal").FooterReplaceText = "****";    // 金额 
            gridout.FindColumn("nsaleprice").FooterReplaceText = "****";     // 单价 
            gridout.FindColumn("curmdiscountprice").FooterReplaceText = "****";
            gridout.FindColumn("ntotal").FooterReplaceText = "****";
            gridout.FindColumn("curmtaxprice").FooterReplaceText = "****";    // 含税单价
            gridout.FindColumn("ntaxtotal").FooterReplaceText = "****";    // 金额 
            gridout.FindColumn("ntaxmoney").FooterReplaceText = "****";    // 税额 
            gridout.FindColumn("total").FooterReplaceText = "****";    // 金额   
            gridout.FindColumn("discounttotal").FooterReplaceText = "****";	//折扣额  
            gridout.FindColumn("taxmoney").FooterReplaceText = "****";	//税额  
            gridout.FindColumn("taxtotal").FooterReplaceText = "****";	//价税合计  
            gridout = form.GridOut;//确定哪些需要修改为金额
            gridout.FindColumn("curmsaleprice").FooterReplaceText = "****";    // 含税单价
            gridout.FindColumn("nsaletotal").FooterReplaceText = "****";    // 金额 
            gridout.FindColumn("nsaleprice").FooterReplaceText = "****";     // 单价 
            gridout.FindColumn("curmdiscountprice").FooterReplaceText = "****";
            gridout.FindColumn("ntotal").FooterReplaceText = "****";
            gridout.FindColumn("curmtaxprice").FooterReplaceText = "****";    // 含税单价
            gridout.FindColumn("ntaxtotal").FooterReplaceText = "****";    // 金额 
            gridout.FindColumn("ntaxmoney").FooterReplaceText = "****";    // 税额 
            gridout.FindColumn("total").FooterReplaceText = "****";    // 金额   
            gridout.FindColumn("discounttotal").FooterReplaceText = "****";	//折扣额  
            gridout.FindColumn("taxmoney").FooterReplaceText = "****";	//税额  
            gridout.FindColumn("taxtotal").FooterReplaceText = "****";	//价税合计  
        }

        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // The price is computed after the base fill, from the row that fill has just
            // populated.
            base._doPtypeSelectorFillData(rowData, selectedData);
            ComputePtypePrice(rowData, selectedData);
        }
        /// <summary>
        /// 选择绑定往来单位带出的数据
        /// </summary>
        public void doBtypeSelectorEnterPress(Object sender, EnterPressEventArgs e,IHashObject result)
        {
            // A null result means nothing was chosen, so nothing is applied.
            if (result == null)
                return;
            SetBtypeAppend(result);
        }
        /// <summary>
        /// 选择往来单位绑定带出的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The casts assume the sender is an XWSelectorEdit whose selector is a BGTypeSelector.
            BGTypeSelector _search = (BGTypeSelector)(sender as XWSelectorEdit).Selector;
            IHashObject result = _search.SelectedData as IHashObject;
            SetBtypeAppend(result);
        }

        /// <summary>
        /// 往来单位选择附加设置业务
        /// </summary>
        /// <param name="result"></param>
        private void SetBtypeAppend(IHashObject result)
        {

            IHashObject footData = Pack.Form.DataSource as IHashObject;
            //优惠折扣设置数据
            NumberEdit discount = Form.Discount as NumberEdit; //优惠折                
            // The discount is applied only when buyzekou is non-zero and gridtype is "2" or "4".
            // Example: buyzekou 0.95 with gridtype "2" writes 0.95 to the footer, recalculates the
            // rows with it, then shows it in the Discount control.
            if ((!AppUtils.IsNullOrZero(result.GetValue<decimal?>("buyzekou")))
                    && (footData["gridtype"].ToString() == "2" || footData["gridtype"].ToString() == "4"))
            {
                footData[discount.DataField] = result["buyzekou"];
                this.GridCalcRunner._doChangeBillDiscount(Convert.ToDecimal(result["buyzekou"]));
                discount.Value = result["buyzekou"];
            }

            DropDownEdit dropDownEdit = this.Pack.PriceType as DropDownEdit;
            // Skipped when buyprice is missing or "0". The loop selects every matching item. The
            // flag stays true only when no item matches, and in that case CheckAlert shows the
            // price-type message.
            if ((result.ContainsKey("buyprice"))
                    && Convert.ToString(result["buyprice"]) != "0")
            {
                var if_there_is = true;
                for (int i = 0, cnt = dropDownEdit.ItemCount; i < cnt; i++)
                {
                    var liItem = dropDownEdit.Items[i];
                    if (liItem.Value.ToString() == result["buyprice"].ToString())
                    {
                        dropDownEdit.Value = result["buyprice"];
                        if_there_is = false;
                    }

                }

                UIUtils.CheckAlert(if_there_is, ClientBillUtils.BuyPriceAlertMsg(result.GetValue<string>("buyprice")));
            }
        }

        public override void LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Loads the old bill through the service's LoadOldBuyBill; the result reaches
            // onSuccess.
            Service.LoadOldBuyBill(billnumberId, billtype, ktypeid, idStr, onSuccess);
        }
        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            // The range is checked only when AlertDay has text, and the valid range is 0 to 9998.
            // For example, 9999 shows the alert, moves focus to AlertDay and stops the save.
            if (UIUtils.CheckAlert((!string.IsNullOrEmpty(this.Form.AlertDay.Text))
             && (data.alertday >= 9999 || data.alertday < 0), "收付款期限不能大于等于9999,且不能小于0！"))
            {
                Pack.AlertDay.Focus();
                return false;
            }
            // The checks short-circuit in order: the base check, then the inbound grid (argument
            // 1), then the outbound grid (argument 2). The first failure stops the save.
            return base.doSaveCheck(data) &&
                CursorControl.CheckDetailsData(data, Form.GridIn, Pack.BillType, 1) &&
                CursorControl.CheckDetailsData(data, Form.GridOut, Pack.BillType, 2);
        }

        public void doSummaryChanged(object sender, EventArgs e)
        {
            BuyGoodsExchangeBillForm form = Form;
            FXGrid gridOut = form.GridOut; // 出库表体
            FXGrid gridIn = form.GridIn; // 入库表体
            IHashObject footData = form.DataSource as IHashObject;
            if (footData == null)
                return;
            // The column used depends on gridtype: "2" uses ntotal, "3" uses nsaletotal, and any
            // other value uses ntaxtotal.
            var Columninm = gridIn.FindColumn("ntaxtotal");
            var netitotal = Columninm.SummaryValue;
            var netiFooter = Columninm.Footer;
            var Columnouttm = gridOut.FindColumn("ntaxtotal");
            var neteototal = Columnouttm.SummaryValue;
            var neteoFooter = Columnouttm.Footer;
            if (footData.GetValue<string>("gridtype") == "1")
            {
                Columninm = gridIn.FindColumn("ntaxtotal");
                netitotal = Columninm.SummaryValue;
                netiFooter = Columninm.Footer;
                Columnouttm = gridOut.FindColumn("ntaxtotal");
                neteototal = Columnouttm.SummaryValue;
                neteoFooter = Columnouttm.Footer;
            }
            else if (footData.GetValue<string>("gridtype") == "2")
            {
                Columninm = gridIn.FindColumn("ntotal");
                netitotal = Columninm.SummaryValue;
                netiFooter = Columninm.Footer;
                Columnouttm = gridOut.FindColumn("ntotal");
                neteototal = Columnouttm.SummaryValue;
                neteoFooter = Columnouttm.Footer;
            }
            else if (footData.GetValue<string>("gridtype") == "3")
            {
                Columninm = gridIn.FindColumn("nsaletotal");
                netitotal = Columninm.SummaryValue;
                netiFooter = Columninm.Footer;
                Columnouttm = gridOut.FindColumn("nsaletotal");
                neteototal = Columnouttm.SummaryValue;
                neteoFooter = Columnouttm.Footer;
            }

            // A missing column sum counts as 0, so an empty grid still gives a difference.
            if (netitotal.HasValue == false)
            {
                netitotal = new decimal?(new decimal(0));
            }
            if (neteototal.HasValue == false)
            {
                neteototal = new decimal?(new decimal(0));
            }
            // The difference is the inbound sum minus the outbound sum, rounded to two places.
            // Example: 1000.00 − 350.456 gives 649.54.
            footData["totalexmoney"] = Math.roundTo(netitotal - neteototal, 2);
            form.TotalExMoney.Value = footData["totalexmoney"];

            // The mask is applied if either grid's footer is masked. Otherwise the replacement
            // text shows the value itself.
            if (netiFooter == "****" || neteoFooter == "****")
            {
                form.TotalExMoney.ReplaceText = "****"; //金额   
            }
            else
            {
                form.TotalExMoney.ReplaceText = Convert.ToString(footData["totalexmoney"]);
            }
            // The after-preference amount is recalculated from the new difference.
            doCalAfterPreference();
        }

        public void doInitReportDetailData(object sender, ReportInitDetailDataEventArgs e)
        {
            DataGrid grid = e.Grid as DataGrid;
            IHashObject data = e.Data as IHashObject;
            // Report rows are tagged 出库 (outbound) for GridOut and 入库 (inbound) for any other
            // grid.
            data["gridtype"] = grid == Form.GridOut ? "出库" : "入库";
        }

        public void doPreferenceChange(object sender, EventArgs e)
        {
            // The form data is saved before the recalculation, which reads npreferencemoney from
            // the form's data source.
            Form.SaveData(true);
            doCalAfterPreference();
        }
        private void doCalAfterPreference()
        {
            IHashObject footData = Pack.Form.DataSource as IHashObject;

            // An empty difference field counts as 0. The after-preference amount is the difference
            // minus npreferencemoney, which defaults to 0. Example: 649.54 − 50 gives 599.54.
            decimal totalexmoney = Convert.ToString(Form.TotalExMoney.Value).Length == 0 ? 0 : Convert.ToDecimal(Form.TotalExMoney.Value);
            decimal perferenceMoney = footData.GetValue<decimal>("npreferencemoney", 0);
            decimal afterPerfrence = totalexmoney - perferenceMoney;
            footData["afterpreference"] = afterPerfrence;
            Pack.Form.FindControl<NumberEdit>("AfterPreference").Value = afterPerfrence;

            // Only the GridOut ntaxtotal footer decides the mask here.
            if (Pack.Form.FindControl<DataGrid>("GridOut").FindColumn("ntaxtotal").Footer == "****" )
            {
                Pack.Form.FindControl<NumberEdit>("AfterPreference").ReplaceText = "****";
            }
            else
            {
                Pack.Form.FindControl<NumberEdit>("AfterPreference").ReplaceText = null;
            }
        }
        public void doStockInTimeQty(object sender, EventArgs e)
        {
            // The in-time stock quantity runs only while StockQtyInTime is visible.
            if (Form.StockQtyInTime.IsVisible)
            {
                doStockQtyInTime(sender, e);
            }
        }
        /// <summary>
        /// 当订单变化表格获得焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridFocus(object sender, EventArgs e)
        {
            Form.GridIn.Focus();
        }

        /// <summary>
        /// 上传附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoUpFile(object sender, EventArgs e)
        {
            // Upload needs btnUpFile to be visible and enabled and BillAssistant to be visible.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible)
                return;
            IHashObject upParams = new HashObject();
            // Passes the read-only flag, the bill type, index type 0, the bill id and the bill
            // guid to the upload page.
            upParams["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            upParams["billtype"] = Form.BillType.Value;
            upParams["billindextype"] = 0;
            upParams["billnumberid"] = Form.BillNumberId.Value;
            upParams["guid"] = Pack.BillGuid;
            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction), new object[0]);
            upParams.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // On Ok, the attachment popup is cleared. If at least one file was uploaded, the form
            // is marked changed and the popup is rebuilt in edit state.
            upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
            {
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject upData = upAction.GetUpData;
                if (upData.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Edit);
                }
            };
        }

        /// <summary>
        /// 导入功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ImportData(object sender, EventArgs e)
        {
            // Import is refused with a message when account validation fails. Otherwise the user
            // id is registered under a key, and the template configuration is sent with that key.
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");
            IHashObject t = new HashObject();
            t.Add("UserID", UserInfo.UserID);
            string Key = ImportUtils.Add(t);
            ImportUtils.SendConfigData("期初未结算采购换货单导入模板.xml", Key);
        }

        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            // A currency change recalculates the total and invoice amounts only for opening bills.
            if (PageParams.ContainsKey("isini")
            && PageParams.GetValue<string>("isini") == "1")
            {
                SetTotalMoney();
                SetInvoiceMoney();
            }
        }

        /// <summary>
        /// 在导入操作之前，把不需要的字段信息清除掉
        /// </summary>
        /// <param name="newData"></param>
        /// <param name="fullData"></param>
        public override void ClearFullData(IHashObject newData, IHashObject fullData)
        {
            base.ClearFullData(newData, fullData);
            if (newData == null || fullData == null)
                return;
            // After base cleanup, the cargo id and name are copied from newData only when fullData
            // lacks cargoid, so an existing cargoid is kept.
            if (fullData.ContainsKey("cargoid") == false && newData.ContainsKey("cargoid"))
            {
                fullData["cargoid"] = newData["cargoid"];
                fullData["cargofullname"] = newData["cargofullname"];
            }
        }

        public void DoLeftCornerHeaderRendering(object sender, DataGridLeftCornerHeaderRenderingEventArgs e)
        {
            string gridname = (sender as DataGrid).Name;
            Label lb = new Label();
            // The label reads 入库 (inbound) for the grid named GridIn and 出库 (outbound) for any
            // other grid. It is named lbcp plus the grid name.
            lb.Text = gridname == "GridIn" ? "入库" : "出库";
            lb.FontSize = 14;
            lb.BoldFont = true;
            lb.Name = "lbcp" + gridname;
            e.Content = lb;
        }
        internal void onSelectChange2(object sender, ColumnChangeEventArgs e)
        {
            // Handles GridOut (onSelectChange does the same for GridIn). For a gift row, a zero or
            // missing mqty resets both quantities to 0 and the discount to 1. After the discount
            // recalculation, total is set to 0 and recalculated from there.
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData.GetValue<string>("isgift", "") == "1")
            {
                if (rowData.GetValue<decimal>("mqty") == 0 || !rowData.GetValue<Decimal?>("mqty").HasValue)
                {
                    if (rowData.ContainsKey("mqty"))
                        rowData["mqty"] = 0;
                    if (rowData.ContainsKey("qty"))
                        rowData["qty"] = 0;
                }
                rowData["discount"] = 1;
                rowData["isgift"] = "1";
                GridCalcRunner.AllDiscountChange(rowData);
                rowData["total"] = 0;
                GridCalcRunner.TotalChange(rowData);
                // A gift row is written back at the event's row index. A non-gift row is written
                // back at the grid's selected row index.
                Form.GridOut.ModifyRowData(e.RowIndex, rowData, true);
            }
            else if (rowData.GetValue<string>("isgift") == "0")
            {
                rowData["isgift"] = "0";
                Form.GridOut.ModifyRowData(Pack.GridOut.SelectedRowIndex, rowData, true);
            }
        }

        internal void onSelectChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData.GetValue<string>("isgift", "") == "1")
            {
                // Same gift handling as onSelectChange2, but on GridIn.
                if (rowData.GetValue<decimal>("mqty") == 0 || !rowData.GetValue<Decimal?>("mqty").HasValue)
                {
                    if (rowData.ContainsKey("mqty"))
                        rowData["mqty"] = 0;
                    if (rowData.ContainsKey("qty"))
                        rowData["qty"] = 0;
                }
                rowData["discount"] = 1;
                rowData["isgift"] = "1";
                GridCalcRunner.AllDiscountChange(rowData);
                rowData["total"] = 0;
                GridCalcRunner.TotalChange(rowData);
                Form.GridIn.ModifyRowData(e.RowIndex, rowData, true);
            }
            else if (rowData.GetValue<string>("isgift") == "0")
            {
                rowData["isgift"] = "0";
                Form.GridIn.ModifyRowData(Pack.GridIn.SelectedRowIndex, rowData, true);
            }
        }

        internal void doChangeRowState(object sender, EventArgs e)
        {
            // Toggles the gift flag on the selected row of tempgrid. It does nothing while the
            // bill is read-only or when there is no grid or selected row.
            if (Form.hdnGridReadOnly != null)
                if (Form.hdnGridReadOnly.Value.ToString() == "1")
                    return;
            XWGrid grid = (XWGrid)(tempgrid) as XWGrid;
            if (grid == null)
                return;
            IHashObject rowData = grid.SelectedRowItem as IHashObject;
            if (rowData == null)
                return;
            // A null isgift counts as not a gift, so the row becomes a gift with discount 1 and
            // total 0, and focus moves to the isgift column.
            if (rowData.GetValue<string>("isgift") == "0" || rowData.GetValue<string>("isgift") == null)
            {
                if (rowData.GetValue<decimal>("mqty") == 0 || !rowData.GetValue<Decimal?>("mqty").HasValue)
                {
                    if (rowData.ContainsKey("mqty"))
                        rowData["mqty"] = 0;
                    if (rowData.ContainsKey("qty"))
                        rowData["qty"] = 0;
                }
                rowData["discount"] = 1;
                rowData["isgift"] = "1";
                GridCalcRunner.AllDiscountChange(rowData);
                rowData["total"] = 0;
                GridCalcRunner.TotalChange(rowData);
                grid.ModifyRowData(grid.SelectedRowIndex, rowData, true);
                grid.FindColumn("isgift").Focus();
            }
            else if (rowData.GetValue<string>("isgift") == "1")
            {
                // A gift row goes back to non-gift without any amount recalculation.
                rowData["isgift"] = "0";
                grid.ModifyRowData(grid.SelectedRowIndex, rowData, true);
            }
        }

        internal void doLoadSerial(object sender, EventArgs e)
        {
            // Records the sender grid before the base handler runs, so doChangeRowState can later
            // target the same grid.
            tempgrid = (DataGrid)sender;
            base.doLoadSerial(sender, e);
        }

        public void doInSelectPrice(object sender, EventArgs e)
        {
            // Price selection is skipped while the inbound grid is read-only.
            if (Form.GridIn.IsReadOnly)
            {
                return;
            }
            SelectPrice(true);
        }
        public void doOutSelectPrice(object sender, EventArgs e)
        {
            // Price selection is skipped while the outbound grid is read-only.
            if (Form.GridOut.IsReadOnly)
            {
                return;
            }
            SelectPrice(false);
        }
        private void SelectPrice(bool ifInGridSelectPrice)
        {
            // The price picker opens only when all of these hold: the price-choice permission is
            // granted, the bill is not an opening bill, the curmsaleprice column is editable, the
            // selected row has typeid, and the row is not a gift.
            if (!CarpaClient.Limit.LIMIT_BUYPRICECHOISE)
            {
                return;
            }
            if (PageParams.GetValue<string>("isini") == "1")
                return;
            //当单价不能显示时，不允许计算价格
            if (ifInGridSelectPrice)
            {
                if (Form.GridIn.Columns["curmsaleprice"].IsReadOnly)
                {
                    return;
                }
            }
            else
            {
                if (Form.GridOut.Columns["curmsaleprice"].IsReadOnly)
                {
                    return;
                }
            }
            IHashObject gridData = null;
            if (ifInGridSelectPrice) gridData = Form.GridIn.SelectedRowData;
            else gridData = Form.GridOut.SelectedRowData; ;
            if (gridData == null || !gridData.ContainsKey("typeid"))
            {
                return;
            }

            if (gridData.GetValue<string>("isgift") == "1")
            {
                return;
            }
            ClientBillUtils.SelecteSalePrePriceType(ifInGridSelectPrice ? Form.GridIn : Form.GridOut, Pack, GridCalcRunner,null);

        }

        internal void doOutSelectCurmTaxPrice(object sender, EventArgs e)
        {
            // The tax price picker for GridOut requires the PtypeTaxPreBuyPrice setting, the
            // permission, an editable grid and curmtaxprice column, and a selected row with
            // typeid.
            if (!UserConfig.PtypeTaxPreBuyPrice)
                return;
            DataGrid grid = null;
            grid = Pack.GridOut;
            if (!CarpaClient.Limit.LIMIT_SALEPRCECHOISE)
            {
                return;
            }
            if (grid.IsReadOnly)
            {
                return;
            }
            if (grid.Columns["curmtaxprice"].IsReadOnly)
            {
                return;
            }
            IHashObject rowData = grid.SelectedRowData;
            if (rowData == null || !rowData.ContainsKey("typeid"))
            {
                return;
            }
            {
                if (rowData.GetValue<string>("isgift") == "1")
                    return;
                // Rows with billover 1 or a positive isref keep their price.
                if (rowData.GetValue<int>("billover") == 1 || rowData.GetValue<int>("isref") > 0)
                    return;
                ClientBillUtils.SelecteBuyTaxPriceType(Form.GridOut, Pack, GridCalcRunner, null);
            }

        }
        
        internal void doInSelectCurmTaxPrice(object sender, EventArgs e)
        {
            // Same checks as doOutSelectCurmTaxPrice, applied to GridIn.
            if (!UserConfig.PtypeTaxPreBuyPrice)
                return;
            DataGrid grid = null;
            grid = Pack.GridIn;
            if (!CarpaClient.Limit.LIMIT_SALEPRCECHOISE)
            {
                return;
            }
            if (grid.IsReadOnly)
            {
                return;
            }
            if (grid.Columns["curmtaxprice"].IsReadOnly)
            {
                return;
            }
            IHashObject rowData = grid.SelectedRowData;
            if (rowData == null || !rowData.ContainsKey("typeid"))
            {
                return;
            }
            {
                if (rowData.GetValue<string>("isgift") == "1")
                    return;
                if (rowData.GetValue<int>("billover") == 1 || rowData.GetValue<int>("isref") > 0)
                {
                    return;
                }
                ClientBillUtils.SelecteBuyTaxPriceType(Form.GridIn, Pack, GridCalcRunner,null);
            }

        }
        /// <summary>
        /// 仓库分支机构变化
        /// </summary>
        protected override void StypeChangeHandleComplete(object sender, EventArgs e)
        {
            // Reference prices in both grids are refreshed with the current Subsite value.
            RefreshReferPrice();
        }

        protected override void ETypeChangeHandleComplete(object sender, EventArgs e)
        {
            RefreshReferPrice();
        }
        private void RefreshReferPrice()
        {
            this.RefreshReferprice(this.Pack.GridIn, Pack.Subsite.Value.ToString());
            this.RefreshReferprice(this.Pack.GridOut, Pack.Subsite.Value.ToString());
        }
        /// <summary>
        /// 暂存单绑定完成后事件
        /// </summary>
        /// <param name="billInfo"></param>
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);
            // Only the first outbound row is checked. When its oldbillnumberid is positive, Btype
            // and Subsite are locked and Denominated is left editable.
            IList gridData = billInfo.GetValue<IList>("detailsout");
            //并且出库补差
            if (gridData != null && gridData.Count > 0)
            {
                IHashObject rowValue = gridData.Cast<IHashObject>().First();
                //期初进货退货并且出库补差单时不可以修改往来单位，分支机构和结算单位
                if (rowValue.GetValue<int>("oldbillnumberid", 0) > 0)
                {
                    Pack.Denominated.IsReadOnly = false;
                    Pack.Btype.IsReadOnly = true;
                    Pack.Subsite.IsReadOnly = true;
                }
            }
        }
        /// <summary>
        /// 换表头的时候刷新表体的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void RefreshPriceAfterHeadSelected(object sender,EventArgs e)
        {
            // The ?? fallback gives an empty grid, so SaveData still returns a list when a grid is
            // absent.
            DataGrid inGrid = Pack.GridIn ?? new DataGrid();
            DataGrid outGrid = Pack.GridOut ?? new DataGrid();
            IList inGridDatas = inGrid.SaveData();//入库表体 
            IList outGridDatas = outGrid.SaveData();//出库表体
            // Nothing is refreshed when the sender is empty, when IsTriggerOtherFunction is set,
            // or when the selectbillheadrefreshprice user setting is off.
            if (string.IsNullOrEmpty(((sender as XWSelectorEdit).Value ?? "").ToString())
                || Pack.IsTriggerOtherFunction
               || !UserConfig.selectbillheadrefreshprice
                )
                return;
            string name = ((sender as XWSelectorEdit).Name);
            Dictionary<string, string> nameDics = new Dictionary<string, string>(){
                                                            {"Btype","往来单位"},
                                                            {"Denominated","结算单位"},
                                                            {"Stock","仓库"},
                                                            {"StockOut","出库仓库"},
                                                            {"StockIn","入库仓库"},
                                                            {"Subsite","分支机构"}
            };
            // Also skipped when the changed stock's grid has no rows, when both grids are empty,
            // or when the control name is not in the dictionary.
            if ((name == "StockIn" && (inGrid == null || inGridDatas.Count == 0))
                  || (name == "StockOut" && (outGrid == null || outGridDatas.Count == 0))
                   || (inGrid == null || inGridDatas.Count == 0) && (outGrid == null || outGridDatas.Count == 0)
                   || !nameDics.ContainsKey(name)
                )
            {
                return;
            }
            string headTips = string.Empty;
            // When changeFromBtype is true, a Denominated change is labelled as the Btype change
            // (往来单位).
            if (changeFromBtype && name == "Denominated")
            {
                headTips = "往来单位";
            }
            else if (!changeFromBtype && name == "Denominated")
            {
                headTips = nameDics[name];
            }
            else if (nameDics.ContainsKey(name))
            {
                headTips = nameDics[name];
            }
            // Other labels always refresh. Stock labels refresh only when both BillTypeChecke
            // calls are false. Subsite refreshes only when BillTypeChecke(...,2) is false and the
            // bill type is not BuyGoodsExchange, so a Subsite change on a BuyGoodsExchange bill
            // refreshes nothing.
            if ((!string.IsNullOrEmpty(headTips) && !AppUtils.CheckExists(headTips, "仓库,出库仓库,分支机构,入库仓库"))
                                                                        || (AppUtils.CheckExists(headTips, "仓库,出库仓库,入库仓库")
                                                                        && !BillTypeChecke(Pack.BillType, 1) && !BillTypeChecke(Pack.BillType, 2))
                                                                        || (AppUtils.CheckExists(headTips, "分支机构") && !BillTypeChecke(Pack.BillType, 2)
                                                                        && Pack.BillType != BillType.BuyGoodsExchange)
                )
            {
                // A change triggered by code refreshes both grids without asking. A change by the
                // user asks for confirmation first.
                if (Pack.IsTriggerControlChange)
                {
                    RefreshPrice(inGrid);
                    RefreshPrice(outGrid);
                }
                else
                {
                    var tips = "更改单据头" + headTips + "后，是否自动刷新表体商品价格信息？";
                    MessageBoxConfirm.ConfirmOk(tips, delegate()
                    {
                        RefreshPrice(inGrid);
                        RefreshPrice(outGrid);
                    });
                }
            }
        }
    }
}   
