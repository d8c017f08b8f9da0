/*
 * Runs a CRM client entry page: it loads an existing client into the form or clears it for a new
 * one, checks the input, saves the client and its linked contacts through the service proxy, and
 * can also move the client into unit base data. Initialize reads the page parameters, wires the
 * controls, then fills the form. GClientID starts from the "clientid" parameter and, for a new
 * client, is replaced by the id returned on first save; it decides between create and edit
 * throughout. Contact edits stay local in MainGrid and in GDelLinkID until SaveLink sends them
 * after the client row is saved. After a save, the "ired" value decides whether the form is reset
 * for another entry or closed.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using System.Windows;

using System.Windows.Threading;

using System.Windows.Controls;



using Carpa;

using Carpa.Collections;


using Galbenia.Windows.Common;

using Galbenia.Windows.Controls;

using Galbenia.Windows.Gaml;



using Carpa.Net;



using GraspControls;



using CarpaClient;

using CarpaClient.Common;



using CarpaServer.Common.Proxy;


using CarpaClient.Tc;

using CarpaClient.Common;

using CarpaClient.Report;

using CarpaServer.Crm.Proxy;







namespace CarpaClient.Crm

{

    /// <summary>
    /// Page action binding GuestInputForm to GuestInputServiceProxy; the inherited Form and Service
    /// members are what every handler below works through.
    /// </summary>
    public class GuestInputAction:PageAction<GuestInputForm,GuestInputServiceProxy>

    {

        public GuestInputAction(GuestInputForm form) : base(form) { }

        public GuestInputAction(){}

        

        /// <summary>
        /// Page-parameter bag: Initialize replaces this empty instance with the "managerinput"
        /// parameter, which supplies "clientid" and "red", and IniForm then writes "ired", "flag"
        /// and "bok" into it.
        /// </summary>
        Carpa.Collections.IHashObject objGuestInput = new Carpa.Collections.HashObject();

        

        protected override GuestInputForm CreateForm()

        {

            // Builds the form from the Crm/GuestInput.gaml layout rather than constructing
            // controls in code.
            return GamlReader.LoadForm<GuestInputForm>("Crm/GuestInput.gaml");

        }



        /// <summary>
        /// Comma-terminated list of contact link ids removed from the grid, for example "3,7,"; it
        /// is sent to DeleteLinkManager only when the client is saved.
        /// </summary>
        string GDelLinkID = "";



        /// <summary>
        /// Zero means a new client; any other value is the id of the client being edited and is
        /// used as the key for loading, duplicate checks and saving contacts.
        /// </summary>
        int GClientID;



        /// <summary>
        /// Set to 1 only while DoBaseInfo runs its save, so DoSaveClient returns before resetting
        /// or closing the form; it is set back to 0 right after that save.
        /// </summary>
        int lBase;



        /// <summary>
        /// Last client type name loaded or picked from the selector; DoClientTypeLostFocus restores
        /// it when typed text matches no type.
        /// </summary>
        string ClientTypeName = "";



        /// <summary>
        /// The order matters: IniForm sets GClientID from the parameters, and IniData reads
        /// GClientID to choose between loading a record and showing defaults.
        /// </summary>
        public override void Initialize()

        {

            base.Initialize();

            objGuestInput = (Carpa.Collections.IHashObject)(PageParams.GetValue<Carpa.Collections.IHashObject>("managerinput"));

            InitControl();

            IniForm();

            IniData();

        }



        private void InitControl()

        {

            // Looks up the area editor by its control name and gives it the selector mode named by
            // its own TypeName and ModeName.
            GraspXWSelectorEdit Area = Form.FindControl<GraspXWSelectorEdit>("Area");

            Area.Mode = GraspSelectorManager.FindSelector(Area.TypeName, Area.ModeName);

            // Removes the AreaUseFlag unit from that mode's units, so that unit no longer takes
            // part when an area is chosen here.
            Area.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.AreaUseFlag);

        }



        public void IniForm()

        {

            // A missing "clientid" reads as 0, which puts the page in create mode.
            GClientID = objGuestInput.GetValue<int>("clientid", 0);

            if (GClientID == 0)

            {

                // "ired" and "flag" are both 0 for a new client and 1 for an existing one; "flag"
                // is passed to SaveData as the save mode and "ired" is read after saving.
                objGuestInput["ired"] = 0;

                objGuestInput["flag"] = 0;

                GClientID = 0;

                // A new client has no contacts yet, so Delete starts disabled;
                // DoGridBeforeDataBind turns it on once the grid has rows.
                Form.DelBtn.IsEnabled = false;

            }

            else

            {

                objGuestInput["ired"] = 1;

                objGuestInput["flag"] = 1;

            }

            objGuestInput["bok"] = false;

            // A "red" parameter of 1 opens the page read-only; it locks the fields and hides the
            // editing buttons.
            if (objGuestInput.GetValue<int>("red") == 1)

            {

                SetReadOnly();

            }

            // The base-info button is shown only when permission 352 grants write access, whether
            // or not the page is read-only.
            if (LimitUtils.Limit(352, OperatorLimit.Write))

            {

                Form.BaseInfoBtn.IsVisible = true;

            }

            else

            {

                Form.BaseInfoBtn.IsVisible = false;

            }

            // Handlers are attached here rather than in the layout, so IniForm must run only once
            // per form or each handler would be attached again.
            Form.MainGrid.BeforeDataBind += new EventHandler(DoGridBeforeDataBind);

            Form.ClientType.LostFocus += new EventHandler(DoClientTypeLostFocus);

            Form.ClientType.EnterPress += new EventHandler<EnterPressEventArgs>(DoClientTypeEnterPress);

            Form.ClientType.ButtonClick += new EventHandler(DoClientTypeClick);

            Form.Fullname.LostFocus += new EventHandler(DoLostFocus);

            Form.PrintReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(DoPrintReportGetMasterData);

        }



        /// <summary>
        /// Supplies the print report with a "linkname" master field made of all non-empty contact
        /// names in the grid joined by "/".
        /// </summary>
        void DoPrintReportGetMasterData(object sender, ReportGetMasterDataEventArgs e)

        {

            e.AddMasterField("联系人", "linkname", true);

            // The report may pass no data object, so one is created before the field is written.
            e.Data = e.Data ?? new HashObject();

            IList linkList = Form.MainGrid.SaveData();

            string strlinkname = "";

            foreach (IHashObject item in linkList)

            {

                if (item != null && !CustomString.Empty(item.GetValue<string>("name", string.Empty)))

                {

                    // Each name is followed by "/", for example A and B give "A/B/", and the
                    // trailing slash is cut below to give "A/B".
                    strlinkname += item.GetValue<string>("name", string.Empty) + "/";

                }

            }

            // With no named contacts the string stays empty and Substring is skipped, since
            // trimming an empty string would fail.
            if (!CustomString.Empty(strlinkname))

            {

                strlinkname = strlinkname.Substring(0, strlinkname.Length - 1);

            }

            e.Data["linkname"] = strlinkname;

        }



        public void IniData()

        {

            if (GClientID == 0)

            {

                SetDefaultData();

            }

            else

            {

                // Mode 3 asks GetGuestData for a single client's record by id.
                Carpa.Collections.IHashObject objparam = new Carpa.Collections.HashObject();

                objparam["flag"] = 3;

                objparam["clientid"] = GClientID;

                Carpa.Collections.IHashObject data = Service.GetGuestData(objparam);

                #region 客户信息

                // If the service finds no record for the id, the form falls back to new-client
                // defaults even though GClientID stays non-zero.
                if (data != null)

                {

                    // Remembered so a failed type lookup on lost focus can bring back this name.
                    ClientTypeName = data.GetValue<string>("typename", string.Empty);

                    Form.Fullname.Text = data.GetValue<string>("fullname", string.Empty);

                    Form.Namepy.Text = data.GetValue<string>("namepy", string.Empty);

                    Form.Usercode.Text = data.GetValue<string>("usercode", string.Empty);

                    Form.TradeType.Text = data.GetValue<string>("tradetype", string.Empty);

                    Form.Address.Text = data.GetValue<string>("address", string.Empty);

                    Form.Telphone.Text = data.GetValue<string>("telphone", string.Empty);

                    Form.Post.Text = data.GetValue<string>("post", string.Empty);

                    Form.Fax.Text = data.GetValue<string>("fax", string.Empty);

                    Form.Bakphone.Text = data.GetValue<string>("bakphone", string.Empty);

                    Form.LegalPerson.Text = data.GetValue<string>("legalperson", string.Empty);

                    Form.HomePage.Text = data.GetValue<string>("homepage", string.Empty);

                    Form.Email.Text = data.GetValue<string>("email", string.Empty);

                    Form.Bank.Text = data.GetValue<string>("bank", string.Empty);

                    Form.TaxAccounts.Text = data.GetValue<string>("taxaccounts", string.Empty);

                    Form.BankAccounts.Text = data.GetValue<string>("bankaccounts", string.Empty);

                    Form.ClientType.Text = data.GetValue<string>("typename", string.Empty);

                    // A missing type id becomes "0", the value the validation code treats as no
                    // client type.
                    Form.ClientTypeID.Text = data.GetValue<string>("clienttypeid", "0");

                    Form.Comment.Text = data.GetValue<string>("memo", string.Empty);

                    Form.CreateFullname.Text = data.GetValue<string>("createname", string.Empty);

                    Form.CreateTime.Text = data.GetValue<string>("createdate", string.Empty);

                    // Contacts are loaded as a separate call keyed by the client id.
                    Form.MainGrid.DataSource = Service.GetLinkManager(GClientID);

                    // A missing area id falls back to "00000" before the area selector's display
                    // name is set.
                    ReportCommon.SetSelectorEditName(Form.Area, data.GetValue<string>("areaid", "00000"), "r");

                }

                else

                {

                    SetDefaultData();

                }

                #endregion

            }

        }



        private void SetDefaultData()

        {

            Form.Fullname.Text = "";

            Form.Namepy.Text = "";

            Form.Usercode.Text = "";

            Form.TradeType.Text = "";

            Form.Address.Text = "";

            Form.Telphone.Text = "";

            Form.Post.Text = "";

            Form.Fax.Text = "";

            Form.Bakphone.Text = "";

            Form.LegalPerson.Text = "";

            Form.HomePage.Text = "";

            Form.Email.Text = "";

            Form.Bank.Text = "";

            Form.TaxAccounts.Text = "";

            Form.BankAccounts.Text = "";

            Form.Area.Text = "";

            Form.Comment.Text = "";

            Form.ClientType.Text = "";

            Form.ClientTypeID.Text = "0";

            // A new record shows the current user as creator and today's date as yyyy-MM-dd;
            // SaveInputData sends this date text back as the creation date.
            Form.CreateFullname.Text = UserInfo.UserName;

            Form.CreateTime.Text = System.DateTime.Now.ToString("yyyy-MM-dd");

            Form.MainGrid.DataSource = null;

            Form.DelBtn.IsEnabled = false;

        }

        /// <summary>
        /// Locks every editable field and hides Confirm, Delete and Add, so nothing on the page can
        /// save or change contacts.
        /// </summary>
        public void SetReadOnly()

        {

            Form.Fullname.IsReadOnly = true;

            Form.Namepy.IsReadOnly = true;

            Form.Usercode.IsReadOnly = true;

            Form.TradeType.IsReadOnly = true;

            Form.Address.IsReadOnly = true;

            Form.Telphone.IsReadOnly = true;

            Form.Post.IsReadOnly = true;

            Form.Fax.IsReadOnly = true;

            Form.Bakphone.IsReadOnly = true;

            Form.LegalPerson.IsReadOnly = true;

            Form.HomePage.IsReadOnly = true;

            Form.Email.IsReadOnly = true;

            Form.Bank.IsReadOnly = true;

            Form.TaxAccounts.IsReadOnly = true;

            Form.BankAccounts.IsReadOnly = true;

            Form.Area.IsReadOnly = true;

            Form.ClientType.IsReadOnly = true;

            Form.Comment.IsReadOnly = true;

            Form.ConfirmBtn.IsVisible = false;

            Form.DelBtn.IsVisible = false;

            Form.AddBtn.IsVisible = false;

        }



        /// <summary>
        /// Keeps Delete in step with the grid: it is enabled only when the grid holds at least one
        /// row before a data bind.
        /// </summary>
        internal void DoGridBeforeDataBind(object sender, EventArgs e)

        {

            IList linkList = Form.MainGrid.SaveData();

            if (linkList.Count > 0)

            {

                Form.DelBtn.IsEnabled = true;

            }

            else

            {

                Form.DelBtn.IsEnabled = false;

            }

        }



        #region 基本信息操作

        /// <summary>
        /// When CheckBTypeExist reports no unit base data, the client is moved under the root class
        /// "00000" directly; otherwise the user first picks a unit class.
        /// </summary>
        internal void DoBaseInfoClick(object sender, EventArgs e)

        {

            //判断单位基础是否存在有数据

            if (!Service.CheckBTypeExist())

            {

                DoBaseInfo("00000");

            }

            else

            {

                {

                    TcBasePageAction action = new TcBasePageAction();

                    GraspXWSelectorEdit selector = new GraspXWSelectorEdit();

                    selector.TypeName = "btype";

                    selector.ModeName = "bclasstype";

                    // The class selector page reads its selector setup from the form's Tag and its
                    // base type "b" from the page parameters.
                    action.Form.Tag = selector;

                    action.PageParams["basetype"] = "b";

                    action.ExecuteModal();

                    action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)

                    {

                        // Only the first returned row is used; its "btypeid" becomes the target
                        // class.
                        IHashObjectList _RetData = ((TcBasePageAction)action.Form.Action).ReturnRowDataList;

                        string typeid = _RetData[0].GetValue<string>("btypeid").ToString();

                        // DoBaseInfo is queued on the selector form's dispatcher instead of being
                        // run inside the Ok handler.
                        action.Form.Dispatcher.BeginInvoke(delegate()

                        {

                            DoBaseInfo(typeid);

                        }

                        );

                    }

                    ;

                }



            }



        }

        /// <summary>
        /// Saves the client first, then checks add rights for the parent class and calls SaveData
        /// in mode 5 to copy the client into unit base data under typeid.
        /// </summary>
        private void DoBaseInfo(string typeid)

        {

            // Stops DoSaveClient from resetting or closing the form, because this method still
            // needs GClientID and the form after that save.
            lBase = 1;

            CheckInputData();

            bool result = CheckBaseExist();

            // The save parameters are taken before any prompt, so the callback saves the values
            // the form held at that moment.
            Carpa.Collections.IHashObject obj = SaveInputData();

            if (result)

            {

                GraspMessageBox.Ask("已经存在相同单位全名，是否要区别！", new string[] { "是(Y)", "否(N)" }, true,

                    delegate(int action)

                    {

                        // Button 0 keeps the user editing the full name; any other answer saves
                        // despite the duplicate name.
                        if (action == 0)

                        {

                            Form.Fullname.Focus(true);

                        }

                        else

                        {

                            DoSaveClient(obj);

                            lBase = 0;

                            string parid = "";

                            // A five-character class id is treated as top level, so its parent is
                            // "00000".
                            if (typeid.Length == 5)

                            {

                                parid = "00000";

                            }

                            else

                            {

                                // Longer ids give the five characters starting at index 1, for
                                // example a ten-character id gives characters 1 to 5.
                                parid = typeid.Substring(1, typeid.Length - 5);

                            }

                            Service.CheckAddRight("B", parid,

                           delegate(bool result1)

                           {

                               // A false answer from CheckAddRight is reported through CheckError
                               // with a "no rights to add in this class" message.
                               UIUtils.CheckError(!result1, "不具有该类的所有权限，不能新增！");

                               Carpa.Collections.IHashObject objparam = new Carpa.Collections.HashObject();

                               objparam["flag"] = 5;

                               objparam["clientid"] = GClientID;

                               objparam["usercode"] = typeid;

                               int result2 = Service.SaveData(objparam);

                               // In mode 5, -1 means a duplicate unit code and -2 means the chosen
                               // unit was deleted or disabled; DoSaveClient reads -2 differently.
                               if (result2 == -1)

                               {

                                   GraspMessageBox.Show("单位编号相同，请修改后，再保存");

                                   Form.Usercode.Focus(true);

                               }

                               else if (result2 == -2)

                               {

                                   GraspMessageBox.Show("所选单位信息已经被删除或停用，请重新选择后再保存");

                                   Form.Usercode.Focus(true);

                               }

                               else

                               {

                                   //添加单位基本信息后的刷新

                                   GraspMessageBox.Show("客户信息已转入到单位基本信息中", "提示", true, delegate()

                                   {

                                       // Same follow-up as after a plain save: a page opened for a
                                       // new client is cleared for the next entry, an edit page is
                                       // closed.
                                       if (objGuestInput.GetValue<int>("ired") == 0)

                                       {

                                           GClientID = 0;

                                           IniData();

                                           //删除掉联系人

                                           Form.MainGrid.Clear();

                                           Form.Fullname.Focus(true);

                                       }

                                       else

                                       {

                                           Form.Close();

                                       }

                                   });



                               }



                           });



                        }

                    });



            }

            else

            {

                // Same steps as the duplicate-accepted branch above, without asking first.
                DoSaveClient(obj);

                lBase = 0;

                string parid = "";

                if (typeid.Length == 5)

                {

                    parid = "00000";

                }

                else

                {

                    parid = typeid.Substring(1, typeid.Length - 5);

                }

            Service.CheckAddRight("B", parid,

                           delegate(bool result1)

                           {

                               UIUtils.CheckError(!result1, "不具有该类的所有权限，不能新增！");

                               Carpa.Collections.IHashObject objparam = new Carpa.Collections.HashObject();

                               objparam["flag"] = 5;

                               objparam["clientid"] = GClientID;

                               objparam["usercode"] = typeid;

                               int result2 =  Service.SaveData(objparam);

                               if (result2 == -1)

                               {

                                   GraspMessageBox.Show("单位编号相同，请修改后，再保存");

                                   Form.Usercode.Focus(true);

                               }

                               else if (result2 == -2)

                               {

                                   GraspMessageBox.Show("所选单位信息已经被删除或停用，请重新选择后再保存");

                                   Form.Usercode.Focus(true);

                               }

                               else

                               {

                                   //添加单位基本信息后的刷新

                                   GraspMessageBox.Show("客户信息已转入到单位基本信息中", "提示", true, delegate()

                                   {

                                       if (objGuestInput.GetValue<int>("ired") == 0)

                                       {

                                           GClientID = 0;

                                           IniData();

                                           //删除掉联系人

                                           Form.MainGrid.Clear();

                                           Form.Fullname.Focus(true);

                                       }

                                       else

                                       {

                                           Form.Close();

                                       }

                                   });

                               }



                           });

            }

        }

        #endregion





        #region 确定

        /// <summary>
        /// Confirm path: checks the required fields, checks for another client with the same full
        /// name, and asks before saving a duplicate.
        /// </summary>
        internal void DoConfirmClick(object sender, EventArgs e)

        {

            bool result = false;

            CheckInputData();

            result = CheckBaseExist();

            Carpa.Collections.IHashObject objparam = SaveInputData();

            if (result)

            {

                GraspMessageBox.Ask("已经存在相同单位全名，是否要区别！", new string[] { "是(Y)", "否(N)" }, true,

                    delegate(int action)

                    {

                        if (action == 0)

                        {

                            Form.Fullname.Focus(true);

                        }

                        else

                        {

                            DoSaveClient(objparam);

                        }

                    });

            }

            else

            {

                DoSaveClient(objparam);

            }

        }



        /// <summary>
        /// Packs the form into SaveData's parameter set; full name and unit code are trimmed, the
        /// other text fields are sent as typed.
        /// </summary>
        private Carpa.Collections.IHashObject SaveInputData()

        {

            Carpa.Collections.IHashObject objparam = new Carpa.Collections.HashObject();

            // The save mode comes from the "flag" value IniForm set, 0 for create and 1 for edit,
            // even after a create has given GClientID an id.
            objparam["flag"] = objGuestInput.GetValue<int>("flag");

            objparam["clientid"] = GClientID;

            objparam["fullname"] = Form.Fullname.Text.Trim();

            objparam["usercode"] = Form.Usercode.Text.Trim();

            objparam["namepy"] = Form.Namepy.Text;

            // The area is sent as the selector's value, not its display text.
            objparam["areaid"] = Form.Area.Value;

            objparam["clienttypeid"] = Form.ClientTypeID.Text;

            objparam["tradetype"] = Form.TradeType.Text;

            objparam["address"] = Form.Address.Text;

            objparam["telphone"] = Form.Telphone.Text;

            objparam["fax"] = Form.Fax.Text;

            objparam["bakphone"] = Form.Bakphone.Text;

            objparam["createid"] = UserInfo.UserID;

            objparam["createdate"] = Form.CreateTime.Text;

            objparam["post"] = Form.Post.Text;

            objparam["legalperson"] = Form.LegalPerson.Text;

            objparam["homepage"] = Form.HomePage.Text;

            objparam["email"] = Form.Email.Text;

            objparam["bank"] = Form.Bank.Text;

            objparam["bankaccounts"] = Form.BankAccounts.Text;

            objparam["taxaccounts"] = Form.TaxAccounts.Text;

            objparam["comment"] = Form.Comment.Text;

            objparam["ser"] = "";

            return objparam;

        }



        /// <summary>
        /// Checks that the chosen client type and area exist, saves the client row, saves its
        /// contacts, then resets or closes the form unless lBase is set.
        /// </summary>
        private void DoSaveClient(Carpa.Collections.IHashObject objparam)

        {

            int id = 0;

            //判断客户类别是否存在

            if (Form.ClientTypeID.Text != "0")

            {

                Carpa.Collections.IHashObject objClientType = new Carpa.Collections.HashObject();

                objClientType["tablename"] = "Crm_Clienttype";

                objClientType["filedname"] = "ClientTypeID";

                objClientType["filedvalue"] = Form.ClientTypeID.Text;

                objClientType["othercon"] = "";

                // A non-zero type id is looked up in Crm_Clienttype; an id the table does not hold
                // is reported through CheckError.
                if (!Service.CheckBaseExist(objClientType))

                {

                    Form.ClientType.Focus(true);

                    UIUtils.CheckError(true, "客户类别不存在,不能存盘！");

                }

            }
            //判断地区是否存在
            if (!CustomString.Empty(Form.Area.Text.Trim()))

            {

                Carpa.Collections.IHashObject objClientType = new Carpa.Collections.HashObject();

                objClientType["tablename"] = "areatype";

                objClientType["filedname"] = "rtypeid";

                objClientType["filedvalue"] = Form.Area.Value;

                // The area must be one that is not deleted and whose rsonnum is 0.
                objClientType["othercon"] = "  deleted = 0  and rsonnum = 0 ";

                if (!Service.CheckBaseExist(objClientType))

                {

                    Form.Area.Focus(true);

                    UIUtils.CheckError(true, "地区不存在或者被分类,不能存盘！");

                }

            }

            // SaveData returns the client id, or -2 when the unit code is already in use.
            id = Service.SaveData(objparam);

            if (id == -2)

            {

                //-2主要指编码已经存在

                Form.Usercode.Focus(true);

                UIUtils.CheckError(id == -2, "单位编号相同，请修改后，再保存");

            }

            if (GClientID == 0)

            {

                // A new client takes the id from the save, so SaveLink attaches contacts to it; an
                // existing client keeps its id.
                GClientID = id;

            }

            // Contacts are saved only after the client row, because they are keyed by GClientID.
            SaveLink();



            if (lBase == 1)

                return;



            // Only the lBase case skips this step; otherwise "ired" 0 clears the form for the next
            // client and any other value closes the page.
            if (objGuestInput.GetValue<int>("ired") == 0)

            {

                GClientID = 0;

                IniData();

                Form.Fullname.Focus(true);

            }

            else

            {

                Form.Close();

            }

        }

        #endregion





        #region ×删除

        /// <summary>
        /// Removes the selected contact from the grid only; the server delete waits for the next
        /// save through GDelLinkID.
        /// </summary>
        internal void DoDelClick(object sender, EventArgs e)

        {

            IHashObject row = Form.MainGrid.SelectedRowData;

            if (row == null)

                return;

            GraspMessageBox.Confirm("是否删除该联系人信息？",

                delegate(bool ok)

                {

                    if (!ok)

                        return;

                    //编辑状态，点删除删除grid数据中的id

                    GDelLinkID += row.GetValue<int>("linkid") + ",";

                    //删除本地的linkman

                    Form.MainGrid.DeleteSelectedRow();

                    // Delete stays enabled only while rows remain.
                    IList _RetDataList = Form.MainGrid.SaveData();

                    if (_RetDataList.Count > 0)

                    {

                        Form.DelBtn.IsEnabled = true;

                    }

                    else

                    {

                        Form.DelBtn.IsEnabled = false;

                    }

                });

        }

        #endregion



        /// <summary>
        /// Opens a multi-select contact picker and appends the chosen contacts to the grid,
        /// skipping any whose link id is already there.
        /// </summary>
        internal void DoAddClick(object sender, EventArgs e)

        {

            //已有的联系人，如果单位名称相同联系人编码相同的数据不能再次添加

            IList _RetDataList = Form.MainGrid.SaveData();

            // Snapshot of link ids taken before the picker opens; rows appended in the loop below
            // are not added to it.
            System.Collections.ArrayList linkidList = new System.Collections.ArrayList();

            foreach (IHashObject item in _RetDataList)

            {

                if (item != null)

                {

                    linkidList.Add(item.GetValue<int>("linkid"));

                }

            }

            var action = new CrmSelectAction();

            var pageParams = new HashObject();

            pageParams["FCrmType"] = "btnCrmLinkMan";

            pageParams["FMultiSel"] = 1;

            pageParams["ncrmtype"] = 1;                   // 联系人

            // The picker is not limited by user when permission 412 grants full access or the user
            // id is "00000"; otherwise it is limited to the current user id.
            pageParams["credit"] = (LimitUtils.Limit(412, OperatorLimit.All) || UserInfo.UserID == "00000") ? "" : UserInfo.UserID;



            action.PageParams = pageParams;

            action.ExecuteModal();



            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)

            {

                //如果不为空，则返回选中的联系人数据

                if (action.dataList != null && action.dataList.Count > 0)

                {

                    HashObject parm;

                    foreach (var item in action.dataList)

                    {

                        parm = new HashObject();

                        // Grid rows use the picker's "id" as "usercode" and keep "name" and
                        // "linkid"; SaveLink and the report read "linkid" and "name" back.
                        parm["usercode"] = item.GetValue<string>("id");



                        parm["name"] = item.GetValue<string>("name");

                        parm["linkid"] = item.GetValue<string>("linkid");

                        if (!linkidList.Contains(item.GetValue<int>("linkid")))

                        {

                            Form.MainGrid.AppendRowData(parm);

                        }

                    }

                    if (Form.MainGrid.RowCount >= 1)

                    {

                        Form.DelBtn.IsEnabled = true;

                    }

                    else

                    {

                        Form.DelBtn.IsEnabled = false;

                    }
                }
                // Focus goes to the comment field whether or not anything was chosen.
                Form.Comment.Focus(true);

            }

            ;

            }



        #region 单位类别操作

        /// <summary>
        /// Turns the typed type name into an id: empty text sets the id to "0"; otherwise the
        /// service lookup either fills both fields or puts back the previous values.
        /// </summary>
        internal void DoClientTypeLostFocus(object sender, EventArgs e)

        {

            string strtmp = Form.ClientType.Text.Trim();

            // The current id is captured before the asynchronous lookup so the callback can
            // restore it.
            String typeid = Form.ClientTypeID.Text;

            //输入为null时，客户类别置为"0"

            if (string.IsNullOrEmpty(strtmp))

            {

                Form.ClientTypeID.Text = "0";

                return;

            }



            Service.GetClientType(strtmp,

                delegate(Carpa.Collections.IHashObject result)

                {

                    if (result != null && !string.IsNullOrEmpty(result.GetValue<string>("typename", string.Empty)))

                    {

                        Form.ClientTypeID.Text = result.GetValue<string>("clienttypeid", "0");

                        Form.ClientType.Text = result.GetValue<string>("typename", string.Empty);

                    }

                    else

                    {

                        // No match: the last known name and the earlier id come back, and a
                        // previous id of "0" clears the text so no name stands without an id.
                        Form.ClientType.Text = ClientTypeName;

                        Form.ClientTypeID.Text = typeid;

                        if (typeid == "0")

                        {

                            Form.ClientType.Text = string.Empty;

                        }

                    }

                });

        }

        internal void DoClientTypeEnterPress(object sender, EventArgs e)

        {
            // Marks that the selector was opened by Enter; DoClientTypeClick uses it to ignore the
            // next button click once.
            isEnter = true;
            string szsearch = Form.ClientType.Text.Trim();

            DoSelectClientType(szsearch);

            // Focus moves on to the area field after the selector is opened.
            Form.Area.Focus(true);

        }



        internal void DoClientTypeClick(object sender, EventArgs e)

        {
            // The first button click after an Enter press only clears the flag and does not open a
            // second selector.
            if (isEnter)

            {
                isEnter = false;
                return;
            }

            DoSelectClientType("");

        }

        bool isEnter = false;

        /// <summary>
        /// Opens a single-select client type picker, pre-filtered by szsearch, and on Ok copies the
        /// chosen type's name and id into the form.
        /// </summary>
        void DoSelectClientType(string szsearch = "")

        {

            var action = new CrmSelectAction();

            var pageParams = new HashObject();

            pageParams["FCrmType"] = "btnCrmGuestType"; // 客户类别

            pageParams["FMultiSel"] = 0;                // 单选

            pageParams["ncrmtype"] = 2;                 // 客户类别

            // Only user id "00000" gets an empty credit value; every other user sends their own
            // id.
            pageParams["credit"] = UserInfo.UserID == "00000" ? "" : UserInfo.UserID;

            pageParams["szsearch"] = szsearch;



            action.PageParams = pageParams;

            action.ExecuteModal();

            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)

            {

                //如果不为空，则返回选中的客户类别数据

                if (action.dataList != null && action.dataList.Count > 0)

                {

                    IHashObject objHash = action.dataList[0];

                    Form.ClientType.Text = action.dataList[0].GetValue<string>("typename");

                    // The chosen name becomes the fallback that DoClientTypeLostFocus restores.
                    ClientTypeName = Form.ClientType.Text;

                    Form.ClientTypeID.Text = objHash.GetValue<string>("clienttypeid", "0");

                }

            }

            ;

        }



        #endregion



        #region 名字操作

        internal void DoLostFocus(object sender, EventArgs e)

        {

            // The pinyin code field is always regenerated from the full name when the name loses
            // focus, overwriting any manual entry.
            Form.Namepy.Text = GetBasicInformation.GetPinyinCode(Form.Fullname.Text);

        }

        #endregion



        #region 其他

        /// <summary>
        /// Sends pending contact deletes first, then sends every link id now in the grid, so rows
        /// removed and added back before saving end up linked.
        /// </summary>
        private void SaveLink()

        {

            //先删除

            if (!CustomString.Empty(GDelLinkID))

            {

                Service.DeleteLinkManager(GDelLinkID);

            }



            //再添加

            IList linkList = Form.MainGrid.SaveData();

            if (linkList != null && linkList.Count > 0)

            {

                string linkid = "";

                foreach (IHashObject row in linkList)

                {

                    // Ids are built with a leading comma, for example rows 12 and 15 give
                    // ",12,15".
                    linkid += ("," + row.GetValue<string>("linkid"));

                }

                Carpa.Collections.IHashObject objparam = new Carpa.Collections.HashObject();

                // The id list goes in the "name" key and the client id in the "linkid" key, with
                // mode 5.
                objparam["flag"] = 5;

                objparam["name"] = linkid;

                objparam["linkid"] = GClientID;



                Service.SaveLinkManager(objparam);



            }

        }



        /// <summary>
        /// Same required-field rules as CheckInputData, returned as a boolean without moving focus
        /// or showing a message.
        /// </summary>
        private bool IsInputDataRight()

        {

            if (Form.Fullname.Text.Trim() == "")

                return false;

            if (Form.Usercode.Text.Trim() == "")

                return false;

            if (Form.ClientType.Text.Trim() == "" || Form.ClientTypeID.Text == "0")

                return false;

            return true;

        }

        /// <summary>
        /// Checks full name, unit code and client type in that order, moving focus to the failing
        /// field before reporting it through CheckError.
        /// </summary>
        private void CheckInputData()

        {

            if (Form.Fullname.Text.Trim() == "")

            {

                Form.Fullname.Focus(true);

                UIUtils.CheckError(true, "单位全名不能为空！");

            }

            if (Form.Usercode.Text.Trim() == "")

            {

                Form.Usercode.Focus(true);

                UIUtils.CheckError(true, "单位编号不能为空！");

            }

            // A type name with id "0" counts as empty, since the name was never matched to a type.
            if (Form.ClientType.Text.Trim() == "" || Form.ClientTypeID.Text == "0")

            {

                Form.ClientType.Focus(true);

                UIUtils.CheckError(true, "客户类别不能为空！");

            }

        }



        /// <summary>
        /// Looks for another Crm_ClientManager row with the same full name; for an existing client,
        /// the clientid condition keeps its own row from counting.
        /// </summary>
        private bool CheckBaseExist()
        {
            bool result = false;
            Carpa.Collections.IHashObject objpara = new Carpa.Collections.HashObject();
            objpara["tablename"] = "Crm_ClientManager";
            objpara["filedname"] = "fullname";
            // The full name is compared untrimmed here, though SaveInputData saves it trimmed.
            objpara["filedvalue"] = Form.Fullname.Text;
            objpara["othercon"] = "";
            if (GClientID == 0)
            {
                result = Service.CheckBaseExist(objpara);
            }
            else
            {
                // Excludes the current client, for example " clientid <> 42" when GClientID is 42.
                objpara["othercon"] = " clientid <> " + GClientID;
            }
            result = Service.CheckBaseExist(objpara);
            return result;
        }



        #endregion

    }

}
