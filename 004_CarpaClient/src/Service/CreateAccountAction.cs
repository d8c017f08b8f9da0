/*
 * Runs the opening-account step for one branch or for all branches. Initialize, doFormLoaded and
 * doChanged decide which panels show and which branch the selector holds. The public doCreate
 * validates the choice, asks for confirmation and calls the private doCreate. The private doCreate
 * calls Service.Create and acts on the returned code. CheckFixedAssetsInit handles fixed-asset
 * results first and may call doCreate again, either after a further confirmation or when a verify
 * page closes. Code -19 restores receivable and payable data per branch and retries with isImport
 * set, so a second -19 is only shown to the user.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    /// <summary>
    /// 期初建账的页面逻辑
    /// </summary>
    public class CreateAccountAction : PageAction< CreateAccountForm , CreateAccountServiceProxy >
    {

        public override void Initialize()
        {
            base.Initialize();
            // The three create-type controls hide unless both isuseacsystem and
            // StypeIndependentOpen are on. doCreate checks the same pair before it demands a type.
            Form.acPanel.IsVisible = SysData.isuseacsystem;
            if (!SysData.isuseacsystem||!SysData.StypeIndependentOpen)
            {
                Form.CKaccount.IsVisible = false;
                Form.CKbusiness.IsVisible = false;
                Form.CreateType.IsVisible = false;                
            }
            if (AppUtilsClient.IsV1Version())
            {
                Form.Message.Text = "● 确认期初建账后，当系统存在已过账会员储值充值单将禁止反开账。\n 如有这类业务，开账前请再次确认期初数据录入正确。";
            }
        }

        public void doCreate(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            if (SysData.isuseacsystem && SysData.StypeIndependentOpen)
            {
                // With both flags on, at least one of business or account must be checked.
                UIUtils.CheckError(!(Form.CKbusiness.IsChecked) && !(Form.CKaccount.IsChecked), "请选择开账类型！");
            }
            // The branch is required only while its selector is visible. A hidden selector sends
            // an empty stypeid, as set below.
            UIUtils.CheckError(Form.stypeFullName.IsVisible && string.IsNullOrEmpty(Form.stypeFullName.Value.ToString()), "分支机构为空不能开账");
            data["ignore"] = true;
            data["stypeid"] = !Form.stypeFullName.IsVisible ? "" : data["stypeid"];            
            MessageBoxConfirm.ConfirmOk("1.正式开账后，各种期初数据将不允许再修改\t\t\n\n2.正式开账后，操作员才可以开始正式录单\t\n\n3.正式开账前,请确认期初建账完成\n\n[ 确认 ] 则正式开账\n\n[ 取消 ] 则放弃开账", delegate
            {
                Service.ShowWaiting(Form, "正在开账");
                if (SysData.isuseacsystem)
                {
                    if (!data.GetValue<bool>("ignore"))
                    {
                        // The callback receives a list whose first item is the ok flag and whose
                        // second item is the branch text used in the mismatch messages.
                        Service.CheckMoney(data["stypeid"].ToString(), 0, delegate(IList re)
                        {
                            bool isOk = (bool)re[0];
                            if (isOk)
                            {
                                // All three paths pass recreate 0 and take endinitial from
                                // chkendinitial, which gives 1 when it is checked and 0 otherwise.
                                doCreate(data["stypeid"].ToString(),false,0,Form.chkendinitial.IsChecked ? (1) : (0));
                            }
                            else
                            {
                                if (string.IsNullOrEmpty((string)re[1]))  UIUtils.CheckError(true, "财务业务对账发生未知错误!");   
                                if (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "V1")  MessageBox.Show("财务业务对账不一致，可以通过财务业务对账报表进行详细查看");
                                else
                                {
                                    if (string.IsNullOrEmpty(data["stypeid"].ToString())) MessageBox.Show("财务业务对账不一致的分支机构有:" + (string)re[1] + "。可以通过财务业务对账报表进行详细查看");
                                    else MessageBox.Show("分支机构【" + (string)re[1] + "】财务业务对账不一致，可以通过财务业务对账报表进行详细查看");
                                }
                            } 
                        });
                    }
                    else {
                        doCreate(data["stypeid"].ToString(),false,0,Form.chkendinitial.IsChecked ? (1) : (0));
                    }
                }
                else {
                    doCreate(data["stypeid"].ToString(),false,0,Form.chkendinitial.IsChecked ? (1) : (0));
                }
                
            });
        }

        /// <summary>
        /// Returns true only when flag is not "gd". For "gd" it always returns false, after
        /// prompting, opening a page or filling errmsg, so the caller stops its own handling. Code
        /// -8 asks the user and, on OK, reruns with recreate 1 and endinitial 1. Codes -2 and -3
        /// show the returned text. Codes -4 and -5 set fixed messages, and any other code sets a
        /// generic message.
        /// </summary>
        private bool CheckFixedAssetsInit(string flag,int returnCode, string returnValue, string stypeid, bool isImport, out string errmsg)
        {
            errmsg = "";
            if (flag == "gd")
            {
                if (returnCode == -8)
                {
                    String str = "系统启用会计期无法衔接结转的折旧计划，折旧计划将会重新计算，确定继续？";
                    MessageBoxConfirm.ConfirmOk(str, delegate
                    {
                        doCreate(stypeid, isImport,1,1);                        
                    });
                    return false;
                }
                else if (returnCode == -1)
                {
                    // For code -1, a verify page opens with returnValue as its stypeid. With the
                    // account system on it is the data page with flag 1; otherwise it is the
                    // non-ac page. Either way, creation reruns with 0 and 0 once the page closes.
                    if (SysData.isuseacsystem)
                    {
                        IHashObject inParam = new HashObject();
                        inParam["stypeid"] = returnValue;
                        inParam["flag"] = 1;
                        PageAction pa = ObjectFactory.Create<PageAction>(typeof(FixedAssetsInitVerifyDataAction));
                        pa.PageParams = inParam;
                        // Closed is hooked before ExecuteModal, so the rerun fires however the
                        // page is closed.
                        pa.Form.Closed += delegate(object sender1, EventArgs e1)
                        {
                            doCreate(stypeid, isImport, 0,0);                            
                        };
                        pa.ExecuteModal();
                    }
                    else {
                        IHashObject inParam = new HashObject();
                        inParam["stypeid"] = returnValue;
                        PageAction pa = ObjectFactory.Create<PageAction>(typeof(FixedAssetsInitVerifyNonAcAction));
                        pa.PageParams = inParam;
                        pa.Form.Closed += delegate(object sender1, EventArgs e1)
                        {
                            doCreate(stypeid, isImport, 0,0);                            
                        };
                        pa.ExecuteModal();
                    }
                    return false;
                }
                else if (returnCode == -2 || returnCode == -3)
                {
                    new MessageBoxDelegate().doMessageBoxDelegateOk(returnValue, Form);
                    return false;
                }
                else if (returnCode == -4)
                {
                    errmsg = "固定资产初始化失败\n由于未引入科目表，相关导入操作失败";
                    return false;
                }
                else if (returnCode == -5)
                {
                    errmsg = "固定资产初始化失败\n固定资产模式不支持ZENITH科目表";
                    return false;
                }
                else {
                    errmsg = "发生未知错误，无法固定资产初始化！";
                    return false;
                }       
            }
            else {
               return true;
            }
        }

        /// <summary>
        /// The business and account choices are read from the check boxes at call time. The result
        /// list holds the code at index 0, a text at index 1 and the fixed-asset flag at index 2.
        /// </summary>
        private void doCreate(string stypeid, bool isImport = false,int recreate=0,int endinitial=0)
        {
            int iscreatebusiness = Form.CKbusiness.IsChecked ? (1) : (0);
            int iscreateaccount = Form.CKaccount.IsChecked ? (1) : (0);
            Service.Create(stypeid, recreate,endinitial, iscreatebusiness, iscreateaccount, result =>
            {
                int returnCode = (int)result[0];
                // Convert.ToString turns a null into "", which the empty check below replaces with
                // the fallback error text.
                String returnValue = (Convert.ToString(result[1]));
                string flag = result[2].ToString();
                string errmsg = "";
                if (!CheckFixedAssetsInit(flag,returnCode, returnValue, stypeid, isImport, out errmsg))
                {                    
                    // errmsg is empty when the helper has already shown a prompt or page, so
                    // nothing more appears here.
                    if (!string.IsNullOrEmpty(errmsg))
                        new MessageBoxDelegate().doMessageBoxDelegateOk(errmsg, Form);
                    return;
                }
                if (returnValue == string.Empty) returnValue = "发生异常错误，错误类型1001";
                // Any non-negative code counts as done. Code 10 adds the notice about missing
                // borrowed serial numbers.
                if (returnCode >= 0)
                {
                    if (returnCode == 10)
                    {
                        new MessageBoxDelegate().doMessageBoxDelegateOk("系统开账已经完成！\n\n由于期初借进数量大于期初借进的序列号数量，需要补录借进的序列号\n\n请以超级用户登录系统并在仓储管理->序列号管理->借欠序列号处理中添加\n\n您也可以用系统重建来补录期初借进的序列号【此时请不要选中清除期初数据选项】", Form);
                    }
                    else
                    {
                        new MessageBoxDelegate().doMessageBoxDelegateOk("系统开账已经完成！", Form);
                    }                    
                }
                else if (returnCode == -1) new MessageBoxDelegate().doMessageBoxDelegateOk("系统已经开账！", Form);
                else if (returnCode == -2 || returnCode == -3 || returnCode == -8 || returnCode == -111) new MessageBoxDelegate().doMessageBoxDelegateOk(returnValue, Form);
                else if (returnCode == -9)
                {
                    // Code -9 opens the verify page with flag 2 and does not retry creation.
                    IHashObject inParam = new HashObject();
                    inParam["stypeid"] = returnValue;
                    inParam["flag"] = 2;
                    PageAction pa = ObjectFactory.Create<PageAction>(typeof(FixedAssetsInitVerifyDataAction));
                    pa.PageParams = inParam;
                    pa.ExecuteModal();
                }
                else if (returnCode == -19)
                {
                    // The first -19 restores data and then calls doCreate with isImport true, with
                    // recreate and endinitial back at 0. A second -19 therefore shows the text
                    // instead of looping.
                    if (!isImport)
                    {
                        string tempStr = stypeid;
                        // With a single branch tempStr holds that branch id, so Split gives one entry
                        // and BillToArapIni is called with that id.
                        if (stypeid.Equals(string.Empty))
                        {
                            // An empty stypeid is replaced by the service's comma list of ids. For
                            // example, "001,002" gives two BillToArapIni calls.
                            tempStr = Service.GetAllStypeId();
                        }       
                        string[] checkArr = tempStr.Split(',');
                        foreach (string typeid in checkArr)
                        {
                            //先将应收应付业务最后一笔对账数据恢复
                            Service.BillToArapIni(typeid);
                        }
                        doCreate(stypeid, true);
                    }
                    else
                    {
                        new MessageBoxDelegate().doMessageBoxDelegateOk(returnValue, Form);
                    }
                }
                else
                {
                    new MessageBoxDelegate().doMessageBoxDelegateOk(string.Format("发生未知错误，无法开账成功！", Convert.ToString(returnValue)), Form);
                }
            });
        }

        /// <summary>
        /// Reads stypeid from the form's saved data and fills iniLabel with the service's text for
        /// the current account and business check states. OnCreateTypeChanged calls this with a
        /// null argument, which it does not use.
        /// </summary>
        public void doShowIniInfo(object sender, SelectorSelectedEventArgs e)
        {
            IHashObject data = Form.SaveData();
            Form.iniLabel.Text = Service.GetAccountIniInfo(data["stypeid"].ToString(), Form.CKaccount.IsChecked ? (1) : (0), Form.CKbusiness.IsChecked ? (1) : (0));
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            // When the main id is "00000" and branches are on, the selector gets "00000" with the
            // all-branches label and the info label is cleared. Otherwise the user's own branch id
            // and name fill it.
            if (Form.MSTypeId.Value.ToString() == "00000" && SysData.IfSType)
            {
                Form.stypeFullName.DisplayField = "全部分支机构";
                Form.DataController.SetValue(Form.stypeFullName.DataField, "00000");
                Form.DataController.SetValue(Form.stypeFullName.DisplayField, "全部分支机构");
                Form.stypeFullName.Value = "00000";
                Form.iniLabel.Text = "";
            }
            else
            {
                Form.stypeFullName.DisplayField = Form.USFullName.Value.ToString();
                Form.DataController.SetValue(Form.stypeFullName.DataField, Form.USTypeId.Value);
                Form.DataController.SetValue(Form.stypeFullName.DisplayField, Form.USFullName.Value);
                Form.stypeFullName.Value = Form.USTypeId.Value;
            }
            // In A8, an empty branch value clears the info label.
            if (AppUtilsClient.produceName == "A8" && string.IsNullOrEmpty(Form.stypeFullName.Value.ToString()))
            {
                Form.iniLabel.Text = "";
            }
        }

        public void doChanged(object sender, EventArgs e)
        {
            // Only an emptied selector is refilled; non-empty text keeps the user's choice.
            if (Form.stypeFullName.Text.Trim() == "")
            {
                if (Form.MSTypeId.Value.ToString() == "00000")
                {
                    Form.stypeFullName.DisplayField = "全部分支机构";
                    Form.DataController.SetValue(Form.stypeFullName.DataField, "00000");
                    Form.DataController.SetValue(Form.stypeFullName.DisplayField, "全部分支机构");
                    Form.stypeFullName.Value = "00000";
                    Form.iniLabel.Text = "";
                }
                else
                {
                    Form.stypeFullName.DisplayField = Form.USFullName.Value.ToString();
                    Form.DataController.SetValue(Form.stypeFullName.DataField, Form.USTypeId.Value);
                    Form.DataController.SetValue(Form.stypeFullName.DisplayField, Form.USFullName.Value);


                    // In this case the label shows the system's initial date value instead of the
                    // service's info text.
                    Form.iniLabel.Text =  Form.SysIniDate.Value.ToString();
                }
            }
            // CKaccount is enabled according to IsSelfVerify for the current selector value. This
            // runs on every change, whether or not the selector was refilled.
            Form.CKaccount.IsEnabled = Service.IsSelfVerify(Form.stypeFullName.Value.ToString());         
        }

        internal void doSet(object sender, EventArgs e)
        {
            // Opens the period settings page modally with style "CreateAccount" and the selected
            // branch's name and id.
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(Sys_FPeriodSetAction));
            IHashObject obj = new HashObject();
            obj["style"] = "CreateAccount";
            obj["stypename"] = Form.stypeFullName.Text;
            obj["stypeid"] = Form.stypeFullName.Value;
            pa.PageParams = obj;
            pa.ExecuteModal();
        }

        internal void OnCreateTypeChanged(object sender, EventArgs e)
        {
            doShowIniInfo(new object(), null);
        }

        public CreateAccountAction(CreateAccountForm form)
          : base(form) { }

        public CreateAccountAction() { }

        protected override CreateAccountForm CreateForm()
        {
            return GamlReader.LoadForm<CreateAccountForm>("Service/CreateAccount.gaml");
        }
    }
    
}
