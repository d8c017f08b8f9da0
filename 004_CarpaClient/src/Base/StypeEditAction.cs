using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    /// <summary>
    /// Branch (stype) edit page: checks the code and full name for duplicates, then saves an
    /// existing branch or adds one under its parent. The settlement tab picks an independent or a
    /// dependent branch and, for a dependent one, the accounting unit it settles under.
    /// </summary>
    public class StypeEditAction : PageAction<StypeEditForm, StypeEditServiceProxy>
    {
        public StypeEditAction(StypeEditForm form) : base(form) { }

        public StypeEditAction() : base() { }

        protected override StypeEditForm CreateForm()
        {
            return GamlReader.LoadForm<StypeEditForm>("Base/StypeEdit.gaml");
        }

        public void doLoaded(object sender, EventArgs e)
        {
            this.Form.accountUnit.DataSource = this.ServerContext["accunitdata"] as IEnumerable;
            // A branch already used as another's accounting unit, or one the server says may not
            // change its settlement, keeps its settlement mode.
            if (Convert.ToBoolean(this.ServerContext["IsUsedVerify"]) || !Convert.ToBoolean(this.ServerContext["CanChangeVerify"]))
                this.Form.calcMode.IsReadOnly = true;
            SetAccountUnit();
            if (this.PageParams.GetValue<string>("custom", string.Empty) == "1")
            {
                this.Form.baseinfo.IsEnabled = false;
                this.Form.pageControl.SelectedTab = this.Form.tbCostom;
                this.Form.btnAddCustom.IsVisible = true;
                this.Form.hsCustom.IsVisible = true;
                this.Form.tabBaseinfo.IsVisible = false;
            }
            if (this.PageParams.GetValue<bool>("view", false))
            {
                this.Form.edUserCode.IsReadOnly = true;
                this.Form.edFullName.IsReadOnly = true;
                this.Form.edName.IsReadOnly = true;
                this.Form.edPinyin.IsReadOnly = true;
                this.Form.edLinkMan.IsReadOnly = true;
                this.Form.edTel.IsReadOnly = true;
                this.Form.edPostCode.IsReadOnly = true;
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

        public void doBEnterPress(object sender, EnterPressEventArgs e)
        {
            FillByUserCode(this.Form.bfull1, e);
        }

        public void doGEnterPress(object sender, EnterPressEventArgs e)
        {
            FillByUserCode(this.Form.bfull2, e);
        }

        /// <summary>
        /// Fills a unit selector from the code typed into it, when that code names a unit with no
        /// children.
        /// </summary>
        private void FillByUserCode(XWSelectorEdit edit, EnterPressEventArgs e)
        {
            IHashObject filter = new HashObject();
            filter["tname"] = "btype";
            filter["usercode"] = edit.Text;
            IHashObject value = Service.getBase(filter);
            if (value == null || value.Count == 0 || Convert.ToInt32(value["sonnum"]) != 0)
                return;
            edit.Value = value.GetValue<string>("typeid", "");
            edit.Text = value.GetValue<string>("fullname", "");
            e.Cancel = true;
        }

        public void AfterChange(object sender, EventArgs e)
        {
            SetAccountUnit();
        }

        /// <summary>
        /// Only a dependent branch (calcMode other than 1, as isselfverify is stored) settles under
        /// an accounting unit.
        /// </summary>
        private void SetAccountUnit()
        {
            bool selfVerify = Convert.ToString(this.Form.calcMode.Value) == "1";
            this.Form.accountUnit.IsEnabled = !selfVerify;
            if (selfVerify)
            {
                this.Form.accountUnit.Value = null;
                this.Form.calcFullName.Text = "";
            }
        }

        public void OnAccounUnitChange(object sender, EventArgs e)
        {
            this.Form.calcFullName.Text = this.Form.accountUnit.Text;
        }

        public void doAddCustom(object sender, EventArgs e)
        {
            XWClientUtils.FormDesign(this.Form, "VpanelCostom", "stype", false);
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
            UIUtils.CheckError(Convert.ToString(this.Form.calcMode.Value) != "1" && string.IsNullOrEmpty(Convert.ToString(this.Form.accountUnit.Value)), "请选择核算单位！");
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
            // A record with a typeid is saved; one without is added under its parent. The reply
            // carries the refreshed accounting unit list.
            if (savedata.GetValue<string>("typeid", "") != "")
            {
                this.Service.Save(savedata, delegate(IHashObject result)
                {
                    this.Form.accountUnit.DataSource = result["datasource"] as IEnumerable;
                    XWClientBaseInfoCache.InvalidateBaseInfoCache("stype", savedata["typeid"]);
                    this.Form.DoOk();
                });
            }
            else if (savedata.GetValue<string>("parid", "") != "")
            {
                this.Service.Add(savedata, delegate(IHashObject result)
                {
                    this.Form.accountUnit.DataSource = result["datasource"] as IEnumerable;
                    MessageBox.Show("基本信息添加成功!", () => { this.Form.DoOk(); });
                });
            }
        }
    }
}
