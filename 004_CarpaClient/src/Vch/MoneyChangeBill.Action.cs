/*
 * Drives the cash/bank transfer bill page: it loads the form from gaml, switches controls between
 * editing and viewing in _refreshUI, and adds the detail grid check to saving. Shortcut handlers
 * run a base command only while its button is visible and enabled. DoUpFile opens a modal upload
 * page, and on Ok it marks the form changed and rebuilds the attachment popup when files were
 * added. After a draft is bound, the bill's account list is loaded again by bill number.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaServer.Vch.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 现金银行转账单
    /// </summary>
    public class MoneyChangeBillAction : MoneyBillAction<MoneyChangeBillForm, MoneyChangeBillServiceProxy>
    {
        public MoneyChangeBillAction(MoneyChangeBillForm form) : base(form)
        {
        }

        public MoneyChangeBillAction()
        {
        }

        protected override MoneyChangeBillForm CreateForm()
        {
            return GamlReader.LoadForm<MoneyChangeBillForm>("Vch/MoneyChangeBill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void _initDetailData(IHashObject data)
        {
        }
        public override void _refreshUI()
        {
            var form = Form;
            // readOnly is true when the hidden flag is not "1", and a true value means editable:
            // controls enabled, grid writable, close disabled and audit signature hidden. For
            // example, a flag of "1" makes the grid read-only.
            bool readOnly = Form.hdnGridReadOnly.Value.ToString() != "1";
            var controls = new IControl[]
            {
                form.BillDate,form.BillCode,form.Employee,form.Subsite,form.Department,
                form.Explain,form.Comment,
                form.ShowHeadDetail,
                form.Atype,form.UserCodeOrFullName,form.QueryFilter,form.QueryPtype,
                form.btnSendMessage,form.LoadAuditBill,form.LoadDraft,form.VaildataDraft,form.VaildataSave,
                form.TotalInmoney,form.Currency
            };
            BatchEnabled(controls, readOnly);

            // Account and total inflow get both their read-only and enabled states set directly,
            // next to the listed controls.
            form.Atype.IsReadOnly = !readOnly;
            form.Atype.IsEnabled = readOnly;
            form.TotalInmoney.IsReadOnly = !readOnly;
            form.TotalInmoney.IsEnabled = readOnly;
            form.btnClose.IsEnabled = !readOnly;

            form.Grid.IsReadOnly = !readOnly;

            form.auditBill.IsVisible = !readOnly; //可编辑状态下不显示审核签字
            // Rate visibility is refreshed only in the editable state.
            if (readOnly)
                RateVisible();
        }

        protected override bool doSaveCheck(Bill data)
        {
            // The detail check runs only when the base check passes.
            return base.doSaveCheck(data) && this.CheckDetailsData(data);
        }

        private bool CheckDetailsData(Bill data)
        {
            // The grid and bill type go to the shared money detail check.
            return CursorControl.CheckMoneyDetailsData(data, this.Form.Grid, this.Pack.BillType);
        }
        #region 按钮事件
        public void doXxxx(object sender, EventArgs e)
        {
            // Each wrapper below ignores its shortcut while the matching button is hidden or
            // disabled.
            if (this.Form.ShowHeadDetail.IsVisible && this.Form.ShowHeadDetail.IsEnabled)
            {
                this.doShowHeadDetail(sender, e);
            }
        }
        /// <summary>修改
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doModiBill1(object sender, EventArgs e)
        {
            if (this.Form.modifyBill.IsVisible && this.Form.modifyBill.IsEnabled)
                this.doModiBill(sender, e);
        }
        /// <summary>
        /// 红冲
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRedWord1(object sender, EventArgs e)
        {
            if (this.Form.RedWord.IsVisible && this.Form.RedWord.IsEnabled)
                this.doRedWord(sender, e);
        }
        /// <summary>
        /// 打印单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dobtnPrintRecord1(object sender, EventArgs e)
        {
            if (this.Form.btnPrintRecord.IsVisible && this.Form.btnPrintRecord.IsEnabled)
                this.dobtnPrintRecord(sender, e);
        }

        /// <summary>
        /// 查看单据记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dobtnBillLog1(object sender, EventArgs e)
        {
            if (this.Form.btnBillLog.IsVisible && this.Form.btnBillLog.IsEnabled)
                base.dobtnBillLog(sender, e);
        }
        /// <summary>
        /// 显示上传附件窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoUpFile(object sender, EventArgs e)
        {
            if (!(Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled))
                return;
            var _params = new HashObject();
            // Upload parameters: the page's read-only flag, bill type, index type 0, bill number
            // id and the bill's guid.
            _params["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            _params["billtype"] = Form.BillType.Value;
            _params["billindextype"] = 0;
            _params["billnumberid"] = Form.BillNumberId.Value;
            _params["guid"] = Pack.BillGuid;
            QP.Vch.QP_BillUpFileAction upAction = ObjectFactory.Create<QP.Vch.QP_BillUpFileAction>(typeof(QP.Vch.QP_BillUpFileAction));
            // Parameters are copied into PageParams before ExecuteModal so the upload page has
            // them.
            _params.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += (s1, e1) =>
                {
                    FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                    IHashObject upData = upAction.GetUpData;
                    // The popup is cleared every time, but it is only rebuilt as EDITED and the
                    // form marked changed when the upload reports a count above zero.
                    if (upData.GetValue<int>("count", 0) > 0)
                    {
                        doFormChange(this.Form, null);
                        FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, BillState.EDITED);
                    }
                };
        }
        #endregion
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);
            // Loads the accounts for the bound draft's billnumberid after the base binding is
            // done.
            GetMultAtype(billInfo.GetValue<string>("billnumberid"));
        }
    }
}
