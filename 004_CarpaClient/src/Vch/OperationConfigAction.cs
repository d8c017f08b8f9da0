/*
 * Drives a bill-configuration page for one business type, taken from the page parameter
 * businesstype. Initialize first hides the controls that do not apply to that type. It then sets
 * up the branch group and the Branch selector, loads the two save checkboxes for a branch, and
 * fills each still-visible print and price control from the service, keyed by the control's own
 * Name. Later edits are written back at once by the event handlers: per-branch checkbox flags
 * through ChangeConfig and other settings through changeSysConfig. Handlers that read Branch need
 * Initialize to have run, because that is the only place the field is assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic; 
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Selector;

namespace CarpaClient.vch
{
	/// <summary>
	/// Action paired with OperationConfigForm; the proxy type argument supplies Service, through
	/// which every configuration read and write on this page goes.
	/// </summary>
	[Component]
	public class OperationConfigAction : PageAction<OperationConfigForm, CarpaServer.vch.Proxy.OperationConfigServiceProxy>
	{
        /// <summary>
        /// Wraps Form.BranchGroup together with the BranchType radio list and the Branch selector;
        /// its TCControl calls address its selectors separately by index 0 and 1.
        /// </summary>
        private BCGroupControl _BCGroup;
        /// <summary>
        /// Assigned in Initialize from the form's Branch control; its Value is the branch id sent
        /// with every per-branch read and write below.
        /// </summary>
        private XWSelectorEdit Branch;

        public OperationConfigAction(OperationConfigForm form)
            : base(form)
        {
        }

        public OperationConfigAction()
        {
        }

        protected override OperationConfigForm CreateForm()
        {
            return GamlReader.LoadForm<OperationConfigForm>("vch/OperationConfig.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // Must run before the size-print block below, because that block loads and locks only
            // the controls that are still visible after this call.
            InitControlState();

            // Clone of the form's current data; ctypeid and cfullname are read from it only to
            // preset the second selector when AppUtils.IsJmOperator is true.
            IHashObject EtypeOfCurBranch = Form.SaveData().Clone();
            string id = EtypeOfCurBranch.GetValue<string>("ctypeid");
            string name = EtypeOfCurBranch.GetValue<string>("cfullname");

            _BCGroup = new BCGroupControl(Form, Form.BranchGroup,
                "BranchType", "Branch");
            // Both selectors accept only leaf entries.
            _BCGroup.TCControl_SetIsSelectLeaf(0, true);
            _BCGroup.TCControl_SetIsSelectLeaf(1, true);
            // Only businesstype 2 gives the first selector an extra select-type string; every
            // other type keeps its default.
            if (PageParams.GetValue<int>("businesstype", 0) == 2) // 销售业务
                _BCGroup.TCControl_SetSelectType(0, "SELECTTYPE=11|ISQUICKQUERY=1");

            Branch = Form.FindControl<XWSelectorEdit>("Branch");

            RadioButtonList rdoBranchType = Form.FindControl<RadioButtonList>("BranchType");

            // The branch-type radio is locked for businesstype 1 and enabled otherwise; the
            // IsJmOperator branch below locks it again for every type.
            rdoBranchType.IsEnabled = !(PageParams.GetValue<int>("businesstype", 0) == 1);

            if (!AppUtils.IsJmOperator)
            {
                // 盟店服务商只能查询加盟店或直营店
                // 选择加盟店 or 服务商
                SelectorUtils.SetSelectorSqlForWhere(Branch,
                    "and selfhelp=0 ");
            }
            else
            {
                // For an IsJmOperator user the group is fixed: the radio is locked on index 1 and
                // the second selector is disabled and preset to the id and name read above, so no
                // other branch can be picked.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, id);
                _BCGroup.TCControl_SetDefaultText(1, name);
                rdoBranchType.IsEnabled = false;
                // Branch params are loaded for the operator's own branch. A null reply becomes an
                // empty HashObject, so both checkboxes fall back to unchecked.
                IHashObject data = Service.GetBranchParams(AppUtils.branchid, PageParams.GetValue<int>("businesstype", -1));

                if (data == null)
                {
                     data = new HashObject();    
                }

                IHashObject paramsOfCurBranch = data;
                Form.MoreUnallowedSave.IsChecked = paramsOfCurBranch.GetValue<bool>("moreunallowedsave", false);
                Form.LessUnallowedSave.IsChecked = paramsOfCurBranch.GetValue<bool>("lessunallowedsave", false);
            }

            // Each new Branch value reloads the two checkboxes from the service for that branch
            // and business type; a null reply or missing keys leave them unchecked.
            Branch.Change += (sender, e) =>
            {
                IHashObject data = Service.GetBranchParams(Branch.Value.ToString(), PageParams.GetValue<int>("businesstype", -1));

                if (data == null)
                {
                    data = new HashObject();
                }

                IHashObject paramsOfCurBranch = data;
                Form.MoreUnallowedSave.IsChecked = paramsOfCurBranch.GetValue<bool>("moreunallowedsave", false);
                Form.LessUnallowedSave.IsChecked = paramsOfCurBranch.GetValue<bool>("lessunallowedsave", false);
            };

            // Switching branch type only clears the two checkboxes on screen; nothing is sent to
            // the service here.
            rdoBranchType.Change += (sender, e) =>
            {
                Form.MoreUnallowedSave.IsChecked = false;
                Form.LessUnallowedSave.IsChecked = false;
            };

            #region ---- 单据尺码打印控制 ----
            // Each visible control is filled by GetSizePrintConfig using businesstype and the
            // control's Name as the key. The change handlers save under that same Name, so
            // renaming a control makes it read and write a different setting. Hidden controls are
            // neither read nor set.
            if (Form.rdoList.IsVisible)
                Form.rdoList.Value = Service.GetSizePrintConfig(PageParams.GetValue<int>("businesstype", -1), Form.rdoList.Name);
            if (Form.cboQuickPrint.IsVisible)
                Form.cboQuickPrint.Value = Service.GetSizePrintConfig(PageParams.GetValue<int>("businesstype", -1), Form.cboQuickPrint.Name);
            if (Form.cboPrintAfterPost.IsVisible)
                Form.cboPrintAfterPost.Value = Service.GetSizePrintConfig(PageParams.GetValue<int>("businesstype", -1), Form.cboPrintAfterPost.Name);
            if (Form.cboPriceTrack.IsVisible)
                Form.cboPriceTrack.Value = Service.GetSizePrintConfig(PageParams.GetValue<int>("businesstype", -1), Form.cboPriceTrack.Name);
            if (Form.cboPriceTrackByBranch.IsVisible)
                Form.cboPriceTrackByBranch.Value = Service.GetSizePrintConfig(PageParams.GetValue<int>("businesstype", -1), Form.cboPriceTrackByBranch.Name);
            if (Form.cboGZSDJRQBXYDQRQXT.IsVisible)
                Form.cboGZSDJRQBXYDQRQXT.Value = Service.GetSizePrintConfig(PageParams.GetValue<int>("businesstype", -1), Form.cboGZSDJRQBXYDQRQXT.Name);
            if (this.Form.cboCanPrintAfterPost.IsVisible)
                Form.cboCanPrintAfterPost.Value = Service.GetSizePrintConfig(PageParams.GetValue<int>("businesstype", -1), this.Form.cboCanPrintAfterPost.Name);
            if (this.Form.cboCanPrintAfterSave.IsVisible)
                Form.cboCanPrintAfterSave.Value = Service.GetSizePrintConfig(PageParams.GetValue<int>("businesstype", -1), this.Form.cboCanPrintAfterSave.Name);
            if (Form.cboNullSizePrint.IsVisible)
                Form.cboNullSizePrint.Value = Service.GetSizePrintConfig(PageParams.GetValue<int>("businesstype", -1), Form.cboNullSizePrint.Name);

            // When AppUtils.branchid starts with this prefix, the nine controls loaded above are
            // made read-only, again only where they are visible.
            if (AppUtils.branchid.StartsWith("00004"))
            {
                if (Form.rdoList.IsVisible)
                    Form.rdoList.IsEnabled = false;
                if (Form.cboQuickPrint.IsVisible)
                    Form.cboQuickPrint.IsEnabled = false;
                if (Form.cboPrintAfterPost.IsVisible)
                    Form.cboPrintAfterPost.IsEnabled = false;
                if (Form.cboPriceTrack.IsVisible)
                    Form.cboPriceTrack.IsEnabled = false;
                if (Form.cboPriceTrackByBranch.IsVisible)
                    Form.cboPriceTrackByBranch.IsEnabled = false;
                if (Form.cboGZSDJRQBXYDQRQXT.IsVisible)
                    Form.cboGZSDJRQBXYDQRQXT.IsEnabled = false;
                if (this.Form.cboCanPrintAfterPost.IsVisible)
                    this.Form.cboCanPrintAfterPost.IsEnabled = false;
                if (Form.cboNullSizePrint.IsVisible)
                    Form.cboNullSizePrint.IsEnabled = false;
                if (this.Form.cboCanPrintAfterSave.IsVisible)
                    this.Form.cboCanPrintAfterSave.IsEnabled = false;
            }
            #endregion
        }

        /// <summary>
        /// Shows or hides controls by businesstype and prefixes the title with the business name.
        /// Example: businesstype 3 hides hpPriceTrack and cboPriceTrackByBranch and turns title T
        /// into '库存管理-T'. For 0 or any unlisted value nothing is hidden and businessname stays
        /// empty, which gives '-T'.
        /// </summary>
        private void InitControlState()
        {
            string businessname = string.Empty;
            switch (PageParams.GetValue<int>("businesstype", -1))
            { // 进销存分类 0 订货 1 采购 2 销售 3 库存 4 配送 5 零售 6 财务 7 往来
                case 1:
                    businessname = "采购管理";
                    Form.cboPriceTrackByBranch.IsVisible = false;
                    break;
                case 2:
                    businessname = "销售管理";
                    break;
                case 3:
                    businessname = "库存管理";
                    Form.hpPriceTrack.IsVisible = false;
                    Form.cboPriceTrackByBranch.IsVisible = false;
                    break;
                case 4:
                    businessname = "配送管理";
                    Form.cboPriceTrackByBranch.IsVisible = false;
                    break;
                case 5:
                    businessname = "零售管理";
                    Form.BranchGroup.IsVisible = false;
                    Form.QtyConfig.IsVisible = false;
                    Form.s2.IsVisible = false;
                    Form.cboPrintAfterPost.IsVisible = false;
                    Form.cboPriceTrack.IsVisible = false;
                    Form.cboPriceTrackByBranch.IsVisible = false;
                    break;
                // Types 6 and 7 hide the same set of controls and differ only in the title.
                case 6:
                    Form.rdoList.IsVisible = false;
                    Form.BranchGroup.IsVisible = false;
                    Form.QtyConfig.IsVisible = false;
                    Form.s2.IsVisible = false;
                    Form.cboPriceTrack.IsVisible = false;
                    Form.cboPriceTrackByBranch.IsVisible = false;
                    Form.cboNullSizePrint.IsVisible = false;
                    businessname = "财务管理";
                    break;
                case 7:
                    Form.rdoList.IsVisible = false;
                    Form.BranchGroup.IsVisible = false;
                    Form.QtyConfig.IsVisible = false;
                    Form.s2.IsVisible = false;
                    Form.cboPriceTrack.IsVisible = false;
                    Form.cboPriceTrackByBranch.IsVisible = false;
                    Form.cboNullSizePrint.IsVisible = false;
                    businessname = "往来管理";
                    break;
            }
            Form.Title = string.Format("{0}-{1}", businessname, Form.Title);
        }

        #region ----Events----
        /// <summary>
        /// 单据配置参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChangeConfig(object sender, EventArgs e)
        {
            IHashObject hos = new HashObject();
            CheckBox cbo = sender as CheckBox;

            // Without a branch, the click is undone by toggling the checkbox back, and nothing is
            // sent.
            if (!CheckBranchSelected())
            {
                MessageBox.Show("请先选择分支机构");
                cbo.IsChecked = !cbo.IsChecked;
                return;
            }

            // The service receives 1 or 0, the checkbox Name as the field, the branch id and the
            // business type, so each branch keeps its own flag for each type.
            hos.Add("ischecked", cbo.IsChecked ? 1 : 0);
            hos.Add("field", cbo.Name);
            hos.Add("branchid", Branch.Value);
            hos.Add("businesstype", PageParams.GetValue<int>("businesstype", -1));

            Service.ChangeConfig(hos);
        }

        /// <summary>
        /// Saves the radio list's current value under its Name for this business type; the message
        /// tells the user the change applies after logging in again.
        /// </summary>
        internal void DoChangConfigRdoList(object sender, EventArgs e)
        {
            RadioButtonList rbl = sender as RadioButtonList;
            string value = rbl.Value.ToString();

            Service.changeSysConfig(value, PageParams.GetValue<int>("businesstype", -1), rbl.Name);
            MessageBox.Show("修改配置【单据尺码打印控制】,重新登陆生效!");
        }

        internal void DoChangConfigCBO(object sender, EventArgs e)
        {
            CheckBox cbo = sender as CheckBox;
            // Converting cbo.Value to an int and back to text gives the flag string that is
            // compared and saved below, for example '1' when the box is ticked.
            var flag = Convert.ToInt32(cbo.Value).ToString();
            if (cbo.Name == "cboCanPrintAfterSave")
            {
                if (flag == "1"
                    && this.Form.cboCanPrintAfterPost.IsChecked)
                {
                    // The box that was just ticked is cleared only after the user closes the
                    // message. Nothing is saved for this click.
                    Galbenia.Windows.Common.MessageBox.Show("【保存草稿自动打印】不能与【过账后才允许打印】同时生效", () =>
                    {
                        this.Form.cboCanPrintAfterSave.IsChecked = false;
                    });
                    return;
                }
            }
            // Mirror of the check above: ticking cboCanPrintAfterPost while cboCanPrintAfterSave
            // is ticked is refused the same way. Unticking either box never meets these checks and
            // is always saved.
            if (cbo.Name == "cboCanPrintAfterPost")
            {
                if (flag == "1"
                    && this.Form.cboCanPrintAfterSave.IsChecked)
                {
                    Galbenia.Windows.Common.MessageBox.Show("【保存草稿自动打印】不能与【过账后才允许打印】同时生效", () =>
                    {
                        this.Form.cboCanPrintAfterPost.IsChecked = false;
                    });
                    return;
                }
            }
            
            // Reached only when no conflict was found; saves the flag under the checkbox Name for
            // this business type.
            Service.changeSysConfig(flag, PageParams.GetValue<int>("businesstype", -1), cbo.Name);
        }
        #endregion

        #region ----inner Functions----
        /// <summary>
        /// True when the text of Branch.Value is non-empty; DoChangeConfig uses it to refuse
        /// per-branch saves before a branch is picked.
        /// </summary>
        private bool CheckBranchSelected()//检查是否存在合法分店
        {
            if (string.IsNullOrEmpty((Branch.Value).ToString())) return false;
            else return true;
        }

        /// <summary>
        /// Ignores a null result. Otherwise it joins the ktypeid of each returned row into
        /// args['ktypeids'] with commas, so rows holding A and B give 'A,B'.
        /// </summary>
        internal void doAfterSelectorClosed(object sender, EventArgs e, IHashObject returnData)
        {
            if (returnData == null) return;
            string returnValueField = "ktypeid";
            IHashObject args = new HashObject();
            args["businesstype"] = PageParams.GetValue<int>("businesstype", -1);
            args["etypeid"] = AppUtils.UserID;
            args["ktypeids"] = "";

            foreach (IHashObject ktypeid in returnData["returndata"] as IList)
            {
                // The empty-string check decides whether a comma is needed, so the list never
                // starts with one.
                if (args["ktypeids"].ToString() == "")
                    args["ktypeids"] = ktypeid[returnValueField].ToString();
                else
                    args["ktypeids"] += "," + ktypeid[returnValueField].ToString();
            }
        }
        #endregion

        /// <summary>
        /// Same reload as the Branch.Change lambda in Initialize: reads params for the selected
        /// branch and sets both checkboxes, leaving them unchecked when the reply is null or lacks
        /// the keys.
        /// </summary>
        private void Branch_Change(object sender, System.EventArgs e)
        {
            IHashObject data = Service.GetBranchParams(Branch.Value.ToString(), PageParams.GetValue<int>("businesstype", -1));

            if (data == null)
            {
                data = new HashObject();
            }

            IHashObject paramsOfCurBranch = data;
            Form.MoreUnallowedSave.IsChecked = paramsOfCurBranch.GetValue<bool>("moreunallowedsave", false);
            Form.LessUnallowedSave.IsChecked = paramsOfCurBranch.GetValue<bool>("lessunallowedsave", false);
        }

        /// <summary>
        /// Same effect as the BranchType change lambda: clears both checkboxes on screen only.
        /// </summary>
        private void BranchType_Change(object sender, System.EventArgs e)
        {
            Form.MoreUnallowedSave.IsChecked = false;
            Form.LessUnallowedSave.IsChecked = false;
        }

        private void ClearCanPrintAfterSave()
        {
            this.Form.cboCanPrintAfterSave.IsChecked = false;
        }

        private void ClearCanPrintAfterPost()
        {
            this.Form.cboCanPrintAfterPost.IsChecked = false;
        }


    }
}
