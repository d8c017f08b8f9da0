/*
 * Shows a modal page for entering or editing one batch line of a goods item: quantity, unit price,
 * amount, production date, expiry date, batch number and package count. Initialize loads the gaml
 * layout, then InitForm sets visibility, precision, title and starting values from PageParams,
 * whose "szMode" value ("MOD", "ADD1" or other) drives most choices. DoGotFocus records a number
 * box's text so the change handlers run DoCalc only when the text really changed.
 * SysData.TraDevVersion (2, 3 or 4) picks the detail-code, serial-number or location sub-dialog,
 * whose results flow back into PageParams and the form. On confirm the input is checked, written
 * back to PageParams and compared with the "ptypejobprice" clone taken in DoFormLoaded to set
 * "isbacthchange".
 */
using CarpaServer.Init.Proxy;
using System;
using System.Collections;
using CarpaClient.Other;
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System.Globalization;
using System.ComponentModel;
using CarpaClient.Vch;

namespace CarpaClient.Init
{
    public class GetPtypeJobPriceAction : PageAction<GetPtypeJobPriceForm, GetPtypeJobPriceServiceProxy>
    {
        /// <summary>
        /// Baseline for the change check in CopyData; it is only filled in DoFormLoaded, so the
        /// form must have loaded before confirm is pressed.
        /// </summary>
        private IHashObject ptypejobprice;//保存el传进来的值

        /// <summary>
        /// Location detail list handed to KwTypeDetailAction and replaced by the list it returns on
        /// OK, so reopening the location dialog starts from the last result.
        /// </summary>
        public IList KwTypeDetailSource { get; set; }

        public GetPtypeJobPriceAction(GetPtypeJobPriceForm form)
            : base(form)
        { }

        public GetPtypeJobPriceAction()
        { }

        protected override GetPtypeJobPriceForm CreateForm()
        {
            return GamlReader.LoadForm<GetPtypeJobPriceForm>("Init/GetPtypeJobPrice.gaml");
        }

        public override void Initialize()
        {
            // InitForm runs after the base setup, so its settings are applied on top of whatever
            // the base has prepared.
            base.Initialize();

            InitForm();
        }

