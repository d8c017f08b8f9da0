/*
 * Edits four member discount rates (y1–y4), five member prices (hy1–hy5) and a points rule (jf)
 * for one typeid and unit, then saves them through the service. Initialize fills the points and
 * unit boxes from page parameters. onUnitsChange reloads every field from the server when the unit
 * changes and records the chosen unit in PageParams. ValidData range-checks entries, and doConfirm
 * fills blanks, rejects discounts below the user's minimum and calls Edit. The value -1 marks an
 * unset field both ways: blanks are saved as -1, and a stored -1 is shown as an empty box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaServer.Nvip.Proxy;
using CarpaClient;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Nvip {
    public class VipSpXxSetEditAction : PageAction<VipSpXxSetEditForm, VipSpXxSetEditServiceProxy> {
        public override void Initialize() {
            base.Initialize();
            // The points box shows the "title" parameter when it is present and non-empty,
            // otherwise the no-points text.
            this.Form.jf.Text = PageParams.ContainsKey("title") && PageParams["title"].ToString() != "" ? PageParams["title"].ToString() : "不积分";
            if (PageParams.GetValue<string>("unitname", "") != "")
                this.Form.unittypeid.Text = PageParams.GetValue<string>("unitname", "");
        }

       
        public void doConfirm(object sender, EventArgs e) {
            var param = Form.SaveData();
            // Empty discount and price boxes are sent as "-1", the same marker onUnitsChange turns
            // back into a blank box.
            if (param["y1"] == null) param["y1"] = "-1";
            if (param["y2"] == null) param["y2"] = "-1";
            if (param["y3"] == null) param["y3"] = "-1";
            if (param["y4"] == null) param["y4"] = "-1";
            if (param["hy1"] == null) param["hy1"] = "-1";
            if (param["hy2"] == null) param["hy2"] = "-1";
            if (param["hy3"] == null) param["hy3"] = "-1";
            if (param["hy4"] == null) param["hy4"] = "-1";
            if (param["hy5"] == null) param["hy5"] = "-1";
            // An "isedit" parameter that is true sends "0"; a missing or false one sends "1".
            if (PageParams.ContainsKey("isedit") && PageParams.GetValue<bool>("isedit")) {
                param["isedit"] = "0";
            }
            else {
                param["isedit"] = "1";
            }
            string msg="";
            // The minimum discount is fetched from the server for the current user, and each
            // discount below it is added to msg; -1 is skipped because it means unset.
            decimal min_discount = Service.GetMinDiscountByEmployee(UserInfo.UserID);
            // Example: with a minimum of 0.8, y1 = 0.7 adds "预设折扣1," while y2 = -1 adds nothing.
            if (param.GetValue<decimal>("y1") < min_discount && param.GetValue<decimal>("y1") != -1) {
                msg+="预设折扣1,";
            }
            if (param.GetValue<decimal>("y2") < min_discount && param.GetValue<decimal>("y2") != -1) {
                msg += "预设折扣2,";
            }
            if (param.GetValue<decimal>("y3") < min_discount && param.GetValue<decimal>("y3") != -1) {
                msg += "预设折扣3,";
            }
            if (param.GetValue<decimal>("y4") < min_discount && param.GetValue<decimal>("y4") != -1) {
                msg += "预设折扣4,";
            }
            if (!string.IsNullOrEmpty(msg)) {
                // Trimming the commas removes the trailing separator, so the message lists for
                // example "预设折扣1,预设折扣3".
                MessageBox.Show(string.Format("您所输入{0}低于了您权限的最低折扣值【{1}】，不能保存，请确认后再试！",msg.Trim(new char[]{','}),min_discount));
                return;
            }
           

            // A result of 0 means success, and the form closes through DoOk only after the user
            // dismisses the success message; any other result raises an error.
            Service.Edit(param,  delegate(int r) {
                if (r == 0) {
                    MessageBox.Show("保存信息成功！", delegate() { Form.DoOk(); });
                }
                else {
                    UIUtils.CheckError(true, "保存信息失败，请确认后重试！");
                }
            });
        }

        /// <summary>
        /// Discount boxes must lie in (0, 1] and not below the user's minimum discount, and price
        /// boxes must not be negative; an out-of-range entry clears its box and raises an error
        /// through CheckError.
        /// </summary>
        public void ValidData(object sender, EventArgs e) {
            decimal min_discount = Service.GetMinDiscountByEmployee(UserInfo.UserID);
            if ((object)this.Form.y1.Value != null) {
                if (System.Convert.ToDecimal(Form.y1.Value) <= 0 || System.Convert.ToDecimal(Form.y1.Value) > 1) {
                    this.Form.y1.Value = "";
                    UIUtils.CheckError(true, "折扣只能设置在0到1之间，请重新设置！");
                }
                decimal dc = (decimal)Form.y1.Value;
                // A discount below the minimum is reset to 1, and the return skips the checks on
                // all later boxes.
                if (dc < min_discount) {
                    MessageBox.Show(string.Format("您所输入的折扣值低于了您权限的最低折扣值【{0}】，不能保存，请确认后再试！", min_discount.ToDiscountDisplay()));
                    Form.y1.Value = 1;
                    return;
                }
            }
            if ((object)this.Form.y2.Value != null) {
                if (System.Convert.ToDecimal(Form.y2.Value) <= 0 || System.Convert.ToDecimal(Form.y2.Value) > 1) {
                    this.Form.y2.Value = "";
                    UIUtils.CheckError(true, "折扣只能设置在0到1之间，请重新设置！");
                }
                decimal dc = (decimal)Form.y2.Value;
                if (dc < min_discount) {
                    MessageBox.Show(string.Format("您所输入的折扣值低于了您权限的最低折扣值【{0}】，不能保存，请确认后再试！", min_discount.ToDiscountDisplay()));
                    Form.y2.Value = 1;
                    return;
                }
            }
            if ((object)this.Form.y3.Value != null) {
                if (System.Convert.ToDecimal(Form.y3.Value) <= 0 || System.Convert.ToDecimal(Form.y3.Value) > 1) {
                    this.Form.y3.Value = "";
                    UIUtils.CheckError(true, "折扣只能设置在0到1之间，请重新设置！");
                }
                decimal dc = (decimal)Form.y3.Value;
                if (dc < min_discount) {
                    MessageBox.Show(string.Format("您所输入的折扣值低于了您权限的最低折扣值【{0}】，不能保存，请确认后再试！", min_discount.ToDiscountDisplay()));
                    Form.y3.Value = 1;
                    return;
                }
            }
            if ((object)this.Form.y4.Value != null) {
                if (System.Convert.ToDecimal(Form.y4.Value) <= 0 || System.Convert.ToDecimal(Form.y4.Value) > 1) {
                    this.Form.y4.Value = "";
                    UIUtils.CheckError(true, "折扣只能设置在0到1之间，请重新设置！");
                }
                decimal dc = (decimal)Form.y4.Value;
                if (dc < min_discount) {
                    MessageBox.Show(string.Format("您所输入的折扣值低于了您权限的最低折扣值【{0}】，不能保存，请确认后再试！", min_discount.ToDiscountDisplay()));
                    Form.y4.Value = 1;
                    return;
                }
            }
            // Prices have only a lower bound, so 0 is accepted.
            if ((object)this.Form.hy1.Value != null) {
                if (System.Convert.ToDecimal(Form.hy1.Value) < 0) {
                    this.Form.hy1.Value = "";
                    UIUtils.CheckError(true, "价格不能小于0，请重新设置！");
                }
            }
            if ((object)this.Form.hy2.Value != null) {
                if (System.Convert.ToDecimal(Form.hy2.Value) < 0) {
                    this.Form.hy2.Value = "";
                    UIUtils.CheckError(true, "价格不能小于0，请重新设置！");
                }
            }
            if ((object)this.Form.hy3.Value != null) {
                if (System.Convert.ToDecimal(Form.hy3.Value) < 0) {
                    this.Form.hy3.Value = "";
                    UIUtils.CheckError(true, "价格不能小于0，请重新设置！");
                }
            }
            if ((object)this.Form.hy4.Value != null) {
                if (System.Convert.ToDecimal(Form.hy4.Value) < 0) {
                    this.Form.hy4.Value = "";
                    UIUtils.CheckError(true, "价格不能小于0，请重新设置！");
                }
            }
            if ((object)this.Form.hy5.Value != null) {
                if (System.Convert.ToDecimal(Form.hy5.Value) < 0) {
                    this.Form.hy5.Value = "";
                    UIUtils.CheckError(true, "价格不能小于0，请重新设置！");
                }
            }
        }

        /// <summary>
        /// Looks up the unit id for the selected unit name and stores both in PageParams, where
        /// Initialize reads "unitname", then fetches the saved values for this typeid and unit.
        /// </summary>
        internal void onUnitsChange(object sender, EventArgs e) {
            var m = Service.GetUnitIdByfullname(Form.unittypeid.SelectedText.ToString());
            this.PageParams["unitname"] = Form.unittypeid.SelectedText.ToString();
            this.PageParams["unitsid"] = m["unitsid"];
            IHashObject data = Service.getVipSignInfoByUId(this.PageParams["typeid"].ToString(), this.PageParams["unitsid"].ToString());
            // The points selector stays editable when there is no saved record or when the
            // record's isdefaultunit is true; a missing flag counts as true.
            Form.jf.IsEnabled = data == null || data.GetValue<bool>("isdefaultunit", true);
            // With no saved record, every box is cleared and the points selector falls back to the
            // no-points entry with value "99999".
            if (data == null) {
                Form.y1.Text = "";
                Form.y2.Text = "";
                Form.y3.Text = "";
                Form.y4.Text = "";
                Form.hy1.Text = "";
                Form.hy2.Text = "";
                Form.hy3.Text = "";
                Form.hy4.Text = "";
                Form.hy5.Text = "";
                Form.jf.SelectedText = "";
                Form.jf.SelectedIndex = -1;
                Form.jf.SelectedText = "不积分";
                Form.jf.Value = "99999";
            } else {
                // A stored -1 is shown as blank; any other value is formatted with the discount or
                // price digit settings.
                Form.y1.Text = (data.GetValue<decimal>("vipdiscount1") == -1) ? "" : DigitConfig.FormaDigit(data.GetValue<decimal>("vipdiscount1"), DigitType.Discount);
                Form.y2.Text = (data.GetValue<decimal>("vipdiscount2") == -1) ? "" : DigitConfig.FormaDigit(data.GetValue<decimal>("vipdiscount2"), DigitType.Discount);
                Form.y3.Text = (data.GetValue<decimal>("vipdiscount3") == -1) ? "" : DigitConfig.FormaDigit(data.GetValue<decimal>("vipdiscount3"), DigitType.Discount);
                Form.y4.Text = (data.GetValue<decimal>("vipdiscount4") == -1) ? "" : DigitConfig.FormaDigit(data.GetValue<decimal>("vipdiscount4"), DigitType.Discount);
                Form.hy1.Text = (data.GetValue<decimal>("vipprice1") == -1) ? "" : DigitConfig.FormaDigit(data.GetValue<decimal>("vipprice1"), DigitType.Price);
                Form.hy2.Text = (data.GetValue<decimal>("vipprice2") == -1) ? "" : DigitConfig.FormaDigit(data.GetValue<decimal>("vipprice2"), DigitType.Price);
                Form.hy3.Text = (data.GetValue<decimal>("vipprice3") == -1) ? "" : DigitConfig.FormaDigit(data.GetValue<decimal>("vipprice3"), DigitType.Price);
                Form.hy4.Text = (data.GetValue<decimal>("vipprice4") == -1) ? "" : DigitConfig.FormaDigit(data.GetValue<decimal>("vipprice4"), DigitType.Price);
                Form.hy5.Text = (data.GetValue<decimal>("vipprice5") == -1) ? "" : DigitConfig.FormaDigit(data.GetValue<decimal>("vipprice5"), DigitType.Price);
                // The selection is cleared before the saved points rule is applied; an empty title
                // falls back to the no-points entry, otherwise the record's title and id are used.
                Form.jf.SelectedText = "";
                Form.jf.SelectedIndex = -1;
                if (data.GetValue<string>("title") == "") {
                    Form.jf.SelectedText = "不积分";
                    Form.jf.Value = "99999";
                } else {
                    Form.jf.SelectedText = data.GetValue<string>("title", "");
                    Form.jf.Value = data.GetValue<string>("id", "");
                }
            }
        }

        #region Common
        public VipSpXxSetEditAction() {
        }

        public VipSpXxSetEditAction(VipSpXxSetEditForm form)
            : base(form) {

        }

        protected override VipSpXxSetEditForm CreateForm() {
            return GamlReader.LoadForm<VipSpXxSetEditForm>("Nvip/VipSpXxSetEdit.gaml");
        }

        #endregion
    }
}
