/*
 * Drives a contact-entry page. Initialize reads the "managerinput" hash from the page parameters.
 * IniForm turns its linkid into the linkerid field and the ired, flag and edtflag entries, and
 * IniData then either loads an existing record from the service or fills in defaults. The customer
 * box turns its text into a client id in two ways: a lookup when it loses focus, or a selection
 * dialog opened by its button or the Enter key; both write the unitname and clientid controls.
 * DoConfirmClick validates the form, checks for a contact with the same name, builds the save
 * parameters and calls SaveData, then either clears the form for another entry or closes it,
 * depending on ired.
 */
using System;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using CarpaServer.Crm.Proxy;

namespace CarpaClient.Crm
{
    /// <summary>
    /// 联系人新增操作
    /// </summary>
    public class LinkManagerInputAction : PageAction<LinkManagerInputForm, LinkManagerInputServiceProxy>
    {
        /// <summary>
        /// Starts as an empty hash, and DoConfirmClick reads only its clientid entry: a nonzero
        /// value adds a check, before saving, that the id exists in the contact table.
        /// </summary>
        private IHashObject objselectguest = new HashObject();
        /// <summary>
        /// Replaced in Initialize by the page parameter of the same name and then written by
        /// IniForm. Its linkid, edtflag, ired, flag and red entries decide which fields can be
        /// edited, whether a customer is required, and what happens after a save.
        /// </summary>
        private IHashObject managerinput = new HashObject();
        public FrmLinkManager frmLinkManager { get; set; }

        /// <summary>
        /// Set by the Enter handler and cleared by the next button click, so a button click that
        /// follows an Enter press does not open the selection dialog a second time.
        /// </summary>
        private bool isEnter;

        /// <summary>
        /// The last confirmed customer name, taken from the loaded record or the selection dialog;
        /// the lost-focus handler puts it back when typed text finds no match.
        /// </summary>
        private string ClientFullname = "";

        /// <summary>
        /// Id of the contact being edited, or 0 for a new one. A value of 0 makes IniData fill in
        /// defaults and makes the duplicate-name check compare against every row.
        /// </summary>
        private int linkerid;

        #region 构造
        public LinkManagerInputAction(LinkManagerInputForm form)
            : base(form)
        {
        }

        public LinkManagerInputAction()
            : base()
        {
        }
        #endregion

        /// <summary>
        /// Loads the form's controls from the GAML layout at that relative path.
        /// </summary>
        protected override LinkManagerInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<LinkManagerInputForm>("Crm/LinkManagerInput.gaml");
        }

        /// <summary>
        /// 添加事件处理方法
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Must be read before IniForm and IniData, because both work from this hash and from
            // the linkerid that IniForm derives from it.
            managerinput = PageParams.GetValue<IHashObject>("managerinput");

            IniForm();

            IniData();

            // These three customer-box handlers share isEnter and ClientFullname; Enter and the
            // button are coordinated so that one key press opens only one dialog.
            base.Form.unitname.ButtonClick += new EventHandler(DoGuestButtonClick); // 客户按钮点击
            base.Form.unitname.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(DoGuestEnterPress); // 客户回车
            base.Form.unitname.LostFocus += new EventHandler(DoGuestLostFocus); // 客户失去焦点
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void IniForm()
        {
            // A negative linkid means a new contact whose customer cannot be chosen. It is reset
            // to 0, edtflag is set to -1 so DoConfirmClick skips the customer checks, and the
            // customer box is disabled. Example: linkid -1 ends with linkerid 0, ired 0 and flag
            // 0.
            int ilinkid = managerinput.GetValue<int>("linkid", 0);
            if (ilinkid < 0)
            {
                managerinput["linkid"] = 0;
                managerinput["edtflag"] = -1;
                base.Form.unitname.IsEnabled = false;
                ilinkid = 0;
            }
            // ired 0 keeps the form open for another entry after a save and 1 closes it; flag is
            // passed to SaveData unchanged. Example: linkid 25 gives linkerid 25 and ired = flag =
            // 1.
            if (ilinkid == 0)
            {
                managerinput["ired"] = 0;
                managerinput["flag"] = 0;
                linkerid = 0;
            }
            else
            {
                managerinput["ired"] = 1;
                managerinput["flag"] = 1;
                linkerid = ilinkid;
            }
            // red is read without a default, so only an explicit 1 locks the fields and hides the
            // confirm button.
            if (managerinput.GetValue<int>("red") == 1)
            {
                SetReadOnly();
            }
        }

