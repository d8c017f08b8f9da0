/*
 * Connects the query form to PtypeQrySendListAction. InitializeAction pulls the date range, four
 * selectors, two dropdowns, a checkbox and the grid into internal fields by control name. It then
 * attaches a single handler, doStat, which runs in the action when the unnamed button is clicked.
 * The cast throws if Action is of another type.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.PH
{
	/// <summary>
	/// 派货跟踪单_查询界面
	/// </summary>
	public class PtypeQrySendListForm : Form
    {
        internal DateEdit startdate;
        internal DateEdit enddate;
        /// <summary>
        /// The two branch selectors, Branch and Branch2, are bound separately, each under its own
        /// control name.
        /// </summary>
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit Branch2;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sVtype;
        internal DropDownEdit drftState;
        internal DropDownEdit Opid1;
        internal DropDownEdit Opid3;
        internal CheckBox IncludeDP;
        internal XWGrid grid;

		protected override void InitializeAction()
		{

			#region 获取界面的控件

            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.Branch2 = this.GetControl<XWSelectorEdit>("Branch2");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.sVtype = this.GetControl<XWSelectorEdit>("sVtype");
            this.drftState = this.GetControl<DropDownEdit>("drftState");
            this.Opid1 = this.GetControl<DropDownEdit>("Opid1");
            this.Opid3 = this.GetControl<DropDownEdit>("Opid3");
            this.IncludeDP = this.GetControl<CheckBox>("IncludeDP");
            // The query button's reference is not stored; only its Click subscription to doStat
            // remains.
            this.GetControl<Button>("__button1").Click += ((PtypeQrySendListAction)this.Action).doStat;
            this.grid = this.GetControl<XWGrid>("grid");
            #endregion
		}
    }
}
