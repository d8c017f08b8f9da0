/*
 * Runs the edit form for a price-tracking record, where the form's mode value "a" means add.
 * Initialize sets which panels show, the discount input limits and the defaults, and makes the
 * identifying fields read-only when not adding. The price handlers keep price, discountprice and
 * taxprice consistent through discountrate and tax, which is a percentage. doConfirm checks the
 * discount against the employee's minimum and checks that the branch is a leaf. It then saves
 * asynchronously, and on success clears the form, or in edit mode closes it with DoOk.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using CarpaClient.PriceInfo;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using MessageBox = Galbenia.Windows.Common.MessageBox;


namespace CarpaClient.PriceInfo
{
    /// <summary>
    /// 商品价格跟踪 Action 类
    /// </summary>
    public class PriceTrackEditAction : PageAction<PriceTrackEditForm,
        CarpaServer.PriceInfo.Proxy.PriceTrackEditServiceProxy>
    {


        #region AU

        /// <summary>
        /// 界面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // 是否启用多级分支机构体系
            this.Form.StypePanel.IsVisible = SysData.IfSType;

            // 是否启用双计量单位
            this.Form.Unit.IsVisible = UserConfig.DoubleUnit;


            // The minimum is one unit in the last allowed discount digit. With 3 digits the loop
            // runs twice, giving "0.00" + 1 = "0.001". With 1 or fewer digits the loop doesn't run
            // and the result is "0.1".
            int DisCountRoundPoint = DigitConfig.GetRountDigit(DigitType.Discount);
            string zeroStr = "0.";

            for (int i = 0; i < DisCountRoundPoint - 1; i++)
            {
                zeroStr += "0";
            }
            //自定义输入最小值

            this.Form.discountrate.MinValue = Convert.ToDecimal((zeroStr + 1).TrimEnd('.')); //0.01则转换为.01

            // Input precision is one digit more than the discount rounding digits, so values such
            // as the 0.001 minimum can be typed.
            this.Form.discountrate.DecimalPrecision = DigitConfig.GetRountDigit(DigitType.Discount) + 1;
            //新增模式下，分支机构可编辑
            if (Form.mode.Value.ToString() == "a")
            {
                // A branch can be chosen only when adding a record.
                Form.stypeFullName.IsEnabled = true;
                Form.stypeFullName.LabelTextColor = "blue";
            }


            //如果编辑模式不可编辑往来单位，商品，单位，币种值控制
            if (Form.mode.Value.ToString() != "a")
            {
                // Outside add mode the counterparty, product, unit and currency are locked. These
                // are the fields the server's duplicate-record error (-7) refers to.
                Form.btypeFullName.IsReadOnly = true;
                Form.ptypeFullName.IsReadOnly = true;
                Form.Unit.IsReadOnly = true;
                Form.accurrency.IsReadOnly = true;
            }

            // Empty discount defaults to 1, meaning no discount, and empty tax defaults to 0. The
            // price handlers use the same fallbacks.
            if (Form.discountrate.Value == null || string.IsNullOrEmpty(Form.discountrate.Value.ToString()))
                Form.discountrate.Value = "1";

            if (Form.tax.Value == null || string.IsNullOrEmpty(Form.tax.Value.ToString()))
                Form.tax.Value = "0";

        }

        #endregion
        #region AF

        /// <summary>
        /// 保存数据
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            var data = Form.SaveData();
            #region 最小折扣值判断（2014-11-08）
            // Page parameter lx values 2, 3 and 7 check the buyer minimum column. Every other
            // value, including empty, checks the sales minimum.
            var type = this.PageParams.GetValue<string>("lx", string.Empty);
            string modeCol = "SaleMinvalue";
            if (type == "2" || type == "3" || type == "7")
            {
                modeCol = "BuyerMinValue";
            }
            var minDiscount = this.Service.GetMinDiscountByEmployee(modeCol, UserInfo.UserID);
            // A missing discountrate reads as 0. It is therefore blocked whenever the minimum is
            // above 0.
            if (data.GetValue<decimal>("discountrate", 0) < minDiscount)
            {
                MessageBox.Show(string.Format("您所输入的折扣值低于了您权限的最低折扣值【{0}】，不能保存，请确认后再试！", minDiscount.ToString()));
                // Rejection resets the discount to 1 rather than to the minimum.
                Form.discountrate.Value = "1";
                return;
            }
            //当选择的分支机构是多级时，数据不能保存
            if (!this.Service.CheckStype(data.GetValue<string>("stypeid")))
            {
                MessageBox.Show("您所选分支机构不是子节点分支机构，请重新选择！");
                return;
            }
            #endregion




            // Return codes from the save. 0 is success and the negatives are failures.
            var codes = "-5,-6,-7,-1,0"; //对应的Sql后面的错误代码用逗号隔开

            var CanPopNames = this.ServerContext["btypefullname"].ToString();   //用逗号隔开的文字列表，与错误代码对应

            // names has five comma-separated entries in the same order as the five codes, so -7
            // lines up with the duplicate-record message. A comma inside the btypefullname context
            // value would add entries to names and shift them against codes.
            var names = "请选择具体的" + CanPopNames + "单位信息,请选择具体的商品信息,数据库中存在相同的" + CanPopNames + "单位和商品记录,新增或修改价格跟踪信息失败,新增或修改价格跟踪信息成功";



            this.Service.ShowWaiting(this.Form, "请稍候...");
            // The callback receives the server's result code r.
            this.Service.SavePriceTrack(data, (r) =>
            {

                if (r == 0)
                {
                    MessageBox.Show("新增或修改价格跟踪信息成功！", () =>
                    {

                        // Clearing restores the same defaults Initialize applies: tax 0, discount
                        // 1 and the first currency.
                        this.Form.btypeFullName.Value = "";
                        this.Form.ptypeFullName.Value = "";
                        this.Form.Unit.Value = "";
                        this.Form.accurrency.SelectedIndex = 0;
                        this.Form.price.Value = "";
                        this.Form.discountprice.Value = "";
                        this.Form.taxprice.Value = "";
                        this.Form.tax.Value = 0;
                        this.Form.discountrate.Value = 1;
                        this.Form.stypeFullName.Value = "";


                        this.Form.btypeFullName.Focus();
                        // In add mode the form stays open for the next entry. In edit mode DoOk is
                        // called after the fields are reset.
                        if (this.Form.mode.Value.ToString() != "a") this.Form.DoOk();





                    });

                }
                else
                {
                    new CarpaClient.ShowAlertMessage(r, codes, names).doShowMessage();
                }


            });


        }

        #endregion

        #region BU
        /// <summary>
        /// 单位选择窗体-【函数】
        /// </summary>
        public void doUnitDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            var form = e.Form.SaveData();
            // If there is no returndata, an empty HashObject stands in, so the Count check skips
            // the write-back without a null reference.
            var data = ((form)["returndata"] as HashObject) ?? new HashObject();

            SelectorEdit edit = (SelectorEdit)sender;


            if (data != null && data.Count != 0)
            {
                // The display text is written through the DataController, and the unit id goes
                // into Value.
                edit.Form.DataController.SetValue(edit.DisplayField, data["fullname"].ToString());
                edit.Value = data["unitsid"].ToString();

            }


        }

        #region 单位选择
        /// <summary>
        /// 选择单位
        /// </summary>
        public void doUnitSelect(object sender, EventArgs e)
        {
            // A unit cannot be chosen until a product has text.
            UIUtils.CheckError(string.IsNullOrEmpty(this.Form.ptypeFullName.Text), "请先选择商品！");
            var control = (SelectorEdit)sender;
            //条件过滤
            string filter;
            // Typed text is used as the filter only when the user changed it and pressed Enter.
            // Otherwise the selector opens unfiltered.
            if (control.IsEnterPressed && control.IsTextChanged)
                filter = control.Text;
            else
                filter = "";
            control.SelectorPageParams["fzisVisible"] = 0;
            // The chosen product's id is passed to the selector.
            control.SelectorPageParams["newptypeid"] = Form.ptypeFullName.Value;
            control.SelectorPageParams["nofloat"] = true;//单价差不能为0
            control.SelectorPageParams["filter"] = filter;
            control.SelectorPageParams["isvisible"] = false;

            // The selector page name comes from the control's Tag, so Tag must be set in the form
            // layout.
            control.SelectorPage = control.Tag.ToString();

        }

        #endregion
        #endregion

        #region 价格联动
        /// <summary>
        /// 选择商品后，清空单位列表

        /// </summary>

        public void doselected(object sender, SelectorSelectedEventArgs e)
        {

            // Both text and value are cleared, so a unit picked for the previous product is not
            // saved with the new one.
            Form.Unit.Text = "";
            Form.Unit.Value = "";

        }


        /// <summary>
        /// 单价的改变
        /// </summary>
        internal void onpriceChange(object sender, EventArgs e)
        {
            // Unlike doConfirm, this shows the minimum through ToDiscountDisplay and stops before
            // any price is recalculated.
            decimal discountrate = decimal.Parse((Form.discountrate.Value != null && !string.IsNullOrEmpty(Form.discountrate.Value.ToString())) ? Form.discountrate.Value.ToString() : "1");
            var type = this.PageParams.GetValue<string>("lx", string.Empty);
            string modeCol = "SaleMinvalue";
            if (type == "2" || type == "3" || type == "7")
            {
                modeCol = "BuyerMinValue";
            }
            var minDiscount = this.Service.GetMinDiscountByEmployee(modeCol, UserInfo.UserID);
            if (discountrate < minDiscount)
            {
                MessageBox.Show(string.Format("您所输入的折扣值低于了您权限的最低折扣值【{0}】，不能保存，请确认后再试！", minDiscount.ToDiscountDisplay()));
                Form.discountrate.Value = "1";
                return;
            }
            decimal tax = decimal.Parse((Form.tax.Value != null && !string.IsNullOrEmpty(Form.tax.Value.ToString())) ? Form.tax.Value.ToString() : "0");

            if (Form.price.Value != null && !string.IsNullOrEmpty(Form.price.Value.ToString()))
            {
                // Example: price 100, discount 0.85 and 2 price digits give a discountprice of
                // 85.00.
                if (CarpaClient.Math.roundTo(decimal.Parse(Form.price.Value.ToString()) * discountrate, DigitConfig.GetRountDigit(DigitType.Price)) == 0)
                    Form.discountprice.Value = 0;
                else
                    Form.discountprice.Value = CarpaClient.Math.roundTo(decimal.Parse(Form.price.Value.ToString()) * discountrate, DigitConfig.GetRountDigit(DigitType.Price));
                // This reads the discountprice written just above, so it must stay after it. With
                // tax 13, 85 × 1.13 = 96.05.
                Form.taxprice.Value = CarpaClient.Math.roundTo(decimal.Parse(Form.discountprice.Value.ToString()) * (1 + (tax / 100)), DigitConfig.GetRountDigit(DigitType.Price));

            }

        }

        /// <summary>
        /// Reverse direction: a typed discountprice derives price = discountprice / discountrate,
        /// and derives taxprice with tax added.
        /// </summary>
        internal void ondiscountpriceChange(object sender, EventArgs e)
        {

            decimal discountrate = decimal.Parse((Form.discountrate.Value != null && !string.IsNullOrEmpty(Form.discountrate.Value.ToString())) ? Form.discountrate.Value.ToString() : "1");
            decimal tax = decimal.Parse((Form.tax.Value != null && !string.IsNullOrEmpty(Form.tax.Value.ToString())) ? Form.tax.Value.ToString() : "0");
            if (Form.discountprice.Value != null && !string.IsNullOrEmpty(Form.discountprice.Value.ToString()))
            {
                // Example: 85 / 0.85 = 100.00 after rounding to the price digits.
                Form.price.Value = CarpaClient.Math.roundTo(decimal.Parse(Form.discountprice.Value.ToString()) / discountrate, DigitConfig.GetRountDigit(DigitType.Price));
                Form.taxprice.Value = CarpaClient.Math.roundTo(decimal.Parse(Form.discountprice.Value.ToString()) * (1 + (tax / 100)), DigitConfig.GetRountDigit(DigitType.Price));

            }

        }

        /// <summary>
        /// The tax-included price is worked back to the discounted price and then to the base
        /// price.
        /// </summary>
        internal void ontaxpricechange(object sender, EventArgs e)
        {
            decimal discountrate = decimal.Parse((Form.discountrate.Value != null && !string.IsNullOrEmpty(Form.discountrate.Value.ToString())) ? Form.discountrate.Value.ToString() : "1");
            decimal tax = decimal.Parse((Form.tax.Value != null && !string.IsNullOrEmpty(Form.tax.Value.ToString())) ? Form.tax.Value.ToString() : "0");
            if (Form.taxprice.Value != null && !string.IsNullOrEmpty(Form.taxprice.Value.ToString()))
            {
                // Example: 96.05 / 1.13 = 85 and 85 / 0.85 = 100. Neither result is passed through
                // roundTo here.
                Form.discountprice.Value = decimal.Parse(Form.taxprice.Value.ToString()) / (1 + tax / 100);
                Form.price.Value = decimal.Parse(Form.discountprice.Value.ToString()) / discountrate;
            }

        }

        /// <summary>
        /// 改变增值税率
        /// </summary>
        internal void ontaxchange(object sender, EventArgs e)
        {
            // A tax change recomputes only taxprice from discountprice. Price and discountprice
            // are left as they are.
            decimal tax = decimal.Parse((Form.tax.Value != null && !string.IsNullOrEmpty(Form.tax.Value.ToString())) ? Form.tax.Value.ToString() : "0");
            if (Form.discountprice.Value != null && !string.IsNullOrEmpty(Form.discountprice.Value.ToString()))
                Form.taxprice.Value = decimal.Parse(Form.discountprice.Value.ToString()) * (1 + tax / 100);

        }


        #endregion






        #region ShXI【添加自定义构造函数的代码开始】
        /// <summary>
        /// 商品价格跟踪 Action 类构造函数
        /// </summary>
        public PriceTrackEditAction(PriceTrackEditForm form) : base(form) { }

        #endregion【添加自定义构造函数的代码结束】
        #region CFH【重载方法CreateForm开始】
        /// <summary>
        /// 创建对象
        /// </summary>
        /// <returns>商品价格跟踪 窗体对象</returns>
        protected override PriceTrackEditForm CreateForm()
        {
            // The form layout and its controls are loaded from the gaml resource at this path.
            return GamlReader.LoadForm<PriceTrackEditForm>("PriceInfo/PriceTrackEdit.gaml");
        }
        #endregion【重载方法CreateForm结束】
        #region SyI【添加自定义方法代码开始】

        /// <summary>
        /// 商品价格跟踪 Action 类
        /// </summary>
        public PriceTrackEditAction() { }

        #endregion【添加自定义方法代码结束】
    }
}