        #region 界面初始化
        private void InitForm()
        {
            // 按钮可见性设置
            SetButtonVisible();
            Form.Qty.TypeName = "qty";
            Form.Price.TypeName = "price";
            Form.Total.TypeName = "total";
            //这边只是改变显示的精度 保存的Hashobject中的数据不用改变精度 时间也不用
            Form.Qty.DecimalScale = DitDefInfo.DitQty;
            Form.Price.DecimalScale = DitDefInfo.DitPrice;
            Form.Total.DecimalScale = DitDefInfo.DitTotal;

            Form.Qty.DecimalPrecision = 18;
            Form.Price.DecimalPrecision = 18;
            Form.Total.DecimalPrecision = 18;
            // 标题
            if (PageParams.GetValue<string>("clib") == "I")
            {
                // Title rules: with clib "I" the title is "期初批次录入" unless szMode is "ADD1", which
                // gets "批次录入". Any other clib gets "添加信息". Lines further down add a "[修改]"/"[新增]"
                // suffix only for clib "I", e.g. clib "I" with szMode "MOD" gives "期初批次录入[修改]".
                Form.Title = PageParams.GetValue<string>("szMode", string.Empty) != "ADD1" ? "期初批次录入" : "批次录入";
            }
            else
            {
                Form.Title = "添加信息";
            }

            // Only "MOD" prefills from PageParams; every other mode starts from zero and blank
            // date and batch number, while UsefulEndDate and PgQty keep their layout defaults.
            if (PageParams.GetValue<string>("szMode") == "MOD")
            {
                //金额计算已经在Action里实现，ADD1不需要去掉小数点
                Form.Qty.Value = FormatData.FormatQty(PageParams.GetValue<decimal>("qty"));
                Form.Price.Value = FormatData.FormatPrice(PageParams.GetValue<decimal>("price"));
                Form.Total.Value = FormatData.FormatTotal(PageParams.GetValue<decimal>("total"));
                //赋值生产日期和有效期至
                if (string.IsNullOrEmpty(PageParams.GetValue<string>("outfactorydate")))
                {
                    Form.OutFactoryDate.Value = "";
                }
                else
                {
                    // The stored production date must be exactly "yyyy-MM-dd"; CopyData writes it
                    // back in that same format, so a value saved here parses on a later edit. The
                    // expiry date below is passed through as a string and is not parsed.
                    Form.OutFactoryDate.Value = DateTime.ParseExact(PageParams.GetValue<string>("outfactorydate"), "yyyy-MM-dd", CultureInfo.CurrentCulture);
                }

                if (string.IsNullOrEmpty(PageParams.GetValue<string>("usefulenddate")))
                {
                    Form.UsefulEndDate.Value = "";
                }
                else
                {
                    Form.UsefulEndDate.Value = PageParams.GetValue<string>("usefulenddate", string.Empty);
                }
                Form.JobNumber.Value = PageParams.GetValue<string>("jobnumber").Trim();
                // Package count comes from "dholinqty", the key that CopyData and the detail-code
                // dialog write back to.
                Form.PgQty.Value = PageParams.GetValue<decimal>("dholinqty");
            }
            else
            {
                Form.Qty.Value = 0;
                Form.Price.Value = 0;
                Form.Total.Value = 0;
                Form.OutFactoryDate.Value = "";
                Form.JobNumber.Value = "";
            }

            string strTitle = string.Empty;
            if (PageParams.GetValue<string>("clib") == "I")
            {
                strTitle = PageParams.GetValue<string>("szMode", string.Empty) == "MOD" ? "[修改]" : "[新增]";
            }
            Form.Title = Form.Title + strTitle;
            Form.TitleLabel.Text = Form.Title;
        }

        internal void SetButtonVisible()
        {
            // The scan button starts hidden. In version 2 it appears only for pgmancode 1, and Qty
            // is then locked so the quantity comes from the detail-code dialog. pgmancode 2
            // instead shows the package count box and keeps Qty editable.
            Form.MxmInput.IsVisible = false;
            //扫描输入版本--2
            if (SysData.TraDevVersion == 2)
            {
                Form.MxmInput.Text = "明细码";
                Form.AuxiliaryQty.IsVisible = false;
                if (this.PageParams.GetValue<int>("pgmancode") == 1)
                {
                    Form.MxmInput.IsVisible = true;
                    Form.Qty.IsEnabled = false;
                }
                if (this.PageParams.GetValue<int>("pgmancode") == 2)
                {
                    Form.MxmInput.IsVisible = false;
                    Form.PgQty.IsVisible = true;
                    Form.Qty.IsEnabled = true;
                }
            }

            //序列号版本--3
            if (SysData.TraDevVersion == 3)
            {
                Form.MxmInput.IsVisible = false;
                // Version 3 checks run in order and the last match wins: snmancode 1 shows the
                // button and locks Qty, lmode 3 shows it, and fcflag 1 hides it again regardless
                // of the two checks before.
                if (this.PageParams.GetValue<int>("snmancode") == 1)
                {
                    Form.AuxiliaryQty.IsVisible = false;
                    Form.MxmInput.IsVisible = true;
                    Form.Qty.IsEnabled = false;
                }
                if (this.PageParams.GetValue<int>("lmode") == 3)
                {
                    Form.MxmInput.IsVisible = true;
                }
                if (this.PageParams.GetValue<int>("fcflag") == 1)
                {
                    Form.MxmInput.IsVisible = false;
                }
            }
            // In "ADD1" mode price, amount and their separators are hidden; SetOkOrCancelFocus
            // relies on this to avoid focusing a hidden Price box.
            Form.Price.IsVisible = Form.Total.IsVisible = (PageParams.GetValue<string>("szMode", string.Empty) != "ADD1");
            Form.PriceSp.IsVisible = Form.TotalSp.IsVisible = (PageParams.GetValue<string>("szMode", string.Empty) != "ADD1");
        }
        #endregion

