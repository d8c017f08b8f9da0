/*
 * Edits one scale-interface setting (interface code and name, scale type, barcode format, price to
 * send, decimal places, code and name fields). Initialize sets defaults, and on Loaded shows Save
 * according to the add or the modify permission, depending on whether ID is -1. doScaleTypeChange
 * reloads the barcode formats for the chosen scale type, and doEntryCodeChange ties the price
 * field to the barcode length. doSave runs SaveCheck, asks for confirmation, sends the form data
 * to the service and closes the form when the service reports success.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

namespace CarpaClient.Vch
{
    public class BalanceConnectionInterFaceSetAction : PageAction<BalanceConnectionInterFaceSetForm, CarpaServer.Vch.Proxy.BalanceConnectionInterFaceSetServiceProxy>
    {
        

        public override void Initialize()
        {
            base.Initialize();
            // The default of 2 decimal places lies inside the 1 to 8 range that SaveCheck
            // enforces.
            this.Form.QtyDigitLength.Value = 2;
            this.Form.MoneyDigitLength.Value = 2;
            this.Form.SendCode.Value = 0;

            this.Form.Loaded += delegate(object sender, EventArgs e) 
            {
                
                // A null ID is read as -1, meaning a new record; a loaded record re-applies the
                // price lock for its saved barcode format.
                if (Convert.ToInt32((this.Form.ID.Value ?? "-1").ToString()) != -1)
                {
                    this.Form.Save.IsVisible = Limit.LIMIT_NPOS_ERECTCONNECTION_INTERFACESET_MODIFY;
                    this.doEntryCodeChange(sender, e);
                }
                else
                {
                    this.Form.Save.IsVisible = Limit.LIMIT_NPOS_ERECTCONNECTION_INTERFACESET_ADD;
                }
            
            };
        }

        internal void doExport(object sender, EventArgs e)
        {
        }

        internal void doSave(object sender, EventArgs e)
        {
            if (!this.SaveCheck())
                return;
            string message = string.Format("请您确定是否要保存当前配置？");
            Galbenia.Windows.Common.MessageBox.Confirm(
                message, 
                delegate(bool result) 
            {

                if (result)
                {
                    // Nothing is saved unless the user confirms, and the form data is read at the
                    // moment of confirmation.
                    CarpaServer.Vch.Proxy.BalanceConnectionInterFaceSetServiceProxy s = this.Service;
                    IHashObject data = this.Form.SaveData();
                    IHashObject vResult = s.Save(data);
                    // On success the success message is shown and the form is closed through DoOk;
                    // a false result shows the failure alert and leaves the form open.
                    if (Galbenia.Windows.Common.UIUtils.CheckAlert(vResult.GetValue<bool>("result"), "配置保存成功！"))
                    {
                        Form.DoOk();
                    }
                    else
                    {
                        Galbenia.Windows.Common.UIUtils.CheckAlert(true, "配置保存失败，请稍后重试！");
                    }

                }

            });

        }

        internal void doCancel(object sender, EventArgs e)
        {
            // Cancel also closes through DoOk, without saving.
            this.Form.DoOk();
        }

        /// <summary>
        /// 提交前信息验证
        /// </summary>
        /// <returns></returns>
        private bool SaveCheck()
        {
            // InterFaceCode and InterFaceName are read with a null guard, like the fields
            // that follow. A null Value here alerts as empty.
            if (Galbenia.Windows.Common.UIUtils.CheckAlert(string.IsNullOrEmpty((this.Form.InterFaceCode.Value ?? "").ToString()), "请输入接口编码！"))
            {
                this.Form.InterFaceCode.Focus();
                return false;
            }

            if (Galbenia.Windows.Common.UIUtils.CheckAlert(string.IsNullOrEmpty((this.Form.InterFaceName.Value ?? "").ToString()), "请输入接口名称！"))
            {
                this.Form.InterFaceName.Focus();
                return false;
            }

            if (Galbenia.Windows.Common.UIUtils.CheckAlert(string.IsNullOrEmpty((this.Form.ScaleType.Value ?? "").ToString()), "请选择电子秤型号！"))
            {
                this.Form.ScaleType.Focus();
                return false;
            }

            if (Galbenia.Windows.Common.UIUtils.CheckAlert(string.IsNullOrEmpty((this.Form.EntryCodeFormat.Value ?? "").ToString()), "请选择条码格式！"))
            {
                this.Form.EntryCodeFormat.Focus();
                return false;
            }

            if (Galbenia.Windows.Common.UIUtils.CheckAlert(string.IsNullOrEmpty((this.Form.SendPrice.Value ?? "").ToString()), "请选择传输价格！"))
            {
                this.Form.SendPrice.Focus();
                return false;
            }

            if (Galbenia.Windows.Common.UIUtils.CheckAlert(string.IsNullOrEmpty((this.Form.QtyDigitLength.Value ?? "").ToString()), "请输入数量小数！"))
            {
                this.Form.QtyDigitLength.Focus();
                return false;
            }

            if (Galbenia.Windows.Common.UIUtils.CheckAlert(string.IsNullOrEmpty((this.Form.MoneyDigitLength.Value ?? "").ToString()), "请输入金额小数！"))
            {
                this.Form.MoneyDigitLength.Focus();
                return false;
            }

            // A value that fails to parse leaves 0, which then fails the greater-than-zero check:
            // "abc" gives 0 and alerts, while "3.5" parses and passes.
            decimal qtyDigitLength = 0, moneyDigitLength = 0;

            decimal.TryParse(this.Form.QtyDigitLength.Value.ToString(), out qtyDigitLength);

            decimal.TryParse(this.Form.MoneyDigitLength.Value.ToString(), out moneyDigitLength);

            if (Galbenia.Windows.Common.UIUtils.CheckAlert(qtyDigitLength <= 0 || qtyDigitLength > 8, "数量小数位数必须大于0且最多为8位，请确认后重试！"))
            {
                this.Form.QtyDigitLength.Focus();
                return false;
            }

            if (Galbenia.Windows.Common.UIUtils.CheckAlert(moneyDigitLength <= 0 || moneyDigitLength > 8, "金额小数位数必须大于0且最多为8位，请确认后重试！"))
            {
                this.Form.MoneyDigitLength.Focus();
                return false;
            }

            if (Galbenia.Windows.Common.UIUtils.CheckAlert(string.IsNullOrEmpty((this.Form.SendCode.Value ?? "").ToString()), "请选择传入内码！"))
            {
                this.Form.SendCode.Focus();
                return false;
            }

            if (Galbenia.Windows.Common.UIUtils.CheckAlert(string.IsNullOrEmpty((this.Form.SendName.Value ?? "").ToString()), "请选择传入名称！"))
            {
                this.Form.SendName.Focus();
                return false;
            }

            // The server-side duplicate checks run last, only after every local check passes, and
            // send the record's own ID together with the value; a null ID converts to 0.
            if (Galbenia.Windows.Common.UIUtils.CheckAlert(this.Service.CheckFeildRepeat("interfacecode", this.Form.InterFaceCode.Value.ToString(), Convert.ToInt32(this.Form.ID.Value)) > 0, "接口编码重复，请确认后重试！"))
            {
                this.Form.InterFaceCode.Focus();
                return false;
            }

            if (Galbenia.Windows.Common.UIUtils.CheckAlert(this.Service.CheckFeildRepeat("interfacename", this.Form.InterFaceName.Value.ToString(), Convert.ToInt32(this.Form.ID.Value)) > 0, "接口名称重复，请确认后重试！"))
            {
                this.Form.InterFaceName.Focus();
                return false;
            }

           return true;
        }

        /// <summary>
        /// 电子秤型号改变加载条码格式列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doScaleTypeChange(object sender, EventArgs e)
        {
            int scaletype = -1;
            // A null or non-numeric scale type leaves -1, so the barcode format list is not
            // reloaded and keeps its previous entries.
            int.TryParse((this.Form.ScaleType.Value ?? "-1").ToString(), out scaletype);

            if (scaletype > -1)
            {
                this.Form.EntryCodeFormat.DataSource = this.Service.GetEntryCodeFormat(scaletype);
            }
        }

        /// <summary>
        /// 条码格式改变事物
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doEntryCodeChange(object sender, EventArgs e)
        {
            // A 13-character barcode format forces the transmitted price to the retail price and
            // locks that field; other lengths enable it again.
            if ((this.Form.EntryCodeFormat.Text ?? "").Length == 13)
            {
                this.Form.SendPrice.Text = "零售价";
                this.Form.SendPrice.Value = "retailprice";
                this.Form.SendPrice.IsEnabled = false;
            }
            else
            {
                this.Form.SendPrice.IsEnabled = true;
            }
        }

        public BalanceConnectionInterFaceSetAction(BalanceConnectionInterFaceSetForm form) : base(form) { }
        public BalanceConnectionInterFaceSetAction() { }

        protected override BalanceConnectionInterFaceSetForm CreateForm()
        {
            // The form is built from its GAML layout file.
            return GamlReader.LoadForm<BalanceConnectionInterFaceSetForm>("Vch/BalanceConnectionInterFaceSet.gaml");
        }
    }
}
