/*
 * Drives the customer record form. It takes a snapshot of the form's data once the form loads,
 * builds the pinyin code from the full name, checks the entered fields, and then sends them to the
 * service as an add or a modify, chosen by the form's type value. The Ctrl+S hotkey and the
 * full-name exit handler share the isShortcut flag, which holds back a hotkey save until the
 * pinyin code has been rebuilt. Two contact slots are filled from a contact selector or cleared by
 * their own handlers, and their ids and names go into the saved arguments. Once a save has set the
 * changed field, closing reports OK instead of plain close.
 */
using System;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Crm.Proxy;

namespace CarpaClient.Crm
{
	// C客户档案
	// CustomerAction
	// C供应商档案
    public class CustomerAction : ReportBasePager<CustomerForm, CustomerServiceProxy>
    {
        #region ---------- 字段 ----------

        /// <summary>
        /// Set by DoCtrlS just before focus leaves the full-name field. While it is true, doSave
        /// does nothing, and _fullNameExit clears it and clicks confirm itself, so the save runs
        /// after the pinyin code is rebuilt.
        /// </summary>
        private bool isShortcut = false;
        /// <summary>
        /// Snapshot of the form's DataSource, taken in the Loaded handler. It stays null until
        /// Loaded fires, and DoCtrlS reads it, so the hotkey relies on the form having loaded.
        /// </summary>
        private IHashObject oldData;  

        #endregion

        public CustomerAction(CustomerForm form) : base(form) { }

        public CustomerAction() { }

        #region ---------- Form事件 ----------
        /// <summary>
        /// The Loaded subscription is made here, before the form loads, so the snapshot exists by
        /// the time Ctrl+S can be pressed. The credit control is hidden when produceName equals
        /// "A8".
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Form.credit.IsVisible = AppUtilsClient.produceName != "A8";
            DoFormLoaded();
            CarpaBrowser.RegisterHotKeyMethod(this.Form, Shortcut.CtrlS, DoCtrlS);
        }

        void DoFormLoaded()
        {
            this.Form.Loaded += delegate(object sender, EventArgs e)
            {
                oldData = this.Form.DataSource.Clone();
            };
        }

        /// <summary>
        /// A snapshot with a fullname key means an existing record. In that case the hotkey moves
        /// focus off the full-name field with the flag set. A snapshot without the key skips the
        /// flag and saves right away.
        /// </summary>
        void DoCtrlS()
        {
            if (oldData.ContainsKey("fullname"))
            {
                isShortcut = true;
                this.Form.fullName.FocusNext();
                // If the full name is unchanged, the pinyin code needs no rebuild, so the flag is
                // cleared and confirm is clicked directly.
                if (oldData["fullname"].ToString() == this.Form.fullName.Text)
                {
                    isShortcut = false;
                    this.Form.btconfirm.DoClick();
                }
                // This case cannot overlap the one above, because it needs a changed name. If the
                // name changed but the pinyin code still equals the snapshot's (snapshot "A"/"A",
                // now "B"/"A"), neither branch runs and the flag stays set, leaving the click to
                // _fullNameExit.
                if (oldData["fullname"].ToString() != this.Form.fullName.Text && oldData["pycode"].ToString() != this.Form.pyCode.Text)
                {
                    isShortcut = false;
                    this.Form.btconfirm.DoClick();
                }                
            }
            else
            {        
                // For a record with no fullname in the snapshot, the pinyin code is computed here
                // from the saved full name before confirming.
                IHashObject args = this.Form.SaveData();
                this.Form.pyCode.Text = StringUtils.GetPinyinCode(args["fullname"].ToString());
                this.Form.btconfirm.DoClick();
            }
        }
        #endregion

        public override bool ExportLimit()
		{
			return Limit.LIMIT_CRM_CLIENT_MANAGE_EXPORT;
		}


		public override bool PrintLimit()
		{
			return Limit.LIMIT_CRM_CLIENT_MANAGE_PRINT;
		}


        #region ---------- Event Hanlers ----------

        /// <summary>
        /// The pinyin code is rebuilt on every exit from the full-name field. The flag is cleared
        /// before the click so that doSave passes its guard.
        /// </summary>
        public void _fullNameExit(object sender, EventArgs e)
        {
            IHashObject args = this.Form.SaveData();
            this.Form.pyCode.Text = StringUtils.GetPinyinCode(args["fullname"].ToString());

            if (isShortcut)
            {
                isShortcut = false;
                this.Form.btconfirm.DoClick();
            }
        }

