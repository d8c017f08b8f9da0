/*
 * Shows a paged grid of commission rule bills, with commands to add, edit, delete, audit, unaudit,
 * disable, enable and copy them. Most commands read the selected grid row and reject it through
 * UIUtils.CheckError by its billstate. Going by the messages, "1" is unaudited, "2" audited and
 * "3" disabled, and a usestate of "2" means referenced. The command then asks for confirmation,
 * calls the matching service method, and refreshes the current pager page after the success
 * message closes. Initialize fills the date boxes from PageParams and turns off buttons the user
 * has no permission for.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.AdvancedCommission.Proxy;
using Carpa.Silverlight.Framework;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Common;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.AdvancedCommission
{
    /// <summary>
    /// Action逻辑：SetCommissionRuleAction
    /// </summary>
    [PunchHole]
	public class SetCommissionRuleAction: ReportBasePager<SetCommissionRuleForm, SetCommissionRuleServiceProxy>
	{
		#region 初始化

		public override void Initialize()
		{
			base.Initialize();
            // PageParams is expected to hold startdate and enddate when the page opens; both are
            // formatted as text for the date boxes.
            Form.startdate.Text = DateUtils.DateToStr(PageParams["startdate"]);
            Form.enddate.Text = DateUtils.DateToStr(PageParams["enddate"]);
           
            // Permissions are applied once here; the handler only turns buttons off and never
            // turns them back on.
            btnIsEnabled();
		}



        /// <summary>
        /// The export and print permissions come straight from the matching Limit flags.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_INCENTIVE_RULE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_INCENTIVE_RULE_PRINT;
        }

        public void doShowBill(object sender, EventArgs e)
        {
            // With no row selected, this returns quietly, unlike the edit and delete commands,
            // which show an error.
            var hashData = (IHashObject)Form.grid.SelectedRowData;
            if (hashData == null)
                return;
            string strUrl = "~/Vch/NewTcBill.gaml";
            var page = new HashObject();
            // Opens the bill page modally for the selected bill's billnumberid, with ischeck set
            // to "1".
            page.Add("billindexid", hashData["billnumberid"]);
            page.Add("ischeck", "1");
            PageManager.ShowModal(strUrl, page);
        }
		#endregion

        #region 事件处理

        public void doInput(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(SetCommissionRuleInputAction));
            
            action.PageParams["notre"]=1;
         
            // The Ok handler is attached to the form after ExecuteModal is called, and it runs
            // when the input dialog is confirmed.
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // The dialog's saved data supplies the new startdate and enddate shown in the date
                // boxes.
                var formData = action.Form.SaveData();

                Form.startdate.Text = DateUtils.DateToStr(formData["startdate"]);
                Form.enddate.Text = DateUtils.DateToStr(formData["enddate"]);
                // The chosen filter is copied into PageParams, so the page keeps it, and the grid
                // pager is then refreshed with the same data.
                formData.CopyTo(PageParams);
                //Grid级分页刷新
                GridPagerRefresh.doGridPagerRefresh(formData, null, null,Form.grid);
               
            };
        }
         /// <summary>
        /// 按钮权限控制
        /// </summary>
        private void btnIsEnabled()
        {
             // Each permission flag is checked on its own, so a user can end up with any mix of
             // enabled and disabled buttons.
             if (!Limit.LIMIT_INCENTIVE_RULE_EDIT)
                Form.editbill.IsEnabled = false;
             if (!Limit.LIMIT_INCENTIVE_RULE_DEL)
                Form.delbill.IsEnabled = false;
             if (!Limit.LIMIT_INCENTIVE_RULE_AUDIT)
                Form.ReceiptAudi.IsEnabled = false;
            if (!Limit.LIMIT_INCENTIVE_RULE_UNAUDIT)
                Form.NoReceiptAudit.IsEnabled = false;
            if (!Limit.LIMIT_INCENTIVE_RULE_ADD)
                Form.addbill.IsEnabled = false;

            if (!Limit.LIMIT_INCENTIVE_RULE_STOP)
                Form.btnDisable.IsEnabled = false;

            if (!Limit.LIMIT_INCENTIVE_RULE_START)
                Form.btnEnable.IsEnabled = false;
           
           
        }
        /// <summary>
        /// 新增单据，打开一新窗口进行操作
        /// </summary>
        public void doAddBill(object sender, EventArgs e)
        {
            // No billindexid is passed, so the bill page opens in MDI with no existing bill to
            // load.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Vch.NewTcBillAction));                                  
            action.PageParams["Result"] = false;
            action.ExecuteMDI();
            // The grid refreshes on both Closed and Ok, so the list is reloaded after a save and
            // also after the window is simply closed.
            action.Form.Closed += new EventHandler(popup_Closed);
            action.Form.Ok += new EventHandler<CancelEventArgs>(popup_Ok);
        }

        private void popup_Ok(object sender, CancelEventArgs e)
        {
            this.Form.grid.Pager.RefreshPage();
        }

        private void popup_Closed(object sender, EventArgs e)
        {
            this.Form.grid.Pager.RefreshPage();
        }
        /// <summary>
        /// 修改单据，打开一新窗口进行操作
        /// </summary>
        public void doEditBill(object sender, EventArgs e)
        {
            var hashData = (IHashObject)this.Form.grid.SelectedRowData;
            // The null check comes first because the checks after it index into hashData; disabled
            // ("3") and audited ("2") bills cannot be edited.
            UIUtils.CheckError(hashData == null, "请选择要修改的单据！");
            UIUtils.CheckError(hashData["billstate"].ToString() == "3", "该单据已禁用，不允许修改！");
            UIUtils.CheckError(hashData["billstate"].ToString() == "2", "该单据已审核，不允许修改！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Vch.NewTcBillAction));
            action.PageParams["Result"] = false;
            // The selected bill's billnumberid is passed, so the same bill page opens on that bill
            // instead of a new one.
            action.PageParams["billindexid"] = hashData["billnumberid"];
            action.ExecuteMDI();
            action.Form.Closed += new EventHandler(popup_Closed);
            action.Form.Ok += new EventHandler<CancelEventArgs>(popup_Ok);
               
        }
         /// <summary>
        /// 删除单据
        /// </summary>
        public void doDelBill(object sender, EventArgs e)
        {
            var hashData = (IHashObject)this.Form.grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要删除的单据！");
            UIUtils.CheckError(hashData["billstate"].ToString() == "3", "该单据已禁用，不允许删除！");
            UIUtils.CheckError(hashData["billstate"].ToString() == "2", "该单据已审核，不允许删除！");
            // Besides the state checks, a referenced bill (usestate "2") cannot be deleted.
            UIUtils.CheckError(hashData["usestate"].ToString() == "2", "该单据已引用，不允许删除！");

            var tip = "提成规则单据：【" + hashData["billcode"].ToString() + "】删除后无法找回,是否继续？";
            // The delete call is made only after the user confirms, and the grid refreshes only
            // after the success message is closed.
            MessageBoxConfirm.ConfirmOk(tip, 
                ()=>{
                    this.Service.Del(hashData, ()=>{
                        MessageBox.Show("删除成功!", () =>
                        {
                            this.Form.grid.Pager.RefreshPage();
                        });
                    });
                });
        }

        public void doMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new traveler is created on every row mouse enter and given the sender and event
            // args to set the row tip.
            var itemDetailTraveler = new SetTipDetailTraveler();
            itemDetailTraveler.Set(sender, e);
        }
        /// <summary>
        /// 审核提成规则
        /// </summary>
        internal void doReceiptAudit(object sender, EventArgs e)
        {
            var hashData = (IHashObject)this.Form.grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要审核的单据！");
            UIUtils.CheckError(hashData["billstate"].ToString() == "2", "该单据已审核，不需要再次审核！");
            UIUtils.CheckError(hashData["billstate"].ToString() == "3", "该单据已禁用，不能审核！");


            var billcode = hashData["billcode"].ToString();
            // billnumberid is read as an int for CheckBillCode; billcode stays a string for the
            // messages.
            var billnumberid = hashData.GetValue<int>("billnumberid");
            var tip = "将审核提成规则单据：【" + billcode + "】,是否继续？";
            // This is shown when another rule already has the same bill code: OK lets the system
            // change this bill's code, and Cancel leaves it to the user.
            var delTip1 = string.Format("系统数据库中已经存在与【{0}】相同编号的规则，不允许审核！\n" +
                                 "[ 确定] 则将由系统自动修改本单据编号\n" +
                                 "[ 取消] 则需由您自行修改本单据编号！", billcode);
            // Service.Audit handles both directions: auditState 0 here audits, and
            // doNoReceiptAudit sends 1 to unaudit.
            hashData["auditState"] = 0;             //审核
            MessageBoxConfirm.ConfirmOk(tip, 
                ()=>{
                    // A true result means the code is a duplicate; the audit then runs only if the
                    // user accepts the renumbering prompt, and Cancel stops it with no server
                    // call.
                    Service.CheckBillCode(billnumberid, billcode, result =>
                    {
                        if (result)
                        {
                            MessageBox.Confirm(delTip1, ifConfirm =>
                                {
                                    if (ifConfirm)
                                    {
                                        Service.Audit(hashData, ()=>{
                                            MessageBox.Show("审核成功!", () =>
                                            {
                                                this.Form.grid.Pager.RefreshPage();
                                            });
                                        });
                                    }
                                });
                        }
                        else
                        {
                            // With no duplicate code, the audit goes ahead at once after the first
                            // confirmation.
                            Service.Audit(hashData, ()=>{
                                MessageBox.Show("审核成功!", () =>
                                {
                                    this.Form.grid.Pager.RefreshPage();
                                });
                            });

                        }
                    });
                });
        }
        /// <summary>
        /// 反审核提成规则
        /// </summary>
        internal void doNoReceiptAudit(object sender, EventArgs e)
        {
            var hashData = (IHashObject)this.Form.grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要反审核的单据！");
            UIUtils.CheckError(hashData["billstate"].ToString() == "3", "该单据已禁用，不能反审核！");
            // Disabled, unaudited and referenced bills are all rejected, so only an audited bill
            // that is not referenced reaches the confirmation.
            UIUtils.CheckError(hashData["billstate"].ToString() == "1", "该单据未审核，不能反审核！");
            UIUtils.CheckError(hashData["usestate"].ToString() == "2", "该单据已引用，不能反审核！");

            var tip = "将反审核提成规则单据：【" + hashData["billcode"].ToString() + "】,是否继续？";
            hashData["auditState"] = 1;             //反审核
            MessageBoxConfirm.ConfirmOk(tip, 
                ()=>{
                            Service.Audit(hashData, ()=>{
                                MessageBox.Show("反审核成功!", () =>
                                {
                                    this.Form.grid.Pager.RefreshPage();
                                });
                            });
                });
        }
        /// <summary>
        /// 禁用提成规则
        /// </summary>
        internal void doDisable(object sender, EventArgs e)
        {
            var hashData = (IHashObject)this.Form.grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要禁用的单据！");
            // Disabling is blocked for unaudited bills and for bills that are already disabled.
            UIUtils.CheckError(hashData["billstate"].ToString() == "1", "规则未审核，不允许禁用！");
            UIUtils.CheckError(hashData["billstate"].ToString() == "3", "规则已禁用，不需要再禁用！");



            var tip = "将禁用提成规则单据：【" + hashData["billcode"].ToString() + "】,是否继续？";


            // DisableAndEnable serves both commands; this flag picks the direction (0 disables, 1
            // enables).
            hashData["DisableAndEnablestate"] = 0;             //禁用状态0代表禁用，1代表启用

            MessageBoxConfirm.ConfirmOk(tip,
                ()=>{
                    Service.DisableAndEnable(hashData, ()=>{
                        MessageBox.Show("禁用成功!", () =>
                        {
                            this.Form.grid.Pager.RefreshPage();
                        });
                    });
                });
        }
        /// <summary>
        /// 启用提成规则
        /// </summary>
        internal void doEnable(object sender, EventArgs e)
        {
            var hashData = (IHashObject)this.Form.grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要启用的单据！");
            // Any billstate other than "3" is treated as already enabled, so only disabled bills
            // can be enabled.
            UIUtils.CheckError(hashData["billstate"].ToString() != "3", "所选规则已是启用状态，不需要启用！");


            var tip = "将启用提成规则单据：【" + hashData["billcode"].ToString() + "】,是否继续？";


            hashData["DisableAndEnablestate"] = 1;             //禁用状态0代表禁用，1代表启用

            MessageBoxConfirm.ConfirmOk(tip, 
                ()=>{
                    Service.DisableAndEnable(hashData, ()=>{
                        MessageBox.Show("启用成功!", () =>
                        {
                            this.Form.grid.Pager.RefreshPage();
                        });
                    });
                });
        }
        /// <summary>
        /// 复制提成规则
        /// </summary>
        internal void doCopyAddBill(object sender, EventArgs e)
        {
            var hashData = (IHashObject)this.Form.grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要复制的单据！");

            // Copying has no state check; it sends the bill id and the current UserInfo.UserID to
            // CopyAddBill.
            var billnumberid = hashData.GetValue<int>("billnumberid");
            var tip = "将复制提成规则单据：【" + hashData["billcode"].ToString() + "】,是否继续？";

            MessageBoxConfirm.ConfirmOk(tip, 
                ()=>{
                    Service.CopyAddBill(billnumberid, UserInfo.UserID, ()=>{
                        MessageBox.Show("复制成功!", () =>
                        {
                            this.Form.grid.Pager.RefreshPage();
                        });
                    });
                });
        }
        #endregion
        #region 构造方法
        /// <summary>
        /// This constructor passes an existing form to the base; the parameterless one below relies
        /// on CreateForm.
        /// </summary>
        public SetCommissionRuleAction(SetCommissionRuleForm form)
            : base(form)
        {
        }

        public SetCommissionRuleAction()
        {
        }
        #endregion
        #region 重写方法
        /// <summary>
        /// Builds the form from its gaml layout file.
        /// </summary>
        protected override SetCommissionRuleForm CreateForm()
        {
            return GamlReader.LoadForm<SetCommissionRuleForm>("AdvancedCommission/SetCommissionRule.gaml");
        }

        #endregion
	}
}
