/*
 * Drives an add, copy, modify or view dialog for an "fdc" type record, with Status deciding how
 * the form is filled and which save call runs. For every status but Add, Initialize deep-copies
 * the server-supplied "fdctypeinfo", then sets up the form and its two account selectors. The
 * selector handlers reject any account id that AtypeCanUseIt refuses. The "finance" system setting
 * decides whether the Ftype or the Atype selector is shown, and currAtype and currMode follow that
 * choice for the save checks. Confirm runs CheckAndSaveData, after which SaveData calls the create
 * or modify service and refreshes TargetForm's grid and the client cache.
 */
using System;
using System.Collections.Generic;

using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Controls = Galbenia.Windows.Controls;

using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Report;
using GraspControls;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Other;
using CarpaClient.Custom;



namespace CarpaClient.Base
{
    public class FDCtypeEditAction : PageAction<FDCtypeEditForm, CarpaServer.Base.Proxy.FDCtypeEditServiceProxy>
    {
        #region Private Message
        /// <summary>
        /// Defaults to View until the caller sets Status. This must happen before Initialize,
        /// because Initialize branches on it.
        /// </summary>
        private CarpaServer.Common.Proxy.BaseTypePageStatus status = CarpaServer.Common.Proxy.BaseTypePageStatus.View;
        /// <summary>
        /// Starts as the "typeid" page parameter. SaveData sends it as "typeIDR", and a successful
        /// create replaces it with the new id.
        /// </summary>
        private string typeIDR = string.Empty;
        /// <summary>
        /// Holds "F" or "A" once InitForm runs, and is passed to the server delete and class checks
        /// in CheckAndSaveData.
        /// </summary>
        private string currMode = string.Empty;
        /// <summary>
        /// Set to true after a create callback completes; public so callers can read it after the
        /// dialog closes.
        /// </summary>
        public bool newAddSucceed = false;

        /// <summary>
        /// When non-null, its grid is refreshed and the "fdctype" cache entry is updated after each
        /// successful create or modify.
        /// </summary>
        public Form TargetForm { get; set; }
        /// <summary>
        /// Defaults to "00000" and is replaced by the "parid" page parameter in Initialize. It is
        /// used for user code numbering.
        /// </summary>
        private string parID = "00000";
        /// <summary>
        /// Deep copy of the loaded record. It stays null in Add and when Initialize returns early.
        /// </summary>
        private IHashObject fdctypeCopyInfo = null;
        private IHashObject fdctypeCustomInfo = null;
        #endregion
        #region Public Property
        public CarpaServer.Common.Proxy.BaseTypePageStatus Status
        {
            get { return status; }
            set { status = value; } 
        }
        #endregion

        public FDCtypeEditAction(FDCtypeEditForm form) : base(form) { }

        public FDCtypeEditAction() : base() { }

        #region Override Function
        protected override FDCtypeEditForm CreateForm()
        {
            return GamlReader.LoadForm<FDCtypeEditForm>("Base/FDCtypeEdit.gaml");
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Only non-Add pages need the loaded record. If "fdctypeinfo" is missing, Initialize
            // returns before building the form. DoFormLoaded then alerts and closes.
            if (status != CarpaServer.Common.Proxy.BaseTypePageStatus.Add)
            {
                if (!(ServerContext["fdctypeinfo"] is IHashObject))
                    return;
                fdctypeCopyInfo = new HashObject();
                // The clone is used to refill the form after a save, so later edits on the form
                // cannot change it.
                fdctypeCopyInfo = (ServerContext["fdctypeinfo"] as IHashObject).Clone(true);
            }

            // InitForm must run here because it sets isFINANCE, currAtype and currMode, which the
            // save checks and DoChangeModeChanged depend on.
            InitForm();

            typeIDR = PageParams.GetValue<string>("typeid");

            // Rebuilds the selector modes of Atype and Ftype; the SelectorSelected handlers
            // attached next then vet each pick.
            InitControl();

            (Form.Atype as SelectorEdit).SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(ATcSelectorSelected);
            (Form.Ftype as SelectorEdit).SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(FTcSelectorSelected);

            parID = PageParams.GetValue<string>("parid", "00000");
            // Numbering depends on status, the parent id and the current type id, so it runs only
            // after parID and typeIDR are read.
            ReportCommon.UserCodeAutoUp("fdc", status, parID, typeIDR, Form.IncreaseNumber, Form.UserCode, "");
            SelneFen.Other.BaseTypeHelp.RegisterLableClick(Form);
        }