        /// <summary>
        /// Clearing contactID1 as well as the visible fields keeps doSave from sending the previous
        /// contact's id with slot 1. Sex is reset to its default text rather than emptied.
        /// </summary>
        public void clearContact1(object sender, EventArgs e)
        {
            this.Form.name1.Text = "";
            this.Form.sex1.Text = "男";
            this.Form.birthday1.Text = "";
            this.Form.job1.Text = "";
            this.Form.call1.Text = "";
            this.Form.mail1.Text = "";
            this.Form.linktel1.Text = "";
            this.Form.mobile1.Text = "";
            this.Form.post1.Text = "";
            this.Form.address1.Text = "";
            this.Form.comment1.Text = "";
            this.Form.contactID1.Value = ""; 
        }

        /// <summary>
        /// Same reset as clearContact1, applied to slot 2.
        /// </summary>
        public void clearContact2(object sender, EventArgs e)
        {
            this.Form.name2.Text = "";
            this.Form.sex2.Text = "男";
            this.Form.birthday2.Text = "";
            this.Form.job2.Text = "";
            this.Form.call2.Text = "";
            this.Form.mail2.Text = "";
            this.Form.linktel2.Text = "";
            this.Form.mobile2.Text = "";
            this.Form.post2.Text = "";
            this.Form.address2.Text = "";
            this.Form.comment2.Text = "";
            this.Form.contactID2.Value = ""; 
        }

        /// <summary>
        /// 确定按键事件
        /// </summary>
        public void doSave(object sender, EventArgs e)
        { 
            // The whole save is skipped while a hotkey save is waiting for _fullNameExit.
            if (!isShortcut)
            {
                IHashObject args = this.Form.SaveData();

                // The full name and user code must be non-blank after trimming.
                UIUtils.CheckError(args["fullname"].ToString().Trim() == "", "客户名称不能为空");
                UIUtils.CheckError(args["usercode"].ToString().Trim() == "", "客户编号不能为空");
                UIUtils.CheckError(args["comment"].ToString().Length > 251, "档案备注不能超过 250 个字。请确认后重试！\n");


                //清空数据为int类型并为null的字段，防止dataObject取值出现null value;
                if (!args.ContainsKey("arlimit") || args["arlimit"] == null)
                {
                    // Only arlimit is also guarded against a missing key. The other fields below
                    // are indexed directly and only their null values are replaced.
                    args["arlimit"] = "";
                }

                if (args["arlimittime"] == null)
                {
                    args["arlimittime"] = "";
                }

                if (args["paymentltime"] == null)
                {
                    args["paymentltime"] = "";
                }

                if (args["buyzekou"] == null)
                {
                    args["buyzekou"] = "";
                }

                if (args["salezekou"] == null)
                {
                    args["salezekou"] = "";
                }

                // The two period fields are checked as whole numbers, then the credit field. The
                // first failure shows its message and ends the save, so nothing is sent.
                if (!doSpanCheck1(this.Form.acceptSpan, "收款期限"))
                    return;
                if (!doSpanCheck1(this.Form.paySpan, "付款期限"))
                    return;
                if (!doSpanCheck3(this.Form.credit))
                    return;
                // A non-empty discount of zero or less (for example "0") raises an alert, clears
                // the control and stops the save. An empty value skips the check.
                if (args["salezekou"].ToString() != "" && UIUtils.CheckAlert(Convert.ToDecimal(args["salezekou"]) <= 0, "请输入正确的销售折扣值：0<K<=1\n"))
                {
                    this.Form.saleDiscount.Value = "";
                    return;
                }
                if (args["buyzekou"].ToString() != "" && UIUtils.CheckAlert(Convert.ToDecimal(args["buyzekou"]) <= 0, "请输入正确的采购折扣值：0<K<=1\n"))
                {
                    this.Form.buyDiscount.Value = "";
                    return;
                }

                // Contact ids and names come straight from the controls, because the selector
                // handlers set them there.
                args["contactID1"] = this.Form.contactID1.Value;
                args["contactID2"] = this.Form.contactID2.Value;
                args["linkman1"] = this.Form.name1.Text;
                args["linkman2"] = this.Form.name2.Text;
                DateTime today = Convert.ToDateTime(this.ServerContext["today"]);
                IHashObject param = this.Form.PageParams;
                // A type value of 1 adds a new record and 2 modifies the record in the id field.
                // Any other value sends nothing. The service callbacks run after the server
                // replies.
                if (Convert.ToInt32(this.Form.type.Value) == 1)
                {
                    this.Service.Add(args, (newDate) =>
                    {
                        MessageBox.Show("基本信息保存成功!", () =>
                        {
                            // After an add, changed is set to 1 so that doClose will report OK.
                            // The form is then blanked for the next entry, with sexes at their
                            // default and createDate set to the value returned by Add.
                            this.Form.changed.Value = 1;
                            this.Form.DataSource = null;
                            this.Form.sex1.Value = "男";
                            this.Form.sex2.Value = "男";
                            this.Form.contactID1.Value = null;
                            this.Form.contactID2.Value = null;
                            this.Form.createDate.Value = newDate;
                            this.Form.btconfirm.Focus();
                        });
                    });
                }
                if (Convert.ToInt32(this.Form.type.Value) == 2)
                {
                    // A modify needs the record id, which comes from the form, not from SaveData.
                    args["id"] = this.Form.id.Value;
                    this.Service.Modify(args, (result) =>
                    {
                        MessageBox.Show("基本信息修改成功！", () =>
                        {
                            this.Form.changed.Value = 1;
                            this.Form.DoOk();
                        });
                    });
                }   
            }
        }

