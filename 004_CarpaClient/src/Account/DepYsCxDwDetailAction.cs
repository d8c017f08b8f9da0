/*
 * Detail report grid for receivables and advance receipts by trading unit. Sorting, bill display,
 * row tips and row rendering are each delegated to a traveler helper object. The hide and show
 * handlers re-query through the grid's pager with a showredword flag and swap which of the two
 * buttons is visible.
 */
using System;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaClient.AC;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

namespace CarpaClient.Account
{
    /// <summary>
    /// 本单位应收预收查询与往来单位明细表
    /// </summary>
    public class DepYsCxDwDetailAction : PageAction<DepYsCxDwDetailForm, DepYsCxDwDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The stypeid column shows only when SysData.IfSType is set.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType; //经营类型
        }

        public void doSort(object sender, EventArgs e)
        {
            // The four comma lists line up by position. For example, the second label, 按单据编号排序,
            // maps to b.billcode and value 1, and the same holds for all five entries. selectindex
            // names the preselected entry.
            string displayfield = "按单据日期排序,按单据编号排序,按单据类型排序,按经手人排序,按单据真实过账顺序排序";
            string datasourcefield = "b.billdate,b.billcode,b.billtype,b.etypeid,b.id";
            string propoertyvalue = "0,1,2,3,4";
            string propoertytext = "选中即按升序排列";
            string selectindex = "1";
            SortNormalTraveler sortTraveler = new SortNormalTraveler(displayfield, datasourcefield, propoertyvalue, propoertytext, selectindex);
            sortTraveler.Sort(Form.grid);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            ShowBillTraveler showBillTraveler = new ShowBillTraveler(EShowBillModel.AuditBill);
            // ShowBill reads the bill from Form.grid, opening it in audit mode.
            showBillTraveler.ShowBill(Form.grid, 0);
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipDetailTraveler aaa = new SetTipDetailTraveler();
            aaa.Set(sender, e);
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            ShowRowRenderingTraveler showRaw = new ShowRowRenderingTraveler();
            showRaw.ShowRowRendering(sender, e);
        }

        #region 显示与隐藏零数量的记录行
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            // The query is built from a Clone of the pager's current QueryParams with showredword
            // set to "0", so the other query conditions are reused for the refresh.
            IHashObject qpExceptZero = Form.grid.Pager.QueryParams.Clone();
            qpExceptZero["showredword"] = "0";
            Form.grid.Pager.Refresh(qpExceptZero, () =>
            {
                // Visibility is swapped only in the refresh callback, so after each query exactly
                // one of the two buttons is shown. doShowZeroQty mirrors this with "1".
                Form.btnHiddenZero.IsVisible = false;
                Form.btnShowZero.IsVisible = true;
            });
        }

        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject qpAll = Form.grid.Pager.QueryParams.Clone();
            qpAll["showredword"] = "1";
            Form.grid.Pager.Refresh(qpAll, () =>
            {
                Form.btnHiddenZero.IsVisible = true;
                Form.btnShowZero.IsVisible = false;
            });
        }
        #endregion

        public DepYsCxDwDetailAction(DepYsCxDwDetailForm form)
            : base(form)
        {

        }

        public DepYsCxDwDetailAction()
        {
        }

        protected override DepYsCxDwDetailForm CreateForm()
        {
            //如果是用gaml文件生成界面则使用如下方法
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DepYsCxDwDetailForm>("Account/DepYsCxDwDetail.gaml");
        }
    }
}
