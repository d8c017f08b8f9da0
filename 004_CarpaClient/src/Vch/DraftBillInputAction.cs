/*
 * Drives a draft-bill query form. Initialize fills the default dates and the list of bill type
 * codes the selector may offer, and doFormLoaded starts the selector at "-1" (all bill types).
 * Choosing a type through doBillSelectSelected or doChange calls doTypeChange, which resets the
 * filter controls and then enables, disables, relabels or hides them per type code. The type code
 * lists are checked in order, and later checks overwrite earlier ones. doConfirm reads the form,
 * checks and normalizes the values, then either closes with DoOk or passes the data to a
 * DraftBillCxAction page. The field validators and the order-list handlers act on single controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CarpaClient.SelectScheme;
using CarpaServer.Vch.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Vch
{
    /// <summary>
    /// A paging action typed by its form and its service proxy; the form layout comes from the gaml
    /// file loaded in CreateForm.
    /// </summary>
    public class DraftBillInputAction : ReportBasePager<DraftBillInputForm, DraftBillInputServiceProxy>
    {
        public DraftBillInputAction(DraftBillInputForm form)
            : base(form)
        {
        }

        public DraftBillInputAction()
        {
        }

        protected override DraftBillInputForm CreateForm()
        {
            // The layout path is relative to the client's gaml root; the controls used below, such
            // as kcsp, billTypeName and OrderListGrid, are fields of DraftBillInputForm.
            return GamlReader.LoadForm<DraftBillInputForm>("Vch/DraftBillInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.Hstype.IsVisible = SysData.IfSType;//销售总部单据显示门店项
            // Both date boxes start at SysData.CruDate, so the default query covers a single day.
            Form.tstartdate.Text = Form.tenddate.Text = SysData.CruDate;
            // The btypelx value is "1" when UserConfig.BtypeAll is set and "0" otherwise.
            Form.btypelx.Value = UserConfig.BtypeAll ? "1" : "0";
            // Both branches of the conditional yield the same label text, so produceName does not
            // change what is shown.
            Form.kcsp.Label = (AppUtilsClient.produceName == "QP" ? "库存商品：" : "库存商品：");
            // A comma-separated list of the bill type codes the billTypeName selector offers;
            // every optional group appended below starts with a comma, so the list stays well
            // formed.
            string prepending="305,11,45,"//盘点单
                +"160,139,12,46,140,142,143,141,34,6,161,126,144,146,147,145,"//采购
                +"17,21,201,202,"//出库单
                +"9,14,16,116,115,128,129,"//销售单
                +"4,189,66,190,148,150,149,151,36,158,77,93,5,10,57,159,165,166,167,168,169,170,171,172,173,174,175,183,84,85,"//收款
                +"78,215,205,206,181,312,450";//付款单
            // Any Assets value other than "0" adds the asset codes.
            if (SysData.Assets != "0") prepending += ",212,213,214";//资产单据
            if (SysData.IfSType) prepending += ",187,188";//总部开单的单据增加零售单、允出单
            // With IfSType and isuseacsystem both true, the list ends in ",187,188,310"; with
            // isuseacsystem false it ends in ",187,188".
            if (SysData.IfSType)//销售总部单据显示
            {
                if (SysData.isuseacsystem) prepending += ",310";
            }
            if (SysData.IsInvoice)//发票管理系统的出库类单据
            {
                prepending += ",400,401,402,403";
            }
            // The finished list becomes the selector's Params, limiting which types the user can
            // pick.
            Form.billTypeName.Params = prepending;
        }
        /// <summary>
        /// 根据单据不同，填充仓库及客户信息
        /// </summary>
        /// <param name="e"></param>
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            // A missing billtype becomes "", which matches none of the listed codes, so the
            // warehouse is then kept.
            string billtype = e.DataSource.GetValue<string>("billtype", "");
            // For these types the stored warehouse id and name are blanked before binding;
            // SetControlIsEnabled disables ktypeFullName for the same list, so no old warehouse
            // survives on a locked control.
            if (AppUtilsClient.ListContains("141,143,145,147,148,149,150,151,171,186,116,115,128,129,159,77,78,5,10,158,66,4,36,93,84,85,189,190,192,195,200,205,206", billtype))
            {
                e.DataSource["ktypeid"] = "";
                e.DataSource["kfullname"] = "";
            }
            // Each key is kept if present and otherwise added as "", so the bound scheme always
            // holds both total bounds.
            e.DataSource["mintotal"] = e.DataSource.ContainsKey("mintotal") ? e.DataSource["mintotal"] : "";
            e.DataSource["maxtotal"] = e.DataSource.ContainsKey("maxtotal") ? e.DataSource["maxtotal"] : "";
        }

        /// <summary>
        /// 进入保存流程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            // SaveData gathers the current control values into a hash keyed by field name; every
            // later step reads and rewrites this one object.
            IHashObject from = Form.SaveData();
            // OrderBy is whatever judgeRepeat returns for the chosen sort fields in orderfilelist.
            from["OrderBy"] = judgeRepeat((ArrayList)from["orderfilelist"]);
            // The CheckError condition is true when the selector is not "9" and the value is
            // missing, negative or above 1000000000; selector "9" skips the check. Example: price
            // "1" with pricevalue -5 gives true, and price "9" with the same value gives false.
            UIUtils.CheckError(from["price"].ToString() != "9" && (!(from["pricevalue"] != null && !(Convert.ToDecimal(from["pricevalue"]) < 0)) 
                || Convert.ToDecimal(from["pricevalue"]) > 1000000000), "请输入大于等于0，小于等于1000000000的商品单价！");
            // The same pattern for discount, with the bound set to 10.
            UIUtils.CheckError(from["discount"].ToString() != "9" && (!(from["discountvalue"] != null && !(Convert.ToDecimal(from["discountvalue"]) < 0)) 
                || Convert.ToDecimal(from["discountvalue"]) > 10), "请输入大于等于0，小于等于10的商品折扣！");
            // The same pattern for tax, with the bound set to 100.
            UIUtils.CheckError(from["tax"].ToString() != "9" && (!(from["taxvalue"] != null && !(Convert.ToDecimal(from["taxvalue"]) < 0)) 
                || Convert.ToDecimal(from["taxvalue"]) > 100), "请输入大于等于0，小于等于100的商品税率！");
            //添加日期格式判断
            from["startdate"] = DateUtils.DateToStr(from["startdate"]);
            // Both dates go to the query as strings built by DateUtils.DateToStr.
            from["enddate"] = DateUtils.DateToStr(from["enddate"]);
            from["ptypeid"] = Form.kcsp.Text;//为避免简拼与拼音不一致的问题，使用此字段重新赋值
            // The store (stypeid) value is swapped for the result of
            // ReplaceStypeValue.doReplaceStypeValue on this hash.
            from["stypeid"] = ReplaceStypeValue.doReplaceStypeValue(from,"stypeid");
            // GetValue falls back to 0 when the key is missing, but the null checks below override
            // that fallback.
            decimal mintotal = from.GetValue<decimal>("mintotal", 0);
            decimal maxtotal = from.GetValue<decimal>("maxtotal", 0);

            // An empty or very small lower bound becomes -999999999999. Example: null gives
            // -999999999999, 50 stays 50, and -5000000000000 becomes -999999999999.
            if (from["mintotal"] == null || Convert.ToDecimal(from["mintotal"]) < -999999999999)
            {
                mintotal = -999999999999;
            }
            // In the same way, an empty or very large upper bound becomes 999999999999, so a blank
            // field means no upper limit.
            if (from["maxtotal"] == null || Convert.ToDecimal(from["maxtotal"]) > 999999999999)
            {
                maxtotal = 999999999999;
            }
            //当配置文件中check=true、默认销售方式已登记时，再自动执行登记
            if (UserConfig.saveinput)
            {
                // Runs before the hash is finished and the page changes, so the registration sees
                // the current form state.
                schemeEvent.DefaultSchemeRegClick(true); //已登记
            }
            from["mintotal"] = mintotal;
            from["maxtotal"] = maxtotal;
            from["ifAssets"] = SysData.Assets;
            // Missing warehouse keys are added as "", so the query always receives both.
            if (!from.ContainsKey("ktypeid1")) from["ktypeid1"] = "";
            if (!from.ContainsKey("ktypeid")) from["ktypeid"] = "";

            // TransferInStype is visible only after choosing type 310, so every other type clears
            // the transfer-in store and sets transfertype to 0.
            if (!Form.TransferInStype.IsVisible)
            {
                from["stypeidin"] = "";//避免原值仍然存在，造成调入分店信息不正常
                from["transfertype"] = 0;
            }
            // When PageParams carries notre = 1, the form closes through DoOk; otherwise the hash
            // goes to a new DraftBillCxAction page through ActionFormEvent.doExecuteMdiClose,
            // together with this form.
            if (base.PageParams.GetValue<int>("notre") == 1)
                base.Form.DoOk();//从最近单据跳转过来的
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(DraftBillCxAction)), from, base.Form);
        }

        /// <summary>
        /// 编辑时按回车，允许手动输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEditEnterPress(object sender, CancelEventArgs e)
        {
            e.Cancel = true;//选择框类的控件必设,否则会弹出选择框
            // The handler assumes its sender is a SelectorEdit; hand input is enabled on that same
            // control.
            SelectorEdit edit = (SelectorEdit)sender;
            edit.AllowHandInput = true;
        }

        /// <summary>
        /// 不同单据类型显示不同的文本变化
        /// </summary>
        /// <param name="billtype"></param>
        public void doTypeChange(string billtype)
        {
            // Every business unit, handler, warehouse, product and account field is cleared as
            // text and value, so nothing chosen for the previous type carries over.
            Form.btypeFullName.Text = ""; Form.dealFullName.Text = ""; Form.ktypeFullName.Text = ""; Form.kcsp.Text = ""; Form.atypeFullName.Text = "";
            Form.btypeFullName.Value = null; Form.dealFullName.Value = null; Form.ktypeFullName.Value = null; Form.kcsp.Value = null; Form.atypeFullName.Value = null;//清空业务往来单位名称
            Form.btypeFullName.IsEnabled = true; Form.dealFullName.IsEnabled = true; Form.ktypeFullName.IsEnabled = true; Form.kcsp.IsEnabled = true;
            Form.rk.IsVisible = Form.atypeFullName.IsEnabled = true;//还原rk的默认状态为显示
            Form.mintotal.Value = ""; Form.mintotal.IsEnabled = true; Form.maxtotal.Value = ""; Form.maxtotal.IsEnabled = true;
            // Writing 9 into price, discount and tax makes doConfirm and the validators skip their
            // range checks until the user picks another option.
            Form.price.Value = 9;
            Form.pricevalue.Value = 0;
            Form.discount.Value = 9;
            Form.discountvalue.Value = 0;
            Form.tax.Value = 9;
            Form.taxvalue.Value = 0;
            Form.yh.Value = 9;
            Form.hy.Value = 9;
            // All price, discount, tax, yh and hy controls are unlocked here; the branch below or
            // SetControlIsEnabled locks them again per type.
            Form.price.IsReadOnly = false;
            Form.pricevalue.IsReadOnly = false;
            Form.discount.IsReadOnly = false;
            Form.discountvalue.IsReadOnly = false;
            Form.tax.IsReadOnly = false;
            Form.taxvalue.IsReadOnly = false;
            Form.yh.IsReadOnly = false;
            Form.hy.IsReadOnly = false;

            // A value with a comma is handled as several types: price, discount and tax stay
            // locked at 9/0, the transfer-in and rk parts are hidden, and the panels are enabled.
            // A single code, including "-1", goes to SetControlIsEnabled.
            if (billtype.IndexOf(",") > -1)
            {
                Form.price.IsReadOnly = true;
                Form.pricevalue.IsReadOnly = true;
                Form.discount.IsReadOnly = true;
                Form.discountvalue.IsReadOnly = true;
                Form.tax.IsReadOnly = true;
                Form.taxvalue.IsReadOnly = true;
                Form.rk.IsVisible = false;
                Form.ktypeFullName.Label = "仓库名称：";
                Form.ktypeFullName1.IsVisible = false;
                Form.stype.Label = ("分支机构：");//将调出机构恢复正常显示
                Form.TransferInStype.IsVisible = false;//隐藏调入机构信息
                Form.TransferHPanel.IsVisible = false;//隐藏调入机构信息
                Form.dealpanel.IsEnabled = true;
                Form.btypepanel.IsEnabled = true;
                Form.ktypepanel.IsEnabled = true;
                Form.kcsppanel.IsEnabled = true;
                Form.jepanel.IsEnabled = true;
                Form.hykpanel.IsEnabled = true;
                Form.spzkpanel.IsEnabled = true;
                Form.yh.IsEnabled = true;
                Form.hy.IsEnabled = true;
            }
            else
                SetControlIsEnabled(billtype);
        }

        /// <summary>
        /// 根据单据不同设置控件是否可手动输入
        /// </summary>
        /// <param name="billtype">单据编码</param>
        private void SetControlIsEnabled(string billtype)
        {
            // The blocks below run in order, and later ones overwrite earlier ones. For example,
            // the else branch for 312 re-enables dealpanel, ktypepanel, hykpanel and spzkpanel for
            // every other type except 310.
            if (billtype == "310")
            {
                // Type 310 is the only type that shows the transfer-in store and disables the
                // deal, unit, warehouse, product, amount, member card and discount panels.
                Form.stype.Label = ("调出机构：");//当单据类型为门调拨出库单时调出机构可修改
                Form.stypeidin.Value = ("");

                //当单据类型为调拨出库单是分支机构后面增加调出机构信息
                Form.TransferInStype.IsVisible = true;//显示调入机构
                Form.TransferHPanel.IsVisible = true;//显示调入机构

                Form.dealpanel.IsEnabled = false;
                Form.btypepanel.IsEnabled = false;
                Form.ktypepanel.IsEnabled = false;
                Form.kcsppanel.IsEnabled = false;
                Form.jepanel.IsEnabled = false;
                Form.hykpanel.IsEnabled = false;
                Form.spzkpanel.IsEnabled = false;
            }
            else
            {
                Form.stype.Label = ("分支机构：");
                Form.TransferInStype.IsVisible = false;//隐藏调入机构信息
                Form.TransferHPanel.IsVisible = false;//隐藏调入机构信息
                Form.dealpanel.IsEnabled = true;
                Form.btypepanel.IsEnabled = true;
                Form.ktypepanel.IsEnabled = true;
                Form.kcsppanel.IsEnabled = true;
                Form.jepanel.IsEnabled = true;
                Form.hykpanel.IsEnabled = true;
                Form.spzkpanel.IsEnabled = true;
            }

            // For 181 the deal and warehouse panels and kcsp are disabled and yh is locked; any
            // other code except 310 re-enables those three controls.
            if (billtype == "181")
            {
                Form.dealpanel.IsEnabled = false;
                Form.ktypepanel.IsEnabled = false;
                Form.kcsp.IsEnabled = false;
                Form.yh.IsReadOnly = true;
            }
            else if (billtype != "310")
            {
                Form.dealpanel.IsEnabled = true;
                Form.ktypepanel.IsEnabled = true;
                Form.kcsp.IsEnabled = true;
            }
            // For 312 the member card and discount panels are disabled as well; for other codes
            // except 310 they are enabled again, overriding the 181 block except for yh.
            if (billtype == "312")
            {
                Form.dealpanel.IsEnabled = false;
                Form.ktypepanel.IsEnabled = false;
                Form.kcsp.IsEnabled = false;
                Form.hykpanel.IsEnabled = false;
                Form.spzkpanel.IsEnabled = false;
            }
            else if (billtype != "310")
            {
                Form.dealpanel.IsEnabled = true;
                Form.ktypepanel.IsEnabled = true;
                Form.kcsp.IsEnabled = true;
                Form.hykpanel.IsEnabled = true;
                Form.spzkpanel.IsEnabled = true;
            }
            // Codes 17 and 21 send dbilltypeflag=1 to both warehouse selectors; every other code
            // sends 0.
            Form.ktypeFullName.Params = AppUtilsClient.ListContains("17,21", billtype.ToString()) ? "durl=DraftBillInput.gaml,dbilltypeflag=1" : "durl=DraftBillInput.gaml,dbilltypeflag=0";
            Form.ktypeFullName1.Params = AppUtilsClient.ListContains("17,21", billtype.ToString()) ? "durl=DraftBillInput.gaml,dbilltypeflag=1" : "durl=DraftBillInput.gaml,dbilltypeflag=0";
            // This is the same list that doBeforeSchemeDataBind uses to blank the warehouse.
            if (AppUtilsClient.ListContains("141,143,145,147,148,149,150,151,171,186,116,115,128,129,159,77,78,5,10,158,66,4,36,93,84,85,189,190,192,195,200,205,206", billtype.ToString()))
            {
                Form.ktypeFullName.IsEnabled = false;
            }
            // The business unit and handler are locked for these codes.
            if (AppUtilsClient.ListContains("57,9,14,17,21,16,173,174,175,116,115,128,129,159,77,78,5,10,158,187,188,205,206", billtype.ToString()))
            {
                Form.btypeFullName.IsEnabled = false;
                Form.dealFullName.IsEnabled = false;
            }
            // Codes 116, 115, 128 and 129 appear in both lists, so their business unit is enabled
            // again while the handler stays locked.
            if (AppUtilsClient.ListContains("116,115,128,129", billtype.ToString()))
            {
                Form.btypeFullName.IsEnabled = true;
            }

            // The product filter (kcsp) is disabled for these codes.
            if (AppUtilsClient.ListContains("66,4,36,93,84,85,116,115,128,129,159,77,78,5,10,158,189,190,192,205,206", billtype.ToString()))
            {
                Form.kcsp.IsEnabled = false;
            }
            // The account field is disabled for these codes, but the invoice check at the end can
            // enable it again.
            if (AppUtilsClient.ListContains("17,9,14,21,57,126,139,16,115,116,128,129,36,159,78,5,10,140,142,144,146,143,147,165,166,169,171,173,174,175,183,186,187,188,191,197,200,205,206", billtype.ToString()))
            {
                Form.atypeFullName.IsEnabled = false;
            }
            //预订类不显示单据界面的总金额上
            if (AppUtilsClient.ListContains("17,9,14,126,139,16,175,183", billtype.ToString()))
            {
                Form.mintotal.IsEnabled = false;
                Form.maxtotal.IsEnabled = false;
            }
            // These lists are allow-lists: a code missing from one has its option reset to 9 and
            // locked. "-1" is on each list, so "all types" keeps every option editable.
            if (!AppUtilsClient.ListContains("305,215,11,45,160,140,141,142,143,34,6,161,144,145,146,147,17,21,57,16,400,401,402,403,12,46,-1", billtype.ToString()))
            {
                Form.price.Value = 9;
                Form.price.IsReadOnly = true;
                Form.pricevalue.Value = 0;
                Form.pricevalue.IsReadOnly = true;
            }
            // Discount allow-list.
            if (!AppUtilsClient.ListContains("305,215,11,45,160,140,141,142,34,6,161,144,145,146,400,401,402,403,12,46,-1", billtype.ToString()))
            {
                Form.discount.Value = 9;
                Form.discount.IsReadOnly = true;
                Form.discountvalue.Value = 0;
                Form.discountvalue.IsReadOnly = true;
            }
            // Tax allow-list.
            if (!AppUtilsClient.ListContains("11,45,160,140,141,142,34,6,161,144,145,146,400,401,402,403,12,46,-1", billtype.ToString()))
            {
                Form.tax.Value = 9;
                Form.tax.IsReadOnly = true;
                Form.taxvalue.Value = 0;
                Form.taxvalue.IsReadOnly = true;
            }
            // yh allow-list; 181 is absent, so this also locks what the 181 block locked.
            if (!AppUtilsClient.ListContains("305,215,11,45,160,34,6,161,4,66,178,195,167,168,170,172,12,46,-1", billtype.ToString()))
            {
                Form.yh.Value = 9;
                Form.yh.IsReadOnly = true;
            }
            // hy allow-list; types outside it get hy set to 9 and locked.
            if (!AppUtilsClient.ListContains("305,215,11,45,178,179,183,195,167,168,172,12,46,-1", billtype.ToString()))
            {
                Form.hy.Value = 9;
                Form.hy.IsReadOnly = true;
            }
            //增加销售退货、零售退货、供应商退货-兑换券、零售退货-兑换券、零售退货-礼品卡可修改仓库
            if (AppUtilsClient.ListContains("16,160,161,157,17,21,166,172,173,174,175", billtype.ToString()))
            {
                Form.ktypeFullName.Label = "出库仓库：";
                Form.rk.IsVisible = true;
                Form.ktypeFullName1.IsVisible = true;
            }
            else
            {
                Form.ktypeFullName.Label = "仓库名称：";
                Form.ktypeFullName1.IsVisible = false;
                Form.rk.IsVisible = false;
            }
            //互动消息的单据仓库无值，业务往来单位单位自定义，随便任选一个即可
            if (AppUtilsClient.ListContains("212,213,214", billtype.ToString()))
            {
                Form.ktypeFullName.IsEnabled = false;
                Form.ktypeFullName1.IsVisible = false;

            }
            // This check comes last, so its else branch enables atypeFullName, yh and hy for every
            // non-invoice code. For example, code 17, disabled at the account check, ends up
            // enabled.
            if (AppUtilsClient.ListContains("400,401,402,403", billtype.ToString()))
            {
                Form.atypeFullName.IsEnabled = false;
                Form.yh.IsEnabled = false;
                Form.hy.IsEnabled = false;
            }
            else
            {
                Form.atypeFullName.IsEnabled = true;
                Form.yh.IsEnabled = true;
                Form.hy.IsEnabled = true;
            }
        }

        /// <summary>
        /// 只加载加载完毕， 再激活 doChange事件，避免触发doChange事件，导致错误的doFormLoaded 触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFormLoaded(object sender, EventArgs e)
        {
            // The data field and the display field are both set, so the selector shows "所有单据类型"
            // and doChange reads the value "-1".
            Form.DataController.SetValue(Form.billTypeName.DataField, "-1");
            Form.DataController.SetValue(Form.billTypeName.DisplayField, "所有单据类型");
            Form.billTypeName.Value = "-1";
        }
        /// <summary>
        /// 选择单据类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBillSelect(object sender, EventArgs e)
        {
            // The currently chosen bill type is read from a fresh snapshot and passed to the
            // selector page as selectBillType.
            IHashObject from = Form.SaveData();
            string billtype = from.GetValue<string>("billtype");
            SelectorEdit select = (SelectorEdit)sender;
            // Replace drops every "-1" and the all-types text, so an "all" choice reaches the
            // selector page as an empty filter.
            select.SelectorPageParams["billType"] = Form.BillTypeListType.Value.ToString().Replace("-1", "").Trim();
            select.SelectorPageParams["billName"] = (Form.BillTypeListName.Value.ToString()).Replace("所有单据类型", "").Trim();
            select.SelectorPageParams["selectBillType"] = billtype;
            select.SelectorPage = "~/Vch/VchBillConfig.gaml";
        }

        /// <summary>
        /// 单击type，设置显示的单据类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The chosen row comes from the selector page's own form; its fullname becomes the
            // display text and its typeid becomes the value.
            IHashObject form = e.Form.SaveData();
            SelectorEdit edit = (SelectorEdit)sender;
            edit.Form.DataController.SetValue(edit.DisplayField, form["fullname"].ToString());
            edit.Text = form["fullname"].ToString();
            edit.Value = form["typeid"].ToString();
            // doTypeChange runs right after the value is set, so the controls match the new type
            // at once.
            doTypeChange(form["typeid"].ToString());
        }

        public void doValidatePrice(object sender, ValidateEventArgs e)
        {
            // An empty box is not checked. When price is not "9", the value must be above 0 and at
            // most 1000000000, so 0 is rejected here.
            if ((sender as NumberEdit).Text != string.Empty)
            {
                decimal val = Convert.ToDecimal((sender as NumberEdit).Value);
                if (Form.price.Value.ToString() != "9" && (val <= 0 || val > 1000000000))
                {
                    e.Message = "请输入大于0小于1000000000之间的数据！";
                    e.Result = false;
                }
            }
        }

        public void doValidateDiscount(object sender, ValidateEventArgs e)
        {
            if ((sender as NumberEdit).Text != string.Empty)
            {
                // When discount is not "9", the value must be from 0 to 1; for example, 0.85
                // passes and 1.5 fails.
                decimal val = Convert.ToDecimal((sender as NumberEdit).Value);
                if (Form.discount.Value.ToString() != "9" && (val < 0 || val > 1))
                {
                    e.Message = "请输入大于等于0小于等于1之间的数据！";
                    e.Result = false;
                }
            }
        }

        public void doValidateTax(object sender, ValidateEventArgs e)
        {
            if ((sender as NumberEdit).Text != string.Empty)
            {
                // When tax is not "9", the value must be from 0 to 100.
                decimal val = Convert.ToDecimal((sender as NumberEdit).Value);
                if (Form.tax.Value.ToString() != "9" && (val < 0 || val > 100))
                {
                    e.Message = "请输入大于等于0小于等于100之间的数据！";
                    e.Result = false;
                }
            }
        }

        public void doChange(object sender, EventArgs e)
        {
            // Empty selector text resets the controls to the "-1" layout; a non-empty value then
            // runs doTypeChange again with that value, so both calls can happen in one change.
            if (string.IsNullOrEmpty(Form.billTypeName.Text))
            {
                doTypeChange("-1");
            }

            if (!string.IsNullOrEmpty(Convert.ToString(Form.billTypeName.Value))) doTypeChange(Form.billTypeName.Value.ToString());
        }

        public void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Editing in the order grid is handled entirely by BillQueryOrderList.CellBeginEdit.
            BillQueryOrderList.CellBeginEdit(Form.OrderListGrid, e);
        }
        # region ---------调单排序----------

        public void doLineTop(object sender, EventArgs e)
        {
            // The selected row is moved within the orderfilelist taken from a fresh SaveData call,
            // so the order matches what doConfirm later reads.
            BillQueryOrderList.LineTop(Form.OrderListGrid, Form.SaveData()["orderfilelist"] as IList);
        }

        public void doLineDown(object sender, EventArgs e)
        {
            // Same as LineTop, but BillQueryOrderList.LineDown moves the row the other way.
            BillQueryOrderList.LineDown(Form.OrderListGrid, Form.SaveData()["orderfilelist"] as IList);
        }

        # endregion
    }
}