        #region ---------- 选择联系人 ----------

        /// <summary>
        /// Reads the row selected in the selector's grid and does nothing when no row is selected.
        /// Both contactID1 and the name control's value hold the contact id, while the name text
        /// shows the linkman. A true linksex selects the alternate sex text.
        /// </summary>
        public void onSelectContact1(object sender, SelectorSelectedEventArgs e)
        {
            ContactSelectorAction action = (ContactSelectorAction)e.Form.Action;
            IHashObject contactData = action.Form.grid.SelectedRowData;
            if (contactData == null) return;

            this.Form.contactID1.Value = contactData["id"];
            this.Form.name1.Value = contactData["id"];
            this.Form.name1.Text = contactData["linkman"].ToString();
            this.Form.sex1.Text = Convert.ToBoolean(contactData["linksex"]) ? "女" : "男";
			if (contactData["linkbirthday"] == null)
			{
				// A null birthday is replaced with an empty string before it is assigned to the
				// control.
				contactData["linkbirthday"] = "";
			}
            this.Form.birthday1.Value = contactData["linkbirthday"];
            this.Form.job1.Text = contactData["linkjob"].ToString();
            this.Form.call1.Text = contactData["linkcall"].ToString();
            this.Form.mail1.Text = contactData["linkemail"].ToString();
            this.Form.linktel1.Text = contactData["linktel"].ToString();
            this.Form.mail1.Text = contactData["linkemail"].ToString();
            this.Form.linktel1.Text = contactData["linktel"].ToString();
            this.Form.mobile1.Text = contactData["linkmobile"].ToString();
            this.Form.post1.Text = contactData["linkpost"].ToString();
            this.Form.address1.Text = contactData["linkaddress"].ToString();
            this.Form.comment1.Text = contactData["linkcomment"].ToString();
        }

        /// <summary>
        /// Same mapping as onSelectContact1, written into slot 2.
        /// </summary>
        public void onSelectContact2(object sender, SelectorSelectedEventArgs e)
        {
            ContactSelectorAction action = (ContactSelectorAction)e.Form.Action;
            IHashObject contactData = action.Form.grid.SelectedRowData;
            if (contactData == null) return;

            this.Form.contactID2.Value = contactData["id"];
            this.Form.name2.Value = contactData["id"];
            this.Form.name2.Text = contactData["linkman"].ToString();
            this.Form.sex2.Text = Convert.ToBoolean(contactData["linksex"]) ? "女" : "男";
            if (contactData["linkbirthday"] == null)
            {
                contactData["linkbirthday"] = "";
            }
            this.Form.birthday2.Value = contactData["linkbirthday"];
            this.Form.job2.Text = contactData["linkjob"].ToString();
            this.Form.call2.Text = contactData["linkcall"].ToString();
            this.Form.mail2.Text = contactData["linkemail"].ToString();
            this.Form.linktel2.Text = contactData["linktel"].ToString();
            this.Form.mail2.Text = contactData["linkemail"].ToString();
            this.Form.linktel2.Text = contactData["linktel"].ToString();
            this.Form.mobile2.Text = contactData["linkmobile"].ToString();
            this.Form.post2.Text = contactData["linkpost"].ToString();
            this.Form.address2.Text = contactData["linkaddress"].ToString();
            this.Form.comment2.Text = contactData["linkcomment"].ToString();
        }

