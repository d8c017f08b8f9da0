/*
 * Edits or views one commission scheme and saves it through a chain of service checks. Initialize
 * fixes the branch to "00001" when branches are not in use, locks the form in view mode and binds
 * Ctrl+S to the OK button. doOk reads the form data and validates it locally, then asks the
 * service whether the name is taken, then whether the chosen branches exist and are within the
 * user's permissions. Only then does it check the scheme state and save. After saving, modify mode
 * closes the page, while add mode clears the form for the next entry.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows;
using Carpa.Net;
using CarpaClient.Utils;
using CarpaClient.Plug;
using MessageBox = Galbenia.Windows.Common.MessageBox;


namespace CarpaClient.AdvancedCommission
{                              
    public class CommissionSchemeEditAction : PageAction<CommissionSchemeEditForm, CarpaServer.AdvancedCommission.Proxy.CommissionSchemeEditServiceProxy>                                                                        
    {                                                                                                                          
        public override void Initialize()                                                                                              
        {                                                                                                                          
            base.Initialize();
            if(!SysData.IfSType)
            {
                // When branches are not in use every scheme is tied to branch "00001"; Save
                // reapplies this after clearing the form.
                Form.DataController.SetValue("stypeid","00001");
            }
            InitForm();
            //绑定Ctrl+s
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
		}

        /// <summary>
        /// 界面初始化
        /// </summary>
        private void InitForm()
        {
            // Flag "3" is view-only: OK is disabled and all input fields become read-only.
            string flag = Form.Flag.Value.ToString();
            if (flag == "3")
            {
                Form.btnOk.IsEnabled = false;
                Form.SchemeName.IsReadOnly = true;
                Form.Subsite.IsReadOnly = true;
                Form.CommissionRule.IsReadOnly = true;
                Form.ReferencePaln.IsReadOnly = true;
                Form.Comment.IsReadOnly = true;
            }
        }

        //绑定Ctrl+s事件
        void DoCtrlS()
        {
            // Ctrl+S clicks OK only while it is visible and enabled, so it does nothing in
            // view-only mode; the click is queued on the dispatcher instead of run inside the
            // hotkey call.
            if (Form.btnOk.IsVisible && Form.btnOk.IsEnabled)
                Form.Dispatcher.BeginInvoke(() => { Form.btnOk.DoClick(); });
        }

        internal void doOk(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            CheckBeforeSave(data);                              //格式验证
            // The name check returns the clashing scheme's name, or "" when the name is free; each
            // next check runs inside the previous callback, so the order is name, branch, state,
            // save.
            Service.ExistsSchemeName(data, result =>            //检测是否重名
            {
                if (result == "")
                {
                    string stypeId = data.GetValue<string>("stypeid");
                    Service.ExistsStype(stypeId, stypeResult =>         //检测分支机构是否都存在，且有权限
                    {
                        if (stypeResult)
                        {
                            CheckCommissionSchemeState(data);  //检测方案状态是否正确
                            Save(data);                         //保存
                        }
                        else
                            MessageBox.Show("分支机构中含有不存在或不在权限范围内的分支机构,请重新选择分支机构！\n\n要放弃编辑，按【Esc】键可关闭窗口退出",
                                () => { this.Form.Subsite.Focus(); });
                    });
                }
                else
                    MessageBox.Show(string.Format("与({0})的名称相同，请重新进行命名！\n\n要放弃编辑，按【Esc】键可关闭窗口退出", result), () => { Form.SchemeName.Focus(); });

            });
        }
               
        /// <summary>
        /// 判断某个方案的状态是否正常，有些方案是不允许编辑的
        /// </summary>
        /// <param name="data"></param>
        private void CheckCommissionSchemeState(IHashObject data)
        {
            // A scheme without "billnumberid" is new and skips the state check; for an existing
            // one the service returns a reason text, and "" means it may be saved.
            string schemecode = data.GetValue<string>("billnumberid");
            if (string.IsNullOrEmpty(schemecode)) return;

            string result = Service.CheckCommissionScheme(data);
            UIUtils.CheckError(result != "", string.Format("{0}，不能保存！", result));
        }

        private void CheckBeforeSave(IHashObject data)
        {
            string ruleId = data.GetValue<string>("commissionruleid");                //提成规则
            string palnId = data.GetValue<string>("referencepalnid");                 //参照计划
            // At least one of the rule and the reference plan must be set, with "-1" counting as
            // unset: rule "-1" with plan "" is reported, while rule "-1" with plan "P01" passes.
            if ((string.IsNullOrEmpty(ruleId) || ruleId == "-1")
                && (string.IsNullOrEmpty(palnId) || palnId == "-1")
                )
            {
                UIUtils.CheckError(true, "必须录入提成规则、参照计划提成的其中一个！");
            }
        }

        private void Save(IHashObject data)
        {
            Service.SaveCommissionSchemeData(data, result =>        //保存数据
                {
                    // The success text and the follow-up depend on the "flag" page parameter
                    // rather than Form.Flag: "2" reports a modification and closes the page
                    // through Form.DoOk.
                    MessageBox.Show(string.Format("提成方案{0}成功!", PageParams.GetValue<string>("flag") == "2"  ? "修改" : "新增"),
                                            () =>  {
                                                if (PageParams.GetValue<string>("flag") == "2") 
                                                {
                                                    Form.DoOk();
                                                }
                                                else 
                                                {
                                                    // In add mode the form is emptied, the fixed branch
                                                    // is set again and Flag is set to "1", so the next
                                                    // scheme can be entered at once.
                                                    Form.DataSource = new HashObject();
                                                    if (!SysData.IfSType)
                                                        Form.DataController.SetValue("stypeid", "00001");
                                                    Form.Flag.Value = "1";
                                                    this.Form.SchemeName.Focus();
                                                }
                                            }
                                      );
                });
        }

        #region
        public CommissionSchemeEditAction(CommissionSchemeEditForm form)
            : base(form)
        {
        }
        public CommissionSchemeEditAction()
        {
        }


        #endregion
        protected override CommissionSchemeEditForm CreateForm()                                                                          
        {                                                                                                                          
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CommissionSchemeEditForm>("AdvancedCommission/CommissionSchemeEdit.gaml");                                             
        }                                                                                                                          
	}

}
