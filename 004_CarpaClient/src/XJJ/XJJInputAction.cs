/*
 * Drives an entry form for an XJJ record. Initialize makes the fields read-only and, when not
 * adding, takes a deep copy of ServerContext["xjinfo"]; it then wires the XJtype selector and sets
 * whether the card number can be edited. Choosing a type fills the total, the dates and the
 * BingingVip flag. When that flag is 1, a card number is required and Cardno becomes editable,
 * with a button click and an Enter-key lookup of a member card. DoConfirmClick checks the required
 * fields, saves through SaveXJJ and refreshes the TargetForm grid when one is set.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using Carpa.Collections;
using System.Windows.Controls;
using CarpaClient;
using CarpaServer.Common.Proxy;
using System.Windows.Input;
using CarpaServer.Other.VipCard.Proxy;

namespace CarpaClient.XJJ 
{
    public class XJJInputAction : PageAction<XJJInputForm, XJJInputServiceProxy> 
    {        
        /// <summary>
        /// Defaults to browse mode; Initialize and InitForm read it, so it must be set before
        /// Initialize to take effect.
        /// </summary>
        private BaseTypePageStatus status= BaseTypePageStatus.状态浏览;
        /// <summary>
        /// Deep copy (Clone(true)) of ServerContext["xjinfo"], left null when adding or when no
        /// record is present; IniTC uses it to show the existing type name.
        /// </summary>
        private IHashObject xjCopyInfo;
        /// <summary>
        /// Set after an Enter-key lookup fills the card; the next SelectVipCondData call clears it
        /// and returns at once, and every key press in Cardno also clears it.
        /// </summary>
        private bool IsEnter = false;
        public BaseTypePageStatus Status
        {
           set { status = value; }
            get { return status; }
        }
        /// <summary>
        /// Page whose grid is refreshed after a successful save; may be null, in which case no
        /// refresh is done.
        /// </summary>
        public Form TargetForm { get; set; }
        public XJJInputAction(XJJInputForm form)
            : base(form)        
        {
        }
        public XJJInputAction()        
        {
        }

        protected override XJJInputForm CreateForm()
        {
            return GamlReader.LoadForm<XJJInputForm>("XJJ/XJJInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // InitForm runs before the record is read, so all fields start read-only before card
            // number editability is derived from the record.
            InitForm();
            if (status != BaseTypePageStatus.状态添加)
            {
                if (!(ServerContext["xjinfo"] is IHashObject))
                {
                    return;
                }
                xjCopyInfo = new HashObject();
                xjCopyInfo = (ServerContext["xjinfo"] as IHashObject).Clone(true);
                // A bingingvip of 1 means a card number must be entered, so the field is editable;
                // any other value keeps it read-only, and browse mode forces it read-only in every
                // case.
                Boolean isRead = xjCopyInfo.GetValue<int>("bingingvip", 0) == 1 ? false : true;
                this.SetCardNoStatus(isRead);
                if (status == BaseTypePageStatus.状态浏览)
                {
                    this.SetCardNoStatus(true);
                }
            }
            Form.XJTotal.DecimalScale = DitDefInfo.DitTotal;
            Form.XJtype.Change += DoXJtypeChange;
            IniTC();
        }

        internal void DoXJtypeChange(object sender, EventArgs e)
        {
            // Changing the type clears any card chosen for the previous type, then re-derives
            // editability from the current BingingVip value.
            Form.Cardno.Text = "";
            Form.CardId.Value = 0;
            Boolean isRead = Form.BingingVip.Value != null && Form.BingingVip.Value.ToString() == "1" ? false : true;
            this.SetCardNoStatus(isRead);
        }

        private void SetCardNoStatus(bool isReadOnly)
        {
            // Acts only when the state actually changes, so the lookup handlers are attached at
            // most once and removed in pairs. InitForm sets the field read-only first, so the
            // first call with false attaches them.
            if (Form.Cardno.IsReadOnly != isReadOnly)
            {
                Form.Cardno.IsReadOnly = isReadOnly;
                if (isReadOnly)
                {
                    
                    Form.Cardno.ButtonClick -= new EventHandler(this.DoButtonClickCardno);
                    Form.Cardno.KeyDown -= new EventHandler<System.Windows.Input.KeyEventArgs>(this.DoKeyDownCardno);
                }
                else
                {
                    Form.Cardno.ButtonClick += new EventHandler(this.DoButtonClickCardno);
                    Form.Cardno.KeyDown += new EventHandler<System.Windows.Input.KeyEventArgs>(this.DoKeyDownCardno);
                }
                
            }
        }

        // 初始化界面
        private void InitForm()
        {
            // Card number, dates and total start read-only; the dates and total are filled from
            // the selected type.
            Form.Cardno.IsReadOnly = true;
            Form.DateBegin.IsReadOnly = true;
            Form.DateEnd.IsReadOnly = true;
            Form.XJTotal.IsReadOnly = true;            

            if (status == BaseTypePageStatus.状态浏览)
            {
                SetButton(true);
            }

        }

        // 设置按钮显示
        private void SetButton(Boolean value)
        {
            // Passes value to ControlUtils.SetTextChange for the GroupEdit controls and enables
            // Confirm only when value is false.
            ControlUtils.SetTextChange(Form.Controls, "GroupEdit", value);
            Form.Confirm.IsEnabled = !value;
        }

        internal void IniTC()
        {
            // The registered selector is cloned before the xj unit is added, so only this form's
            // copy gains the unit.
            var selector = Tc.GraspSelectorManager.FindSelector(Form.XJtype.TypeName, Form.XJtype.ModeName).Clone();
            selector.Units.Add(GraspControls.Tc.SelectorUnit.xj);
            Form.XJtype.Mode = selector;
            Form.XJtype.SelectorSelected += TcSelectorSelected;
            // 修改预充卡时下拉实体中文本设置
            if (xjCopyInfo != null)
            {
                ReportCommon.SetSelectorEditName(Form.XJtype,
                    xjCopyInfo.GetValue<string>("xjtypeid", ""), "xj");
            }
        }


        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Uses the first row returned by the selector page; its bingingvip decides whether
            // focus moves to Cardno for input or straight to Confirm.
            IHashObject rowData = ((Tc.TcBasePageAction)e.Form.Action).ReturnRowDataList[0];
            if (rowData != null)
            {
                Form.XJTotal.Text = rowData.GetValue<string>("total", "");
                Form.DateBegin.Text = rowData.GetValue<string>("startdata", "");
                Form.DateEnd.Text = rowData.GetValue<string>("enddata", "");
                Form.BingingVip.Value = rowData.GetValue<int>("bingingvip", 0);
                ReportCommon.SetSelectorEditName(Form.XJtype,
                    rowData.GetValue<string>("xjtypeid", ""), "xj");

                // 储值卡需输入卡号
                if (rowData.GetValue<int>("bingingvip", 0) == 1)
                {
                    Form.Cardno.Focus();
                }
                else
                {
                    Form.Confirm.Focus();
                }
            }
        }

        internal void DoFormLoaded(object sender, EventArgs e)
        {
            // Adding needs no existing record; editing or browsing requires
            // ServerContext["xjinfo"], and if it is missing the user is alerted and the form
            // closes.
            if (status == BaseTypePageStatus.状态添加)
            {
                return;
            }

            if (!(ServerContext["xjinfo"] is IHashObject) )
            {
               UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
                Form.Close();
            }
        }
               

        /// <summary>
        /// The number and the type must be non-empty, and a card number is required when BingingVip
        /// is 1; each check names the field and focuses it.
        /// </summary>
        internal void DoConfirmClick(object sender, EventArgs e)
        {

            // 检查正确性
            AppUtilsClient.CheckMessageAndForcus(Form.XJNumber.Text.Trim() == "",
                Form.XJNumber.Label + "不能为空！", Form.XJNumber);
            AppUtilsClient.CheckMessageAndForcus(Form.XJtype.Text.Trim() == "",
                Form.XJtype.Label + "不能为空！", Form.XJtype);

            if (Form.BingingVip.Value!=null && Form.BingingVip.Value.ToString() == "1" && Form.Cardno.Text == "")
        {
            AppUtilsClient.CheckMessageAndForcus(true,
              Form.Cardno.Label + "不能为空！", Form.Cardno);
        }


            IHashObject obj = Form.SaveData();
            // The operator id and the date texts are added on top of the data collected by
            // SaveData.
            obj["operatorid"] = UserInfo.UserID;
            obj["startdata"] = Form.DateBegin.Text;
            obj["enddata"] = Form.DateEnd.Text;

            this.Service.SaveXJJ(obj,
            delegate(IHashObject returnObj)
            {               
                string die = returnObj.GetValue<string>("@errstr", "");                
                // A negative result shows @errstr as an error; otherwise the target grid is
                // refreshed with the current status and the form closes.
                UIUtils.CheckError(returnObj.GetValue<int>("result", 0) < 0, die); 
                
                
                if (TargetForm != null)
                {
                    this.PageParams = Report.GetBasicInformation.RefreshGrid(TargetForm,
                        status, PageParams);
                }
                Form.DoOk();
            });
        }

         internal void DoButtonClickCardno(object sender, EventArgs e)
        {
            ButtonEdit edit = sender as ButtonEdit;
            // ActMode 1 skips the direct lookup and opens the query page with empty search text.
            SelectVipCondData(edit,0, 1);           
        }


        /// <summary>
        /// With ActMode 0, SFlag 0 and a typed number, the card is looked up directly. Exactly one
        /// match fills CardId and Cardno unless the card is in state 1 or 2 or flagged outside its
        /// validity period, and no match is an error. Several matches, or any other call, open the
        /// modal query page instead.
        /// </summary>
        internal void SelectVipCondData(ButtonEdit edit, int SFlag, int ActMode)
        {
           
            if (IsEnter)
            {
                IsEnter = false;
                return;
            }
            string szcard = String.Empty;
            string szname = String.Empty;

            if (ActMode == 0 && SFlag == 0)
            {
                szcard = Form.Cardno.Text.Trim();
                szname = "";
            }
            var action = new SelneFen.Other.VipCard.VipQueryCondSVAction();
            action.PageParams["Auto"] = 1;
            action.PageParams["CondFlag"] = 1;
            
            action.PageParams["szcard"] = szcard;
            action.PageParams["szname"] = szname;
            // Restricts the query to cards with CardState 0.
            action.PageParams["wheresql"] = " and VC.CardState= 0 ";
            //选择是手输的时候
            if ((SFlag == 0 && ActMode == 0 && szcard != "") || SFlag == 1 && ActMode == 0 && szname != "")
            {
                //带出该卡
                IHashObject rdt = new HashObject();
                var serviceHash =new VipQueryCondServiceProxy();
                rdt = serviceHash.GetVipInfo(action.PageParams);
                int DoSign = 0;
                DoSign = rdt.GetValue<int>("rowcount");
                if (DoSign == 1)
                {
                    if (rdt != null)
                    {
                        if (rdt.GetValue<int>("cardstate") == 1 || rdt.GetValue<int>("cardstate") == 2)
                        {
                            Form.Cardno.Focus();
                            UIUtils.CheckError(true, "该卡已经停用或挂失");
                        }
                        if (rdt.GetValue<int>("validdateflag") == 1)
                        {
                            Form.Cardno.Focus();
                            UIUtils.CheckError(true, "该卡不在有效期内！");
                        }                       
                    }
                    
                    Form.CardId.Value=rdt.GetValue<string>("cardid");
                    Form.Cardno.Text = rdt.GetValue<string>("cardno");
                    // Makes the next SelectVipCondData call return without doing anything.
                    IsEnter = true;
                    Form.Confirm.Focus();
                    return;
                }
                UIUtils.CheckError(DoSign == 0, "没有找到符合条件的会员卡。");
            }

            action.ExecuteModal();

            // The Ok handler applies the same state and validity checks to the chosen card before
            // filling CardId and Cardno and moving focus to Confirm.
            action.Form.Ok +=
                delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    if (action.resultObj != null)
                    {
                        
                        if (action.resultObj.GetValue<int>("cardstate") == 1 || action.resultObj.GetValue<int>("cardstate") == 2)
                        {
                            Form.Cardno.Focus();
                            UIUtils.CheckError(true, "该卡已经停用或挂失");
                        }
                        if (action.resultObj.GetValue<int>("validdateflag") == 1)
                        {
                            Form.Cardno.Focus();
                            UIUtils.CheckError(true, "该卡不在有效期内！");
                        }                           
                    }
                    
                    Form.CardId.Value = action.resultObj.GetValue<string>("cardid");                      
                    Form.Cardno.Text = action.resultObj.GetValue<string>("cardno");
                    Form.Confirm.Focus();
                };
        }
        internal void DoKeyDownCardno(object sender, EventArgs e)
        {
            IsEnter = false;
            ButtonEdit edit = sender as ButtonEdit;
            // Key code 13 is Enter, which runs the direct lookup of the typed card number (ActMode
            // 0).
            if (((KeyEventArgs)e).PlatformKeyCode == 13)
            {
                SelectVipCondData(edit, 0, 0);
            }
        }       
       
    
    }
}