        #endregion

        public void doClose(object sender, EventArgs e)
        {
            // Once any save has set changed to "1", the form closes with OK so the caller can
            // react. Otherwise it just closes.
            if (this.Form.changed.Value.ToString() == "1")
            {
                this.Form.DoOk();
            }
            else { 
                this.Form.Close();
            }
           
        }

        /// <summary>
        /// 期限类验证（整数）
        /// </summary>
        /// <param name="span">要验证的控件名称</param>
        /// <param name="prefix">控件前置名称</param>
        /// <returns>true/false</returns>
        private bool doSpanCheck1(NumberEdit span, string prefix)
        {
            // Empty text passes, because the field is optional.
            string Value = span.Text;
            if (Value == "")
                return true;
            else
            {
                try
                {
                    // The value is parsed only to test its format, and the number is discarded.
                    System.Double num = System.Convert.ToDouble(Value);
                }
                catch (Exception)
                {
                    MessageBox.Show(prefix + "的数据格式不正确!", () => { span.Focus(); });
                    return false;
                }
                // The text checks run in this order: "3.5" fails as a decimal, "-3" as negative,
                // "0" or "05" on the leading zero, and "12000" on the upper bound, while "30"
                // passes. Each message focuses the control after it is dismissed.
                if (Value.IndexOf(".") > -1)
                {
                    MessageBox.Show(prefix + "不能录入小数!", () => { span.Focus(); });
                    return false;
                }
                else if (Value.Substring(0, 1) == "-")
                {
                    MessageBox.Show(prefix + "不能录入负数!", () => { span.Focus(); });
                    return false;
                }
                else if (Value.Substring(0, 1) == "0")
                {
                    MessageBox.Show(prefix + "录入数据不正确!", () => { span.Focus(); });
                    return false;
                }
                else if (Convert.ToInt32(Value) > 9999)
                {
                    MessageBox.Show(prefix + "不能大于等于9999！", () => { span.Focus(); });
                    return false;
                }
                else return true;
            }
        }

        /// <summary>
        /// 折扣类验证(小数 0<K<=1)
        /// </summary>
        /// <param name="discount">要验证的控件名称</param>
        /// <param name="prefix">控件前置名称</param>
        /// <returns>true/false</returns>
        private bool doSpanCheck2(TextEdit discount, string prefix)
        {
            // Empty text passes. Otherwise the text must parse, and a value below 0 or above 1
            // fails, so both 0 and 1 pass. Focus moves at once instead of in a message callback.
            string Value = discount.Text;
            if (Value == "")
                return true;
            else
            {
                try
                {
                    System.Double num = System.Convert.ToDouble(Value);
                }
                catch (Exception)
                {
                    MessageBox.Show(prefix + "的数据格式不正确");
                    discount.Focus();
                    return false;
                }
                double m = System.Convert.ToDouble(Value);
                if (m < 0 || m > 1)
                {
                    MessageBox.Show("请输入正确的" + prefix + "值：0<K<=1");
                    discount.Focus();
                    return false;
                }
                else return true;
            }
        }

        /// <summary>
        /// 额度类验证（小数不小于零）
        /// </summary>
        /// <param name="credit">要验证的控件名称</param>
        /// <returns>true/false</returns>
        private bool doSpanCheck3(NumberEdit credit)
        {
            // Empty text passes. Text that does not parse fails without moving focus, and a
            // negative value fails and focuses the control.
            string number = credit.Text;
            if (number == "")
                return true;
            else
            {
                double num;
                try
                {
                    num = Convert.ToDouble(number);
                }
                catch
                {
                    MessageBox.Show("信用额度数据格式不正确");
                    return false;
                }
                if (number.Substring(0, 1) == "-" && number.Substring(1, 1) != "-")
                {
                    number = number.Substring(1, number.Length - 2);
                }
                if (num < 0)
                {
                    MessageBox.Show("信用额度不能小于0！");
                    credit.Focus();
                    return false;
                }
                else return true;
            }
        }

        /// <summary>
        /// Pressing Enter in the bound control moves focus to the confirm button.
        /// </summary>
        public void doComplete(object sender, EnterPressEventArgs e)
        {
            this.Form.btconfirm.Focus();
        }

        #endregion

        protected override CustomerForm CreateForm()
        {
            // The form's layout and controls come from this gaml file.
            return GamlReader.LoadForm<CustomerForm>("Crm/Customer.gaml");
        }

    }
}
