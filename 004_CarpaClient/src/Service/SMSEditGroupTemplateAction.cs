/*
 * Runs a form for creating, copying or editing an SMS template that is sent to a group of
 * customers or staff. Initialize sets default radio choices and a one-day date range, and doLoaded
 * overwrites them from the PageParams "data" row when "copy" or "update" is 1. btnSave checks the
 * required fields, turns the radio choices into numeric fields on the saved data and calls
 * SaveSMSTemplateWithGroup. When that returns 0, it fills the template placeholders for each
 * selected grid row and queues each message through one of three Insert calls, chosen by the
 * send-mode radios. The radio handlers keep each group exclusive and rename the second tab between
 * customers and staff.
 */
namespace CarpaClient.Service
{
    #region
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Windows.Controls;
    using system = global::System;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Carpa.Collections;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    #endregion
    /// <summary>
    /// Reads and writes the form's controls directly through base.Form. PageParams carries the
    /// "update", "copy", "id" and "data" entries that switch between creating, copying and editing.
    /// </summary>
    public class SMSEditGroupTemplateAction : PageAction<SMSEditGroupTemplateForm,CarpaServer.Service.Proxy.SMSEditGroupTemplateServiceProxy>
    {
        /// <summary>
        /// base.Initialize runs first, then init, which sets the default state of base.Form
        /// controls.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            init();
        }
        /// <summary>
        /// Defaults are radsend0, radsenddata1, customer recipients (radsenduser0) with only user1
        /// checked, and a period from today to tomorrow. The three change handlers ignore their
        /// arguments, so calling them with nulls just brings dependent controls in line with these
        /// defaults.
        /// </summary>
        private void init()
        {
            base.Form.radsend0.IsChecked = true;
            base.Form.radsenddata1.IsChecked = true;
            base.Form.radsenduser0.IsChecked = true;
            base.Form.user1.IsChecked = true;
            // .Date drops the time of day. Opened on the 5th at 14:30, the range becomes the 5th
            // 00:00 to the 6th 00:00.
            base.Form.senddatadateBegin.Value = DateTime.Now.Date;
            base.Form.senddatadateEnd.Value = DateTime.Now.AddDays(1).Date;
            radsendChange(null, null);
            radsenddataChange(null, null);
            radsenduserChange(null, null);
        }
        #region 按钮
        /// <summary>
        /// Validates the form, saves the template asynchronously, and in the save callback builds
        /// and queues one SMS per recipient. On success it shows a message and closes the form; on
        /// failure it shows "保存失败！" and the form stays open.
        /// </summary>
        internal void btnSave(object sender, EventArgs e)
        {
            

            // The returned object holds the form's values keyed by field name. The keys added to
            // it below are sent to the service along with them.
            IHashObject data = base.Form.SaveData();
        
            // Each condition is true when the value is empty or null, and the message asks the
            // user to fill in that field. The same pattern is used for the name, the period dates
            // and the content.
            UIUtils.CheckError(data.GetValue<string>("smstemplatecode") == "" || data.GetValue<string>("smstemplatecode") ==null, "请先填写模板编号！");
            UIUtils.CheckError(data.GetValue<string>("smstemplatename") == "" || data.GetValue<string>("smstemplatename") == null, "请先填写模板名称！");

            // The duplicate-code check runs only when not updating, so both new templates and
            // copies are checked. A result of 1 from CheckSMSCodeWithTemplate means that code is
            // already taken.
            if (base.PageParams.GetValue<int>("update") != 1)
            {
                int n = base.Service.CheckSMSCodeWithTemplate(data.GetValue<string>("smstemplatecode"));
                UIUtils.CheckError(n == 1, string.Format("已经存在编号为{0}的短信模板！", data.GetValue<string>("smstemplatecode")));
            }


            // The period dates are required only while radsenddata1 is checked. init checks it by
            // default, and doLoaded clears it when the stored templatesendtimetype is 0.
            if (base.Form.radsenddata1.IsChecked == true)
            {
                UIUtils.CheckError(data.GetValue<string>("templatesendtimedatebydatabegin") == "" || data.GetValue<string>("templatesendtimedatebydatabegin") == null, "请先填写完整的对账期时间！");
                UIUtils.CheckError(data.GetValue<string>("templatesendtimedatebydataend") == "" || data.GetValue<string>("templatesendtimedatebydataend") == null, "请先填写完整的对账期时间！");
            }

            UIUtils.CheckError(data.GetValue<string>("smstemplatecontent") == "" || data.GetValue<string>("smstemplatecontent") ==null, "请先填写模板内容！");

            // Maps the send radios to templatesendtype: radsend0 → 0, with a send date of now and
            // time "00:00:00"; radsend1 → 1; anything else → 2.
            if (base.Form.radsend0.IsChecked == true)
            {
                data["templatesendtype"] = 0;
                data["templatesendtimedate"] = DateTime.Now;
                data["templatesendtime"] = "00:00:00";
            }
            else
            {
                if (base.Form.radsend1.IsChecked == true)
                {
                    data["templatesendtype"] = 1;
                }
                else
                {
                    data["templatesendtype"] = 2;
                }
            }
            // Written as 1 on every save. doLoaded checks radsenddata1 for any stored value other
            // than 0.
            data["templatesendtimetype"] = 1;

            // Maps the two contact checkboxes to templatesendusermobile: both checked or both
            // unchecked → 2, only user1 → 0, only user2 → 1. doLoaded reads 2 back as both
            // checked, so a saved "neither" reopens with both boxes ticked.
            if (base.Form.radsenduser0.IsChecked == true)
            {
                data["templatesenduser"] = 0;

                if (base.Form.user1.IsChecked == true && base.Form.user2.IsChecked == true)
                    data["templatesendusermobile"] = 2;
                else if (base.Form.user1.IsChecked == false && base.Form.user2.IsChecked == false)
                    data["templatesendusermobile"] = 2;
                else if (base.Form.user1.IsChecked == true && base.Form.user2.IsChecked == false)
                    data["templatesendusermobile"] = 0;
                else
                    data["templatesendusermobile"] = 1;

            }
            else if (base.Form.radsenduser1.IsChecked == true)
            {
                // If neither recipient radio is checked, templatesenduser is never set on data.
                data["templatesenduser"] = 1;
            }

            // The update flag and id come from PageParams. The callback's ret of 0 is treated as
            // success; any other value only shows the failure message.
            base.Service.SaveSMSTemplateWithGroup(data, base.PageParams.GetValue<int>("update"), base.PageParams.GetValue<int>("id"), (ret) =>
            {
                if (ret == 0)
                {
                    // The grid rows are the chosen recipients. Customer rows are matched by
                    // typeid; staff rows carry their own mob and birthday columns.
                    IList reviceBtypes = base.Form.grid.SaveData();
                    #region 查找用户
                    if (base.Form.radsenduser0.IsChecked == true)
                    {
                        // Parameters for the customer balance query. The dates are the pickers'
                        // display Text rather than their Value, and stypeid comes from the saved
                        // data.
                        IHashObject reportparam = new HashObject();
                        reportparam["OperatorID"] = UserInfo.UserID;
                        reportparam["btypeid"] = "00001";
                        reportparam["stypeid"] = data.GetValue<string>("stypeid");
                        reportparam["dtypeid"] = "";
                        reportparam["DtypeIsVisible"] = 1;
                        reportparam["StartDate"] = base.Form.senddatadateBegin.Text;
                        reportparam["ENDDate"] = base.Form.senddatadateEnd.Text;
                        reportparam["IncludePre"] = "True";
                        reportparam["option"] = 0;
                        reportparam["nType"] = 1;
                        reportparam["etypeid"] = "";
                        reportparam["cid"] = "0";

                        // The result rows carry balance fields per customer. Messages are built
                        // inside this callback, so success is only reported after it runs.
                        base.Service.GetBtypeInfoWithGroup(reportparam, (listResult) =>
                        {
                            #region 有匹配单位

                            // A nested loop compares every result row with every grid row, so N
                            // result rows and M grid rows mean N×M comparisons.
                            for (int i = 0; i < listResult.Count; i++)
                            {
                                IHashObject row = (IHashObject)listResult[i];



                                for (int j = 0; j < reviceBtypes.Count; j++)
                                {
                                    IHashObject row1 = (IHashObject)reviceBtypes[j];


                                    // Only customers present both in the query result and in the
                                    // grid get a message; grid rows with no matching typeid are
                                    // skipped silently.
                                    if (row1.GetValue<string>("typeid") == row.GetValue<string>("typeid"))
                                    {
                                        // Content is re-read from the template for every match, so
                                        // one customer's values never carry into the next.
                                        // String.Replace leaves text alone if the placeholder is
                                        // absent and removes it if the value is null. Example:
                                        // "@客户名称 @应收期末余额" with fullname "A" and nqmtotal "100"
                                        // gives "A 100".
                                        string smscontent = data.GetValue<string>("smstemplatecontent");
                                        smscontent = smscontent.Replace("@时间段", base.Form.senddatadateBegin.Text + "至" + base.Form.senddatadateEnd.Text);
                                        smscontent = smscontent.Replace("@应收期初", row.GetValue<string>("ntotal00"));
                                        smscontent = smscontent.Replace("@应收本期增加", row.GetValue<string>("nbqaddtotal"));
                                        smscontent = smscontent.Replace("@应收本期减少", row.GetValue<string>("nbqrectotal"));
                                        smscontent = smscontent.Replace("@分支机构", row.GetValue<string>("sfullname"));
                                        smscontent = smscontent.Replace("@应收期末余额", row.GetValue<string>("nqmtotal"));
                                        smscontent = smscontent.Replace("@客户名称", row1.GetValue<string>("fullname"));
                                        smscontent = smscontent.Replace("@应收期末余额", row.GetValue<string>("nqmtotal"));
                                        // The signature is fetched from the service once for every
                                        // message built.
                                        smscontent = smscontent.Replace("@签名", base.Service.GetSMSSign());

                                        // Looks up the customer's contact mobiles
                                        // (linkmobile1/linkmobile2). A null or empty result means
                                        // no message for this customer.
                                        IHashObject navigParam = base.Service.GetBtypeInfo(row1.GetValue<string>("typeid"));
                                        #region 固定发送
                                        if (navigParam != null)
                                        {
                                            if (navigParam.Count > 0)
                                            {
                                                if (base.Form.radsenduser0.IsChecked == true)
                                                {

                                                    // Both boxes checked, or neither, sends to both
                                                    // contacts. Each non-empty mobile gets its own copy
                                                    // of the same text.
                                                    if ((base.Form.user1.IsChecked == true && base.Form.user2.IsChecked == true) || (base.Form.user1.IsChecked == false && base.Form.user2.IsChecked == false))
                                                    {

                                                        #region 介入联系人1
                                                        // A contact is skipped when its mobile is null or
                                                        // empty.
                                                        if (navigParam.GetValue<string>("linkmobile1") != null && navigParam.GetValue<string>("linkmobile1") != "")
                                                        {
                                                            #region 发送短信
                                                            // Dispatch by send mode: radsend1 →
                                                            // InsertToAfterSend, radsend0 → InsertToBeforeSend,
                                                            // otherwise InsertToBeforeSendForBirthday. The
                                                            // birthday is taken from the grid row (row1), not
                                                            // from navigParam.
                                                            if (base.Form.radsend1.IsChecked == true)
                                                            {
                                                                //发送短信
                                                                base.Service.InsertToAfterSend(navigParam.GetValue<string>("linkmobile1"), smscontent, row1.GetValue<string>("fullname"));
                                                            }
                                                            else if (base.Form.radsend0.IsChecked == true)
                                                            {
                                                                //发送短信
                                                                base.Service.InsertToBeforeSend(navigParam.GetValue<string>("linkmobile1"), smscontent, row1.GetValue<string>("fullname"));
                                                            }
                                                            else
                                                            {
                                                                //发送短信
                                                                base.Service.InsertToBeforeSendForBirthday(navigParam.GetValue<string>("linkmobile1"), smscontent, row1.GetValue<string>("fullname"), row1.GetValue<string>("linkbirthday1"));
                                                            }

                                                            #endregion


                                                        }
                                                        #endregion
                                                        #region 介入联系人2
                                                        // Second contact, same dispatch, using
                                                        // linkbirthday2.
                                                        if (navigParam.GetValue<string>("linkmobile2") != null && navigParam.GetValue<string>("linkmobile2") != "")
                                                        {
                                                            #region 发送短信
                                                            if (base.Form.radsend1.IsChecked == true)
                                                            {
                                                                //发送短信
                                                                base.Service.InsertToAfterSend(navigParam.GetValue<string>("linkmobile2"), smscontent, row1.GetValue<string>("fullname"));
                                                            }
                                                            else if (base.Form.radsend0.IsChecked == true)
                                                            {
                                                                //发送短信
                                                                base.Service.InsertToBeforeSend(navigParam.GetValue<string>("linkmobile2"), smscontent, row1.GetValue<string>("fullname"));
                                                            }
                                                            else
                                                            {
                                                                //发送短信
                                                                base.Service.InsertToBeforeSendForBirthday(navigParam.GetValue<string>("linkmobile2"), smscontent, row1.GetValue<string>("fullname"), row1.GetValue<string>("linkbirthday2"));
                                                            }

                                                            #endregion
                                                        }
                                                        #endregion
                                                    }
                                                    else if (base.Form.user1.IsChecked == true && base.Form.user2.IsChecked == false)
                                                    {
                                                        #region 介入联系人1
                                                        // Only user1 checked: contact 1 alone.
                                                        if (navigParam.GetValue<string>("linkmobile1") != null && navigParam.GetValue<string>("linkmobile1") != "")
                                                        {
                                                            #region 发送短信
                                                            if (base.Form.radsend1.IsChecked == true)
                                                            {
                                                                //发送短信
                                                                base.Service.InsertToAfterSend(navigParam.GetValue<string>("linkmobile1"), smscontent, row1.GetValue<string>("fullname"));
                                                            }
                                                            else if (base.Form.radsend0.IsChecked == true)
                                                            {
                                                                //发送短信
                                                                base.Service.InsertToBeforeSend(navigParam.GetValue<string>("linkmobile1"), smscontent, row1.GetValue<string>("fullname"));
                                                            }
                                                            else
                                                            {
                                                                //发送短信
                                                                base.Service.InsertToBeforeSendForBirthday(navigParam.GetValue<string>("linkmobile1"), smscontent, row1.GetValue<string>("fullname"), row1.GetValue<string>("linkbirthday1"));
                                                            }

                                                            #endregion
                                                        }
                                                        #endregion
                                                    }
                                                    else
                                                    {
                                                        #region 介入联系人2
                                                        // Reached only when user1 is unchecked and user2 is
                                                        // checked, so contact 2 alone.
                                                        if (navigParam.GetValue<string>("linkmobile2") != null && navigParam.GetValue<string>("linkmobile2") != "")
                                                        {
                                                            #region 发送短信
                                                            if (base.Form.radsend1.IsChecked == true)
                                                            {
                                                                //发送短信
                                                                base.Service.InsertToAfterSend(navigParam.GetValue<string>("linkmobile2"), smscontent, row1.GetValue<string>("fullname"));
                                                            }
                                                            else if (base.Form.radsend0.IsChecked == true)
                                                            {
                                                                //发送短信
                                                                base.Service.InsertToBeforeSend(navigParam.GetValue<string>("linkmobile2"), smscontent, row1.GetValue<string>("fullname"));


                                                            }
                                                            else
                                                            {
                                                                //发送短信
                                                                base.Service.InsertToBeforeSendForBirthday(navigParam.GetValue<string>("linkmobile2"), smscontent, row1.GetValue<string>("fullname"), row1.GetValue<string>("linkbirthday2"));
                                                            }

                                                            #endregion
                                                        }
                                                        #endregion
                                                    }
                                                }

                                            }
                                        }
                                        #endregion


                                    }
                                }


                            }
                            // Runs once, after every result row has been processed. The form
                            // closes only when this query callback runs.
                            MessageBox.Show("保存短信模板成功！");
                            base.Form.DoOk();
                            #endregion

                            
                        });

                    }
                    #endregion
                    #region 查找职员
                    else
                    {
                        // Staff branch: no balance query and no contact lookup. Each grid row's
                        // own mob column receives the message, and the loop runs synchronously
                        // inside the save callback.
                        for (int i = 0; i < reviceBtypes.Count; i++)
                        {
                            IHashObject row = (IHashObject)reviceBtypes[i];
                            string smscontent = data.GetValue<string>("smstemplatecontent");
                            // Only the staff-name and signature placeholders are replaced here;
                            // any other placeholder remains as literal text.
                            smscontent = smscontent.Replace("@职员名称", row.GetValue<string>("fullname"));
                            smscontent = smscontent.Replace("@签名", base.Service.GetSMSSign());

                            #region 发送短信
                            // Same three-way dispatch as the customer branch, using the row's
                            // birthday column for the birthday variant.
                            if (base.Form.radsend1.IsChecked == true)
                            {
                                //发送短信
                                base.Service.InsertToAfterSend(row.GetValue<string>("mob"), smscontent, row.GetValue<string>("fullname"));
                            }
                            else if (base.Form.radsend0.IsChecked == true)
                            {
                                //发送短信
                                base.Service.InsertToBeforeSend(row.GetValue<string>("mob"), smscontent, row.GetValue<string>("fullname"));
                            }
                            else
                            {
                                //发送短信
                                base.Service.InsertToBeforeSendForBirthday(row.GetValue<string>("mob"), smscontent, row.GetValue<string>("fullname"), row.GetValue<string>("birthday"));
                            }
                            #endregion
                        }
                        // The staff branch reports success and closes straight after its loop.
                        MessageBox.Show("保存短信模板成功！");
                        base.Form.DoOk();
                    }
                    #endregion
                 

                }
                else
                {
                    MessageBox.Show("保存失败！");
                }
            });
        }
        #endregion
        #region 点击显示参数
        internal void btnShowPram(object sender, EventArgs e)
        {
            // Opens a modal page listing the placeholder names that can be put in template
            // content. They are passed as one string joined by the Chinese enumeration comma.
            PageAction sct = ObjectFactory.Create<PageAction>(typeof(SMSShowParamsAction), new object[] { });
            sct.PageParams["pars"] = "@时间段、@应收期初、@应收本期增加、@应收本期减少、@分支机构、@应收期末余额、@职员名称、@客户名称、@生日、@签名";
            sct.ExecuteModal();

        }
        #endregion
        #region 事件
        //点击发送方式的时候
        internal void radsendChange(object sender,EventArgs e)
        {


            // Keeps the three send radios mutually exclusive by clearing the others. If several
            // are checked, radsend0 wins over radsend1, which wins over radsend2. If none is
            // checked, the else branch clears radsend0 and radsend1 and leaves nothing selected.
            if (base.Form.radsend0.IsChecked == true)
            {
                base.Form.radsend1.IsChecked = false;
                base.Form.radsend2.IsChecked = false;

            }
            else if (base.Form.radsend1.IsChecked == true)
            {
                base.Form.radsend0.IsChecked = false;
                base.Form.radsend2.IsChecked = false;

            }
            else
            {
                base.Form.radsend0.IsChecked = false;
                base.Form.radsend1.IsChecked = false;


            }
        }
        //当点击发送时间类型的时候
        internal void radsenddataChange(object sender,EventArgs e)
        {
        
                // Both date pickers are enabled whatever the radios' state.
                base.Form.senddatadateBegin.IsEnabled = true;
                base.Form.senddatadateEnd.IsEnabled = true;
            
        }
        //当点击接收类型的时候
        internal void radsenduserChange(object sender,EventArgs e)
        {
            TabPage lp1;

                // Customer recipients enable the contact checkboxes; staff recipients disable
                // them. Both branches rename tab.Items[1], which needs at least two tabs. With
                // neither radio checked nothing changes.
                if (base.Form.radsenduser0.IsChecked == true)
                {
                    base.Form.user1.IsEnabled = true;
                    base.Form.user2.IsEnabled = true;
                    base.Form.radsenduser1.IsChecked = false;
                    lp1 = (TabPage)base.Form.tab.Items[1];
                    lp1.Caption = "接收客户";
                }
                else if (base.Form.radsenduser1.IsChecked == true)
                {
                    base.Form.user1.IsEnabled = false;
                    base.Form.user2.IsEnabled = false;
                    base.Form.radsenduser0.IsChecked = false;
                    lp1 = (TabPage)base.Form.tab.Items[1];
                    lp1.Caption = "接收职员";
                }

        }
        internal void DoChangeSelected(object sender, EventArgs e)
        {

        }
        //选择客户和职员
        internal void doUserChange(object sender,ColumnChangeEventArgs e)
        {
            // Clears the whole selected row when either its code or its name is blank, so a row
            // never keeps a typeid with a partial identity. ModifyRowData writes the cleared row
            // back at the selected index.
            IHashObject row = base.Form.grid.SelectedRowData;


                if (row.GetValue<string>("usercode") == "" || row.GetValue<string>("usercode") == null)
                {
                    row["typeid"] = "";
                    row["usercode"] = "";
                    row["fullname"] = "";
                    base.Form.grid.ModifyRowData(base.Form.grid.SelectedRowIndex, row, true);

                }

                // Catches the case the first check misses. Example: usercode "C01" with fullname
                // "" skips the first block, and this block then clears all three fields.
                if (row.GetValue<string>("fullname") == "" || row.GetValue<string>("fullname") == null)
                {
                    row["typeid"] = "";
                    row["usercode"] =  "";
                    row["fullname"] = "";
                    base.Form.grid.ModifyRowData(base.Form.grid.SelectedRowIndex, row, true);

                }


        }
        //加载完成执行
        internal void doLoaded(Object sender,EventArgs e)
        {
            // Acts only when PageParams has entries and "copy" or "update" is 1; otherwise the
            // defaults from init stay in place.
            if (base.PageParams != null)
            {
                if (base.PageParams.Count > 0)
                {
                    if (base.PageParams.GetValue<int>("copy") == 1 || base.PageParams.GetValue<int>("update") == 1)
                    {
                        IHashObject row = new HashObject();
                        // The form is restored from the "data" entry; the freshly created
                        // HashObject is replaced straight away.
                        row = base.PageParams.GetValue<IHashObject>("data").Clone();
                        // For a copy, SMSTemplateUserCode and SMSTemplateFullName are blanked
                        // before the other fields are restored.
                        if (base.PageParams.GetValue<int>("update") != 1)
                        {
                            base.Form.SMSTemplateUserCode.Value = null;
                            base.Form.SMSTemplateUserCode.Text = string.Empty;
                            base.Form.SMSTemplateFullName.Value = null;
                            base.Form.SMSTemplateFullName.Text = string.Empty;

                        }

                        // Here templatesendtype is compared against display text, not the 0/1/2
                        // that btnSave writes: "定时发送" → radsend0, "保存即发送" → radsend1. Any other
                        // text, null included, selects radsend2.
                        string senddatatype = row.GetValue<string>("templatesendtype");
                        if (senddatatype == "定时发送")
                        {
                            base.Form.radsend0.IsChecked = true;
                            base.Form.radsend1.IsChecked = false;
                            base.Form.radsend2.IsChecked = false;
                        }
                        else if (senddatatype == "保存即发送")
                        {
                            base.Form.radsend1.IsChecked = true;
                            base.Form.radsend0.IsChecked = false;
                            base.Form.radsend2.IsChecked = false;
                        }
                        else
                        {
                            base.Form.radsend2.IsChecked = true;
                            base.Form.radsend0.IsChecked = false;
                            base.Form.radsend1.IsChecked = false;
                        }

                        // 0 clears radsenddata1 and keeps the default dates. Any other value
                        // checks it and restores both dates from the stored strings.
                        int senddata = row.GetValue<int>("templatesendtimetype");
                        if (senddata == 0)
                        {

                            base.Form.radsenddata1.IsChecked = false;
                        }
                        else
                        {
                            base.Form.radsenddata1.IsChecked = true;
                            base.Form.senddatadateBegin.Value = row.GetValue<string>("templatesendtimedatebydatabegin");
                            base.Form.senddatadateEnd.Value = row.GetValue<string>("templatesendtimedatebydataend");
                        }

                        // templatesenduser 0 means customer recipients, and then
                        // templatesendusermobile picks the boxes: 0 → user1 only, 1 → user2 only,
                        // any other value → both. A non-zero templatesenduser means staff
                        // recipients.
                        int senduser = row.GetValue<int>("templatesenduser");
                        int senduserMoblie = row.GetValue<int>("templatesendusermobile");
                        if (senduser == 0)
                        {
                            base.Form.radsenduser0.IsChecked = true;
                            base.Form.radsenduser1.IsChecked = false;
                            if (senduserMoblie == 0)
                            {
                                base.Form.user1.IsChecked = true;
                                base.Form.user2.IsChecked = false;
                            }
                            else if (senduserMoblie == 1)
                            {
                                base.Form.user1.IsChecked = false;
                                base.Form.user2.IsChecked = true;
                            }
                            else
                            {
                                base.Form.user1.IsChecked = true;
                                base.Form.user2.IsChecked = true;
                            }
                           
                        }
                        else
                        {
                            base.Form.radsenduser1.IsChecked = true;
                            base.Form.radsenduser0.IsChecked = false;
                        }


                        // Re-running the handlers makes enabled states, exclusivity and the tab
                        // caption follow the restored radios.
                        radsendChange(null, null);
                        radsenddataChange(null, null);
                        radsenduserChange(null, null);
                    }

                }
            }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// Hands an already built form to the base class.
        /// </summary>
        public SMSEditGroupTemplateAction(SMSEditGroupTemplateForm form): base(form) { }
        public SMSEditGroupTemplateAction() { }
        /// <summary>
        /// Builds the form from GAML markup at the given relative path using GamlReader.LoadForm.
        /// </summary>
        protected override SMSEditGroupTemplateForm CreateForm(){
            return GamlReader.LoadForm<SMSEditGroupTemplateForm>(@"Service/SMSEditGroupTemplate.gaml");
        }
        #endregion

    }
}
