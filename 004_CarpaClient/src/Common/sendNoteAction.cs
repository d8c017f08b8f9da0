/*
 * Lets the user write up to three SMS texts and send them to the mobile numbers listed in the
 * grid. Initialize attaches live character counters to the three text boxes. The second and third
 * texts become editable only while their checkboxes are ticked. doAdd merges newly entered numbers
 * with the rows already in the grid. doSendmessage checks the numbers and texts and asks for
 * confirmation. It then verifies the SMS account and sends each non-empty text in turn, stopping
 * at the first error. The form stays disabled from confirmation until the outcome is known.
 */
namespace CarpaClient.Common {
    
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text.RegularExpressions;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Serialization;
    using Galbenia.Web;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Print;
    using CarpaClient.Plug;
    using CarpaServer.Common.Proxy;

    
    /// <summary>
    /// sendNote繼承的Action
    /// </summary>
    public class sendNoteAction : PageAction<sendNoteForm, sendNoteServiceProxy> {
        public override void Initialize() {
            base.Initialize();
            // One captured variable is shared by all three handlers. Each handler assigns it
            // before reading it, so they do not affect one another.
            int length = 0;
            string temp = "";
            base.Form.conten1.FilterChars = temp;
            base.Form.conten2.FilterChars = temp;
            base.Form.conten3.FilterChars = temp;
            // Each change rewrites the matching label with the current length. For example, 3
            // characters give "录入(3)字".
            base.Form.conten1.TextChanged += delegate(object sender, EventArgs e) {
                length = base.Form.conten1.Text.Length;
                base.Form.Name1.Text = "录入(" + length.ToString() + ")字";
            };
            base.Form.conten2.TextChanged += delegate(object sender, EventArgs e) {
                length = base.Form.conten2.Text.Length;
                base.Form.Name2.Text = "录入(" + length.ToString() + ")字";
            };
            base.Form.conten3.TextChanged += delegate(object sender, EventArgs e) {
                length = base.Form.conten3.Text.Length;
                base.Form.Name3.Text = "录入(" + length.ToString() + ")字";
            };
            SetMemberBtnVisable();
        }
        
        // 会员名单按钮显示
        private void SetMemberBtnVisable() {
        }
        
        public void doSendmessage(object sender, System.EventArgs e) {
            IList dataSource = base.Form.grid.DataSource;
            // An empty grid re-enables the send button and reports the error through CheckError.
            if (dataSource == null) {
                base.Form.Sendmessage.IsEnabled = true;
                UIUtils.CheckError(true, "发送失败，请添加有手机号的客户！");
            }
            string sMoble = "";
            bool isFirstMobile = false;
            // Only values of exactly 11 digits are accepted. A row that fails the test is reported
            // by its fullname. A comma goes before every accepted number except the first, so two
            // numbers become "n1,n2".
            foreach (IHashObject row in dataSource) {
                if (((row["btel"] != null) 
                            && ((row["btel"].ToString() != "") 
                            && Regex.IsMatch(row["btel"].ToString(), "^[0-9]{11}$")))) {
                    if (isFirstMobile) {
                        sMoble = sMoble + "," + row["btel"].ToString();
                    }
                    else {
                        sMoble = (sMoble + row["btel"].ToString());
                        isFirstMobile = true;
                    }
                }
                else {
                    UIUtils.CheckError(true, string.Format("客户【{0}】手机号码不正确！", row["fullname"]));
                }
            }
            // This is reached when no row produced a valid number.
            if ((sMoble == "")) {
                UIUtils.CheckError(true, "请添加有手机号的客户！");
            }
            // The first text is always used. The second and third count only while their
            // checkboxes are ticked, so text left in an unticked box is ignored.
            string conten1 = base.Form.conten1.Text;
            string conten2 = "";
            string conten3 = "";
            if (base.Form.checkbx2.IsChecked) {
                conten2 = base.Form.conten2.Text;
            }
            if (base.Form.checkbx3.IsChecked) {
                conten3 = base.Form.conten3.Text;
            }
            // The send is refused only when all three texts are blank after trimming.
            UIUtils.CheckError((((conten1.Trim() == "") 
                            && ((conten2.Trim() == "") 
                            && (conten3.Trim() == ""))) == true), "请输入短信的内容！");
            // The form stays disabled while the confirmation dialog is open and while sending
            // runs. Every branch of the callback below re-enables it, including cancel and the
            // exception handler.
            base.Form.IsEnabled = false;
            MessageBox.Confirm("请您确定是否发送短信!", delegate(bool result) {
                if ((result == false)) {
                    base.Form.IsEnabled = true;
                    return ;
                }
                try {
                    // The configured account and password are checked before any message is sent.
                    // A failed check sends nothing.
                    bool isMsgAccVerify = SendMessage.MsgAccVerify(UserConfig.smsAccount, UserConfig.smsPwd);
                    if (isMsgAccVerify) {
                        // 判断第一条留言是否为空
                        string errMsg = "";
                        // An empty errMsg means success so far. Each later text is sent only while
                        // errMsg is still empty, so the first failure stops the rest. The prefix
                        // tells the user which text failed. If the first text is blank, errMsg
                        // stays empty and the second text is still sent.
                        if (conten1.Trim() != "") {
                            errMsg = SendMessage.sendMessage(sMoble, conten1);
                        }
                        if (((errMsg == "") 
                                    && (conten2.Trim() != ""))) {
                            errMsg = SendMessage.sendMessage(sMoble, conten2);
                            if (errMsg != "") {
                                errMsg = ("发送第二条短信：" + errMsg);
                            }
                        }
                        if (((errMsg == "") 
                                    && (conten3.Trim() != ""))) {
                            errMsg = SendMessage.sendMessage(sMoble, conten3);
                            if (errMsg != "") {
                                errMsg = ("发送第三条短信：" + errMsg);
                            }
                        }
                        // Shows one summary: either the success notice or the first error
                        // collected.
                        UIUtils.CheckAlert(true, errMsg == "" ? "短信已发出" : errMsg);
                    }
                    else {
                        UIUtils.CheckAlert(true, "短信账号不存在或密码不正确");
                    }
                    base.Form.IsEnabled = true;
                }
                catch (Exception) {
                    UIUtils.CheckAlert(true, "短信发送失败!");
                    base.Form.IsEnabled = true;
                }
            });
        }
        