        /// <summary>
        /// 初始化数据集
        /// </summary>
        public void IniData()
        {
            // A new contact gets default values without a service call.
            if (linkerid == 0)
            {
                SetDefaultData();
                return;
            }
            // Asks the service for the stored record of linkerid; these two entries are the whole
            // request.
            IHashObject objparam = new HashObject();
            objparam["flag"] = 3;
            objparam["linkid"] = linkerid;

            IHashObject objresult = Service.GetLinkManagerData(objparam);
            // A null result falls back to the same defaults as a new contact, so the form is never
            // left half filled.
            if (objresult != null)
            {
                // Kept so the lost-focus handler can restore this name if the user later types one
                // that matches nothing.
                ClientFullname = objresult.GetValue<string>("unitname", string.Empty);
                base.Form.name.Text = objresult.GetValue<string>("name", string.Empty);
                base.Form.usercode.Text = objresult.GetValue<string>("usercode", string.Empty);
                base.Form.birthday.Text = objresult.GetValue<string>("birthday", string.Empty);
                base.Form.duty.Text = objresult.GetValue<string>("duty", string.Empty);
                base.Form.sex.Text = objresult.GetValue<string>("sex", string.Empty);
                base.Form.diploma.Text = objresult.GetValue<string>("diploma", string.Empty);
                base.Form.unitname.Text = objresult.GetValue<string>("unitname", string.Empty);
                // clientid defaults to "0", the value the rest of the class treats as no customer
                // selected.
                base.Form.clientid.Text = objresult.GetValue<string>("clientid", "0");
                base.Form.department.Text = objresult.GetValue<string>("departname", string.Empty);
                base.Form.address.Text = objresult.GetValue<string>("address", string.Empty);
                base.Form.postcode.Text = objresult.GetValue<string>("post", string.Empty);
                base.Form.tel.Text = objresult.GetValue<string>("tel", string.Empty);
                base.Form.mophone.Text = objresult.GetValue<string>("mo", string.Empty);
                base.Form.fax.Text = objresult.GetValue<string>("office", string.Empty);
                base.Form.email.Text = objresult.GetValue<string>("email", string.Empty);
                base.Form.comment.Text = objresult.GetValue<string>("comment", string.Empty);
                // createdate is read without a default and shown in the shared date format, the
                // same format used for the default dates.
                base.Form.createtime.Text = objresult.GetValue<DateTime>("createdate").ToString(GlobalInfo.StringDateFormart);
                base.Form.createfullname.Text = objresult.GetValue<string>("fullname", string.Empty);
            }
            else
            {
                SetDefaultData();
            }
        }

        /// <summary>
        /// Clears the input controls, sets clientid to "0" so no customer is selected, fills in the
        /// current user as creator and today as the creation date, and puts focus on the name box.
        /// </summary>
        private void SetDefaultData()
        {
            base.Form.name.Text = "";
            base.Form.usercode.Text = "";
            base.Form.duty.Text = "";
            base.Form.diploma.Text = "";
            base.Form.unitname.Text = "";
            base.Form.department.Text = "";
            base.Form.address.Text = "";
            base.Form.postcode.Text = "";
            base.Form.tel.Text = "";
            base.Form.mophone.Text = "";
            base.Form.fax.Text = "";
            base.Form.email.Text = "";
            base.Form.comment.Text = "";
            // The default birthday is today's date moved back 19 years; DoConfirmClick uses the
            // same rule when the birthday is left empty.
            base.Form.birthday.Text = DateTime.Now.AddYears(-19).ToString(GlobalInfo.StringDateFormart);
            base.Form.clientid.Text = "0";
            base.Form.createfullname.Text = UserInfo.UserName;
            base.Form.createtime.Text = DateTime.Now.ToString(GlobalInfo.StringDateFormart);

            base.Form.name.Focus();
        }

