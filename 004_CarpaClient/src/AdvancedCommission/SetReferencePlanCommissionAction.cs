/*
 * Drives a paged list of reference-plan commission bills, with export and print permissions and
 * each toolbar handler acting on the grid's selected row. Initialize copies the date range from
 * the page parameters into the form and disables buttons the user has no permission for. Add and
 * edit open CommissionPlanSettingAction as an MDI page and refresh the grid pager when that form
 * confirms or closes. Delete, audit, unaudit, disable, enable and copy first check the row's
 * billstate or usestate, then ask for confirmation and call the service proxy asynchronously. On
 * success they show a message whose callback refreshes the current page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.AdvancedCommission;
using CarpaServer.AdvancedCommission.Proxy;
using Carpa.Silverlight.Framework;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.AdvancedCommission
{
    /// <summary>
    /// 参照计划提成设置-action
    /// </summary>
    public class SetReferencePlanCommissionAction : ReportBasePager<SetReferencePlanCommissionForm, SetReferencePlanCommissionServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // The base initialization runs first, so Form and PageParams are ready before the date
            // boxes and buttons are touched.
            base.Initialize();
            // The list opens with the start and end dates passed in by the caller, formatted as
            // text by DateUtils.
            this.Form.startdate.Text = DateUtils.DateToStr(this.PageParams["startdate"]);
            this.Form.enddate.Text = DateUtils.DateToStr(this.PageParams["enddate"]);
            // Must run after the form exists; it only ever disables buttons, so a button stays as
            // the form defines it when the permission is granted.
            btnIsEnabled();//按钮权限
        }
        /// <summary>
        /// 是否具有导出权限
        /// </summary>
        public override bool ExportLimit()
        {
            // Read by the base pager to decide whether exporting the grid is allowed.
            return Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_EXPORT;
        }
        /// <summary>
        /// 是否具有打印权限
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_PRINT;
        }


        /// <summary>
        /// 判断是否具有审、批等权限
        /// </summary>
        private void btnIsEnabled()
        {
            // Each permission switches off only its own button: add, delete, edit, audit, unaudit,
            // disable and enable.
            if(!Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_ADD)
                this.Form.addbill.IsEnabled = false;

            if(!Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_DEL)
                this.Form.delbill.IsEnabled = false;

            if(!Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_EDIT)
                this.Form.editbill.IsEnabled = false;

            if(!Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_AUDIT)
                this.Form.ReceiptAudi.IsEnabled = false;

            if(!Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_UNAUDIT)
                this.Form.NoReceiptAudit.IsEnabled = false;

            if(!Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_STOP)
                this.Form.btnDisable.IsEnabled = false;


            if(!Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_START)
                this.Form.btnEnable.IsEnabled = false;
            // Copy-add is hidden rather than disabled, and it follows a different permission from
            // the rest of this page.
            this.Form.Copyaddbill.IsVisible = Limit.LIMIT_INCENTIVE_ACCOUNT_COPY;
        }


        /// <summary>
        /// 查看单据
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject hashData = this.Form.grid.SelectedRowData;
            // Nothing happens when no row is selected.
            if(hashData == null)
                return;

            string pageUrl = "~/AdvancedCommission/CommissionPlanSetting.gaml";
            var pageParams = new HashObject();
            // The viewer opens the bill by its billnumberid, and "showbill" = "1" is passed so the
            // settings page opens in view mode.
            pageParams.Add("billnumberid", hashData["billnumberid"]);
            pageParams.Add("showbill", "1");
            PageManager.ShowModal(pageUrl, pageParams);
        }



        /// <summary>
        /// 新增按钮
        /// </summary>
        public void doInput(object sender, EventArgs e)
        {
            // Opens the query input dialog; "notre" is set to 1 before it runs.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SetReferencePlanCommissionInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // When the dialog confirms, its saved values become the new query. The dates are shown
            // on this form, every value is merged into PageParams for later paging, and the grid
            // is reloaded with them.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject hashData = action.Form.SaveData();
                this.Form.startdate.Text = DateUtils.DateToStr(hashData["startdate"]);
                this.Form.enddate.Text = DateUtils.DateToStr(hashData["enddate"]);
                hashData.CopyTo(this.PageParams);
                GridPagerRefresh.doGridPagerRefresh(hashData, null, null, this.Form.grid);
            };
        }


        /// <summary>
        /// dropdownbox_的下拉框
        /// </summary>
        public void doAddBill(object sender, EventArgs e)
        {
            PageAction action1 = ObjectFactory.Create<PageAction>(typeof(CommissionPlanSettingAction));
            // "Result" = false and no billnumberid, so the settings page starts a new bill.
            action1.PageParams["Result"] = false;
            action1.ExecuteMDI();
            Form form = action1.Form;
            // Both the close and OK events reload the current page, so the list shows the new bill
            // however the editor is left.
            form.Closed += new EventHandler(popup_Closed);
            form.Ok += new EventHandler<CancelEventArgs>(popup_Ok);
        }

        /// <summary>
        /// Reloads the current grid page after the editor confirms, keeping the pager's position.
        /// </summary>
        void popup_Ok(object sender, CancelEventArgs e)
        {
            this.Form.grid.Pager.RefreshPage();
        }

        /// <summary>
        /// Reloads the current grid page when the editor closes, so changes saved before closing
        /// show up too.
        /// </summary>
        void popup_Closed(object sender, EventArgs e)
        {
            this.Form.grid.Pager.RefreshPage();
        }



        /// <summary>
        /// 修改按钮
        /// </summary>
        public void doEditBill(object sender, EventArgs e)
        {
            IHashObject hashData = this.Form.grid.SelectedRowData;
            // Silently ignored when no row is selected, unlike delete and audit, which report it.
            if(hashData == null)
                return;

            // Going by the messages, billstate "3" means disabled and "2" means audited; only
            // bills in neither state may be edited.
            UIUtils.CheckError(hashData["billstate"].ToString() == "3", "该单据已禁用，不允许修改！");
            UIUtils.CheckError(hashData["billstate"].ToString() == "2", "该单据已审核，不允许修改！");
            PageAction action1 = ObjectFactory.Create<PageAction>(typeof(CommissionPlanSettingAction));
            action1.PageParams["billnumberid"] = hashData["billnumberid"];
            // The editor gets the bill id and DraftReadOnly = 0, so the bill opens for editing
            // instead of read-only.
            action1.PageParams["DraftReadOnly"] = 0;
            action1.ExecuteMDI();
            Form form = action1.Form;
            form.Closed += new EventHandler(popup_Closed);
            form.Ok += new EventHandler<CancelEventArgs>(popup_Ok);
        }




        /// <summary>
        /// 删除按钮
        /// </summary>
        public void doDelBill(object sender, EventArgs e)
        {
            IHashObject hashData = this.Form.grid.SelectedRowData;
            // The null check must come before the others because they all index hashData.
            UIUtils.CheckError(hashData == null, "请选择要删除的单据！");
            UIUtils.CheckError(hashData["billstate"].ToString() == "3", "该单据已禁用，不允许删除！");
            UIUtils.CheckError(hashData["billstate"].ToString() == "2", "该单据已审核，不允许删除！");
            // usestate "2" marks a bill that is already referenced, so it cannot be deleted.
            UIUtils.CheckError(hashData["usestate"].ToString() == "2", "该单据已引用，不允许删除！");
            string tipMessage = "参照计划提成单据：【" + hashData["billcode"].ToString() + "】删除后无法找回,是否继续？";
            MessageBoxConfirm.ConfirmOk(tipMessage,
                () =>
                {
                    // The refresh runs only after the server delete succeeds and the user
                    // dismisses the success message.
                    this.Service.Del(hashData, () => MessageBox.Show("删除成功!", () => this.Form.grid.Pager.RefreshPage()));
                });
        }




        /// <summary>
        /// 移动上去具有提示信息
        /// </summary>
        public void doMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            (new SetTipDetailTraveler()).Set(sender, e);
        }


        /// <summary>
        /// 按钮_审核
        /// </summary>
        internal void doReceiptAudit(object sender, EventArgs e)
        {
            IHashObject hashData = this.Form.grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要审核的单据！");
            // Only unaudited bills pass, since audited ("2") and disabled ("3") bills are
            // rejected.
            UIUtils.CheckError(hashData["billstate"].ToString() == "2", "该单据已审核，不需要再次审核！");
            UIUtils.CheckError(hashData["billstate"].ToString() == "3", "该单据已禁用，不能审核！");

            string billcode = hashData["billcode"].ToString();
            // The id and code are read before the dialogs so the asynchronous callbacks can use
            // them.
            int billnumberid = hashData.GetValue<int>("billnumberid");
            string tipMessage = "将审核参照计划提成单据：【" + hashData["billcode"].ToString() + "】,是否继续？";
            var delTip1 = string.Format(
              "系统数据库中已经存在与【{0}】相同编号的规则，不允许审核！\n" +
              "[ 确定] 则将由系统自动修改本单据编号\n" +
              "[ 取消] 则需由您自行修改本单据编号！", billcode);
            // auditState 0 tells the shared Audit call to audit; doNoReceiptAudit sends 1 for the
            // reverse. It is written into the row data before the user confirms.
            hashData["auditState"] = 0;

            MessageBoxConfirm.ConfirmOk(tipMessage,
                () =>
                {
                    // The bill code is checked on the server first. A true result means another
                    // rule already has the same code.
                    this.Service.CheckBillCode(billnumberid, billcode,
                     (result) =>
                     {
                         if(result)
                         {
                             // On a duplicate, the audit goes ahead only if the user confirms the
                             // prompt. Cancelling leaves the bill unaudited so the user can change
                             // the code.
                             MessageBox.Confirm(delTip1, (ifConfirm) =>
                             {
                                 if(ifConfirm)
                                     this.Service.Audit(hashData,
                                         () => MessageBox.Show("审核成功!", () => this.Form.grid.Pager.RefreshPage()));
                             });
                         }
                         else
                         {
                             // With no duplicate, the audit is sent straight away with no second
                             // prompt.
                             this.Service.Audit(hashData,
                                 () => MessageBox.Show("审核成功!", () => this.Form.grid.Pager.RefreshPage()));

                         }

                     }
                    );
                }
            );
        }



        /// <summary>
        /// 按钮_反审核
        /// </summary>
        internal void doNoReceiptAudit(object sender, EventArgs e)
        {
            IHashObject hashData = this.Form.grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要审核的单据！");
            UIUtils.CheckError(hashData["billstate"].ToString() == "3", "该单据已禁用，不能反审核！");
            // Unaudit needs billstate "2". States "3" and "1" are rejected here, and referenced
            // bills (usestate "2") are also refused.
            UIUtils.CheckError(hashData["billstate"].ToString() == "1", "该单据未审核，不能反审核！");
            UIUtils.CheckError(hashData["usestate"].ToString() == "2", "该单据已引用，不能反审核！");
            string tipMessage = "将反审核参照计划提成单据：【" + hashData["billcode"].ToString() + "】,是否继续？";
            hashData["auditState"] = 1;
            MessageBoxConfirm.ConfirmOk(tipMessage,
                () => this.Service.Audit(hashData, () => MessageBox.Show("反审核成功!", () => this.Form.grid.Pager.RefreshPage())));
        }


        /// <summary>
        /// 按钮_禁用
        /// </summary>
        internal void doDisable(object sender, EventArgs e)
        {
            IHashObject hashData = this.Form.grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要禁用的单据！");
            UIUtils.CheckError(hashData["billstate"].ToString() == "1", "该计划未审核，不允许禁用！");
            UIUtils.CheckError(hashData["billstate"].ToString() == "3", "该计划已禁用，不需要再禁用！");

            string tipMessage = "将禁用参照计划提成单据：【" + hashData["billcode"].ToString() + "】,是否继续？";
            // DisableAndEnablestate 0 asks the shared DisableAndEnable call to disable; doEnable
            // sends 1. Only audited bills get this far, because states "1" and "3" are rejected
            // above.
            hashData["DisableAndEnablestate"] = 0;
            MessageBoxConfirm.ConfirmOk(tipMessage,
                () => this.Service.DisableAndEnable(hashData, () => MessageBox.Show("禁用成功!", () => this.Form.grid.Pager.RefreshPage())));
        }


        /// <summary>
        /// 按钮_启用
        /// </summary>
        internal void doEnable(object sender, EventArgs e)
        {
            IHashObject hashData = this.Form.grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要启用的单据！");
            // Any state other than "3" counts as already enabled, so only disabled bills can be
            // re-enabled.
            UIUtils.CheckError(hashData["billstate"].ToString() != "3", "该计划已是启用状态，不需要启用！");

            string tipMessage = "将启用参照计划提成单据：【" + hashData["billcode"].ToString() + "】,是否继续？";
            hashData["DisableAndEnablestate"] = 1;
            MessageBoxConfirm.ConfirmOk(tipMessage,
                () => this.Service.DisableAndEnable(hashData, () => MessageBox.Show("启用成功!", () => this.Form.grid.Pager.RefreshPage())));
        }



        /// <summary>
        /// 复制新增按钮
        /// </summary>
        internal void doCopyAddBill(object sender, EventArgs e)
        {
            IHashObject hashData = this.Form.grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要复制的单据！");
            // Copying has no state check. Any selected bill can be copied, and the copy is
            // requested by id along with the current user's id.
            int billnumberid = hashData.GetValue<int>("billnumberid");
            string tipMessage = "将复制参照提成单据：【" +
                    hashData["billcode"].ToString()
                    + "】,是否继续？";
            MessageBoxConfirm.ConfirmOk(tipMessage,
                () => this.Service.CopyAddBill(billnumberid, UserInfo.UserID,
                    () => MessageBox.Show("复制成功!", () => this.Form.grid.Pager.RefreshPage())));
        }



        /// <summary>
        /// 构造函数
        /// </summary>
        public SetReferencePlanCommissionAction(SetReferencePlanCommissionForm form)
            : base(form)
        {

        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public SetReferencePlanCommissionAction()
        {

        }



        /// <summary>
        /// 创建页面表单对象
        /// </summary>
        protected override SetReferencePlanCommissionForm CreateForm()
        {
            // The form layout is loaded from the page's GAML definition.
            return GamlReader.LoadForm<SetReferencePlanCommissionForm>("AdvancedCommission/SetReferencePlanCommission.gaml");
        }

    }
}
