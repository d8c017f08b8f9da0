/*
 * Drives a dialog that splits a bill's payment across several accounts. One grid holds account
 * rows with amounts; when brand-level receipts are on, a second grid splits the same money by
 * product brand. Initialize reads the billtype page parameter into a field and reshapes columns,
 * captions and panels from it, and doBeforBind seeds amounts and stored-value card rows from the
 * atypeinfo parameter before the account grid binds. Edit handlers vet each typed amount, and
 * doBtnOkClick repeats the checks over the whole grid and reconciles account totals with brand
 * totals. It then fills selectedData, brandTotalData and brandData and closes through Form.DoOk.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using Galbenia.Windows;
using CarpaClient.Utils;
using System.Collections.Generic;
using CarpaClient.AC;
using System.ComponentModel;


namespace CarpaClient.Common
{
    public class BillMultAtypeSelectorAction : PageAction<BillMultAtypeSelectorForm, BillMultAtypeSelectorServiceProxy>
    {
        /// <summary>
        /// 判断是否为零售单
        /// </summary>
        bool isRetail = false;

        /// <summary>
        /// Bill type code read from the billtype page parameter in Initialize. It is compared as a
        /// string against comma-separated code lists throughout the class; doInputVip and
        /// CheckVipMoney reread the parameter into a local instead.
        /// </summary>
        string billtype = "";

        /// <summary>
        /// Bill types for which a stored-value row may exceed its card balance; both doBtnOkClick
        /// and doTextChanged skip that balance test when the billtype parameter is in this list.
        /// </summary>
        const string backBillTypes = "215,45,142,46";

        /// <summary>
        /// 【品牌维度收付款信息明细表】中选择的数据
        /// </summary>
        public IList selectedData;

        /// <summary>
        /// Filled by doBtnOkClick only in brand mode: npreferencemoney gets the brand grid's summed
        /// npreferencemoney, and ntotalinmoney gets summed ntotalinmoney plus summed
        /// nystotalinmoney.
        /// </summary>
        public IHashObject brandTotalData = new HashObject();

        /// <summary>
        /// Replaced with the brand grid's saved rows at OK in brand mode; otherwise it stays the
        /// empty list created here.
        /// </summary>
        public IList brandData = new HashObjectList();

        /// <summary>
        /// These four labels are used only to compose the brand-row error text in doBtnOkClick.
        /// Initialize renames some of them per bill type, and sets a label to "" when its column is
        /// hidden, which drops the matching "+label" part from that message.
        /// </summary>
        private string ntaxtotalText = "发货金额";
        private string npreferencemoneyText = "抹零金额";
        private string ntotalinmoneyText = "现收金额";
        private string nystotalinmoneyText = "预收冲抵";

        /// <summary>
        /// 单据金额
        /// </summary>
        decimal totalmoney;

        public BillMultAtypeSelectorAction(BillMultAtypeSelectorForm form)
            : base(form)
        {
        }

        public BillMultAtypeSelectorAction()
        {
        }

        protected override BillMultAtypeSelectorForm CreateForm()
        {
            // The form's controls, grids and event wiring come from this GAML layout, so the Form
            // members used below must exist in it.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BillMultAtypeSelectorForm>("Common/BillMultAtypeSelector.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            billtype = PageParams.GetValue<string>("billtype", "");
            // For bill types in this list the card-entry button, both card columns and the hot-key
            // card input are taken out of view; doInputVip returns early when the button is
            // hidden, so cards cannot be added by hand here.
            if (AppUtilsClient.ListContains("6,34,46,45,145,148,149,150,151,160,161,181,312,215,36,158,77,170,423,424,425,426,301,93,300,313", billtype))
            {
                this.Form.btnInputVip.IsVisible = false;
                this.Form.btnInputVip.IsEnabled = true;
                this.Form.grid.FindColumn("vipcardcode").IsVisible = false;
                this.Form.grid.FindColumn("viptotal").IsVisible = false;
                this.Form.Controls.Remove(this.Form.HotInputVip);
            }
            if (AppUtilsClient.ListContains("11,12,45,46,160,141,34,6,161,145,93,84,85,167,168,170,172,181,312,215", billtype))
            {
                // The currency and balance columns show only when the server context holds
                // isvisiblebalance equal to 1; the null test runs first, so a missing key hides
                // them instead of failing the int cast.
                this.Form.grid.FindColumn("cidfullname").IsVisible = ((GamlContext)ServerContext)["isvisiblebalance"] != null && (int)((GamlContext)ServerContext)["isvisiblebalance"] == 1;
                this.Form.grid.FindColumn("balance").IsVisible = ((GamlContext)ServerContext)["isvisiblebalance"] != null && (int)((GamlContext)ServerContext)["isvisiblebalance"] == 1;
            }
            // Bill type 305 is the only case that sets isRetail and totalmoney. These turn on the
            // retail checks against the bill amount in doTextChanged, CheckTwoCash and
            // doBtnOkClick; for other types totalmoney stays 0 and those checks are skipped.
            if (billtype == "305")
            {
                this.Form.TotalMoney.Text = PageParams.GetValue<string>("totalmoney");
                this.Form.TotalMoney.IsVisible = true;
                this.Form.ArPanel.IsVisible = true;
                this.totalmoney = PageParams.GetValue<decimal>("totalmoney");
                this.isRetail = true;
            }

            //启用商品品牌维度的收款信息
            if (SysData.useLanvatoType && AppUtilsClient.ListContains("11,12,45,46,160,141,305,215,36,93", billtype))
            {
                // For 45, 46 and 215 both the brand grid captions and the message labels switch to
                // return and payment wording, so the caption shown and the OK-time error text say
                // the same thing.
                if (AppUtilsClient.ListContains("45,46,215", billtype))
                {
                    this.ntaxtotalText = "退货金额";
                    this.ntotalinmoneyText = "付款金额";
                    ((XWNumberColumn)this.Form.lanvatoGrid.FindColumn("ntaxtotal")).Caption = "退货金额";
                    ((XWNumberColumn)this.Form.lanvatoGrid.FindColumn("ntotalinmoney")).Caption = "付款金额";
                    ((XWNumberColumn)this.Form.lanvatoGrid.FindColumn("ntheorderartotal")).Caption = "本单应付";
                }
                // Bill type 141 has no rounding-off column, so its label is blanked as well and
                // left out of the error message.
                if (AppUtilsClient.ListContains("141", billtype))
                {
                    this.npreferencemoneyText = "";
                    this.Form.lanvatoGrid.FindColumn("npreferencemoney").IsVisible = false;
                }
                // Bill type 36 hides both the rounding-off and prestore columns and the second and
                // third bill-type panels. doBtnOkClick then matches its accounts against
                // ntotalinmoney alone, without nystotalinmoney.
                if (AppUtilsClient.ListContains("36", billtype))
                {
                    ntaxtotalText = "本单费用";
                    ntotalinmoneyText = "付款金额";
                    this.npreferencemoneyText = "";
                    this.nystotalinmoneyText = "";
                    ((XWNumberColumn)this.Form.lanvatoGrid.FindColumn("ntaxtotal")).Caption = "本单费用";
                    ((XWNumberColumn)this.Form.lanvatoGrid.FindColumn("ntotalinmoney")).Caption = "付款金额";
                    ((XWNumberColumn)this.Form.lanvatoGrid.FindColumn("ntheorderartotal")).Caption = "本单应付";
                    this.Form.lanvatoGrid.FindColumn("npreferencemoney").IsVisible = false;
                    this.Form.lanvatoGrid.FindColumn("nystotalinmoney").IsVisible = false;
                    this.Form.hpBillType2.IsVisible = false;
                    this.Form.hpBillType3.IsVisible = false;
                }
                // Bill type 93 uses income wording and hides rounding-off; doBtnOkClick also
                // compares its account sum with the ntaxtotal parameter when
                // UserConfig.PaymentsReceived is set.
                if (AppUtilsClient.ListContains("93", billtype))
                {
                    this.ntaxtotalText = "本单收入";
                    this.npreferencemoneyText = "";
                    ((XWNumberColumn)this.Form.lanvatoGrid.FindColumn("ntaxtotal")).Caption = "本单收入";
                    ((XWNumberColumn)this.Form.lanvatoGrid.FindColumn("ntheorderartotal")).Caption = "本单应收";
                    this.Form.lanvatoGrid.FindColumn("npreferencemoney").IsVisible = false;
                }
                // For 160 four amount columns switch to NumberType.LiLv. Each column object is
                // fetched by field name, then removed at a fixed index and reinserted at that same
                // index. This relies on ntotalmoney sitting at index 7 in the account grid, and on
                // npreferencemoney, ntotalinmoney and nystotalinmoney sitting at 5, 6 and 7 in the
                // brand grid. If the layout moves them, a different column is dropped.
                if (AppUtilsClient.ListContains("160", billtype))
                {
                    var nttmoney = this.Form.grid.Columns["ntotalmoney"] as XWNumberColumn;
                    nttmoney.NumberType = NumberType.LiLv;
                    this.Form.grid.Columns.RemoveAt(7);
                    this.Form.grid.Columns.Insert(7, nttmoney);
                    var nritm = this.Form.lanvatoGrid.Columns["npreferencemoney"] as XWNumberColumn;
                    nritm.NumberType = NumberType.LiLv;
                    this.Form.lanvatoGrid.Columns.RemoveAt(5);
                    this.Form.lanvatoGrid.Columns.Insert(5, nritm);
                    var ttmoney = this.Form.lanvatoGrid.Columns["ntotalinmoney"] as XWNumberColumn;
                    ttmoney.NumberType = NumberType.LiLv;
                    this.Form.lanvatoGrid.Columns.RemoveAt(6);
                    this.Form.lanvatoGrid.Columns.Insert(6, ttmoney);
                    var ystotal = this.Form.lanvatoGrid.Columns["nystotalinmoney"] as XWNumberColumn;
                    ystotal.NumberType = NumberType.LiLv;
                    this.Form.lanvatoGrid.Columns.RemoveAt(7);
                    this.Form.lanvatoGrid.Columns.Insert(7, ystotal);
                }
                // Without the LIMIT_PTYPE_RECEIVABLEBALANCE_BILL right, the nystotal, nartotal and
                // ntotal brand columns display "****" in place of their values.
                if (!Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL)
                {
                    this.Form.lanvatoGrid.FindColumn("nystotal").ReplaceText = "****";
                    this.Form.lanvatoGrid.FindColumn("nartotal").ReplaceText = "****";
                    this.Form.lanvatoGrid.FindColumn("ntotal").ReplaceText = "****";
                }
            }
            else
            {
                // Outside brand mode the brand panel and the second and third bill-type panels are
                // hidden, and the account grid gets a fixed height of 380.
                this.Form.vpBrand.IsVisible = false;
                this.Form.grid.Height = 380;
                this.Form.hpBillType2.IsVisible = false;
                this.Form.hpBillType3.IsVisible = false;
            }
        }

        /// <summary>
        /// 控制哪些控件可用
        /// </summary>
        /// <param name="isreadonly"></param>
        private void SetControlReadOnly(bool isreadonly)
        {
            // Text editors follow the flag, and every Button is hidden when the flag is true.
            // Afterwards both grids are forced read-only whatever the flag, and the close button
            // is shown again because the loop would have hidden it along with the other buttons.
            foreach (var control in this.Form.Controls)
            {
                if (control is ITextEditControl)
                {
                    (control as ITextEditControl).IsReadOnly = isreadonly;
                }
                if (control is Button)
                {
                    control.IsVisible = !isreadonly;
                }
            }
            this.Form.grid.IsReadOnly = true;
            this.Form.lanvatoGrid.IsReadOnly = true;
            this.Form.btnClose.IsVisible = true;
        }

        /// <summary>
        /// 明细表格数据绑定后触发
        /// </summary>
        /// <param name="e"></param>
        public void doAfterDataBind(object sender, EventArgs e)
        {
        }

        #region grid单元格编辑之前触发事件

        /// <summary>
        /// grid单元格编辑之前触发事件
        /// </summary>
        /// <param name="e"></param>
        public void doGridCellEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            #region 积分卡取消修改
            // Only edits to the ntotalmoney cell are vetted. Each test below can set Cancel and
            // none clears it, so any single match blocks the edit.
            if (e.Column.DataField.ToLower().Equals("ntotalmoney"))
            {
                IHashObject data = e.RowData as IHashObject;
                if (data == null) return;
                // A row whose tradeno holds anything besides commas is locked; for example ",,"
                // trims to "" and stays editable, while "A1," stays locked.
                if (data.GetValue<string>("tradeno", string.Empty) != null && data.GetValue<string>("tradeno", string.Empty).Trim(',') != "")
                {
                    e.Cancel = true;
                }
                // A usercode 2191 row is locked when its yhtype is 2; a missing yhtype reads as -1
                // and does not lock it.
                if (data.GetValue<string>("usercode", string.Empty) == "2191" && data.GetValue<int>("yhtype", -1) == 2)
                {
                    e.Cancel = true;
                }
                //单据选择框-支持拆单退代办
                if (AppUtilsClient.ListContains("45,46,215", billtype) && data.GetValue<string>("usercode", string.Empty) == "2191")
                {
                    e.Cancel = true;
                }
                if (AppUtilsClient.ListContains("11,12,305", billtype) && data.GetValue<string>("nid", string.Empty) == "34"
                    && PageParams.GetValue<int>("ispos", 0) == 1)
                {
                    //POS零售单使用储值卡收款时，只允许输入完整会员卡号回车后收款。
                    e.Cancel = true;
                }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// 勾选选择列
        /// </summary>
        /// <param name="e"></param>
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            // Unchecking a stored-value row (nid 34) wipes its card code, card id and balance, so
            // the card chosen for it does not survive deselection.
            if (e.Value.Equals(false))//去除选择时
            {
                //删除会员卡录入信息
                IHashObject data = Form.grid.SelectedRowData;
                int cardtype = data.GetValue<int>("nid");
                if (cardtype == 34)//储值卡
                {
                    data["vipcardcode"] = null;
                    data["vipcardid"] = null;
                    data["viptotal"] = null;
                    this.Form.grid.ModifySelectedRowData(data);
                }
            }
            else
            {
                //只能录入50个会员卡
                DataGrid dg = this.Form.grid;
                // More than 50 checked rows shows a message and cancels the check. The card input
                // opens only at 50 or fewer, so the two branches never both run.
                IList selectedlist = dg.SequenceSelectedItems;
                if (selectedlist.Count > 50)
                {
                    MessageBox.Show("只能选择最多50条记录！");
                    e.Cancel = true;
                }

                if (selectedlist.Count < 51)
                {
                    //弹出会员卡录入
                    InputVipInfo();
                }
            }
        }

        private void InputVipInfo()
        {
            // Acts on the grid's currently selected row, and only when it is a stored-value row
            // with nid 34.
            IHashObject data = this.Form.grid.SelectedRowData;
            int cardtype = data.GetValue<int>("nid");
            if (cardtype == 34)
            {
                PageAction vipAction = ObjectFactory.Create<PageAction>(typeof(SelneFen.Vch.VipCardInputAction));

                vipAction.PageParams["billdate"] = PageParams["billdate"];
                // Rate and IsMult are read here and captured by the Ok handler. The handler
                // converts the card balance czyemoney through CurrencyRateUse into viptotal, the
                // figure later checked against the typed amount.
                int mult = this.PageParams.GetValue<int>("IsMult");
                decimal? rate = this.PageParams.GetValue<decimal?>("rate");
                vipAction.ExecuteModal();
                // The Ok and Cancel handlers are attached after the ExecuteModal call. Ok writes
                // the card onto the captured row object and pushes it back with
                // ModifySelectedRowData; Cancel unchecks the selected row.
                vipAction.Form.Ok += delegate(object senderVip, System.ComponentModel.CancelEventArgs eVip)
                {
                    IHashObject vipcardinfo = (IHashObject)vipAction.PageParams["vipcardinfo"];

                    data["vipcardcode"] = vipcardinfo.GetValue<string>("vipcardcode");//录入的会员卡号.
                    data["vipcardid"] = vipcardinfo.GetValue<string>("vipcardid");
                    //外币金额（使用时默认带出当前引用的余额）
                    data["viptotal"] = new CurrencyRateUse(vipcardinfo.GetValue<decimal>("czyemoney"), rate, mult).GetOriginalMoney();
                    this.Form.grid.ModifySelectedRowData(data);
                };

                vipAction.Form.Cancel += (senderVip, eVip) => this.Form.grid.SelectedRowSelected = false;
            }

        }

        public void doBtnOkClick(object sender, EventArgs e)
        {
            // A read-only dialog returns here without closing, leaving selectedData as it was.
            bool isreadonly = PageParams.GetValue<int>("isreadonly", 0) == 1;
            if (isreadonly)
                return;

            // SaveData returning null ends the handler without any check or close.
            IList atypelist = this.Form.grid.SaveData();

            // Rows handed back through selectedData; the branches below are disjoint, so each row
            // is added at most once.
            IList selectatype = new ArrayList();

            if (atypelist == null)
            {
                return;
            }
            //收款金额负数验证
            string negativeRowExp1 = "第{0}行收款金额为负\n收付款金额录入为负时，不允许使用多账户收付款。";
            string negativeVipRowExp1 = "第{0}行收款金额大于会员卡的储值余额。";
            string negativeAtypeRow1 = "第{0}行收款金额不能大于应收金额。";
            string negativeTicket = "第{0}行收款金额大于优惠券余额。";
            // The sum of non-cash amounts, excluding usercode 2191 rows, may not exceed totalmoney
            // on a retail bill. For example, 60 on a card plus 50 by transfer against a 100 bill
            // fails, while any cash amount is ignored.
            decimal atypeTotal = this.CountAtypeTotal();
            int modifyauditbill = this.PageParams.GetValue<int>("modifyauditbill", 0);
            UIUtils.CheckError(isRetail && atypeTotal > this.totalmoney, "除现金外其他收款总金额不能大于单据金额！");
            decimal prestoreMoney = 0;

            for (int i = 0; i < atypelist.Count; i++)
            {
                var obj = atypelist[i] as IHashObject;
                // Usercode 2191 rows are always returned, even with an empty amount; when an
                // amount is present it must not exceed viptotal.
                if (obj.GetValue<string>("usercode") == "2191")
                {
                    UIUtils.CheckError(!string.IsNullOrEmpty(obj.GetValue<string>("ntotalmoney")) 
                        && obj.GetValue<decimal>("ntotalmoney") > obj.GetValue<decimal>("viptotal"), string.Format(negativeTicket, i + 1));
                    selectatype.Add(obj);
                }
                else
                { 
                    // Other rows with no amount are skipped entirely, so they are neither
                    // validated nor returned.
                    if (string.IsNullOrEmpty(obj.GetValue<string>("ntotalmoney")))
                        continue;

                    #region 什么时候对“收款金额”执行判断
                    // Negative amounts are refused for every bill type except 160.
                    if (this.billtype != "160")
                    {
                        UIUtils.CheckError(!string.IsNullOrEmpty(obj.GetValue<string>("ntotalmoney")) && obj.GetValue<decimal>("ntotalmoney") < 0, string.Format(negativeRowExp1, i + 1));
                    }
                    #endregion

                    //只有不是现金方式时，才检查
                    UIUtils.CheckError(this.isRetail && obj.GetValue<decimal>("ntotalmoney") > this.totalmoney && !IsCashItem(obj), string.Format(negativeAtypeRow1, i + 1));
                    // Non-card rows are returned only with a nonzero amount. Card rows (nid 34)
                    // additionally need a card code. Their amount may exceed viptotal only when
                    // modifyauditbill is 1 or the billtype is in backBillTypes; for example, 120
                    // against a viptotal of 100 on bill 11 fails.
                    if (!string.IsNullOrEmpty(obj.GetValue<string>("ntotalmoney")) && obj.GetValue<string>("nid") != "34" && obj.GetValue<decimal>("ntotalmoney") != 0)//有金额才添加
                        selectatype.Add(obj);
                    if (obj.GetValue<string>("nid") == "34" && !string.IsNullOrEmpty(obj.GetValue<string>("vipcardcode")) 
                        && !string.IsNullOrEmpty(obj.GetValue<string>("ntotalmoney")) && obj.GetValue<decimal>("ntotalmoney") != 0)//输入了会员卡信息
                    {
                        UIUtils.CheckError(obj.GetValue<decimal>("ntotalmoney") > obj.GetValue<decimal>("viptotal") //会员消费金额大于会员卡余额
                            && modifyauditbill != 1 //从零售单修改时，可以出现会员卡余额负数情况
                            && !AppUtilsClient.ListContains(backBillTypes, PageParams.GetValue<string>("billtype", "")),//POS机结账资金调整单，不检查会员卡余额负数
                            string.Format(negativeVipRowExp1, i + 1));
                        selectatype.Add(obj);
                    }
                    // prestoreMoney takes the amount of the usercode 2131 row. With several such
                    // rows the last one wins, and with none it stays 0 for the prestore comparison
                    // below.
                    if (obj.GetValue<string>("usercode") == "2131")
                    {
                        prestoreMoney = obj.GetValue<decimal>("ntotalmoney", 0);
                    }
                }
            }

            #region 品牌收款总额与账户收款总额数据一致性验证
            // Brand reconciliation runs only in brand mode, for the listed bill types, and when
            // the isini parameter is 0.
            if (SysData.useLanvatoType && AppUtilsClient.ListContains("11,12,45,46,160,141,305,215,36,93", billtype)
                && PageParams.GetValue<int>("isini", 0) == 0)
            {
                // Column summary values supply the totals, and a null summary counts as 0 here and
                // below.
                decimal TotalAtypeTotal = this.Form.grid.FindColumn("ntotalmoney").SummaryValue == null ? 0 : this.Form.grid.FindColumn("ntotalmoney").SummaryValue.Value;
                if (billtype == "93" && UserConfig.PaymentsReceived)
                {
                    // The bill total is read as a decimal, so its fractional part is kept for the
                    // comparison.
                    decimal ntotal = PageParams.GetValue<decimal>("ntaxtotal", 0);
                    UIUtils.CheckAlert((TotalAtypeTotal > ntotal), "收款金额总和不能大于单据的 原币合计 金额！");
                }
                IList brandDatalist = this.Form.lanvatoGrid.SaveData();
                decimal ntheorderartotal = 0;
                decimal ntaxtotal = 0;
                // Every brand row must be in use (isuse not 0). Its outstanding ntheorderartotal
                // must also not have the opposite sign to ntaxtotal. For example, ntaxtotal 100
                // with 80 paid, 10 rounded off and 20 prestored leaves -10 and is refused, while
                // an outstanding 0 always passes. Each early return keeps the dialog open.
                foreach (IHashObject row in brandDatalist)
                {
                    //品牌表体还存在，余款、欠款品牌时，即使进度条不满，也不允许保存通过
                    if (row.GetValue<int>("isuse", 0) == 0)
                    {
                        UIUtils.CheckError(true, "品牌名称为【" + row["lanvatofullname"] + "】在明细表体里不存在，不允许保存。请确认调整后再保存单据！");
                        return;
                    }
                    ntheorderartotal = row.GetValue<decimal>("ntheorderartotal", 0);
                    ntaxtotal = row.GetValue<decimal>("ntaxtotal", 0);
                    if (ntheorderartotal < 0 && ntaxtotal > 0 || ntheorderartotal > 0 && ntaxtotal < 0)
                    {
                        // The message lists the row's labels. For bill 36, rounding-off and
                        // prestore are blanked, so it reads only ntaxtotalText versus
                        // ntotalinmoneyText.
                        UIUtils.CheckError(true, "品牌名称为【" + row["lanvatofullname"] + "】的明细行 " + ntaxtotalText + " 必须大于等于 " + ntotalinmoneyText + ((npreferencemoneyText != "") ? "+" + npreferencemoneyText : "") + ((nystotalinmoneyText != "") ? "+" + nystotalinmoneyText : "") + "。请确认调整后再保存单据！");
                        return;
                    }
                }
                decimal TotalSCCDMoney = this.Form.lanvatoGrid.FindColumn("nystotalinmoney").SummaryValue == null ? 0 : this.Form.lanvatoGrid.FindColumn("nystotalinmoney").SummaryValue.Value;
                // The prestore account amount must equal the summed brand nystotalinmoney exactly;
                // for example, 100 on the 2131 account requires brand prestore lines adding to
                // 100.
                UIUtils.CheckError(prestoreMoney != TotalSCCDMoney, "账户【预收资金】的金额与品牌【预收冲抵】的金额之和不一致，请确认后再试！");
                decimal TotalLanvatoMoney = this.Form.lanvatoGrid.FindColumn("ntotalinmoney").SummaryValue == null ? 0 : this.Form.lanvatoGrid.FindColumn("ntotalinmoney").SummaryValue.Value;
                decimal TotalLanvatoprMoney = this.Form.lanvatoGrid.FindColumn("npreferencemoney").SummaryValue == null ? 0 : this.Form.lanvatoGrid.FindColumn("npreferencemoney").SummaryValue.Value;//销售零售抹零金额不参与对比
                // Bill 36 compares the account sum with brand ntotalinmoney alone. All other types
                // add nystotalinmoney, so accounts totalling 1000 pass against 900 received plus
                // 100 prestored. The 45, 46 and 215 branch differs from the default only in its
                // message.
                if (AppUtilsClient.ListContains("36",billtype))
                    UIUtils.CheckError(TotalAtypeTotal != TotalLanvatoMoney, "账户金额之和与品牌【付款金额】金额之和不一致，请确认后再试！");
                else if(AppUtilsClient.ListContains("45,46,215", billtype))
                    UIUtils.CheckError(TotalAtypeTotal != TotalLanvatoMoney + TotalSCCDMoney, "账户金额之和与品牌【付款金额+预收冲抵】的金额之和不一致，请确认后再试！");
                else
                    UIUtils.CheckError(TotalAtypeTotal != TotalLanvatoMoney + TotalSCCDMoney, "账户金额之和与品牌【现收金额+预收冲抵】的金额之和不一致，请确认后再试！");

                // These totals and rows are read by the caller after the dialog closes.
                this.brandTotalData["npreferencemoney"] = TotalLanvatoprMoney;//保存品牌合计里的对冲金额
                this.brandTotalData["ntotalinmoney"] = TotalLanvatoMoney + TotalSCCDMoney;
                this.brandData = this.Form.lanvatoGrid.SaveData();
            }
            #endregion
            // selectedData is replaced only once every check above has passed, just before DoOk
            // closes the dialog.
            this.selectedData = selectatype;
            this.Form.DoOk();
        }

        /// <summary>
        /// 系统则位币种的配置
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool IsCashItem(IHashObject data)
        {
            //系统则位币种的配置CashTypeObject的编码必须是10位数
            return data.GetValue<string>("ntypeid", "0000000000").Substring(0, 10) == "0000100003";
        }

        /// <summary>
        /// Returns true as soon as a second cash row with an amount is found, and only for retail
        /// bills. An amount is counted when its text is non-empty and not "0".
        /// </summary>
        private bool CheckTwoCash()
        {
            if (!isRetail)
                return false;
            string ntotalmoney = "";
            int cashcount = 0;
            for (int i = 0; i < this.Form.grid.RecordCount; i++)
            {
                IHashObject data = this.Form.grid.GetRowData(i);
                if (data == null) continue;
                ntotalmoney = data.GetValue<string>("ntotalmoney", "");
                if (!string.IsNullOrEmpty(ntotalmoney) && ntotalmoney != "0" && IsCashItem(data))
                {
                    cashcount++;
                    if (cashcount >= 2)
                        return true;
                }
            }
            return false;
        }
        public void doBeforBind(object sender, EventArgs e)
        {
            // The grid's DataSource list is edited in place before binding, so the changes here
            // become the initial rows. Nothing is changed without an atypeinfo parameter.
            IList atypelist = (sender as DataGrid).DataSource;

            IList ntypeidlist = this.PageParams.GetValue<IList>("atypeinfo");
            if (ntypeidlist == null) return;
            IHashObject vipdata = null;
            int count = atypelist.Count;
            for (int i = 0; i < count; i++)
            {
                IHashObject data = atypelist[i] as HashObject;
                decimal total = 0;
                // A row without a paytype (empty or "0") gets the sum of atypeinfo entries with
                // the same nid and no paytype; for example, entries of 30 and 20 for one nid give
                // 50. The match also requires the row's current amount to be 0, so a row that
                // already holds an amount matches nothing and is reset. A sum of 0 is written as
                // "" so the cell shows empty.
                if (string.IsNullOrWhiteSpace(data.GetValue<string>("paytype", string.Empty)) || data.GetValue<string>("paytype", string.Empty) == "0")
                {
                    foreach (IHashObject data1 in ntypeidlist)
                    {
                        if (data1.GetValue<string>("nid") == data.GetValue<string>("nid") && data.GetValue<decimal>("ntotalmoney", 0) == 0 && (string.IsNullOrWhiteSpace(data1.GetValue<string>("paytype", string.Empty)) || data1.GetValue<string>("paytype", string.Empty) == "0"))
                        {
                            if (data1.GetValue<string>("ntotalmoney", string.Empty) != string.Empty && data1.GetValue<string>("ntotalmoney", string.Empty) != null)
                            {
                                total += data1.GetValue<decimal>("ntotalmoney", 0);
                            }
                        }
                    }
                    data["ntotalmoney"] = total;
                    if (total == 0)
                    {
                        data["ntotalmoney"] = "";
                    }
                }

            }
            // Card rows are then appended from atypeinfo. Each nid 34 entry with a card code is
            // looked up through the service with stypeid and added as a converted stored-value row
            // carrying the entry's amount, but only when the service returns a card whose iscz is
            // "1". Usercode 2191 entries are appended unchanged and make the card columns visible.
            foreach (IHashObject data in ntypeidlist)
            {
                if (data.GetValue<string>("nid") == "34") //34储值卡(ch_ntype)中集成,从模型中取的
                {
                    vipdata = new HashObject();

                    if (string.IsNullOrEmpty(data.GetValue<string>("vipcardcode")))
                    {
                        continue;
                    }

                    IHashObject vipcardinfo = this.Service.GetVipInfo(data.GetValue<string>("vipcardcode"), PageParams.GetValue<string>("stypeid", ""));//会员的ID
                    //是会员卡的储值卡
                    if (vipcardinfo != null && vipcardinfo.GetValue<string>("iscz") == "1")
                    {
                        this.ConvertVipInfoRow(vipdata, vipcardinfo);

                        vipdata["ntotalmoney"] = data["ntotalmoney"];
                        atypelist.Add(vipdata);
                    }
                }
                else if (data.GetValue<string>("usercode") == "2191")
                {
                    this.Form.grid.FindColumn("vipcardcode").IsVisible = true;
                    this.Form.grid.FindColumn("viptotal").IsVisible = true;
                    atypelist.Add(data);
                }
            }
        }
        /// <summary>
        /// Reentry counter for doTextChanged: it is 0 when idle, and 1 while a change is being
        /// checked or while a rejection message is still pending.
        /// </summary>
        int isExe = 0;
        /// <summary>
        /// grid单元格编辑后触发的事件
        /// </summary>
        /// <param name="e"></param>
        public void doTextChanged(object sender, ColumnChangeEventArgs e)
        {
            // A null value returns at once, so clearing a cell triggers none of the checks.
            if (e.Value == null) return;
            // A change that arrives while the counter is still 1 resets it and is aborted.
            if (isExe >= 1)
            {
                isExe = 0;
                throw new Galbenia.Windows.Controls.AbortException();
            }
            isExe++;

            decimal newValue = Convert.ToDecimal(e.Value);
            int index = e.RowIndex;
            IHashObject rowdata = e.RowData as IHashObject;
            int modifyauditbill = PageParams.GetValue<int>("modifyauditbill", 0);

            // The checks run in a fixed order and the first failure wins. Each shows a message
            // whose callback clears ntotalmoney, resets isExe and writes the row back; an
            // AbortException is then thrown to stop the edit.
            if (CheckTwoCash())
            {
                MessageBox.Show("零售单上只能填一个现金账户！",
                        delegate()
                        {
                            rowdata["ntotalmoney"] = null;
                            isExe = 0;
                            this.Form.grid.ModifyRowData(index, rowdata, true);
                        }
                );
                throw new Galbenia.Windows.Controls.AbortException();
            }
            // Negatives are allowed only for billtype 160, matching the rule in doBtnOkClick.
            if (newValue < 0 && PageParams.GetValue<string>("billtype", "") != "160")
            {
                MessageBox.Show("收付款金额录入为负时，不允许使用多账户收付款。",
                   delegate()
                   {
                       rowdata["ntotalmoney"] = null;
                       isExe = 0;
                       this.Form.grid.ModifyRowData(index, rowdata, true);
                   }
                );
                throw new Galbenia.Windows.Controls.AbortException();
            }
            // A card-row amount above viptotal is refused unless modifyauditbill is 1 or the
            // billtype is in backBillTypes; for example, viptotal 80 with 100 typed is rejected.
            if (rowdata.GetValue<string>("nid") == "34" && rowdata.GetValue<decimal>("viptotal") < newValue && modifyauditbill != 1 && !AppUtilsClient.ListContains(backBillTypes, PageParams.GetValue<string>("billtype", "")))//POS机结账资金调整单，不检查会员卡余额负数
            {
                MessageBox.Show("收款金额不能大于储值余额！",
                    delegate()
                    {
                        rowdata["ntotalmoney"] = null;
                        isExe = 0;
                        this.Form.grid.ModifyRowData(index, rowdata, true);
                    }
                );
                throw new Galbenia.Windows.Controls.AbortException();
            }

            // Summed over the grid's current rows by CountAtypeTotal, and used only by the retail
            // total check further down.
            decimal atypeTotal = CountAtypeTotal();
            // On a retail bill a single non-cash amount may not exceed totalmoney; cash rows are
            // exempt here and from the total check below.
            if (isRetail && !IsCashItem(rowdata) && newValue > this.totalmoney)//只有在不是现金方式时，才检查
            {
                MessageBox.Show("收款金额不能大于应收金额！",
                   delegate()
                   {
                       rowdata["ntotalmoney"] = null;
                       isExe = 0;
                       this.Form.grid.ModifyRowData(index, rowdata, true);
                   }
                );
                throw new Galbenia.Windows.Controls.AbortException();
            }
            if (isRetail && atypeTotal > this.totalmoney)
            {
                MessageBox.Show("除现金外其他收款总金额不能大于单据金额！",
                   delegate()
                   {
                       rowdata["ntotalmoney"] = null;
                       isExe = 0;
                       this.Form.grid.ModifyRowData(index, rowdata, true);
                   }
                );
                throw new Galbenia.Windows.Controls.AbortException();
            }
            // Reset after the checks pass so the next change is not taken for a reentry.
            isExe = 0;
        }

        /// <summary>
        /// Adds ntotalmoney for every row that is neither cash nor usercode 2191 and has a
        /// non-empty amount. Both doTextChanged and doBtnOkClick compare the result with totalmoney
        /// on retail bills.
        /// </summary>
        private decimal CountAtypeTotal()
        {
            decimal atypeTotal = 0;
            for (int i = 0; i < this.Form.grid.RecordCount; i++)
            {
                IHashObject data = this.Form.grid.GetRowData(i);
                if (data == null) continue;
                if (!IsCashItem(data) && data.GetValue<string>("usercode", "") != "2191")
                {
                    if (!string.IsNullOrEmpty(data.GetValue<string>("ntotalmoney")))
                        atypeTotal += data.GetValue<decimal>("ntotalmoney", 0);
                }
            }
            return atypeTotal;
        }
        //录入会员卡信息
        public void doInputVip(object sender, EventArgs e)
        {
            // Guards run in order: the button must be visible, the cid currency must be the base
            // currency, the bill type must not be 145, 34 or 181, and the dialog must not be
            // read-only.
            if (!this.Form.btnInputVip.IsVisible)
                return;
            // The currency test counts on the service reply holding a count key; "0" means the cid
            // is not the system base currency.
            IHashObject checkrate = Service.CheckIsSysCID(PageParams.GetValue<int>("cid"));
            UIUtils.CheckError(checkrate["count"].ToString() == "0", "币种必须为系统本位币！");

            string billtype = PageParams.GetValue<string>("billtype", "");
            if (billtype == "145"
                || billtype == "34"
                || billtype == "181")
                return;

            bool isreadonly = PageParams.GetValue<int>("isreadonly", 0) == 1;

            if (isreadonly)
                return;


            // Cards entered this way become new appended rows rather than filling the selected row
            // as InputVipInfo does.
            PageAction vipAction = ObjectFactory.Create<PageAction>(typeof(SelneFen.Vch.VipCardInputAction));

            vipAction.PageParams["billdate"] = PageParams["billdate"];
            vipAction.ExecuteModal();
            vipAction.Form.Ok += delegate(object senderVip, System.ComponentModel.CancelEventArgs eVip)
            {
                IHashObject vipdata = new HashObject();
                IHashObject vipcardinfo = (IHashObject)vipAction.PageParams["vipcardinfo"];
                //录入VipObject后会重新加载页面 除了这方式还没比较好的方式清空
                (vipAction.Form as Vch.VipCardInputForm).VipObject.Value = null;
                // Only stored-value cards (iscz "1") are accepted.
                UIUtils.CheckError(vipcardinfo.GetValue<string>("iscz") != "1", "该会员卡非会员储值卡！");


                // A card whose code is already in the grid sends the input form back to the mode
                // chosen by UserConfig.VipCardBlurSearch, either selector search or typed number,
                // with the password cleared and focus set, and the duplicate is reported.
                if (isVipExists(vipcardinfo.GetValue<string>("vipcardcode")))
                {
                    //如果是快捷录入则重新新增录入
                    vipAction.Form.FindControl<SelectorEdit>("VipCardSeletor").IsVisible = true;

                    if (UserConfig.VipCardBlurSearch)
                    {
                        vipAction.Form.FindControl<SelectorEdit>("VipCardSeletor").IsVisible = true;
                        vipAction.Form.FindControl<TextEdit>("VipCardNo").IsVisible = false;
                        vipAction.Form.FindControl<PasswordEdit>("VipCardPassWord").IsVisible = false;
                        vipAction.Form.FindControl<PasswordEdit>("VipCardPassWord").Value = "";
                        vipAction.Form.FindControl<SelectorEdit>("VipCardSeletor").Focus();
                    }
                    else
                    {
                        vipAction.Form.FindControl<SelectorEdit>("VipCardSeletor").IsVisible = false;
                        vipAction.Form.FindControl<TextEdit>("VipCardNo").IsVisible = true;
                        vipAction.Form.FindControl<PasswordEdit>("VipCardPassWord").IsVisible = false;
                        vipAction.Form.FindControl<PasswordEdit>("VipCardPassWord").Value = "";
                        vipAction.Form.FindControl<TextEdit>("VipCardNo").Focus();
                    }
                    UIUtils.CheckError(true, "该会员卡已经录入，请重新录入一个！");
                }

                // The new row is built, checked for a low balance, appended, and focus moves to
                // the amount column.
                ConvertVipInfoRow(vipdata, vipcardinfo);

                CheckVipMoney(vipcardinfo);
                this.Form.grid.AppendRowData(vipdata);
                this.Form.grid.FindColumn("ntotalmoney").Focus();
            };
            // Closing the card page also focuses the amount column, whether or not a card was
            // added.
            vipAction.Form.Closed += (sender1, vip1) =>
            {
                this.Form.grid.FindColumn("ntotalmoney").Focus();
            };
        }

        //检查会员卡余额上下限
        private void CheckVipMoney(IHashObject vipcardinfo)
        {
            // Runs only for bill types 305, 11, 45, 4 and 215 and for stored-value cards. It
            // alerts when vipoverage is 1 and czyemoney is below viplowernumber; for example, a
            // balance of 20 against a limit of 50 alerts.
            string billtype = PageParams.GetValue<string>("billtype", "");
            if (!(billtype == "305" || billtype == "11" || billtype == "45" || billtype == "4" || billtype == "215")) return;
            if (vipcardinfo["iscz"].ToString() != "1") return;
            int vipoverage = vipcardinfo.GetValue<int>("vipoverage");
            decimal viplowernumber = vipcardinfo.GetValue<decimal>("viplowernumber");
            decimal czyemoney = vipcardinfo.GetValue<decimal>("czyemoney");
            string msg = string.Format("会员卡({0})储值余额{1}元低于{2}(设定值)元，请及时充值！", vipcardinfo["vipcardcode"], czyemoney.ToTotalDisplay(), viplowernumber.ToTotalDisplay());
            UIUtils.CheckAlert(vipoverage == 1 && czyemoney < viplowernumber, msg);
        }

        private void ConvertVipInfoRow(IHashObject data, IHashObject vipinfo)
        {
            // With null vipinfo the row is left untouched.
            if (vipinfo == null) return;
            int mult = this.PageParams.GetValue<int>("IsMult");
            decimal? rate = this.PageParams.GetValue<decimal?>("rate");

            // The nid "34" written here is the value that the editing, selection and OK checks
            // test to treat a row as stored-value.
            data["nid"] = "34";//对应 校验的编码
            data["usercode"] = "2181";
            data["afullname"] = "『会员储值』";

            //录入的会员卡号.
            data["vipcardcode"] = vipinfo.GetValue<string>("vipcardcode");
            //会员卡ID
            data["vipcardid"] = vipinfo.GetValue<string>("vipcardid");
            //外币金额（使用时默认带出当前引用的余额）
            data["viptotal"] = new CurrencyRateUse(vipinfo.GetValue<decimal>("czyemoney"), rate, mult).GetOriginalMoney();
        }

        /// <summary>
        /// 判断会员卡是否存在
        /// </summary>
        /// <param name="vipcardid"></param>
        /// <returns></returns>
        private bool isVipExists(string vipcardid)
        {
            // Compares the argument with the vipcardcode field of every saved row; callers pass a
            // card code.
            IList atypelist = this.Form.grid.SaveData();

            foreach (IHashObject data in atypelist)
            {
                if (data.GetValue<string>("vipcardcode") == vipcardid)
                    return true;
            }
            return false;
        }

        public void doloaded(object sender, EventArgs e)
        {
            bool isreadonly = PageParams.GetValue<int>("isreadonly", 0) == 1;

            if (isreadonly)
            {
                // Read-only mode locks editors and hides buttons once the form has loaded.
                this.SetControlReadOnly(isreadonly);
            }

            // POS retail bills disable manual card entry; doGridCellEdit likewise locks the amount
            // cell of their stored-value rows.
            if (AppUtilsClient.ListContains("11,12,305", billtype) && PageParams.GetValue<int>("ispos", 0) == 1)
            {
                this.Form.btnInputVip.IsEnabled = false;
            }
        }

        public void doLoading(object sender, EventArgs e)
        {
            // The bill type is read as an int here, with 0 when it is missing, and serves as the
            // grid's configuration id.
            int billtype = this.PageParams.GetValue<int>("billtype", 0);
            this.Form.grid.ConfigID = billtype;
        }

        #region 根据收款类型，计算商品品牌的实收金额
        /// <summary>
        /// 根据收款类型，计算商品品牌的实收金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCalculateNCustomerTotal(object sender, ColumnChangeEventArgs e)
        {
            var data = e.RowData as HashObject;
            // Empty or missing row data is ignored.
            if (data == null || data.Count < 1) return;
            decimal editValue = data.GetValue<decimal>(e.Column.DataField, 0);
            // Recomputes outstanding as ntaxtotal minus rounding-off, received and prestored
            // amounts, with missing values read as 0; for example, 1000 - 5 - 800 - 100 gives 95.
            data["ntheorderartotal"] = data.GetValue<decimal>("ntaxtotal", 0) - data.GetValue<decimal>("npreferencemoney", 0) - data.GetValue<decimal>("ntotalinmoney", 0) - data.GetValue<decimal>("nystotalinmoney", 0);
            this.Form.lanvatoGrid.ModifySelectedRowData(data);
        }
        #endregion

        #region 商品品牌处理
        /// <summary>
        /// 根据记录状态，处理行显示
        /// </summary>
        /// <param name="e"></param>
        internal void doLanvatoRending(object sender, DataGridRowRenderingEventArgs e)
        {
            var data = e.RowData as HashObject;
            if (data == null || data.Count <= 0) return;
            // Rows with isuse 0 are drawn gray; doBtnOkClick refuses to save while any such row
            // remains.
            if (data.GetValue<int>("isuse") == 0)
            {
                e.TextColor = "gray";
            }
        }

        /// <summary>
        /// 根据记录状态，处理行显示
        /// </summary>
        /// <param name="e"></param>
        internal void doLanvatoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            var data = e.RowData as HashObject;

            if (data == null || data.Count <= 0) return;
            // Rows with isuse 0 cannot be edited at all.
            if (data.GetValue<int>("isuse") == 0)
            {
                e.Cancel = true;
            }
            //应收金额不能编辑
            if (e.Column.DataField == "ntheorderartotal")
            {
                // ntheorderartotal is always derived by doCalculateNCustomerTotal, so direct edits
                // are blocked.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 删除行事件
        /// </summary>
        /// <param name="e"></param>
        internal void doLanvatoDel(object sender, RowDeleteColumnClickEventArgs e)
        {
            var data = e.RowData as HashObject;
            if (data == null || data.Count <= 0) return;
            // Rows with isuse 1 cannot be deleted, while rows with isuse 0, which block saving,
            // can be removed.
            UIUtils.CheckError(data.GetValue<int>("isuse", 0) == 1, "该商品品牌为单据表体数据，不允许删除！");
        }

        #endregion

    }
}