        /// <summary>
        /// Used when red is 1. The text fields become read-only, the comment and birthday controls
        /// are disabled, and hiding ConfirmBtn removes the way to save.
        /// </summary>
        public void SetReadOnly()
        {
            base.Form.name.IsReadOnly = true;
            base.Form.duty.IsReadOnly = true;
            base.Form.sex.IsReadOnly = true;
            base.Form.department.IsReadOnly = true;
            base.Form.unitname.IsReadOnly = true;
            base.Form.tel.IsReadOnly = true;
            base.Form.email.IsReadOnly = true;
            base.Form.fax.IsReadOnly = true;
            base.Form.postcode.IsReadOnly = true;
            base.Form.mophone.IsReadOnly = true;
            base.Form.address.IsReadOnly = true;
            base.Form.diploma.IsReadOnly = true;

            base.Form.comment.IsEnabled = false;
            base.Form.birthday.IsEnabled = false;

            base.Form.ConfirmBtn.IsVisible = false;
        }

        /// <summary>
        /// Validates name, code and sex, in that order, and then the customer, stopping at the
        /// first failure with a message and focus on that field. It then runs the duplicate-name
        /// check and saves, either directly or after the user answers a prompt.
        /// </summary>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            bool boolexist = false;
            if (base.Form.name.Text.Trim() == "")
            {
                GraspMessageBox.Show("姓名不能为空！");
                base.Form.name.Focus();
                return;
            }
            if (base.Form.usercode.Text.Trim() == "")
            {
                GraspMessageBox.Show("编号不能为空！");
                base.Form.usercode.Focus();
                return;
            }
            if (base.Form.sex.Text.Trim() == "")
            {
                GraspMessageBox.Show("性别不能为空！");
                base.Form.sex.Focus();
                return;
            }
            // Customer checks are skipped when edtflag is -1, the case IniForm sets up for a
            // negative linkid. Otherwise an empty name or a clientid of "0" is rejected, and an id
            // the service no longer knows clears both customer controls.
            if (managerinput.GetValue<int>("edtflag") != -1)
            {
                if (base.Form.unitname.Text.Trim() == "" || base.Form.clientid.Text == "0")
                {
                    GraspMessageBox.Show("客户不能为空！");
                    base.Form.unitname.Focus();
                    return;
                }
                if (!Service.CheckClientIsExist(base.Form.clientid.Text))
                {
                    GraspMessageBox.Show("客户不存在，请重新选择！");
                    base.Form.clientid.Text = "0";
                    base.Form.unitname.Text = string.Empty;
                    base.Form.unitname.Focus();
                    return;
                }
            }
            // Checks Crm_LinkManager for a contact with the same name. When editing, the extra
            // condition leaves out the contact's own row, so keeping an unchanged name does not
            // count as a duplicate. Example: linkerid 25 sends " linkid <> 25".
            if (linkerid == 0)
            {
                IHashObject objcheck = new HashObject();
                objcheck["tablename"] = "Crm_LinkManager";
                objcheck["filedname"] = "name";
                objcheck["filedvalue"] = base.Form.name.Text;
                objcheck["othercon"] = "";
                boolexist = Service.CheckBaseExist(objcheck);
            }
            else
            {
                IHashObject objcheck = new HashObject();
                objcheck["tablename"] = "Crm_LinkManager";
                objcheck["filedname"] = "name";
                objcheck["filedvalue"] = base.Form.name.Text;
                objcheck["othercon"] = " linkid <> " + linkerid;

                boolexist = Service.CheckBaseExist(objcheck);
            }

