// Written after its form (WLCancelAfterVerificationForm.cs, the handlers it wires), its menu
// (LIMIT_AUDITEDSALEBILL), its proxy (WLCancelAfterVerificationServiceProxy: GetChargeofftypeList) and
// the other money bills on MoneyBillAction<TForm, TService> (CarUseFeeIndexAction's DoUpFile,
// PacketBillAction's doInitReportDetailData for the out/in grids); the rest of its handlers are the base's.
using System;
using System.ComponentModel;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 往来核销单：GridOut、GridIn 两边的单据按核销金额列相互核销
    /// </summary>
    public class WLCancelAfterVerificationAction : MoneyBillAction<WLCancelAfterVerificationForm, WLCancelAfterVerificationServiceProxy>
    {
        public WLCancelAfterVerificationAction(WLCancelAfterVerificationForm form)
            : base(form)
        {
        }

        public WLCancelAfterVerificationAction()
        {
        }

        protected override WLCancelAfterVerificationForm CreateForm()
        {
            return GamlReader.LoadForm<WLCancelAfterVerificationForm>("Vch/WLCancelAfterVerification.gaml");
        }

        /// <summary>
        /// 加载：核销方式的选项取自服务(GetChargeofftypeList)
        /// </summary>
        public void DoFormLoad(object sender, EventArgs e)
        {
            Service.GetChargeofftypeList(items => Form.ChargeOffType.ListItems = items);
        }

        /// <summary>
        /// 附件：上传、查看单据的附件，上传后单据已修改(同 CarUseFeeIndexAction)
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled) return;
            var data = new HashObject();
            data["readonly"] = Convert.ToString(Form.hdnGridReadOnly.Value);
            data["billtype"] = Form.BillType.Value;
            data["billindextype"] = 0; //附加单据的类型：0基本单据
            data["billnumberid"] = Form.BillNumberId.Value;
            data["guid"] = Pack.BillGuid;
            var upAction = ObjectFactory.Create<CarpaClient.QP.Vch.QP_BillUpFileAction>(typeof(CarpaClient.QP.Vch.QP_BillUpFileAction));
            data.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
            {
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                if (upAction.GetUpData.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Update);
                }
            };
        }

        /// <summary>核销方式改变：单据已修改</summary>
        public void DoChangeOffTypeChanged(object sender, EventArgs e)
        {
            doDataChange(sender, e);
        }

        /// <summary>选定往来单位一(出方)：同往来单位改变</summary>
        public void doBtypeSelectorSelected1(object sender, SelectorSelectedEventArgs e)
        {
            doBtypeChange(Form.DynamicBtype1, e);
        }

        /// <summary>选定往来单位二(入方)：同往来单位改变</summary>
        public void doBtypeSelectorSelected2(object sender, SelectorSelectedEventArgs e)
        {
            doBtypeChange(Form.DynamicBtype2, e);
        }

        /// <summary>金额改变：单据已修改</summary>
        public void DoTotalMoneyChanged(object sender, EventArgs e)
        {
            doDataChange(sender, e);
        }

        /// <summary>出方核销金额改变：表头核销金额为出方各行核销金额之和</summary>
        public void doChangeOffOut(object sender, ColumnChangeEventArgs e)
        {
            SumChargeOff(Form.GridOut, e.Column);
        }

        /// <summary>入方核销金额改变：表头核销金额为入方各行核销金额之和</summary>
        public void doChangeOffIn(object sender, ColumnChangeEventArgs e)
        {
            SumChargeOff(Form.GridIn, e.Column);
        }

        private void SumChargeOff(DataGrid grid, Column column)
        {
            decimal sum = 0;
            for (int i = 0; i < grid.RowCount; i++)
            {
                IHashObject row = grid.GetRowData(i);
                if (row != null) sum += row.GetValue<decimal>(column.DataField, 0);
            }
            Form.NChargeOffTotal.Value = sum;
            ChangeChargeOffTotal(Form.NChargeOffTotal, EventArgs.Empty);
        }

        /// <summary>出方表格：红字(负数)金额以红色显示</summary>
        public void GridOut_CellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            RenderNegative(e);
        }

        /// <summary>入方表格：红字(负数)金额以红色显示</summary>
        public void GridIn_CellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            RenderNegative(e);
        }

        private static void RenderNegative(DataGridCellRenderingEventArgs e)
        {
            decimal value;
            if (e.RowData != null && e.Column is NumberColumn
                && decimal.TryParse(Convert.ToString(e.RowData[e.Column.DataField]), out value) && value < 0)
                e.TextColor = "Red";
        }

        /// <summary>套打明细：标明所在表格(出方 GridOut 为 1，入方 GridIn 为 2)</summary>
        public void doInitReportDetailData(object sender, ReportInitDetailDataEventArgs e)
        {
            e.Data["gridtype"] = e.Grid == Form.GridOut ? 1 : 2;
        }

        /// <summary>调本类单据：选取已审核的本类单据载入</summary>
        public void doLoadSelfBill(object sender, EventArgs e)
        {
            doLoadAuditBill(sender, e);
        }
    }
}
