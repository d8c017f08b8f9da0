using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    /// <summary>
    /// Area edit page: checks the code and full name for duplicates, then saves an existing area or
    /// adds one under its parent, and opens the custom field design.
    /// </summary>
    public class AreaEditAction : PageAction<AreaEditForm, AreaEditServiceProxy>
    {
        public AreaEditAction(AreaEditForm form) : base(form) { }

        public AreaEditAction() : base() { }

        protected override AreaEditForm CreateForm()
        {
            return GamlReader.LoadForm<AreaEditForm>("Base/AreaEdit.gaml");
        }

        public void doLoaded(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData(true);
            if (data == null)
                return;
            // custom=1 opens the page only to design the custom fields.
            if (this.PageParams.GetValue<string>("custom", string.Empty) == "1")
            {
                this.Form.baseinfo.IsEnabled = false;
                this.Form.pageControl.SelectedTab = this.Form.tbCostom;
                this.Form.btnAddCustom.IsVisible = true;
                this.Form.hsCustom.IsVisible = true;
                this.Form.tabBaseinfo.IsVisible = false;
            }
            if (this.PageParams.GetValue<bool>("view", false) || Convert.ToString(this.Form.deleted.Value).ToLower() == "true")
            {
                this.Form.edUserCode.IsReadOnly = true;
                this.Form.edFullName.IsReadOnly = true;
                this.Form.edName.IsReadOnly = true;
                this.Form.edPinyin.IsReadOnly = true;
                this.Form.edLinkMan.IsReadOnly = true;
                this.Form.edTel.IsReadOnly = true;
                this.Form.edComment.IsReadOnly = true;
                this.Form.btnOk.IsEnabled = false;
            }
        }

        /// <summary>
        /// 生成拼音码
        /// </summary>
        public void _fullNameExit(object sender, EventArgs e)
        {
            this.Form.edPinyin.Text = StringUtils.GetPinyinCode(this.Form.edFullName.Text);
        }

        public void doAddCustom(object sender, EventArgs e)
        {
            XWClientUtils.FormDesign(this.Form, "VpanelCostom", "areatype", false);
        }

        public void doOk(object sender, EventArgs e)
        {
            if (this.PageParams.GetValue<string>("custom", string.Empty) == "1")
            {
                this.Form.DoOk();
                return;
            }
            IHashObject savedata = this.Form.SaveData();
            UIUtils.CheckError("".Equals(this.Form.edUserCode.Text), "编号不能为空！");
            UIUtils.CheckError("".Equals(this.Form.edFullName.Text), "名称不能为空！");
            this.Service.AutoDisableOwningForm = true;
            string usercode = this.Service.ExistsUserCode(savedata);
            if (usercode != "")
            {
                MessageBox.Show("与(" + usercode + ")的编号相同，请重新进行编号！\n\n要放弃编辑，按【Esc】键可关闭窗口退出", () => { this.Form.edUserCode.Focus(); });
                return;
            }
            string fullname = this.Service.ExistsFullName(savedata);
            if (fullname != "")
            {
                MessageBox.Show("与(" + fullname + ")的名称相同，请另取一个名称！\n\n要放弃编辑，按【Esc】键可关闭窗口退出", () => { this.Form.edFullName.Focus(); });
                return;
            }
            // A record with a typeid is saved; one without is added under its parent.
            if (savedata.GetValue<string>("typeid", "") != "")
            {
                this.Service.Save(savedata, delegate(bool success)
                {
                    XWClientBaseInfoCache.InvalidateBaseInfoCache("areatype", savedata["typeid"]);
                    this.Form.DoOk();
                });
            }
            else if (savedata.GetValue<string>("parid", "") != "")
            {
                this.Service.Add(savedata, delegate(bool success)
                {
                    XWClientBaseInfoCache.InvalidateBaseInfoCache("areatype", savedata["parid"]);
                    MessageBox.Show("基本信息添加成功!", () => { this.Form.DoOk(); });
                });
            }
        }
    }
}
