/*
 * Adds or edits one custom-type entry. Initialize limits which characters the name box accepts.
 * doOk reads the form into a hash object, checks the name and fills in the fields the save service
 * expects, then passes the object to AddData, which sends it with Service.Save. The integer doOk
 * stores under typeid picks AddData's branch: zero means a new record and any other value an edit.
 * The result code returned to the save callback decides which message is shown and whether the
 * form is cleared.
 */
namespace CarpaClient.Base {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Carpa.Net;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Base.Proxy;
    using MessageBox = Galbenia.Windows.Common.MessageBox;
    using Control = Galbenia.Windows.Controls.Control;
    
    
    /// <summary>
    /// 自定义类型子表维护
    /// </summary>
    public class AttributeVEditAction : PageAction<AttributeVEditForm, AttributeVEditServiceProxy> {
        
        /// <summary>
        /// Runs the base setup, then gives the fullname box a list of quote, bracket and symbol
        /// characters that it refuses to accept.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            // 禁止输入特殊字符
            this.Form.fullname.FilterChars = new string(new char[] {
                    '\'',
                    '"',
                    '~',
                    '$',
                    '%',
                    '^',
                    '&',
                    '<',
                    '>',
                    '?',
                    '|',
                    '`',
                    '×',
                    '[',
                    ']',
                    '§',
                    '@',
                    '#',
                    '!'});
        }
        
        /// <summary>
        /// Builds the save request from the form's current values, so the fields the user typed are
        /// copied into the keys the service reads before AddData is called.
        /// </summary>
        internal void doOk(object sender, EventArgs e) {
            IHashObject data;
            data = this.Form.SaveData();
            //名称
            UIUtils.CheckError((data.GetValue<string>("typename") == ""), "名称不能为空");
            // A missing typeid defaults to "0", which marks a new record. A non-numeric value, or
            // one beyond the Int16 range, makes Convert.ToInt16 throw before anything is saved.
            int typeid;
            typeid = Convert.ToInt16(data.GetValue<string>("typeid", "0"));
            // The entered name and comment are copied into username and remark. AssistTypeid and
            // tablename are fixed values sent with every request from this form.
            data["username"] = (data["typename"].ToString());
            data["remark"] = (data["comment"].ToString());
            data["AssistTypeid"] = 1;
            data["tablename"] = "AT";
            // For example, typeid "12" parses to 12 and gives mode "M" (edit), while the default
            // "0" gives mode "A" (add).
            data["mode"] = ((typeid == 0) ? "A" : "M");
            // The typeid is written back as a number so that AddData's GetValue<int> check sees
            // the same value that chose the mode.
            data["typeid"] = typeid;
            this.AddData(data);
        }
        
        private void RefreshParForm() {
            if (PageParams.ContainsKey("parForm")) {
                AttributeVForm parThis = (PageParams["parForm"] as AttributeVForm);
                parThis.grid.Pager.Refresh();
            }
        }
        
        /// <summary>
        /// Both branches call Service.Save with the same data. They differ only in how a result
        /// code of 0 is reported and in what happens to the form afterwards.
        /// </summary>
        public void AddData(IHashObject data) {
            if ((data.GetValue<int>("typeid", 0) != 0)) {
                // Edit branch: on 0 an alert says the change takes effect after logging in again.
                // Codes -2 to -5 report a duplicate code, a duplicate name, a record in use or an
                // identical record, then move focus back to the name box.
                Service.Save(data, delegate(int success1) {
                    // A result code that matches no case shows nothing and leaves the form
                    // unchanged.
                    switch (success1) {
                        case 0:
                            new ShowAlertMessage(0, "0", "基本信息修改成功！\n\n要重新登陆才能生效")
                                    .doShowMessageDelegateOkCancel(0, this.Form, true, false);
                        break;
                        case -1:
                            UIUtils.CheckError(true, "执行失败");
                        break;
                        case -2:
                            MessageBox.Show("有相同编码的数据存在", delegate() {
                                ((Control)this.Form.fullname).Focus();
                            });
                        break;
                        case -3:
                            MessageBox.Show("有相同名称的数据存在", delegate() {
                                ((Control)this.Form.fullname).Focus();
                            });
                        break;
                        case -4:
                            MessageBox.Show("该记录正在使用", delegate() {
                                ((Control)this.Form.fullname).Focus();
                            });
                        break;
                        case -5:
                            MessageBox.Show("存在相同的记录", delegate() {
                                ((Control)this.Form.fullname).Focus();
                            });
                        break;
                        // The message for -900 says at most eight types can be localized.
                        case -900:
                           UIUtils.CheckError(true, "最多只能本地化八个类型");
                        break;
                    }
                });
                return;
            }
            else {
                // Add branch: the result codes are the same as in the edit branch, but success
                // handling differs.
                Service.Save(data, delegate(int success2) {
                    switch (success2) {
                        case 0:
                            // After the success message is closed, the form is bound to a new
                            // empty HashObject, so the next entry starts blank with typeid absent
                            // and is saved as another new record.
                            MessageBox.Show("基本信息添加成功！\n\n要重新登陆才能即时更新基本信息右键显示", delegate() {
                                IHashObject hashObject;
                                hashObject = new HashObject();
                                this.Form.DataSource = hashObject;
                                ((Control)this.Form.fullname).Focus();
                            });
                        break;
                        case -1:
                            UIUtils.CheckError(true, "执行失败");
                        break;
                        case -2:
                            MessageBox.Show("有相同编码的数据存在", delegate() {
                                ((Control)this.Form.fullname).Focus();
                            });
                        break;
                        case -3:
                            MessageBox.Show("有相同名称的数据存在", delegate() {
                                ((Control)this.Form.fullname).Focus();
                            });
                        break;
                        case -4:
                            MessageBox.Show("该记录正在使用", delegate() {
                                ((Control)this.Form.fullname).Focus();
                            });
                        break;
                        case -5:
                            MessageBox.Show("存在相同的记录", delegate() {
                                ((Control)this.Form.fullname).Focus();
                            });
                        break;
                        case -900:
                            UIUtils.CheckError(true, "最多只能本地化八个类型");
                        break;
                    }
                });
                return;
            }
        }
        
        /// <summary>
        /// Wraps a form that already exists. The parameterless constructor instead leaves the form
        /// to the base class, which can obtain it through CreateForm.
        /// </summary>
        public AttributeVEditAction(AttributeVEditForm form) : 
                base(form) {
        }
        public AttributeVEditAction() {
        }
        /// <summary>
        /// Loads the form layout from its gaml resource.
        /// </summary>
        protected override AttributeVEditForm CreateForm() {
            return GamlReader.LoadForm<AttributeVEditForm>("Base/AttributeVEdit.gaml");
        }
    }
}