        #region 事件处理

        internal void DoFormLoaded(object sender, EventArgs e)
        {
            // Focus starts on Qty. It moves to the scan button when that is shown and Qty can't be
            // typed into, otherwise to the multi-unit button when that is shown and Qty is locked.
            Form.ActiveControl = "Qty";
            // 如果明细可见，且数量不可填，则更改焦点为其他控件
            if (Form.MxmInput.IsVisible && (Form.Qty.IsReadOnly || Form.Qty.IsEnabled == false))
            {
                Form.ActiveControl = "MxmInput";
            }
            else if (Form.AuxiliaryQty.IsVisible)
            {
                // 如果数量不可填，或者非扫描模式，则更改焦点为其他控件
                if (Form.Qty.IsReadOnly || Form.Qty.IsEnabled == false)
                {
                    Form.ActiveControl = "AuxiliaryQty";
                }
            }

            // ServerContext must hold an IHashObject under "ptypejobprice" at this point; the
            // clone is kept as the reference that CopyData compares the edited values against.
            ptypejobprice = (ServerContext["ptypejobprice"] as IHashObject).Clone();
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();

            // Once the system data "iniover" is "1" (accounts opened), saving is refused in every
            // mode except "ADD1".
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "1" && PageParams.GetValue<string>("szMode") != "ADD1", "已开账不能修改！");
            // 检查数量
            decimal holQty = data.GetValue<decimal>("qty");
            decimal dcmPrice = data.GetValue<decimal>("price");
            int iMode = PageParams.GetValue<int>("lmode", 0);
            // A zero or negative quantity is rejected only when lmode is non-zero; with lmode
            // missing or 0 such quantities pass.
            if (holQty <= 0 && iMode != 0)
            {
                /*数量输入非法*/
                UIUtils.CheckError(true, "数量输入非法！");
                Form.Qty.Focus(true);
                return;
            }

            //金额计算已在Action中验证
            if (holQty * dcmPrice > 1000000000)
            {
                UIUtils.CheckError(true, "金额不能为负数或大于1000000000");
                return;
            }
            //总件数不能为0
            if (PageParams.GetValue<int>("pgmancode", 0) == 2)
            {
                // With pgmancode 2 a non-zero quantity needs a non-zero package count; a zero
                // quantity skips this check.
                UIUtils.CheckError(holQty != 0 && data.GetValue<decimal>("pgqty") == 0, "总件数不能等于零!");
            }

            string outfactorydate = data.GetValue<string>("outfactorydate", string.Empty);
            string usefulenddate = data.GetValue<string>("usefulenddate", string.Empty);
            // Dates are compared only when both are filled in. The expiry value is first passed
            // through ClientBillUtils.GetDateByMouth, and its result is parsed with the current
            // culture.
            if (!string.IsNullOrEmpty(outfactorydate) && !string.IsNullOrEmpty(usefulenddate))
            {
                DateTime outfdate = DateTime.Parse(data.GetValue<string>("outfactorydate", string.Empty));
                DateTime usefdate = DateTime.Parse(ClientBillUtils.GetDateByMouth(data.GetValue<string>("usefulenddate", string.Empty)));
                if (outfdate > usefdate)
                {
                    Form.UsefulEndDate.Focus(true);//跳转会有时间误差
                    /*有效期至不能小于生产日期！*/
                    UIUtils.CheckError(true, "有效期至不能小于生产日期！");
                }
            }

            // Results are written into PageParams before Form.DoOk, so they are already in place
            // when the OK event is raised.
            CopyData(data);
            Form.DoOk();
        }

