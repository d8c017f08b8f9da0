using System;
using System.Collections;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Service
{
    /// <summary>
    /// 固定资产初始化 of a branch (FixedAssetsInitService), the fixed-asset twin of
    /// CreateAccountAction: the branch selector starts on all branches or the user's own, the
    /// label shows the branch's start information (GetStypeIniInfo), and the button creates the
    /// fixed-asset start (Create), its answer [code, message, ...] read as CreateAccountAction
    /// reads the fixed-asset ("gd") codes of its own create.
    /// </summary>
    public class FixedAssetsInitAction : PageAction<FixedAssetsInitForm, FixedAssetsInitServiceProxy>
    {
        public FixedAssetsInitAction(FixedAssetsInitForm form)
            : base(form)
        {
        }

        public FixedAssetsInitAction()
        {
        }

        protected override FixedAssetsInitForm CreateForm()
        {
            return GamlReader.LoadForm<FixedAssetsInitForm>("Service/FixedAssetsInit.gaml");
        }

        /// <summary>
        /// Puts the default branch in the selector: all branches ("00000") where branches are
        /// used and the user may see them all, else the user's own branch.
        /// </summary>
        private void SetDefaultStype()
        {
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
                ShowIniInfo();
            }
        }

        private void ShowIniInfo()
        {
            string stypeid = Convert.ToString(Form.stypeFullName.Value);
            if (string.IsNullOrEmpty(stypeid)) return;
            Service.GetStypeIniInfo(stypeid, delegate(string info) { Form.iniLabel.Text = info; });
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            SetDefaultStype();
        }

        internal void doShowIniInfo(object sender, SelectorSelectedEventArgs e)
        {
            ShowIniInfo();
        }

        /// <summary>
        /// An emptied branch box is refilled with the default branch.
        /// </summary>
        internal void doChanged(object sender, EventArgs e)
        {
            if (Form.stypeFullName.Text.Trim() == "")
            {
                SetDefaultStype();
            }
        }

        internal void doInit(object sender, EventArgs e)
        {
            Create(Convert.ToString(Form.stypeFullName.Value), 0);
        }

        /// <summary>
        /// Creates the fixed-asset start of stypeid; isReCreate 1 recalculates the depreciation
        /// plan. The codes are those CreateAccountAction reads for the fixed assets.
        /// </summary>
        private void Create(string stypeid, int isReCreate)
        {
            Service.Create(stypeid, isReCreate, delegate(IList result)
            {
                int returnCode = Convert.ToInt32(result[0]);
                string returnValue = result.Count > 1 ? Convert.ToString(result[1]) : string.Empty;
                if (returnCode >= 0)
                {
                    if (!string.IsNullOrEmpty(returnValue)) MessageBox.Show(returnValue);
                    ShowIniInfo();
                }
                else if (returnCode == -8)
                {
                    MessageBoxConfirm.ConfirmOk("系统启用会计期无法衔接结转的折旧计划，折旧计划将会重新计算，确定继续？", delegate
                    {
                        Create(stypeid, 1);
                    });
                }
                else if (returnCode == -1)
                {
                    IHashObject inParam = new HashObject();
                    inParam["stypeid"] = returnValue;
                    PageAction pa;
                    if (SysData.isuseacsystem)
                    {
                        inParam["flag"] = 1;
                        pa = ObjectFactory.Create<PageAction>(typeof(FixedAssetsInitVerifyDataAction));
                    }
                    else
                    {
                        pa = ObjectFactory.Create<PageAction>(typeof(FixedAssetsInitVerifyNonAcAction));
                    }
                    pa.PageParams = inParam;
                    pa.Form.Closed += delegate(object sender1, EventArgs e1) { Create(stypeid, 0); };
                    pa.ExecuteModal();
                }
                else if (returnCode == -2 || returnCode == -3)
                {
                    new MessageBoxDelegate().doMessageBoxDelegateOk(returnValue, Form);
                }
                else if (returnCode == -4)
                {
                    new MessageBoxDelegate().doMessageBoxDelegateOk("固定资产初始化失败\n由于未引入科目表，相关导入操作失败", Form);
                }
                else if (returnCode == -5)
                {
                    new MessageBoxDelegate().doMessageBoxDelegateOk("固定资产初始化失败\n固定资产模式不支持ZENITH科目表", Form);
                }
                else
                {
                    new MessageBoxDelegate().doMessageBoxDelegateOk("发生未知错误，无法固定资产初始化！", Form);
                }
            });
        }
    }
}