            int li_return = 0;
            IHashObject objparam = new HashObject();
            // An empty birthday gets the same default, 19 years before today, as SetDefaultData.
            if (base.Form.birthday.Text == "")
            {
                objparam["birthday"] = DateTime.Now.AddYears(-19).ToString(GlobalInfo.StringDateFormart);
            }
            else
            {
                objparam["birthday"] = base.Form.birthday.Text.ToString();
            }
            // The parameters are built before any prompt, so the confirmation callback below saves
            // exactly this hash.
            objparam["flag"] = managerinput.GetValue<int>("flag");
            objparam["linkid"] = linkerid;
            objparam["name"] = base.Form.name.Text.Trim();
            objparam["usercode"] = base.Form.usercode.Text.Trim();
            objparam["duty"] = base.Form.duty.Text;
            objparam["diploma"] = base.Form.diploma.Text;
            objparam["guestid"] = base.Form.clientid.Text;
            objparam["tel"] = base.Form.tel.Text;
            objparam["mo"] = base.Form.mophone.Text;

            objparam["loginid"] = UserInfo.UserID;
            objparam["createdate"] = base.Form.createtime.Text;
            objparam["sex"] = base.Form.sex.Text;
            objparam["depmenname"] = base.Form.department.Text;
            objparam["address"] = base.Form.address.Text;
            objparam["post"] = base.Form.postcode.Text;
            objparam["office"] = base.Form.fax.Text;
            objparam["email"] = base.Form.email.Text;
            objparam["comment"] = base.Form.comment.Text;
            objparam["ser"] = "";
            // A duplicate name does not block saving; the user is asked instead. Ask returns at
            // once and the method returns right after it, so the rest of the save runs only inside
            // the callback, once the user answers.
            if (boolexist)
            {
                //已经存在同名，提示
                string[] values = { "是(Y)", "否(N)" };
                MessageBoxAskClosedHandler closed = delegate(int action)
                {
                    // Answer 0, the first button, goes back to the name box so the user can make
                    // the name different; any other answer saves.
                    if (action == 0)
                    {
                        base.Form.name.Focus(true);
                    }
                    else
                    {
                        // Runs only when objselectguest holds a nonzero clientid: the id must
                        // appear in the ClientID column of the contact table, or the save is
                        // refused.
                        if (objselectguest.GetValue<int>("clientid") != 0)
                        {
                            IHashObject objparam1 = new HashObject();
                            objparam1["tablename"] = "Crm_LinkManager";
                            objparam1["filedname"] = "ClientID";
                            objparam1["filedvalue"] = objselectguest.GetValue<string>("clientid");
                            objparam1["othercon"] = "";
                            if (!Service.CheckBaseExist(objparam1))
                            {
                                GraspMessageBox.Show("客户不存在,不能保存！");
                                base.Form.unitname.Focus(true);
                                return;
                            }
                        }
                        // A return of -3 means the contact code is already in use; the form stays
                        // open with focus on the code box.
                        li_return = Service.SaveData(objparam);

                        if (li_return == -3)
                        {
                            GraspMessageBox.Show("联系人编号相同，请修改后，再保存");
                            base.Form.usercode.Focus(true);
                            return;
                        }

                        //判定是否继续新增
                        if (managerinput.GetValue<int>("ired") == 0)
                        {
                            // Setting linkerid back to 0 before IniData clears the form and makes
                            // the next save create a new contact instead of updating this one.
                            linkerid = 0;
                            IniData();
                            base.Form.name.Focus(true);
                        }
                        else
                        {
                            base.Form.Close();
                        }
                    }
                };
                GraspMessageBox.Ask("已经存在相同姓名，是否要区别!", values, true, closed);
                return;
            }
            else
            {
                // The same steps as the callback above, run directly when no contact has the same
                // name.
                if (objselectguest.GetValue<int>("clientid") != 0)
                {
                    IHashObject objparam1 = new HashObject();
                    objparam1["tablename"] = "Crm_LinkManager";
                    objparam1["filedname"] = "ClientID";
                    objparam1["filedvalue"] = objselectguest.GetValue<string>("clientid");
                    objparam1["othercon"] = "";
                    if (!Service.CheckBaseExist(objparam1))
                    {
                        GraspMessageBox.Show("客户不存在,不能保存！");
                        base.Form.unitname.Focus(true);
                        return;
                    }
                }

                // The same -3 result means the contact code is already in use.
                li_return = Service.SaveData(objparam);
                if (li_return == -3)
                {
                    GraspMessageBox.Show("联系人编号相同，请修改后，再保存");
                    base.Form.usercode.Focus(true);
                    return;
                }

                //判定是否继续新增
                if (managerinput.GetValue<int>("ired") == 0)
                {
                    // Continuing entry resets linkerid so the next save inserts a new contact.
                    linkerid = 0;
                    IniData();
                    base.Form.name.Focus(true);
                }
                else
                {
                    base.Form.Close();
                }
            }
        }

        /// <summary>
        /// Opens the customer selection page in single-select mode, filtered in advance by
        /// szsearch. On its Ok event, the fullname and clientid of the first selected row are
        /// copied into the customer controls and into ClientFullname.
        /// </summary>
        private void DoSelect(string szsearch = "")
        {
            CrmSelectAction action = new CrmSelectAction();
            IHashObject pageParams = new HashObject();
            pageParams["FCrmType"] = "btnCrmGuest";
            pageParams["FMultiSel"] = 0;
            pageParams["ncrmtype"] = 0;
            // credit is sent empty when the limit check passes or the user id is "00000", and
            // carries the current user id otherwise.
            pageParams["credit"] = (LimitUtils.Limit(411, CarpaServer.Common.Proxy.OperatorLimit.DoubleCtrl, 0) || UserInfo.UserID == "00000") ? "" : UserInfo.UserID;
            pageParams["szsearch"] = szsearch;
            action.PageParams = pageParams;

            action.ExecuteModal();
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // Only the first row is used; a null or empty list leaves the customer controls as
                // they were.
                if (action.dataList != null && action.dataList.Count > 0)
                {
                    IHashObject dataRow = action.dataList[0];
                    base.Form.unitname.Text = action.dataList[0].GetValue<string>("fullname", string.Empty);
                    base.Form.clientid.Text = dataRow.GetValue<string>("clientid", "0");
                    ClientFullname = base.Form.unitname.Text;
                }
            });
        }

        /// <summary>
        /// Resolves typed customer text. Empty text resets clientid to "0"; otherwise GetGuest
        /// runs, and its callback either accepts the match or reverts to the previous customer.
        /// </summary>
        internal void DoGuestLostFocus(object sender, EventArgs e)
        {
            string strguest = base.Form.unitname.Text.Trim();
            // Captured before the lookup so the callback can restore the id that was in place when
            // focus left.
            var strclientid = base.Form.clientid.Text;
            if (string.IsNullOrEmpty(strguest))
            {
                base.Form.clientid.Text = "0";
                return;
            }
            Service.GetGuest(strguest, delegate(IHashObject result)
            {
                // A result counts as a match only when it has a nonempty fullname, and the box
                // then shows that stored name instead of the typed text.
                if (result != null && !string.IsNullOrEmpty(result.GetValue<string>("fullname", string.Empty)))
                {
                    base.Form.clientid.Text = result.GetValue<string>("clientid", "0");
                    base.Form.unitname.Text = result.GetValue<string>("fullname", string.Empty);
                }
                else
                {
                    // With no match, the last confirmed name and the earlier id are restored, and
                    // the name is blanked if that id was "0", so no customer name is kept without
                    // a selected client.
                    base.Form.unitname.Text = ClientFullname;
                    base.Form.clientid.Text = strclientid;
                    if (strclientid == "0")
                    {
                        base.Form.unitname.Text = string.Empty;
                    }
                }
            });
        }

        /// <summary>
        /// Ignores one click right after an Enter press, which has already opened the dialog, and
        /// clears the flag so the next click works normally.
        /// </summary>
        internal void DoGuestButtonClick(object sender, EventArgs e)
        {
            if (isEnter)
            {
                isEnter = false;
                return;
            }
            DoSelect();
        }

        /// <summary>
        /// Opens the selection dialog with the typed text as its search, then moves focus to the
        /// department box; isEnter lets the button handler ignore the click that follows.
        /// </summary>
        internal void DoGuestEnterPress(object sender, EventArgs e)
        {
            isEnter = true;
            string szsearch = base.Form.unitname.Text.Trim();
            DoSelect(szsearch);

            base.Form.department.Focus(true);
        }
    }
}
