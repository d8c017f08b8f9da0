/*
 * Drives the edit dialog for a ktype record. Initialize reads the record from the server context
 * unless adding, fills the store dropdown and sets up code numbering and handlers. InitForm then
 * decides which controls are editable from the page status, the readonly flag and the copied
 * record's ksonnum, usesl and savemenid values. Confirm validates the input, waits for a server
 * check, and SaveData either creates or modifies the record. It then saves custom fields,
 * refreshes the caller's grid and cache, and may notify the ERP binding. The store dropdown and
 * the stock-location checkbox lock each other through their change handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient;
using CarpaClient.Controls;
using CarpaClient.Custom;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer;
using CarpaServer.Base.Proxy;
using CarpaServer.Report.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaClient.Other;
using CarpaServer.Common.Proxy;
using ListItem = Galbenia.Windows.Controls.ListItem;


namespace CarpaClient.Base
{
    public class KtypeEditAction : PageAction<KtypeEditForm, KtypeEditServiceProxy>
    {
        /// <summary>
        /// Set to true only after a create-type save and its custom-field save have both completed.
        /// </summary>
        public bool newAddSucceed = false;
        private BaseTypePageStatus status = BaseTypePageStatus.View;
        /// <summary>
        /// Starts as the typeid page parameter. After a create it is replaced by the id the server
        /// returns, and it is then used for custom fields, cache updates and the ERP notification.
        /// </summary>
        private string typeIDR = string.Empty;
        /// <summary>
        /// Parent id, "00000" when the parameter is absent. It is sent as parid on create and
        /// drives user-code auto-increment.
        /// </summary>
        private string parID = "";
        /// <summary>
        /// Clone of the context's "ktypeinfo". It stays null in Add mode or when the context holds
        /// no record, and every later read checks for null first.
        /// </summary>
        private IHashObject ktypeCopyInfo;
        /// <summary>
        /// Filled by the asynchronous custom-info callback in InitForm. SetFormData uses it to
        /// refill custom fields after a copy or classify-add save.
        /// </summary>
        private IHashObject ktypeCustomInfo;
        /// <summary>
        /// Assigned only in InitForm when the record has usesl == 1. BeloneMen_Change reads it so
        /// that picking the head store cannot re-enable stock locations for a record whose
        /// locations are in use.
        /// </summary>
        private bool hasSl;

        public BaseTypePageStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public Form TargetForm { get; set; }

        public KtypeEditAction(KtypeEditForm form) : base(form)
        {
        }

        public KtypeEditAction()
        {
        }

        protected override KtypeEditForm CreateForm()
        {
            return GamlReader.LoadForm<KtypeEditForm>("Base/KtypeEdit.gaml");
        }

        /// <summary>
        /// Status must be set before this runs, because it decides whether the record is read from
        /// the context.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            if (status != BaseTypePageStatus.Add)
            {
                // Without a record every later setup step is skipped; DoFormLoaded then shows the
                // alert and closes the form.
                if (((GamlContext)ServerContext)["ktypeinfo"] is IHashObject == false)
                { return; }
                ktypeCopyInfo = new HashObject();
                ktypeCopyInfo = ((GamlContext)ServerContext)["ktypeinfo"] as IHashObject;
                ktypeCopyInfo = ktypeCopyInfo.Clone(true) as IHashObject;
            }
            // Leaving the increase-number checkbox moves focus into the custom fields when they
            // are shown.
            Form.IncreaseNumber.LostFocus += new EventHandler(DoLostFocusForBsf);
            // InitForm and both saves read this mode, so it must be set before InitForm.
            PageParams["custommode"] ="K";
            InitForm();
            GetMenDian();
            typeIDR = PageParams.GetValue<string>("typeid");
            parID = PageParams.GetValue<string>("parid", "00000");//自动编码增量使用
            // Computes the suggested user code from the status, the parent id and the current
            // typeid.
            CarpaClient.Common.ReportCommon.UserCodeAutoUp("k", status, parID, typeIDR, Form.IncreaseNumber, Form.UserCode, "");
            SelneFen.Other.BaseTypeHelp.RegisterLableClick(Form);
            // Attached only after GetMenDian has filled the list and selected the first item.
            Form.BeloneMen.Change += new EventHandler(BeloneMen_Change);
            // The stock-location checkbox and its handler exist only when stock locations are on
            // and TraDevVersion is not 2.
            if (CarpaClient.SysCon.UseStockLocation && CarpaClient.SysData.TraDevVersion != 2)
            {
                Form.UseStockLocation.IsVisible = true;
                Form.UseStockLocation.Change += new EventHandler(UseStockLocation_Change);
            }
        }

        /// <summary>
        /// In Modify mode, a record whose ksonnum is above 0 always keeps stock locations disabled.
        /// Otherwise they are allowed only when the first (head store) item is selected and hasSl
        /// is false.
        /// </summary>
        private void BeloneMen_Change(object sender, EventArgs e)
        {
            //如果已有下级仓库，则不能使用库位
            if (ktypeCopyInfo != null && status == BaseTypePageStatus.Modify && ktypeCopyInfo.GetValue<int>("ksonnum", 0) > 0)
            {
                Form.UseStockLocation.IsEnabled = false;
                return;
            }
            Form.UseStockLocation.IsEnabled = Form.BeloneMen.SelectedIndex == 0 && !hasSl;
        }

        private void UseStockLocation_Change(object sender, EventArgs e)
        {
            // Checking stock locations freezes the store choice; unchecking frees it again.
            Form.BeloneMen.IsEnabled = !Form.UseStockLocation.IsChecked;
        }

        private void InitForm()
        {
            if (status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.View)
            {
                Form.UserCode.Focus();
            }
            else
            {
                Form.Fullname.Focus();
            }
            // Visibility follows LimitUtils.Limit for the add right.
            Form.ByYourself.IsVisible = CarpaClient.Common.LimitUtils.Limit(441, OperatorLimit.AddLimit, 0);
            // In Modify mode, a typeid that GetMenInfo mode 3 reports as in use locks the store
            // dropdown.
            if (status == BaseTypePageStatus.Modify && KTypeIdIsUsed(PageParams.GetValue<string>("typeid")))
            {
                Form.BeloneMen.IsEnabled = false;
            }
            else
            {
                Form.BeloneMen.IsEnabled = !Form.UseStockLocation.IsChecked;
            }
            IList customFieldsList = Service.GetKtypeCustomFields();
            // Custom controls are built before SetButton so that read-only mode also reaches them.
            CustomHelper.AddBsfControls(Form, customFieldsList, PageParams.GetValue<string>("custommode", string.Empty), 2, 120);
            SetButton(PageParams.GetValue<bool>("readonly"));

            // Copy skips these checks and keeps whatever SetButton set.
            if (ktypeCopyInfo != null && status != BaseTypePageStatus.Copy)
            {
                // Worked cases: ksonnum 2 in Modify disables the checkbox. usesl 1 with HasSL true
                // disables it. usesl 0 with savemenid 5 disables it. usesl 0 with savemenid 0
                // enables it.
                if (status == BaseTypePageStatus.Modify && ktypeCopyInfo.GetValue<int>("ksonnum", 0) > 0)
                {
                    Form.UseStockLocation.IsEnabled = false;
                }
                else
                {
                    var hasUsesl = ktypeCopyInfo.GetValue<int>("usesl", 0) == 1;
                    //勾选才判断取数字是否已经有仓库在使用
                    if (hasUsesl)
                    {
                        string ktypeid = ktypeCopyInfo.GetValue<string>("ktypeid");
                        hasSl = Service.HasSL(ktypeid);
                        Form.UseStockLocation.IsEnabled = !hasSl && ktypeCopyInfo.GetValue<int>("savemenid", 0) == 0;
                    }
                    else
                    {
                        Form.UseStockLocation.IsEnabled = ktypeCopyInfo.GetValue<int>("savemenid", 0) == 0;
                    }
                }
            }
            // Custom values load asynchronously; the callback keeps them for SetFormData and fills
            // the controls.
            if (Form.CustomFields.IsVisible && status != BaseTypePageStatus.Add)
            {
                var ktypeid = PageParams.GetValue<string>("typeid", string.Empty);
                Service.GetKtypeCustomInfo(ktypeid, (IHashObject obj) =>
                {
                    ktypeCustomInfo = obj;
                    CustomHelper.SetBsfData(Form, obj);
                });
            }
        }

        /// <summary>
        /// A true value makes the page read-only: text edits, stop, increase-number, confirm and
        /// stock-location controls are disabled, and the custom fields are set read-only.
        /// </summary>
        private void SetButton(bool value)
        {
            ControlUtils.SetTextChange(Form.Controls, "GroupEdit", value);
            Form.Stop.IsEnabled = !value;
            Form.IncreaseNumber.IsEnabled = !value;
            Form.Confirm.IsEnabled = !value;
            Form.UseStockLocation.IsEnabled = !value;
            if (value)
            {
                CustomHelper.SetBsfReadOnly(Form);
            }
        }
        /// <summary>
        /// The first item is always the head store with value 0. Each returned row adds one item,
        /// falling back to the head-store text and id 0 when fields are missing.
        /// </summary>
        public  void GetMenDian()
        {
            IList menlist = Service.GetMenInfo(0, "");
            ListItem itemZD = new ListItem();
            itemZD.Text = "总店";
            itemZD.Value = 0;
            Form.BeloneMen.Items.Add(itemZD);
            foreach (IHashObject obj in menlist)
            {
                ListItem itemSG = new ListItem();
                itemSG.Text = obj.GetValue<string>("menname", "总店");
                itemSG.Value = obj.GetValue<int>("menid", 0);
                Form.BeloneMen.Items.Add(itemSG);
            }
            Form.BeloneMen.SelectedIndex = 0;
        }

        /// <summary>
        /// True when GetMenInfo mode 3 returns at least one row for this id; a null or empty list
        /// gives false.
        /// </summary>
        public bool KTypeIdIsUsed(string ktypeid)
        {
            IList menlist = Service.GetMenInfo(3, ktypeid);
            if (menlist != null && menlist.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Guarantees a store selection and sets the first active control. Outside Add mode it
        /// closes the form when the context holds no record.
        /// </summary>
        internal void DoFormLoaded(object sender, EventArgs e)
        {
            if (Form.BeloneMen.SelectedIndex < 0)
            {
                Form.BeloneMen.SelectedIndex = 0;
            }
            Form.ActiveControl = status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.View ? "UserCode" : "Fullname";
            if (status == BaseTypePageStatus.Add)
            {
                return;
            }
            if (((GamlContext)ServerContext)["ktypeinfo"] is IHashObject == false)
            {
                UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
                Form.Close();
            }
        }
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            CheckAndSaveData();
        }
        /// <summary>
        /// Values are collected first. The user code must be non-empty and no longer than the
        /// control's MaxLength, and custom inputs are checked. Saving runs only in the callback of
        /// the server's base-info check.
        /// </summary>
        private void CheckAndSaveData()
        {
            IHashObject data = Form.SaveData();
            Form.UserCode.Focus();
            CarpaClient.AppUtilsClient.CheckMessageAndForcus(data.GetValue<string>("kusercode", string.Empty) == string.Empty, Form.UserCode.Label + "不能为空！", Form.UserCode);
            UIUtils.CheckError(data.GetValue<string>("kusercode").Length > Form.UserCode.MaxLength, Form.UserCode.Label + "长度超出限制！");

            CustomHelper.CheckBsfInput(Form);

            Service.CheckBaseInfo(PageParams.GetValue<string>("typeid"), (bool result) =>
            {
                SaveData(data);
            });
        }
        /// <summary>
        /// A blank pinyin code or short name is derived from the trimmed full name, and bool flags
        /// are stored as 1 or 0 before sending.
        /// </summary>
        private void SaveData(IHashObject data)
        {
            if (data.GetValue<string>("knamepy", string.Empty) == string.Empty)
            {
                Form.NamePY.Text = Report.GetBasicInformation.GetPinyinCode(Form.Fullname.Text.Trim());
                data["knamepy"] = Form.NamePY.Text;
            }
            if (data.GetValue<string>("kname", string.Empty) == string.Empty)
            {
                Form.Name.Text = Report.GetBasicInformation.GetSimpleName(Form.Fullname.Text.Trim());
                data["kname"] = Form.Name.Text;
            }
            data["isstop"] = data.GetValue<bool>("isstop") ? 1 : 0;
            data["typeIDR"] = typeIDR;
            data["cmode"] ="K";
            data["rowIndex"] = PageParams.GetValue<int>("rowIndex", 0);
            data["usesl"] = data.GetValue<bool>("usesl", false) ? 1 : 0;

            // Add, Copy and ClassfiyAdd share the create path; Modify updates; View saves nothing.
            switch (status)
            {
                case BaseTypePageStatus.Add:
                case BaseTypePageStatus.Copy://机动添加
                case BaseTypePageStatus.ClassfiyAdd:

                    data["parid"] = parID;
                    Service.SaveKtypeDataCreate(data, (Carpa.Collections.IHashObject returnObj) =>
                    {
                        //保存自定义字段
                        typeIDR = returnObj.GetValue<string>("@rlttypeid");
                        var customInfo = CustomHelper.ReturnBsfDataObj(Form, PageParams.GetValue<string>("custommode", string.Empty), typeIDR);
                        Service.SaveKtypeCustomInfo(customInfo, (int result) =>
                        {
                            if (TargetForm != null)
                            {
                                //刷新界面
                                PageParams = Report.GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                                XWClientBaseInfoCache.InvalidateBaseInfoCache("ktype", typeIDR);
                                XWClientBaseInfoCache.UpdateCache("ktype", "ktypeid", typeIDR);
                                // For a classify-add, the parent id is the new id minus its last
                                // five characters, e.g. "0000100002" gives "00001". The length
                                // check keeps Substring in range.
                                if (status == BaseTypePageStatus.ClassfiyAdd && typeIDR.Length > 5)
                                {
                                    XWClientBaseInfoCache.InvalidateBaseInfoCache("ktype", typeIDR.Substring(0, typeIDR.Length - 5));
                                    XWClientBaseInfoCache.UpdateCache("ktype", "ktypeid", typeIDR.Substring(0, typeIDR.Length - 5));
                                }
                            }
                            // The ERP notification runs only when InfoAdd is "1" and an ERP
                            // binding exists.
                            if (CarpaClient.Common.ReportCommon.GetErpConfig("InfoAdd") == "1")
                            {
                                UpdateOnelyInfoServiceProxy onelyInfoService = new UpdateOnelyInfoServiceProxy();
                                if (onelyInfoService.IsERPBind())
                                {
                                    onelyInfoService.UpdateOnelyInfo(typeIDR, data.GetValue<string>("isstop"), "0", 2);//仓库添加
                                }
                            }
                            // The dialog stays open and is reset for the next entry.
                            SetFormData(data);
                            newAddSucceed = true;
                        }
                        );
                    });
                    break;
                case BaseTypePageStatus.Modify:
                    // Modify sends the original typeid.
                    data["typeid"] = PageParams.GetValue<string>("typeid");
                    Service.SaveKtypeDataModify(data, () =>
                    {
                        //保存自定义字段
                        var customInfo = CustomHelper.ReturnBsfDataObj(Form, PageParams.GetValue<string>("custommode", string.Empty), typeIDR);
                        Service.SaveKtypeCustomInfo(customInfo, (int result) =>
                        {
                            if (TargetForm != null)
                            {
                                //刷新界面
                                Report.GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);

                                XWClientBaseInfoCache.InvalidateBaseInfoCache("ktype", data["typeid"]);
                                XWClientBaseInfoCache.UpdateCache("ktype", "ktypeid", data["typeid"]);
                            }
                            if (CarpaClient.Common.ReportCommon.GetErpConfig("InfoUpdate") == "1")
                            {
                                UpdateOnelyInfoServiceProxy onelyInfoService = new UpdateOnelyInfoServiceProxy();
                                if (onelyInfoService.IsERPBind())
                                {
                                    onelyInfoService.UpdateOnelyInfo(typeIDR, data.GetValue<string>("isstop"), "0", 2);
                                }
                            }
                            // The dialog closes only after the custom-field save completes.
                            Form.DoOk();
                        }
                        );
                    });

                    break;
                case BaseTypePageStatus.View:
                    Form.DoOk();
                    break;
            }
        }

        /// <summary>
        /// After Add the form is emptied and both store controls re-enabled. Otherwise it is
        /// refilled from the copied record and its custom values. The code is recomputed when
        /// increase-number is checked.
        /// </summary>
        private void SetFormData(IHashObject data)
        {
            if (status == BaseTypePageStatus.Add)
            {
                //清空窗口
                Form.DataSource = null;
                Form.BeloneMen.SelectedIndex = 0;
                Form.BeloneMen.IsEnabled = true;
                Form.UseStockLocation.IsEnabled = true;
            }
            else
            {
                Form.DataSource = ktypeCopyInfo.Clone(true); ;
                CustomHelper.SetBsfData(Form, ktypeCustomInfo);
            }
            if (Form.IncreaseNumber.IsChecked)
            {
                CarpaClient.Common.ReportCommon.UserCodeAutoUp("k", parID, Form.UserCode, "");//使用累加方式后重新计算一次
            }
            Form.Fullname.Focus();
        }
        /// <summary>
        /// Opens the custom-field setup modally with this page's mode and group 50003. The form is
        /// refreshed on close only when the setup reports a change.
        /// </summary>
        internal void DoCustomClick(object sender, EventArgs e)
        {
            var action = new CustomBaseInfoAction();
            action.PageParams["mode"] = PageParams.GetValue<string>("custommode", string.Empty);
            action.PageParams["modename"] = "仓库";
            action.PageParams["groupid"] = 50003;
            action.ExecuteModal();
            action.Form.Closed += (send, arg) =>
            {
                if (action.isChanged == false)
                { return; }
                //刷新
                Form.Refresh();
            };
        }
        internal void DoAltC(object sender, EventArgs e)
        {
            Form.Close();
        }

        /// <summary>
        /// Trims the full name and regenerates its pinyin code and short name; in View mode nothing
        /// changes.
        /// </summary>
        internal void DoFullnameChange(object sender, EventArgs e)
        {
            if (status == BaseTypePageStatus.View) { return; }
            Form.Fullname.Text = Form.Fullname.Text.Trim();
            Form.NamePY.Text = Report.GetBasicInformation.GetPinyinCode(Form.Fullname.Text);
            Form.Name.Text = Report.GetBasicInformation.GetSimpleName(Form.Fullname.Text);
        }

        internal void DoUserCodeChange(object sender, EventArgs e)
        {
            if (status == BaseTypePageStatus.View) { return; }
            Form.UserCode.Text = Form.UserCode.Text.Trim();
        }

        internal void DoLostFocusForBsf(object sender, EventArgs e)
        {
            if (Form.CustomFields.IsVisible == false) { return; }
            CustomHelper.CustomFocusNext(Form, 0);
        }

        /// <summary>
        /// Looks up a store by name with GetMenInfo mode 1 and returns the first row's menid, or 0
        /// when no row is found.
        /// </summary>
        public int GetMenID(string MenName)
        {
            int menid = 0;
            IList menlist = Service.GetMenInfo(1, MenName);
            if (menlist != null && menlist.Count > 0)
            {
                IHashObject obj = (IHashObject)menlist[0];
                menid = obj.GetValue<int>("menid", 0);
            }
            return menid;
        }

        /// <summary>
        /// Id 0 selects the head-store item by index; any other id selects by value.
        /// </summary>
        public void SetMenDian(int MenID)
        {
            if (MenID == 0)
            {
                Form.BeloneMen.SelectedIndex = 0;
                return;
            }
            Form.BeloneMen.Value = MenID;
        }
    }
}
