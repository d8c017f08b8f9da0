/*
 * Drives the fixed-asset purchase bill screen on top of MoneyBillAction and overrides its
 * initialize, refresh, save-check, currency and validation hooks. The caption comes from
 * SysData.Assets, both for normal use and, through InitlizeIniBill, for the opening-balance
 * variant. On each _refreshUI, the hidden hdnGridReadOnly field decides whether the header
 * controls and the grid can be edited. Several handlers call a base command only while its button
 * is visible and enabled, so a call that arrives while the button is hidden or disabled does
 * nothing. A save must pass the base checks first and then the money detail check on the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 主功能界面处理类：固定资产购买单
    /// </summary>
    /// <remarks>自动生成</remarks>
    public class FixedBuyBillAction : MoneyBillAction<FixedBuyBillForm, FixedBuyBillServiceProxy>
    {
        public override void Initialize()
        {
            // The window title and the pack's title label get the same caption, which is the
            // variant with the bracketed suffix when SysData.Assets is "1". Both are set before
            // base.Initialize runs.
            Form.Title = SysData.Assets == "1" ? "固定资产(项目)购买单" : "固定资产购买单";
            Pack.lblTitle.Text = SysData.Assets == "1" ? "固定资产(项目)购买单" : "固定资产购买单";
            base.Initialize();
        }
        /// <summary>
        /// 刷新界面数据,编辑状态
        /// </summary>
        public override void _refreshUI()
        {
            FixedBuyBillForm form = Form;
            // Only the exact string "1" makes the bill read-only. An empty value or any other
            // value, for example "0", leaves isenable true and editing on.
            string strReadOnly = form.hdnGridReadOnly.Value.ToString();
            bool isenable = strReadOnly != "1";
            IControl[] uis = new IControl[] { 
                form.BillDate, 
                form.BillCode, 
                form.Employee, 
                form.Subsite,
                form.Department, 
                form.Btype, 
                form.Explain, 
                form.Comment,
                form.ShowHeadDetail,
                form.UserCodeOrFullName,
                form.QueryFilter,
                form.QueryPtype,
                form.Atype, 
                form.TotalInmoney,
                form.btnSendMessage,
                form.LoadAuditBill, 
                form.LoadDraft, 
                form.VaildataDraft, 
                form.VaildataSave,
                form.Denominated,
                form.NCompleteTotal,
                form. Atypeid1CanSelect,
                form.Currency,
                            form.AlertDay
            };
            // BatchEnabled switches all listed header controls together. The grid, the close
            // button and the audit button then follow the opposite sense, so a read-only bill gets
            // a read-only grid, an enabled close button and a visible audit button.
            BatchEnabled(uis, isenable);
            form.Grid.IsReadOnly = !isenable;
            form.btnClose.IsEnabled = !isenable;
            form.auditBill.IsVisible = !isenable;
            // Rate display is refreshed only while the bill is editable.
            if (isenable)
                this.RateVisible();
        }

        protected  override void InitlizeIniBill()
        {
            // The base opening-balance setup runs first, and the opening-balance captions are set
            // after it.
            base.InitlizeIniBill();
            Form.Title = SysData.Assets == "1" ? "期初固定资产(项目)购买单" : "期初固定资产购买单";
            Pack.lblTitle.Text = SysData.Assets == "1" ? "期初固定资产(项目)购买单" : "期初固定资产购买单";
                    Form.Import.IsVisible = Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;
        Form.Import.IsVisible = false;
        }
        /// <summary>
        /// 单据保存检查
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override bool doSaveCheck(Bill data)
        {
            // The && short-circuits, so the grid detail check runs only when the base check
            // passes. If either check fails, the save is refused with false.
            return base.doSaveCheck(data) && CheckDetailsData(data);
        }


        private bool CheckDetailsData(Bill data)
        {
            // The check uses the bill data, the form's grid and the pack's bill type.
            return CursorControl.CheckMoneyDetailsData(data, Form.Grid ,Pack .BillType);
        }
        public void doXxxx(object sender, EventArgs e)
        {
            // Forwards to doShowHeadDetail only while ShowHeadDetail is both visible and enabled.
            // Otherwise the event is ignored.
            if (Form.ShowHeadDetail .IsVisible && Form.ShowHeadDetail .IsEnabled )
            {
                doShowHeadDetail(sender, e);
            }
        }
        public void doModiBill1(object sender, EventArgs e)
        {
            // The same visible-and-enabled gate applies to the modify command.
            if (Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled)
                this.doModiBill(sender, e);
        }
        public void doRedWord1(object sender, EventArgs e)
        {
            // The same gate applies to the red-word command.
            if (Form.RedWord.IsVisible && Form.RedWord.IsEnabled)
                this.doRedWord(sender, e);
        }

        public void dobtnPrintRecord1(object sender, EventArgs e)
        {
            // The same gate applies to the print-record command.
            if (Form.btnPrintRecord.IsVisible && Form.btnPrintRecord.IsEnabled)
                this.dobtnPrintRecord(sender, e); 
        }

        public void dobtnBillLog1(object sender, EventArgs e)
        {
            // The same gate applies to the bill-log command.
            if(Form .btnBillLog .IsVisible &&Form .btnBillLog .IsEnabled )
            dobtnBillLog(sender, e);
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            // The attachment dialog opens only when the upload button is usable and the
            // BillAssistant panel is visible.
            if (Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled && Form.BillAssistant.IsVisible)
            {
                // The dialog receives the read-only flag, the bill type, the bill number id and
                // the pack's bill GUID. billindextype is always 0 here.
                IHashObject param = new HashObject();
                param["readonly"] = Form.hdnGridReadOnly.Value.ToString();
                param["billtype"] = Form.BillType.Value;
                param["billindextype"] = 0;
                param["billnumberid"] = Form.BillNumberId.Value;
                param["guid"] = Pack.BillGuid;
                QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction), new object[0]);
                // Parameters are copied into the dialog's PageParams before ExecuteModal.
                param.CopyTo(upAction.PageParams);
                upAction.ExecuteModal();
                // On Ok, the attachment popup is cleared. It is rebuilt, and the form is marked
                // changed, only when GetUpData reports a count above zero. A missing count
                // defaults to 0, so nothing is rebuilt in that case.
                upAction.Form.Ok += (s1, e1) =>
                {
                    FloatingControlImplement.ClearInCludeFilePopup(Form);
                    IHashObject upData = upAction.GetUpData;
                    if (upData.GetValue<int>("count", 0) > 0)
                    {
                        base.doFormChange(Form, null);
                        FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Edit);
                    }
                };
            }

        }

        /// <summary>
        /// 币种转换
        /// </summary>
        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            string strRate = Form.ExchangeRate.Text;
            // Totals are recomputed through SetTotalMoney only on the opening-balance page, where
            // PageParams "isini" is "1". The key's presence is tested before its value is read.
            if (PageParams.ContainsKey("isini") && base.PageParams.GetValue<string>("isini") == "1")
            {
                SetTotalMoney();
            }
        }
        /// <summary>
        /// 导入期初数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ImportData(object sender, EventArgs e)
        {
            // The account activation check comes first, before any import parameters are
            // registered.
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");
            IHashObject param = new HashObject();
            param.Add("UserID", UserInfo.UserID);
            // ImportUtils.Add registers the user id and returns the uid. That uid is then passed
            // with the template file name to SendConfigData.
            string uid = ImportUtils.Add(param);
            ImportUtils.SendConfigData("期初固定资产购买导入模板.xml", uid);
        }

        public void doVaildata(object sender, EventArgs e)
        {
            // The cast requires sender to be a Galbenia Button with a non-null Tag. Only a button
            // tagged "1" adds the SysData.Assets check; other tags go straight to base.doVaildata.
            if ((((Galbenia.Windows.Controls.Button)sender).Tag ).ToString () == "1")
                UIUtils.CheckError(SysData .Assets == "1", "固定资产管理模式不是项目管理，不能过账！");
            base.doVaildata(sender, e);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public FixedBuyBillAction(FixedBuyBillForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FixedBuyBillAction()
            : base()
        {
        }

        protected override FixedBuyBillForm CreateForm()
        {
            // The typed form is read from the GAML layout at this path.
            return GamlReader.LoadForm<FixedBuyBillForm>("Vch/FixedBuyBill.gaml");
        }
    }
}