        private void CopyData(IHashObject data)
        {
            //数据做转化在Action里做
            PageParams["qty"] = data.GetValue<string>("qty");
            PageParams["price"] = data.GetValue<string>("price");
            PageParams["total"] = data.GetValue<decimal>("total");

            // The production date is normalised to "yyyy-MM-dd", the format InitForm's ParseExact
            // needs when the record is opened again in "MOD" mode.
            PageParams["outfactorydate"] = data.GetValue<string>("outfactorydate") == null ? "" : data.GetValue<DateTime>("outfactorydate").ToString("yyyy-MM-dd");
            PageParams["usefulenddate"] = data.GetValue<string>("usefulenddate") == null ? "" : data.GetValue<string>("usefulenddate", string.Empty);
            PageParams["jobnumber"] = data.GetValue<string>("jobnumber");
            PageParams["dholinqty"] = Form.PgQty.Value;

            // "isbacthchange" becomes true when price, expiry date, production date or batch
            // number differs from the baseline; quantity and package count are not compared. For
            // example, changing only qty from 5 to 8 leaves it false.
            if (ptypejobprice.GetValue<decimal>("price", 0) != PageParams.GetValue<decimal>("price", 0)
                || ptypejobprice.GetValue<string>("usefulenddate", string.Empty) != PageParams.GetValue<string>("usefulenddate", string.Empty)
                || ptypejobprice.GetValue<string>("outfactorydate", string.Empty) != PageParams.GetValue<string>("outfactorydate", string.Empty)
                || ptypejobprice.GetValue<string>("jobnumber", string.Empty) != PageParams.GetValue<string>("jobnumber", string.Empty))
            {
                PageParams["isbacthchange"] = true;
            }
            else
            {
                PageParams["isbacthchange"] = false;
            }

            //如果为添加，查询批次ID返回
            if (SysData.TraDevVersion == 4 && PageParams.GetValue<string>("szMode", string.Empty) == "ADD1")
            {
                // Only the location version (4) in "ADD1" mode asks the service for a goods batch
                // ID to return to the caller.
                PageParams["goodsbatchid"] = Service.GetGoodsBatchID();
            }
        }

        /// <summary>
        /// All three change handlers share szBak, the text DoGotFocus captured when a number box
        /// gained focus, so DoCalc runs only if the box now shows different text.
        /// </summary>
        internal void DoQtyChanged(object sender, EventArgs e)
        {
            //没有修改 不计算
            if (szBak == Form.Qty.Text) return;
            DoCalc(sender, e);
        }

        internal void DoPriceChanged(object sender, EventArgs e)
        {
            if (szBak == Form.Price.Text) return;
            DoCalc(sender, e);
        }

        internal void DoTotalChanged(object sender, EventArgs e)
        {
            if (szBak == Form.Total.Text) return;
            DoCalc(sender, e);
        }

