/*
 * Runs an expense bill form built on MoneyBillAction. The form is loaded from its GAML layout, and
 * _refreshUI switches the header controls and the grid between editable and read-only from a
 * hidden flag. A save passes the base checks and then a money-detail check on the grid. The *1
 * handlers forward to base actions only when their button is visible and enabled. DoUpFile opens a
 * modal upload page and rebuilds the attachment popup when files were added.
 */
using CarpaClient.QP.Vch;
using System;
using System.Collections.Generic;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using System.Windows;
using Carpa.Collections;
using SelneFen.QP.Vch;
using CarpaClient.Vch;
using CarpaClient.vch;
using CarpaClient;
namespace SelneFen.Vch
{
    public class ExpenseHappenBillAction : MoneyBillAction<ExpenseHappenBillForm, ExpenseHappenBillServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void _refreshUI()
        {
            ExpenseHappenBillForm form = this.Form;
            // Only the exact string "1" means read-only; any other value, including an empty one,
            // leaves the bill editable.
            string readonlygrid = form.hdnGridReadOnly.Value.ToString();
            bool ifEnbaled = readonlygrid != "1";
            IControl[] controls = {
                                 form.BillDate, 
                                 form.BillCode,  
                                 form.Employee,  
                                 form.Subsite, 
                                 form.Department,                 
                                 form.Explain,
                                 form.Comment,
                                 form.ShowHeadDetail,
                                 form.UserCodeOrFullName,
                                 form.QueryFilter,
                                 form.QueryPtype,
                                 form.btnSendMessage,
                                 form.LoadAuditBill,
                                 form.LoadDraft,
                                 form.VaildataDraft,
                                 form.VaildataSave,
                                 form.Currency
                              };
            this.BatchEnabled(controls, ifEnbaled);//批量灰化
            // The grid follows the same flag, but the close and audit buttons work the other way
            // round: they are usable only in the read-only state.
            form.Grid.IsReadOnly = !ifEnbaled;
            form.btnClose.IsEnabled = !ifEnbaled;
            this.Form.auditBill.IsVisible = !ifEnbaled;
            // Rate display is refreshed only in editable mode; in read-only mode it is left
            // untouched.
            if (ifEnbaled) this.RateVisible();

        }

        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            // The && short-circuits, so the grid detail check runs only after the base checks
            // pass, and either one failing blocks the save.
            return base.doSaveCheck(data) && CheckDetailsData(data);
        }

        /// <summary>
        /// 检查表体数据
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool CheckDetailsData(CarpaClient.Vch.Bill data)
        {
            return CursorControl.CheckMoneyDetailsData(data, Form.Grid, this.Pack.BillType);
        }

        //显示表头明细
        public void doXxxx(object sender, EventArgs e)
        {
            // Forwards to doShowHeadDetail only when that button is both visible and enabled, so
            // the handler does nothing while the button is hidden or greyed out; the *1 handlers
            // below follow the same pattern for their own buttons.
            if (this.Form.ShowHeadDetail.IsVisible && this.Form.ShowHeadDetail.IsEnabled)
                doShowHeadDetail(sender, e);
        }

        public void doModiBill1(object sender, EventArgs e)
        {
            if (this.Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled)
                this.doModiBill(sender, e);

        }


        public void doRedWord1(object sender, EventArgs e)
        {
            if (this.Form.RedWord.IsVisible && Form.RedWord.IsEnabled)
                this.doRedWord(sender, e);
        }
        public void dobtnPrintRecord1(object sender, EventArgs e)
        {
            if (this.Form.btnPrintRecord.IsVisible && Form.btnPrintRecord.IsEnabled)
                this.dobtnPrintRecord(sender, e);
        }
        public void dobtnBillLog1(object sender, EventArgs e)
        {
            if (this.Form.btnBillLog.IsVisible && Form.btnBillLog.IsEnabled)
                this.dobtnBillLog(sender, e);
        }

        public void DoUpFile(object sender, EventArgs e)
        {

            if (!this.Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled)
                return;
            
            //readonly:单据的读写状态有新增，查询，修改
            //billtype：单据类型
            //billnumberid：单据 ID，新单据没有 ID
            HashObject ho = new HashObject();
            // The upload page gets the read-only flag, bill type, a fixed index type of 0, the
            // bill id (empty for a new bill, per the note above) and the bill GUID, copied into
            // its PageParams before it runs.
            ho["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            ho["billtype"] = Form.BillType.Value;
            ho["billindextype"] = 0;
            ho["billnumberid"] = Form.BillNumberId.Value;
            ho["guid"] = Pack.BillGuid;
            
            //新增文档
            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>() as QP_BillUpFileAction;
            ho.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();

            // On confirm, the existing attachment popup is cleared first. It is rebuilt in draft
            // state, and the form is marked changed, only if the returned count is above 0. A
            // missing count reads as 0, so confirming with no files leaves the popup cleared.
            upAction.Form.Ok += (s1, e1) =>
            {
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);

                var dt = upAction.GetUpData;
                if (dt.GetValue<int>("count",0) > 0)
                {
                    doFormChange(this.Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(this.Pack.Form, BillState.Draft);
                }

            };
        }



        public ExpenseHappenBillAction(ExpenseHappenBillForm form)
            : base(form)
        { }

        public ExpenseHappenBillAction()
        { }

        protected override ExpenseHappenBillForm CreateForm()
        {
            // The form layout comes from this relative GAML path; the form cannot be created if
            // the file is not found there.
            return GamlReader.LoadForm<ExpenseHappenBillForm>("Vch/ExpenseHappenBill.gaml");
        }
    }
}
