/*
 * Backs the commission scheme list, where every button works on the grid's selected row. Add, edit
 * and view open CommissionSchemeEditAction modally and pass the mode in PageParams["flag"] ("1",
 * "2" and "3"). Delete, audit, reverse audit, disable and enable first check the row's billstate
 * (reverse audit also checks usestate) and ask for confirmation. They then call the matching
 * Service method, and the grid is refreshed only when the reply's re is "0". The query button
 * gathers filter criteria on another page and reloads the grid with them, keeping them in this
 * page's PageParams.
 */
using System;
using System.Collections.Generic;
using CarpaServer.AdvancedCommission.Proxy;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.AdvancedCommission;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System.Data;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaClient.Report;
namespace CarpaClient.AdvancedCommission
{
    /// <summary>
    /// 当前页面的操作类。
    /// 根据业务需要编写自定义的方法。
    /// </summary>
    public class CommissionSchemeListAction
        : ReportBasePager<CommissionSchemeListForm, CommissionSchemeListServiceProxy>
    {
        #region 页面初始化
        /// <summary>
        /// 覆盖父类的方法。
        /// </summary>
        public override void Initialize()
        {
            // Each button gets exactly one permission flag, set only here, so it does not change
            // with the selected row; the per-row state rules are enforced in the handlers instead.
            base.Initialize();
            //页面按钮权限添加
            Form.btnAddNew.IsEnabled = Limit.LIMIT_INCENTIVE_COMMISSIONSCHEME_ADD;
            Form.btnEdit.IsEnabled = Limit.LIMIT_INCENTIVE_COMMISSIONSCHEME_EDIT;
            Form.btnDelete.IsEnabled = Limit.LIMIT_INCENTIVE_COMMISSIONSCHEME_DEL;
            Form.btnView.IsEnabled = Limit.LIMIT_INCENTIVE_COMMISSIONSCHEME_VIEW;
            Form.btnAudit.IsEnabled = Limit.LIMIT_INCENTIVE_COMMISSIONSCHEME_AUDIT;
            Form.btnReverseAudit.IsEnabled = Limit.LIMIT_INCENTIVE_COMMISSIONSCHEME_UNAUDIT;
            Form.btnDisable.IsEnabled = Limit.LIMIT_INCENTIVE_COMMISSIONSCHEME_STOP;
            Form.btnEnable.IsEnabled = Limit.LIMIT_INCENTIVE_COMMISSIONSCHEME_START;
        }
        #endregion
        #region 按钮权限
        /// <summary>
        /// 导出按钮权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Export and print use their own permission flags, separate from the toolbar button
            // flags above.
            return Limit.LIMIT_INCENTIVE_COMMISSIONSCHEME_EXPORT;
        }
        /// <summary>
        /// 打印按钮权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_INCENTIVE_COMMISSIONSCHEME_PRINT;
        }
        #endregion
        #region 新增
        /// <summary>
        /// 新增按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doAdd(object sender, EventArgs e)
        {
            PageAction pageact = ObjectFactory.Create<PageAction>(typeof(CommissionSchemeEditAction));
            // Flag "1" opens the edit page for a new scheme, so no billnumberid is passed.
            pageact.PageParams["flag"] = "1";//参数传一个保存状态
            pageact.ExecuteModal();
            // The grid reloads on Closed, so it refreshes however the dialog ends. doEdit reloads
            // only on Ok.
            pageact.Form.Closed += (a, b) => { Form.grid.Pager.RefreshPage(); };
        }
        #endregion
        #region 修改
        /// <summary>
        /// 修改按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doEdit(object sender, EventArgs e)
        {
            IHashObject curData = Form.grid.SelectedRowData;

            // With no selection this returns silently, unlike doDelete and the other state
            // handlers, which report an error.
            if (curData == null) return;
            string billstate = curData.GetValue<string>("billstate");
            string billnumberid = curData.GetValue<string>("billnumberid");
            // Only billstate "未审核" may be edited. CheckError receives the condition that must not
            // hold, together with the message for it.
            UIUtils.CheckError(billstate != "未审核", "当前提成方案不能被修改！");

            PageAction pageact = ObjectFactory.Create<PageAction>(typeof(CommissionSchemeEditAction));
            // Flag "2" plus billnumberid tells the edit page which existing scheme to load for
            // changes.
            pageact.PageParams["flag"] = "2";//参数传一个修改状态
            pageact.PageParams["billnumberid"] = billnumberid;
            pageact.ExecuteModal();
            pageact.Form.Ok += (a, b) => { Form.grid.Pager.RefreshPage(); };
        }
        #endregion
        #region 详情
        /// <summary>
        /// 详情按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doView(object sender, EventArgs e)
        {
            IHashObject curData = Form.grid.SelectedRowData;
            if (curData == null) return;
            string billnumberid = curData.GetValue<string>("billnumberid");
            //打开编辑窗口
            PageAction pageact = ObjectFactory.Create<PageAction>(typeof(CommissionSchemeEditAction));
            // Flag "3" is the view mode. No billstate check is made, so any selected scheme opens,
            // and no refresh handler is attached.
            pageact.PageParams["flag"] = "3";//参数传一个查看状态
            pageact.PageParams["billnumberid"] = billnumberid;
            pageact.ExecuteModal();
        }

        #endregion
        #region 删除
        /// <summary>
        /// 删除按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDelete(object sender, EventArgs e)
        {
            XWGrid grid = Form.grid;
            IHashObject hashData = grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要删除的单据！");
            // Deletion follows the same rule as editing: only "未审核" passes, so audited and
            // disabled schemes are refused before the server is called.
            UIUtils.CheckError(hashData["billstate"].ToString() != "未审核", "只能删除保存状态的方案！");
            string msgconfirm = "提成方案：【" + hashData["schemename"].ToString() + "】删除后无法找回,是否继续？";
            // The service call sits inside the confirmation callback, so cancelling sends nothing.
            // hashData is captured by the closures as the row selected when the button was
            // pressed.
            MessageBoxConfirm.ConfirmOk(msgconfirm, delegate()
            {
                Service.Del(hashData, delegate(IHashObject Result)
                {
                    // A re of "0" is the success path. The grid reloads first, and the server's
                    // msg is shown from the refresh callback, so it appears after the new rows.
                    // For any other re, msg is shown and the grid is left untouched.
                    if (Result["re"].ToString() == "0")
                    {
                        grid.Pager.Refresh(delegate() { MessageBox.Show(Result["msg"].ToString()); });
                    }
                    else
                    {
                        MessageBox.Show(Result["msg"].ToString());
                    }
                });
            });          
        }
        #endregion
        #region 审核
        /// <summary>
        /// 审核按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doAudit(object sender, EventArgs e)
        {
            XWGrid grid = Form.grid;
            IHashObject hashData = grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要审核的单据！");
            // Only "未审核" rows can be audited. The server's reply is handled exactly as in
            // doDelete.
            UIUtils.CheckError(hashData["billstate"].ToString() != "未审核", "已审核单据不能重复审核！"); ;
            MessageBoxConfirm.ConfirmOk("确认对方案：【" + hashData["schemename"].ToString() + "】进行审核？", delegate()
            {
                Service.Audit(hashData, delegate(IHashObject Result)
                {
                    if (Result["re"].ToString() == "0")
                    {
                        grid.Pager.Refresh(delegate() { MessageBox.Show(Result["msg"].ToString()); });
                    }
                    else
                    {
                        MessageBox.Show(Result["msg"].ToString());
                    }
                });
            });
        }
        #endregion
        #region 反审核
        /// <summary>
        /// 反审核按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doReverseAudit(object sender, EventArgs e)
        {
            XWGrid grid = Form.grid;
            IHashObject hashData = grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要反审核的单据！");
            // The reference check runs first, so a referenced scheme gets that message even if it
            // is not audited. After that, only "已审核" rows may be reverse-audited.
            UIUtils.CheckError(hashData["usestate"].ToString() == "已引用", "已引用方案不能进行反审核！");
            UIUtils.CheckError(hashData["billstate"].ToString() != "已审核", "只能对已审核单据进行反审核！");

            MessageBoxConfirm.ConfirmOk("确认对方案：【" + hashData["schemename"].ToString() + "】进行反审核？", delegate()
            {
                Service.ReverseAudit(hashData, delegate(IHashObject Result)
                {
                    if (Result["re"].ToString() == "0")
                    {
                        grid.Pager.Refresh(delegate() { MessageBox.Show(Result["msg"].ToString()); });
                    }
                    else
                    {
                        MessageBox.Show(Result["msg"].ToString());
                    }
                });
            });
        }
        #endregion
        #region 禁用
        /// <summary>
        /// 禁用按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDisable(object sender, EventArgs e)
        {
            XWGrid grid = Form.grid;
            IHashObject hashData = grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要禁用的单据！");
            // An already disabled row is caught here to give a specific message; the next check
            // would refuse it anyway, since only "已审核" passes. Example: "禁用" stops here, "未审核"
            // stops at the next line.
            UIUtils.CheckError(hashData["billstate"].ToString() == "禁用", "已禁用单据不能重复禁用！");
            UIUtils.CheckError(hashData["billstate"].ToString() != "已审核", "单据未审核，不允许禁用！");
            MessageBoxConfirm.ConfirmOk("确认对方案：【" + hashData["schemename"].ToString() + "】进行禁用？", delegate()
            {
                Service.Disable(hashData, delegate(IHashObject Result)
                {
                    if (Result["re"].ToString() == "0")
                    {
                        grid.Pager.Refresh(delegate() { MessageBox.Show(Result["msg"].ToString()); });
                    }
                    else
                    {
                        MessageBox.Show(Result["msg"].ToString());
                    }
                });
            });
        }
        #endregion
        #region 启用
        /// <summary>
        /// 启用按钮事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doEnable(object sender, EventArgs e)
        {
            XWGrid grid = Form.grid;
            IHashObject hashData = grid.SelectedRowData;
            UIUtils.CheckError(hashData == null, "请选择要启用的单据！");
            // This mirrors doDisable: only rows whose billstate is "禁用" pass.
            UIUtils.CheckError(hashData["billstate"].ToString() != "禁用", "所选单据未被禁用，不需要启用！");

            MessageBoxConfirm.ConfirmOk("确认对方案：【" + hashData["schemename"].ToString() + "】进行启用？", delegate()
            {
                Service.Enable(hashData, delegate(IHashObject Result)
                {
                    if (Result["re"].ToString() == "0")
                    {
                        grid.Pager.Refresh(delegate() { MessageBox.Show(Result["msg"].ToString()); });
                    }
                    else
                    {
                        MessageBox.Show(Result["msg"].ToString());
                    }
                });
            });
        }
        #endregion
        #region 查询
        /// <summary>
        /// 查询按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CommissionSchemeQueryAction));
            // notre = 1 is read by the query page. The criteria are collected from its form in the
            // Ok handler below.
            action.PageParams["notre"] = 1;//参数传一个不返回表单结果的状态
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject paras = action.Form.SaveData();
                // The criteria are copied into this page's PageParams so the filter stays with the
                // page after the dialog closes. The same values are passed to doGridPagerRefresh
                // to reload the grid.
                paras.CopyTo(PageParams);
                GridPagerRefresh.doGridPagerRefresh(paras, "", "", Form.grid);
            };
        }
        #endregion
        #region 单据展示
        internal void doShowBill(object sender, EventArgs e)
        {
            // Showing a bill reuses doView, so it opens the selected scheme in view mode and does
            // nothing when no row is selected.
            doView(sender, e);
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="form"></param>
        public CommissionSchemeListAction(CommissionSchemeListForm form) : base(form)
        {
        }

        /// <summary>
        /// 无参数的构造函数。
        /// 自动初始化窗口对象。
        /// </summary>
        public CommissionSchemeListAction()
        {
        }
        #endregion
        #region 初始化界面
        /// <summary>
        /// 必须实现的抽象方法。
        /// 通过标记实例化的过程来创建界面对象。
        /// </summary>
        /// <returns></returns>
        protected override CommissionSchemeListForm CreateForm()
        {
            // The form is built from its GAML markup at this relative path.
            return GamlReader.LoadForm<CommissionSchemeListForm>("AdvancedCommission/CommissionSchemeList.gaml");
        }
        #endregion
    }
}
