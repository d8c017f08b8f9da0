/*
 * Drives a dialog for entering or editing one batch line: quantity, price, total, production date,
 * expiry date and job number. Initialize sets up the numeric editors, the title and the starting
 * values from PageParams, where szMode, clib and pdmode choose the title, the prefilled values and
 * whether the price fields show. While the user edits, focus and change handlers keep qty × price
 * = total in step, and a text snapshot taken on focus skips recalculation when nothing changed. On
 * confirm the values are checked and copied back into PageParams before the form closes.
 */
using CarpaServer.Init.Proxy;
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using System.Globalization;
using CarpaClient.Other;
using SelneFen.Init;
using CarpaClient.Vch;

namespace CarpaClient.Init
{
    public class GetPtypeJobPriceKWAction : PageAction<GetPtypeJobPriceKWForm, GetPtypeJobPriceKWServiceProxy>
    {
        #region 属性或字段

        public IList KwTypeDetailSource { get; set; }

        #endregion


        #region 窗口初始化

        public override void Initialize()
        {
            base.Initialize();
            InitForm();
        }


        private void InitForm()
        {
            SetButtonVisible();
            this.Form.Qty.TypeName = "qty";
            this.Form.Price.TypeName = "price";
            this.Form.Total.TypeName = "total";
            // Decimal places come from the shared DitDefInfo settings, while precision is fixed at
            // 18 digits for all three editors.
            this.Form.Qty.DecimalScale = DitDefInfo.DitQty;
            this.Form.Price.DecimalScale = DitDefInfo.DitPrice;
            this.Form.Total.DecimalScale = DitDefInfo.DitTotal;
            this.Form.Qty.DecimalPrecision = 18;
            this.Form.Price.DecimalPrecision = 18;
            this.Form.Total.DecimalPrecision = 18;

            //仓库批次录入
            if (this.PageParams.GetValue<string>("clib") == "I")
            {
                // With clib "I", szMode "ADD1" gives the plain batch-entry title, and any other
                // mode, including a missing one, gives the opening-batch title; without clib "I"
                // the generic add-information title is used.
                this.Form.Title = this.PageParams.GetValue<string>("szMode", String.Empty) != "ADD1" ? "期初批次录入" : "批次录入";
            }
            else
            {
                //商品档案
                this.Form.Title = "添加信息";
            }

            //修改
            if (this.PageParams.GetValue<string>("szMode") == "MOD")
            {
                // In MOD mode the caller supplies the current values. The production date must be
                // a "yyyy-MM-dd" string, which is the format CopyData writes, while the expiry
                // date is shown as the raw string it was given.
                this.Form.Qty.Value = FormatData.FormatQty(this.PageParams.GetValue<decimal>("qty"));
                this.Form.Price.Value = FormatData.FormatPrice(this.PageParams.GetValue<decimal>("price"));
                this.Form.Total.Value = FormatData.FormatTotal(this.PageParams.GetValue<decimal>("total"));

                if (string.IsNullOrEmpty(this.PageParams.GetValue<string>("outfactorydate")))
                    this.Form.OutFactoryDate.Value = "";
                else
                    this.Form.OutFactoryDate.Value = DateTime.ParseExact(this.PageParams.GetValue<string>("outfactorydate"), "yyyy-MM-dd", CultureInfo.CurrentCulture);

                if (string.IsNullOrEmpty(this.PageParams.GetValue<string>("usefulenddate")))
                    this.Form.UsefulEndDate.Value = "";
                else
                    this.Form.UsefulEndDate.Value = this.PageParams.GetValue<string>("usefulenddate", String.Empty);
                this.Form.JobNumber.Value = this.PageParams.GetValue<string>("jobnumber").Trim();
            }
            else
            {
                this.Form.Qty.Value = 0;
                this.Form.Price.Value = 0;
                this.Form.Total.Value = 0;
                this.Form.OutFactoryDate.Value = "";
                this.Form.JobNumber.Value = "";
            }

            // The bracketed suffix is added only for clib "I": szMode "MOD" gives, for example,
            // the opening-batch title followed by [修改], and any other mode gets [新增]; the final
            // title is mirrored into TitleLabel.
            string szTemp = string.Empty;
            if (this.PageParams.GetValue<string>("clib") == "I")
            {
                szTemp = this.PageParams.GetValue<string>("szMode", String.Empty) == "MOD" ? "[修改]" : "[新增]";
            }
            this.Form.Title += szTemp;
            this.Form.TitleLabel.Text = this.Form.Title;
        }

