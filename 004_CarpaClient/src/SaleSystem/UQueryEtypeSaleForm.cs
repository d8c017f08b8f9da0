/*
 * Connects the sales-by-handler query form to UQueryEtypeSaleAction. InitializeAction binds a
 * panel, the date range, one selector, the grid and four buttons into internal fields. It then
 * wires the query button, the grid's GetRowNo event and two detail buttons to handlers on the
 * Action object. The casts throw if Action is of another type.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.SaleSystem
{
	/// <summary>
	/// 按经办人统计销售_查询界面
	/// </summary>
	public class UQueryEtypeSaleForm : Form
    {
        internal HPanel BranchGroup;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Employee;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnMx;
        internal Button btnLine;

		protected override void InitializeAction()
		{

			#region 获取界面的控件

            this.BranchGroup = this.GetControl<HPanel>("BranchGroup");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.GetControl<Button>("__button1").Click += ((UQueryEtypeSaleAction)this.Action).doStat;
            this.grid = this.GetControl<XWGrid>("grid");
            // The grid's GetRowNo event, and not only a button click, is routed to the action.
            // Whatever the grid raises as GetRowNo is therefore handled by doGetRowNo.
            this.grid.GetRowNo+=((UQueryEtypeSaleAction)this.Action).doGetRowNo;
            // The previous-layer and next-layer buttons are stored, but no handler is attached to
            // them in this method.
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            this.btnMx = this.GetControl<Button>("btnMx");
            this.btnMx.Click += ((UQueryEtypeSaleAction)this.Action).doBtypeMx;
            // btnMx and btnLine each get exactly one handler, doBtypeMx and doShowLine
            // respectively.
            this.btnLine = this.GetControl<Button>("btnLine");
            this.btnLine.Click += ((UQueryEtypeSaleAction)this.Action).doShowLine;
            #endregion
		}
    }
}
