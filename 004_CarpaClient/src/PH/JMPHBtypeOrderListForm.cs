/*
 * Connects the order statistics query form to JMPHBtypeOrderListAction. InitializeAction fetches
 * the date editors, selectors, dropdowns and result grid by control name into internal fields. It
 * then attaches two button handlers, doStat and ShowPtypeOrder, which live on the Action object.
 * The casts throw if Action is of any other type.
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
	/// 平货商订货统计表_查询界面
	/// </summary>
	public class JMPHBtypeOrderListForm : Form
    {
        /// <summary>
        /// Two separate date ranges are bound here, startdate/enddate and jhstartdate/jhenddate,
        /// each under its own control name.
        /// </summary>
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal DateEdit jhstartdate;
        internal DateEdit jhenddate;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sOParenttype;
        internal XWSelectorEdit sOChildtype;
        internal DropDownEdit FilterVCH;
        internal DropDownEdit Filter;
        internal DropDownEdit Opid1;
        internal DropDownEdit Opid3;
        internal XWGrid grid;

		protected override void InitializeAction()
		{

			#region 获取界面的控件

            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.jhstartdate = this.GetControl<DateEdit>("jhstartdate");
            this.jhenddate = this.GetControl<DateEdit>("jhenddate");
            this.Branch = this.GetControl<XWSelectorEdit>("Branch");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.sOParenttype = this.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = this.GetControl<XWSelectorEdit>("sOChildtype");
            this.FilterVCH = this.GetControl<DropDownEdit>("FilterVCH");
            this.Filter = this.GetControl<DropDownEdit>("Filter");
            this.Opid1 = this.GetControl<DropDownEdit>("Opid1");
            this.Opid3 = this.GetControl<DropDownEdit>("Opid3");
            // The query button gets no field. It is looked up only to attach doStat, and this form
            // keeps no reference to it afterwards.
            this.GetControl<Button>("__button1").Click += ((JMPHBtypeOrderListAction)this.Action).doStat;
            this.grid = this.GetControl<XWGrid>("grid");
            // The second unnamed button is also kept only as an event source, in this case for
            // ShowPtypeOrder.
            this.GetControl<Button>("__button2").Click += ((JMPHBtypeOrderListAction)this.Action).ShowPtypeOrder;
            #endregion
		}
    }
}