        private void ATcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Only the first returned row is used, and an empty result leaves the control
            // unchanged.
            IHashObjectList result = (e.Form.Action as Tc.TcBasePageAction).ReturnRowDataList;
            if (result.Count == 0)
                return;
            IHashObject resultRow = result[0];
            string strBufferID = resultRow.GetValue<string>("atypeid", string.Empty);

            // A refused id closes the selector, shows an alert and returns focus to Atype without
            // changing its value.
            if (!AtypeCanUseIt(strBufferID))
            {
                e.Form.Close();
                UIUtils.CheckAlert(true, "所选的科目不能在此使用！");
                Form.Atype.Focus(true);
                return;
            }

            Form.Atype.Value = resultRow.GetValue<string>("atypeid", string.Empty);
            Form.Atype.Text = resultRow.GetValue<string>("afullname", string.Empty);
        }

        private void FTcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            IHashObjectList result = (e.Form.Action as Tc.TcBasePageAction).ReturnRowDataList;
            if (result.Count == 0)
                return;
            IHashObject resultRow = result[0];
            string strBufferID = resultRow.GetValue<string>("ftypeid", string.Empty);

            // The chosen Ftype id is first mapped to its related Atype id. If no relation is
            // found, or the related id is refused by AtypeCanUseIt, the selection is rejected.
            // Otherwise the Ftype id and name, not the related id, are stored.
            string atypeid = Service.LoadAtypeRelate(strBufferID);

            if (string.IsNullOrEmpty(atypeid))
            {
                e.Form.Close();
                UIUtils.CheckAlert(true, "所选科目未找到科目对照关系！");
                Form.Ftype.Focus(true);
                return;
            }
            if (!AtypeCanUseIt(atypeid))
            {
                e.Form.Close();
                UIUtils.CheckAlert(true, "所选的科目不能在此使用！");
                Form.Ftype.Focus(true);
                return;
            }

