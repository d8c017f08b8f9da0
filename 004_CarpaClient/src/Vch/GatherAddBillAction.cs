/*
 * Drives the opening receivable-increase bill screen on top of MoneyBillAction. InitlizeIniBill
 * sets fixed captions, makes the charge-off total read-only and shows the ncompletetotal grid
 * column. _refreshUI toggles editing from the hidden hdnGridReadOnly field, as in the fixed-asset
 * bills but over a different set of controls. A save runs the base check and the grid money check.
 * For opening-balance data, doIniSaveCheck also compares each row's settled amount with its total
 * and requires lanvatotypeid when SysData.useLanvatoType is set. OnLoaded can start the import as
 * soon as the page opens, and InitlizeDataGrid connects the grid's Btype selector columns to this
 * pack.
 */
using System;
using System.Collections;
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
using CarpaClient.Plug;
using CarpaClient.QP.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 主功能界面处理类：期初应收增加单
    /// </summary>
    /// <remarks>自动生成</remarks>
    public class GatherAddBillAction : MoneyBillAction<GatherAddBillForm, GatherAddBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// 刷新界面数据,编辑状态
        /// </summary>
        public override void _refreshUI()
        {
            GatherAddBillForm form = Form;
            string strReadOnly = form.hdnGridReadOnly.Value.ToString();
            // Exactly "1" means read-only. Any other value, including empty, leaves the bill
            // editable.
            bool isenable = strReadOnly != "1";
            // This list includes NChargeOffTotal and omits the Btype, Atype, TotalInmoney and
            // AlertDay controls that the fixed-asset bills switch.
            IControl[] uis = new IControl[] { 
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
                form.Atypeid1CanSelect,
                form.Currency,
                form.NChargeOffTotal
            };
            // The header controls follow isenable, while the grid read-only flag, the close button
            // and the audit button take the inverse.
            BatchEnabled(uis, isenable);
            form.Grid.IsReadOnly = !isenable;
            form.btnClose.IsEnabled = !isenable;
            form.auditBill.IsVisible = !isenable;
            if (isenable)
                this.RateVisible();
        }

        protected  override void InitlizeIniBill()
        {
            // Base opening-balance setup runs first, then this bill's fixed caption is applied to
            // both title places.
            base.InitlizeIniBill();
            Form.Title = "期初应收增加单";
            Pack.lblTitle.Text = "期初应收增加单";
                                            // The import button stays visible only if it already
                                            // was and Limit.LIMIT_INI_BILLS_IMPORT allows it.
                                            Form.Import.IsVisible = Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;
                                    Pack.NChargeOffTotal.IsReadOnly = true;
            // When the layout has no ncompletetotal column, FindColumn gives null and nothing is
            // shown.
            Column column = Pack.Grid.FindColumn("ncompletetotal");
            if (column != null)
            {
                column.IsVisible = true;
            }
        }
        /// <summary>
        /// 单据保存检查
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override bool doSaveCheck(Bill data)
        {
            // The method returns false at the first failing check, so the grid money check runs
            // only after the base check passes.
            if (!base.doSaveCheck(data ))
                return false;
            return CursorControl.CheckMoneyDetailsData(data, Form.Grid ,Pack .BillType );
        }
        /// <summary>
        /// 处理合计事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTotalChange(object sender, ColumnChangeEventArgs e)
        {
        }
        public void doXxxx(object sender, EventArgs e)
        {
            // Forwards only while ShowHeadDetail is visible and enabled.
            if (Form.ShowHeadDetail .IsVisible && Form.ShowHeadDetail .IsEnabled )
            {
                doShowHeadDetail(sender, e);
            }
        }

        public void doModiBill1(object sender, EventArgs e)
        {
            // Same gate for the modify command.
            if (Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled)
                this.doModiBill(sender, e);
        }
        public void doRedWord1(object sender, EventArgs e)
        {
            // Same gate for the red-word command.
            if (Form.RedWord.IsVisible && Form.RedWord.IsEnabled)
                this.doRedWord(sender, e);
        }

        public void dobtnPrintRecord1(object sender, EventArgs e)
        {
            // Same gate for the print-record command.
            if (Form.btnPrintRecord.IsVisible && Form.btnPrintRecord.IsEnabled)
                this.dobtnPrintRecord(sender, e); 
        }

        public void dobtnBillLog1(object sender, EventArgs e)
        {
            // Same gate for the bill-log command.
            if(Form .btnBillLog .IsVisible &&Form .btnBillLog .IsEnabled )
            dobtnBillLog(sender, e);
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            // The upload dialog needs a usable upload button and a visible BillAssistant panel.
            if (Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled && Form.BillAssistant.IsVisible)
            {
                IHashObject param = new HashObject();
                param["readonly"] = Form.hdnGridReadOnly.Value.ToString();
                param["billtype"] = Form.BillType.Value;
                param["billindextype"] = 0;
                param["billnumberid"] = Form.BillNumberId.Value;
                param["guid"] = Pack.BillGuid;
                QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction), new object[0]);
                // The parameters, including billindextype 0 and the bill GUID, are copied into the
                // dialog before ExecuteModal.
                param.CopyTo(upAction.PageParams);
                upAction.ExecuteModal();
                // The Ok handler clears the attachment popup. Only when the upload count exceeds
                // 0, with 0 as the default, does it mark the form changed and rebuild the popup in
                // edit state.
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


        protected override bool doIniSaveCheck(IHashObject data)
        {
            // Row checks run only on opening-balance pages. Any other page passes this check with
            // true.
            if (base .PageParams.GetValue<string>( "isini")=="1")
            {
                IList list = Form.Grid.SaveData();
                for (int i = 0; i < list.Count; i++)
                {
                    // Both amounts reset for each row. TryParse leaves 0 for a blank or
                    // non-numeric cell, so a settled "120" against a total of "100" fails, and a
                    // blank settled amount counts as 0.
                    decimal decMoney = 0;
                    decimal decDReceive = 0;
                    IHashObject row = (IHashObject)list[i];
                    decimal.TryParse(row.GetValue<string>("ncompletetotal"),out decMoney );
                    decimal.TryParse(row.GetValue<string>("ntotal"),out decDReceive );
                    // Rows are reported one-based (i + 1). The loop returns false at the first row
                    // where CheckAlert returns true, so later rows are not checked.
                    if (UIUtils.CheckAlert(decMoney > decDReceive, "单据第 {0} 行已结算原币金额不能大于原币金额！", i + 1))
                        return false;
                    // Applies only when SysData.useLanvatoType is set. A missing lanvatotypeid
                    // defaults to "" and is treated like a blank one.
                    if (UIUtils.CheckAlert(SysData.useLanvatoType && string.IsNullOrEmpty(row.GetValue<string>("lanvatotypeid", "")),"单据第 {0} 行品牌名称不能为空！",i + 1 ))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 币种转换
        /// </summary>
        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            // On opening-balance pages a currency change recomputes column totals through
            // SetColumnTotalMoney. Otherwise nothing happens.
            if (PageParams.ContainsKey("isini") && base.PageParams.GetValue<string>("isini") == "1")
            {
                SetColumnTotalMoney();
            }
        }
        /// <summary>
        /// 导入期初数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ImportData(object sender, EventArgs e)
        {
            // Hands this bill's import template file name to ImportIniData.
            ImportIniData("期初应收增加单导入模板.xml");
        }

        internal void OnLoaded(object sender, EventArgs e)
        {
            // Automatic import on load needs "isini" equal to "1" and a "dr" key to be present.
            // The value of "dr" is not read.
            if (PageParams.ContainsKey("isini") && base .PageParams .GetValue<string>( "isini")=="1"&&PageParams .ContainsKey ("dr"))
            {
                ImportData(sender, e);
            }
        }
        /// <summary>
        /// 设置参照初始化数据
        /// </summary>
        /// <param name="dataGrids"></param>
        protected override void InitlizeDataGrid(params Galbenia.Windows.Controls.DataGrid[] dataGrids)
        {
            // Base grid setup is applied to Form.Grid. A null result from GetXWSelector means
            // there are no selector columns to wire.
            base.InitlizeDataGrid(Form.Grid);
            XWSelectorColumn[] btypeColumns = GetXWSelector(Form.Grid);
            if (btypeColumns == null) return;
            foreach (XWSelectorColumn btypeColumn in btypeColumns)
            {
                // Selectors that are not a BtypeColumnSelector are skipped. Each matching selector
                // gets this pack and its grid, the AfterPTypeSelector and ToRowData callbacks, and
                // the Custom caption type.
                CarpaClient.Common.BtypeColumnSelector selector = btypeColumn.Selector as CarpaClient.Common.BtypeColumnSelector;
                if (selector == null) continue;
                selector.Pack = Pack;
                selector.grid = Pack.Grid;
                selector.AfterRunner = AfterPTypeSelector;
                selector.ToRowData = ToRowData;
                selector.captionType = CarpaServer.Utils.Proxy.BtypeTypeEnum.Custom;
            }
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public GatherAddBillAction(GatherAddBillForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public GatherAddBillAction()
            : base()
        {
        }

        protected override GatherAddBillForm CreateForm()
        {
            // The typed form is loaded from the Vch/GatherAddBill.gaml layout.
            return GamlReader.LoadForm<GatherAddBillForm>("Vch/GatherAddBill.gaml");
        }
    }
}