        internal void SetButtonVisible()
        {
            // Price, total and their PriceSp/TotalSp companions are hidden only when pdmode is
            // "PY"; a missing pdmode defaults to empty and leaves them visible.
            this.Form.Price.IsVisible = this.Form.Total.IsVisible = this.PageParams.GetValue<string>("pdmode", String.Empty) != "PY";
            this.Form.PriceSp.IsVisible = this.Form.TotalSp.IsVisible = this.PageParams.GetValue<string>("pdmode", String.Empty) != "PY";
        }

        #endregion 窗口初始化


        #region 界面事件

        internal void DoFormLoaded(object sender, EventArgs e)
        {
            // Focus starts on Qty and moves to AuxiliaryQty only when that editor is visible and
            // Qty cannot be typed into, because it is read-only or disabled.
            this.Form.ActiveControl = "Qty";
            if (this.Form.AuxiliaryQty.IsVisible)
            {
                if (this.Form.Qty.IsReadOnly
                    || !this.Form.Qty.IsEnabled)
                {
                    this.Form.ActiveControl = "AuxiliaryQty";
                }
            }
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            // The form's values are read first, and the first check refuses changes when the
            // system flag iniover equals "1", meaning the books are already opened.
            var data = this.Form.SaveData();
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "1", "已开账不能修改！");

            var iQty = data.GetValue<decimal>("qty");
            var iPrice = data.GetValue<decimal>("price");
            // lmode defaults to 0, and with lmode 0 a zero or negative quantity passes this check;
            // any other lmode requires a quantity above zero.
            var clib = this.PageParams.GetValue<int>("lmode", 0);
            if (iQty <= 0 && clib != 0)
            {
                UIUtils.CheckError(true, "数量输入非法！");
                this.Form.Qty.Focus(true);
            }
            else if (iQty * iPrice > 1000000000)
            {
                UIUtils.CheckError(true, "金额不能为负数或大于1000000000");
            }
            else
            {
                // When pgmancode is 2, a nonzero quantity also needs a nonzero pgqty.
                if (this.PageParams.GetValue<int>("pgmancode", 0) == 2)
                {
                    UIUtils.CheckError(iQty != 0 && data.GetValue<decimal>("pgqty") == 0, "总件数不能等于零!");
                }

                var outdate = data.GetValue<string>("outfactorydate", String.Empty);
                var enddate = data.GetValue<string>("usefulenddate", String.Empty);

                // Dates are compared only when both are filled in. The expiry text goes through
                // ClientBillUtils.GetDateByMouth before parsing, and an expiry earlier than
                // production moves focus to UsefulEndDate before the error is raised.
                if (!string.IsNullOrEmpty(outdate) && !string.IsNullOrEmpty(enddate))
                {
                    var dtOut = DateTime.Parse(data.GetValue<string>("outfactorydate", String.Empty));
                    var dtEnd = DateTime.Parse(ClientBillUtils.GetDateByMouth(data.GetValue<string>("usefulenddate", String.Empty)));
                    if (dtOut > dtEnd)
                    {
                        this.Form.UsefulEndDate.Focus(true);
                        UIUtils.CheckError(true, "有效期至不能小于生产日期！");
                    }
                }

                //数据拷贝
                this.CopyData(data);
                this.Form.DoOk();
            }
        }

        /// <summary>
        /// Writes the entries that InitForm reads in MOD mode: qty and price as strings, total as a
        /// decimal, the production date reformatted to "yyyy-MM-dd", and blank dates as empty
        /// strings.
        /// </summary>
        private void CopyData(IHashObject data)
        {
            this.PageParams["qty"] = data.GetValue<string>("qty");
            this.PageParams["price"] = data.GetValue<string>("price");
            this.PageParams["total"] = data.GetValue<decimal>("total");
            this.PageParams["outfactorydate"] = data.GetValue<string>("outfactorydate") == null ? "" : data.GetValue<DateTime>("outfactorydate").ToString("yyyy-MM-dd");
            this.PageParams["usefulenddate"] = data.GetValue<string>("usefulenddate") == null ? "" : data.GetValue<string>("usefulenddate", String.Empty);
            this.PageParams["jobnumber"] = data.GetValue<string>("jobnumber");
        }