        /// <summary>
        /// Opens the number-entry dialog with empty name and number. On Ok, the rows it returns
        /// come first, and copies of the existing grid rows are appended after them. The grid is
        /// then reloaded with the combined list.
        /// </summary>
        public void doAdd(object sender, System.EventArgs e) {
            var action = ObjectFactory.Create<SendNoteTelInputAction>(typeof(SendNoteTelInputAction));
            action.PageParams["tbname"] = "";
            action.PageParams["btel"] = "";
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, CancelEventArgs e2) {
                IHashObjectList returnData = action.ReturnRowData;
                IList dataSource = base.Form.grid.DataSource;
                if ((dataSource != null)) {
                    foreach (IHashObject rowData in dataSource) {
                        // Only btel and fullname are copied. Any other column of the existing rows
                        // is dropped when the grid is reloaded.
                        IHashObject rowData1 = new HashObject();
                        rowData1["btel"] = rowData["btel"];
                        rowData1["fullname"] = rowData["fullname"];
                        returnData.Add(rowData1);
                    }
                }
                base.Form.grid.Refresh(returnData);
            };
        }
        
        public void doDel(object sender, System.EventArgs e) {
            // Nothing is deleted when the grid has no data source.
            if ((base.Form.grid.DataSource == null)) {
                return;
            }
            base.Form.grid.DeleteSelectedRow();
        }
        
        public void DoClear(object sender, System.EventArgs e) {
            base.Form.grid.DataSource = null;
        }
        
        /// <summary>
        /// Ticking makes the second text editable. Unticking makes it read-only, clears it, and
        /// resets its counter to zero. This is why unchecked texts are always empty when sent.
        /// </summary>
        public void doClick2(object sender, System.EventArgs e) {
            if (((bool)(base.Form.checkbx2.IsChecked))) {
                base.Form.conten2.IsReadOnly = false;
                return;
            }
            base.Form.conten2.IsReadOnly = true;
            base.Form.conten2.Text = "";
            base.Form.Name2.Text = "录入(0)字";
        }
        
        /// <summary>
        /// Same rule as doClick2, applied to the third text box and its counter.
        /// </summary>
        public void doClick3(object sender, System.EventArgs e) {
            if (((bool)(base.Form.checkbx3.IsChecked))) {
                base.Form.conten3.IsReadOnly = false;
                return;
            }
            base.Form.conten3.IsReadOnly = true;
            base.Form.conten3.Text = "";
            base.Form.Name3.Text = "录入(0)字";
        }
        
        public sendNoteAction(sendNoteForm form) 
                : base(form) {
        }
        
        public sendNoteAction() {
        }
        
        protected override sendNoteForm CreateForm() {
            return GamlReader.LoadForm<sendNoteForm>("Common/sendNote.gaml");
        }
    }
}
