/*
 * Dialog for choosing audit conditions, each identified by a numeric code. The code is shared by a
 * cb_<code> checkbox and, where a value is needed, a value_<code> field or a value_<code>_1 and _2
 * range pair. Initialize restores earlier choices from reasonData, and doCheckBox uses the
 * uncheckList table to clear conditions that exclude one another. doConfirm requires at least one
 * selection and validates each value by its code. It hands the result to the caller as
 * Form.PageParams, keyed by checkbox name, before DoOk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Auditing.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaClient.Auditing;

namespace CarpaClient.Auditing
{
    public class AuditReasonAction : PageAction<AuditReasonForm, AuditReasonServiceProxy>
    {
        #region 构造函数

        public AuditReasonAction(AuditReasonForm form)
            : base(form)
        { }

        public AuditReasonAction()
        { }
        #endregion

        #region 方法

        protected override AuditReasonForm CreateForm()
        {
            return GamlReader.LoadForm<AuditReasonForm>("Auditing/AuditReason.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // For bill types 17, 21 and 310 with stockinout true, the invoice amount condition
            // (code 5) is hidden and cleared. Its saved state is skipped in the loop below.
            int nbilltype = int.Parse(Form.billType.Value.ToString());
            if (AppUtilsClient.ListContains("17,21,310", nbilltype.ToString()) &&
                Form.stockinout.Value.ToString().ToLower() == "true")
            {
                Form.r_5.IsVisible = false;
                //发票金额审核条件隐藏
                Form.cb_5.IsChecked = false;
                Form.value_5.Value = "";
            }
            // The caption of cb_23 holds a placeholder that receives the name of price set 19 from
            // the service.
            Form.cb_23.Text = string.Format(Form.cb_23.Text, Service.GetPriceSetName(19));
            IHashObject obj = null;
            string name = "";
            if (Form.reasonData.Value != null && Form.reasonData.Value.ToString() != "")
            {
                obj = (HashObject)Form.reasonData.Value;
            }
            if (obj == null) return;
            
            foreach (KeyValuePair<string, object> item in obj)
            {
                // Saved keys carry the condition code after the first underscore, so cb_20 and
                // value_20 both yield code 20.
                string[] strlist = item.Key.Split('_');
                string keycode = strlist[1];
                if (keycode == "5" && !Form.r_5.IsVisible) continue;
                string itemvalue = "";
                if (item.Value != null)
                {
                    itemvalue = item.Value.ToString();
                }
                bool b = false;
                // A value that parses as true only ticks its checkbox. Any other value that is
                // non-empty and not false is treated as a condition value.
                bool.TryParse(itemvalue, out b);
                var cbitem = (CheckBox)Form.FindControl("cb_" + keycode);
                if (cbitem != null && b)
                {
                    cbitem.IsChecked = true;
                    continue;
                }
                if (itemvalue != null && itemvalue.ToString().ToLower() != "false" && itemvalue != "")
                {
                    name = "value_" + keycode;
                    NumberEdit textItem = null;
                    var type = Form.FindControl(name) as IControl;
                    // A dropdown takes the value directly; otherwise value_<code> is treated as a
                    // NumberEdit.
                    if (type != null && type is DropDownEdit)
                    {
                        (type as DropDownEdit).Value = itemvalue;
                    }
                    else
                    {
                        textItem = (NumberEdit)Form.FindControl("value_" + keycode);
                    }
                    if (textItem != null)
                    {
                        textItem.Text = itemvalue;
                    }
                    // Codes 20, 22 and 25 store a range as two comma-separated numbers. For
                    // example, 10,50 puts 10 in value_20_1 and 50 in value_20_2.
                    if (keycode == "20" || keycode == "22" || keycode == "25")
                    {
                        string[] stravalues = itemvalue.Split(',');
                        string sKey1 = string.Format("value_{0}_1", keycode);
                        string sKey2 = string.Format("value_{0}_2", keycode);
                        if ((NumberEdit)Form.FindControl(sKey1) != null) ((NumberEdit)Form.FindControl(sKey1)).Text = stravalues[0];
                        if ((NumberEdit)Form.FindControl(sKey2) != null) ((NumberEdit)Form.FindControl(sKey2)).Text = stravalues[1];
                    }
                    // A restored value also ticks its checkbox, so doConfirm will pick it up
                    // again.
                    var cb = (CheckBox)Form.FindControl("cb_" + keycode);
                    cb.IsChecked = true;
                }
            }
        }



        /// <summary>
        /// 确定按钮事件
        /// </summary>       
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject obj = Form.SaveData(false, true);
            bool isChecked = false;
            foreach (KeyValuePair<string, object> item in obj)
            {
                // At least one cb_ entry must be true before any value is validated.
                if (item.Key.Contains("cb_") && item.Value != null && item.Value.ToString().ToLower() == "true") { isChecked = true; break; }
            }
            UIUtils.CheckError(!isChecked, "请选择审核条件！");
            IHashObject pagebagobj = new HashObject();
            foreach (KeyValuePair<string, object> item in obj)
            {
                var strKey = item.Key.ToString();
                if (item.Key.Contains("cb_"))
                {
                    // The code is the text after cb_, so cb_21 gives 21.
                    var keycode = Convert.ToInt32(strKey.Substring(3));
                    if ((bool)obj[strKey])
                    {
                        string strvalKey = "value_" + strKey.Substring(3);
                        // A condition with a single value field must hold a number. Codes 5, 6 and
                        // 11 are amounts and cannot be negative, 9 and 10 are discounts from 0 to
                        // 1, and 21 and 26 are percentages from 0 to 100.
                        if (obj.ContainsKey(strvalKey))
                        {
                            //主条件值填写验证
                            UIUtils.CheckError(obj[strvalKey] == null || obj[strvalKey].ToString() == "", "请填写审核条件值！");
                            string val = obj[strvalKey].ToString();
                            UIUtils.CheckError(!AppUtils.IsNumber(val), "审核条件值必须是数字！");
                            decimal d = decimal.Parse(val);
                            if (AppUtilsClient.ListContains("5,6,11", keycode.ToString()))
                            {
                                UIUtils.CheckError(d < 0, "对不起，金额不能小于零！");
                            }
                            if (AppUtilsClient.ListContains("9,10", keycode.ToString()))
                            {
                                UIUtils.CheckError(d > 1 || d < 0, "对不起，折扣值只能大于等于0，小于等于1！");
                            }
                            if (keycode.ToString() == "21")
                            {
                                UIUtils.CheckError(d > 100 || d < 0, "对不起，低于成本价销售的范围为(0～100)%！");
                            }
                            if (keycode.ToString() == "26")
                            {
                                UIUtils.CheckError(d > 100 || d < 0, "对不起，抹零金额大于充值金额的范围为(0～100)%！");
                            }
                            string strvalue = strKey + "," + val;
                            // The result maps the checkbox key to the value text, for example cb_6
                            // to 200.
                            pagebagobj.Add(strKey, val);
                        }
                        else
                        {
                            // A range condition needs both ends filled, with the second strictly
                            // greater than the first. For code 25 (gross margin), neither end may
                            // exceed 100. The pair is stored as low,high.
                            if (keycode == 20 || keycode == 22 || keycode == 25)
                            {
                                string sKey1 = string.Format("value_{0}_1", keycode);
                                string sKey2 = string.Format("value_{0}_2", keycode);
                                //主条件值填写验证
                                UIUtils.CheckError(obj[sKey1] == null || obj[sKey1].ToString() == "", "请填写审核条件值！");
                                UIUtils.CheckError(obj[sKey2] == null || obj[sKey2].ToString() == "", "请填写审核条件值！");
                                UIUtils.CheckError(decimal.Parse(obj[sKey2].ToString()) <= decimal.Parse(obj[sKey1].ToString()), "后面的审核条件值必须大于前面的！");
                                UIUtils.CheckError(keycode == 25 && (decimal.Parse(obj[sKey2].ToString()) > 100 || decimal.Parse(obj[sKey1].ToString()) > 100), "毛利率不能大于100%");
                                string val = obj[sKey1].ToString();
                                val = val + "," + obj[sKey2].ToString();
                                pagebagobj.Add(strKey, val);
                            }
                            else
                            {
                                // A ticked condition with no value field is recorded with the text
                                // null, so the caller still sees that it was selected.
                                pagebagobj.Add(strKey, "null");
                            }
                        }
                    }
                }
            }
            // Only ticked conditions reach PageParams; unticked checkboxes add nothing.
            Form.PageParams = pagebagobj;
            Form.DoOk();
        }


        //主条件选中后，取消与之互斥的条件
        public void doCheckBox(object sender, EventArgs e)
        {
            CheckBox currentControl = (CheckBox)sender;
            // The checkbox Tag holds its code, which is the key into uncheckList. The matching
            // value is a comma list of codes to clear.
            string key = currentControl.Tag.ToString();
            var uncheckLIst = (Form.uncheckList.Value as IHashObject);
            char[] fh ={ ',' };
            var unItems = uncheckLIst[key].ToString().Split(fh);
            if (currentControl.IsChecked == true)
            {
                for (int i = 0; i < unItems.Length; i++)
                {
                    CheckBox cheitem = (CheckBox)Form.FindControl("cb_" + unItems[i]);
                    if (cheitem != null)
                    {
                        cheitem.IsChecked = false;
                    }
                }
                // Re-ticking the sender keeps it checked even if its own code appears in its
                // exclusion list.
                currentControl.IsChecked = true;
            }
        }

        //数字校验
        public void DoValidate(object sender, ValidateEventArgs e)
        {
            if ((sender as NumberEdit).Text != string.Empty)
            {
                decimal d = Convert.ToDecimal((sender as NumberEdit).Value);
                // An empty field passes. Any other value must be greater than 0 and at most 1, so
                // 0 is rejected and 1 is accepted.
                if (d <= 0 || d > 1)
                {
                    e.Message = "请输入0～1之间的数据！";
                    e.Result = false;
                }
            }
        }

        #endregion
    }
}