            Form.Ftype.Value = resultRow.GetValue<string>("ftypeid", string.Empty);
            Form.Ftype.Text = resultRow.GetValue<string>("ffullname", string.Empty);
        }

        /// <summary>
        /// Refuses eleven listed ids, any id starting with "00006" or "00005", and any id starting
        /// with "0000100002"; everything else returns true. For example, "0000500003" is refused by
        /// its "00005" prefix, while "0000100003" passes. The length guards keep short ids out of
        /// Substring, so an empty id returns true.
        /// </summary>
        private bool AtypeCanUseIt(string atypeid)
        {
            if (atypeid == "0000100001" ||
                atypeid == "0000100006" ||
                atypeid == "0000200002" ||
                atypeid == "0000500002" ||
                atypeid == "000060000100001" ||
                atypeid == "0000100011" ||
                atypeid == "0000100009" ||
                atypeid == "0000200005" ||
                atypeid == "0000200006" ||
                atypeid == "0000100005" ||
                atypeid == "0000200001")
                return false;
            if (atypeid.Length >= 5 && (atypeid.Substring(0, 5) == "00006" || atypeid.Substring(0, 5) == "00005"))
                return false;

            if (atypeid.Length >= 10 && (atypeid.Substring(0, 10) == "0000100002"))
                return false;
            return true;
        }
        #endregion

        ///<summary>初始化控件</summary>
        private void InitControl()
        {
            GraspXWSelectorEdit xoSelectorEdit = Form.FindControl<GraspXWSelectorEdit>("Atype");

            // The mode is looked up again by TypeName and ModeName before its Units list is
            // changed.
            xoSelectorEdit.Mode = GraspSelectorManager.FindSelector(xoSelectorEdit.TypeName, xoSelectorEdit.ModeName);
            //在【对方科目】查询检索中，去掉现金、银行、收款。改成与科目【对照科目】一致。
            xoSelectorEdit.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.AtypeN);
            xoSelectorEdit.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.AtypeV);
            xoSelectorEdit.Mode.Units.Add(GraspControls.Tc.SelectorUnit.AtypeC);
            xoSelectorEdit.Mode.Units.Add(GraspControls.Tc.SelectorUnit.AtypeT); 
            xoSelectorEdit.Mode.Units.Add(GraspControls.Tc.SelectorUnit.AtypeAD);
            xoSelectorEdit.Mode.Units.Add(GraspControls.Tc.SelectorUnit.FtypeS);

            // Ftype gets the same two removals but a different pair of added units.
            xoSelectorEdit = Form.FindControl<GraspXWSelectorEdit>("Ftype");

            xoSelectorEdit.Mode = GraspSelectorManager.FindSelector(xoSelectorEdit.TypeName, xoSelectorEdit.ModeName);
            //在【对方科目】查询检索中，去掉现金、银行、收款。改成与科目【对照科目】一致。
            xoSelectorEdit.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.AtypeN);
            xoSelectorEdit.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.AtypeV);
            xoSelectorEdit.Mode.Units.Add(GraspControls.Tc.SelectorUnit.FtypeM);
            xoSelectorEdit.Mode.Units.Add(GraspControls.Tc.SelectorUnit.FtypeS); 
        }

        ///<summary>窗体显示后操作</summary>
        internal void DoFormLoaded(object sender, EventArgs e)
        {
            // In Add there is no loaded record, so nothing below applies.
            if (status == CarpaServer.Common.Proxy.BaseTypePageStatus.Add)
                return;

            // This is the missing-record case in which Initialize returned early. fdctypeCopyInfo
            // is then null, so the next block is skipped.
            if (!(ServerContext["fdctypeinfo"] is IHashObject))
            {
                UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
                Form.Close();
            }
            if (status != CarpaServer.Common.Proxy.BaseTypePageStatus.Add && fdctypeCopyInfo != null)
            {
                string ftypeid = fdctypeCopyInfo.GetValue<string>("ftypeid");
                // Both selectors get display names from the copied record, whichever of them is
                // visible.
                ReportCommon.SetSelectorEditName(Form.Ftype, ftypeid, "f");
                string atypeid = fdctypeCopyInfo.GetValue<string>("atypeid");
                ReportCommon.SetSelectorEditName(Form.Atype, atypeid, "a");
            }
            // Modify and View focus UserCode and other statuses focus FullName, matching the focus
            // set in InitForm.
            Form.ActiveControl = status == CarpaServer.Common.Proxy.BaseTypePageStatus.Modify ||
                                 status == CarpaServer.Common.Proxy.BaseTypePageStatus.View ? "UserCode" : "FullName";
        }

        ///<summary>初始窗体</summary>
        private void InitForm()
        {
            // 显示种类
            if (status == CarpaServer.Common.Proxy.BaseTypePageStatus.Modify || status == CarpaServer.Common.Proxy.BaseTypePageStatus.View)
            {
                Form.UserCode.Focus();
            }
            else
            {
                Form.FullName.Focus();
            }
            // In Add the change mode always starts at its first entry.
            if (status == CarpaServer.Common.Proxy.BaseTypePageStatus.Add)
                Form.ChangeMode.SelectedIndex = 0;

            // The setting is parsed as an integer, and only the value 1 turns on finance mode.
            // Finance mode shows Ftype in place of Atype.
            if (int.Parse(SysData.GetSysData("finance").ToString()) == 1)  //财务模块
            {
                isFINANCE = true;
            }
            Form.Ftype.IsVisible = isFINANCE;
            Form.Atype.IsVisible = !isFINANCE;
            currAtype = isFINANCE ? Form.Ftype : Form.Atype;
            currMode = isFINANCE ? "F" : "A";

            // 设置只读
            SetButton(PageParams.GetValue<bool>("readonly"));

            // Reads the current index and writes it back through SetChangeMode. An index of 1
            // becomes -1, which keeps index 1 and disables the visible selector. An index of 0
            // stays 0, and any other index is reset to 0.
            int changeMode = GetChangeMode();
            SetChangeMode(changeMode);
        }

        ///<summary>设置按钮</summary>
        private void SetButton(bool value)
        {
            // When read-only is true, the grouped edits stop taking text changes, ChangeMode
            // becomes read-only, and IncreaseNumber and Confirm are disabled.
            ControlUtils.SetTextChange(Form.Controls, "GroupEdit", value);
            ControlUtils.SetTextChange(Form.Controls, "GroupSelectEdit", value);
            Form.ChangeMode.IsReadOnly = value;
            Form.IncreaseNumber.IsEnabled = !value;
            Form.Confirm.IsEnabled = !value;
        }
        ///<summary>执行保存前校验数据</summary>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            CheckAndSaveData();
        }

        private void CheckAndSaveData()
        {
            IHashObject dataSave = Form.SaveData();

            Form.UserCode.Focus();

            AppUtilsClient.CheckMessageAndForcus(dataSave.GetValue<string>("fixedchangename", string.Empty) == string.Empty,
                                                 Form.FullName.Label + "不能为空！", Form.FullName);

            AppUtilsClient.CheckMessageAndForcus(dataSave.GetValue<string>("fixedchangecode", string.Empty) == string.Empty,
                                                 Form.UserCode.Label + "不能为空！", Form.UserCode);

            // The account check uses currAtype, so it applies to whichever selector is visible.
            AppUtilsClient.CheckMessageAndForcus(currAtype.Value.ToString() == string.Empty,
                                                 currAtype.Label + "不能为空！", currAtype);
            bool Result = false;
            CarpaServer.Other.Proxy.GetBasicInformationProxy proxy = new CarpaServer.Other.Proxy.GetBasicInformationProxy();
            // Both server checks use currMode with the chosen id, and their results go to
            // CheckError with the deleted or classified message.
            Result = proxy.CheckBaseDelete(currMode, currAtype.Value.ToString());
            UIUtils.CheckError(Result, currAtype.Label + "已经被删除，不能保存！");

            Result = proxy.CheckBaseClass(currMode, currAtype.Value.ToString());
            UIUtils.CheckError(Result, currAtype.Label + "已经被分类，不能保存！");      
            // Checks the code's length against the UserCode control's MaxLength.
            UIUtils.CheckError(dataSave.GetValue<string>("fixedchangecode").Length > Form.UserCode.MaxLength,Form.UserCode.Label + "长度超出限制！");
            SaveData(dataSave);
        }

        ///<summary>保存数据</summary>
        private void SaveData(IHashObject data)
        {
            // Every save carries the current type id, the fixed mode "FDC" and the caller's row
            // index, which defaults to 0.
            data["typeIDR"] = typeIDR;
            data["cmode"] = "FDC";
            data["rowIndex"] = PageParams.GetValue<int>("rowIndex", 0);
            switch (status)
            {
                case CarpaServer.Common.Proxy.BaseTypePageStatus.Add:
                case CarpaServer.Common.Proxy.BaseTypePageStatus.ClassfiyAdd:
                case CarpaServer.Common.Proxy.BaseTypePageStatus.Copy:
                    data["parid"] = PageParams.GetValue<string>("parid", "00000");
                    // Add, ClassfiyAdd and Copy all create a new record under "parid". Only Modify modifies the
                    // existing "typeid".
                    Service.SaveFDCtypeDataCreate(data, delegate(IHashObject returnObj)
                    {
                        // The new record's id comes back as "@rlttypeid" and is used for the cache
                        // invalidation and update below.
                        typeIDR = returnObj.GetValue<string>("@rlttypeid");
                        if (TargetForm != null)
                        {
                            // Only this create path stores the page parameters returned by
                            // RefreshGrid.
                            PageParams = GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                            XWClientBaseInfoCache.InvalidateBaseInfoCache("fdctype", typeIDR);
                            XWClientBaseInfoCache.UpdateCache("fdctype", "fdctypeid", typeIDR);
                        }
                        // The form then resets for the next entry, and the dialog stays open. Modify,
                        // by contrast, closes it with DoOk.
                        SetFormData(data);
                        newAddSucceed = true;
                    }
                    );
                    break;
                case CarpaServer.Common.Proxy.BaseTypePageStatus.Modify:
                    // Modify updates the record named by the "typeid" page parameter.
                    data["typeid"] = PageParams.GetValue<string>("typeid");
                    Service.SaveFDCtypeDataModify(data,
                        delegate()
                        {
                            if (TargetForm != null)
                            {
                                GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                                XWClientBaseInfoCache.InvalidateBaseInfoCache("fdctype", data["typeid"]);
                                XWClientBaseInfoCache.UpdateCache("fdctype", "fdctypeid", data["typeid"]);
                            }
                            Form.DoOk();
                        }
                    );
                    break;
                // View makes no service call and only closes the dialog.
                case CarpaServer.Common.Proxy.BaseTypePageStatus.View:
                    Form.DoOk();
                    break;
            }
        }

        ///<summary>设置数据</summary>
        private void SetFormData(IHashObject data)
        {
            if (status == CarpaServer.Common.Proxy.BaseTypePageStatus.Add)
            {
                // In Add the form is cleared for a fresh entry. currAtype is re-enabled because a
                // change mode of index 1 may have disabled it.
                Form.DataSource = null;
                Form.ChangeMode.SelectedIndex = 0;
                currAtype.IsEnabled = true;
                currAtype.Value = string.Empty;
            }
            else
            {
                // Outside Add, the form is refilled from the deep copy. Cloning again keeps the
                // saved copy untouched by later edits.
                Form.DataSource = fdctypeCopyInfo.Clone(true);
                if (status != CarpaServer.Common.Proxy.BaseTypePageStatus.Add)
                {
                    string ftypeid = fdctypeCopyInfo.GetValue<string>("ftypeid");
                    ReportCommon.SetSelectorEditName(Form.Ftype, ftypeid, "f");
                    string atypeid = fdctypeCopyInfo.GetValue<string>("atypeid");
                    ReportCommon.SetSelectorEditName(Form.Atype, atypeid, "a");
                }
                CustomHelper.SetBsfData(Form, fdctypeCustomInfo);
            }

            if (Form.IncreaseNumber.IsChecked)
                ReportCommon.UserCodeAutoUp("fdc", parID, Form.UserCode, "");

            Form.FullName.Focus();
        }

        ///<summary>执行"取消"操作</summary>
        internal void DoAltC(object sender, EventArgs e)
        {
            Form.Close();
        }

        internal void DoChangeModeChanged(object sender, EventArgs e)
        {
            // 变现/付类型, 维护应收应付对方科目
            if (Form.ChangeMode.SelectedIndex == 1)
            {
                // The second change mode fills the visible selector with a fixed id and locks it.
                string ftypeid = string.Empty;
                if (isFINANCE)
                {
                    // In finance mode the "AcPeriodSystem" setting picks the id. For example, a
                    // value of 2 selects "0000100036", and its name comes from the "ftype" cache.
                    // Values other than 1, 2 or 3 leave the id empty.
                    int v = int.Parse(SysData.GetSysData("AcPeriodSystem").ToString());
                    switch (v)
                    {
                        case 1:
                            ftypeid = "0000100028";
                            break;
                        case 2:
                            ftypeid = "0000100036";
                            break;
                        case 3:
                            ftypeid = "0000100037";
                            break;

                    }
                    Form.Ftype.Value = ftypeid;                                        
                    Form.Ftype.Text = AppUtilsClient.GetbaseInfoCach("ftype", ftypeid).GetValue<string>("ffullname"); 
                    Form.Ftype.IsEnabled = false;
                }
                else
                {
                    // Outside finance mode one fixed Atype id is used, with its name taken from
                    // the "atype" cache.
                    ftypeid = "0000100012";
                    Form.Atype.Value = ftypeid;
                    Form.Atype.Text = AppUtilsClient.GetbaseInfoCach("atype", ftypeid).GetValue<string>("afullname");
                    Form.Atype.IsEnabled = false;
                }

            }
            else
            {
                // Any other mode unlocks and clears the visible selector, so the user has to pick
                // an account again.
                currAtype.IsEnabled = true;
                currAtype.Value = string.Empty;
            }
        }

        internal int GetChangeMode()
        {
            // Maps index 0 to 1 and index 1 to -1; every other index maps to 0. SetChangeMode
            // accepts these same codes.
            switch (Form.ChangeMode.SelectedIndex)
            {
                case 0:
                    return 1; // A
                case 1:
                    return -1; // F
                default:
                    return 0;
            }
        }
        internal void SetChangeMode(int value)
        {
            switch (value)
            {
                case 1: // A
                    Form.ChangeMode.SelectedIndex = 0;
                    break;
                case -1: // F
                    Form.ChangeMode.SelectedIndex = 1; 
                    if (isFINANCE)
                        Form.Ftype.IsEnabled = false;
                    else
                        Form.Atype.IsEnabled = false;
                    break;
                case 0: // B
                default:
                    Form.ChangeMode.SelectedIndex = 0;
                    break;
            }
        }

        #region private message
        /// <summary>
        /// Set only in InitForm and never reset to false afterwards.
        /// </summary>
        private bool isFINANCE = false;

        /// <summary>
        /// Points to Ftype in finance mode and to Atype otherwise. It is null until InitForm runs.
        /// </summary>
        private GraspXWSelectorEdit currAtype;
        #endregion

        #region Control Event
        ///<summary>FullName控件文本改变事件</summary>
        internal void DoFullNameChange(object sender, EventArgs e)
        {
            // 只读时，'全称'不被系统改变
            if (status == CarpaServer.Common.Proxy.BaseTypePageStatus.View)
                return;
            // In every status but View, the trimmed full name also sets the short name and the
            // pinyin code.
            Form.FullName.Text = Form.FullName.Text.Trim();
            Form.Name.Text = GetBasicInformation.GetSimpleName(Form.FullName.Text);
            Form.PinyinCode.Text = GetBasicInformation.GetPinyinCode(Form.FullName.Text);
        }

        #endregion
    }
}