        /// <summary>
        /// 多计量单位
        /// </summary>
        internal void DoAuxiliaryQtyClick(object sender, EventArgs e)
        {
            BillPtypeQtyAction action = new BillPtypeQtyAction();

            action.PageParams["ptypeid"] = PageParams["ptypeid"];
            action.PageParams["qty"] = Form.Qty.Text;//数量

            // The multi-unit dialog is seeded with the product and the current quantity text.
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // The returned quantity is formatted to quantity precision. The button's own
                // sender is passed on, which is not the Total box, so if DoQtyChanged passes its
                // szBak check, DoCalc keeps the price and recomputes the amount.
                decimal qty = FormatData.FormatQty(action.ReturnQty);
                Form.Qty.Value = qty;
                DoQtyChanged(sender, e);
                //OK确定时已经得到了计算的数量
            };
        }

        /// <summary>
        /// 生产日期改变时计算有效日期
        /// </summary>
        internal void DoOutFactoryDateChanged(object sender, EventArgs e)
        {
            //带出日期
            if (CustomString.Empty(PageParams.GetValue<string>("ptypeid", string.Empty)))
                return;
            // CalcProAndUsefulendDate takes both dates by ref, starting from the entered
            // production date and an empty expiry date, and both results are written back to the
            // form.
            string strOutFactoryDate = FormatData.ObjToString(Form.OutFactoryDate.Value);
            string strUsefulEndDate = string.Empty;

            ClientBillUtils.CalcProAndUsefulendDate(PageParams.GetValue<string>("ptypeid"), ref strOutFactoryDate, ref strUsefulEndDate);

            Form.OutFactoryDate.Value = strOutFactoryDate;
            Form.UsefulEndDate.Value = strUsefulEndDate;
        }


        /// <summary>
        /// 重新计算
        /// </summary>
        internal void DoCalc(object sender, EventArgs e)
        {
            // Reads all three boxes as decimals, recomputes them, and formats each back to its
            // display precision.
            decimal iQty = Convert.ToDecimal(Form.Qty.Value);
            decimal iPrice = Convert.ToDecimal(Form.Price.Value);
            decimal iTotal = Convert.ToDecimal(Form.Total.Value);

            // Editing the amount fixes the amount and derives the price: qty 3 and total 10 give
            // price 3.333…, rounded by FormatPrice. Editing qty or price fixes the price: qty 4 at
            // price 2.5 gives total 10. In both branches a zero quantity zeroes price and total.
            if (sender is NumberEdit && (sender as NumberEdit).Name == "Total")
            {
                //固定金额计算（当修改总金额时） 总金额/数量=单价
                if (iQty != 0)
                {
                    iPrice = iTotal / iQty;
                }
                else
                {
                    iPrice = 0;
                    iTotal = 0;
                }
            }
            else
            {
                //单价计算
                iTotal = iQty * iPrice;
                if (iQty != 0)
                {
                    iPrice = iTotal / iQty;
                }
                else
                {
                    iPrice = 0;
                    iTotal = 0;
                }
            }

            Form.Qty.Value = FormatData.FormatQty(iQty);
            Form.Price.Value = FormatData.FormatPrice(iPrice);
            Form.Total.Value = FormatData.FormatTotal(iTotal);
        }

        /// <summary>
        /// Starts empty, so a change before any box has gained focus is compared against "".
        /// </summary>
        private string szBak = string.Empty;
        internal void DoGotFocus(object sender, EventArgs e)
        {
            // The cast expects every box wired to this handler to be a NumberEdit.
            szBak = (sender as NumberEdit).Text;
        }

        /// <summary>
        /// One button serves three inputs, picked by TraDevVersion: 2 is detail codes, 3 serial
        /// numbers, 4 storage locations.
        /// </summary>
        internal void DoMxmInputClick(object sender, EventArgs e)
        {
            //扫描输入
            if (SysData.TraDevVersion == 2)
            {
                //明细码
                MxmInput();
            }
            if (SysData.TraDevVersion == 3)
            {
                //序列号
                SnInput();
            }
            if (SysData.TraDevVersion == 4)
            {
                //库位
                KwInput();
            }
        }

        internal void SnInput()
        {
            IHashObject sninput = new HashObject();
            // View mode "V" is used once SysData.IniOver is 1 and szMode is neither "ADD" nor
            // "ADD1"; otherwise "W". A "pdmode" of "PY" maps to "P" and anything else to "K".
            sninput["view"] = SysData.IniOver == 1 && PageParams.GetValue<string>("szMode", string.Empty) != "ADD" && PageParams.GetValue<string>("szMode", string.Empty) != "ADD1" ? "V" : "W";

            sninput["mode"] = PageParams.GetValue<string>("pdmode", string.Empty) == "PY" ? "P" : "K";

            sninput["goodsorderid"] = PageParams.GetValue<int>("goodsorderid");
            sninput["ptypeid"] = PageParams.GetValue<string>("ptypeid");
            sninput["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            sninput["sndetails"] = PageParams.GetValue<IList>("sndetails", null);
            sninput["sltypeid"] = PageParams.GetValue<string>("sltypeid", string.Empty);
            sninput["entermode"] = "InitSL";
            sninput["type"] = "0";

            GetSnEditAction action = new GetSnEditAction();

            sninput.CopyTo(action.PageParams);

            // Handlers are attached before ExecuteModal. On OK with snmancode 1 the dialog's count
            // replaces Qty and the amount becomes qty × price (0 when qty is 0). The returned
            // serial details are stored in every case.
            action.Form.Ok += (sender1, e1) =>
            {
                //说明是序列号管理
                if (PageParams.GetValue<int>("snmancode") == 1)
                {
                    Form.Qty.Value = action.ReturnQty;
                    Form.Total.Value = Convert.ToDecimal(Form.Qty.Value) != 0 ? Convert.ToDecimal(Form.Qty.Value) * Convert.ToDecimal(Form.Price.Value) : 0;
                }
                PageParams["sndetails"] = action.ReturnData;
                SetOkOrCancelFocus();
            };
            action.Form.Cancel += delegate(object sender2, CancelEventArgs e2) { SetOkOrCancelFocus(); };
            action.ExecuteModal();
        }

        internal void MxmInput()
        {
            //明细码
            string pgstr = "";
            decimal pgqty = 0;
            decimal holqty = 0;
            decimal holinqty = 0;
            // Display mode 3 is the default; "ADD1" switches to mode 4 and dialog mode "D". The
            // mode is passed to GetDisplaypgDetail.
            int pgmode = 3;
            IHashObject mxm = new HashObject();
            mxm.Add("ptypeid", PageParams.GetValue<string>("ptypeid", string.Empty));

            if (PageParams.GetValue<string>("szMode", string.Empty) == "ADD1")
            {
                mxm["mode"] = "D";
                pgmode = 4;
            }

            //需要处理明细码 组装pgdetailstr  如果连明细码都没有 就下面计算来判断
            pgstr = PageParams.GetValue<string>("mxm", string.Empty);
            // When there is no stored code string and "dholqty" is 0, MxmGenerate builds one from
            // the product, warehouse, cost price, block number and dates. The generated count and
            // string are saved to PageParams, so the next open skips generation.
            if (pgstr == "" && PageParams.GetValue<decimal>("dholqty", 0) == 0)//在自定义编码的情况下
            {
                decimal cPrice = PageParams.GetValue<decimal>("costprice", 0);
                string strblockno = PageParams.GetValue<string>("blockno", string.Empty);
                string strProDate = PageParams.GetValue<string>("prodate", string.Empty);
                string strUseEndDate = PageParams.GetValue<string>("usefulenddate", string.Empty);
                CarpaClient.Common.ReportCommon.MxmGenerate(ref pgstr, PageParams.GetValue<string>("tempptypeid"),
                                        PageParams.GetValue<string>("ktypeid"), cPrice, strblockno, strProDate,
                                        strUseEndDate, 0, ref pgqty, ref holqty, ref holinqty);
                mxm["holqty"] = pgqty;
                PageParams["dholqty"] = pgqty;
                PageParams["mxm"] = pgstr;
            }
            else
            {
                mxm["holqty"] = PageParams.GetValue<decimal>("dholqty");
            }

            //通过计算得到的holqty,界面上显示的数量
            mxm["pgdetail"] = ClientBillUtils.GetDisplaypgDetail(PageParams.GetValue<string>("mxm"), pgmode, "");
            mxm["pgdetailstr"] = PageParams.GetValue<string>("mxm");
            mxm["pgmancode"] = PageParams.GetValue<string>("pgmancode");
            mxm["dholqty"] = Form.Qty.Value;//界面上的数量 在明细码输入界面会传递此参数 明细码确认后为此数量重新编码 如果该数量小于从单据传过来的数量 就报错不准修改小
            mxm["holinqty"] = PageParams.GetValue<decimal>("dholinqty");//多件容器(如果没有多件容器 默认都是一件)
            MxmInputAction action = new MxmInputAction();

            mxm.CopyTo(action.PageParams);
            action.PageParams["pgdetailstr"] = PageParams.GetValue<string>("mxm");//明细码数据 需要转化

            // On OK the returned code string (null becomes empty), hold quantity and package count
            // go into PageParams. Quantity and package count also go onto the form, and the amount
            // is recomputed as qty × price.
            action.Form.Ok += (sender1, e1) =>
            {
                PageParams["mxm"] = (string.IsNullOrEmpty(action.returnValue) ? string.Empty : action.returnValue);
                PageParams["dholqty"] = action.HolQty;
                PageParams["dholinqty"] = action.PgQty;
                Form.Qty.Value = action.Qty;
                Form.PgQty.Value = action.PgQty;
                Form.Total.Value = Convert.ToDecimal(Form.Qty.Value) != 0 ? Convert.ToDecimal(Form.Qty.Value) * Convert.ToDecimal(Form.Price.Value) : 0;
                SetOkOrCancelFocus();
            };
            action.Form.Cancel += delegate(object sender2, CancelEventArgs e2) { SetOkOrCancelFocus(); };
            action.ExecuteModal();
        }

        internal void KwInput()
        {
            string ptypeid = PageParams.GetValue<string>("ptypeid", string.Empty);//商品
            // The order ID is passed only when the product's cost model is 0; any other model
            // sends 0.
            int iCostModel = Convert.ToInt32(AppUtilsClient.GetCostModel(ptypeid));
            int iGoodsOrderid = iCostModel == 0 ? PageParams.GetValue<int>("goodsorderid", 0) : 0;
            string cMode = "IS";//--入库
            IHashObject kw = new HashObject();
            kw["goodsorderid"] = iGoodsOrderid;
            kw["ptypeid"] = ptypeid;
            kw["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
            kw["cmode"] = cMode;
            kw["szkwstr"] = PageParams.GetValue<string>("szkwstr", string.Empty);
            kw["writeState"] = "W";
            kw["szMode"] = PageParams.GetValue<string>("szMode", string.Empty);
        
            KwTypeDetailAction action = new KwTypeDetailAction();

            kw.CopyTo(action.PageParams);
            action.KwTypeDetailSource = KwTypeDetailSource;//传进一个IList进去
            // On OK with kwmancode 1 the dialog's quantity and location string replace the current
            // ones and the amount is recomputed. The detail list is taken back in every case. No
            // Cancel handler is attached here, so focus is not moved on cancel.
            action.Form.Ok += (sender1, e1) =>
            {
                //说明是库位管理
                if (PageParams.GetValue<int>("kwmancode") == 1)
                {
                    Form.Qty.Value = action.ReturnQty;
                    PageParams["szkwstr"] = action.ReturnKwIDQtys;
                    Form.Total.Value = Convert.ToDecimal(Form.Qty.Value) != 0 ? Convert.ToDecimal(Form.Qty.Value) * Convert.ToDecimal(Form.Price.Value) : 0;
                }
                KwTypeDetailSource = action.KwTypeDetailSource;
                Form.Price.Focus();
            };
            action.ExecuteModal();
        }

        #endregion

        /// <summary>
        /// After a sub-dialog closes, focus goes to Price, or to the production date in "ADD1" mode
        /// where Price is hidden.
        /// </summary>
        private void SetOkOrCancelFocus()
        {
            if (PageParams.GetValue<string>("szMode", string.Empty) != "ADD1")
            {
                Form.Price.Focus(true);
            }
            else
            {
                Form.OutFactoryDate.Focus(true);
            }
        }

       
    }
}