        /// <summary>
        /// Text of the numeric editor that last got focus; DoGotFocus sets it and the three change
        /// handlers compare against it.
        /// </summary>
        private string szBak = string.Empty;
        /// <summary>
        /// Skips recalculation when the text still equals the snapshot taken on focus, for example
        /// when Qty leaves at "5" after being entered at "5".
        /// </summary>
        internal void DoQtyChanged(object sender, EventArgs e)
        {
            if (this.szBak == this.Form.Qty.Text)
            {
                return;
            }
            this.DoCalc(sender, e);
        }

        internal void DoPriceChanged(object sender, EventArgs e)
        {
            if (this.szBak == this.Form.Price.Text)
            {
                return;
            }
            this.DoCalc(sender, e);
        }

        internal void DoTotalChanged(object sender, EventArgs e)
        {
            if (this.szBak == this.Form.Total.Text)
            {
                return;
            }
            this.DoCalc(sender, e);
        }

        /// <summary>
        /// Keeps total = qty × price. Editing Total derives the price: qty 4 and total 10 give
        /// price 2.5. Any other edit derives the total and then recomputes the price from it: qty 4
        /// and price 2.5 give total 10 and price 10 / 4 = 2.5. A zero qty forces both price and
        /// total to 0. Results go back through the FormatData formatters.
        /// </summary>
        internal void DoCalc(object sender, EventArgs e)
        {
            var iQty = Convert.ToDecimal(this.Form.Qty.Value);
            var iPrice = Convert.ToDecimal(this.Form.Price.Value);
            var iTotal = Convert.ToDecimal(this.Form.Total.Value);

            // Only a NumberEdit named "Total" counts as an edit of the total; any other sender
            // takes the qty × price path.
            if (sender is NumberEdit && (sender as NumberEdit).Name == "Total")
            {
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

            this.Form.Qty.Value = FormatData.FormatQty(iQty);
            this.Form.Price.Value = FormatData.FormatPrice(iPrice);
            this.Form.Total.Value = FormatData.FormatTotal(iTotal);
        }


        internal void DoGotFocus(object sender, EventArgs e)
        {
            this.szBak = (sender as NumberEdit).Text;
        }

        internal void DoAuxiliaryQtyClick(object sender, EventArgs e)
        {
            // Opens the auxiliary-quantity dialog with this item's ptypeid and the current Qty
            // text. When that dialog reports Ok, its ReturnQty is formatted into Qty and
            // DoQtyChanged runs with this click's sender, so the total is recomputed from qty ×
            // price if the text differs from the snapshot.
            BillPtypeQtyAction action = new BillPtypeQtyAction();
            action.PageParams["ptypeid"] = this.PageParams["ptypeid"];
            action.PageParams["qty"] = this.Form.Qty.Text;
            //以模式形式运行窗体
            action.ExecuteModal();
            //点击"确定"按钮后执行此事件
            action.Form.Ok += (sender1, e1) =>
                                {
                                    var iQty = FormatData.FormatQty(action.ReturnQty);
                                    this.Form.Qty.Value = iQty;
                                    this.DoQtyChanged(sender, e);
                                };
        }

        internal void DoOutFactoryDateChanged(object sender, EventArgs e)
        {
            // Nothing happens without a ptypeid. Otherwise the production date text and an empty
            // expiry string are passed by ref to ClientBillUtils.CalcProAndUsefulendDate, and both
            // strings are written back to the form.
            if (CustomString.Empty(this.PageParams.GetValue<string>("ptypeid", String.Empty)))
            {
                return;
            }

            var szdate = FormatData.ObjToString(this.Form.OutFactoryDate.Value);
            var szenddate = String.Empty;
            ClientBillUtils.CalcProAndUsefulendDate(this.PageParams.GetValue<string>("ptypeid"), ref szdate, ref szenddate);
            this.Form.OutFactoryDate.Value = szdate;
            this.Form.UsefulEndDate.Value = szenddate;
        }

        #endregion 界面事件

        public GetPtypeJobPriceKWAction(GetPtypeJobPriceKWForm form) : base(form)
        {
        }


        public GetPtypeJobPriceKWAction()
        {
        }


        #region 重写基类方法
        /// <summary>
        /// Called by the PageAction base to build the form from Init/GetPtypeJobPriceKW.gaml.
        /// </summary>
        protected override GetPtypeJobPriceKWForm CreateForm()
        {
            return GamlReader.LoadForm<GetPtypeJobPriceKWForm>("Init/GetPtypeJobPriceKW.gaml");
        }
        #endregion
    }
}
