/*
 * Connects the sales-by-line query form to UBtypeSaleAnalyseForLineAction. InitializeAction binds
 * a panel, the date range, five selectors, two dropdowns and the grid into internal fields by
 * control name. It then wires a dropdown change handler and the query button, whose handlers both
 * run in the action. The casts throw if Action is of another type.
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
	/// 客户销售统计——按点位统计_查询界面
	/// </summary>
	public class UBtypeSaleAnalyseForLineForm : Form
    {
        internal HPanel BranchGroup;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Dtype;
        internal DropDownEdit OpTypeID;
        internal DropDownEdit OpID;
        internal XWGrid grid;

		protected override void InitializeAction()
		{

			#region 获取界面的控件

            this.BranchGroup = this.GetControl<HPanel>("BranchGroup");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.sKtype = this.GetControl<XWSelectorEdit>("sKtype");
            this.sBtype = this.GetControl<XWSelectorEdit>("sBtype");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Dtype = this.GetControl<XWSelectorEdit>("Dtype");
            this.OpTypeID = this.GetControl<DropDownEdit>("OpTypeID");
            // OpTypeID is the only filter with a Change handler, so doOpTypeChange runs in the
            // action whenever its selection changes. OpID, bound on the next line, gets no handler
            // here.
            this.OpTypeID.Change += ((UBtypeSaleAnalyseForLineAction)this.Action).doOpTypeChange;
            this.OpID = this.GetControl<DropDownEdit>("OpID");
            // The query button is looked up only to attach doStat and is not kept as a field.
            this.GetControl<Button>("__button1").Click += ((UBtypeSaleAnalyseForLineAction)this.Action).doStat;
            this.grid = this.GetControl<XWGrid>("grid");
            #endregion
		}
    }
}
